namespace AnalizaSprzedazy
{
    partial class oknoSprzedazy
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
            this.daneTowarow = new System.Windows.Forms.DataGridView();
            this.data = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.numerDoby = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.stawka = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ilosc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.wartosc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.kolejnyNumer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.anulowany = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pIdzdo = new System.Windows.Forms.Button();
            this.pZamknij = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.daneTowarow)).BeginInit();
            this.SuspendLayout();
            // 
            // daneTowarow
            // 
            this.daneTowarow.AllowUserToAddRows = false;
            this.daneTowarow.AllowUserToDeleteRows = false;
            this.daneTowarow.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.daneTowarow.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.daneTowarow.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.data,
            this.numerDoby,
            this.stawka,
            this.ilosc,
            this.wartosc,
            this.kolejnyNumer,
            this.anulowany});
            this.daneTowarow.Dock = System.Windows.Forms.DockStyle.Top;
            this.daneTowarow.Location = new System.Drawing.Point(0, 0);
            this.daneTowarow.Name = "daneTowarow";
            this.daneTowarow.RowHeadersVisible = false;
            this.daneTowarow.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.daneTowarow.Size = new System.Drawing.Size(532, 219);
            this.daneTowarow.TabIndex = 0;
            this.daneTowarow.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.daneTowarow_CellMouseDoubleClick);
            this.daneTowarow.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.daneTowarow_RowsAdded);
            this.daneTowarow.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.daneTowarow_SortCompare);
            // 
            // data
            // 
            this.data.HeaderText = "Data raportu";
            this.data.Name = "data";
            this.data.ReadOnly = true;
            // 
            // numerDoby
            // 
            this.numerDoby.HeaderText = "Numer raportu";
            this.numerDoby.Name = "numerDoby";
            this.numerDoby.ReadOnly = true;
            // 
            // stawka
            // 
            this.stawka.HeaderText = "Stawka VAT";
            this.stawka.Name = "stawka";
            this.stawka.ReadOnly = true;
            // 
            // ilosc
            // 
            this.ilosc.HeaderText = "Ilość";
            this.ilosc.Name = "ilosc";
            this.ilosc.ReadOnly = true;
            // 
            // wartosc
            // 
            this.wartosc.HeaderText = "Wartość";
            this.wartosc.Name = "wartosc";
            this.wartosc.ReadOnly = true;
            // 
            // kolejnyNumer
            // 
            this.kolejnyNumer.HeaderText = "Column1";
            this.kolejnyNumer.Name = "kolejnyNumer";
            this.kolejnyNumer.Visible = false;
            // 
            // anulowany
            // 
            this.anulowany.HeaderText = "anulowany";
            this.anulowany.Name = "anulowany";
            this.anulowany.Visible = false;
            // 
            // pIdzdo
            // 
            this.pIdzdo.Location = new System.Drawing.Point(91, 231);
            this.pIdzdo.Name = "pIdzdo";
            this.pIdzdo.Size = new System.Drawing.Size(75, 23);
            this.pIdzdo.TabIndex = 1;
            this.pIdzdo.Text = "&Idź do doby";
            this.pIdzdo.UseVisualStyleBackColor = true;
            this.pIdzdo.Click += new System.EventHandler(this.pIdzdo_Click);
            // 
            // pZamknij
            // 
            this.pZamknij.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.pZamknij.Location = new System.Drawing.Point(329, 234);
            this.pZamknij.Name = "pZamknij";
            this.pZamknij.Size = new System.Drawing.Size(75, 23);
            this.pZamknij.TabIndex = 2;
            this.pZamknij.Text = "&Zamknij";
            this.pZamknij.UseVisualStyleBackColor = true;
            this.pZamknij.Click += new System.EventHandler(this.pZamknij_Click);
            // 
            // oknoSprzedazy
            // 
            this.AcceptButton = this.pIdzdo;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this.pZamknij;
            this.ClientSize = new System.Drawing.Size(532, 266);
            this.Controls.Add(this.pZamknij);
            this.Controls.Add(this.pIdzdo);
            this.Controls.Add(this.daneTowarow);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "oknoSprzedazy";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Sprzedaż towaru ";
            ((System.ComponentModel.ISupportInitialize)(this.daneTowarow)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView daneTowarow;
        private System.Windows.Forms.Button pIdzdo;
        private System.Windows.Forms.Button pZamknij;
        private System.Windows.Forms.DataGridViewTextBoxColumn data;
        private System.Windows.Forms.DataGridViewTextBoxColumn numerDoby;
        private System.Windows.Forms.DataGridViewTextBoxColumn stawka;
        private System.Windows.Forms.DataGridViewTextBoxColumn ilosc;
        private System.Windows.Forms.DataGridViewTextBoxColumn wartosc;
        private System.Windows.Forms.DataGridViewTextBoxColumn kolejnyNumer;
        private System.Windows.Forms.DataGridViewTextBoxColumn anulowany;
    }
}
