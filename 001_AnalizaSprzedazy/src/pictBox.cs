/*
 * Displays one bitmap in a dialog whose scrolling panel, anchored on all sides, grows with the
 * window; the close button answers both Enter and Escape.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    /// <summary>
    /// Shows a bitmap at its own size, with scroll bars when it is larger than the window.
    /// </summary>
    public class pictBox : Form
    {
        private Panel panelObrazu;
        private PictureBox obraz;
        private Button bZamknij;

        public pictBox(Bitmap bitmapa)
        {
            InitializeComponent();
            bZamknij.Text = Lang.Zamknij;
            obraz.Image = bitmapa;
            if (bitmapa != null)
            {
                Text = bitmapa.Width + " x " + bitmapa.Height;
                // The window fits the picture, within the working area of the screen.
                Rectangle ekran = Screen.FromPoint(Cursor.Position).WorkingArea;
                // Example: a 1000 x 600 bitmap on a 1920 x 1040 working area gives 1040 x 680; a
                // 100 x 50 bitmap gets the minimum 240 x 160.
                int szerokosc = Math.Min(Math.Max(bitmapa.Width + 40, 240), ekran.Width - 40);
                int wysokosc = Math.Min(Math.Max(bitmapa.Height + 80, 160), ekran.Height - 40);
                ClientSize = new Size(szerokosc, wysokosc);
            }
        }

        private void bZamknij_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.panelObrazu = new Panel();
            this.obraz = new PictureBox();
            this.bZamknij = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.obraz)).BeginInit();
            this.panelObrazu.SuspendLayout();
            this.SuspendLayout();
            //
            // panelObrazu
            //
            this.panelObrazu.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panelObrazu.AutoScroll = true;
            this.panelObrazu.BackColor = Color.White;
            this.panelObrazu.BorderStyle = BorderStyle.FixedSingle;
            this.panelObrazu.Controls.Add(this.obraz);
            this.panelObrazu.Location = new Point(8, 8);
            this.panelObrazu.Name = "panelObrazu";
            this.panelObrazu.Size = new Size(304, 193);
            this.panelObrazu.TabIndex = 0;
            //
            // obraz
            //
            this.obraz.Location = new Point(10, 10);
            this.obraz.Name = "obraz";
            this.obraz.SizeMode = PictureBoxSizeMode.AutoSize;
            this.obraz.TabStop = false;
            //
            // bZamknij
            //
            this.bZamknij.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.bZamknij.Location = new Point(222, 209);
            this.bZamknij.Name = "bZamknij";
            this.bZamknij.Size = new Size(90, 25);
            this.bZamknij.TabIndex = 1;
            this.bZamknij.UseVisualStyleBackColor = true;
            this.bZamknij.Click += new EventHandler(this.bZamknij_Click);
            //
            // pictBox
            //
            this.AcceptButton = this.bZamknij;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.bZamknij;
            this.ClientSize = new Size(320, 242);
            this.Controls.Add(this.panelObrazu);
            this.Controls.Add(this.bZamknij);
            this.MinimizeBox = false;
            this.Name = "pictBox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.obraz)).EndInit();
            this.panelObrazu.ResumeLayout(false);
            this.panelObrazu.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
