namespace AnalizaSprzedazy
{
    partial class daysPanel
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
            this.cPoniedzialek = new System.Windows.Forms.CheckBox();
            this.cWtorek = new System.Windows.Forms.CheckBox();
            this.cCzwartek = new System.Windows.Forms.CheckBox();
            this.cSroda = new System.Windows.Forms.CheckBox();
            this.cSobota = new System.Windows.Forms.CheckBox();
            this.cPiatek = new System.Windows.Forms.CheckBox();
            this.cNiedziela = new System.Windows.Forms.CheckBox();
            this.bOK = new System.Windows.Forms.Button();
            this.bZamknij = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cPoniedzialek
            // 
            this.cPoniedzialek.AutoSize = true;
            this.cPoniedzialek.Location = new System.Drawing.Point(10, 17);
            this.cPoniedzialek.Name = "cPoniedzialek";
            this.cPoniedzialek.Size = new System.Drawing.Size(88, 17);
            this.cPoniedzialek.TabIndex = 0;
            this.cPoniedzialek.Text = "Poniedziałek";
            this.cPoniedzialek.UseVisualStyleBackColor = true;
            this.cPoniedzialek.CheckedChanged += new System.EventHandler(this.cPoniedzialek_CheckedChanged);
            // 
            // cWtorek
            // 
            this.cWtorek.AutoSize = true;
            this.cWtorek.Location = new System.Drawing.Point(116, 17);
            this.cWtorek.Name = "cWtorek";
            this.cWtorek.Size = new System.Drawing.Size(61, 17);
            this.cWtorek.TabIndex = 1;
            this.cWtorek.Text = "Wtorek";
            this.cWtorek.UseVisualStyleBackColor = true;
            this.cWtorek.CheckedChanged += new System.EventHandler(this.cPoniedzialek_CheckedChanged);
            // 
            // cCzwartek
            // 
            this.cCzwartek.AutoSize = true;
            this.cCzwartek.Location = new System.Drawing.Point(116, 40);
            this.cCzwartek.Name = "cCzwartek";
            this.cCzwartek.Size = new System.Drawing.Size(70, 17);
            this.cCzwartek.TabIndex = 3;
            this.cCzwartek.Text = "Czwartek";
            this.cCzwartek.UseVisualStyleBackColor = true;
            this.cCzwartek.CheckedChanged += new System.EventHandler(this.cPoniedzialek_CheckedChanged);
            // 
            // cSroda
            // 
            this.cSroda.AutoSize = true;
            this.cSroda.Location = new System.Drawing.Point(10, 40);
            this.cSroda.Name = "cSroda";
            this.cSroda.Size = new System.Drawing.Size(54, 17);
            this.cSroda.TabIndex = 2;
            this.cSroda.Text = "Środa";
            this.cSroda.UseVisualStyleBackColor = true;
            this.cSroda.CheckedChanged += new System.EventHandler(this.cPoniedzialek_CheckedChanged);
            // 
            // cSobota
            // 
            this.cSobota.AutoSize = true;
            this.cSobota.Location = new System.Drawing.Point(116, 63);
            this.cSobota.Name = "cSobota";
            this.cSobota.Size = new System.Drawing.Size(60, 17);
            this.cSobota.TabIndex = 5;
            this.cSobota.Text = "Sobota";
            this.cSobota.UseVisualStyleBackColor = true;
            this.cSobota.CheckedChanged += new System.EventHandler(this.cPoniedzialek_CheckedChanged);
            // 
            // cPiatek
            // 
            this.cPiatek.AutoSize = true;
            this.cPiatek.Location = new System.Drawing.Point(10, 63);
            this.cPiatek.Name = "cPiatek";
            this.cPiatek.Size = new System.Drawing.Size(56, 17);
            this.cPiatek.TabIndex = 4;
            this.cPiatek.Text = "Piątek";
            this.cPiatek.UseVisualStyleBackColor = true;
            this.cPiatek.CheckedChanged += new System.EventHandler(this.cPoniedzialek_CheckedChanged);
            // 
            // cNiedziela
            // 
            this.cNiedziela.AutoSize = true;
            this.cNiedziela.Location = new System.Drawing.Point(10, 86);
            this.cNiedziela.Name = "cNiedziela";
            this.cNiedziela.Size = new System.Drawing.Size(69, 17);
            this.cNiedziela.TabIndex = 6;
            this.cNiedziela.Text = "Niedziela";
            this.cNiedziela.UseVisualStyleBackColor = true;
            this.cNiedziela.CheckedChanged += new System.EventHandler(this.cPoniedzialek_CheckedChanged);
            // 
            // bOK
            // 
            this.bOK.Enabled = false;
            this.bOK.Location = new System.Drawing.Point(58, 116);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(75, 23);
            this.bOK.TabIndex = 7;
            this.bOK.Text = "&OK";
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new System.EventHandler(this.button1_Click);
            // 
            // bZamknij
            // 
            this.bZamknij.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bZamknij.BackColor = System.Drawing.Color.Red;
            this.bZamknij.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bZamknij.Location = new System.Drawing.Point(183, 1);
            this.bZamknij.Name = "bZamknij";
            this.bZamknij.Size = new System.Drawing.Size(24, 20);
            this.bZamknij.TabIndex = 16;
            this.bZamknij.Text = "X";
            this.bZamknij.UseVisualStyleBackColor = false;
            this.bZamknij.Click += new System.EventHandler(this.bZamknij_Click);
            // 
            // daysPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(208, 151);
            this.Controls.Add(this.bZamknij);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.cNiedziela);
            this.Controls.Add(this.cSobota);
            this.Controls.Add(this.cPiatek);
            this.Controls.Add(this.cCzwartek);
            this.Controls.Add(this.cSroda);
            this.Controls.Add(this.cWtorek);
            this.Controls.Add(this.cPoniedzialek);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "daysPanel";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.daysPanel_KeyUp);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox cPoniedzialek;
        private System.Windows.Forms.CheckBox cWtorek;
        private System.Windows.Forms.CheckBox cCzwartek;
        private System.Windows.Forms.CheckBox cSroda;
        private System.Windows.Forms.CheckBox cSobota;
        private System.Windows.Forms.CheckBox cPiatek;
        private System.Windows.Forms.CheckBox cNiedziela;
        private System.Windows.Forms.Button bOK;
        private System.Windows.Forms.Button bZamknij;
    }
}
