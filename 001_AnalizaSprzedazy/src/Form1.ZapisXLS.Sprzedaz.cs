/*
 * Writes sales data from the day grid listaDob to .xlsx workbooks through EPPlus, one method per
 * kind of report: cancelled lines, advance-settlement lines, one day's goods and packaging, and a
 * names-by-days matrix for the whole sale. Each method follows the same sequence. It checks the
 * grids, asks for a file name through zapiszPlik, starts pokazSplash on thread t1, and fills the
 * package. Errors are caught and collected in bledy. A finally block then re-enables the form and
 * closes the splash, and only after that is one error or success message shown. The DaneDoby
 * object of each day is read from cell 7 of its listaDob row, and the filter text opcjeWyboru is
 * copied into every report.
 */
using OfficeOpenXml;
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Management.Automation;

namespace AnalizaSprzedazy
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Exports every receipt line whose quantity is not greater than zero. Rows go on one
        /// sheet, or on one sheet per month key when podzialNaMiesiace is set. The file is saved
        /// only if at least one such line was found. Otherwise nothing is saved and the user is
        /// told that no lines matched.
        /// </summary>
        private void zapiszXLSAnulTotal(string komentarz, bool podzialNaMiesiace)
        {
            // Both grids must hold rows: listaDob supplies the days that are walked, and
            // sprzedazLaczna is checked only as a guard.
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
            // zawiesze becomes true on the first written line and decides both whether
            // package.Save runs and which message is shown at the end.
            bool zawiesze = false;
            // skok shifts the header row down by one when a comment takes row 1. The header lands
            // on row 4 without a comment and on row 5 with one, and data starts on the row below
            // it.
            int skok = 1;
            t1 = new Thread(pokazSplash);
            string bledy = "";
            string filename = "";
            try
            {
                // An empty name means the dialog was cancelled. The return still runs the finally
                // block, but the splash was never started, so its Created check skips zamknijSpl.
                filename = zapiszPlik(saveFileType.xlsx);
                if (filename == "")
                    return;
                t1.Start();
                // Pauses briefly so the splash started on t1 has a moment to come up before
                // ustawSplash sets its text and range of 0 to the number of days.
                Thread.Sleep(300);
                ustawSplash(Lang.Czekaj_trwa_zapis, 0,listaDob.RowCount);
                FileInfo file = new FileInfo(filename);
                using (var package = new ExcelPackage(file))
                {
                    // The first sheet is named from the language string with any '&' removed. When
                    // splitting by month it is renamed to the first month key below.
                    var worksheet = package.Workbook.Worksheets.Add(Lang.pozycje_anulowane_lacznie.Replace("&",""));
                    package.Workbook.StylesXml.Load(Application.StartupPath + "\\styles.xml");
                    package.Workbook.Properties.Author = "Przykladowa Firma";
                    package.Workbook.Properties.Company = "Przykladowa Firma";
                    package.Workbook.Properties.Title = Lang.pozycje_anulowane_lacznie.Replace("&", "");
                    if (komentarz != "")
                    {
                        // The optional comment sits alone in cell A1 with wrapping on, above the
                        // header row.
                        worksheet.Cells[1, 1].Value = komentarz;
                        worksheet.Cells[1, 1].Style.WrapText = true;
                        skok++;
                    }
                    worksheet.Cells[skok + 3, 1].Value = Lang.exportLinieParagonoweNazwa;
                    worksheet.Cells[skok + 3, 2].Value = Lang.exportLinieParagonoweIlość;
                    worksheet.Cells[skok + 3, 3].Value = Lang.exportLinieParagonoweCena;
                    worksheet.Cells[skok + 3, 4].Value = Lang.exportLinieParagonoweWartość;
                    worksheet.Cells[skok + 3, 5].Value = Lang.exportLinieParagonoweStawka;
                    worksheet.Cells[skok + 3, 6].Value = Lang.exportLinieParagonoweNumerParagonu;
                    worksheet.Cells[skok + 3, 7].Value = Lang.exportLinieParagonoweNumerDoby;
                    worksheet.Cells[skok + 3, 8].Value = Lang.exportLinieParagonoweData;
                    worksheet.Cells[skok + 3, 9].Value = Lang.exportLinieParagonoweCzas;
                    // kolumna_pJPK and kolumna_kJPK are form fields that give the column indexes
                    // of the unique number and the cashier. kolumna_kJPK is also the last column
                    // of each striped row and the limit passed to setAutoFit.
                    worksheet.Cells[skok + 3, kolumna_pJPK].Value = Lang.exportLinieParagonoweNumerUnikatowy;
                    worksheet.Cells[skok + 3, kolumna_kJPK].Value = Lang.kasjer;
                    // Tabs become spaces and each line of the filter description goes into its own
                    // row of column 13, starting at row 1. This column lies to the right of the
                    // data columns 1 to 9.
                    string filtr = opcjeWyboru.Replace('\t', ' ');
                    string[] _tabFiltr = filtr.Split('\n');
                    for (int h = 0; h < _tabFiltr.Length; h++)
                    {
                        worksheet.Cells[h + 1, 13].Value = _tabFiltr[h];
                        worksheet.Cells[h + 1, 13].StyleName = "c6";
                    }
                    worksheet.Column(13).Width = 50;
                    int numerWiersza = skok + 4;
                    string numerMiesiaca = "";
                    // Keeps every sheet name used so far, so a month key that comes back after
                    // another month gets a new, unique name.
                    List<string> nazwyArkuszy = new List<string>();
                    for (int i = 0; i < listaDob.RowCount; i++)
                    {
                        // Each listaDob row carries its DaneDoby object in cell 7, and the grid's
                        // row order decides the order of the exported days.
                        DaneDoby dd = ((DaneDoby)listaDob.Rows[i].Cells[7].Value);
                        if (podzialNaMiesiace)
                        {
                            if (numerMiesiaca == "")
                            {
                                // The month key is koniecDoby without its first three characters.
                                // Days whose remaining text is equal share one sheet.
                                numerMiesiaca = dd.koniecDoby.Substring(3);
                                worksheet.Name = numerMiesiaca;
                                nazwyArkuszy.Add(numerMiesiaca);
                            }
                            else
                            {
                                string nr = dd.koniecDoby.Substring(3);
                                if (nr != numerMiesiaca)
                                {
                                    string nazwa = nr;
                                    int kk = 0;
                                    // Tries nr, then nr(1), nr(2) and so on until the name is
                                    // free. A key seen twice before therefore gets nr(2): the loop
                                    // tests nr and nr(1), both taken, and stops at nr(2).
                                    while (nazwyArkuszy.Contains(nazwa))
                                    {
                                        nazwa = nr + "(" + ++kk + ")";
                                    }
                                    // The finished sheet is auto-fitted before worksheet is
                                    // pointed at the new one. Without this, only the last sheet of
                                    // a month would get its final fit.
                                    setAutoFit(worksheet, kolumna_kJPK);
                                    worksheet = package.Workbook.Worksheets.Add(nazwa);
                                    numerMiesiaca=nr;
                                    nazwyArkuszy.Add(nazwa);
                                    // Later month sheets carry the header on row 1, with no
                                    // comment and no filter column, so their data starts on row 2.
                                    worksheet.Cells[1, 1].Value = Lang.exportLinieParagonoweNazwa;
                                    worksheet.Cells[1, 2].Value = Lang.exportLinieParagonoweIlość;
                                    worksheet.Cells[1, 3].Value = Lang.exportLinieParagonoweCena;
                                    worksheet.Cells[1, 4].Value = Lang.exportLinieParagonoweWartość;
                                    worksheet.Cells[1, 5].Value = Lang.exportLinieParagonoweStawka;
                                    worksheet.Cells[1, 6].Value = Lang.exportLinieParagonoweNumerParagonu;
                                    worksheet.Cells[1, 7].Value = Lang.exportLinieParagonoweNumerDoby;
                                    worksheet.Cells[1, 8].Value = Lang.exportLinieParagonoweData;
                                    worksheet.Cells[1, 9].Value = Lang.exportLinieParagonoweCzas;
                                    worksheet.Cells[1, kolumna_pJPK].Value = Lang.exportLinieParagonoweNumerUnikatowy;
                                    worksheet.Cells[1, kolumna_kJPK].Value = Lang.kasjer;
                                    numerWiersza = 2;
                                }
                            }
                        }
                        for (int k = 0; k < dd.listaParagonow.Count; k++)
                        {
                            Paragon prgn = dd.listaParagonow[k];
                            for (int j = 0; j < dd.listaParagonow[k].listaPozycji.Count; j++)
                            {
                                LiniaParagonowa LP = prgn.listaPozycji[j];
                                // Zero and negative quantities both count as cancelled; any line
                                // with a positive quantity is skipped and does not advance
                                // numerWiersza.
                                if (!(LP.ilosc > 0))
                                {
                                    zawiesze = true;
                                    ExcelRange rng = worksheet.Cells[numerWiersza, 1, numerWiersza, kolumna_kJPK];
                                    // Rows are striped by sheet row number, not by line count.
                                    // Even rows get style c1 and odd rows c5, and both names must
                                    // exist in styles.xml, which is loaded above.
                                    rng.StyleName = (numerWiersza % 2 == 0) ? "c1" : "c5";
                                    worksheet.Cells[numerWiersza, 1].Value = LP.nazwa;
                                    worksheet.Cells[numerWiersza, 2].Value = LP.ilosc;
                                    worksheet.Cells[numerWiersza, 3].Value = LP.cena;
                                    worksheet.Cells[numerWiersza, 4].Value = LP.wartosc;
                                    worksheet.Cells[numerWiersza, 5].Value = LP.stawka;
                                    worksheet.Cells[numerWiersza, 6].Value = prgn.getNumer();
                                    worksheet.Cells[numerWiersza, 7].Value = dd.numerDoby;
                                    worksheet.Cells[numerWiersza, 8].Value = prgn.data;
                                    worksheet.Cells[numerWiersza, 9].Value = prgn.czas;
                                    worksheet.Cells[numerWiersza, kolumna_pJPK].Value = dd.numerUnikatowy;
                                    worksheet.Cells[numerWiersza, kolumna_kJPK].Value = prgn.kasjer;
                                    numerWiersza++;
                                }
                            }
                            // Progress is reported after each receipt, but its position is the day
                            // index i, so the bar moves once per day.
                            ustawSplash("", i, 0);
                        }
                        // Each finished day triggers a re-fit of the current sheet up to
                        // kolumna_kJPK.
                        setAutoFit(worksheet, kolumna_kJPK);
                    }
                    if (zawiesze)
                        package.Save();
                }
            }
            catch (Exception exc)
            {
                // The full exception text is both logged and kept, so the message shown after the
                // finally block lists it.
                fileFunctions.loguj(exc.ToString());
                bledy += exc.ToString() + "\r\n";
            }
            finally
            {
                // Runs on every path, including a cancelled dialog and an exception. It re-enables
                // and raises the form, and closes the splash only if it was really created.
                Enabled = true;
                this.BringToFront();
                this.Refresh();
                Activate();
                if (splash != null && splash.Created)
                    zamknijSpl();
            }
            // Errors are reported only after the form is restored, and they replace the success
            // message.
            if (bledy != "")
            {
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + bledy);
                return;
            }
            // zawiesze at this point also means that package.Save ran.
            if (zawiesze)
                info(Lang.Dane_zostaly_zapisane);
            else
                info(Lang.Nie_znaleziono_pozycji_spelniajacych_podane_wymagania);
        }
        /// <summary>
        /// Exports only receipt lines flagged liniaRozliczeniaZaliczki into nine fixed columns:
        /// name, value, VAT rate, receipt number, day number, date, time, unique number and
        /// cashier. Month splitting works as in zapiszXLSAnulTotal. The file is saved even when no
        /// line matched.
        /// </summary>
        private void zapiszXLSRozliczenieZaliczek(string komentarz, bool podzialNaMiesiace)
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
            int skok = 1;
            t1 = new Thread(pokazSplash);
            string bledy = "";
            string filename = "";
            try
            {
                filename = zapiszPlik(saveFileType.xlsx);
                if (filename == "")
                    return;
                t1.Start();
                Thread.Sleep(300);
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);
                FileInfo file = new FileInfo(filename);
                using (var package = new ExcelPackage(file))
                {
                    // The first sheet takes its name from linieParagonoweZwrotowTotal, while the
                    // workbook title uses linie_rozliczenia_zaliczek.
                    var worksheet = package.Workbook.Worksheets.Add(Lang.linieParagonoweZwrotowTotal.Replace("&", ""));
                    package.Workbook.StylesXml.Load(Application.StartupPath + "\\styles.xml");
                    package.Workbook.Properties.Author = "Przykladowa Firma";
                    package.Workbook.Properties.Company = "Przykladowa Firma";
                    package.Workbook.Properties.Title = Lang.linie_rozliczenia_zaliczek.Replace("&", "");
                    if (komentarz != "")
                    {
                        worksheet.Cells[1, 1].Value = komentarz;
                        worksheet.Cells[1, 1].Style.WrapText = true;
                        skok++;
                    }
                    // Unlike the cancelled-lines export, this one has no quantity or price column.
                    // All nine positions are literal, so setAutoFit below is passed 9.
                    worksheet.Cells[skok + 3, 1].Value = Lang.exportLinieParagonoweNazwa;
                    worksheet.Cells[skok + 3, 2].Value = Lang.exportLinieParagonoweWartość;
                    worksheet.Cells[skok + 3, 3].Value = Lang.exportLinieParagonoweStawka;
                    worksheet.Cells[skok + 3, 4].Value = Lang.exportLinieParagonoweNumerParagonu;
                    worksheet.Cells[skok + 3, 5].Value = Lang.exportLinieParagonoweNumerDoby;
                    worksheet.Cells[skok + 3, 6].Value = Lang.exportLinieParagonoweData;
                    worksheet.Cells[skok + 3, 7].Value = Lang.exportLinieParagonoweCzas;
                    worksheet.Cells[skok + 3, 8].Value = Lang.exportLinieParagonoweNumerUnikatowy;
                    worksheet.Cells[skok + 3, 9].Value = Lang.kasjer;
                    string filtr = opcjeWyboru.Replace('\t', ' ');
                    string[] _tabFiltr = filtr.Split('\n');
                    for (int h = 0; h < _tabFiltr.Length; h++)
                    {
                        worksheet.Cells[h + 1, 13].Value = _tabFiltr[h];
                        worksheet.Cells[h + 1, 13].StyleName = "c6";
                    }
                    worksheet.Column(13).Width = 50;
                    int numerWiersza = skok + 4;
                    string numerMiesiaca = "";
                    List<string> nazwyArkuszy = new List<string>();
                    for (int i = 0; i < listaDob.RowCount; i++)
                    {
                        DaneDoby dd = ((DaneDoby)listaDob.Rows[i].Cells[7].Value);
                        if (podzialNaMiesiace)
                        {
                            if (numerMiesiaca == "")
                            {
                                numerMiesiaca = dd.koniecDoby.Substring(3);
                                worksheet.Name = numerMiesiaca;
                                nazwyArkuszy.Add(numerMiesiaca);
                            }
                            else
                            {
                                string nr = dd.koniecDoby.Substring(3);
                                if (nr != numerMiesiaca)
                                {
                                    string nazwa = nr;
                                    int kk = 0;
                                    while (nazwyArkuszy.Contains(nazwa))
                                    {
                                        // Same naming rule as above: nr, nr(1), nr(2) and so on
                                        // until a name is not yet in nazwyArkuszy.
                                        nazwa = nr + "(" + (++kk).ToString() + ")";
                                    }
                                    setAutoFit(worksheet, 9);
                                    worksheet = package.Workbook.Worksheets.Add(nazwa);
                                    worksheet.Cells[1, 1].Value = Lang.exportLinieParagonoweNazwa;
                                    worksheet.Cells[1, 2].Value = Lang.exportLinieParagonoweWartość;
                                    worksheet.Cells[1, 3].Value = Lang.exportLinieParagonoweStawka;
                                    worksheet.Cells[1, 4].Value = Lang.exportLinieParagonoweNumerParagonu;
                                    worksheet.Cells[1, 5].Value = Lang.exportLinieParagonoweNumerDoby;
                                    worksheet.Cells[1, 6].Value = Lang.exportLinieParagonoweData;
                                    worksheet.Cells[1, 7].Value = Lang.exportLinieParagonoweCzas;
                                    worksheet.Cells[1, 8].Value = Lang.exportLinieParagonoweNumerUnikatowy;
                                    worksheet.Cells[1, 9].Value = Lang.kasjer;
                                    // The key and the name list are updated only after the new
                                    // sheet gets its header; numerWiersza then restarts at row 2.
                                    numerMiesiaca = nr;
                                    nazwyArkuszy.Add(nazwa);
                                    numerWiersza = 2;
                                }
                            }
                        }
                        for (int k = 0; k < dd.listaParagonow.Count; k++)
                        {
                            Paragon prgn = dd.listaParagonow[k];
                            for (int j = 0; j < dd.listaParagonow[k].listaPozycji.Count; j++)
                            {
                                // The stripe is applied to the current row before the flag is
                                // tested. A skipped line leaves numerWiersza unchanged, so the
                                // same row is restyled and then filled by the next matching line.
                                ExcelRange rng = worksheet.Cells[numerWiersza, 1, numerWiersza, kolumna_kJPK];
                                // The stripe spans columns 1 to kolumna_kJPK, which is a field and
                                // not the literal 9 used for the data.
                                rng.StyleName = (numerWiersza % 2 == 0) ? "c1" : "c5";
                                LiniaParagonowa LP = prgn.listaPozycji[j];
                                if (LP.liniaRozliczeniaZaliczki)
                                {
                                    worksheet.Cells[numerWiersza, 1].Value = LP.nazwa;
                                    worksheet.Cells[numerWiersza, 2].Value = LP.wartosc;
                                    worksheet.Cells[numerWiersza, 3].Value = LP.stawka;
                                    worksheet.Cells[numerWiersza, 4].Value = prgn.getNumer();
                                    worksheet.Cells[numerWiersza, 5].Value = dd.numerDoby;
                                    worksheet.Cells[numerWiersza, 6].Value = prgn.data;
                                    worksheet.Cells[numerWiersza, 7].Value = prgn.czas;
                                    worksheet.Cells[numerWiersza, 8].Value = dd.numerUnikatowy;
                                    worksheet.Cells[numerWiersza, 9].Value = prgn.kasjer;
                                    numerWiersza++;
                                }
                            }
                            // Reports the day index i after each receipt, as in the
                            // cancelled-lines export.
                            ustawSplash("", i, 0);
                        }
                        setAutoFit(worksheet, 9);
                    }
                    package.Save();
                }
            }
            catch (Exception exc)
            {
                fileFunctions.loguj(exc.ToString());
                bledy += exc.ToString() + "\r\n";
            }
            finally
            {
                Enabled = true;
                this.BringToFront();
                this.Refresh();
                Activate();
                if (splash != null && splash.Created)
                    zamknijSpl();
            }
            if (bledy != "")
            {
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + bledy);
                return;
            }
            info(Lang.Dane_zostaly_zapisane);
        }

        /// <summary>
        /// Exports one day: its goods grid daneTowarow onto a first sheet and its packaging grid
        /// opakowania onto a second one. The guard reads the DaneDoby of listaDob.CurrentRow and
        /// requires its sprzedaz to be set.
        /// </summary>
        private void zapiszXLS1(string komentarz)
        {
            if (listaDob.RowCount == 0 || (((DaneDoby)listaDob.CurrentRow.Cells[7].Value)).sprzedaz==null)
            {
                blad(Lang.Nie_odczytano_danych_dla_tej_doby);
                return;
            }
            int skok = 1;
            t1 = new Thread(pokazSplash);
            string bledy = "";
            string filename = "";
            try
            {
                filename = zapiszPlik(saveFileType.xlsx);
                if (filename == "")
                    return;
                t1.Start();
                Thread.Sleep(300);
                // Progress here runs over the rows of daneTowarow, not over days.
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, daneTowarow.RowCount);
                FileInfo file = new FileInfo(filename);
                using (var package = new ExcelPackage(file))
                {
                    var worksheet = package.Workbook.Worksheets.Add(Lang.Statystyki_doby);
                    package.Workbook.StylesXml.Load(Application.StartupPath + "\\styles.xml");
                    package.Workbook.Properties.Author = "Przykladowa Firma";
                    package.Workbook.Properties.Title = Lang.Analiza_sprzedazy;
                    if (komentarz != "")
                    {
                        worksheet.Cells[1, 1].Value = komentarz;
                        worksheet.Cells[1, 1].Style.WrapText = true;
                        // With a comment in A1 the header moves from row 1 to row 3, leaving row 2
                        // empty. Goods rows start right below the header.
                        skok = 3;
                    }
                    worksheet.Cells[skok, 1].Value = Lang.__Nazwa_towaru.Replace("&", "");
                    worksheet.Cells[skok, 2].Value = Lang.__Stawka_VAT.Replace("&", "");
                    worksheet.Cells[skok, 3].Value = Lang.__Ilosc.Replace("&", "");
                    worksheet.Cells[skok, 4].Value = Lang.Wartosc.Replace("&", "");
                    // The text block shown in column 7 is read from cell 4 of the first selected
                    // listaDob row. It is split on newlines with tabs turned into spaces, and
                    // written from row 2 downward.
                    int iii = listaDob.SelectedRows[0].Index;
                    string rrr = listaDob.Rows[iii].Cells[4].Value.ToString();
                    rrr = rrr.Replace("\t", " ");
                    string[] aaa = rrr.Split('\n');
                    for (int i = 0; i < aaa.Length; i++)
                    {
                        worksheet.Cells[i + 2, 7].Value = aaa[i];
                        worksheet.Cells[i + 2, 7].StyleName = "c7";
                    }
                    worksheet.Column(7).AutoFit();
                    string filtr = opcjeWyboru.Replace('\t', ' ');
                    string[] _tabFiltr = filtr.Split('\n');
                    for (int h = 0; h < _tabFiltr.Length; h++)
                    {
                        // The filter lines continue in column 7 directly under the day's text.
                        // With a 3-line day block they start at row 5, because 0 + 3 + 2 = 5.
                        worksheet.Cells[h + aaa.Length + 2, 7].Value = _tabFiltr[h];
                        worksheet.Cells[h + aaa.Length + 2, 7].StyleName = "c6";
                    }
                    for (int i = 0; i <= daneTowarow.RowCount - 1; i = i + 1)
                    {
                        // Only the first ColumnCount - 2 grid columns are exported, so the last
                        // two columns of daneTowarow never reach the sheet. Rows are striped by
                        // index: even rows get c1 and odd rows c3.
                        ExcelRange rng = worksheet.Cells[i + skok + 1, 1, i + skok + 1, daneTowarow.ColumnCount - 2];
                        rng.StyleName = (i % 2 == 0) ? "c1" : "c3";
                        for (int j = 0; j < daneTowarow.ColumnCount - 2; j++)
                        {
                            DataGridViewCell poz = daneTowarow[j, i];
                            // The first two columns, name and VAT rate, are written as text. Every
                            // later column is parsed by GetDouble with 0 as its second argument
                            // and stored as a number.
                            if (j >= 2)
                            {
                                worksheet.Cells[i + skok + 1, j + 1].Value = GetDouble(poz.Value.ToString(), 0);
                            }
                            else
                            {
                                worksheet.Cells[i + skok + 1, j + 1].Value = poz.Value.ToString();
                            }
                        }
                        ustawSplash("", i, 0);
                    }
                    // Only the four header columns are auto-fitted on this sheet.
                    setAutoFit(worksheet, 4);
                    // The packaging sheet has a fixed five-column header on row 1 and no comment
                    // or filter block. All columns of opakowania are exported.
                    worksheet = package.Workbook.Worksheets.Add(Lang.Opakowania);
                    worksheet.Cells[1, 1].Value = Lang.Nazwa_opakowania.Replace("&", "");
                    worksheet.Cells[1, 2].Value = Lang.Ilosc_sprzedana.Replace("&", "");
                    worksheet.Cells[1, 3].Value = Lang.Wartosc_sprzedazy.Replace("&", "");
                    worksheet.Cells[1, 4].Value = Lang._Ilosc_zwrocona.Replace("&", "");
                    worksheet.Cells[1, 5].Value = Lang._Wartosc_zwrotow.Replace("&", "");
                    for (int i = 0; i <= opakowania.RowCount - 1; i++)
                    {
                        ExcelRange rng = worksheet.Cells[i + 2, 1, i + 2, opakowania.ColumnCount];
                        rng.StyleName = (i % 2 == 0) ? "c1" : "c3";
                        for (int j = 0; j <= opakowania.ColumnCount - 1; j++)
                        {
                            DataGridViewCell poz = opakowania[j, i];
                            // The first two columns are trimmed text and the rest are numbers from
                            // GetDouble.
                            if (j < 2)
                            {
                                worksheet.Cells[i + 2, j + 1].Value = poz.Value.ToString().Trim();
                            }
                            else
                            {
                                worksheet.Cells[i + 2, j + 1].Value = GetDouble(poz.Value.ToString(), 0);
                            }
                        }
                    }
                    setAutoFit(worksheet, 5);
                    package.Save();
                }
            }
            catch (Exception exc)
            {
                fileFunctions.loguj(exc.ToString());
                bledy += exc.ToString() + "\r\n";
            }
            finally
            {
                Enabled = true;
                this.BringToFront();
                this.Refresh();
                Activate();
                if (splash != null && splash.Created)
                    zamknijSpl();
            }
            if (bledy != "")
            {
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + bledy);
                return;
            }
            info(Lang.Dane_zostaly_zapisane);
        }

        /// <summary>
        /// Builds a matrix sheet for the whole sale. Column 1 lists every name in wszystkieNazwy,
        /// sorted, from row 21 down. Each day i then gets three columns, starting at 3 * i + 2,
        /// holding VAT rate, quantity and value for each name. Totals per name, and overall, are
        /// written two to four columns past the last day. The user can stop the export from the
        /// splash, and whatever was written so far is then saved.
        /// </summary>
        private void zapiszXLSW(string komentarz)
        {
            if (listaDob.RowCount == 0)
            {
                blad(Lang.Nie_odczytano_zadnych_danych);
                return;
            }

            t1 = new Thread(pokazSplash);
            string bledy = "";
            ExcelPackage package;
            string filename = "";

            try
            {
                filename = zapiszPlik(saveFileType.xlsx);
                if (filename == "")
                    return;
                t1.Start();
                Thread.Sleep(100);
                // The first progress phase counts names and the second counts days; ustawSplash
                // below resets the range.
                ustawSplash(Lang.Czekaj_eksport_nazw, 0, wszystkieNazwy.Count);
                FileInfo file = new FileInfo(filename);
                using (package = new ExcelPackage(file))
                {
                    var worksheet = package.Workbook.Worksheets.Add(Lang.Dane_calosci_sprzedazy);
                    package.Workbook.StylesXml.Load(Application.StartupPath + "\\styles.xml");
                    package.Workbook.Properties.Author = "Przykladowa Firma";
                    package.Workbook.Properties.Company = "Przykladowa Firma";
                    package.Workbook.Properties.Title = Lang.Analiza_sprzedazy;
                    // Fixed layout: filter text from row 2, day text blocks from row 2, totals on
                    // rows 15 and 16, day titles on row 18, column headers on row 19 and names
                    // from row 21. skok is pre-incremented, which is why the first name lands on
                    // 21.
                    int skok = 20;
                    if (komentarz != "")
                    {
                        worksheet.Cells[1, 1].Value = komentarz;
                        worksheet.Cells[1, 1].Style.WrapText = true;
                    }

                    //Rozmiar tabel skalujemy na podstawie ilości pozycji w całej sprzedaży
                    wszystkieNazwy.Sort();

                    string filtr = opcjeWyboru.Replace('\t', ' ');
                    string[] _tabFiltr = filtr.Split('\n');
                    for (int h = 0; h < _tabFiltr.Length; h++)
                    {
                        worksheet.Cells[h + 2, 1].Value = _tabFiltr[h];
                        worksheet.Cells[h + 2, 1].StyleName = "c6";
                    }

                    int ii = 0;

                    //najpierw wypisujemy wszystkie nazwy
                    foreach (string n in wszystkieNazwy)
                    {
                        worksheet.Cells[++skok, 1].Value = n;
                        ustawSplash("", ii++, 0);
                        // splash.koniec is the cancel flag set from the splash. The interrupt
                        // message goes into bledy, so it is shown through the error path, and what
                        // was written so far is saved.
                        if (splash.koniec)
                        {
                            bledy = Lang.Zapis_zostal_przerwany + "\n";
                            package.Save();
                            break;
                        }
                    }
                    // Running totals per name across all days. Index k belongs to the name on
                    // sheet row k + 21.
                    double[] sprzeda = new double[wszystkieNazwy.Count];
                    double[] wartość = new double[wszystkieNazwy.Count];
                    double sumaNaleznosci = 0;
                    double sumaWartosci = 0;
                    worksheet.Cells[19, 1].Value = Lang.__Nazwa_towaru.Replace("&", "");
                    ustawSplash(Lang.Czekaj_trwa_zapis, 1, listaDob.RowCount);

                    //teraz w każdej kolumnie wypisujemy dane z danej doby
                    for (int i = 0; i < listaDob.RowCount; i++)
                    {
                        DaneDoby dd = ((DaneDoby)listaDob.Rows[i].Cells[7].Value);
                        // Stripes the whole three-column block of day i, rows 18 to Count + 20,
                        // even before the day's data is checked. A day without sales therefore
                        // still shows an empty striped block. For example, day 0 uses columns 2 to
                        // 4 and day 1 uses columns 5 to 7.
                        using (ExcelRange rng = worksheet.Cells[18, 3 * i + 2, wszystkieNazwy.Count + 20, 3 * i + 4])
                        {
                            rng.StyleName = (i % 2 == 0) ? "c1" : "c3";
                        }
                        // Checked once per day, so a cancel stops the export before the next day
                        // is written.
                        if (splash.koniec)
                        {
                            bledy = Lang.Zapis_zostal_przerwany + "\n";
                            package.Save();
                            break;
                        }
                        dane.Clear();
                        this.Update();
                        // Lets the UI thread repaint and handle the splash between days, because
                        // this loop runs on it.
                        Application.DoEvents();
                        if (dd.sprzedaz != null)
                        {
                            // dane is a form-level Hashtable; it is cleared for every day and
                            // replaced with a copy of that day's sprzedaz map, keyed by name.
                            dane = new Hashtable(dd.sprzedaz);
                            // The day title uses cell 0 of the listaDob row and is merged across
                            // the day's three columns on row 18.
                            worksheet.Cells[18, 3 * i + 2].Value = Lang.Raport_dobowy_nr + " " + listaDob.Rows[i].Cells[0].Value.ToString();
                            using (ExcelRange rng = worksheet.Cells[18, 3 * i + 2, 18, 3 * i + 4])
                            {
                                rng.Merge = true;
                            }
                            worksheet.Cells[19, 3 * i + 2].Value = Lang.__Stawka_VAT.Replace("&", "");
                            worksheet.Cells[19, 3 * i + 3].Value = Lang.__Ilosc.Replace("&", "");
                            worksheet.Cells[19, 3 * i + 4].Value = Lang.Wartosc.Replace("&", "");
                            string nazwyS = listaDob.Rows[i].Cells[4].Value.ToString();
                            nazwyS = nazwyS.Replace("\t", " ");
                            char[] t = new char[] { '\n' };
                            string[] sss = nazwyS.Split(t);
                            for (int j = 0; j < sss.Length; j++)
                            {
                                // Each line of the day's text block is merged across its three
                                // columns and styled c7 or c2 by day parity. The block grows
                                // downward from row 2, so a long block or long filter text can
                                // reach rows 15 to 19, which this layout also uses.
                                worksheet.Cells[j + 2, 3 * i + 2].Value = sss[j];
                                using (ExcelRange rng = worksheet.Cells[j + 2, 3 * i + 2, j + 2, 3 * i + 4])
                                {
                                    rng.Merge = true;
                                }
                                if(i%2==0)
                                    worksheet.Cells[j + 2, 3 * i + 2].StyleName = "c7";
                                else
                                    worksheet.Cells[j + 2, 3 * i + 2].StyleName = "c2";
                            }
                            double naleznosc = GetDouble(dd.naleznosc, 0);
                            double sWartosci = GetDouble(dd.sumaWartosci, 0);
                            // The spaces in the format pattern are literal digit-group separators.
                            // A small value leaves leading blanks, which Trim removes, so 1234.5
                            // becomes "1 234" followed by the culture's decimal separator and
                            // "50".
                            worksheet.Cells[sss.Length + 2, 3 * i + 2].Value = Lang.Naleznosc + ": " + string.Format("{0:# ### ### ##0.00}", naleznosc).Trim();
                            worksheet.Cells[sss.Length + 2, 3 * i + 2].StyleName = "c4";
                            worksheet.Cells[sss.Length + 3, 3 * i + 2].Value = Lang._Laczna_suma + ": " + string.Format("{0:# ### ### ##0.00}", sWartosci).Trim();
                            worksheet.Cells[sss.Length + 3, 3 * i + 2].StyleName = "c4";
                            // Overall totals add up only days with sprzedaz set, using each day's
                            // naleznosc and sumaWartosci parsed by GetDouble with 0 as the
                            // default.
                            sumaNaleznosci += naleznosc;
                            sumaWartosci += sWartosci;
                            // skok is reset so the name rows of this day line up with column 1
                            // again, starting at row 21.
                            skok = 20;
                            foreach (string n in wszystkieNazwy)
                            {
                                skok++;
                                // The entry for a name is an object array of VAT rate as a string,
                                // quantity as a double and value as a double. Names missing from
                                // the day, or with an empty array, leave their cells blank and add
                                // nothing to the totals.
                                object[] arr = (object[])dane[n];
                                if (arr != null)
                                    if (arr.Length > 0)
                                    {
                                        worksheet.Cells[skok, 3 * i + 2].Value = (string)arr[0];
                                        worksheet.Cells[skok, 3 * i + 3].Value = (double)arr[1];
                                        worksheet.Cells[skok, 3 * i + 4].Value = (double)arr[2];
                                        // skok - 21 turns the sheet row back into the name's
                                        // index. Row 21 maps to index 0, row 22 to index 1, and so
                                        // on.
                                        sprzeda[skok - 20 - 1] += (double)arr[1];
                                        wartość[skok - 20 - 1] += (double)arr[2];
                                    }

                            }
                            ustawSplash("", i, 0);
                            Application.DoEvents();
                        }
                    }
                    // The totals sit past the last day: with two days the day blocks end at column
                    // 7, quantities go to 3 * 2 + 6 = 12, and values go to 14.
                    using (ExcelRange rng = worksheet.Cells[19, 3 * listaDob.RowCount + 6, wszystkieNazwy.Count + 20, 3 * listaDob.RowCount + 6])
                    {
                        rng.StyleName = "c5";
                    }
                    using (ExcelRange rng = worksheet.Cells[19, 3 * listaDob.RowCount + 8, wszystkieNazwy.Count + 20, 3 * listaDob.RowCount + 8])
                    {
                        rng.StyleName = "c4";
                    }
                    worksheet.Cells[15, 3 * listaDob.RowCount + 6].Value = Lang.Laczna_naleznosc;
                    worksheet.Cells[15, 3 * listaDob.RowCount + 8].Value = sumaNaleznosci;
                    worksheet.Cells[16, 3 * listaDob.RowCount + 6].Value = Lang.Laczna_suma;
                    worksheet.Cells[16, 3 * listaDob.RowCount + 8].Value = sumaWartosci;
                    worksheet.Cells[19, 3 * listaDob.RowCount + 6].Value = Lang.Ilosc_calkowita;
                    worksheet.Cells[19, 3 * listaDob.RowCount + 8].Value = Lang.Wartosc_calkowita;
                    // Rows 21 to Count + 20 receive the summed quantity and value of each name, in
                    // the same sorted order as column 1.
                    for (int i = 21; i < wszystkieNazwy.Count + 20 + 1; i++)
                    {
                        worksheet.Cells[i, 3 * listaDob.RowCount + 6].Value = sprzeda[i - 20 - 1];
                        worksheet.Cells[i, 3 * listaDob.RowCount + 8].Value = wartość[i - 20 - 1];
                    }
                    // Auto-fits every column from 1 up to the value column of the totals, plus one
                    // more.
                    for (int i = 1; i < 3 * listaDob.RowCount + 10; i++)
                    {
                        worksheet.Column(i).AutoFit();
                    }
                    package.Save();
                }
            }
            catch (Exception exc)
            {
                fileFunctions.loguj(exc.ToString());
                // Unlike the other exports, this message is prefixed with the language's error
                // label before the exception text.
                bledy += Lang._Blad + ": " + exc.ToString() + "\r\n";
            }
            finally
            {
                // The splash is closed before the form is brought to front here; the other exports
                // do it the other way round.
                Enabled = true;
                this.Refresh();
                if (splash != null && splash.Created)
                    zamknijSpl();
                this.BringToFront();
                Activate();
            }
            // A cancelled export arrives here with the interrupt message in bledy, so it is
            // reported as an error and not as a successful save.
            if (bledy != "")
            {
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + bledy);
                return;
            }
            info(Lang.Dane_zostaly_zapisane);
        }
    }
}
