namespace AnalizaSprzedazy
{
    partial class oknoKomentarza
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
            this.poleKomentarza = new System.Windows.Forms.RichTextBox();
            this.pOK = new System.Windows.Forms.Button();
            this.pAnuluj = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // poleKomentarza
            // 
            this.poleKomentarza.DetectUrls = false;
            this.poleKomentarza.Dock = System.Windows.Forms.DockStyle.Top;
            this.poleKomentarza.Location = new System.Drawing.Point(0, 0);
            this.poleKomentarza.Name = "poleKomentarza";
            this.poleKomentarza.Size = new System.Drawing.Size(292, 214);
            this.poleKomentarza.TabIndex = 0;
            this.poleKomentarza.Text = "";
            // 
            // pOK
            // 
            this.pOK.Location = new System.Drawing.Point(24, 231);
            this.pOK.Name = "pOK";
            this.pOK.Size = new System.Drawing.Size(75, 23);
            this.pOK.TabIndex = 1;
            this.pOK.Text = "&OK";
            this.pOK.UseVisualStyleBackColor = true;
            this.pOK.Click += new System.EventHandler(this.pOK_Click);
            // 
            // pAnuluj
            // 
            this.pAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.pAnuluj.Location = new System.Drawing.Point(190, 231);
            this.pAnuluj.Name = "pAnuluj";
            this.pAnuluj.Size = new System.Drawing.Size(75, 23);
            this.pAnuluj.TabIndex = 2;
            this.pAnuluj.Text = "&Anuluj";
            this.pAnuluj.UseVisualStyleBackColor = true;
            this.pAnuluj.Click += new System.EventHandler(this.pAnuluj_Click);
            // 
            // oknoKomentarza
            // 
            this.AcceptButton = this.pOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this.pAnuluj;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Controls.Add(this.pAnuluj);
            this.Controls.Add(this.pOK);
            this.Controls.Add(this.poleKomentarza);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "oknoKomentarza";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Wpisz komentarz do eksportu";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.RichTextBox poleKomentarza;
        private System.Windows.Forms.Button pOK;
        private System.Windows.Forms.Button pAnuluj;
    }
}
