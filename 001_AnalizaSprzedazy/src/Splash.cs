using System;
using System.Drawing;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    /// <summary>
    /// Progress window shown by pokazSplash (ShowDialog on its own thread). The cancel button and
    /// a close by the user only set koniec; the window itself is closed by the zamknijSplashPoKoncu thread.
    /// </summary>
    public class Splash : Form
    {
        /// <summary>
        /// Set by a cancel of the user or by zamknijSpl; the worker threads poll it.
        /// </summary>
        public volatile bool koniec;
        public ProgressBar progres;
        private Label lTekst;
        private Button bAnuluj;

        public Splash()
        {
            InitializeComponent();
            lTekst.Text = Lang._Czekaj;
            bAnuluj.Text = Lang.Anuluj;
            Text = Lang.Analiza_sprzedazy;
        }

        /// <summary>
        /// The text above the bar.
        /// </summary>
        public void setText(string s)
        {
            lTekst.Text = s;
        }

        /// <summary>
        /// Marquee bar, for work of unknown length.
        /// </summary>
        public void ustawBezKonca()
        {
            if (progres.Style != ProgressBarStyle.Marquee)
            {
                progres.Style = ProgressBarStyle.Marquee;
                progres.MarqueeAnimationSpeed = 30;
            }
        }

        /// <summary>
        /// Plain bar from Minimum to Maximum.
        /// </summary>
        public void ustawPasek()
        {
            if (progres.Style != ProgressBarStyle.Continuous)
            {
                progres.MarqueeAnimationSpeed = 0;
                progres.Style = ProgressBarStyle.Continuous;
            }
        }

        /// <summary>
        /// Sets the progress; a value outside the bar's range is clamped to it.
        /// </summary>
        public void ustawProgres(int i)
        {
            if (i < progres.Minimum) i = progres.Minimum;
            if (i > progres.Maximum) i = progres.Maximum;
            progres.Value = i;
        }

        private void bAnuluj_Click(object sender, EventArgs e)
        {
            anuluj();
        }

        private void anuluj()
        {
            koniec = true;
            bAnuluj.Enabled = false;
            if (Lang.Czekaj_trwa_anulowanie != "")
                lTekst.Text = Lang.Czekaj_trwa_anulowanie;
        }

        /// <summary>
        /// A close by the user acts as Cancel: the window stays until zamknijSplashPoKoncu sees koniec and closes
        /// it. Once koniec is set, the window closes normally.
        /// </summary>
        private void Splash_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (koniec)
                return;
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                anuluj();
            }
            else
            {
                koniec = true;
            }
        }

        private void InitializeComponent()
        {
            this.lTekst = new Label();
            this.progres = new ProgressBar();
            this.bAnuluj = new Button();
            this.SuspendLayout();
            //
            // lTekst
            //
            this.lTekst.AutoEllipsis = true;
            this.lTekst.Location = new Point(12, 12);
            this.lTekst.Name = "lTekst";
            this.lTekst.Size = new Size(336, 34);
            this.lTekst.TabIndex = 0;
            this.lTekst.TextAlign = ContentAlignment.MiddleCenter;
            //
            // progres
            //
            this.progres.Location = new Point(12, 52);
            this.progres.Name = "progres";
            this.progres.Size = new Size(336, 20);
            this.progres.Style = ProgressBarStyle.Continuous;
            this.progres.TabIndex = 1;
            //
            // bAnuluj
            //
            this.bAnuluj.Location = new Point(136, 82);
            this.bAnuluj.Name = "bAnuluj";
            this.bAnuluj.Size = new Size(88, 25);
            this.bAnuluj.TabIndex = 2;
            this.bAnuluj.UseVisualStyleBackColor = true;
            this.bAnuluj.Click += new EventHandler(this.bAnuluj_Click);
            //
            // Splash
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.bAnuluj;
            this.ClientSize = new Size(360, 117);
            this.Controls.Add(this.lTekst);
            this.Controls.Add(this.progres);
            this.Controls.Add(this.bAnuluj);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Splash";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormClosing += new FormClosingEventHandler(this.Splash_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
