/*
 * Writes fixed-width plain-text reports from the form's grids and from the DaneDoby objects stored
 * in column 7 of listaDob rows. Each method asks zapiszPlik for a path and starts the splash
 * thread t1. It then puts the optional comment and the tab-separated opcjeWyboru lines into one
 * string, appends its report, and writes that string to the file in one pass when there is
 * something to write. Progress goes through ustawSplash, and exceptions are logged and collected
 * in exStr instead of propagating. A finally block re-enables and activates the form and closes
 * the splash before blad or info shows the result.
 */
using System;
using System.Collections;
using System.IO;
using System.Net.Mail;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Ionic.Zip;
using System.Security.Cryptography;
using System.Management.Automation;

namespace AnalizaSprzedazy
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Lists every receipt line whose quantity is zero or negative, in one section per listaDob
        /// row headed by that day's number, end and unique number. bylaPozycja records whether any
        /// such line was found. Without one, the file is not written and the user is told nothing
        /// matched, although each day's header text was still built in memory.
        /// </summary>
        private void zapisTXTAnulDpD(string komentarz)
        {
            // The thread is only created here and is started after a path is chosen, so cancelling
            // the dialog never shows the splash.
            t1 = new Thread(new ThreadStart(pokazSplash));
            string exStr = "";
            bool bylaPozycja = false;
            string plik = "";
            try
            {
                // An empty string from zapiszPlik means no path was chosen. The return inside try
                // still runs the finally block, so the form is re-enabled, but the result messages
                // after it are skipped.
                plik = zapiszPlik(saveFileType.txt);

                if (plik == "")
                    return;

                t1.Start();
                // Pauses 100 ms after starting the splash thread, before the first ustawSplash
                // call.
                Thread.Sleep(100);

                // Bare \n breaks in the comment become \r\n, so "a\nb" becomes "a\r\nb". A
                // non-empty comment is then followed by a blank line.
                string buffor = komentarz.Replace("\n", "\r\n");

                if (komentarz != "")
                    buffor += "\r\n\r\n";

                // Sized by listaDob.RowCount, which matches the loop below that passes each row
                // index i.
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);

                // Each line of opcjeWyboru is split on tabs and printed as its first field
                // left-aligned to 25, then its second field. For example, "Kasa\tA" prints "Kasa"
                // padded to 25, then "A". Fields after the second are dropped, a line without a
                // tab prints only the padded label, and an empty opcjeWyboru still yields one line
                // of 25 spaces.
                string[] pojedynczaplatnosc = opcjeWyboru.Split(Convert.ToChar('\n'));
                foreach (string line in pojedynczaplatnosc)
                {
                    string[] danePlatnosci = line.Split('\t');

                    buffor += danePlatnosci[0].PadRight(25);
                    if (danePlatnosci.Length > 1)
                        buffor += danePlatnosci[1];

                    buffor += "\r\n";
                }
                for (int i = 0; i < listaDob.RowCount; i++)
                {

                    // Column 7 must hold a DaneDoby; any other value makes the cast throw, which
                    // the catch reports as a save error.
                    DaneDoby doba = (DaneDoby)listaDob.Rows[i].Cells[7].Value;

                    buffor += "~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~\r\n";
                    buffor += "\r\n" + Lang.exportLinieParagonoweNumerDoby.PadRight(20) + doba.numerDoby + "\r\n";
                    buffor += Lang.exportLinieParagonoweData.PadRight(20) + doba.koniecDoby + "\r\n";
                    buffor += Lang.exportLinieParagonoweNumerUnikatowy.PadRight(20) + doba.numerUnikatowy + "\r\n\r\n";

                    // The header uses the same widths as the rows below: 40 for the name, 12 for
                    // the value, 8 for the rate, 15 for the receipt number and kolumna_pJPK for
                    // the rest. Header labels are left-aligned, while row values other than the
                    // name are right-aligned.
                    buffor += "\r\n" + Lang.exportLinieParagonoweNazwa.PadRight(40) + "|" + Lang.exportLinieParagonoweIlość.PadRight(kolumna_pJPK) + "|" + Lang.exportLinieParagonoweCena.PadRight(kolumna_pJPK) + "|" + Lang.exportLinieParagonoweWartość.PadRight(12) + "|" + Lang.exportLinieParagonoweStawka.PadRight(8) + "|" + Lang.exportLinieParagonoweNumerParagonu.PadRight(15) + "|" + Lang.exportLinieParagonoweNumerDoby.PadRight(kolumna_pJPK) + "|" + Lang.exportLinieParagonoweData.PadRight(kolumna_pJPK) + "|" + Lang.exportLinieParagonoweCzas.PadRight(kolumna_pJPK) + "|" + Lang.kasjer.PadLeft(kolumna_pJPK) + "\r\n";
                    for (int j = 0; j < doba.listaParagonow.Count; j++)
                    {
                        Paragon paragon = (Paragon)doba.listaParagonow[j];
                        for (int k = 0; k < paragon.listaPozycji.Count; k++)
                        {
                            LiniaParagonowa linia = (LiniaParagonowa)paragon.listaPozycji[k];
                            // Only zero or negative quantities qualify, and a positive line is
                            // skipped. Each kept line carries its receipt number, day number,
                            // date, time and cashier, so it can be read on its own.
                            if (linia.ilosc <= 0)
                            {
                                bylaPozycja = true;
                                buffor += linia.nazwa.PadRight(40) + "|" + linia.ilosc.ToString().PadLeft(kolumna_pJPK) + "|" +
                                    linia.cena.ToString().PadLeft(kolumna_pJPK) + "|" + linia.wartosc.ToString().PadLeft(12) + "|" + linia.stawka.PadLeft(8) + "|" +
                                    paragon.getNumer().PadLeft(15) + "|" + doba.numerDoby.PadLeft(kolumna_pJPK) + "|" + paragon.data.PadLeft(kolumna_pJPK) + "|" + paragon.czas.PadLeft(kolumna_pJPK) + "|" + paragon.kasjer.PadLeft(kolumna_pJPK) + "\r\n";
                            }
                        }
                    }
                    ustawSplash("", i, 0);
                }
                // Nothing is written when no line matched. When something did match, the false
                // argument overwrites any existing content instead of appending.
                if (bylaPozycja)
                {
                    StreamWriter sw = new StreamWriter(plik, false, Encoding.Default);
                    sw.Write(buffor);
                    sw.Flush();
                    sw.Close();
                }
            }
            catch (Exception e)
            {
                // Any exception ends the build, from a bad cast to a failed write. Its text is
                // logged and kept for the error message, and no file is opened if the failure
                // comes before the StreamWriter.
                fileFunctions.loguj(e.ToString());
                exStr += e.ToString() + "\r\n"; ;
            }
            finally
            {
                // Runs on every exit, including the early return for a cancelled dialog. The
                // splash is only closed when it exists and its window has been created.
                this.Enabled = true;
                this.BringToFront();
                this.Refresh();
                this.Activate();
                if (splash != null)
                    if (splash.Created)
                        zamknijSpl();
            }
            // An error takes precedence over the found and not-found messages, so a failure after
            // some lines matched still reports only the error.
            if (exStr != "")
            {
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + exStr);

                return;
            }
            else if (bylaPozycja)
            {
                info(Lang.Dane_zostaly_zapisane);
            }
            else
            {
                info(Lang.Nie_znaleziono_pozycji_spelniajacych_podane_wymagania);
            }
        }
        /// <summary>
        /// Selects the same zero or negative quantities as zapisTXTAnulDpD, but puts all days into
        /// one table under a single header. Because there are no per-day sections, each line adds
        /// the day's unique number in a 15-wide column before the cashier.
        /// </summary>
        private void zapisTXTAnulTotal(string komentarz)
        {
            t1 = new Thread(new ThreadStart(pokazSplash));
            string exStr = "";
            bool bylaPozycja = false;
            string plik = "";
            try
            {
                plik = zapiszPlik(saveFileType.txt);

                if (plik == "")
                    return;

                t1.Start();

                Thread.Sleep(100);

                string buffor = komentarz.Replace("\n", "\r\n");

                if (komentarz != "")
                    buffor += "\r\n\r\n";

                ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);

                string[] pojedynczaplatnosc = opcjeWyboru.Split(Convert.ToChar('\n'));
                foreach (string line in pojedynczaplatnosc)
                {
                    string[] danePlatnosci = line.Split('\t');

                    buffor += danePlatnosci[0].PadRight(25);
                    if (danePlatnosci.Length > 1)
                        buffor += danePlatnosci[1];

                    buffor += "\r\n";
                }

                // The single header includes the unique-number column padded to 15, so it lines up
                // with doba.numerUnikatowy.PadLeft(15) in every row.
                buffor += "\r\n" + Lang.exportLinieParagonoweNazwa.PadRight(40) + "|" + Lang.exportLinieParagonoweIlość.PadRight(kolumna_pJPK) + "|" + Lang.exportLinieParagonoweCena.PadRight(kolumna_pJPK) + "|" + Lang.exportLinieParagonoweWartość.PadRight(12) + "|" + Lang.exportLinieParagonoweStawka.PadRight(8) + "|" + Lang.exportLinieParagonoweNumerParagonu.PadRight(15) + "|" + Lang.exportLinieParagonoweNumerDoby.PadRight(kolumna_pJPK) + "|" + Lang.exportLinieParagonoweData.PadRight(kolumna_pJPK) + "|" + Lang.exportLinieParagonoweCzas.PadRight(kolumna_pJPK) + "|" + Lang.exportLinieParagonoweNumerUnikatowy.PadRight(15) + "|" + Lang.kasjer.PadLeft(kolumna_pJPK) + "\r\n";
                for (int i = 0; i < listaDob.RowCount; i++)
                {

                    DaneDoby doba = (DaneDoby)listaDob.Rows[i].Cells[7].Value;

                    // A day with an empty listaParagonow adds nothing, and bylaPozycja stays false
                    // unless some line on any day qualifies.
                    for (int j = 0; j < doba.listaParagonow.Count; j++)
                    {
                        Paragon paragon = (Paragon)doba.listaParagonow[j];
                        for (int k = 0; k < paragon.listaPozycji.Count; k++)
                        {
                            LiniaParagonowa linia = (LiniaParagonowa)paragon.listaPozycji[k];
                            if (linia.ilosc <= 0)
                            {
                                bylaPozycja = true;
                                buffor += linia.nazwa.PadRight(40) + "|" + linia.ilosc.ToString().PadLeft(kolumna_pJPK) + "|" +
                                    linia.cena.ToString().PadLeft(kolumna_pJPK) + "|" + linia.wartosc.ToString().PadLeft(12) + "|" + linia.stawka.PadLeft(8) + "|" +
                                    paragon.getNumer().PadLeft(15) + "|" + doba.numerDoby.PadLeft(kolumna_pJPK) + "|" + paragon.data.PadLeft(kolumna_pJPK) + "|" + paragon.czas.PadLeft(kolumna_pJPK) + "|" + doba.numerUnikatowy.PadLeft(15) + "|" + paragon.kasjer.PadLeft(kolumna_pJPK) + "\r\n";
                            }
                        }
                    }
                    ustawSplash("", i, 0);
                }
                // As in the per-day export, no file is written unless at least one line matched.
                if (bylaPozycja)
                {
                    StreamWriter sw = new StreamWriter(plik, false, Encoding.Default);
                    sw.Write(buffor);
                    sw.Flush();
                    sw.Close();
                }
            }
            catch (Exception e)
            {
                fileFunctions.loguj(e.ToString());
                exStr += e.ToString() + "\r\n"; ;
            }
            finally
            {
                this.Enabled = true;
                this.BringToFront();
                this.Refresh();
                this.Activate();
                if (splash != null)
                    if (splash.Created)
                        zamknijSpl();
            }
            if (exStr != "")
            {
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + exStr);
            }
            else if (bylaPozycja)
            {
                info(Lang.Dane_zostaly_zapisane);
            }
            else
            {
                // Reached when no exception occurred and no line on any day had a zero or negative
                // quantity.
                info(Lang.Nie_znaleziono_pozycji_spelniajacych_podane_wymagania);
            }
        }
        /// <summary>
        /// Writes one day's report: the extra text from column 4 of the selected listaDob row, the
        /// opcjeWyboru lines, then the daneTowarow and opakowania grids as fixed-width tables.
        /// </summary>
        private void zapiszTXT1(string komentarz)
        {
            // The || short-circuits, so CurrentRow is only read when the grid has rows. A current
            // day whose sprzedaz is null is rejected before any file dialog opens.
            if (listaDob.RowCount == 0 || ((DaneDoby)listaDob.CurrentRow.Cells[7].Value).sprzedaz == null)
            {
                blad(Lang.Nie_odczytano_danych_dla_tej_doby);
                return;
            }
            t1 = new Thread(new ThreadStart(pokazSplash));
            string exStr = "";
            string plik = "";
            try
            {
                plik = zapiszPlik(saveFileType.txt);

                if (plik == "")
                    return;

                t1.Start();

                Thread.Sleep(100);

                string buffor = komentarz.Replace("\n", "\r\n");

                if (komentarz != "")
                    buffor += "\r\n\r\n";

                // Progress is measured over the goods grid rows, because only the goods loop below
                // reports progress.
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, daneTowarow.RowCount);

                FileInfo outFile = new FileInfo(plik);

                // SelectedRows[0] throws when no row is selected, and the catch turns that into
                // the error message.
                int ile =listaDob.SelectedRows[0].Index;

                        // Column 4 holds multi-line text laid out with the same tab-split, 25-wide
                        // rule as opcjeWyboru, followed by a blank line. A null cell makes
                        // ToString throw and lands in the catch.
                        string[] dodatkoweInformacje = listaDob.Rows[ile].Cells[4].Value.ToString().Split('\n');

                        foreach (string line in dodatkoweInformacje)
                        {
                            string[] danePlatnosci = line.Split('\t');

                            buffor += danePlatnosci[0].PadRight(25);
                            if (danePlatnosci.Length > 1)
                                buffor += danePlatnosci[1];

                            buffor += "\r\n";
                        }
                        buffor += "\r\n";

                    string[] pojedynczaplatnosc = opcjeWyboru.Split(Convert.ToChar('\n'));
                    foreach (string line in pojedynczaplatnosc)
                    {
                        string[] danePlatnosci = line.Split('\t');

                        buffor += danePlatnosci[0].PadRight(25);
                        if (danePlatnosci.Length > 1)
                            buffor += danePlatnosci[1];

                        buffor += "\r\n";
                    }
                    buffor += Lang.TOWARY__Nazwa_towaru____________________________VAT_____Ilosc______Wartosc___;
                    // Each goods row prints every column except the last two. Column 0 is
                    // left-aligned to 40, column 1 is right-aligned to 6 with a trailing space,
                    // and the rest are right-aligned to kolumna_kJPK. Every printed cell must be
                    // non-null, otherwise ToString throws.
                    for (int indeks2 = 0; indeks2 < daneTowarow.RowCount; indeks2++)
                    {

                        for (int c = 0; c < daneTowarow.ColumnCount - 2; c++)
                        {
                            DataGridViewCell cell = daneTowarow[c, indeks2];
                            if (c == 0)
                            {
                                buffor += "" + cell.Value.ToString().PadRight(40) + "|";
                            }
                            else if (c == 1)
                            {
                                buffor += "" + cell.Value.ToString().PadLeft(6) + " |";
                            }
                            else
                            {
                                buffor += "" + cell.Value.ToString().PadLeft(kolumna_kJPK) + " |";
                            }
                        }
                        buffor += "\r\n";
                        ustawSplash("", indeks2, 0);
                    }


                    buffor += Lang.OPAKOWANIA__Nazwa_opakowania__________________________Ilosc_sp______Wartosc_sp______Ilosc_zw______Wartosc_zw__;
                    // Packaging rows print every column: the name left-aligned to 40, and each
                    // other value right-aligned to 15 followed by " |". This loop reports no
                    // progress.
                    for (int r = 0; r < opakowania.RowCount; r++)
                    {

                        for (int c = 0; c < opakowania.ColumnCount; c++)
                        {
                            DataGridViewCell cell = opakowania[c, r];
                            if (c == 0)
                            {
                                buffor += "" + cell.Value.ToString().PadRight(40) + "|";
                            }
                            else
                            {
                                buffor += "" + cell.Value.ToString().PadLeft(15) + " |";
                            }
                        }
                        buffor += "\r\n";
                    }
                // Unlike the two zero-quantity exports, this write happens even when both grids
                // are empty.
                StreamWriter sw = new StreamWriter(plik, false, Encoding.Default);
                sw.Write(buffor);
                sw.Flush();
                sw.Close();
            }
            catch (Exception e)
            {
                fileFunctions.loguj(e.ToString());
                exStr += e.ToString() + "\r\n"; ;
            }
            finally
            {
                this.Enabled = true;
                this.BringToFront();
                this.Refresh();
                this.Activate();
                if (splash != null)
                    if (splash.Created)
                        zamknijSpl();
            }
            if (exStr != "")
            {
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + exStr);
            }
            else
            {
                info(Lang.Dane_zostaly_zapisane);
            }
        }
        /// <summary>
        /// Builds a matrix with one row per name in wszystkieNazwy and one VAT, quantity and value
        /// block per listaDob day, then the totals across days. The name list is sorted in place,
        /// so its order also changes for any other code that reads it.
        /// </summary>
        private void zapiszTXTW(string komentarz)
        {
            // Only an empty day list is rejected here; days without sales data are handled inside
            // the loop.
            if (listaDob.RowCount == 0)
            {
                blad(Lang.Nie_odczytano_zadnych_danych);
                return;
            }
            t1 = new Thread(new ThreadStart(pokazSplash));
            string exStr = "";
            string plik = "";
            try
            {
                plik = zapiszPlik(saveFileType.txt);

                if (plik == "")
                    return;

                t1.Start();

                Thread.Sleep(100);

                string buffor = komentarz.Replace("\n", "\r\n");

                if (komentarz != "")
                    buffor += "\r\n\r\n";

                ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);

                string[] pojedynczaplatnosc = opcjeWyboru.Split(Convert.ToChar('\n'));
                foreach (string line in pojedynczaplatnosc)
                {
                    string[] danePlatnosci = line.Split('\t');

                    buffor += danePlatnosci[0].PadRight(25);
                    if (danePlatnosci.Length > 1)
                        buffor += danePlatnosci[1];

                    buffor += "\r\n";
                }

                buffor += Lang.Nazwa_towaru__________________________;

                // dodatek becomes the second header line: 43 spaces, then one label per day padded
                // to 30 characters, ending with the total headings.
                string dodatek = "".PadRight(43);
                for (int i = 0; i < listaDob.RowCount; i++)
                {
                    buffor += Lang.VAT_____Ilosc____Wartosc_;
                    dodatek += (Lang.______Raport_dobowy + listaDob.Rows[i].Cells[0].Value).PadRight(30);
                }
                buffor += "\r\n" + dodatek + Lang.Ilosc_calk______Wartosc_calk;

                // Sorting happens before wChara is built, so row j, ilcs[j] and wrts[j] all refer
                // to the j-th name in sorted order.
                wszystkieNazwy.Sort();
                string[] wChara = new String[wszystkieNazwy.Count];
                for (int i = 0; i < wChara.Length; i++)
                {
                    wChara[i] = wszystkieNazwy[i].PadRight(40) + "|";
                }

                // Running totals per name across all days, indexed like wChara.
                double[] ilcs = new double[wszystkieNazwy.Count];
                double[] wrts = new double[wszystkieNazwy.Count];

                for (int i = 0; i <= listaDob.RowCount - 1; i++)
                {
                    DaneDoby doba = (DaneDoby)listaDob.Rows[i].Cells[7].Value;

                    // dane is emptied and then replaced by a copy of the day's table, so lookups
                    // only see the current day's entries.
                    dane.Clear();

                    // A day with no sales data gets blank cells in every row and gives no
                    // progress update.
                    if (doba.sprzedaz != null)
                    {
                        dane = new Hashtable(doba.sprzedaz);

                        for (int j = 0; j < wChara.Length; j++)
                        {
                            // Each entry is an object[] of a VAT rate string, a quantity double
                            // and a value double. A name absent from this day returns null and is
                            // printed as blank cells, and a boxed value of another type makes the
                            // casts throw.
                            object[] wynik = (object[])dane[wszystkieNazwy[j]];
                            if (wynik == null || wynik.Length == 0)
                            {
                                // A blank block is 8 + 2 × kolumna_kJPK wide, while a filled one
                                // is 8 + 2 × (kolumna_pJPK + 1), so the columns only line up when
                                // kolumna_kJPK equals kolumna_pJPK plus one.
                                wChara[j] += "|".PadLeft(8) + "|".PadLeft(kolumna_kJPK) + "|".PadLeft(kolumna_kJPK);
                            }
                            else
                            {
                                wChara[j] += ((string)wynik[0]).PadLeft(7) + "|";
                                // The pattern shows up to three decimals, drops trailing zeros and
                                // keeps at least one integer digit. For example, 2.5 ends in
                                // "2.5", and 3 ends in "3" with no decimal point.
                                wChara[j] += string.Format("{0:# ### ### ##0.###}", (double)wynik[1]).PadLeft(kolumna_pJPK) + "|";
                                wChara[j] += string.Format("{0:# ### ### ##0.###}", (double)wynik[2]).PadLeft(kolumna_pJPK) + "|";

                                // Totals add only the days that have the name; blank days add
                                // nothing.
                                ilcs[j] += (double)wynik[1];
                                wrts[j] += (double)wynik[2];
                            }
                        }
                        ustawSplash("", i, 0);
                    }
                    else
                    {
                        for (int j = 0; j < wChara.Length; j++)
                            wChara[j] += "|".PadLeft(8) + "|".PadLeft(kolumna_kJPK) + "|".PadLeft(kolumna_kJPK);
                    }
                }
                for (int i = 0; i < wChara.Length; i++)
                {
                    // wartoscSpr holds the summed quantity right-aligned to 16, and wartoscZwr
                    // holds the summed value right-aligned to kolumna_pJPK; each row then ends in
                    // \r\n.
                    string wartoscSpr = string.Format("{0:# ### ### ##0.###}", ilcs[i]).PadLeft(16);
                    string wartoscZwr = string.Format("{0:# ### ### ##0.###}", wrts[i]).PadLeft(kolumna_pJPK);
                    wChara[i] += wartoscSpr + "     |" + wartoscZwr + "\r\n";
                    buffor += wChara[i];
                }
                StreamWriter sw = new StreamWriter(plik, false, Encoding.Default);
                sw.Write(buffor);
                sw.Flush();
                sw.Close();
            }
            catch (Exception e)
            {
                fileFunctions.loguj(e.ToString());
                exStr += e.ToString() + "\r\n"; ;
            }
            finally
            {
                this.Enabled = true;
                this.BringToFront();
                this.Refresh();
                this.Activate();
                if (splash != null)
                    if (splash.Created)
                        zamknijSpl();
            }
            if (exStr != "")
            {
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + exStr);
            }
            else
            {
                info(Lang.Dane_zostaly_zapisane);
            }
        }
        /// <summary>
        /// Builds a packaging matrix like zapiszTXTW, with one row per sorted name in
        /// wszystkieOpakowania and four 16-character cells per listaDob day taken from doba.zwroty.
        /// Each row ends with four totals. There is no empty-list check, so with no days the file
        /// still gets its header lines.
        /// </summary>
        private void zapiszTXTZO(string komentarz)
        {
            t1 = new Thread(new ThreadStart(pokazSplash));
            string exStr = "";
            string plik = "";
            try
            {
                plik = zapiszPlik(saveFileType.txt);

                if (plik == "")
                    return;

                t1.Start();

                Thread.Sleep(100);

                string buffor = komentarz.Replace("\n", "\r\n");

                if (komentarz != "")
                    buffor += "\r\n\r\n";

                ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);

                string[] pojedynczaplatnosc = opcjeWyboru.Split(Convert.ToChar('\n'));
                foreach (string line in pojedynczaplatnosc)
                {
                    string[] danePlatnosci = line.Split('\t');

                    buffor += danePlatnosci[0].PadRight(25);
                    if (danePlatnosci.Length > 1)
                        buffor += danePlatnosci[1];

                    buffor += "\r\n";
                }

                buffor += Lang.__Nazwa_opakowania.PadRight(39) + "|";

                // The second header line starts with 40 spaces and pads each day label to 64,
                // which equals four 16-character cells.
                string dodatek = "".PadRight(40);

                for (int i = 0; i < listaDob.RowCount; i++)
                {
                    buffor += Lang.Ilosc_sp_____Wartosc_sp_____Ilosc_zw_____Wartosc_zw__;
                    dodatek += (Lang._Raport_dobowy_nr + listaDob.Rows[i].Cells[0].Value).PadRight(64);
                }
                buffor += "\r\n" + dodatek + Lang.Ilosc_sp______Wartosc_sp_____Ilosc_zw_______Wartosc_zw;

                wszystkieOpakowania.Sort();

                string[] wChara = new String[wszystkieOpakowania.Count];
                for (int i = 0; i < wChara.Length; i++)
                {
                    wChara[i] = wszystkieOpakowania[i].PadRight(37) + "|";
                }

                double[] ilosc = new double[wszystkieOpakowania.Count];
                double[] zwroty = new double[wszystkieOpakowania.Count];
                double[] ilCalk = new double[wszystkieOpakowania.Count];
                double[] wCalk = new double[wszystkieOpakowania.Count];


                for (int i = 0; i <= listaDob.RowCount - 1; i++)
                {
                    // Both tables are emptied for every day, and daneOpakowan then becomes a copy
                    // of that day's zwroty table.
                    linieOpakowan.Clear();
                    daneOpakowan.Clear();
                    DaneDoby doba = (DaneDoby)listaDob.Rows[i].Cells[7].Value;
                    if (doba.zwroty != null)
                    {
                        daneOpakowan = new Hashtable(doba.zwroty);

                        for (int j = 0; j < wChara.Length; j++)
                        {
                            // Each entry is an object[] of four doubles. The first two print with
                            // up to three decimals and the last two with exactly two, so 1.5 ends
                            // in "1.50". Each filled cell is 15 + 1 = 16 characters, the same
                            // width as a blank one.
                            object[] wynik = (object[])daneOpakowan[wszystkieOpakowania[j]];
                            if (wynik == null || wynik.Length == 0)
                            {
                                wChara[j] += "|".PadLeft(16) + "|".PadLeft(16) + "|".PadLeft(16) + "|".PadLeft(16);
                            }
                            else
                            {
                                wChara[j] += string.Format("{0:# ### ### ##0.###}", (double)wynik[0]).PadLeft(15) + "|";
                                wChara[j] += string.Format("{0:# ### ### ##0.###}", (double)wynik[1]).PadLeft(15) + "|";
                                wChara[j] += string.Format("{0:# ### ### ##0.00}", (double)wynik[2]).PadLeft(15) + "|";
                                wChara[j] += string.Format("{0:# ### ### ##0.00}", (double)wynik[3]).PadLeft(15) + "|";

                                // The four per-name totals add only the days that have the name; a
                                // day with a null zwroty table leaves them unchanged.
                                ilosc[j] += (double)wynik[0];
                                zwroty[j] += (double)wynik[1];
                                ilCalk[j] += (double)wynik[2];
                                wCalk[j] += (double)wynik[3];
                            }
                        }
                        ustawSplash("", i, 0);
                    }
                    else
                    {
                        for (int j = 0; j < wChara.Length; j++)
                            wChara[j] += "|".PadLeft(16) + "|".PadLeft(16) + "|".PadLeft(16) + "|".PadLeft(16);
                    }
                }
                for (int i = 0; i < wChara.Length; i++)
                {
                    // Each total carries its separator inside the pattern, so the widths 20, 17
                    // and 17 include the two spaces and the bar. The last pattern ends with \r\n,
                    // so kolumna_pJPK counts those two characters: a width of 15 leaves 13 for the
                    // number.
                    string sumaZWydania = string.Format("{0:# ### ### ##0.###}  |", ilosc[i]).PadLeft(20);
                    string sumaNaStanie = string.Format("{0:# ### ### ##0.###}  |", zwroty[i]).PadLeft(17);
                    string sumaZStanu = string.Format("{0:# ### ### ##0.###}  |", ilCalk[i]).PadLeft(17);
                    string sumaNaWydanie = string.Format("{0:# ### ### ##0.###}\r\n", wCalk[i]).PadLeft(kolumna_pJPK);
                    buffor += wChara[i] + sumaZWydania + sumaNaStanie + sumaZStanu + sumaNaWydanie;
                }
                StreamWriter sw = new StreamWriter(plik, false, Encoding.Default);
                sw.Write(buffor);
                sw.Flush();
                sw.Close();
            }
            catch (Exception e)
            {
                fileFunctions.loguj(e.ToString());
                exStr += e.ToString() + "\r\n"; ;
            }
            finally
            {
                this.Enabled = true;
                this.BringToFront();
                this.Refresh();
                this.Activate();
                if (splash != null)
                    if (splash.Created)
                        zamknijSpl();
            }
            if (exStr != "")
            {
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + exStr);
            }
            else
            {
                info(Lang.Dane_zostaly_zapisane);
            }
        }
        /// <summary>
        /// Writes one block per key of daneDlaEtykiet, listing the daneEtykiety fields as label and
        /// value lines with labels padded to 40. It then adds the opcjeWyboru lines and the
        /// sprzedazLaczna grid as a table.
        /// </summary>
        private void zapiszTXTLS(string komentarz)
        {
            t1 = new Thread(new ThreadStart(pokazSplash));
            string exStr = "";

            string plik = "";
            try
            {
                plik = zapiszPlik(saveFileType.txt);

                if (plik == "")
                    return;

                t1.Start();

                Thread.Sleep(100);

                string buffor = komentarz.Replace("\n", "\r\n");

                if (komentarz != "")
                    buffor += "\r\n\r\n";

                // Progress is sized by the sprzedazLaczna rows, because only the grid loop at the
                // end reports progress.
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, sprzedazLaczna.RowCount);

                FileInfo outFile = new FileInfo(plik);

                int ile = listaDob.SelectedRows[0].Index;

                foreach (string key in daneDlaEtykiet.Keys)
                {
                    daneEtykiety dataForSend = (daneEtykiety)daneDlaEtykiet[key];

                    string bufforDla = "";
                    buffor += Lang._Etykieta_karty.PadRight(40) + key + "\r\n";

                    buffor += Lang.NIP.PadRight(40) + dataForSend.nip + "\r\n";

                    buffor += Lang.____Numer_unikatowy.PadRight(40) + dataForSend.numerUnikatowy + "\r\n";

                    buffor += Lang.Model.PadRight(40) + dataForSend.model + "\r\n";

                    buffor += Lang.Tryb_fiskalny.PadRight(40) + dataForSend.fiskalna + "\r\n";

                    // pDoby is expected as two '|'-separated parts, shown as the first part,
                    // Lang.r_g, then the second part. Any other count, including a value without
                    // '|', prints "-".
                    string[] split = dataForSend.pDoby.Split(Convert.ToChar('|'));

                    if (split.Length == 2)
                        bufforDla = split[0] + Lang.r_g + split[1];
                    else
                        bufforDla = "-";

                    buffor += Lang.Poczatek_okresu.PadRight(40) + bufforDla + "\r\n";

                    split = dataForSend.kDoby.Split(Convert.ToChar('|'));
                    if (split.Length == 2)
                        bufforDla = split[0] + Lang.r_g + split[1];
                    else
                        bufforDla = "-";

                    buffor += Lang.Koniec_okresu.PadRight(40) + bufforDla + "\r\n";

                    // pParagon needs exactly three parts and prints the third one first: "A|B|C"
                    // becomes "C (A" + Lang.r_g + "B)". Any other count prints "-".
                    split = dataForSend.pParagon.Split(Convert.ToChar('|'));
                    if (split.Length == 3)
                        bufforDla = split[2] + " (" + split[0] + Lang.r_g + split[1] + ")";
                    else
                        bufforDla = "-";
                    buffor += Lang._Pierwszy_paragon.PadRight(40) + bufforDla + "\r\n";

                    // oParagon follows the same three-part rule as pParagon.
                    split = dataForSend.oParagon.Split(Convert.ToChar('|'));
                    if (split.Length == 3)
                        bufforDla = split[2] + " (" + split[0] + Lang.r_g + split[1] + ")";
                    else
                        bufforDla = "-";
                    buffor += Lang.Ostatni_paragon.PadRight(40) + bufforDla + "\r\n";

                    buffor += Lang.Waluta.PadRight(40) + dataForSend.waluta + "\r\n";

                    buffor += Lang._Zakonczonych_paragonow.PadRight(40) + dataForSend.liczbaParagonow.ToString() + "\r\n";

                    // Amounts use two decimals, and Trim removes any spaces the pattern leaves at
                    // either end.
                    buffor += Lang.Laczna_naleznosc_raportow_dobowych.PadRight(40) + string.Format("{0:# ### ##0.00}", dataForSend.lacznaNaleznosc).Trim() + "\r\n";

                    // The label's \n breaks become \r\n before padding, and PadRight(40) measures
                    // the whole label, breaks included, not just its last line.
                    buffor += Lang.Laczna_naleznosc_pozycji_paragonowychbez_uwzgledniania_rabatow_i_narzutow.Replace("\n", "\r\n").PadRight(40) + string.Format("{0:# ### ##0.00}", dataForSend.lacznaSumaDobowa).Trim() + "\r\n";

                    // Lang.na_sume is concatenated into the format string itself, so only {0:0.00}
                    // is filled and any brace in that text would also be read as format syntax.
                    buffor += Lang.__Anulowanych_paragonow.PadRight(40) + dataForSend.anulParagonow.ToString() + string.Format(" (" + Lang.na_sume + " {0:0.00})", dataForSend.sumaAnulowanychParagonow) + "\r\n";

                    buffor += Lang.Anulowanych_pozycji.PadRight(40) + dataForSend.anulPozycji.ToString() + "\r\n\r\n";

                }


                string[] pojedynczaplatnosc = opcjeWyboru.Split(Convert.ToChar('\n'));
                foreach (string line in pojedynczaplatnosc)
                {
                    string[] danePlatnosci = line.Split('\t');

                    buffor += danePlatnosci[0].PadRight(25);
                    if (danePlatnosci.Length > 1)
                        buffor += danePlatnosci[1];

                    buffor += "\r\n";
                }
                buffor += Lang.Nazwa_towaru__________________________________Ilosc____________Wartosc______;
                // sprzedazLaczna rows skip column 1 and the last two columns. Column 0 is
                // left-aligned to 40, and every other printed value is right-aligned to 16
                // followed by "  |".
                for (int i = 0; i < sprzedazLaczna.RowCount; i++)
                {

                    for (int c = 0; c < sprzedazLaczna.ColumnCount - 2; c++)
                    {
                        if (c != 1)
                        {

                            DataGridViewCell cell = sprzedazLaczna[c, i];
                            if (c == 0)
                            {
                                buffor += cell.Value.ToString().PadRight(40) + "|";
                            }
                            else
                            {
                                buffor += cell.Value.ToString().PadLeft(16) + "  |";
                            }
                        }
                    }
                    buffor += "\r\n";
                    ustawSplash("", i, 0);
                }
                StreamWriter sw = new StreamWriter(plik, false, Encoding.Default);
                sw.Write(buffor);
                sw.Flush();
                sw.Close();
            }
            catch (Exception e)
            {
                fileFunctions.loguj(e.ToString());
                exStr += e.ToString() + "\r\n"; ;
            }
            finally
            {
                this.Enabled = true;
                this.BringToFront();
                this.Refresh();
                this.Activate();
                if (splash != null)
                    if (splash.Created)
                        zamknijSpl();
            }
            if (exStr != "")
            {
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + exStr);
            }
            else
            {
                info(Lang.Dane_zostaly_zapisane);
            }
        }
        /// <summary>
        /// Writes the opakowaniaLacznie grid as a table: a header name padded to 30, then every
        /// column of every row, with the name left-aligned to 28 and the rest right-aligned to 13
        /// plus two spaces and a bar.
        /// </summary>
        private void zapisTXTOp(string komentarz)
        {
            t1 = new Thread(new ThreadStart(pokazSplash));
            string exStr = "";
            string plik = "";
            try
            {
                plik = zapiszPlik(saveFileType.txt);

                if (plik == "")
                    return;

                t1.Start();

                Thread.Sleep(100);

                string buffor = komentarz.Replace("\n", "\r\n");

                if (komentarz != "")
                    buffor += "\r\n\r\n";

                ustawSplash(Lang.Czekaj_trwa_zapis, 0, opakowaniaLacznie.RowCount);

                string[] pojedynczaplatnosc = opcjeWyboru.Split(Convert.ToChar('\n'));
                foreach (string line in pojedynczaplatnosc)
                {
                    string[] danePlatnosci = line.Split('\t');

                    buffor += danePlatnosci[0].PadRight(25);
                    if (danePlatnosci.Length > 1)
                        buffor += danePlatnosci[1];

                    buffor += "\r\n";
                }

                buffor += Lang._Nazwa_opakowania.PadRight(30) + "|";

                buffor += Lang._Ilosc_sp_____Wartosc_sp_____Ilosc_zw_____Wartosc_zw__;
                for (int r = 0; r < opakowaniaLacznie.RowCount; r++)
                {

                    for (int c = 0; c < opakowaniaLacznie.ColumnCount; c++)
                    {
                        DataGridViewCell cell = opakowaniaLacznie[c, r];
                        if (c == 0)
                        {
                            buffor += "" + cell.Value.ToString().PadRight(28) + "|";
                        }
                        else
                        {
                            buffor += "" + cell.Value.ToString().PadLeft(13) + "  |";
                        }
                    }
                    buffor += "\r\n";
                    // Progress is reported per row against the opakowaniaLacznie.RowCount range
                    // set above.
                    ustawSplash("", r, 0);
                }
                StreamWriter sw = new StreamWriter(plik, false, Encoding.Default);
                sw.Write(buffor);
                sw.Flush();
                sw.Close();
            }
            catch (Exception e)
            {
                fileFunctions.loguj(e.ToString());
                exStr += e.ToString() + "\r\n"; ;
            }
            finally
            {
                this.Enabled = true;
                this.BringToFront();
                this.Refresh();
                this.Activate();
                if (splash != null)
                    if (splash.Created)
                        zamknijSpl();
            }
            // With no exception the success message is shown, even when the grid had no rows.
            if (exStr != "")
            {
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + exStr);
            }
            else
            {
                info(Lang.Dane_zostaly_zapisane);
            }
        }
    }
}
