/*
 * Shows the caller's update date and records which of four choices the user made. Each button
 * handler stores its matching public constant in wyjscie and closes the form, so the caller reads
 * wyjscie after the form closes. If the form closes any other way, wyjscie keeps its default 0,
 * which matches none of the constants. The constructor sets the owner and replaces every designer
 * caption with text from Lang.
 */
using System;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Management;

namespace AnalizaSprzedazy
{
    public partial class updateInfo : Form
    {
        public int wyjscie;
        public const int aktualizuj = 1;
        public const int aktualizujIWlaczAktualizacje = 2;
        public const int nieAktualizuj = 3;
        public const int pominWersje = 4;
        
        public updateInfo(Form owner, String data)
        {
            InitializeComponent();
            Owner = owner;
            
            this.Text = Lang.Jest_dostepna_aktualizacja;
            // The date string is appended after a space exactly as passed, without parsing.
            lInfo.Text = string.Format(Lang.jest_dostepna_aktualizacja_z_dnia + " {0}",data);
            bAktualizuj.Text = Lang.aktualizuj;
            bAktualizujIWlaczAuto.Text = Lang.aktualizuj_i_wlacz_aktualizacje_automatyczne;
            bNieTeraz.Text = Lang.nie_teraz;
            bPominWersje.Text = Lang.pomin_te_wersje;
        }

        private void bAktualizuj_Click(object sender, EventArgs e)
        {
            wyjscie = aktualizuj;
            Close();
        }

        private void bAktualizujIWlaczAuto_Click(object sender, EventArgs e)
        {
            wyjscie = aktualizujIWlaczAktualizacje;
            Close();
        }

        private void bNieTeraz_Click(object sender, EventArgs e)
        {
            wyjscie = nieAktualizuj;
            Close();
        }

        private void bPominWersje_Click(object sender, EventArgs e)
        {
            wyjscie = pominWersje;
            Close();
        }
    }
}
