namespace AnalizaSprzedazy
{
    partial class cardReadingInfoDialog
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
            this.progressBarCalosc = new System.Windows.Forms.ProgressBar();
            this.rtb = new System.Windows.Forms.RichTextBox();
            this.bPrzerwijOdczyt = new System.Windows.Forms.Button();
            this.lNazwa = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.progressBarPlik = new System.Windows.Forms.ProgressBar();
            this.lDoKonca = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // progressBarCalosc
            // 
            this.progressBarCalosc.BackColor = System.Drawing.Color.LightGray;
            this.progressBarCalosc.ForeColor = System.Drawing.Color.FromArgb(128, 255, 128);
            this.progressBarCalosc.Location = new System.Drawing.Point(3, 3);
            this.progressBarCalosc.Name = "progressBarCalosc";
            this.progressBarCalosc.Size = new System.Drawing.Size(705, 42);
            this.progressBarCalosc.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBarCalosc.TabIndex = 0;
            // 
            // rtb
            // 
            this.rtb.DetectUrls = false;
            this.rtb.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.rtb.Location = new System.Drawing.Point(27, 135);
            this.rtb.Name = "rtb";
            this.rtb.ReadOnly = true;
            this.rtb.Size = new System.Drawing.Size(714, 273);
            this.rtb.TabIndex = 2;
            this.rtb.Text = "";
            // 
            // bPrzerwijOdczyt
            // 
            this.bPrzerwijOdczyt.Location = new System.Drawing.Point(316, 414);
            this.bPrzerwijOdczyt.Name = "bPrzerwijOdczyt";
            this.bPrzerwijOdczyt.Size = new System.Drawing.Size(113, 23);
            this.bPrzerwijOdczyt.TabIndex = 3;
            this.bPrzerwijOdczyt.Text = "&Przerwij odczyt";
            this.bPrzerwijOdczyt.UseVisualStyleBackColor = true;
            this.bPrzerwijOdczyt.Click += new System.EventHandler(this.bPrzerwijOdczyt_Click);
            // 
            // lNazwa
            // 
            this.lNazwa.AutoSize = true;
            this.lNazwa.Location = new System.Drawing.Point(38, 65);
            this.lNazwa.Name = "lNazwa";
            this.lNazwa.Size = new System.Drawing.Size(0, 13);
            this.lNazwa.TabIndex = 4;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Black;
            this.panel1.Controls.Add(this.progressBarCalosc);
            this.panel1.Location = new System.Drawing.Point(27, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(711, 48);
            this.panel1.TabIndex = 5;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Black;
            this.panel2.Controls.Add(this.progressBarPlik);
            this.panel2.Location = new System.Drawing.Point(27, 81);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(714, 48);
            this.panel2.TabIndex = 6;
            // 
            // progressBarPlik
            // 
            this.progressBarPlik.BackColor = System.Drawing.Color.LightGray;
            this.progressBarPlik.ForeColor = System.Drawing.Color.FromArgb(128, 255, 128);
            this.progressBarPlik.Location = new System.Drawing.Point(3, 3);
            this.progressBarPlik.Name = "progressBarPlik";
            this.progressBarPlik.Size = new System.Drawing.Size(708, 42);
            this.progressBarPlik.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBarPlik.TabIndex = 0;
            // 
            // lDoKonca
            // 
            this.lDoKonca.AutoSize = true;
            this.lDoKonca.Location = new System.Drawing.Point(554, 65);
            this.lDoKonca.Name = "lDoKonca";
            this.lDoKonca.Size = new System.Drawing.Size(0, 13);
            this.lDoKonca.TabIndex = 7;
            // 
            // cardReadingInfoDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(745, 447);
            this.ControlBox = false;
            this.Controls.Add(this.lDoKonca);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lNazwa);
            this.Controls.Add(this.bPrzerwijOdczyt);
            this.Controls.Add(this.rtb);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "cardReadingInfoDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Odczyt danych";
            this.Load += new System.EventHandler(this.cardReadingInfoDialog_Load);
            this.Shown += new System.EventHandler(this.cardReadingInfoDialog_Shown);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.cardReadingInfoDialog_Paint);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ProgressBar progressBarCalosc;
        private System.Windows.Forms.RichTextBox rtb;
        private System.Windows.Forms.Button bPrzerwijOdczyt;
        private System.Windows.Forms.Label lNazwa;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ProgressBar progressBarPlik;
        private System.Windows.Forms.Label lDoKonca;
    }
}
