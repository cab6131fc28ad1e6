/*
 * Borderless notice dialog whose constructor replaces the designer texts with `Lang` strings. The
 * caller reads `DialogResult`: `OK` after the close button's fade-out, and `Yes` from the download
 * button. The mail link hands a `Lang` string to `Process.Start`, which opens it with its shell
 * handler and leaves the dialog open.
 */
using System;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    public partial class f007sp : Form
    {
        public f007sp()
        {
            InitializeComponent();
            labelTelefon.Text = Lang.tel____;
            labelTerminMinal.Text = Lang.Termin_waznosci_programu_minal;
            labelInformacje.Text = Lang.Informacje;
            labelMail.Text = Lang.helpelzabcompl;
            bPobierz.Text = Lang.Pobierz_nowa_wersje;
            pZamknij.Text = Lang._______Zamknij;
        }

        private void pZamknij_Click(object sender, EventArgs e)
        {
            // Steps opacity down by 0.01 per pass with a 10 ms sleep, about a second in all.
            // `Update` repaints each step because the sleeping UI thread would otherwise never
            // redraw.
            for (double o = 1.0; o >= 0.0; o = o - 0.01)
            {
                this.Opacity = o;
                this.Update();
                System.Threading.Thread.Sleep(10);
            }
            // Set after the fade, so the form only closes once it has gone transparent.
            base.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string htmlString = Lang.mailtoProgram_do_analizy_sprzedazy_w_kasach_ElzabhelpelzabcomplsubjectAnaliza_sprzedazybodyTermin_uzywania_programu_zostal_przekroczony;
            System.Diagnostics.Process.Start(htmlString);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            base.DialogResult = System.Windows.Forms.DialogResult.Yes;
        }
    }
}
