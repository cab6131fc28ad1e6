namespace AnalizaSprzedazy
{
    partial class monthsPanel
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
            this.cLuty = new System.Windows.Forms.CheckBox();
            this.cStyczen = new System.Windows.Forms.CheckBox();
            this.cKwiecien = new System.Windows.Forms.CheckBox();
            this.cMarzec = new System.Windows.Forms.CheckBox();
            this.cSierpien = new System.Windows.Forms.CheckBox();
            this.cLipiec = new System.Windows.Forms.CheckBox();
            this.cCzerwiec = new System.Windows.Forms.CheckBox();
            this.cMaj = new System.Windows.Forms.CheckBox();
            this.cGrudzien = new System.Windows.Forms.CheckBox();
            this.cListopad = new System.Windows.Forms.CheckBox();
            this.cPazdziernik = new System.Windows.Forms.CheckBox();
            this.cWrzesien = new System.Windows.Forms.CheckBox();
            this.bOK = new System.Windows.Forms.Button();
            this.bZamknij = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cLuty
            // 
            this.cLuty.AutoSize = true;
            this.cLuty.Location = new System.Drawing.Point(149, 31);
            this.cLuty.Name = "cLuty";
            this.cLuty.Size = new System.Drawing.Size(46, 17);
            this.cLuty.TabIndex = 3;
            this.cLuty.Text = "Luty";
            this.cLuty.UseVisualStyleBackColor = true;
            this.cLuty.CheckedChanged += new System.EventHandler(this.cStyczen_CheckedChanged);
            // 
            // cStyczen
            // 
            this.cStyczen.AutoSize = true;
            this.cStyczen.Location = new System.Drawing.Point(12, 31);
            this.cStyczen.Name = "cStyczen";
            this.cStyczen.Size = new System.Drawing.Size(64, 17);
            this.cStyczen.TabIndex = 2;
            this.cStyczen.Text = "Styczeń";
            this.cStyczen.UseVisualStyleBackColor = true;
            this.cStyczen.CheckedChanged += new System.EventHandler(this.cStyczen_CheckedChanged);
            // 
            // cKwiecien
            // 
            this.cKwiecien.AutoSize = true;
            this.cKwiecien.Location = new System.Drawing.Point(149, 54);
            this.cKwiecien.Name = "cKwiecien";
            this.cKwiecien.Size = new System.Drawing.Size(69, 17);
            this.cKwiecien.TabIndex = 5;
            this.cKwiecien.Text = "Kwiecień";
            this.cKwiecien.UseVisualStyleBackColor = true;
            this.cKwiecien.CheckedChanged += new System.EventHandler(this.cStyczen_CheckedChanged);
            // 
            // cMarzec
            // 
            this.cMarzec.AutoSize = true;
            this.cMarzec.Location = new System.Drawing.Point(12, 54);
            this.cMarzec.Name = "cMarzec";
            this.cMarzec.Size = new System.Drawing.Size(61, 17);
            this.cMarzec.TabIndex = 4;
            this.cMarzec.Text = "Marzec";
            this.cMarzec.UseVisualStyleBackColor = true;
            this.cMarzec.CheckedChanged += new System.EventHandler(this.cStyczen_CheckedChanged);
            // 
            // cSierpien
            // 
            this.cSierpien.AutoSize = true;
            this.cSierpien.Location = new System.Drawing.Point(149, 100);
            this.cSierpien.Name = "cSierpien";
            this.cSierpien.Size = new System.Drawing.Size(64, 17);
            this.cSierpien.TabIndex = 9;
            this.cSierpien.Text = "Sierpień";
            this.cSierpien.UseVisualStyleBackColor = true;
            this.cSierpien.CheckedChanged += new System.EventHandler(this.cStyczen_CheckedChanged);
            // 
            // cLipiec
            // 
            this.cLipiec.AutoSize = true;
            this.cLipiec.Location = new System.Drawing.Point(12, 100);
            this.cLipiec.Name = "cLipiec";
            this.cLipiec.Size = new System.Drawing.Size(54, 17);
            this.cLipiec.TabIndex = 8;
            this.cLipiec.Text = "Lipiec";
            this.cLipiec.UseVisualStyleBackColor = true;
            this.cLipiec.CheckedChanged += new System.EventHandler(this.cStyczen_CheckedChanged);
            // 
            // cCzerwiec
            // 
            this.cCzerwiec.AutoSize = true;
            this.cCzerwiec.Location = new System.Drawing.Point(149, 77);
            this.cCzerwiec.Name = "cCzerwiec";
            this.cCzerwiec.Size = new System.Drawing.Size(69, 17);
            this.cCzerwiec.TabIndex = 7;
            this.cCzerwiec.Text = "Czerwiec";
            this.cCzerwiec.UseVisualStyleBackColor = true;
            this.cCzerwiec.CheckedChanged += new System.EventHandler(this.cStyczen_CheckedChanged);
            // 
            // cMaj
            // 
            this.cMaj.AutoSize = true;
            this.cMaj.Location = new System.Drawing.Point(12, 77);
            this.cMaj.Name = "cMaj";
            this.cMaj.Size = new System.Drawing.Size(43, 17);
            this.cMaj.TabIndex = 6;
            this.cMaj.Text = "Maj";
            this.cMaj.UseVisualStyleBackColor = true;
            this.cMaj.CheckedChanged += new System.EventHandler(this.cStyczen_CheckedChanged);
            // 
            // cGrudzien
            // 
            this.cGrudzien.AutoSize = true;
            this.cGrudzien.Location = new System.Drawing.Point(149, 146);
            this.cGrudzien.Name = "cGrudzien";
            this.cGrudzien.Size = new System.Drawing.Size(68, 17);
            this.cGrudzien.TabIndex = 13;
            this.cGrudzien.Text = "Grudzień";
            this.cGrudzien.UseVisualStyleBackColor = true;
            this.cGrudzien.CheckedChanged += new System.EventHandler(this.cStyczen_CheckedChanged);
            // 
            // cListopad
            // 
            this.cListopad.AutoSize = true;
            this.cListopad.Location = new System.Drawing.Point(12, 146);
            this.cListopad.Name = "cListopad";
            this.cListopad.Size = new System.Drawing.Size(66, 17);
            this.cListopad.TabIndex = 12;
            this.cListopad.Text = "Listopad";
            this.cListopad.UseVisualStyleBackColor = true;
            this.cListopad.CheckedChanged += new System.EventHandler(this.cStyczen_CheckedChanged);
            // 
            // cPazdziernik
            // 
            this.cPazdziernik.AutoSize = true;
            this.cPazdziernik.Location = new System.Drawing.Point(149, 123);
            this.cPazdziernik.Name = "cPazdziernik";
            this.cPazdziernik.Size = new System.Drawing.Size(80, 17);
            this.cPazdziernik.TabIndex = 11;
            this.cPazdziernik.Text = "Październik";
            this.cPazdziernik.UseVisualStyleBackColor = true;
            this.cPazdziernik.CheckedChanged += new System.EventHandler(this.cStyczen_CheckedChanged);
            // 
            // cWrzesien
            // 
            this.cWrzesien.AutoSize = true;
            this.cWrzesien.Location = new System.Drawing.Point(12, 123);
            this.cWrzesien.Name = "cWrzesien";
            this.cWrzesien.Size = new System.Drawing.Size(70, 17);
            this.cWrzesien.TabIndex = 10;
            this.cWrzesien.Text = "Wrzesień";
            this.cWrzesien.UseVisualStyleBackColor = true;
            this.cWrzesien.CheckedChanged += new System.EventHandler(this.cStyczen_CheckedChanged);
            // 
            // bOK
            // 
            this.bOK.Enabled = false;
            this.bOK.Location = new System.Drawing.Point(86, 176);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(75, 23);
            this.bOK.TabIndex = 14;
            this.bOK.Text = "&OK";
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // bZamknij
            // 
            this.bZamknij.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bZamknij.BackColor = System.Drawing.Color.Red;
            this.bZamknij.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bZamknij.Location = new System.Drawing.Point(223, 1);
            this.bZamknij.Name = "bZamknij";
            this.bZamknij.Size = new System.Drawing.Size(24, 20);
            this.bZamknij.TabIndex = 15;
            this.bZamknij.Text = "X";
            this.bZamknij.UseVisualStyleBackColor = false;
            this.bZamknij.Click += new System.EventHandler(this.bZamknij_Click);
            // 
            // monthsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(249, 218);
            this.Controls.Add(this.bZamknij);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.cGrudzien);
            this.Controls.Add(this.cListopad);
            this.Controls.Add(this.cPazdziernik);
            this.Controls.Add(this.cWrzesien);
            this.Controls.Add(this.cSierpien);
            this.Controls.Add(this.cLipiec);
            this.Controls.Add(this.cCzerwiec);
            this.Controls.Add(this.cMaj);
            this.Controls.Add(this.cKwiecien);
            this.Controls.Add(this.cMarzec);
            this.Controls.Add(this.cLuty);
            this.Controls.Add(this.cStyczen);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "monthsPanel";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "monthsPanel";
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.monthsPanel_KeyUp);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox cLuty;
        private System.Windows.Forms.CheckBox cStyczen;
        private System.Windows.Forms.CheckBox cKwiecien;
        private System.Windows.Forms.CheckBox cMarzec;
        private System.Windows.Forms.CheckBox cSierpien;
        private System.Windows.Forms.CheckBox cLipiec;
        private System.Windows.Forms.CheckBox cCzerwiec;
        private System.Windows.Forms.CheckBox cMaj;
        private System.Windows.Forms.CheckBox cGrudzien;
        private System.Windows.Forms.CheckBox cListopad;
        private System.Windows.Forms.CheckBox cPazdziernik;
        private System.Windows.Forms.CheckBox cWrzesien;
        private System.Windows.Forms.Button bOK;
        private System.Windows.Forms.Button bZamknij;
    }
}
