namespace AnalizaSprzedazy
{
    partial class historySaleForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(historySaleForm));
            this.linieSprzedazy = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Stawka = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pZamknij = new System.Windows.Forms.Button();
            this.pHistoriaIlosci = new System.Windows.Forms.Button();
            this.pHistoriaCeny = new System.Windows.Forms.Button();
            this.bKopiuj = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.linieSprzedazy)).BeginInit();
            this.SuspendLayout();
            // 
            // linieSprzedazy
            // 
            this.linieSprzedazy.AllowUserToAddRows = false;
            this.linieSprzedazy.AllowUserToDeleteRows = false;
            this.linieSprzedazy.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.linieSprzedazy.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            this.linieSprzedazy.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.linieSprzedazy.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Stawka,
            this.Column3,
            this.Column2});
            this.linieSprzedazy.Location = new System.Drawing.Point(1, 1);
            this.linieSprzedazy.MultiSelect = false;
            this.linieSprzedazy.Name = "linieSprzedazy";
            this.linieSprzedazy.ReadOnly = true;
            this.linieSprzedazy.RowHeadersVisible = false;
            this.linieSprzedazy.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.linieSprzedazy.ShowEditingIcon = false;
            this.linieSprzedazy.Size = new System.Drawing.Size(504, 295);
            this.linieSprzedazy.TabIndex = 0;
            this.linieSprzedazy.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.linieSprzedazy_SortCompare);
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column1.FillWeight = 35F;
            this.Column1.HeaderText = "Data";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Stawka
            // 
            this.Stawka.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Stawka.FillWeight = 15F;
            this.Stawka.HeaderText = "Stawka";
            this.Stawka.Name = "Stawka";
            this.Stawka.ReadOnly = true;
            // 
            // Column3
            // 
            this.Column3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column3.FillWeight = 20F;
            this.Column3.HeaderText = "Ilość";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column2.FillWeight = 35F;
            this.Column2.HeaderText = "Cena";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // pZamknij
            // 
            this.pZamknij.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.pZamknij.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.pZamknij.Location = new System.Drawing.Point(88, 314);
            this.pZamknij.Name = "pZamknij";
            this.pZamknij.Size = new System.Drawing.Size(75, 23);
            this.pZamknij.TabIndex = 1;
            this.pZamknij.Text = "Z&amknij";
            this.pZamknij.UseVisualStyleBackColor = true;
            this.pZamknij.Click += new System.EventHandler(this.pZamknij_Click);
            // 
            // pHistoriaIlosci
            // 
            this.pHistoriaIlosci.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.pHistoriaIlosci.Location = new System.Drawing.Point(223, 314);
            this.pHistoriaIlosci.Name = "pHistoriaIlosci";
            this.pHistoriaIlosci.Size = new System.Drawing.Size(124, 23);
            this.pHistoriaIlosci.TabIndex = 2;
            this.pHistoriaIlosci.Text = "Wykres historii &ilości";
            this.pHistoriaIlosci.UseVisualStyleBackColor = true;
            this.pHistoriaIlosci.Click += new System.EventHandler(this.pHistoriaIlosci_Click);
            // 
            // pHistoriaCeny
            // 
            this.pHistoriaCeny.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.pHistoriaCeny.Location = new System.Drawing.Point(369, 314);
            this.pHistoriaCeny.Name = "pHistoriaCeny";
            this.pHistoriaCeny.Size = new System.Drawing.Size(124, 23);
            this.pHistoriaCeny.TabIndex = 3;
            this.pHistoriaCeny.Text = "Wykres historii &ceny";
            this.pHistoriaCeny.UseVisualStyleBackColor = true;
            this.pHistoriaCeny.Click += new System.EventHandler(this.pHistoriaCeny_Click);
            // 
            // bKopiuj
            // 
            this.bKopiuj.Image = ((System.Drawing.Image)(resources.GetObject("bKopiuj.Image")));
            this.bKopiuj.Location = new System.Drawing.Point(12, 309);
            this.bKopiuj.Name = "bKopiuj";
            this.bKopiuj.Size = new System.Drawing.Size(26, 28);
            this.bKopiuj.TabIndex = 4;
            this.bKopiuj.UseVisualStyleBackColor = true;
            this.bKopiuj.Click += new System.EventHandler(this.bKopiuj_Click);
            // 
            // historySaleForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this.pZamknij;
            this.ClientSize = new System.Drawing.Size(508, 349);
            this.ControlBox = false;
            this.Controls.Add(this.bKopiuj);
            this.Controls.Add(this.pHistoriaCeny);
            this.Controls.Add(this.pHistoriaIlosci);
            this.Controls.Add(this.pZamknij);
            this.Controls.Add(this.linieSprzedazy);
            this.MinimumSize = new System.Drawing.Size(500, 350);
            this.Name = "historySaleForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Historia sprzedaży towaru";
            this.Load += new System.EventHandler(this.historySaleForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.linieSprzedazy)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView linieSprzedazy;
        private System.Windows.Forms.Button pZamknij;
        private System.Windows.Forms.Button pHistoriaIlosci;
        private System.Windows.Forms.Button pHistoriaCeny;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Stawka;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.Button bKopiuj;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
