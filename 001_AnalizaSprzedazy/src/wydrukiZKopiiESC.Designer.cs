namespace AnalizaSprzedazy
{
    partial class wydrukiZKopiiESC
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
            this.gTypWydruku = new System.Windows.Forms.GroupBox();
            this.rRaportDobowy = new System.Windows.Forms.RadioButton();
            this.rParagon = new System.Windows.Forms.RadioButton();
            this.rWszystkieWydruki = new System.Windows.Forms.RadioButton();
            this.bZamknij = new System.Windows.Forms.Button();
            this.bDrukuj = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.nNumerParagonu = new System.Windows.Forms.NumericUpDown();
            this.nNumerDoby = new System.Windows.Forms.NumericUpDown();
            this.lNumerDoby = new System.Windows.Forms.Label();
            this.lNumerParagonu = new System.Windows.Forms.Label();
            this.gTypWydruku.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nNumerParagonu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nNumerDoby)).BeginInit();
            this.SuspendLayout();
            // 
            // gTypWydruku
            // 
            this.gTypWydruku.Controls.Add(this.rRaportDobowy);
            this.gTypWydruku.Controls.Add(this.rParagon);
            this.gTypWydruku.Controls.Add(this.rWszystkieWydruki);
            this.gTypWydruku.Location = new System.Drawing.Point(12, 12);
            this.gTypWydruku.Name = "gTypWydruku";
            this.gTypWydruku.Size = new System.Drawing.Size(546, 68);
            this.gTypWydruku.TabIndex = 13;
            this.gTypWydruku.TabStop = false;
            this.gTypWydruku.Text = "Typ wydruku";
            // 
            // rRaportDobowy
            // 
            this.rRaportDobowy.AutoSize = true;
            this.rRaportDobowy.Location = new System.Drawing.Point(380, 19);
            this.rRaportDobowy.Name = "rRaportDobowy";
            this.rRaportDobowy.Size = new System.Drawing.Size(97, 17);
            this.rRaportDobowy.TabIndex = 2;
            this.rRaportDobowy.Text = "Raport dobowy";
            this.rRaportDobowy.UseVisualStyleBackColor = true;
            this.rRaportDobowy.CheckedChanged += new System.EventHandler(this.RRaportDobowy_CheckedChanged);
            // 
            // rParagon
            // 
            this.rParagon.AutoSize = true;
            this.rParagon.Location = new System.Drawing.Point(226, 19);
            this.rParagon.Name = "rParagon";
            this.rParagon.Size = new System.Drawing.Size(65, 17);
            this.rParagon.TabIndex = 1;
            this.rParagon.Text = "Paragon";
            this.rParagon.UseVisualStyleBackColor = true;
            this.rParagon.CheckedChanged += new System.EventHandler(this.RParagon_CheckedChanged);
            // 
            // rWszystkieWydruki
            // 
            this.rWszystkieWydruki.AutoSize = true;
            this.rWszystkieWydruki.Checked = true;
            this.rWszystkieWydruki.Location = new System.Drawing.Point(52, 19);
            this.rWszystkieWydruki.Name = "rWszystkieWydruki";
            this.rWszystkieWydruki.Size = new System.Drawing.Size(112, 17);
            this.rWszystkieWydruki.TabIndex = 0;
            this.rWszystkieWydruki.TabStop = true;
            this.rWszystkieWydruki.Text = "Wszystkie wydruki";
            this.rWszystkieWydruki.UseVisualStyleBackColor = true;
            this.rWszystkieWydruki.CheckedChanged += new System.EventHandler(this.RWszystkieWydruki_CheckedChanged);
            // 
            // bZamknij
            // 
            this.bZamknij.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bZamknij.Location = new System.Drawing.Point(396, 138);
            this.bZamknij.Name = "bZamknij";
            this.bZamknij.Size = new System.Drawing.Size(75, 23);
            this.bZamknij.TabIndex = 12;
            this.bZamknij.Text = "Zamknij";
            this.bZamknij.UseVisualStyleBackColor = true;
            // 
            // bDrukuj
            // 
            this.bDrukuj.Location = new System.Drawing.Point(136, 138);
            this.bDrukuj.Name = "bDrukuj";
            this.bDrukuj.Size = new System.Drawing.Size(75, 23);
            this.bDrukuj.TabIndex = 11;
            this.bDrukuj.Text = "Drukuj";
            this.bDrukuj.UseVisualStyleBackColor = true;
            this.bDrukuj.Click += new System.EventHandler(this.BDrukuj_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.nNumerParagonu);
            this.groupBox2.Controls.Add(this.nNumerDoby);
            this.groupBox2.Controls.Add(this.lNumerDoby);
            this.groupBox2.Controls.Add(this.lNumerParagonu);
            this.groupBox2.Location = new System.Drawing.Point(12, 73);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(546, 42);
            this.groupBox2.TabIndex = 14;
            this.groupBox2.TabStop = false;
            // 
            // nNumerParagonu
            // 
            this.nNumerParagonu.Location = new System.Drawing.Point(384, 16);
            this.nNumerParagonu.Maximum = new decimal(new int[] {
            1410065407,
            2,
            0,
            0});
            this.nNumerParagonu.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nNumerParagonu.Name = "nNumerParagonu";
            this.nNumerParagonu.Size = new System.Drawing.Size(120, 20);
            this.nNumerParagonu.TabIndex = 8;
            this.nNumerParagonu.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nNumerParagonu.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // nNumerDoby
            // 
            this.nNumerDoby.Location = new System.Drawing.Point(138, 13);
            this.nNumerDoby.Maximum = new decimal(new int[] {
            2100,
            0,
            0,
            0});
            this.nNumerDoby.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nNumerDoby.Name = "nNumerDoby";
            this.nNumerDoby.Size = new System.Drawing.Size(61, 20);
            this.nNumerDoby.TabIndex = 7;
            this.nNumerDoby.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nNumerDoby.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lNumerDoby
            // 
            this.lNumerDoby.AutoSize = true;
            this.lNumerDoby.Location = new System.Drawing.Point(46, 16);
            this.lNumerDoby.Name = "lNumerDoby";
            this.lNumerDoby.Size = new System.Drawing.Size(64, 13);
            this.lNumerDoby.TabIndex = 5;
            this.lNumerDoby.Text = "Numer doby";
            // 
            // lNumerParagonu
            // 
            this.lNumerParagonu.AutoSize = true;
            this.lNumerParagonu.Location = new System.Drawing.Point(269, 16);
            this.lNumerParagonu.Name = "lNumerParagonu";
            this.lNumerParagonu.Size = new System.Drawing.Size(86, 13);
            this.lNumerParagonu.TabIndex = 6;
            this.lNumerParagonu.Text = "Numer paragonu";
            // 
            // wydrukiZKopiiESC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bZamknij;
            this.ClientSize = new System.Drawing.Size(603, 173);
            this.Controls.Add(this.gTypWydruku);
            this.Controls.Add(this.bZamknij);
            this.Controls.Add(this.bDrukuj);
            this.Controls.Add(this.groupBox2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "wydrukiZKopiiESC";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "wydrukiZKopiiESC";
            this.Shown += new System.EventHandler(this.WydrukiZKopiiESC_Shown);
            this.gTypWydruku.ResumeLayout(false);
            this.gTypWydruku.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nNumerParagonu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nNumerDoby)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        
        private System.Windows.Forms.GroupBox gTypWydruku;
        private System.Windows.Forms.RadioButton rRaportDobowy;
        private System.Windows.Forms.RadioButton rParagon;
        private System.Windows.Forms.RadioButton rWszystkieWydruki;
        private System.Windows.Forms.Button bZamknij;
        private System.Windows.Forms.Button bDrukuj;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label lNumerDoby;
        private System.Windows.Forms.Label lNumerParagonu;
        private System.Windows.Forms.NumericUpDown nNumerParagonu;
        private System.Windows.Forms.NumericUpDown nNumerDoby;
        }
}
