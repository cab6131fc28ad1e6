namespace AnalizaSprzedazy
{
    partial class daneRaportuOkresowego
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgvDaneRaportow = new System.Windows.Forms.DataGridView();
            this.bOK = new System.Windows.Forms.Button();
            this.bPodsumowanie = new System.Windows.Forms.Button();
            this.Oko = new System.Windows.Forms.DataGridViewImageColumn();
            this.NumerRD = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SpA = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SpB = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SpC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SpD = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SpE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SpF = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SpG = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SpAFV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SpBFV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SpCFV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SpDFV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SpEFV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SpFFV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SpGFV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PTUA = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PTUB = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PTUC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PTUD = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PTUE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PTUF = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PTUG = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PTUAFV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PTUBFV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PTUCFV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PTUDFV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PTUEFV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PTUFFV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PTUGFV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LacznaPTU = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ŁącznaNależność = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SumaPlatnosci = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Paragony = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ParagonyAnulowane = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PASuma = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Faktury = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FakturyAnulowane = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FASuma = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDaneRaportow)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvDaneRaportow
            // 
            this.dgvDaneRaportow.AllowUserToAddRows = false;
            this.dgvDaneRaportow.AllowUserToDeleteRows = false;
            this.dgvDaneRaportow.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvDaneRaportow.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDaneRaportow.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Oko,
            this.NumerRD,
            this.SpA,
            this.SpB,
            this.SpC,
            this.SpD,
            this.SpE,
            this.SpF,
            this.SpG,
            this.SpAFV,
            this.SpBFV,
            this.SpCFV,
            this.SpDFV,
            this.SpEFV,
            this.SpFFV,
            this.SpGFV,
            this.PTUA,
            this.PTUB,
            this.PTUC,
            this.PTUD,
            this.PTUE,
            this.PTUF,
            this.PTUG,
            this.PTUAFV,
            this.PTUBFV,
            this.PTUCFV,
            this.PTUDFV,
            this.PTUEFV,
            this.PTUFFV,
            this.PTUGFV,
            this.LacznaPTU,
            this.ŁącznaNależność,
            this.SumaPlatnosci,
            this.Paragony,
            this.ParagonyAnulowane,
            this.PASuma,
            this.Faktury,
            this.FakturyAnulowane,
            this.FASuma});
            this.dgvDaneRaportow.Location = new System.Drawing.Point(0, -1);
            this.dgvDaneRaportow.MultiSelect = false;
            this.dgvDaneRaportow.Name = "dgvDaneRaportow";
            this.dgvDaneRaportow.ReadOnly = true;
            this.dgvDaneRaportow.RowHeadersVisible = false;
            this.dgvDaneRaportow.ShowEditingIcon = false;
            this.dgvDaneRaportow.Size = new System.Drawing.Size(800, 392);
            this.dgvDaneRaportow.TabIndex = 0;
            this.dgvDaneRaportow.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDaneRaportow_CellClick);
            // 
            // bOK
            // 
            this.bOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.bOK.Location = new System.Drawing.Point(174, 415);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(75, 23);
            this.bOK.TabIndex = 1;
            this.bOK.Text = "Z&amknij";
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new System.EventHandler(this.BOK_Click);
            // 
            // bPodsumowanie
            // 
            this.bPodsumowanie.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.bPodsumowanie.Location = new System.Drawing.Point(490, 415);
            this.bPodsumowanie.Name = "bPodsumowanie";
            this.bPodsumowanie.Size = new System.Drawing.Size(100, 23);
            this.bPodsumowanie.TabIndex = 2;
            this.bPodsumowanie.Text = "&Podsumowanie";
            this.bPodsumowanie.UseVisualStyleBackColor = true;
            this.bPodsumowanie.Click += new System.EventHandler(this.BPodsumowanie_Click);
            // 
            // Oko
            // 
            this.Oko.HeaderText = "";
            this.Oko.Image = global::AnalizaSprzedazy.Properties.Resources.oko;
            this.Oko.Name = "Oko";
            this.Oko.ReadOnly = true;
            this.Oko.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Oko.Width = 20;
            // 
            // NumerRD
            // 
            this.NumerRD.HeaderText = "Numer raportu";
            this.NumerRD.Name = "NumerRD";
            this.NumerRD.ReadOnly = true;
            this.NumerRD.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // SpA
            // 
            this.SpA.HeaderText = "Sp. A";
            this.SpA.Name = "SpA";
            this.SpA.ReadOnly = true;
            this.SpA.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // SpB
            // 
            this.SpB.HeaderText = "Sp. B";
            this.SpB.Name = "SpB";
            this.SpB.ReadOnly = true;
            this.SpB.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // SpC
            // 
            this.SpC.HeaderText = "Sp. C";
            this.SpC.Name = "SpC";
            this.SpC.ReadOnly = true;
            this.SpC.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // SpD
            // 
            this.SpD.HeaderText = "Sp. D";
            this.SpD.Name = "SpD";
            this.SpD.ReadOnly = true;
            this.SpD.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // SpE
            // 
            this.SpE.HeaderText = "Sp. E";
            this.SpE.Name = "SpE";
            this.SpE.ReadOnly = true;
            this.SpE.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // SpF
            // 
            this.SpF.HeaderText = "Sp. F";
            this.SpF.Name = "SpF";
            this.SpF.ReadOnly = true;
            this.SpF.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // SpG
            // 
            this.SpG.HeaderText = "Sp. G";
            this.SpG.Name = "SpG";
            this.SpG.ReadOnly = true;
            this.SpG.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // SpAFV
            // 
            this.SpAFV.HeaderText = "Sp. AFV";
            this.SpAFV.Name = "SpAFV";
            this.SpAFV.ReadOnly = true;
            this.SpAFV.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // SpBFV
            // 
            this.SpBFV.HeaderText = "Sp. BFV";
            this.SpBFV.Name = "SpBFV";
            this.SpBFV.ReadOnly = true;
            this.SpBFV.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // SpCFV
            // 
            this.SpCFV.HeaderText = "Sp. CFV";
            this.SpCFV.Name = "SpCFV";
            this.SpCFV.ReadOnly = true;
            this.SpCFV.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // SpDFV
            // 
            this.SpDFV.HeaderText = "Sp. DFV";
            this.SpDFV.Name = "SpDFV";
            this.SpDFV.ReadOnly = true;
            this.SpDFV.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // SpEFV
            // 
            this.SpEFV.HeaderText = "SP. EFV";
            this.SpEFV.Name = "SpEFV";
            this.SpEFV.ReadOnly = true;
            this.SpEFV.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // SpFFV
            // 
            this.SpFFV.HeaderText = "Sp. FFV";
            this.SpFFV.Name = "SpFFV";
            this.SpFFV.ReadOnly = true;
            this.SpFFV.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // SpGFV
            // 
            this.SpGFV.HeaderText = "SP. GFV";
            this.SpGFV.Name = "SpGFV";
            this.SpGFV.ReadOnly = true;
            this.SpGFV.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // PTUA
            // 
            this.PTUA.HeaderText = "PTU A";
            this.PTUA.Name = "PTUA";
            this.PTUA.ReadOnly = true;
            this.PTUA.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // PTUB
            // 
            this.PTUB.HeaderText = "PTU B";
            this.PTUB.Name = "PTUB";
            this.PTUB.ReadOnly = true;
            this.PTUB.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // PTUC
            // 
            this.PTUC.HeaderText = "PTU C";
            this.PTUC.Name = "PTUC";
            this.PTUC.ReadOnly = true;
            this.PTUC.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // PTUD
            // 
            this.PTUD.HeaderText = "PTU D";
            this.PTUD.Name = "PTUD";
            this.PTUD.ReadOnly = true;
            this.PTUD.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // PTUE
            // 
            this.PTUE.HeaderText = "PTU E";
            this.PTUE.Name = "PTUE";
            this.PTUE.ReadOnly = true;
            this.PTUE.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // PTUF
            // 
            this.PTUF.HeaderText = "PTU F";
            this.PTUF.Name = "PTUF";
            this.PTUF.ReadOnly = true;
            this.PTUF.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // PTUG
            // 
            this.PTUG.HeaderText = "PTU G";
            this.PTUG.Name = "PTUG";
            this.PTUG.ReadOnly = true;
            this.PTUG.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // PTUAFV
            // 
            this.PTUAFV.HeaderText = "PTU AFV";
            this.PTUAFV.Name = "PTUAFV";
            this.PTUAFV.ReadOnly = true;
            this.PTUAFV.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // PTUBFV
            // 
            this.PTUBFV.HeaderText = "PTU BFV";
            this.PTUBFV.Name = "PTUBFV";
            this.PTUBFV.ReadOnly = true;
            this.PTUBFV.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // PTUCFV
            // 
            this.PTUCFV.HeaderText = "PTU CFV";
            this.PTUCFV.Name = "PTUCFV";
            this.PTUCFV.ReadOnly = true;
            this.PTUCFV.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // PTUDFV
            // 
            this.PTUDFV.HeaderText = "PTU DFV";
            this.PTUDFV.Name = "PTUDFV";
            this.PTUDFV.ReadOnly = true;
            this.PTUDFV.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // PTUEFV
            // 
            this.PTUEFV.HeaderText = "PTU EFV";
            this.PTUEFV.Name = "PTUEFV";
            this.PTUEFV.ReadOnly = true;
            this.PTUEFV.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // PTUFFV
            // 
            this.PTUFFV.HeaderText = "PTU FFV";
            this.PTUFFV.Name = "PTUFFV";
            this.PTUFFV.ReadOnly = true;
            this.PTUFFV.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // PTUGFV
            // 
            this.PTUGFV.HeaderText = "PTU GFV";
            this.PTUGFV.Name = "PTUGFV";
            this.PTUGFV.ReadOnly = true;
            this.PTUGFV.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // LacznaPTU
            // 
            this.LacznaPTU.HeaderText = "Łączna kwota PTU";
            this.LacznaPTU.Name = "LacznaPTU";
            this.LacznaPTU.ReadOnly = true;
            this.LacznaPTU.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ŁącznaNależność
            // 
            this.ŁącznaNależność.HeaderText = "Łączna należnośc";
            this.ŁącznaNależność.Name = "ŁącznaNależność";
            this.ŁącznaNależność.ReadOnly = true;
            // 
            // SumaPlatnosci
            // 
            this.SumaPlatnosci.HeaderText = "Suma płatności";
            this.SumaPlatnosci.Name = "SumaPlatnosci";
            this.SumaPlatnosci.ReadOnly = true;
            // 
            // Paragony
            // 
            this.Paragony.HeaderText = "Paragony";
            this.Paragony.Name = "Paragony";
            this.Paragony.ReadOnly = true;
            this.Paragony.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ParagonyAnulowane
            // 
            this.ParagonyAnulowane.HeaderText = "Paragony Anulowane";
            this.ParagonyAnulowane.Name = "ParagonyAnulowane";
            this.ParagonyAnulowane.ReadOnly = true;
            this.ParagonyAnulowane.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // PASuma
            // 
            this.PASuma.HeaderText = "Par. an. suma";
            this.PASuma.Name = "PASuma";
            this.PASuma.ReadOnly = true;
            this.PASuma.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Faktury
            // 
            this.Faktury.HeaderText = "Faktury";
            this.Faktury.Name = "Faktury";
            this.Faktury.ReadOnly = true;
            this.Faktury.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // FakturyAnulowane
            // 
            this.FakturyAnulowane.HeaderText = "Fakt. anul.";
            this.FakturyAnulowane.Name = "FakturyAnulowane";
            this.FakturyAnulowane.ReadOnly = true;
            this.FakturyAnulowane.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // FASuma
            // 
            this.FASuma.HeaderText = "Fakt. anul. suma";
            this.FASuma.Name = "FASuma";
            this.FASuma.ReadOnly = true;
            this.FASuma.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // daneRaportuOkresowego
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.bPodsumowanie);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.dgvDaneRaportow);
            this.MinimizeBox = false;
            this.Name = "daneRaportuOkresowego";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Dane raportów dobowych";
            this.Shown += new System.EventHandler(this.DaneRaportuOkresowego_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDaneRaportow)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvDaneRaportow;
        private System.Windows.Forms.Button bOK;
        private System.Windows.Forms.Button bPodsumowanie;
        private System.Windows.Forms.DataGridViewTextBoxColumn LacznaNaleznosc;
        private System.Windows.Forms.DataGridViewImageColumn Oko;
        private System.Windows.Forms.DataGridViewTextBoxColumn NumerRD;
        private System.Windows.Forms.DataGridViewTextBoxColumn SpA;
        private System.Windows.Forms.DataGridViewTextBoxColumn SpB;
        private System.Windows.Forms.DataGridViewTextBoxColumn SpC;
        private System.Windows.Forms.DataGridViewTextBoxColumn SpD;
        private System.Windows.Forms.DataGridViewTextBoxColumn SpE;
        private System.Windows.Forms.DataGridViewTextBoxColumn SpF;
        private System.Windows.Forms.DataGridViewTextBoxColumn SpG;
        private System.Windows.Forms.DataGridViewTextBoxColumn SpAFV;
        private System.Windows.Forms.DataGridViewTextBoxColumn SpBFV;
        private System.Windows.Forms.DataGridViewTextBoxColumn SpCFV;
        private System.Windows.Forms.DataGridViewTextBoxColumn SpDFV;
        private System.Windows.Forms.DataGridViewTextBoxColumn SpEFV;
        private System.Windows.Forms.DataGridViewTextBoxColumn SpFFV;
        private System.Windows.Forms.DataGridViewTextBoxColumn SpGFV;
        private System.Windows.Forms.DataGridViewTextBoxColumn PTUA;
        private System.Windows.Forms.DataGridViewTextBoxColumn PTUB;
        private System.Windows.Forms.DataGridViewTextBoxColumn PTUC;
        private System.Windows.Forms.DataGridViewTextBoxColumn PTUD;
        private System.Windows.Forms.DataGridViewTextBoxColumn PTUE;
        private System.Windows.Forms.DataGridViewTextBoxColumn PTUF;
        private System.Windows.Forms.DataGridViewTextBoxColumn PTUG;
        private System.Windows.Forms.DataGridViewTextBoxColumn PTUAFV;
        private System.Windows.Forms.DataGridViewTextBoxColumn PTUBFV;
        private System.Windows.Forms.DataGridViewTextBoxColumn PTUCFV;
        private System.Windows.Forms.DataGridViewTextBoxColumn PTUDFV;
        private System.Windows.Forms.DataGridViewTextBoxColumn PTUEFV;
        private System.Windows.Forms.DataGridViewTextBoxColumn PTUFFV;
        private System.Windows.Forms.DataGridViewTextBoxColumn PTUGFV;
        private System.Windows.Forms.DataGridViewTextBoxColumn LacznaPTU;
        private System.Windows.Forms.DataGridViewTextBoxColumn ŁącznaNależność;
        private System.Windows.Forms.DataGridViewTextBoxColumn SumaPlatnosci;
        private System.Windows.Forms.DataGridViewTextBoxColumn Paragony;
        private System.Windows.Forms.DataGridViewTextBoxColumn ParagonyAnulowane;
        private System.Windows.Forms.DataGridViewTextBoxColumn PASuma;
        private System.Windows.Forms.DataGridViewTextBoxColumn Faktury;
        private System.Windows.Forms.DataGridViewTextBoxColumn FakturyAnulowane;
        private System.Windows.Forms.DataGridViewTextBoxColumn FASuma;
    }
}
