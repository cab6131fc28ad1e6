/*
 * Exports the loaded day records to .xlsx workbooks through EPPlus. Each row of the listaDob grid
 * carries a DaneDoby object in cell 7. Four export methods share one skeleton: check that both
 * grids have rows, ask for a file name with zapiszPlik, start the splash thread, load styles.xml
 * from the startup folder, fill the sheets and save. A finally block then re-enables the form and
 * closes the splash, and any collected exception texts are shown. Two exports write receipt and
 * return lines, either one sheet per day or one sheet optionally split by month. The other two
 * write time-service entries and per-price-list counts from obslugaUslugCzasowych.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml.XPath;
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace AnalizaSprzedazy
{
    public partial class Form1 : Form
    {
        #region Zapisz XLS LP dp P
        /// <summary>
        /// Writes one worksheet per day row. Each sheet has the day header in row 3, an optional
        /// comment in row 1, a column header, the options text in column 13, and then every
        /// receipt's item lines followed by its return lines.
        /// </summary>
        private void zapiszXLSLPDPD(string komentarz)
        {
            // Both grids must have rows; otherwise an error is shown and no file dialog opens.
            if (listaDob.RowCount == 0)
            {
                blad(Lang.Nie_odczytano_zadnych_danych);
                return;
            }
            if (sprzedazLaczna.RowCount == 0)
            {
                blad(Lang.Brak_danych_o_sprzedazy);
                return;
            }
            // Row offset for the column header. It is 1 without a comment, giving the header in
            // row 4 and data from row 5. With a comment it becomes 2, giving the header in row 5
            // and data from row 6.
            int podzial = 1;
            // The splash thread is created here but started only after a file name is chosen.
            t1 = new Thread(pokazSplash);
            string wyjatki = "";
            string nazwaZapisu = "";
            try
            {
                nazwaZapisu = zapiszPlik(saveFileType.xlsx);
                // An empty name returns from inside the try. The finally block still re-enables
                // the form, but the code after it does not run, so no success or error message
                // appears.
                if (nazwaZapisu == "")
                    return;
                // Waits 300 ms after starting the splash thread, before the first progress update.
                t1.Start();
                Thread.Sleep(300);
                // The progress maximum is the number of day rows; later calls pass only the
                // current day index.
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);


                FileInfo newFile = new FileInfo(nazwaZapisu);

                using (ExcelPackage pck = new ExcelPackage(newFile))
                {

                    // Styles are loaded before any cell is styled. The StyleName values c1, c5 and
                    // c6 used below refer to named styles in this file.
                    pck.Workbook.StylesXml.Load(Application.StartupPath + @"\styles.xml");
                    pck.Workbook.Properties.Author = "Example Systems Ltd.";
                    pck.Workbook.Properties.Company = "Example Systems Ltd.";
                    // Replace removes every '&' from the localized title.
                    pck.Workbook.Properties.Title = (Lang.linieParagonoweZwrotowDzienPoDniu).Replace("&", "");

                    for (int i = 0; i < listaDob.RowCount; i++)
                    {
                        // Reset for each sheet, because a comment raises the offset by one on
                        // every sheet.
                        podzial = 1;
                        //Add the Content sheet

                        var ws = pck.Workbook.Worksheets.Add((i + 1).ToString());

                        // A value that is not a DaneDoby throws InvalidCastException here; that
                        // exception ends the export through the catch below.
                        DaneDoby dd = (DaneDoby)listaDob.Rows[i].Cells[7].Value;
                        // The day header is fixed at row 3 whatever the comment does; the comment
                        // only ever takes row 1.
                        ws.Cells[3, 1].Value = Lang.exportLinieParagonoweNumerDoby;
                        ws.Cells[3, 2].Value = dd.numerDoby;
                        ws.Cells[3, 3].Value = Lang.exportLinieParagonoweData;
                        ws.Cells[3, 4].Value = dd.koniecDoby;
                        ws.Cells[3, 5].Value = Lang.exportLinieParagonoweNumerUnikatowy;
                        ws.Cells[3, 6].Value = dd.numerUnikatowy;
                        // The comment goes into row 1 with wrapping and pushes the column header
                        // and data down one row.
                        if (komentarz != "")
                        {
                            ws.Cells[1, 1].Value = komentarz;
                            ws.Cells[1, 1].Style.WrapText = true;
                            podzial++;
                        }
      
                        ws.Cells[podzial + 3, 1].Value = Lang.exportLinieParagonoweNazwa;
                        ws.Cells[podzial + 3, 2].Value = Lang.exportLinieParagonoweIlość;
                        ws.Cells[podzial + 3, 3].Value = Lang.exportLinieParagonoweCena;
                        ws.Cells[podzial + 3, 4].Value = Lang.exportLinieParagonoweWartość;
                        ws.Cells[podzial + 3, 5].Value = Lang.exportLinieParagonoweStawka;
                        ws.Cells[podzial + 3, 6].Value = Lang.exportLinieParagonoweNumerParagonu;
                        ws.Cells[podzial + 3, 7].Value = Lang.exportLinieParagonoweNumerDoby;
                        ws.Cells[podzial + 3, 8].Value = Lang.exportLinieParagonoweData;
                        ws.Cells[podzial + 3, 9].Value = Lang.exportLinieParagonoweCzas;
                        ws.Cells[podzial + 3, kolumna_pJPK].Value = Lang.kasjer;
                        // The registration-number header is written only for virtual-register
                        // data.
                        if (daneZKasyWirtualnej)
                        {
                            ws.Cells[podzial + 3, kolumna_kJPK].Value = Lang.exportLinieParagonoweNumerRejestracyjny;
                        }
                        // Tabs in opcjeWyboru become spaces and each newline-separated piece takes
                        // one row of column 13 from row 1 down. For example, three lines fill rows
                        // 1 to 3 with style c6.
                        string[] ooWyboru = opcjeWyboru.Replace('\t', ' ').Split('\n');
                        for (int j = 0; j < ooWyboru.Length; j++)
                        {
                            ws.Cells[j + 1, 13].Value = ooWyboru[j];
                            ws.Cells[j + 1, 13].StyleName = "c6";

                        }
                        ws.Column(13).Width = 50;
                        // The first data row sits directly under the column header.
                        int i2 = podzial+4;

                        for (int j = 0; j < dd.listaParagonow.Count; j++)
                        {
                            Paragon p = dd.listaParagonow[j];
                            // Styles the receipt's whole block at once, columns 1 to 11. Two items
                            // and one return starting at row 5 give rows 5 to 8. That is one row
                            // more than the block, and the next receipt's range restyles that row.
                            var naglowek = ws.Cells[i2, 1, i2 + p.listaZwrotow.Count + p.listaPozycji.Count, 11];
                      
                            // Colours alternate by receipt: even receipt indexes get c1 and odd
                            // ones c5, so all lines of one receipt share a colour.
                            naglowek.StyleName = j % 2 == 0 ? "c1" : "c5";

                            // Item lines come first, then return lines, each repeating the receipt
                            // number, day, date, time and cashier. i2 advances once per line, so
                            // the receipts follow each other with no gaps.
                            for (int k = 0; k < dd.listaParagonow[j].listaPozycji.Count; k++)
                            {
                                LiniaParagonowa dl = p.listaPozycji[k];
                                ws.Cells[i2, 1].Value = dl.nazwa;
                                ws.Cells[i2, 2].Value = dl.ilosc;
                                ws.Cells[i2, 3].Value = dl.cena;
                                ws.Cells[i2, 4].Value = dl.wartosc;
                                ws.Cells[i2, 5].Value = dl.stawka;
                                ws.Cells[i2, 6].Value = p.getNumer();
                                ws.Cells[i2, 7].Value = dd.numerDoby;
                                ws.Cells[i2, 8].Value = p.data;
                                ws.Cells[i2, 9].Value = p.czas;
                                ws.Cells[i2, kolumna_pJPK].Value = p.kasjer;
                                ws.Cells[i2, kolumna_kJPK].Value = p.numerRejestracyjny;

                                i2++;
                            }
                            // Return lines fill the same columns as item lines except the
                            // registration number.
                            for (int k = 0; k < dd.listaParagonow[j].listaZwrotow.Count; k++)
                            {
                                LiniaParagonowa dz = p.listaZwrotow[k];
                                ws.Cells[i2, 1].Value = dz.nazwa;
                                ws.Cells[i2, 2].Value = dz.ilosc;
                                ws.Cells[i2, 3].Value = dz.cena;
                                ws.Cells[i2, 4].Value = dz.wartosc;
                                ws.Cells[i2, 5].Value = dz.stawka;
                                ws.Cells[i2, 6].Value = p.getNumer();
                                ws.Cells[i2, 7].Value = dd.numerDoby;
                                ws.Cells[i2, 8].Value = p.data;
                                ws.Cells[i2, 9].Value = p.czas;
                                ws.Cells[i2, kolumna_pJPK].Value = p.kasjer;
                                i2++;
                            }
                        }

            
                       
                        // Fits the finished sheet, passing kolumna_pJPK as the column number.
                        setAutoFit(ws, kolumna_pJPK);


                        // Reports the index of the day just finished.
                        ustawSplash("", i, 0);
                    }
                    // The workbook is written only here, after every sheet is built. An exception
                    // before this leaves Save uncalled, and the using block disposes the package.
                    pck.Save();

                }    
            }
            catch (Exception e)
            {
                // The exception is logged and its text collected; the user sees it only after the
                // finally block.
                fileFunctions.loguj(e.ToString());
                wyjatki += e.ToString() + "\r\n";
            }
            finally
            {
                // Runs on success, failure and the early cancel return. It restores the form and
                // closes the splash only if the splash was created.
                Enabled = true;
                BringToFront();
                Refresh();
                Activate();
                if (splash != null && splash.Created)
                    zamknijSpl();

            }
            // Shows either all collected exception texts or the saved message.
            if (wyjatki != "")
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + wyjatki);
            else
                info(Lang.Dane_zostaly_zapisane);
        }
        #endregion Zapisz PF do XLS
        #region Zapisz XLS total
        /// <summary>
        /// Writes all days' item and return lines to one sheet. When podzialNaMiesiace is true, it
        /// starts a new sheet each time the month part of koniecDoby changes.
        /// </summary>
        private void zapiszXLSLPTotal(string komentarz, bool podzialNaMiesiace)
        {
            if (listaDob.RowCount == 0)
            {
                blad(Lang.Nie_odczytano_zadnych_danych);
                return;
            }
            if (sprzedazLaczna.RowCount == 0)
            {
                blad(Lang.Brak_danych_o_sprzedazy);
                return;
            }
            int podzial = 1;
            t1 = new Thread(pokazSplash);
            string wyjatki = "";
            string nazwaZapisu = "";
            try
            {
                nazwaZapisu = zapiszPlik(saveFileType.xlsx);
                if (nazwaZapisu == "")
                    return;

                t1.Start();
                Thread.Sleep(300);
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);

                FileInfo newFile = new FileInfo(nazwaZapisu);

                using (ExcelPackage pck = new ExcelPackage(newFile))
                {
                    // The first sheet is added before the styles load and is named after the
                    // localized title with '&' removed. In month mode it is renamed below.
                    var ws = pck.Workbook.Worksheets.Add(Lang.linieParagonoweZwrotowTotal.Replace("&", ""));

                    pck.Workbook.StylesXml.Load(Application.StartupPath + @"\styles.xml");
                    pck.Workbook.Properties.Author = "Example Systems Ltd.";
                    pck.Workbook.Properties.Company = "Example Systems Ltd.";
                    pck.Workbook.Properties.Title = (Lang.linieParagonoweZwrotowTotal).Replace("&", "");

                    if (komentarz != "")
                    {
                        ws.Cells[1, 1].Value = komentarz;
                        ws.Cells[1, 1].Style.WrapText = true;
                        podzial++;
                    }
                    ws.Cells[podzial + 3, 1].Value = Lang.exportLinieParagonoweNazwa;
                    ws.Cells[podzial + 3, 2].Value = Lang.exportLinieParagonoweIlość;
                    ws.Cells[podzial + 3, 3].Value = Lang.exportLinieParagonoweCena;
                    ws.Cells[podzial + 3, 4].Value = Lang.exportLinieParagonoweWartość;
                    ws.Cells[podzial + 3, 5].Value = Lang.exportLinieParagonoweStawka;
                    ws.Cells[podzial + 3, 6].Value = Lang.exportLinieParagonoweNumerParagonu;
                    ws.Cells[podzial + 3, 7].Value = Lang.exportLinieParagonoweNumerDoby;
                    ws.Cells[podzial + 3, 8].Value = Lang.exportLinieParagonoweData;
                    ws.Cells[podzial + 3, 9].Value = Lang.exportLinieParagonoweCzas;
                    // Column layout here: kolumna_pJPK holds the unique number, kolumna_kJPK the
                    // cashier and column 12 the registration number. This differs from the per-day
                    // export.
                    ws.Cells[podzial + 3, kolumna_pJPK].Value = Lang.exportLinieParagonoweNumerUnikatowy;
                    ws.Cells[podzial + 3, kolumna_kJPK].Value = Lang.kasjer;
                    if (daneZKasyWirtualnej)
                    {
                        ws.Cells[podzial + 3, 12].Value = Lang.exportLinieParagonoweNumerRejestracyjny;
                    }
                    string[] ooWyboru = opcjeWyboru.Replace('\t', ' ').Split('\n');
                    for (int j = 0; j < ooWyboru.Length; j++)
                    {
                        ws.Cells[j + 1, 13].Value = ooWyboru[j];
                        ws.Cells[j + 1, 13].StyleName = "c6";

                    }
                    ws.Column(13).Width = 50;
                    int i2 = podzial+4;
                    // Month key of the sheet currently being filled; empty until the first day is
                    // processed.
                    string akt = "";
                    //lista arkuszy dla utworzenia unikalnych nazw
                    List<string> lNazwArk = new List<string>();
                    for (int i = 0; i < listaDob.RowCount; i++)
                    {
                        DaneDoby dd = (DaneDoby)listaDob.Rows[i].Cells[7].Value;
                        if (podzialNaMiesiace)
                        {
                            // The first day only renames the existing sheet, which keeps its
                            // comment, header row and options column.
                            if(akt=="")
                            {
                                // The key is koniecDoby without its first three characters. A
                                // string shorter than three characters makes Substring throw.
                                akt = dd.koniecDoby.Substring(3);
                                ws.Name = akt;
                                lNazwArk.Add(akt);
                            }
                            else
                            {
                                string mies = dd.koniecDoby.Substring(3);
                                // A new sheet starts only when a day's key differs from the
                                // previous day's key, so the split follows grid order.
                                if (mies!=akt)
                                {
                                    //sprawdzanie 
                                    string nazwaArk = mies;
                                    int licznik = 0;

                                    // Tries the key, then key(1), key(2) and so on until the name
                                    // is unused. A month that reappears after another month
                                    // becomes a second sheet named key(1).
                                    while (lNazwArk.Contains(nazwaArk))
                                        nazwaArk = mies + "(" + ++licznik + ")";

                                    // Fits the sheet being left before ws switches to the new one.
                                    setAutoFit(ws, kolumna_kJPK);

                                    ws = pck.Workbook.Worksheets.Add(nazwaArk);
                                    // Month sheets after the first carry the header in row 1 and
                                    // have no comment or options column.
                                    ws.Cells[1, 1].Value = Lang.exportLinieParagonoweNazwa;
                                    ws.Cells[1, 2].Value = Lang.exportLinieParagonoweIlość;
                                    ws.Cells[1, 3].Value = Lang.exportLinieParagonoweCena;
                                    ws.Cells[1, 4].Value = Lang.exportLinieParagonoweWartość;
                                    ws.Cells[1, 5].Value = Lang.exportLinieParagonoweStawka;
                                    ws.Cells[1, 6].Value = Lang.exportLinieParagonoweNumerParagonu;
                                    ws.Cells[1, 7].Value = Lang.exportLinieParagonoweNumerDoby;
                                    ws.Cells[1, 8].Value = Lang.exportLinieParagonoweData;
                                    ws.Cells[1, 9].Value = Lang.exportLinieParagonoweCzas;
                                    ws.Cells[1, kolumna_pJPK].Value = Lang.exportLinieParagonoweNumerUnikatowy;
                                    ws.Cells[1, kolumna_kJPK].Value = Lang.kasjer;
                                    if (daneZKasyWirtualnej)
                                    {
                                        ws.Cells[1, 12].Value = Lang.exportLinieParagonoweNumerRejestracyjny;
                                    }
                                    akt = mies;

                                    lNazwArk.Add(nazwaArk);

                                    // Data on a new month sheet starts right under its header.
                                    i2 = 2;
                                }
                            }
                        }
                        for (int j = 0; j < dd.listaParagonow.Count; j++)
                        {
                            Paragon p = dd.listaParagonow[j];
                            for (int k = 0; k < dd.listaParagonow[j].listaPozycji.Count; k++)
                            {
                                var naglowek = ws.Cells[i2, 1, i2, 12];
                                // Colours alternate by sheet row: even rows get c1 and odd rows
                                // c5. Without a comment the first data row 5 gets c5; on a month
                                // sheet row 2 gets c1.
                                naglowek.StyleName = i2 % 2 == 0 ? "c1" : "c5";
                                LiniaParagonowa dl = p.listaPozycji[k];
                                ws.Cells[i2, 1].Value = dl.nazwa;
                                ws.Cells[i2, 2].Value = dl.ilosc;
                                ws.Cells[i2, 3].Value = dl.cena;
                                ws.Cells[i2, 4].Value = dl.wartosc;
                                ws.Cells[i2, 5].Value = dl.stawka;
                                ws.Cells[i2, 6].Value = p.getNumer();
                                ws.Cells[i2, 7].Value = dd.numerDoby;
                                ws.Cells[i2, 8].Value = p.data;
                                ws.Cells[i2, 9].Value = p.czas;
                                ws.Cells[i2, kolumna_pJPK].Value = dd.numerUnikatowy;
                                ws.Cells[i2, kolumna_kJPK].Value = p.kasjer;
                                // Column 12 is written for every item line, whether or not its
                                // header was added.
                                ws.Cells[i2, 12].Value = p.numerRejestracyjny;
                                i2++;
                            }
                            for (int k = 0; k < dd.listaParagonow[j].listaZwrotow.Count; k++)
                            {
                                // The return-line range ends at kolumna_kJPK, while the item-line
                                // range ends at column 12.
                                var naglowek = ws.Cells[i2, 1, i2, kolumna_kJPK];
                                naglowek.StyleName = i2 % 2 == 0 ? "c1" : "c5";
                                LiniaParagonowa dz = p.listaZwrotow[k];
                                ws.Cells[i2, 1].Value = dz.nazwa;
                                ws.Cells[i2, 2].Value = dz.ilosc;
                                ws.Cells[i2, 3].Value = dz.cena;
                                ws.Cells[i2, 4].Value = dz.wartosc;
                                ws.Cells[i2, 5].Value = dz.stawka;
                                ws.Cells[i2, 6].Value = p.getNumer();
                                ws.Cells[i2, 7].Value = dd.numerDoby;
                                ws.Cells[i2, 8].Value = p.data;
                                ws.Cells[i2, 9].Value = p.czas;
                                ws.Cells[i2, kolumna_pJPK].Value = dd.numerUnikatowy;
                                ws.Cells[i2, kolumna_kJPK].Value = p.kasjer;
                                i2++;
                            }

                            // Called once per receipt, always with the current day index.
                            ustawSplash("", i, 0);
                        }

                        // Fits the current sheet after each day; in month mode this sheet may
                        // still receive more days.
                        setAutoFit(ws, kolumna_kJPK);
                        
                    }
                    // Saves all sheets at once; nothing is written if an exception stops the loop.
                    pck.Save();

                }
            }
            catch (Exception e)
            {
                fileFunctions.loguj(e.ToString());
                wyjatki += e.ToString() + "\r\n";
            }
            finally
            {
                Enabled = true;
                BringToFront();
                Refresh();
                Activate();
                if (splash != null && splash.Created)
                    zamknijSpl();

            }
            if (wyjatki != "")
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + wyjatki);
            else
                info(Lang.Dane_zostaly_zapisane);
        }
        #endregion Zapisz PF do XLS
 
        #region Usługa czasowa

        /// <summary>
        /// Collects the time services of every day row through obslugaUslugCzasowych and returns
        /// them ordered by start time.
        /// </summary>
        private List<UslugaCzasowa> listaUslugCzasowychCalosc() {
            List<UslugaCzasowa> ucLaczna = new List<UslugaCzasowa>();
            for (int i = 0; i < listaDob.RowCount; i++)
            {

                DaneDoby dd = (DaneDoby)listaDob.Rows[i].Cells[7].Value;
                List<UslugaCzasowa> ucLista = obslugaUslugCzasowych.listaUslugCzasowychDlaDoby(dd);
                ucLaczna.AddRange(ucLista);
            }
            //sortowanie po czasie
            ucLaczna.Sort(delegate(UslugaCzasowa c1, UslugaCzasowa c2) { return c1.poczatekUslugi.CompareTo(c2.poczatekUslugi); });

            return ucLaczna;
            
        }
        #endregion

        #region Zapisz XLS UC1
        /// <summary>
        /// Exports the time services of the currently selected day row only, followed by a block of
        /// counts per price list.
        /// </summary>
        private void zapiszXLSUC1(string komentarz)
        {
            if (listaDob.RowCount == 0)
            {
                blad(Lang.Nie_odczytano_zadnych_danych);
                return;
            }
            if (sprzedazLaczna.RowCount == 0)
            {
                blad(Lang.Brak_danych_o_sprzedazy);
                return;
            }
            int podzial = 1;
            t1 = new Thread(pokazSplash);
            string wyjatki = "";
            string nazwaZapisu = "";
            try
            {
                // Uses CurrentRow rather than looping. With no current row this throws, and the
                // catch reports the exception.
                DaneDoby dd = (DaneDoby)listaDob.CurrentRow.Cells[7].Value;
                // Stops with a message only when the name list is null or empty and the service
                // list is also null; every other case goes on to the file dialog.
                if(dd.nazwyUslugCzasowych==null || dd.nazwyUslugCzasowych.Count==0)
                {
                    if (dd.listaUslugCzasowych == null)
                    {
                        info(Lang.exportBrakUslugCzasowychDlaTejDoby);
                        return;
                    }
                }
                nazwaZapisu = zapiszPlik(saveFileType.xlsx);
                if (nazwaZapisu == "")
                    return;
                t1.Start();
                Thread.Sleep(300);
                // The progress maximum is the receipt count plus the time-service count, with null
                // counted as 0.
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, dd.listaParagonow.Count+(dd.listaUslugCzasowych==null ? 0 : dd.listaUslugCzasowych.Count));
                FileInfo newFile = new FileInfo(nazwaZapisu);

                using (ExcelPackage pck = new ExcelPackage(newFile))
                {
                    var ws = pck.Workbook.Worksheets.Add(Lang.uslugaCzasowa);
                    pck.Workbook.StylesXml.Load(Application.StartupPath + @"\styles.xml");
                    pck.Workbook.Properties.Author = "Example Systems Ltd.";
                    pck.Workbook.Properties.Company = "Example Systems Ltd.";
                    pck.Workbook.Properties.Title = (Lang.uslugaCzasowa);
                    if (komentarz != "")
                    {
                        ws.Cells[1, 1].Value = komentarz;
                        ws.Cells[1, 1].Style.WrapText = true;
                        podzial++;
                    }
                    ws.Cells[podzial + 3, 1].Value = Lang.exportPoczatekUslugiCzasowej;
                    ws.Cells[podzial + 3, 2].Value = Lang.exportKoniecUslugiCzasowej;
                    ws.Cells[podzial + 3, 3].Value = Lang.exportNumerUslugiCzasowej;
                    ws.Cells[podzial + 3, 4].Value = Lang.exportNumerCennikaUslugiCzasowej;
                    ws.Cells[podzial + 3, 5].Value = Lang.exportLinieParagonoweNumerParagonu;
                    ws.Cells[podzial + 3, 6].Value = Lang.exportLinieParagonoweNumerDoby;
                    ws.Cells[podzial + 3, 7].Value = Lang.exportLinieParagonoweData;
                    ws.Cells[podzial + 3, 8].Value = Lang.exportLinieParagonoweNumerUnikatowy;
                    // In this export the options text goes into column kolumna_pJPK instead of 13.
                    string[] ooWyboru = opcjeWyboru.Replace('\t', ' ').Split('\n');
                    for (int j = 0; j < ooWyboru.Length; j++)
                    {
                        ws.Cells[j + 1, kolumna_pJPK].Value = ooWyboru[j];
                        ws.Cells[j + 1, kolumna_pJPK].StyleName = "c6";
                    }
                    ws.Column(kolumna_pJPK).Width = 50;
                    int i2 = podzial+4;
                    int licznik = 0;
                    // The counters are reset, then the day's services are listed, then the counts
                    // are read. This order is kept so the read follows the listing.
                    obslugaUslugCzasowych.kasujIloscKwitow();
                    List<UslugaCzasowa> lucd = obslugaUslugCzasowych.listaUslugCzasowychDlaDoby(dd);
                    Dictionary<string, daneUslugiCzasowej> ilosciWystawionychANulowanychDlaCennika = obslugaUslugCzasowych.getIloscKwitowDlaCennika();
                    for (int i = 0; i < lucd.Count; i++)
                        {
                            // The row range covers columns 1 to 8 and is coloured by row parity,
                            // as in the combined export.
                            var naglowek = ws.Cells[i2, 1, i2, 8];
                            naglowek.StyleName = i2 % 2 == 0 ? "c1" : "c5";
                            UslugaCzasowa uc = lucd[i];

                            ws.Cells[i2, 1].Value = uc.getPoczatekUslugi();
                            ws.Cells[i2, 2].Value = uc.getKoniecUslugi();
                            // A ticket number of 0 is shown as "-".
                            ws.Cells[i2, 3].Value = uc.numerKwitu == 0 ? "-" : uc.numerKwitu.ToString();
                            // With price-list number 0 only the name is shown. Otherwise number
                            // and name are joined, so number 3 with name X gives "3(X)".
                            ws.Cells[i2, 4].Value = uc.numerCennika == 0 ? uc.nazwaCennika : uc.numerCennika + "(" + uc.nazwaCennika + ")";
                            // A receipt number equal to "0" is shown as "-".
                            ws.Cells[i2, 5].Value = uc.numerParagonu.Equals("0") ? "-" : uc.numerParagonu;
                            ws.Cells[i2, 6].Value = dd.numerDoby;
                            ws.Cells[i2, 7].Value = uc.dataParagonu;
                            
                            ws.Cells[i2, 8].Value = dd.numerUnikatowy;
                            // Column 9 holds the cancelled marker; it has no header and lies
                            // outside the styled range.
                            ws.Cells[i2, 9].Value = uc.anulowana?Lang.anulowany:"";
                            
                            i2 ++;
                            ustawSplash("", licznik++, 0);
                        }

                    // Leaves five empty rows after the last entry before the counts block.
                    i2 += 5;
                    ws.Cells[i2, 1].Value = Lang.exportLinieParagonoweNazwa;
                    ws.Cells[i2, 2].Value = Lang.exportLinieParagonoweIlość;
                    ws.Cells[i2, 3].Value = Lang.UslugiCzasowe_wystawionych;
                    ws.Cells[i2++, 4].Value = Lang.UslugiCzasowe_anulowanych;
                    // Writes one row per price-list key; an empty key is labelled with
                    // Lang.Paragonow.
                    foreach (string klucz in ilosciWystawionychANulowanychDlaCennika.Keys)
                    {
                        ws.Cells[i2, 1].Value = klucz.Equals("") ? Lang.Paragonow : klucz;
                        // The quantity is issued plus cancelled, so 7 issued and 2 cancelled give
                        // 9.
                        ws.Cells[i2, 2].Value = ilosciWystawionychANulowanychDlaCennika[klucz].liczbaWystawionych+
                            ilosciWystawionychANulowanychDlaCennika[klucz].liczbaAnulowanych;
                        ws.Cells[i2, 3].Value = ilosciWystawionychANulowanychDlaCennika[klucz].liczbaWystawionych;
                        ws.Cells[i2++, 4].Value = ilosciWystawionychANulowanychDlaCennika[klucz].liczbaAnulowanych;
                    }

                    // The fit covers 9 columns, including the cancelled marker.
                    setAutoFit(ws, 9);
                    pck.Save();

                }
            }
            catch (Exception e)
            {
                fileFunctions.loguj(e.ToString());
                wyjatki += e.ToString() + "\r\n";
            }
            finally
            {
                Enabled = true;
                BringToFront();
                Refresh();
                Activate();
                if (splash != null && splash.Created)
                    zamknijSpl();

            }
            if (wyjatki != "")
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + wyjatki);
            else
                info(Lang.Dane_zostaly_zapisane);
        }
        #endregion Zapisz XLS do programu Excel
        #region Zapisz XLS UC1 dla doby
        /// <summary>
        /// Writes one time-service sheet per day row with that day's counts block. A final summary
        /// sheet follows with the counts over all days.
        /// </summary>
        private void zapiszXLSUCDpD(string komentarz)
        {
            if (listaDob.RowCount == 0)
            {
                blad(Lang.Nie_odczytano_zadnych_danych);
                return;
            }
            if (sprzedazLaczna.RowCount == 0)
            {
                blad(Lang.Brak_danych_o_sprzedazy);
                return;
            }
            int podzial = 1;
            t1 = new Thread(pokazSplash);
            string wyjatki = "";
            string nazwaZapisu = "";
            try
            {

                nazwaZapisu = zapiszPlik(saveFileType.xlsx);
                if (nazwaZapisu == "")
                    return;
                t1.Start();
                Thread.Sleep(300);
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);
                FileInfo newFile = new FileInfo(nazwaZapisu);
                using (ExcelPackage pck = new ExcelPackage(newFile))
                {
                    pck.Workbook.StylesXml.Load(Application.StartupPath + @"\styles.xml");
                    pck.Workbook.Properties.Author = "Example Systems Ltd.";
                    pck.Workbook.Properties.Company = "Example Systems Ltd.";
                    pck.Workbook.Properties.Title = (Lang.uslugaCzasowa);
                    // The counters are reset once, before the day loop, not per day.
                    obslugaUslugCzasowych.kasujIloscKwitow();

                    for (int j = 0; j < listaDob.RowCount; j++)
                    {
                        // Reset for each sheet, as in the per-day receipt export.
                        podzial = 1;
                        var ws = pck.Workbook.Worksheets.Add((j + 1).ToString());

                        DaneDoby dd = (DaneDoby)listaDob.Rows[j].Cells[7].Value;
                        ws.Cells[3, 1].Value = Lang.exportLinieParagonoweNumerDoby;
                        ws.Cells[3, 2].Value = dd.numerDoby;
                        ws.Cells[3, 3].Value = Lang.exportLinieParagonoweData;
                        ws.Cells[3, 4].Value = dd.koniecDoby;
                        ws.Cells[3, 5].Value = Lang.exportLinieParagonoweNumerUnikatowy;
                        ws.Cells[3, 6].Value = dd.numerUnikatowy;
                        if (komentarz != "")
                        {
                            ws.Cells[1, 1].Value = komentarz;
                            ws.Cells[1, 1].Style.WrapText = true;
                            podzial++;
                        }
                        ws.Cells[podzial + 3, 1].Value = Lang.exportPoczatekUslugiCzasowej;
                        ws.Cells[podzial + 3, 2].Value = Lang.exportKoniecUslugiCzasowej;
                        ws.Cells[podzial + 3, 3].Value = Lang.exportNumerUslugiCzasowej;
                        ws.Cells[podzial + 3, 4].Value = Lang.exportNumerCennikaUslugiCzasowej;
                        ws.Cells[podzial + 3, 5].Value = Lang.exportLinieParagonoweNumerParagonu;
                        ws.Cells[podzial + 3, 6].Value = Lang.exportLinieParagonoweNumerDoby;
                        // Column 7's header joins the date and time labels with a comma.
                        ws.Cells[podzial + 3, 7].Value = Lang.exportLinieParagonoweData + ", " + Lang.exportLinieParagonoweCzas;
                        string[] ooWyboru = opcjeWyboru.Replace('\t', ' ').Split('\n');
                        for (int i = 0; i < ooWyboru.Length; i++)
                        {
                            ws.Cells[i + 1, kolumna_pJPK].Value = ooWyboru[i];
                            ws.Cells[i + 1, kolumna_pJPK].StyleName = "c6";
                        }
                        ws.Column(kolumna_pJPK).Width = 50;
                        int i2 = podzial + 4;


                        List<UslugaCzasowa> lucd = obslugaUslugCzasowych.listaUslugCzasowychDlaDoby(dd);
                        // Read after each day's services are listed, so every sheet gets its own
                        // dictionary from the current counter state.
                        Dictionary<string, daneUslugiCzasowej> ilosciWystawionychANulowanychDlaCennika = obslugaUslugCzasowych.getIloscKwitowDlaCennika();
                        
                            for (int i = 0; i < lucd.Count; i++)
                            {
                                var naglowek = ws.Cells[i2, 1, i2, 7];
                                naglowek.StyleName = i2 % 2 == 0 ? "c1" : "c5";
                                UslugaCzasowa uc = lucd[i];
                            ws.Cells[i2, 1].Value = uc.getPoczatekUslugi();
                            ws.Cells[i2, 2].Value = uc.getKoniecUslugi();
                            ws.Cells[i2, 3].Value = uc.numerKwitu == 0 ? "-" : uc.numerKwitu.ToString();
                            ws.Cells[i2, 4].Value = uc.numerCennika == 0 ? uc.nazwaCennika : uc.numerCennika + "(" + uc.nazwaCennika + ")";
                            ws.Cells[i2, 5].Value = uc.numerParagonu.Equals("0") ? "-" : uc.numerParagonu;
                            ws.Cells[i2, 6].Value = dd.numerDoby;
                            ws.Cells[i2, 7].Value = uc.dataParagonu;
                            // The cancelled marker goes into column 8 here; the styled range stops
                            // at column 7.
                            ws.Cells[i2, 8].Value = uc.anulowana?Lang.anulowany:"";

                            i2++;
                        }
                        // Five empty rows separate the entries from the counts block, as in the
                        // single-day export.
                        i2 += 5;
                        ws.Cells[i2, 1].Value = Lang.exportLinieParagonoweNazwa;
                        ws.Cells[i2, 2].Value = Lang.exportLinieParagonoweIlość;
                        ws.Cells[i2, 3].Value = Lang.UslugiCzasowe_wystawionych;
                        ws.Cells[i2++, 4].Value = Lang.UslugiCzasowe_anulowanych;
                        foreach (string klucz in ilosciWystawionychANulowanychDlaCennika.Keys)
                        {
                            ws.Cells[i2, 1].Value = klucz.Equals("") ? Lang.Paragonow : klucz;
                            ws.Cells[i2, 2].Value = ilosciWystawionychANulowanychDlaCennika[klucz].liczbaWystawionych +
                                ilosciWystawionychANulowanychDlaCennika[klucz].liczbaAnulowanych;
                            ws.Cells[i2, 3].Value = ilosciWystawionychANulowanychDlaCennika[klucz].liczbaWystawionych;
                            ws.Cells[i2++, 4].Value = ilosciWystawionychANulowanychDlaCennika[klucz].liczbaAnulowanych;
                        }
  
                        setAutoFit(ws, 9);
                        ustawSplash("", j, 0);
                    }
                    // The summary sheet is added after every day sheet, so it comes last in the
                    // workbook.
                    int arkuszl =1;
                    var sump = pck.Workbook.Worksheets.Add(Lang.uslugaCzasowa);
                    sump.Cells[arkuszl, 1].Value = Lang.exportLinieParagonoweNazwa;
                    sump.Cells[arkuszl, 2].Value = Lang.exportLinieParagonoweIlość;
                    sump.Cells[arkuszl, 3].Value = Lang.UslugiCzasowe_wystawionych;
                    sump.Cells[arkuszl++, 4].Value = Lang.UslugiCzasowe_anulowanych;
                    // The overall counts are read once, after all days have been listed.
                    Dictionary<string, daneUslugiCzasowej> ilosciWystawionychANulowanychDlaCennikaCalosc = obslugaUslugCzasowych.getIloscKwitowDlaCennikaCalosc();
                    foreach (string klucz in ilosciWystawionychANulowanychDlaCennikaCalosc.Keys)
                    {
                        sump.Cells[arkuszl, 1].Value = klucz.Equals("") ? Lang.Paragonow : klucz;
                        sump.Cells[arkuszl, 2].Value = ilosciWystawionychANulowanychDlaCennikaCalosc[klucz].liczbaWystawionych +
                            ilosciWystawionychANulowanychDlaCennikaCalosc[klucz].liczbaAnulowanych;
                        sump.Cells[arkuszl, 3].Value = ilosciWystawionychANulowanychDlaCennikaCalosc[klucz].liczbaWystawionych;
                        sump.Cells[arkuszl++, 4].Value = ilosciWystawionychANulowanychDlaCennikaCalosc[klucz].liczbaAnulowanych;
                    }
                    // The fit covers the four summary columns.
                    setAutoFit(sump, 4);
                    pck.Save();

                }
            }
            catch (Exception e)
            {
                fileFunctions.loguj(e.ToString());
                wyjatki += e.ToString() + "\r\n";
            }
            finally
            {
                Enabled = true;
                BringToFront();
                Refresh();
                Activate();
                if (splash != null && splash.Created)
                    zamknijSpl();

            }
            if (wyjatki != "")
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + wyjatki);
            else
                info(Lang.Dane_zostaly_zapisane);
        }





        #endregion Zapisz PF do XLS
    }
}
