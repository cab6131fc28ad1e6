/*
 * Exports the till-day data picked in the listaDob grid to plain text files, in five layouts:
 * receipt lines for the current day, receipt lines day by day, receipt lines for every day in one
 * table, advance-settlement lines only, and timed services for one day or day by day. Each export
 * method follows the same sequence. It asks for a file name through zapiszPlik, starts the splash
 * thread t1, and builds a single string from the comment, the opcjeWyboru options block and
 * fixed-width pipe-separated rows. It writes that string in one go, then re-enables the form and
 * reports errors or success. The methods share the form fields t1, splash, opcjeWyboru,
 * daneZKasyWirtualnej and the obslugaUslugCzasowych counters.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Threading;
using System.Management.Automation;
using System.Windows.Forms.DataVisualization.Charting;
using Ionic.Zip;
using Microsoft.Win32.TaskScheduler;
using System.Drawing.Drawing2D;
using System.Security.Cryptography.X509Certificates;

namespace AnalizaSprzedazy
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Writes every sale line and return line of the day in the grid's current row. The output
        /// has a comment, an options block, a day header, a column header and one row per line.
        /// Nothing is written to disk until the whole text has been built.
        /// </summary>
        private void zapisTXTLP1(string komentarz)
        {
            // The thread is only created here and is not started until a file name has been
            // chosen, so cancelling the dialog never shows the splash.
            t1 = new Thread(pokazSplash);
            string bledy = "";

            string nazwaPliku = "";
            try
            {
                // An empty name means the dialog was cancelled. The return still runs the finally
                // block, which re-enables the form, but it skips the closing message, so a cancel
                // shows neither an error nor a success message.
                nazwaPliku = zapiszPlik(saveFileType.txt);
                if (nazwaPliku == "")
                    return;
                // Column 7 of the grid holds the DaneDoby object itself. If no row is current, or
                // the cell holds something else, the exception lands in the catch before the
                // splash thread has started.
                DaneDoby dane = (DaneDoby)listaDob.CurrentRow.Cells[7].Value;

                // Sleeps 100 ms after starting the splash thread and before the first ustawSplash
                // call, so pokazSplash has started running on t1 before progress is set.
                t1.Start();
                Thread.Sleep(100);
                // Bare line feeds in the user comment become CRLF pairs, so the comment matches
                // the CRLF line endings used everywhere else in the file.
                string tekst = komentarz.Replace("\n", "\r\n");

                // Two blank lines separate a non-empty comment from the options block. An empty
                // comment adds nothing, so the file then starts with the options.
                if (komentarz != "")
                    tekst += "\r\n\r\n";
                // Sets the waiting message and passes the receipt count, which matches the loop
                // index later sent by ustawSplash("", i, 0).
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, dane.listaParagonow.Count);

                // Each line of opcjeWyboru is split on a tab. The part before the tab is padded to
                // 25 characters and the rest is appended, so "Kasa\t3" becomes "Kasa" plus 21
                // spaces and then "3". An empty opcjeWyboru still splits into one empty element
                // and yields a line of 25 spaces. A label longer than 25 characters is not cut, so
                // its value is pushed right.
                string[] opcje = opcjeWyboru.Split('\n');
                foreach (string opcja in opcje)
                {
                    string[] opcjs = opcja.Split('\t');
                    tekst += opcjs[0].PadRight(25);
                    if (opcjs.Length > 1)
                        tekst += opcjs[1];
                    tekst += "\r\n";
                }

                // Day header: number, end of day and unique number, with labels padded to 20
                // characters so the values line up.
                tekst += Lang.exportLinieParagonoweNumerDoby.PadRight(20) + dane.numerDoby + "\r\n";
                tekst += Lang.exportLinieParagonoweData.PadRight(20) + dane.koniecDoby + "\r\n";
                tekst += Lang.exportLinieParagonoweNumerUnikatowy.PadRight(20) + dane.numerUnikatowy + "\r\n\r\n";

                // The column widths set here (40, 10, 10, 12, 8, 15, 10, 10, 10, then cashier
                // left-padded to 10) are the widths the data rows below pad to. Changing one means
                // changing the matching PadLeft or PadRight in both row builders. The registration
                // column is added only when daneZKasyWirtualnej is set.
                tekst += "\r\n" + Lang.exportLinieParagonoweNazwa.PadRight(40) + "|" + 
                    Lang.exportLinieParagonoweIlość.PadRight(10) + "|" + 
                    Lang.exportLinieParagonoweCena.PadRight(10) + "|" + 
                    Lang.exportLinieParagonoweWartość.PadRight(12) + "|" + 
                    Lang.exportLinieParagonoweStawka.PadRight(8) + "|" + 
                    Lang.exportLinieParagonoweNumerParagonu.PadRight(15) + "|" + 
                    Lang.exportLinieParagonoweNumerDoby.PadRight(10) + "|" + 
                    Lang.exportLinieParagonoweData.PadRight(10) + "|" + 
                    Lang.exportLinieParagonoweCzas.PadRight(10) + "|" + 
                    Lang.kasjer.PadLeft(10) +   ( (daneZKasyWirtualnej) ? "|" + Lang.exportLinieParagonoweNumerRejestracyjny.PadRight(20) : "")+ "\r\n";
                // Outer loop over receipts; each receipt writes its sale lines first, then its
                // return lines.
                for(int i = 0; i < dane.listaParagonow.Count; i++)
		        {
		            Paragon par = dane.listaParagonow[i];
                    for (int j = 0; j < par.listaPozycji.Count; j++)
                    {
                        LiniaParagonowa lin = par.listaPozycji[j];
                        // The name is left-aligned in 40 characters and the numbers are
                        // right-aligned. For example, a quantity of 2 becomes eight spaces then
                        // "2". In this method the cashier value is appended without padding, and
                        // padding never truncates, so a longer name or number shifts every later
                        // column on that row.
                        tekst += lin.nazwa.PadRight(40) + "|" + 
                            lin.ilosc.ToString().PadLeft(10) + "|" + 
                            lin.cena.ToString().PadLeft(10) + "|" + 
                            lin.wartosc.ToString().PadLeft(12) + "|" + 
                            lin.stawka.PadLeft(8) + "|" + 
                            par.getNumer().PadLeft(15) + "|" + 
                            dane.numerDoby.PadLeft(10) + "|" + 
                            par.data.PadLeft(10) + "|" + par.czas.PadLeft(10) + "|" + par.kasjer + ((daneZKasyWirtualnej) ? "|" + par.numerRejestracyjny.PadLeft(10) : "")+ "\r\n";
                    }
                    // Return lines use the same columns as sale lines but never add the
                    // registration-number column, even when daneZKasyWirtualnej is set.
                    for (int j = 0; j < par.listaZwrotow.Count; j++)
                    {
                        LiniaParagonowa lin = par.listaZwrotow[j];
                        tekst += lin.nazwa.PadRight(40) + "|" +
                            lin.ilosc.ToString().PadLeft(10) + "|" +
                            lin.cena.ToString().PadLeft(10) + "|" +
                            lin.wartosc.ToString().PadLeft(12) + "|" +
                            lin.stawka.PadLeft(8) + "|" +
                            par.getNumer().PadLeft(15) + "|" +
                            dane.numerDoby.PadLeft(10) + "|" +
                            par.data.PadLeft(10) + "|" + par.czas.PadLeft(10) + "|" + par.kasjer + "\r\n";
                    }
                    // Progress is updated once per receipt, not per line, so a receipt with many
                    // lines moves the splash by one step.
                    ustawSplash("", i, 0);
                }
                // false overwrites any existing file. Encoding.Default is the system's default
                // encoding, so characters it cannot represent are not kept as written.
                StreamWriter f = new StreamWriter(nazwaPliku, false, Encoding.Default);
                f.Write(tekst);
                f.Flush();
                f.Close();
            }
            catch (Exception e)
            {
                // The error is logged and collected rather than shown here. Showing it waits until
                // after the finally block has closed the splash and re-enabled the form.
                fileFunctions.loguj(e.ToString());
                bledy += e.ToString() + "\r\n";
            }
            finally
            {
                // Runs on success, on error and on the cancel return. The splash is closed only if
                // it was actually created, which covers both the cancel path and a failure before
                // t1 started.
                this.Enabled = true;
                this.BringToFront();
                this.Refresh();
                this.Activate();
                if (splash != null && splash.Created)
                    zamknijSpl();
            }

            // Runs only when the try block did not return early, so the user gets one message: all
            // collected errors, or the saved confirmation.
            if (bledy != "")
            {
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + bledy);
            }
            else
            {
                info(Lang.Dane_zostaly_zapisane);
            }
        }

        /// <summary>
        /// Writes the same receipt-line table as zapisTXTLP1, but for every row of listaDob. Each
        /// day gets its own separator, day header and column header. Unlike zapisTXTLP1, there is
        /// no CurrentRow read, so the method works when no row is selected.
        /// </summary>
        private void zapisTXTLPDpD(string komentarz)
        {
            t1 = new Thread(pokazSplash);
            string bledy = "";

            string nazwaPliku = "";
            try
            {
                nazwaPliku = zapiszPlik(saveFileType.txt);
                if (nazwaPliku == "")
                    return;

                t1.Start();
                Thread.Sleep(100);
                string tekst = komentarz.Replace("\n", "\r\n");

                if (komentarz != "")
                    tekst += "\r\n\r\n";
                // Progress maximum is the number of grid rows, because the splash steps once per
                // day here.
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);
                string[] opcje = opcjeWyboru.Split('\n');
                foreach (string opcja in opcje)
                {
                    string[] opcjs = opcja.Split('\t');
                    tekst += opcjs[0].PadRight(25);
                    if (opcjs.Length > 1)
                        tekst += opcjs[1];
                    tekst += "\r\n";
                }
                // Every grid row is exported regardless of selection. Each row's column 7 must
                // hold a DaneDoby, or the cast throws into the catch and nothing is written.
                for (int k = 0; k < listaDob.RowCount; k++)
                {
                    DaneDoby dane = (DaneDoby)listaDob.Rows[k].Cells[7].Value;
                    // The tilde line marks the start of each day's block, so the file starts with
                    // a separator after the options block.
                    tekst += "~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~\r\n";

                    tekst += "\r\n" + Lang.exportLinieParagonoweNumerDoby.PadRight(20) + dane.numerDoby + "\r\n";
                    tekst += Lang.exportLinieParagonoweData.PadRight(20) + dane.koniecDoby + "\r\n";
                    tekst += Lang.exportLinieParagonoweNumerUnikatowy.PadRight(20) + dane.numerUnikatowy + "\r\n\r\n";

                    tekst += "\r\n" + Lang.exportLinieParagonoweNazwa.PadRight(40) + "|" +
                        Lang.exportLinieParagonoweIlość.PadRight(10) + "|" +
                        Lang.exportLinieParagonoweCena.PadRight(10) + "|" +
                        Lang.exportLinieParagonoweWartość.PadRight(12) + "|" +
                        Lang.exportLinieParagonoweStawka.PadRight(8) + "|" +
                        Lang.exportLinieParagonoweNumerParagonu.PadRight(15) + "|" +
                        Lang.exportLinieParagonoweNumerDoby.PadRight(10) + "|" +
                        Lang.exportLinieParagonoweData.PadRight(10) + "|" +
                        Lang.exportLinieParagonoweCzas.PadRight(10) + "|" +
                        Lang.kasjer.PadLeft(10) + ((daneZKasyWirtualnej) ? "|" + Lang.exportLinieParagonoweNumerRejestracyjny.PadRight(20) : "") + "\r\n";

                    for (int i = 0; i < dane.listaParagonow.Count; i++)
                    {
                        Paragon par = dane.listaParagonow[i];
                        for (int j = 0; j < par.listaPozycji.Count; j++)
                        {
                            LiniaParagonowa lin = par.listaPozycji[j];
                            // Unlike zapisTXTLP1, the cashier is left-padded to 10 here, so it
                            // lines up under the header's cashier column.
                            tekst += lin.nazwa.PadRight(40) + "|" +
                                lin.ilosc.ToString().PadLeft(10) + "|" +
                                lin.cena.ToString().PadLeft(10) + "|" +
                                lin.wartosc.ToString().PadLeft(12) + "|" +
                                lin.stawka.PadLeft(8) + "|" +
                                par.getNumer().PadLeft(15) + "|" +
                                dane.numerDoby.PadLeft(10) + "|" +
                                par.data.PadLeft(10) + "|" + par.czas.PadLeft(10) + "|" + par.kasjer.PadLeft(10) + ((daneZKasyWirtualnej) ? "|" + par.numerRejestracyjny.PadLeft(10) : "") + "\r\n";
                        }
                        // Return lines are written after the receipt's sale lines, without the
                        // registration column.
                        for (int j = 0; j < par.listaZwrotow.Count; j++)
                        {
                            LiniaParagonowa lin = par.listaZwrotow[j];
                            tekst += lin.nazwa.PadRight(40) + "|" +
                                lin.ilosc.ToString().PadLeft(10) + "|" +
                                lin.cena.ToString().PadLeft(10) + "|" +
                                lin.wartosc.ToString().PadLeft(12) + "|" +
                                lin.stawka.PadLeft(8) + "|" +
                                par.getNumer().PadLeft(15) + "|" +
                                dane.numerDoby.PadLeft(10) + "|" +
                                par.data.PadLeft(10) + "|" + par.czas.PadLeft(10) + "|" + par.kasjer.PadLeft(10) + "\r\n";
                        }
                    }
                    // One progress step per day, after all its receipts have been added.
                    ustawSplash("", k, 0);
                }
                StreamWriter f = new StreamWriter(nazwaPliku, false, Encoding.Default);
                f.Write(tekst);
                f.Flush();
                f.Close();
            }
            catch (Exception e)
            {
                fileFunctions.loguj(e.ToString());
                bledy += e.ToString() + "\r\n";
            }
            finally
            {
                this.Enabled = true;
                this.BringToFront();
                this.Refresh();
                this.Activate();
                if (splash != null && splash.Created)
                    zamknijSpl();
            }

            if (bledy != "")
            {
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + bledy);
            }
            else
            {
                info(Lang.Dane_zostaly_zapisane);
            }
        }

        /// <summary>
        /// Writes the receipt lines of every day in the grid as one continuous table under a single
        /// header, with no per-day blocks. Because rows from different days sit together, each row
        /// carries the day's unique number in its own column.
        /// </summary>
        private void zapisTXTLPTotal(string komentarz)
        {
            t1 = new Thread(pokazSplash);
            string bledy = "";

            string nazwaPliku = "";
            try
            {
                nazwaPliku = zapiszPlik(saveFileType.txt);
                if (nazwaPliku == "")
                    return;

                t1.Start();
                Thread.Sleep(100);
                string tekst = komentarz.Replace("\n", "\r\n");

                if (komentarz != "")
                    tekst += "\r\n\r\n";
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);
                string[] opcje = opcjeWyboru.Split('\n');
                foreach (string opcja in opcje)
                {
                    string[] opcjs = opcja.Split('\t');
                    tekst += opcjs[0].PadRight(25);
                    if (opcjs.Length > 1)
                        tekst += opcjs[1];
                    tekst += "\r\n";
                }
                // This header adds the unique-number column (width 15) between time and cashier.
                // The rows below insert dane.numerUnikatowy at the same position.
                tekst += "\r\n" + Lang.exportLinieParagonoweNazwa.PadRight(40) + "|" +
                    Lang.exportLinieParagonoweIlość.PadRight(10) + "|" +
                    Lang.exportLinieParagonoweCena.PadRight(10) + "|" +
                    Lang.exportLinieParagonoweWartość.PadRight(12) + "|" +
                    Lang.exportLinieParagonoweStawka.PadRight(8) + "|" +
                    Lang.exportLinieParagonoweNumerParagonu.PadRight(15) + "|" +
                    Lang.exportLinieParagonoweNumerDoby.PadRight(10) + "|" +
                    Lang.exportLinieParagonoweData.PadRight(10) + "|" +
                    Lang.exportLinieParagonoweCzas.PadRight(10) + "|" +
                    Lang.exportLinieParagonoweNumerUnikatowy.PadRight(15) + "|" +
                    Lang.kasjer.PadLeft(10) + ((daneZKasyWirtualnej) ? "|" + Lang.exportLinieParagonoweNumerRejestracyjny.PadRight(20) : "")+ "\r\n";
                // Days are appended in grid order and receipts in list order, so the file's row
                // order follows the grid.
                for (int k = 0; k < listaDob.RowCount; k++)
                {
                    DaneDoby dane = (DaneDoby)listaDob.Rows[k].Cells[7].Value;

                    for (int i = 0; i < dane.listaParagonow.Count; i++)
                    {
                        Paragon par = dane.listaParagonow[i];
                        for (int j = 0; j < par.listaPozycji.Count; j++)
                        {
                            LiniaParagonowa lin = par.listaPozycji[j];
                            // The day's unique number is repeated on every line so a row can be
                            // traced to its day without a day header.
                            tekst += lin.nazwa.PadRight(40) + "|" +
                                lin.ilosc.ToString().PadLeft(10) + "|" +
                                lin.cena.ToString().PadLeft(10) + "|" +
                                lin.wartosc.ToString().PadLeft(12) + "|" +
                                lin.stawka.PadLeft(8) + "|" +
                                par.getNumer().PadLeft(15) + "|" +
                                dane.numerDoby.PadLeft(10) + "|" +
                                par.data.PadLeft(10) + "|" + par.czas.PadLeft(10) + "|" + dane.numerUnikatowy.PadLeft(15) + "|" + par.kasjer.PadLeft(10) + ((daneZKasyWirtualnej) ? "|" + par.numerRejestracyjny.PadLeft(10): "")+ "\r\n";
                        }
                        // Return rows keep the unique-number column but, as in the other layouts,
                        // leave out the registration column.
                        for (int j = 0; j < par.listaZwrotow.Count; j++)
                        {
                            LiniaParagonowa lin = par.listaZwrotow[j];
                            tekst += lin.nazwa.PadRight(40) + "|" +
                                lin.ilosc.ToString().PadLeft(10) + "|" +
                                lin.cena.ToString().PadLeft(10) + "|" +
                                lin.wartosc.ToString().PadLeft(12) + "|" +
                                lin.stawka.PadLeft(8) + "|" +
                                par.getNumer().PadLeft(15) + "|" +
                                dane.numerDoby.PadLeft(10) + "|" +
                                par.data.PadLeft(10) + "|" + par.czas.PadLeft(10) + "|" + dane.numerUnikatowy.PadLeft(15) + "|" + par.kasjer.PadLeft(10) + "\r\n";
                        }
                    }
                    ustawSplash("", k, 0);
                }
                StreamWriter f = new StreamWriter(nazwaPliku, false, Encoding.Default);
                f.Write(tekst);
                f.Flush();
                f.Close();
            }
            catch (Exception e)
            {
                fileFunctions.loguj(e.ToString());
                bledy += e.ToString() + "\r\n";
            }
            finally
            {
                this.Enabled = true;
                this.BringToFront();
                this.Refresh();
                this.Activate();
                if (splash != null && splash.Created)
                    zamknijSpl();
            }

            if (bledy != "")
            {
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + bledy);
            }
            else
            {
                info(Lang.Dane_zostaly_zapisane);
            }
        }

        /// <summary>
        /// Exports only the receipt lines marked as advance settlements from every day in the grid.
        /// They go into one table with a shorter column set: no quantity or price columns, and no
        /// return lines.
        /// </summary>
        private void zapisTXTZaliczki(string komentarz)
        {
            t1 = new Thread(pokazSplash);
            string bledy = "";

            string nazwaPliku = "";
            try
            {
                nazwaPliku = zapiszPlik(saveFileType.txt);
                if (nazwaPliku == "")
                    return;

                t1.Start();
                Thread.Sleep(100);
                string tekst = komentarz.Replace("\n", "\r\n");

                if (komentarz != "")
                    tekst += "\r\n\r\n";
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);
                string[] opcje = opcjeWyboru.Split('\n');
                foreach (string opcja in opcje)
                {
                    string[] opcjs = opcja.Split('\t');
                    tekst += opcjs[0].PadRight(25);
                    if (opcjs.Length > 1)
                        tekst += opcjs[1];
                    tekst += "\r\n";
                }
                // Header for the reduced layout: name, value, rate, receipt number, day number,
                // date, time, unique number and cashier. The widths match the padding in the row
                // below.
                tekst += "\r\n" + Lang.exportLinieParagonoweNazwa.PadRight(40) + "|" +
                    Lang.exportLinieParagonoweWartość.PadRight(12) + "|" +
                    Lang.exportLinieParagonoweStawka.PadRight(8) + "|" +
                    Lang.exportLinieParagonoweNumerParagonu.PadRight(15) + "|" +
                    Lang.exportLinieParagonoweNumerDoby.PadRight(10) + "|" +
                    Lang.exportLinieParagonoweData.PadRight(10) + "|" +
                    Lang.exportLinieParagonoweCzas.PadRight(10) + "|" +
                    Lang.exportLinieParagonoweNumerUnikatowy.PadRight(15) + "|" +
                    Lang.kasjer.PadLeft(10) + "\r\n";
                for (int k = 0; k < listaDob.RowCount; k++)
                {
                    DaneDoby dane = (DaneDoby)listaDob.Rows[k].Cells[7].Value;

                    for (int i = 0; i < dane.listaParagonow.Count; i++)
                    {
                        Paragon par = dane.listaParagonow[i];
                        for (int j = 0; j < par.listaPozycji.Count; j++)
                        {
                            LiniaParagonowa lin = par.listaPozycji[j];
                            // Lines without liniaRozliczeniaZaliczki are skipped. A day with no
                            // such lines adds nothing but still advances the progress bar. If no
                            // day has any, the file holds only the comment, options and header,
                            // and still reports success.
                            if (!lin.liniaRozliczeniaZaliczki)
                                continue;
                            // Uses the same padding as the receipt-line layouts, minus the
                            // quantity and price fields. listaZwrotow is not read at all here.
                            tekst += lin.nazwa.PadRight(40) + "|" + 
                                lin.wartosc.ToString().PadLeft(12) + "|" +
                                lin.stawka.PadLeft(8) + "|" +
                                par.getNumer().PadLeft(15) + "|" +
                                dane.numerDoby.PadLeft(10) + "|" +
                                par.data.PadLeft(10) + "|" + par.czas.PadLeft(10) + "|" + dane.numerUnikatowy.PadLeft(15) + "|" + par.kasjer.PadLeft(10) + "\r\n";
                        }
                    }
                    ustawSplash("", k, 0);
                }
                StreamWriter f = new StreamWriter(nazwaPliku, false, Encoding.Default);
                f.Write(tekst);
                f.Flush();
                f.Close();
            }
            catch (Exception e)
            {
                fileFunctions.loguj(e.ToString());
                bledy += e.ToString() + "\r\n";
            }
            finally
            {
                this.Enabled = true;
                this.BringToFront();
                this.Refresh();
                this.Activate();
                if (splash != null && splash.Created)
                    zamknijSpl();
            }
            if (bledy != "")
            {
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + bledy);
            }
            else
            {
                info(Lang.Dane_zostaly_zapisane);
            }
        }
        /// <summary>
        /// Exports the timed services of the day in the current grid row. The output has a list of
        /// individual services followed by a summary per price list taken from
        /// obslugaUslugCzasowych.
        /// </summary>
        private void zapisTXTUC1(string komentarz)
        {
            t1 = new Thread(pokazSplash);
            string bledy = "";

            string nazwaPliku = "";
            try
            {
                // The day is read before the file dialog, so the no-services check below can stop
                // the export before any file name is asked for.
                DaneDoby dane = (DaneDoby)listaDob.CurrentRow.Cells[7].Value;

                // The export is refused only when nazwyUslugCzasowych is null or empty and
                // listaUslugCzasowych is also null. A day with no names but a non-null list goes
                // ahead. The early return skips the success message because info has already been
                // shown.
                if (dane.nazwyUslugCzasowych == null || dane.nazwyUslugCzasowych.Count == 0)
                {
                    if (dane.listaUslugCzasowych == null)
                    {
                        info(Lang.exportBrakUslugCzasowychDlaTejDoby);
                        return;
                    }
                }
                

                // Cancelling here returns through finally without a message, as in the other
                // exports.
                nazwaPliku = zapiszPlik(saveFileType.txt);
                if (nazwaPliku == "")
                    return;

                t1.Start();
                Thread.Sleep(100);
                string tekst = komentarz.Replace("\n", "\r\n");
                if (komentarz != "")
                    tekst += "\r\n\r\n";
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, dane.listaParagonow.Count);

                string[] opcje = opcjeWyboru.Split('\n');
                foreach (string opcja in opcje)
                {
                    string[] opcjs = opcja.Split('\t');
                    tekst += opcjs[0].PadRight(25);
                    if (opcjs.Length > 1)
                        tekst += opcjs[1];
                    tekst += "\r\n";
                }

                tekst += Lang.exportLinieParagonoweNumerDoby.PadRight(20) + dane.numerDoby + "\r\n";
                tekst += Lang.exportLinieParagonoweData.PadRight(20) + dane.koniecDoby + "\r\n";
                tekst += Lang.exportLinieParagonoweNumerUnikatowy.PadRight(20) + dane.numerUnikatowy + "\r\n\r\n";

                // Service table header, with start and end at 25 characters, service number at 15,
                // price list at 40, receipt at 15, day at 10 and date at 20.
                tekst += "\r\n" + Lang.exportPoczatekUslugiCzasowej.PadRight(25) + "|" +
                    Lang.exportKoniecUslugiCzasowej.PadRight(25) + "|" +
                    Lang.exportNumerUslugiCzasowej.PadRight(15) + "|" +
                    Lang.exportNumerCennikaUslugiCzasowej.PadRight(40) + "|" +
                    Lang.exportLinieParagonoweNumerParagonu.PadRight(15) + "|" +
                    Lang.exportLinieParagonoweNumerDoby.PadRight(10) + "|" +
                    Lang.exportLinieParagonoweData.PadRight(20) + "\r\n";
                // The order matters: kasujIloscKwitow is called first, then
                // listaUslugCzasowychDlaDoby for this day, and only then are the per-price-list
                // counts read into dicA. dicA reflects whatever obslugaUslugCzasowych holds after
                // those two calls.
                obslugaUslugCzasowych.kasujIloscKwitow();
                List<UslugaCzasowa> ucA = obslugaUslugCzasowych.listaUslugCzasowychDlaDoby(dane);
                Dictionary<string, daneUslugiCzasowej> dicA = obslugaUslugCzasowych.getIloscKwitowDlaCennika();
                for (int i = 0; i < ucA.Count; i++)
                {
                    UslugaCzasowa lin = ucA[i];
                    // A ticket number of 0 is shown as "-" instead of 0.
                    string numerKwitu = (lin.numerKwitu == 0)? "-":lin.numerKwitu.ToString();
                    // Price list number 0 shows the name alone. Otherwise it shows number and
                    // name, so number 5 named "Hala" becomes "5(Hala)".
                    string numerCennika = (lin.numerCennika == 0) ? lin.nazwaCennika : lin.numerCennika.ToString() + "(" + lin.nazwaCennika + ")";
                    // The receipt number is a string, and the string "0" is shown as "-". A null
                    // dataParagonu becomes an empty field padded to 20 spaces.
                    string numerParagonu = (lin.numerParagonu.Equals("0")) ? "-" : lin.numerParagonu;
                    string dataParagonu = (lin.dataParagonu == null) ? "" : lin.dataParagonu;
                    // All fields are right-aligned. A cancelled service gets an extra "| " plus
                    // the cancelled label after the date, so only those rows have an extra column.
                    tekst += lin.getPoczatekUslugi().PadLeft(25) + "|" +
                            lin.getKoniecUslugi().PadLeft(25) + "|" +
                            numerKwitu.PadLeft(15) + "|" +
                            numerCennika.PadLeft(40) + "|" +
                            numerParagonu.PadLeft(15) + "|" +
                            dane.numerDoby.PadLeft(10) + "|" +
                            dataParagonu.PadLeft(20) + ((lin.anulowana)?"| " + Lang.anulowany:"")+"\r\n";
                    // Progress steps per service row.
                    ustawSplash("", i, 0);
                }

                // Summary header: the count column is right-aligned in 10 characters, and the
                // issued and cancelled columns in 15.
                tekst += "\r\n\r\n" + Lang.exportLinieParagonoweNazwa.PadRight(40) + "|" +
                            Lang.exportLinieParagonoweIlość.PadLeft(10) + "|" +
                            Lang.UslugiCzasowe_wystawionych.PadLeft(15) + "|" +
                            Lang.UslugiCzasowe_anulowanych.PadLeft(15) + "\r\n";
                foreach (string key in dicA.Keys)
                {
                    // An empty key is labelled with Lang.Paragonow. The count column is issued
                    // plus cancelled, so 3 issued and 1 cancelled prints 4.
                    tekst += ((key.Equals(""))?Lang.Paragonow : key).PadRight(40) + "|" +
                                (dicA[key].liczbaAnulowanych + dicA[key].liczbaWystawionych).ToString().PadLeft(10) + "|" +
                                dicA[key].liczbaWystawionych.ToString().PadLeft(15) + "|" +
                                dicA[key].liczbaAnulowanych.ToString().PadLeft(15) + "\r\n";
                }
                StreamWriter f = new StreamWriter(nazwaPliku, false, Encoding.Default);
                f.Write(tekst);
                f.Flush();
                f.Close();
            }
            catch (Exception e)
            {
                fileFunctions.loguj(e.ToString());
                bledy += e.ToString() + "\r\n";
            }
            finally
            {
                this.Enabled = true;
                this.BringToFront();
                this.Refresh();
                this.Activate();
                if (splash != null && splash.Created)
                    zamknijSpl();
            }

            if (bledy != "")
            {
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + bledy);
            }
            else
            {
                info(Lang.Dane_zostaly_zapisane);
            }
        }

        /// <summary>
        /// Exports timed services for every day in the grid. Each day block has its service list
        /// and per-price-list summary. A grand summary from getIloscKwitowDlaCennikaCalosc closes
        /// the file. Unlike zapisTXTUC1, days without services are not refused and simply produce
        /// an empty table.
        /// </summary>
        private void zapisTXTUCDpD(string komentarz)
        {
            t1 = new Thread(pokazSplash);
            string bledy = "";

            string nazwaPliku = "";
            try
            {

                nazwaPliku = zapiszPlik(saveFileType.txt);
                if (nazwaPliku == "")
                    return;

                t1.Start();
                Thread.Sleep(100);
                string tekst = komentarz.Replace("\n", "\r\n");
                if (komentarz != "")
                    tekst += "\r\n\r\n";
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);
                string[] opcje = opcjeWyboru.Split('\n');
                foreach (string opcja in opcje)
                {
                    string[] opcjs = opcja.Split('\t');
                    tekst += opcjs[0].PadRight(25);
                    if (opcjs.Length > 1)
                        tekst += opcjs[1];
                    tekst += "\r\n";
                }
                // The counters are reset once, before the loop, not per day. Whatever
                // obslugaUslugCzasowych keeps between calls therefore carries from one day to the
                // next until the grand summary is read.
                obslugaUslugCzasowych.kasujIloscKwitow();
                for (int k = 0; k < listaDob.RowCount; k++)
                {
                    // Each row's column 7 must hold a DaneDoby, since the cast has no fallback.
                    DaneDoby dane = (DaneDoby)listaDob.Rows[k].Cells[7].Value;
                    tekst += "~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~\r\n";
                    tekst += "\r\n" + Lang.exportLinieParagonoweNumerDoby.PadRight(20) + dane.numerDoby + "\r\n";
                    tekst += Lang.exportLinieParagonoweData.PadRight(20) + dane.koniecDoby + "\r\n";
                    tekst += Lang.exportLinieParagonoweNumerUnikatowy.PadRight(20) + dane.numerUnikatowy + "\r\n\r\n";
                    tekst += "\r\n" + Lang.exportPoczatekUslugiCzasowej.PadRight(25) + "|" +
                        Lang.exportKoniecUslugiCzasowej.PadRight(25) + "|" +
                        Lang.exportNumerUslugiCzasowej.PadRight(15) + "|" +
                        Lang.exportNumerCennikaUslugiCzasowej.PadRight(40) + "|" +
                        Lang.exportLinieParagonoweNumerParagonu.PadRight(15) + "|" +
                        Lang.exportLinieParagonoweNumerDoby.PadRight(10) + "|" +
                        Lang.exportLinieParagonoweData.PadRight(20) + "\r\n";
                    // For each day, the service list is fetched first and the per-price-list
                    // counts afterwards, the same order as in zapisTXTUC1.
                    List<UslugaCzasowa> ucA = obslugaUslugCzasowych.listaUslugCzasowychDlaDoby(dane);
                    Dictionary<string, daneUslugiCzasowej> dicA = obslugaUslugCzasowych.getIloscKwitowDlaCennika();
                    for (int i = 0; i < ucA.Count; i++)
                    {
                        UslugaCzasowa lin = ucA[i];
                        // The cell formatting matches zapisTXTUC1: 0 ticket becomes "-", price
                        // list shown as "number(name)" or just the name, receipt "0" becomes "-",
                        // and a null date is left empty.
                        string numerKwitu = (lin.numerKwitu == 0) ? "-" : lin.numerKwitu.ToString();
                        string numerCennika = (lin.numerCennika == 0) ? lin.nazwaCennika : lin.numerCennika.ToString() + "(" + lin.nazwaCennika + ")";
                        string numerParagonu = (lin.numerParagonu.Equals("0")) ? "-" : lin.numerParagonu;
                        string dataParagonu = (lin.dataParagonu == null)? "" : lin.dataParagonu;
                        tekst += lin.getPoczatekUslugi().PadLeft(25) + "|" +
                                lin.getKoniecUslugi().PadLeft(25) + "|" +
                                numerKwitu.PadLeft(15) + "|" +
                                numerCennika.PadLeft(40) + "|" +
                                numerParagonu.PadLeft(15) + "|" +
                                dane.numerDoby.PadLeft(10) + "|" +
                                dataParagonu.PadLeft(20) + ((lin.anulowana)?"| " + Lang.anulowany:"")+"\r\n";
                    }

                    // Per-day summary, with the same widths as the single-day export.
                    tekst += "\r\n\r\n" + Lang.exportLinieParagonoweNazwa.PadRight(40) + "|" +
                            Lang.exportLinieParagonoweIlość.PadLeft(10) + "|" +
                            Lang.UslugiCzasowe_wystawionych.PadLeft(15) + "|" +
                            Lang.UslugiCzasowe_anulowanych.PadLeft(15) + "\r\n";
                    // Each key is one price list; the empty key gets the receipts label. The count
                    // column is issued plus cancelled.
                    foreach (string key in dicA.Keys)
                    {
                        tekst += ((key.Equals("")) ? Lang.Paragonow : key).PadRight(40) + "|" +
                                    (dicA[key].liczbaAnulowanych + dicA[key].liczbaWystawionych).ToString().PadLeft(10) + "|" +
                                    dicA[key].liczbaWystawionych.ToString().PadLeft(15) + "|" +
                                    dicA[key].liczbaAnulowanych.ToString().PadLeft(15) + "\r\n";
                    }
                    // Progress steps once per day, after its services and summary are written.
                    ustawSplash("", k, 0);
                }
                // Fetched after the loop, so it is read once after every day has been processed.
                Dictionary<string, daneUslugiCzasowej> dicT = obslugaUslugCzasowych.getIloscKwitowDlaCennikaCalosc();
                tekst += "\r\n~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~\r\n";
                // The grand summary pads the issued and cancelled columns to 10 instead of the 15
                // used in the per-day summaries, so its columns do not line up with those above.
                tekst += "\r\n\r\n" + Lang.exportLinieParagonoweNazwa.PadRight(40) + "|" +
                                Lang.exportLinieParagonoweIlość.PadLeft(10) + "|" +
                                Lang.UslugiCzasowe_wystawionych.PadLeft(10) + "|" +
                                Lang.UslugiCzasowe_anulowanych.PadLeft(10) + "\r\n";
                foreach (string key in dicT.Keys)
                {
                    // Same row rule as the per-day summaries: empty key becomes the receipts
                    // label, and the count column is issued plus cancelled.
                    tekst += ((key.Equals("")) ? Lang.Paragonow : key).PadRight(40) + "|" +
                                (dicT[key].liczbaAnulowanych + dicT[key].liczbaWystawionych).ToString().PadLeft(10) + "|" +
                                dicT[key].liczbaWystawionych.ToString().PadLeft(10) + "|" +
                                dicT[key].liczbaAnulowanych.ToString().PadLeft(10) + "\r\n";
                }
                // The whole report is held in memory and written in one call. An exception before
                // this point means no file is created.
                StreamWriter f = new StreamWriter(nazwaPliku, false, Encoding.Default);
                f.Write(tekst);
                f.Flush();
                f.Close();
            }
            catch (Exception e)
            {
                fileFunctions.loguj(e.ToString());
                bledy += e.ToString() + "\r\n";
            }
            finally
            {
                this.Enabled = true;
                this.BringToFront();
                this.Refresh();
                this.Activate();
                if (splash != null && splash.Created)
                    zamknijSpl();
            }

            if (bledy != "")
            {
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + bledy);
            }
            else
            {
                info(Lang.Dane_zostaly_zapisane);
            }
        }
    }
}
