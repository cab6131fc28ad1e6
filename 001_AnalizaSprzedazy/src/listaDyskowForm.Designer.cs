namespace AnalizaSprzedazy
{
    partial class listaDyskowForm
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
            this.bWybierz = new System.Windows.Forms.Button();
            this.bAnuluj = new System.Windows.Forms.Button();
            this.bOdswiez = new System.Windows.Forms.Button();
            this.dgvDyski = new System.Windows.Forms.DataGridView();
            this.Litera = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NazwaDysku = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Numer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Rozmiar = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Model = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDyski)).BeginInit();
            this.SuspendLayout();
            // 
            // bWybierz
            // 
            this.bWybierz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bWybierz.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bWybierz.Enabled = false;
            this.bWybierz.Location = new System.Drawing.Point(115, 336);
            this.bWybierz.Name = "bWybierz";
            this.bWybierz.Size = new System.Drawing.Size(75, 23);
            this.bWybierz.TabIndex = 1;
            this.bWybierz.Text = "&Wybierz";
            this.bWybierz.UseVisualStyleBackColor = true;
            this.bWybierz.Click += new System.EventHandler(this.bWybierz_Click);
            // 
            // bAnuluj
            // 
            this.bAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bAnuluj.Location = new System.Drawing.Point(326, 336);
            this.bAnuluj.Name = "bAnuluj";
            this.bAnuluj.Size = new System.Drawing.Size(75, 23);
            this.bAnuluj.TabIndex = 2;
            this.bAnuluj.Text = "&Anuluj";
            this.bAnuluj.UseVisualStyleBackColor = true;
            // 
            // bOdswiez
            // 
            this.bOdswiez.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bOdswiez.Location = new System.Drawing.Point(548, 336);
            this.bOdswiez.Name = "bOdswiez";
            this.bOdswiez.Size = new System.Drawing.Size(75, 23);
            this.bOdswiez.TabIndex = 3;
            this.bOdswiez.Text = "&Odśwież";
            this.bOdswiez.UseVisualStyleBackColor = true;
            this.bOdswiez.Click += new System.EventHandler(this.bOdswiez_Click);
            // 
            // dgvDyski
            // 
            this.dgvDyski.AllowUserToAddRows = false;
            this.dgvDyski.AllowUserToDeleteRows = false;
            this.dgvDyski.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvDyski.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDyski.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Litera,
            this.NazwaDysku,
            this.Numer,
            this.Rozmiar,
            this.Model});
            this.dgvDyski.Location = new System.Drawing.Point(1, 0);
            this.dgvDyski.Name = "dgvDyski";
            this.dgvDyski.ReadOnly = true;
            this.dgvDyski.RowHeadersVisible = false;
            this.dgvDyski.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDyski.ShowEditingIcon = false;
            this.dgvDyski.Size = new System.Drawing.Size(810, 315);
            this.dgvDyski.TabIndex = 4;
            this.dgvDyski.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDyski_CellDoubleClick);
            // 
            // Litera
            // 
            this.Litera.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Litera.FillWeight = 10F;
            this.Litera.HeaderText = "Litera";
            this.Litera.Name = "Litera";
            this.Litera.ReadOnly = true;
            // 
            // NazwaDysku
            // 
            this.NazwaDysku.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.NazwaDysku.FillWeight = 25F;
            this.NazwaDysku.HeaderText = "Nazwa";
            this.NazwaDysku.Name = "NazwaDysku";
            this.NazwaDysku.ReadOnly = true;
            this.NazwaDysku.Visible = false;
            // 
            // Numer
            // 
            this.Numer.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Numer.FillWeight = 20F;
            this.Numer.HeaderText = "Numer";
            this.Numer.Name = "Numer";
            this.Numer.ReadOnly = true;
            // 
            // Rozmiar
            // 
            this.Rozmiar.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Rozmiar.FillWeight = 20F;
            this.Rozmiar.HeaderText = "Rozmiar";
            this.Rozmiar.Name = "Rozmiar";
            this.Rozmiar.ReadOnly = true;
            // 
            // Model
            // 
            this.Model.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Model.FillWeight = 30F;
            this.Model.HeaderText = "Model";
            this.Model.Name = "Model";
            this.Model.ReadOnly = true;
            // 
            // listaDyskowForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this.bAnuluj;
            this.ClientSize = new System.Drawing.Size(809, 382);
            this.Controls.Add(this.dgvDyski);
            this.Controls.Add(this.bOdswiez);
            this.Controls.Add(this.bAnuluj);
            this.Controls.Add(this.bWybierz);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "listaDyskowForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Lista dysków";
            this.Load += new System.EventHandler(this.listaDyskowForm_Load);
            this.Shown += new System.EventHandler(this.listaDyskowForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDyski)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button bWybierz;
        private System.Windows.Forms.Button bAnuluj;
        private System.Windows.Forms.Button bOdswiez;
        private System.Windows.Forms.DataGridView dgvDyski;
        private System.Windows.Forms.DataGridViewTextBoxColumn Litera;
        private System.Windows.Forms.DataGridViewTextBoxColumn NazwaDysku;
        private System.Windows.Forms.DataGridViewTextBoxColumn Numer;
        private System.Windows.Forms.DataGridViewTextBoxColumn Rozmiar;
        private System.Windows.Forms.DataGridViewTextBoxColumn Model;
    }
}
