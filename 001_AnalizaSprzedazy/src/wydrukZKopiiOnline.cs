/*
 * Lets the user reprint from the printer's copy: the last invoice, the last receipt, or daily
 * reports picked by date range or by number range, narrowed by a filter on the kind of printout.
 * The radio handlers only change which inputs are visible, through ustawPola for the main mode and
 * ustawPolaFiltra for the filter. BDrukuj_Click turns the choice into a call to comm, saves the
 * same choice through rejestr as a '|'-separated string of letter-tagged fields, and shows either
 * a confirmation or comm.wyjscieRaportu. When the form is shown, that string is read back and
 * parsed to restore the controls.
 */
using System;
using System.Windows.Forms;
using System.Globalization;

namespace AnalizaSprzedazy
{
    public partial class wydrukZKopiiOnline : Form
    {
        /// <summary>
        /// Key under which the last selection is written and read through rejestr; BDrukuj_Click
        /// and WydrukZKopiiOnline_Shown must use the same key for the restore to work.
        /// </summary>
        const string klucz = "pfc"; //rejestr
        public wydrukZKopiiOnline()
        {
            // InitializeComponent must run first, because the assignments below overwrite the
            // designer captions with Lang strings.
            InitializeComponent();
            Text = Lang.Wydruk_z_kopii_Tytul;
            bDrukuj.Text = Lang.Drukuj;
            bZamknij.Text = Lang.Zamknij;
            gFiltrWydruku.Text = Lang.Filtr_wydruku;
            rWydrukZDat.Text = Lang.Wydruk_z_zakresu_dat_raportów_dobowych;
            rWydrukZNumerow.Text = Lang.Wydruk_z_zakresu_numerów_raportów_dobowych;
            rOstatniParagon.Text = Lang.Wydruk_ostatniego_paragonu;
            rOstatniaFaktura.Text = Lang.Wydruk_ostatniej_faktury;
            rWszystkieWydruki.Text = Lang.wszystkie_wydruki;
            rRaportDobowy.Text = Lang.raporty_dobowe;
            rWydrukiNiefiskalne.Text = Lang.wydruki_niefiskalne;
            rWydrukiFiskalne.Text = Lang.wydruki_fiskalne;
            rAnulowaneParagony.Text = Lang.anulowane_paragony;
            rAnulowaneFaktury.Text = Lang.anulowane_faktury;
            rParagonyZZakresu.Text = Lang.paragony_z_zakresu;
            rFakturyZZakresu.Text = Lang.faktury_z_zakresu;
            rWydrukiZZakresu.Text = Lang.wydruki_z_zakresu;
            lOd.Text = lOd2.Text = Lang._od;
            lDo.Text = lDo2.Text = Lang._do;
        }

        /// <summary>
        /// The two range modes show the od/do labels, the matching pair of inputs (numbers or
        /// dates) and the filter group. The last-receipt and last-invoice modes need no input, so
        /// everything is hidden.
        /// </summary>
        private void ustawPola()
        {
            if (rWydrukZNumerow.Checked)
            {
                lOd.Visible = lDo.Visible = nNumerOd.Visible = nNumerDo.Visible = gFiltrWydruku.Visible = true;
                dataOd.Visible = dataDo.Visible = false;
            }
            else if (rWydrukZDat.Checked)
            {
                lOd.Visible = lDo.Visible = dataOd.Visible = dataDo.Visible = gFiltrWydruku.Visible = true;
                nNumerOd.Visible = nNumerDo.Visible = false;
            }
            else
            {
                lOd.Visible = lDo.Visible = dataOd.Visible = dataDo.Visible = nNumerOd.Visible = nNumerDo.Visible = gFiltrWydruku.Visible = false;
            }
        }

        /// <summary>
        /// All four mode buttons call ustawPola. The event fires both for the button being cleared
        /// and for the one being set, and ustawPola reads the current state, so either call gives
        /// the same result.
        /// </summary>
        private void RWydrukZDat_CheckedChanged(object sender, EventArgs e)
        {
            ustawPola();
        }

        private void RWydrukZNumerow_CheckedChanged(object sender, EventArgs e)
        {
            ustawPola();
        }

        private void ROstatniParagon_CheckedChanged(object sender, EventArgs e)
        {
            ustawPola();
        }

        private void ROstatniaFaktura_CheckedChanged(object sender, EventArgs e)
        {
            ustawPola();
        }

        /// <summary>
        /// The filter's range inputs are needed only by the three "z zakresu" choices; any other
        /// filter hides them.
        /// </summary>
        private void ustawPolaFiltra()
        {
            lOd2.Visible = lDo2.Visible = nZZakresuDo.Visible = nZZakresuOd.Visible = rParagonyZZakresu.Checked || rFakturyZZakresu.Checked || rWydrukiZZakresu.Checked;
        }

        private void RWszystkieWydruki_CheckedChanged(object sender, EventArgs e)
        {
            ustawPolaFiltra();
        }

        private void RRaportDobowy_CheckedChanged(object sender, EventArgs e)
        {
            ustawPolaFiltra();
        }

        private void RWydrukiNiefiskalne_CheckedChanged(object sender, EventArgs e)
        {
            ustawPolaFiltra();
        }

        private void RWydrukiFiskalne_CheckedChanged(object sender, EventArgs e)
        {
            ustawPolaFiltra();
        }

        private void RAnulowaneParagony_CheckedChanged(object sender, EventArgs e)
        {
            ustawPolaFiltra();
        }

        private void RAnulowaneFaktury_CheckedChanged(object sender, EventArgs e)
        {
            ustawPolaFiltra();
        }

        private void RParagonyZZakresu_CheckedChanged(object sender, EventArgs e)
        {
            ustawPolaFiltra();
        }

        private void RFakturyZZakresu_CheckedChanged(object sender, EventArgs e)
        {
            ustawPolaFiltra();
        }

        private void RWydrukiZZakresu_CheckedChanged(object sender, EventArgs e)
        {
            ustawPolaFiltra();
        }
        public void blad(string s)
        {
            MessageBox.Show(this,s, Lang.Blad, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void info(string s)
        {
            MessageBox.Show(this,s, Lang.Informacja, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Keeps the last two digits, zero-padded: year 2024 gives 2024 % 100 = 24, so "24", and
        /// month 3 gives "03". Values up to 100 are only padded.
        /// </summary>
        public static string correctData(int v)
        {
            if (v > 100) return correctData(v % 100);
            return v.ToString().PadLeft(2, '0');
        }

        private void BDrukuj_Click(object sender, EventArgs e)
        {
            // Builds the saved record: "A" plus a mode digit, then for range modes B/C or D/E
            // followed by F/G/H, joined by '|'. Example: dates 2024-03-05 to 2024-03-10, all
            // printouts, range 1..1 give "A1|D20240305|E20240310|F10|G1|H1".
            string rejestrTxt = "A";
            bool drukuj;
            if (rOstatniaFaktura.Checked)
            {
                // Appends the digit 4 to "A"; the restore maps A4 back to rOstatniaFaktura.
                rejestrTxt += 4;
                drukuj = comm.drukujOstatniDokument(comm.typFaktura);
            }
            else if (rOstatniParagon.Checked)
            {
                rejestrTxt += 3;
                drukuj = comm.drukujOstatniDokument(comm.typParagon);
            }
            else
            {
                string od, doo;
                // Tells comm which range kind follows: 0 for dates, 1 for report numbers.
                byte rodzaj = 0;
                if (rWydrukZNumerow.Checked)
                {
                    rodzaj = 1;
                    od = nNumerOd.Value.ToString();
                    doo = nNumerDo.Value.ToString();
                    rejestrTxt += "2|B" + od + "|C" + doo;
                }
                else
                {
                    // Dates reach comm as six digits, yyMMdd. The saved record puts "20" in front
                    // so that the restore can parse it as yyyyMMdd.
                    od = correctData(dataOd.Value.Year) +
                         correctData(dataOd.Value.Month) +
                         correctData(dataOd.Value.Day);
                    doo = correctData(dataDo.Value.Year) +
                         correctData(dataDo.Value.Month) +
                         correctData(dataDo.Value.Day);
                    rejestrTxt += "1|D20" + od + "|E20" + doo;
                }
                // rRaportDobowy leaves the code at 0 and rWszystkieWydruki gives 10. This matches
                // the restore, where 0 selects rRaportDobowy and unlisted codes select
                // rWszystkieWydruki.
                byte rodzaj2 = 0;
                if (rWydrukiNiefiskalne.Checked)
                    rodzaj2 = 1;
                else if (rWydrukiFiskalne.Checked)
                    rodzaj2 = 2;
                else if (rAnulowaneFaktury.Checked)
                    rodzaj2 = 4;
                else if (rAnulowaneParagony.Checked)
                    rodzaj2 = 3;
                else if (rParagonyZZakresu.Checked)
                    rodzaj2 = 5;
                else if (rFakturyZZakresu.Checked)
                    rodzaj2 = 6;
                else if (rWydrukiZZakresu.Checked)
                    rodzaj2 = 7;
                else if (rWszystkieWydruki.Checked)
                    rodzaj2 = 10;
                // The range values are sent and saved even for filters that hide them, because the
                // hidden controls still hold values.
                string odZ = nZZakresuOd.Value.ToString();
                string doZ = nZZakresuDo.Value.ToString();
                rejestrTxt += "|F"+rodzaj2+"|G" + odZ + "|H" + doZ;
                drukuj = comm.drukujKopieWgDatNumerow(rodzaj, od, doo, rodzaj2, odZ, doZ);
            }
            // The choice is saved before the result is checked, so it is restored even after a
            // failed print.
            rejestr.zapisRejestru(klucz, rejestrTxt);
            if (drukuj)
            {
                info(Lang.Drukarka_przyjęła_zlecenie_wydruku);
            }
            else
            {
                blad(comm.wyjscieRaportu);
            }
        }

        /// <summary>
        /// Keeps the upper bound at or above the lower one. Raising Minimum also lifts the upper
        /// Value when it falls below the new bound.
        /// </summary>
        private void NZZakresuOd_ValueChanged(object sender, EventArgs e)
        {
            nZZakresuDo.Minimum = nZZakresuOd.Value;
        }

        /// <summary>
        /// Same rule for report numbers: nNumerDo can't go below nNumerOd.
        /// </summary>
        private void NNumerOd_ValueChanged(object sender, EventArgs e)
        {
            nNumerDo.Minimum = nNumerOd.Value;
        }

        private void WydrukZKopiiOnline_Shown(object sender, EventArgs e)
        {
            // Sets visibility for the designer default (dates mode) in case nothing is stored.
            // Each Checked assignment below triggers the handlers, which call ustawPola again.
            ustawPola();
            string dane = rejestr.odczytRejestru(klucz);
            if (!string.IsNullOrWhiteSpace(dane))
            {
                // Fields are applied in stored order. B, D and G come before C, E and H, so each
                // lower bound's ValueChanged handler raises the upper control's minimum before the
                // upper value is assigned.
                string[] dane2 = dane.Split('|');
                foreach (string dane3 in dane2)
                {
                    // Each field is one tag letter followed by its value. Empty fields from
                    // doubled separators are skipped, and unknown tags fall through all branches.
                    if (dane3.Length == 0) continue;
                    char v = dane3[0];
                    string dane4 = dane3.Substring(1);
                    if (v =='A')
                    { 
                        // A1 and any unrecognised mode value select the dates mode.
                        if(dane4.Equals("4"))
                            rOstatniaFaktura.Checked = true; 
                        else if (dane4.Equals("2"))
                            rWydrukZNumerow.Checked = true;
                        else if (dane4.Equals("3"))
                            rOstatniParagon.Checked = true; 
                        else
                            rWydrukZDat.Checked = true; 
                    }
                    else if (v == 'B')
                        nNumerOd.Value = decimal.Parse(dane4);
                    else if (v == 'C')
                        nNumerDo.Value = decimal.Parse(dane4);
                    else if (v == 'D')
                        dataOd.Value = DateTime.ParseExact(dane4, "yyyyMMdd", CultureInfo.InvariantCulture);
                    else if (v == 'E')
                        dataDo.Value =  DateTime.ParseExact(dane4, "yyyyMMdd", CultureInfo.InvariantCulture);
                    else if (v == 'F')
                    {
                        byte cList = byte.Parse(dane4);
                        // Codes not listed here, including the 10 written for all printouts,
                        // select rWszystkieWydruki.
                        if(cList==0)
                            rRaportDobowy.Checked=true;
                        else if(cList==1)
                            rWydrukiNiefiskalne.Checked=true;
                        else if(cList==2)
                            rWydrukiFiskalne.Checked=true;
                        else if(cList==4)
                            rAnulowaneFaktury.Checked=true;
                        else if(cList==3)
                            rAnulowaneParagony.Checked=true;
                        else if(cList==5)
                            rParagonyZZakresu.Checked=true;
                        else if(cList==6)
                            rFakturyZZakresu.Checked=true;
                        else if(cList==7)
                            rWydrukiZZakresu.Checked=true;
                        else
                            rWszystkieWydruki.Checked=true;
                    }
                    else if (v == 'G')
                        nZZakresuOd.Value = decimal.Parse(dane4);
                    else if (v == 'H')
                        nZZakresuDo.Value = decimal.Parse(dane4);
                }
            }
        }

        /// <summary>
        /// Same rule for dates: MinDate follows the start date, and an earlier end date is moved up
        /// to it.
        /// </summary>
        private void DataOd_ValueChanged(object sender, EventArgs e)
        {
            dataDo.MinDate = dataOd.Value;
        }
    }
}
