namespace AnalizaSprzedazy
{
    partial class f007sp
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
            this.labelTerminMinal = new System.Windows.Forms.Label();
            this.labelMail = new System.Windows.Forms.LinkLabel();
            this.pZamknij = new System.Windows.Forms.Button();
            this.labelTelefon = new System.Windows.Forms.Label();
            this.labelInformacje = new System.Windows.Forms.Label();
            this.bPobierz = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelTerminMinal
            // 
            this.labelTerminMinal.AutoSize = true;
            this.labelTerminMinal.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelTerminMinal.ForeColor = System.Drawing.Color.Red;
            this.labelTerminMinal.Location = new System.Drawing.Point(50, 28);
            this.labelTerminMinal.Name = "labelTerminMinal";
            this.labelTerminMinal.Size = new System.Drawing.Size(275, 20);
            this.labelTerminMinal.TabIndex = 0;
            this.labelTerminMinal.Text = "Termin ważności programu minął!";
            // 
            // labelMail
            // 
            this.labelMail.AutoSize = true;
            this.labelMail.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelMail.Location = new System.Drawing.Point(155, 139);
            this.labelMail.Name = "labelMail";
            this.labelMail.Size = new System.Drawing.Size(143, 20);
            this.labelMail.TabIndex = 2;
            this.labelMail.TabStop = true;
            this.labelMail.Text = "help@vendor.example";
            this.labelMail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // pZamknij
            // 
            this.pZamknij.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.pZamknij.Location = new System.Drawing.Point(134, 171);
            this.pZamknij.Name = "pZamknij";
            this.pZamknij.Size = new System.Drawing.Size(75, 23);
            this.pZamknij.TabIndex = 3;
            this.pZamknij.Text = "&Zamknij";
            this.pZamknij.UseVisualStyleBackColor = true;
            this.pZamknij.Click += new System.EventHandler(this.pZamknij_Click);
            // 
            // labelTelefon
            // 
            this.labelTelefon.AutoSize = true;
            this.labelTelefon.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelTelefon.ForeColor = System.Drawing.Color.Red;
            this.labelTelefon.Location = new System.Drawing.Point(142, 109);
            this.labelTelefon.Name = "labelTelefon";
            this.labelTelefon.Size = new System.Drawing.Size(156, 20);
            this.labelTelefon.TabIndex = 4;
            this.labelTelefon.Text = "tel. (00) 000 00 00";
            // 
            // labelInformacje
            // 
            this.labelInformacje.AutoSize = true;
            this.labelInformacje.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelInformacje.ForeColor = System.Drawing.Color.Red;
            this.labelInformacje.Location = new System.Drawing.Point(31, 109);
            this.labelInformacje.Name = "labelInformacje";
            this.labelInformacje.Size = new System.Drawing.Size(94, 20);
            this.labelInformacje.TabIndex = 6;
            this.labelInformacje.Text = "Informacje";
            // 
            // bPobierz
            // 
            this.bPobierz.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bPobierz.Location = new System.Drawing.Point(94, 57);
            this.bPobierz.Name = "bPobierz";
            this.bPobierz.Size = new System.Drawing.Size(184, 23);
            this.bPobierz.TabIndex = 1;
            this.bPobierz.Text = "Pobierz nową wersję";
            this.bPobierz.UseVisualStyleBackColor = true;
            this.bPobierz.Click += new System.EventHandler(this.button1_Click);
            // 
            // f007sp
            // 
            this.AcceptButton = this.labelMail;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.CancelButton = this.pZamknij;
            this.ClientSize = new System.Drawing.Size(377, 196);
            this.ControlBox = false;
            this.Controls.Add(this.bPobierz);
            this.Controls.Add(this.labelInformacje);
            this.Controls.Add(this.labelTelefon);
            this.Controls.Add(this.pZamknij);
            this.Controls.Add(this.labelMail);
            this.Controls.Add(this.labelTerminMinal);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "f007sp";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Info";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button pZamknij;
        public System.Windows.Forms.Label labelTerminMinal;
        public System.Windows.Forms.LinkLabel labelMail;
        public System.Windows.Forms.Label labelTelefon;
        public System.Windows.Forms.Label labelInformacje;
        private System.Windows.Forms.Button bPobierz;
    }
}
