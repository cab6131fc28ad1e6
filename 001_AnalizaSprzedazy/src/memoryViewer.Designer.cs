namespace AnalizaSprzedazy
{
    partial class memoryViewer
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.DataGridView dgvListaGlowna;
        private System.Windows.Forms.CheckBox cWszystkieDane;
        private System.Windows.Forms.DateTimePicker dWyborDatyOd;
        private System.Windows.Forms.Label labelData;
        private System.Windows.Forms.DataGridView dgvDane;
        private System.Windows.Forms.DataGridViewTextBoxColumn Nazwa;
        private System.Windows.Forms.DataGridViewTextBoxColumn Wartosc;
        private System.Windows.Forms.Button bWeryfikuj;
        private System.Windows.Forms.NumericUpDown jpkDo;
        private System.Windows.Forms.NumericUpDown jpkOD;
        private System.Windows.Forms.Label lDo;
        private System.Windows.Forms.Label lOd;
        private System.Windows.Forms.RadioButton rWydruk;
        private System.Windows.Forms.RadioButton rJPK;
        private System.Windows.Forms.RadioButton rData;
        private System.Windows.Forms.DateTimePicker dWyborDatyDo;
        private System.Windows.Forms.Label lDo1;
        private System.Windows.Forms.Label lOD1;
        private System.Windows.Forms.Label labelNazwaTowaru;
        private System.Windows.Forms.TextBox tNazwa;
        private System.Windows.Forms.ComboBox wStawka;
        private System.Windows.Forms.CheckBox cStawka;
        private System.Windows.Forms.Button bExportBufora;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button bSumaBrutto;
        private System.Windows.Forms.ComboBox cPodswietlObiekty;
        private System.Windows.Forms.Label lPodswietlObiekty;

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
            this.components = new System.ComponentModel.Container();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.bSumaBrutto = new System.Windows.Forms.Button();
            this.wStawka = new System.Windows.Forms.ComboBox();
            this.cStawka = new System.Windows.Forms.CheckBox();
            this.labelNazwaTowaru = new System.Windows.Forms.Label();
            this.tNazwa = new System.Windows.Forms.TextBox();
            this.lDo1 = new System.Windows.Forms.Label();
            this.lOD1 = new System.Windows.Forms.Label();
            this.dWyborDatyDo = new System.Windows.Forms.DateTimePicker();
            this.rWydruk = new System.Windows.Forms.RadioButton();
            this.rJPK = new System.Windows.Forms.RadioButton();
            this.rData = new System.Windows.Forms.RadioButton();
            this.jpkDo = new System.Windows.Forms.NumericUpDown();
            this.jpkOD = new System.Windows.Forms.NumericUpDown();
            this.lDo = new System.Windows.Forms.Label();
            this.lOd = new System.Windows.Forms.Label();
            this.cWszystkieDane = new System.Windows.Forms.CheckBox();
            this.dWyborDatyOd = new System.Windows.Forms.DateTimePicker();
            this.labelData = new System.Windows.Forms.Label();
            this.dgvListaGlowna = new System.Windows.Forms.DataGridView();
            this.bExportBufora = new System.Windows.Forms.Button();
            this.bWeryfikuj = new System.Windows.Forms.Button();
            this.dgvDane = new System.Windows.Forms.DataGridView();
            this.Nazwa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Wartosc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.cPodswietlObiekty = new System.Windows.Forms.ComboBox();
            this.lPodswietlObiekty = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.jpkDo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.jpkOD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvListaGlowna)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDane)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.bSumaBrutto);
            this.splitContainer1.Panel1.Controls.Add(this.wStawka);
            this.splitContainer1.Panel1.Controls.Add(this.cStawka);
            this.splitContainer1.Panel1.Controls.Add(this.labelNazwaTowaru);
            this.splitContainer1.Panel1.Controls.Add(this.tNazwa);
            this.splitContainer1.Panel1.Controls.Add(this.lDo1);
            this.splitContainer1.Panel1.Controls.Add(this.lOD1);
            this.splitContainer1.Panel1.Controls.Add(this.dWyborDatyDo);
            this.splitContainer1.Panel1.Controls.Add(this.rWydruk);
            this.splitContainer1.Panel1.Controls.Add(this.rJPK);
            this.splitContainer1.Panel1.Controls.Add(this.rData);
            this.splitContainer1.Panel1.Controls.Add(this.jpkDo);
            this.splitContainer1.Panel1.Controls.Add(this.jpkOD);
            this.splitContainer1.Panel1.Controls.Add(this.lDo);
            this.splitContainer1.Panel1.Controls.Add(this.lOd);
            this.splitContainer1.Panel1.Controls.Add(this.cWszystkieDane);
            this.splitContainer1.Panel1.Controls.Add(this.dWyborDatyOd);
            this.splitContainer1.Panel1.Controls.Add(this.labelData);
            this.splitContainer1.Panel1.Controls.Add(this.dgvListaGlowna);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.lPodswietlObiekty);
            this.splitContainer1.Panel2.Controls.Add(this.cPodswietlObiekty);
            this.splitContainer1.Panel2.Controls.Add(this.bExportBufora);
            this.splitContainer1.Panel2.Controls.Add(this.bWeryfikuj);
            this.splitContainer1.Panel2.Controls.Add(this.dgvDane);
            this.splitContainer1.Size = new System.Drawing.Size(1120, 613);
            this.splitContainer1.SplitterDistance = 569;
            this.splitContainer1.TabIndex = 0;
            // 
            // bSumaBrutto
            // 
            this.bSumaBrutto.Image = global::AnalizaSprzedazy.Properties.Resources.plus;
            this.bSumaBrutto.Location = new System.Drawing.Point(503, 42);
            this.bSumaBrutto.Name = "bSumaBrutto";
            this.bSumaBrutto.Size = new System.Drawing.Size(37, 37);
            this.bSumaBrutto.TabIndex = 7;
            this.bSumaBrutto.UseVisualStyleBackColor = true;
            this.bSumaBrutto.Click += new System.EventHandler(this.bSumaBrutto_Click);
            // 
            // wStawka
            // 
            this.wStawka.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.wStawka.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.wStawka.Enabled = false;
            this.wStawka.FormattingEnabled = true;
            this.wStawka.Items.AddRange(new object[] {
            "A",
            "B",
            "C",
            "D",
            "E",
            "F",
            "G"});
            this.wStawka.Location = new System.Drawing.Point(403, 57);
            this.wStawka.Name = "wStawka";
            this.wStawka.Size = new System.Drawing.Size(48, 21);
            this.wStawka.TabIndex = 17;
            this.wStawka.SelectedIndexChanged += new System.EventHandler(this.wStawka_SelectedIndexChanged);
            this.wStawka.Layout += new System.Windows.Forms.LayoutEventHandler(this.wStawka_Layout);
            // 
            // cStawka
            // 
            this.cStawka.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.cStawka.AutoSize = true;
            this.cStawka.Enabled = false;
            this.cStawka.Location = new System.Drawing.Point(311, 61);
            this.cStawka.Name = "cStawka";
            this.cStawka.Size = new System.Drawing.Size(86, 17);
            this.cStawka.TabIndex = 16;
            this.cStawka.Text = "&Stawka VAT";
            this.cStawka.UseVisualStyleBackColor = true;
            this.cStawka.CheckedChanged += new System.EventHandler(this.cStawka_CheckedChanged);
            // 
            // labelNazwaTowaru
            // 
            this.labelNazwaTowaru.AutoSize = true;
            this.labelNazwaTowaru.Enabled = false;
            this.labelNazwaTowaru.Location = new System.Drawing.Point(308, 35);
            this.labelNazwaTowaru.Name = "labelNazwaTowaru";
            this.labelNazwaTowaru.Size = new System.Drawing.Size(75, 13);
            this.labelNazwaTowaru.TabIndex = 14;
            this.labelNazwaTowaru.Text = "&Nazwa towaru";
            // 
            // tNazwa
            // 
            this.tNazwa.Enabled = false;
            this.tNazwa.Location = new System.Drawing.Point(389, 35);
            this.tNazwa.MaxLength = 64;
            this.tNazwa.Name = "tNazwa";
            this.tNazwa.Size = new System.Drawing.Size(163, 20);
            this.tNazwa.TabIndex = 15;
            this.tNazwa.TextChanged += new System.EventHandler(this.tNazwa_TextChanged);
            // 
            // lDo1
            // 
            this.lDo1.AutoSize = true;
            this.lDo1.Enabled = false;
            this.lDo1.Location = new System.Drawing.Point(70, 53);
            this.lDo1.Name = "lDo1";
            this.lDo1.Size = new System.Drawing.Size(19, 13);
            this.lDo1.TabIndex = 13;
            this.lDo1.Text = "do";
            // 
            // lOD1
            // 
            this.lOD1.AutoSize = true;
            this.lOD1.Enabled = false;
            this.lOD1.Location = new System.Drawing.Point(70, 28);
            this.lOD1.Name = "lOD1";
            this.lOD1.Size = new System.Drawing.Size(19, 13);
            this.lOD1.TabIndex = 12;
            this.lOD1.Text = "od";
            // 
            // dWyborDatyDo
            // 
            this.dWyborDatyDo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dWyborDatyDo.CustomFormat = "dd.MM.yyyy HH:mm:ss";
            this.dWyborDatyDo.Enabled = false;
            this.dWyborDatyDo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dWyborDatyDo.Location = new System.Drawing.Point(95, 47);
            this.dWyborDatyDo.MinDate = new System.DateTime(2017, 1, 1, 0, 0, 0, 0);
            this.dWyborDatyDo.Name = "dWyborDatyDo";
            this.dWyborDatyDo.Size = new System.Drawing.Size(140, 20);
            this.dWyborDatyDo.TabIndex = 11;
            this.dWyborDatyDo.ValueChanged += new System.EventHandler(this.cWszystkieDane_CheckedChanged);
            // 
            // rWydruk
            // 
            this.rWydruk.AutoSize = true;
            this.rWydruk.Location = new System.Drawing.Point(254, 5);
            this.rWydruk.Name = "rWydruk";
            this.rWydruk.Size = new System.Drawing.Size(62, 17);
            this.rWydruk.TabIndex = 10;
            this.rWydruk.Text = "Wydruk";
            this.rWydruk.UseVisualStyleBackColor = true;
            this.rWydruk.CheckedChanged += new System.EventHandler(this.rWydruk_CheckedChanged);
            // 
            // rJPK
            // 
            this.rJPK.AutoSize = true;
            this.rJPK.Checked = true;
            this.rJPK.Location = new System.Drawing.Point(254, 28);
            this.rJPK.Name = "rJPK";
            this.rJPK.Size = new System.Drawing.Size(44, 17);
            this.rJPK.TabIndex = 9;
            this.rJPK.TabStop = true;
            this.rJPK.Text = "JPK";
            this.rJPK.UseVisualStyleBackColor = true;
            this.rJPK.CheckedChanged += new System.EventHandler(this.rWydruk_CheckedChanged);
            // 
            // rData
            // 
            this.rData.AutoSize = true;
            this.rData.Location = new System.Drawing.Point(124, 5);
            this.rData.Name = "rData";
            this.rData.Size = new System.Drawing.Size(48, 17);
            this.rData.TabIndex = 8;
            this.rData.Text = "Data";
            this.rData.UseVisualStyleBackColor = true;
            this.rData.CheckedChanged += new System.EventHandler(this.rWydruk_CheckedChanged);
            // 
            // jpkDo
            // 
            this.jpkDo.Location = new System.Drawing.Point(450, 9);
            this.jpkDo.Name = "jpkDo";
            this.jpkDo.Size = new System.Drawing.Size(71, 20);
            this.jpkDo.TabIndex = 7;
            this.jpkDo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.jpkDo.ValueChanged += new System.EventHandler(this.jpkOD_ValueChanged);
            // 
            // jpkOD
            // 
            this.jpkOD.Location = new System.Drawing.Point(347, 8);
            this.jpkOD.Name = "jpkOD";
            this.jpkOD.Size = new System.Drawing.Size(65, 20);
            this.jpkOD.TabIndex = 6;
            this.jpkOD.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.jpkOD.ValueChanged += new System.EventHandler(this.jpkOD_ValueChanged);
            // 
            // lDo
            // 
            this.lDo.AutoSize = true;
            this.lDo.Location = new System.Drawing.Point(425, 15);
            this.lDo.Name = "lDo";
            this.lDo.Size = new System.Drawing.Size(19, 13);
            this.lDo.TabIndex = 5;
            this.lDo.Text = "do";
            // 
            // lOd
            // 
            this.lOd.AutoSize = true;
            this.lOd.Location = new System.Drawing.Point(322, 15);
            this.lOd.Name = "lOd";
            this.lOd.Size = new System.Drawing.Size(19, 13);
            this.lOd.TabIndex = 4;
            this.lOd.Text = "od";
            // 
            // cWszystkieDane
            // 
            this.cWszystkieDane.AutoSize = true;
            this.cWszystkieDane.Checked = true;
            this.cWszystkieDane.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cWszystkieDane.Location = new System.Drawing.Point(271, 37);
            this.cWszystkieDane.Name = "cWszystkieDane";
            this.cWszystkieDane.Size = new System.Drawing.Size(45, 17);
            this.cWszystkieDane.TabIndex = 3;
            this.cWszystkieDane.Text = "&JPK";
            this.cWszystkieDane.UseVisualStyleBackColor = true;
            this.cWszystkieDane.CheckedChanged += new System.EventHandler(this.cWszystkieDane_CheckedChanged);
            // 
            // dWyborDatyOd
            // 
            this.dWyborDatyOd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dWyborDatyOd.CustomFormat = "dd.MM.yyyy HH:mm:ss";
            this.dWyborDatyOd.Enabled = false;
            this.dWyborDatyOd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dWyborDatyOd.Location = new System.Drawing.Point(95, 24);
            this.dWyborDatyOd.MinDate = new System.DateTime(2017, 1, 1, 0, 0, 0, 0);
            this.dWyborDatyOd.Name = "dWyborDatyOd";
            this.dWyborDatyOd.Size = new System.Drawing.Size(140, 20);
            this.dWyborDatyOd.TabIndex = 2;
            this.dWyborDatyOd.ValueChanged += new System.EventHandler(this.cWszystkieDane_CheckedChanged);
            // 
            // labelData
            // 
            this.labelData.AutoSize = true;
            this.labelData.Location = new System.Drawing.Point(22, 42);
            this.labelData.Name = "labelData";
            this.labelData.Size = new System.Drawing.Size(30, 13);
            this.labelData.TabIndex = 1;
            this.labelData.Text = "Data";
            // 
            // dgvListaGlowna
            // 
            this.dgvListaGlowna.AllowUserToAddRows = false;
            this.dgvListaGlowna.AllowUserToDeleteRows = false;
            this.dgvListaGlowna.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvListaGlowna.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvListaGlowna.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvListaGlowna.Location = new System.Drawing.Point(3, 84);
            this.dgvListaGlowna.MultiSelect = false;
            this.dgvListaGlowna.Name = "dgvListaGlowna";
            this.dgvListaGlowna.ReadOnly = true;
            this.dgvListaGlowna.RowHeadersVisible = false;
            this.dgvListaGlowna.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvListaGlowna.Size = new System.Drawing.Size(563, 526);
            this.dgvListaGlowna.TabIndex = 0;
            this.dgvListaGlowna.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvListaGlowna_CellClick);
            this.dgvListaGlowna.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvListaGlowna_CellDoubleClick);
            this.dgvListaGlowna.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvListaGlowna_CellClick);
            this.dgvListaGlowna.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvListaGlowna_RowPostPaint);
            this.dgvListaGlowna.Sorted += new System.EventHandler(this.dgvListaGlowna_Sorted);
            // 
            // bExportBufora
            // 
            this.bExportBufora.Image = global::AnalizaSprzedazy.Properties.Resources.export;
            this.bExportBufora.Location = new System.Drawing.Point(276, 0);
            this.bExportBufora.Name = "bExportBufora";
            this.bExportBufora.Size = new System.Drawing.Size(38, 36);
            this.bExportBufora.TabIndex = 6;
            this.bExportBufora.UseVisualStyleBackColor = true;
            this.bExportBufora.Click += new System.EventHandler(this.BExportBufora_Click);
            // 
            // bWeryfikuj
            // 
            this.bWeryfikuj.Location = new System.Drawing.Point(15, 7);
            this.bWeryfikuj.Name = "bWeryfikuj";
            this.bWeryfikuj.Size = new System.Drawing.Size(181, 23);
            this.bWeryfikuj.TabIndex = 5;
            this.bWeryfikuj.Text = "&Weryfikacja";
            this.bWeryfikuj.UseVisualStyleBackColor = true;
            this.bWeryfikuj.Click += new System.EventHandler(this.bWeryfikuj_Click);
            // 
            // dgvDane
            // 
            this.dgvDane.AllowUserToAddRows = false;
            this.dgvDane.AllowUserToDeleteRows = false;
            this.dgvDane.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvDane.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDane.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Nazwa,
            this.Wartosc});
            this.dgvDane.Location = new System.Drawing.Point(0, 37);
            this.dgvDane.MultiSelect = false;
            this.dgvDane.Name = "dgvDane";
            this.dgvDane.ReadOnly = true;
            this.dgvDane.RowHeadersVisible = false;
            this.dgvDane.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDane.Size = new System.Drawing.Size(547, 573);
            this.dgvDane.TabIndex = 0;
            // 
            // Nazwa
            // 
            this.Nazwa.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Nazwa.HeaderText = "Nazwa";
            this.Nazwa.Name = "Nazwa";
            this.Nazwa.ReadOnly = true;
            // 
            // Wartosc
            // 
            this.Wartosc.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Wartosc.HeaderText = "Wartość";
            this.Wartosc.Name = "Wartosc";
            this.Wartosc.ReadOnly = true;
            // 
            // cPodswietlObiekty
            // 
            this.cPodswietlObiekty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cPodswietlObiekty.FormattingEnabled = true;
            this.cPodswietlObiekty.Location = new System.Drawing.Point(211, 5);
            this.cPodswietlObiekty.Name = "cPodswietlObiekty";
            this.cPodswietlObiekty.Size = new System.Drawing.Size(217, 21);
            this.cPodswietlObiekty.TabIndex = 7;
            this.cPodswietlObiekty.SelectedIndexChanged += new System.EventHandler(this.cPodswietlObiekty_SelectedIndexChanged);
            // 
            // lPodswietlObiekty
            // 
            this.lPodswietlObiekty.AutoSize = true;
            this.lPodswietlObiekty.Location = new System.Drawing.Point(98, 12);
            this.lPodswietlObiekty.Name = "lPodswietlObiekty";
            this.lPodswietlObiekty.Size = new System.Drawing.Size(89, 13);
            this.lPodswietlObiekty.TabIndex = 8;
            this.lPodswietlObiekty.Text = "Podświetl obiekty";
            // 
            // memoryViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(1120, 613);
            this.Controls.Add(this.splitContainer1);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(300, 200);
            this.Name = "memoryViewer";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "r";
            this.Load += new System.EventHandler(this.memoryViewer_Load);
            this.Shown += new System.EventHandler(this.memoryViewer_Shown);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.jpkDo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.jpkOD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvListaGlowna)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDane)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
