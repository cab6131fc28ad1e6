namespace AnalizaSprzedazy
{
    partial class updateInfo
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
            this.lInfo = new System.Windows.Forms.Label();
            this.bAktualizuj = new System.Windows.Forms.Button();
            this.bAktualizujIWlaczAuto = new System.Windows.Forms.Button();
            this.bNieTeraz = new System.Windows.Forms.Button();
            this.bPominWersje = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lInfo
            // 
            this.lInfo.AutoSize = true;
            this.lInfo.Location = new System.Drawing.Point(42, 34);
            this.lInfo.Name = "lInfo";
            this.lInfo.Size = new System.Drawing.Size(35, 13);
            this.lInfo.TabIndex = 0;
            this.lInfo.Text = "label1";
            // 
            // bAktualizuj
            // 
            this.bAktualizuj.Location = new System.Drawing.Point(26, 74);
            this.bAktualizuj.Name = "bAktualizuj";
            this.bAktualizuj.Size = new System.Drawing.Size(214, 44);
            this.bAktualizuj.TabIndex = 1;
            this.bAktualizuj.Text = "&Aktualizuj";
            this.bAktualizuj.UseVisualStyleBackColor = true;
            this.bAktualizuj.Click += new System.EventHandler(this.bAktualizuj_Click);
            // 
            // bAktualizujIWlaczAuto
            // 
            this.bAktualizujIWlaczAuto.Location = new System.Drawing.Point(26, 134);
            this.bAktualizujIWlaczAuto.Name = "bAktualizujIWlaczAuto";
            this.bAktualizujIWlaczAuto.Size = new System.Drawing.Size(214, 44);
            this.bAktualizujIWlaczAuto.TabIndex = 2;
            this.bAktualizujIWlaczAuto.Text = "Aktualizuj teraz oraz\r\n&włącz aktualizacje automatyczne\r\n";
            this.bAktualizujIWlaczAuto.UseVisualStyleBackColor = true;
            this.bAktualizujIWlaczAuto.Click += new System.EventHandler(this.bAktualizujIWlaczAuto_Click);
            // 
            // bNieTeraz
            // 
            this.bNieTeraz.Location = new System.Drawing.Point(26, 194);
            this.bNieTeraz.Name = "bNieTeraz";
            this.bNieTeraz.Size = new System.Drawing.Size(214, 44);
            this.bNieTeraz.TabIndex = 3;
            this.bNieTeraz.Text = "&Nie teraz";
            this.bNieTeraz.UseVisualStyleBackColor = true;
            this.bNieTeraz.Click += new System.EventHandler(this.bNieTeraz_Click);
            // 
            // bPominWersje
            // 
            this.bPominWersje.Location = new System.Drawing.Point(26, 254);
            this.bPominWersje.Name = "bPominWersje";
            this.bPominWersje.Size = new System.Drawing.Size(214, 44);
            this.bPominWersje.TabIndex = 4;
            this.bPominWersje.Text = "&Pomiń tę wersję";
            this.bPominWersje.UseVisualStyleBackColor = true;
            this.bPominWersje.Click += new System.EventHandler(this.bPominWersje_Click);
            // 
            // updateInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(265, 324);
            this.ControlBox = false;
            this.Controls.Add(this.bPominWersje);
            this.Controls.Add(this.bNieTeraz);
            this.Controls.Add(this.bAktualizujIWlaczAuto);
            this.Controls.Add(this.bAktualizuj);
            this.Controls.Add(this.lInfo);
            this.Name = "updateInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "updateInfo";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lInfo;
        private System.Windows.Forms.Button bAktualizuj;
        private System.Windows.Forms.Button bAktualizujIWlaczAuto;
        private System.Windows.Forms.Button bNieTeraz;
        private System.Windows.Forms.Button bPominWersje;
    }
}
