namespace AnalizaSprzedazy
{
    partial class taxOfficeChooser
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
            this.tFiltr = new System.Windows.Forms.TextBox();
            this.dgvKody = new System.Windows.Forms.DataGridView();
            this.lFiltr = new System.Windows.Forms.Label();
            this.bAnuluj = new System.Windows.Forms.Button();
            this.bWybierz = new System.Windows.Forms.Button();
            this.Nazwa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Kod = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvKody)).BeginInit();
            this.SuspendLayout();
            // 
            // tFiltr
            // 
            this.tFiltr.Location = new System.Drawing.Point(77, 280);
            this.tFiltr.Name = "tFiltr";
            this.tFiltr.Size = new System.Drawing.Size(235, 20);
            this.tFiltr.TabIndex = 7;
            this.tFiltr.TextChanged += new System.EventHandler(this.TFiltr_TextChanged);
            // 
            // dgvKody
            // 
            this.dgvKody.AllowUserToAddRows = false;
            this.dgvKody.AllowUserToDeleteRows = false;
            this.dgvKody.AllowUserToOrderColumns = true;
            this.dgvKody.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvKody.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Nazwa,
            this.Kod});
            this.dgvKody.Location = new System.Drawing.Point(-1, 0);
            this.dgvKody.MultiSelect = false;
            this.dgvKody.Name = "dgvKody";
            this.dgvKody.ReadOnly = true;
            this.dgvKody.RowHeadersVisible = false;
            this.dgvKody.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvKody.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvKody.Size = new System.Drawing.Size(488, 257);
            this.dgvKody.TabIndex = 6;
            this.dgvKody.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvKody_CellDoubleClick);
            // 
            // lFiltr
            // 
            this.lFiltr.AutoSize = true;
            this.lFiltr.Location = new System.Drawing.Point(23, 283);
            this.lFiltr.Name = "lFiltr";
            this.lFiltr.Size = new System.Drawing.Size(23, 13);
            this.lFiltr.TabIndex = 8;
            this.lFiltr.Text = "Filtr";
            // 
            // bAnuluj
            // 
            this.bAnuluj.Location = new System.Drawing.Point(67, 338);
            this.bAnuluj.Name = "bAnuluj";
            this.bAnuluj.Size = new System.Drawing.Size(75, 23);
            this.bAnuluj.TabIndex = 9;
            this.bAnuluj.Text = "&Anuluj";
            this.bAnuluj.UseVisualStyleBackColor = true;
            this.bAnuluj.Click += new System.EventHandler(this.Button1_Click);
            // 
            // bWybierz
            // 
            this.bWybierz.Location = new System.Drawing.Point(317, 338);
            this.bWybierz.Name = "bWybierz";
            this.bWybierz.Size = new System.Drawing.Size(75, 23);
            this.bWybierz.TabIndex = 10;
            this.bWybierz.Text = "&Wybierz";
            this.bWybierz.UseVisualStyleBackColor = true;
            this.bWybierz.Click += new System.EventHandler(this.bWybierz_Click);
            // 
            // Nazwa
            // 
            this.Nazwa.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Nazwa.HeaderText = "Nazwa";
            this.Nazwa.Name = "Nazwa";
            this.Nazwa.ReadOnly = true;
            // 
            // Kod
            // 
            this.Kod.HeaderText = "Kod";
            this.Kod.Name = "Kod";
            this.Kod.ReadOnly = true;
            // 
            // taxOfficeChooser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(499, 380);
            this.ControlBox = false;
            this.Controls.Add(this.bWybierz);
            this.Controls.Add(this.bAnuluj);
            this.Controls.Add(this.lFiltr);
            this.Controls.Add(this.tFiltr);
            this.Controls.Add(this.dgvKody);
            this.Name = "taxOfficeChooser";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Wybierz Urząd Skarbowy";
            this.Load += new System.EventHandler(this.TaxOfficeChooser_Load);
            this.Shown += new System.EventHandler(this.TaxOfficeChooser_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvKody)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.TextBox tFiltr;
        private System.Windows.Forms.DataGridView dgvKody;
        private System.Windows.Forms.Label lFiltr;
        private System.Windows.Forms.Button bAnuluj;
        private System.Windows.Forms.Button bWybierz;
        private System.Windows.Forms.DataGridViewTextBoxColumn Nazwa;
        private System.Windows.Forms.DataGridViewTextBoxColumn Kod;
    }
}
