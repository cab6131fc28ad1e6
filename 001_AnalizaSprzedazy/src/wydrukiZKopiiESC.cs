/*
 * Lets the user choose a kind of copy printout (all printouts, one receipt or a daily report) with
 * a day number and a receipt number, then sends it through comm.drukujKopie. The choices are saved
 * to the registry under one key on each print attempt and read back when the form is shown. The
 * radio buttons' change handlers and the Shown handler all go through ustawPola, which enables
 * only the number fields that the selected kind uses.
 */
using System;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    public partial class wydrukiZKopiiESC : Form
    {
        /// <summary>
        /// Registry value name holding the last choices in the form
        /// "A&lt;kind&gt;|B&lt;day&gt;|C&lt;receipt&gt;".
        /// </summary>
        private const string klucz = "esccop";

        /// <summary>
        /// Shows a modal error box owned by this form.
        /// </summary>
        public void blad(string s)
        {
            MessageBox.Show(this, s, Lang.Blad, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void info(string s)
        {
            MessageBox.Show(this, s, Lang.Informacja, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        public wydrukiZKopiiESC()
        {
            InitializeComponent();
            Text = Lang.Wydruk_z_kopii_Tytul;
            bDrukuj.Text = Lang.Drukuj;
            bZamknij.Text = Lang.Zamknij;
            lNumerDoby.Text = Lang.exportLinieParagonoweNumerDoby;
            lNumerParagonu.Text = Lang.exportLinieParagonoweNumerParagonu;
            rParagon.Text = Lang._Paragon.ToLower();
            rRaportDobowy.Text = Lang._Raport_dobowy.ToLower();
            rWszystkieWydruki.Text = Lang.wszystkie_wydruki.ToLower();
            gTypWydruku.Text = Lang.Typ_wydruku;
        }

        private void BDrukuj_Click(object sender, EventArgs e)
        {
            // Example: receipt selected, day 5, receipt 12 gives "A2|B5|C12"; the digit is 1 for
            // all printouts, 2 for a receipt and 3 for a daily report.
            string konfig = "A";
            if (rWszystkieWydruki.Checked)
            {
                konfig += "1";
            }
            else if (rParagon.Checked)
            {
                konfig += "2";
            }
            else
            {
                konfig += "3";
            }
            konfig += "|B" + nNumerDoby.Value.ToString() + "|C" + nNumerParagonu.Value.ToString();
            // Saved before printing, so the choices persist even if the print call fails.
            rejestr.zapisRejestru(klucz, konfig);
            // Unlike the saved digit, a daily report is sent as type 0, because neither branch
            // below matches it.
            int typ = 0;
            if (rWszystkieWydruki.Checked)
            {
                typ = 1;
            }
            else if (rParagon.Checked)
            {
                typ = 2;
            }
            if (comm.drukujKopie(typ, (int)nNumerParagonu.Value, (int)nNumerParagonu.Value, nNumerDoby.Value.ToString()))
            {
                info(Lang.Drukarka_przyjęła_zlecenie_wydruku);
            }
            else
            {
                // On failure the text in comm.wyjscieRaportu is shown as the error message.
                blad(comm.wyjscieRaportu);
            }
        }

        private void ustawPola()
        {
            if (rWszystkieWydruki.Checked)
            {
                // The day field's enabled state is left as it was.
                nNumerParagonu.Enabled = false;
            }
            else if (rParagon.Checked)
            {
                nNumerDoby.Enabled = nNumerParagonu.Enabled = true;
            }
            else
            {
                nNumerDoby.Enabled = true;
                nNumerParagonu.Enabled = false;
            }
        }

        private void RWszystkieWydruki_CheckedChanged(object sender, EventArgs e)
        {
            ustawPola();
        }

        private void RParagon_CheckedChanged(object sender, EventArgs e)
        {
            ustawPola();
        }

        private void RRaportDobowy_CheckedChanged(object sender, EventArgs e)
        {
            ustawPola();
        }

        private void WydrukiZKopiiESC_Shown(object sender, EventArgs e)
        {
            // Sets the fields for the default "all printouts" choice in case nothing is stored;
            // setting Checked below raises CheckedChanged, which calls this again.
            ustawPola();
            string konfig = rejestr.odczytRejestru(klucz);
            if (!string.IsNullOrWhiteSpace(konfig))
            {
                string[] pary = konfig.Split('|');
                foreach (string para in pary)
                {
                    // Empty segments, such as those from a doubled or trailing '|', are skipped.
                    if (para.Length == 0)
                        continue;
                    char nazwa = para[0];
                    string wartosc = para.Substring(1);
                    switch (nazwa)
                    {
                        case 'A':
                            if (wartosc.Equals("3"))
                            {
                                rRaportDobowy.Checked = true;
                            }
                            else if (wartosc.Equals("2"))
                            {
                                rParagon.Checked = true;
                            }
                            else
                            {
                                // Any value other than "2" or "3" falls back to all printouts.
                                rWszystkieWydruki.Checked = true;
                            }
                            break;
                        case 'B':
                            // decimal.Parse throws on non-numeric text, and a value outside the
                            // control's Minimum and Maximum makes NumericUpDown throw
                            // ArgumentOutOfRangeException.
                            nNumerDoby.Value = decimal.Parse(wartosc);
                            break;
                        case 'C':
                            nNumerParagonu.Value = decimal.Parse(wartosc);
                            break;
                    }
                }
            }
        }
    }
}
