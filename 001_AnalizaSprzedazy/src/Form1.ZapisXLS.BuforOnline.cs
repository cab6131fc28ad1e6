/*
 * Exports sales data held by the form to files: four methods write .xlsx workbooks with
 * OfficeOpenXml (EPPlus), and one writes a padded plain-text report. Every export follows the same
 * sequence: check that listaDob and the other sources have data, ask for a file name with
 * zapiszPlik, start the pokazSplash thread, fill the output while ustawSplash reports progress,
 * then re-enable and refocus the form and close the splash in a finally block. Exceptions are
 * logged with fileFunctions.loguj and gathered in t, so the user sees one error box or one success
 * box at the end. The three BufPPOnline methods read the JPK documents for one or more days
 * through a memory-service object that must be started before reading and stopped afterwards.
 * dotxtToolStripMenuItem_Click routes the text-export dialog's choice to the matching writer.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Management;
using System.IO.Compression;
using System.Data.OleDb;
using System.Collections.Generic;
using System.Threading;
using Telnelix;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using ZXing;
using ZXing.Common;
using Barcode;
using System.Management.Automation.Runspaces;
using System.Management.Automation;

namespace AnalizaSprzedazy
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Writes one sheet of time-service entries from listaUslugCzasowychCalosc, then a summary
        /// table of counts per price list taken from obslugaUslugCzasowych. The comment goes in A1
        /// when given, and the opcjeWyboru lines go in column kolumna_pJPK.
        /// </summary>
        private void zapiszXLSUCTotal(string komentarz)
        {
            // Both grids must contain rows; otherwise an error is shown and no file dialog opens.
            if (listaDob.RowCount == 0)
            {
                blad(Lang.Nie_odczytano_zadnych_danych);
                return;
            }
            if ( sprzedazLaczna.RowCount == 0 )
            {
                blad(Lang.Brak_danych_o_sprzedazy);
                return;
            }
            // wiersz is the base row: 1 normally, or 2 when a comment takes row 1. For example,
            // with a comment the header lands on row 5 (2+3) and data starts on row 6.
            int wiersz = 1;

            // The thread is only created here; it is started after a file name has been chosen, so
            // cancelling the dialog never shows the splash.
            t1 = new Thread(new ThreadStart(pokazSplash));
            string t = "";
            string plik = "";

            try
            {
                // An empty name means the dialog was cancelled. The return inside try still runs
                // the finally block, so the form is re-enabled, but neither the success nor the
                // error message is shown.
                plik = zapiszPlik(saveFileType.xlsx);
                if (plik == "")
                    return;
                t1.Start();
                // Waits 300 ms after starting the splash thread, before ustawSplash first sets the
                // text and range (0 to listaDob.RowCount).
                System.Threading.Thread.Sleep(300);
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);

                FileInfo f = new FileInfo(plik);
                using (ExcelPackage excel = new ExcelPackage(f))
                {
                    // Every '&' is stripped from the localized text before it is used as the sheet
                    // name and the workbook title.
                    ExcelWorksheet worksheet = excel.Workbook.Worksheets.Add(Lang.uslugiCzasoweExportTotal.Replace("&", ""));

                    // Loads styles.xml from the application folder into the workbook. This
                    // supplies the named styles c1, c5 and c6 used below.
                    excel.Workbook.StylesXml.Load(Application.StartupPath + "\\styles.xml");

                    excel.Workbook.Properties.Author = "Example Vendor Corp.";
                    excel.Workbook.Properties.Company = "Example Vendor Corp.";
                    excel.Workbook.Properties.Title = Lang.uslugiCzasoweExportTotal.Replace("&", "");
                    // The comment wraps inside A1, and wiersz moves one row down so the rest of
                    // the layout shifts with it.
                    if( komentarz != "" )
                    {
                        worksheet.Cells[1, 1].Value = komentarz;
                        worksheet.Cells[1, 1].Style.WrapText = true;
                        wiersz++;
                    }
                    // The header row sits three rows below the base row, leaving room between the
                    // comment and the table.
                    worksheet.Cells[wiersz + 3, 1].Value = Lang.exportPoczatekUslugiCzasowej;
                    worksheet.Cells[wiersz + 3, 2].Value = Lang.exportKoniecUslugiCzasowej;
                    worksheet.Cells[wiersz + 3, 3].Value = Lang.exportNumerUslugiCzasowej;
                    worksheet.Cells[wiersz + 3, 4].Value = Lang.exportNumerCennikaUslugiCzasowej;
                    worksheet.Cells[wiersz + 3, 5].Value = Lang.exportLinieParagonoweNumerParagonu;
                    worksheet.Cells[wiersz + 3, 6].Value = Lang.exportLinieParagonoweNumerDoby;
                    worksheet.Cells[wiersz + 3, 7].Value = Lang.exportLinieParagonoweData + ", " + Lang.exportLinieParagonoweCzas;
                    worksheet.Cells[wiersz + 3, 8].Value = Lang.exportLinieParagonoweNumerUnikatowy;

                    // Tabs become spaces and each '\n'-separated line of opcjeWyboru fills one
                    // row, starting at row 1 of column kolumna_pJPK in style c6. This block is
                    // independent of the wiersz offset.
                    string replaced = opcjeWyboru.Replace('\t', ' ');
                    string[] txt = replaced.Split('\n');

                    for (int i = 0; i < txt.Length; i++)
                    {
                        worksheet.Cells[i + 1, kolumna_pJPK].Value = txt[i];
                        worksheet.Cells[i + 1, kolumna_pJPK].StyleName = "c6";
                    }

                    worksheet.Column(kolumna_pJPK).Width = 50;

                    // Data rows start right below the header row.
                    int x = wiersz + 4;
                    UslugaCzasowa uslugaCzasowa;
                    // The counters are reset first, then the list is built, then the
                    // per-price-list counts are read, so the summary reflects this export only.
                    obslugaUslugCzasowych.kasujIloscKwitow();

                    List<UslugaCzasowa> listaCalosc = listaUslugCzasowychCalosc();

                    Dictionary<string, daneUslugiCzasowej> iloscKwitow = obslugaUslugCzasowych.getIloscKwitowDlaCennikaCalosc();

                    for ( int i = 0; i < listaCalosc.Count; i++ )
                    {
                        ExcelRange range = worksheet.Cells[x, 1, x, kolumna_pJPK];
                        // Even and odd rows alternate between styles c1 and c5 across columns 1 to
                        // kolumna_pJPK.
                        range.StyleName = (x % 2 == 0) ? "c1" : "c5";

                        uslugaCzasowa = listaCalosc[i];
                        worksheet.Cells[x, 1].Value = uslugaCzasowa.getPoczatekUslugi();
                        worksheet.Cells[x, 2].Value = uslugaCzasowa.getKoniecUslugi();
                        // A numerKwitu of 0 is shown as "-".
                        worksheet.Cells[x, 3].Value = uslugaCzasowa.numerKwitu == 0 ? "-" : uslugaCzasowa.numerKwitu.ToString();
                        // When numerCennika is 0, only the name is shown; otherwise number and
                        // name are combined, e.g. 12 and "A" give "12(A)".
                        worksheet.Cells[x, 4].Value = uslugaCzasowa.numerCennika == 0 ? uslugaCzasowa.nazwaCennika : (uslugaCzasowa.numerCennika.ToString() + "(" + uslugaCzasowa.nazwaCennika + ")");
                        // Any numerParagonu beginning with "0" is shown as "-".
                        worksheet.Cells[x, 5].Value = uslugaCzasowa.numerParagonu.StartsWith("0") ? "-" : uslugaCzasowa.numerParagonu;
                        worksheet.Cells[x, 6].Value = uslugaCzasowa.dataParagonu;
                        worksheet.Cells[x, 7].Value = uslugaCzasowa.anulowana ? Lang.anulowany : "";
                        x += 1;
                        ustawSplash("", i, 0);
                    }

                    // After the loop, x is the first empty row; adding 5 leaves five blank rows
                    // before the summary header.
                    x += 5;
                    worksheet.Cells[x, 1].Value = Lang.exportLinieParagonoweNazwa;
                    worksheet.Cells[x, 2].Value = Lang.exportLinieParagonoweIlość;
                    worksheet.Cells[x, 3].Value = Lang.UslugiCzasowe_wystawionych;
                    worksheet.Cells[x++, 4].Value = Lang.UslugiCzasowe_anulowanych;

                    foreach ( string iloscKwitowKey in iloscKwitow.Keys )
                    {
                        // The empty key is labelled with Lang.Paragonow; every other key is
                        // printed as is.
                        worksheet.Cells[x, 1].Value = iloscKwitowKey.Equals("") ? Lang.Paragonow : iloscKwitowKey;
                        // Column 2 is the total of issued plus cancelled, e.g. 8 issued and 2
                        // cancelled give 10; columns 3 and 4 hold the two parts.
                        worksheet.Cells[x, 2].Value = iloscKwitow[iloscKwitowKey].liczbaWystawionych + iloscKwitow[iloscKwitowKey].liczbaAnulowanych;
                        worksheet.Cells[x, 3].Value = iloscKwitow[iloscKwitowKey].liczbaWystawionych;
                        worksheet.Cells[x++, 4].Value = iloscKwitow[iloscKwitowKey].liczbaAnulowanych;
                    }

                    // Only columns 1 to 7 are auto-fitted; column kolumna_pJPK keeps the width of
                    // 50 set above.
                    setAutoFit(worksheet, 7);

                    excel.Save();
                }
            }
            catch (Exception ex)
            {
                // Any failure, including in the file dialog or in Save, ends up here; the text is
                // kept so it can be shown after cleanup.
                fileFunctions.loguj(ex.ToString());
                t = t + ex.ToString() + "\r\n";
            }
            finally
            {
                // Runs on every path out of try, including the cancel return. zamknijSpl is called
                // only if the splash form exists and was created.
                Enabled = true;
                this.BringToFront();
                this.Refresh();
                Activate();
                if (splash != null)
                    if (splash.Created)
                        zamknijSpl();
            }
            // Shows one aggregated error box or one success box.
            if (t != "")
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + t);
            else
                info(Lang.Dane_zostaly_zapisane);
        }

        /// <summary>
        /// Auto-fits columns 1 to numberOfColumns inclusive; 0 or less does nothing.
        /// </summary>
        private void setAutoFit( ExcelWorksheet worksheet, int numberOfColumns )
        {
            for ( int i = 1; i <= numberOfColumns; i++ )
            {
                worksheet.Column(i).AutoFit();
            }
        }

        /// <summary>
        /// Lists every LiniaPlatnosci of every Paragon for every day in listaDob, one row per line.
        /// With podzialNaMiesiace, a new sheet starts whenever the value derived from koniecDoby
        /// changes.
        /// </summary>
        private void zapiszXLSLiniePlatnosci(string komentarz, bool podzialNaMiesiace)
        {
            if (listaDob.RowCount == 0)
            {
                blad(Lang.Nie_odczytano_zadnych_danych);
                return;
            }
            if ( sprzedazLaczna.RowCount == 0 )
            {
                blad(Lang.Brak_danych_o_sprzedazy);
                return;
            }
            int wiersz = 1;

            t1 = new Thread(new ThreadStart(pokazSplash));
            string t = "";
            string plik = "";

            try
            {
                plik = zapiszPlik(saveFileType.xlsx);
                if (plik == "")
                    return;
                t1.Start();
                System.Threading.Thread.Sleep(300);
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);

                FileInfo f = new FileInfo(plik);
                using (ExcelPackage excel = new ExcelPackage(f))
                {
                    ExcelWorksheet worksheet = excel.Workbook.Worksheets.Add(Lang.linie_platnosci.Replace("&", ""));

                    excel.Workbook.StylesXml.Load(Application.StartupPath + "\\styles.xml");

                    excel.Workbook.Properties.Author = "Example Vendor Corp.";
                    excel.Workbook.Properties.Company = "Example Vendor Corp.";
                    excel.Workbook.Properties.Title = Lang.uslugiCzasoweExportTotal.Replace("&", "");
                    if (komentarz != "")
                    {
                        worksheet.Cells[1, 1].Value = komentarz;
                        worksheet.Cells[1, 1].Style.WrapText = true;
                        wiersz++;
                    }
                    // The first sheet keeps the comment and offset layout; sheets added later put
                    // their header on row 1 and data from row 2.
                    int wierszNaglowek = wiersz + 3;
                    worksheet.Cells[wierszNaglowek, 1].Value = Lang.data.ToUpper();
                    worksheet.Cells[wierszNaglowek, 2].Value = Lang.czas.ToUpper();
                    worksheet.Cells[wierszNaglowek, 3].Value = Lang.kwota.ToUpper();
                    worksheet.Cells[wierszNaglowek, 4].Value = Lang.nazwa.ToUpper();
                    worksheet.Cells[wierszNaglowek, 5].Value = Lang.Numer_paragonu.ToUpper();
                    worksheet.Cells[wierszNaglowek, 6].Value = Lang.kasjer.ToUpper();

                    string replaced = opcjeWyboru.Replace('\t', ' ');
                    string[] txt = replaced.Split('\n');

                    for (int i = 0; i < txt.Length; i++)
                    {
                        worksheet.Cells[i + 1, kolumna_pJPK].Value = txt[i];
                        worksheet.Cells[i + 1, kolumna_pJPK].StyleName = "c6";
                    }

                    // numerDoby holds the key of the current sheet; worksheetNames lists sheet
                    // names already used, so new sheets get distinct names.
                    int x = wiersz + 4;
                    string numerDoby = "";
                    List<string> worksheetNames = new List<string>();

                    for (int i = 0; i < listaDob.RowCount; i++)
                    {
                        DaneDoby daneDoby = (DaneDoby)listaDob.Rows[i].Cells[7].Value;
                        // Without the split, all days go to the single sheet in listaDob order.
                        if (podzialNaMiesiace)
                        {
                            if (numerDoby == "")
                            {
                                // The key is koniecDoby without its first three characters. The
                                // first day only renames the existing sheet to that key.
                                numerDoby = daneDoby.koniecDoby.Substring(3);
                                worksheet.Name = numerDoby;
                                worksheetNames.Add(numerDoby);
                            }
                            else
                            {
                                string currenNumerDoby = daneDoby.koniecDoby.Substring(3);
                                // A key change closes the current sheet (auto-fit) and opens a new
                                // one. Rows of the same key stay together only while consecutive
                                // days share it.
                                if (currenNumerDoby != numerDoby)
                                {
                                    string currentWorksheetName = currenNumerDoby;
                                    int nameCounter = 0;

                                    // EPPlus rejects duplicate sheet names. If key K comes back
                                    // after another key, the new sheet is named "K(1)", then
                                    // "K(2)", and so on.
                                    while (worksheetNames.Contains(currentWorksheetName))
                                    {
                                        currentWorksheetName = currenNumerDoby + "(" + (++nameCounter).ToString() + ")";
                                    }

                                    // The previous sheet is auto-fitted now because worksheet is
                                    // about to point at the new sheet.
                                    setAutoFit(worksheet, 6);

                                    worksheet = excel.Workbook.Worksheets.Add(currentWorksheetName);

                                    worksheet.Cells[1, 1].Value = Lang.data.ToUpper();
                                    worksheet.Cells[1, 2].Value = Lang.czas.ToUpper();
                                    worksheet.Cells[1, 3].Value = Lang.kwota.ToUpper();
                                    worksheet.Cells[1, 4].Value = Lang.nazwa.ToUpper();
                                    worksheet.Cells[1, 5].Value = Lang.Numer_paragonu.ToUpper();
                                    worksheet.Cells[1, 6].Value = Lang.kasjer.ToUpper();

                                    numerDoby = currenNumerDoby;
                                    worksheetNames.Add(currentWorksheetName);

                                    // Data on the new sheet starts under its row-1 header, which
                                    // also restarts the c1/c5 alternation from an even row.
                                    x = 2;
                                }
                            }
                        }


                        // Each payment line is written, even for a Paragon with several lines.
                        // Days with no Paragon or no lines add no rows, but still advance the
                        // progress bar.
                        foreach (Paragon paragon in daneDoby.listaParagonow)
                        {
                            foreach (LiniaPlatnosci liniaPlatnosci in paragon.listaPlatnosci)
                            {
                                ExcelRange range = worksheet.Cells[x, 1, x, 6];
                                range.StyleName = (x % 2 == 0) ? "c1" : "c5";

                                worksheet.Cells[x, 1].Value = liniaPlatnosci.data;
                                worksheet.Cells[x, 2].Value = liniaPlatnosci.czas;
                                // The amount goes in as a number from getKwotaDouble, so it can be
                                // summed in Excel.
                                worksheet.Cells[x, 3].Value = liniaPlatnosci.getKwotaDouble();
                                worksheet.Cells[x, 4].Value = liniaPlatnosci.nazwa;
                                // numerDoby is left-padded with zeros to four characters, e.g.
                                // "12" becomes "0012". The 0000 format pads numerParagonu likewise
                                // when it is numeric, e.g. 7 gives "0007/0012".
                                worksheet.Cells[x, 5].Value = string.Format("{0:0000}/{1}", paragon.numerParagonu, daneDoby.numerDoby.PadLeft(4,'0'));
                                worksheet.Cells[x, 6].Value = paragon.kasjer;
                                x++;
                            }
                        }
                        ustawSplash("", i, 0);
                    }
                    // Auto-fits the last sheet in use; earlier sheets were fitted when they were
                    // closed.
                    setAutoFit(worksheet, 6);
                    excel.Save();
                }
            }
            catch (Exception ex)
            {
                fileFunctions.loguj(ex.ToString());
                t = t + ex.ToString() + "\r\n";
            }
            finally
            {
                Enabled = true;
                this.BringToFront();
                this.Refresh();
                Activate();
                if (splash != null)
                    if (splash.Created)
                        zamknijSpl();
            }
            if (t != "")
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + t);
            else
                info(Lang.Dane_zostaly_zapisane);
        }

        /// <summary>
        /// Dumps, for the currently selected day only, every JPK document between that row's pJPK
        /// and kJPK values. Each one goes through memoryViewer.pozycjaBuforaParagonowego with
        /// numerMetody, one tab-split row per line.
        /// </summary>
        private void zapiszXLSBufPPOnline(string komentarz, int numerMetody)
        {
            // A null service ends the export before any check or dialog; anything shown to the
            // user in that case comes from sprawdzMemService.
            Telnelix.MemSerivice ms = sprawdzMemService(daneZKasyWirtualnej);
            if ( ms == null )
            {
                return;
            }
            if (listaDob.RowCount == 0)
            {
                blad(Lang.Nie_odczytano_zadnych_danych);
                return;
            }
            int wiersz = 1;

            t1 = new Thread(new ThreadStart(pokazSplash));
            string t = "";
            string plik = "";

            try
            {
                plik = zapiszPlik(saveFileType.xlsx);
                if (plik == "")
                    return;
                t1.Start();
                System.Threading.Thread.Sleep(300);

                FileInfo f = new FileInfo(plik);
                using (ExcelPackage excel = new ExcelPackage(f))
                {
                    ExcelWorksheet worksheet = excel.Workbook.Worksheets.Add(Lang.buforPozycjiParagonowychOnline.Replace("&", ""));

                    excel.Workbook.StylesXml.Load(Application.StartupPath + "\\styles.xml");

                    excel.Workbook.Properties.Author = "Example Vendor Corp.";
                    excel.Workbook.Properties.Company = "Example Vendor Corp.";
                    excel.Workbook.Properties.Title = Lang.buforPozycjiParagonowychOnline.Replace("&", "");
                    if (komentarz != "")
                    {
                        worksheet.Cells[1, 1].Value = komentarz;
                        worksheet.Cells[1, 1].Style.WrapText = true;
                        wiersz++;
                    }
                    string replaced = opcjeWyboru.Replace('\t', ' ');
                    string[] txt = replaced.Split('\n');

                    for (int i = 0; i < txt.Length; i++)
                    {
                        // The option lines go three columns to the right of kolumna_pJPK, so they
                        // sit beside the tab-split data.
                        worksheet.Cells[i + 1, kolumna_pJPK+3].Value = txt[i];
                        worksheet.Cells[i + 1, kolumna_pJPK+3].StyleName = "c6";
                    }

                    worksheet.Column(kolumna_pJPK+3).Width = 50;

                    // Data starts seven rows below the base row.
                    int x = wiersz + 7;
                    // The inner try/finally stops the service even when opening, reading or
                    // parsing fails; the exception still reaches the outer catch.
                    try
                    {
                        ms.Start();
                        int naszWsp = 1;

                        // Cell 3 of the row names what serviceOpenPMFile opens. The file must be
                        // open before GetJpkDocument is called.
                        serviceOpenPMFile(ms, listaDob.CurrentRow.Cells[3].Value.ToString());
                        // The range bounds are parsed with int.Parse, so a non-numeric cell throws
                        // and the export ends in the error box.
                        int pJPK = int.Parse(listaDob.CurrentRow.Cells[kolumna_pJPK].Value.ToString());
                        int kJPK = int.Parse(listaDob.CurrentRow.Cells[kolumna_kJPK].Value.ToString());

                        // The progress range is the number of JPK steps; it is updated per object
                        // with j - pJPK.
                        ustawSplash(Lang.Czekaj_trwa_zapis, 0, kJPK - pJPK);
                        for (int j = pJPK; j <= kJPK; j++)
                        {
                            // Checked once per JPK document. Once splash.koniec is set, the loop
                            // stops, and the rows already written are still auto-fitted and saved.
                            if ( splash.koniec )
                                break;
                            List<Telnelix.Object> jpkDocument = ms.GetJpkDocument(j);
                            foreach (Telnelix.Object pmObject in jpkDocument)
                            {
                                // A null result skips the object without using a row.
                                string lineData = memoryViewer.pozycjaBuforaParagonowego(pmObject, numerMetody);
                                if (lineData != null)
                                {
                                    // Each tab-separated field goes into its own column starting
                                    // at column 1.
                                    string[] wart = lineData.Split('\t');
                                    // naszWsp keeps the widest row seen, at least 1, so the
                                    // auto-fit covers every column that got data.
                                    if (naszWsp < wart.Length)
                                        naszWsp = wart.Length;
                                    for (int i = 0; i < wart.Length; i++)
                                        worksheet.Cells[x, i + 1].Value = wart[i];
                                    x += 1;
                                }
                                ustawSplash("", j - pJPK, 0);
                            }
                        }
                        
                        // Reached only when the loop finishes or breaks normally; after an
                        // exception only ms.Stop runs.
                        serviceClosePMFile(ms);
                        for (int i = 1; i <= naszWsp; i++)
                            worksheet.Column(i).AutoFit(); 
                    }
                    finally
                    { 
                        ms.Stop();
                    }
                    // Saves after the service is stopped, so an early break still produces a file.
                    excel.Save();
                }
            }
            catch (Exception ex)
            {
                fileFunctions.loguj(ex.ToString());
                t = t + ex.ToString() + "\r\n";
            }
            finally
            {
                Enabled = true;
                this.BringToFront();
                this.Refresh();
                Activate();
                if (splash != null)
                    if (splash.Created)
                        zamknijSpl();
            }
            if (t != "")
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + t);
            else
                info(Lang.Dane_zostaly_zapisane);
        }

        /// <summary>
        /// Same dump as zapiszXLSBufPPOnline, but for every day in listaDob in order, continuing on
        /// one sheet without separators. The progress bar counts days instead of JPK documents.
        /// </summary>
        private void zapiszXLSBufPPOnlineLacznie(string komentarz, int numerMetody)
        {
            Telnelix.MemSerivice ms = sprawdzMemService(daneZKasyWirtualnej);
            if (ms == null)
            {
                return;
            }
            if (listaDob.RowCount == 0)
            {
                blad(Lang.Nie_odczytano_zadnych_danych);
                return;
            }
            int wiersz = 1;

            t1 = new Thread(new ThreadStart(pokazSplash));
            string t = "";
            string plik = "";

            try
            {
                plik = zapiszPlik(saveFileType.xlsx);
                if (plik == "")
                    return;
                t1.Start();
                System.Threading.Thread.Sleep(300);
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);
                FileInfo f = new FileInfo(plik);
                using (ExcelPackage excel = new ExcelPackage(f))
                {
                    ExcelWorksheet worksheet = excel.Workbook.Worksheets.Add(Lang.buforPozycjiParagonowychOnline.Replace("&", ""));

                    excel.Workbook.StylesXml.Load(Application.StartupPath + "\\styles.xml");

                    excel.Workbook.Properties.Author = "Example Vendor Corp.";
                    excel.Workbook.Properties.Company = "Example Vendor Corp.";
                    excel.Workbook.Properties.Title = Lang.buforPozycjiParagonowychOnline.Replace("&", "");
                    if (komentarz != "")
                    {
                        worksheet.Cells[1, 1].Value = komentarz;
                        worksheet.Cells[1, 1].Style.WrapText = true;
                        wiersz++;
                    }
                    string replaced = opcjeWyboru.Replace('\t', ' ');
                    string[] txt = replaced.Split('\n');

                    for (int i = 0; i < txt.Length; i++)
                    {
                        worksheet.Cells[i + 1, kolumna_pJPK + 3].Value = txt[i];
                        worksheet.Cells[i + 1, kolumna_pJPK + 3].StyleName = "c6";
                    }

                    worksheet.Column(kolumna_pJPK + 3).Width = 50;

                    int x = wiersz + 7;
                    try
                    {
                        ms.Start();
                        int naszWsp = 1;
                        ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);

                        // Cancellation is checked once per day, so the current day always finishes
                        // before the loop stops.
                        for (int i = 0; i < listaDob.RowCount; i++)
                        {
                            if (splash.koniec)
                                break;
                            // Each day has its own file, opened here and closed after that day's
                            // documents, before the next one is opened.
                            serviceOpenPMFile(ms, listaDob.Rows[i].Cells[3].Value.ToString());
                            int pJPK = int.Parse(listaDob.Rows[i].Cells[kolumna_pJPK].Value.ToString());
                            int kJPK = int.Parse(listaDob.Rows[i].Cells[kolumna_kJPK].Value.ToString());

                            for (int j = pJPK; j <= kJPK; j++)
                            {
                                List<Telnelix.Object> jpkDocument = ms.GetJpkDocument(j);
                                foreach (Telnelix.Object pmObject in jpkDocument)
                                {
                                    string lineData = memoryViewer.pozycjaBuforaParagonowego(pmObject, numerMetody);
                                    if (lineData != null)
                                    {
                                        string[] wart = lineData.Split('\t');
                                        if (naszWsp < wart.Length)
                                            naszWsp = wart.Length;
                                        for (int k = 0; k < wart.Length; k++)
                                            worksheet.Cells[x, k + 1].Value = wart[k];
                                        x += 1;
                                    }
                                }
                            }
                            // Progress advances by one step per finished day.
                            ustawSplash("", i, 0);
                            serviceClosePMFile(ms);
                        }

                        for (int i = 1; i <= naszWsp; i++)
                            worksheet.Column(i).AutoFit();
                    }
                    finally
                    {
                        ms.Stop();
                    }
                    excel.Save();
                }
            }
            catch (Exception ex)
            {
                fileFunctions.loguj(ex.ToString());
                t = t + ex.ToString() + "\r\n";
            }
            finally
            {
                Enabled = true;
                this.BringToFront();
                this.Refresh();
                Activate();
                if (splash != null)
                    if (splash.Created)
                        zamknijSpl();
            }
            if (t != "")
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + t);
            else
                info(Lang.Dane_zostaly_zapisane);
        }
        /// <summary>
        /// Same as zapiszXLSBufPPOnlineLacznie, but each day's rows come after a title row built
        /// from cells 1 and 0 of its listaDob row.
        /// </summary>
        private void zapiszXLSBufPPOnlineDzienPoDniu(string komentarz, int numerMetody)
        {
            Telnelix.MemSerivice ms = sprawdzMemService(daneZKasyWirtualnej);
            if (ms == null)
            {
                return;
            }
            if (listaDob.RowCount == 0)
            {
                blad(Lang.Nie_odczytano_zadnych_danych);
                return;
            }
            int wiersz = 1;

            t1 = new Thread(new ThreadStart(pokazSplash));
            string t = "";
            string plik = "";

            try
            {
                plik = zapiszPlik(saveFileType.xlsx);
                if (plik == "")
                    return;
                t1.Start();
                System.Threading.Thread.Sleep(300);
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);
                FileInfo f = new FileInfo(plik);
                using (ExcelPackage excel = new ExcelPackage(f))
                {
                    ExcelWorksheet worksheet = excel.Workbook.Worksheets.Add(Lang.buforPozycjiParagonowychOnline.Replace("&", ""));

                    excel.Workbook.StylesXml.Load(Application.StartupPath + "\\styles.xml");

                    excel.Workbook.Properties.Author = "Example Vendor Corp.";
                    excel.Workbook.Properties.Company = "Example Vendor Corp.";
                    excel.Workbook.Properties.Title = Lang.buforPozycjiParagonowychOnline.Replace("&", "");
                    if (komentarz != "")
                    {
                        worksheet.Cells[1, 1].Value = komentarz;
                        worksheet.Cells[1, 1].Style.WrapText = true;
                        wiersz++;
                    }
                    string replaced = opcjeWyboru.Replace('\t', ' ');
                    string[] txt = replaced.Split('\n');

                    for (int i = 0; i < txt.Length; i++)
                    {
                        worksheet.Cells[i + 1, kolumna_pJPK + 3].Value = txt[i];
                        worksheet.Cells[i + 1, kolumna_pJPK + 3].StyleName = "c6";
                    }

                    worksheet.Column(kolumna_pJPK + 3).Width = 50;

                    int x = wiersz + 7;
                    try
                    {
                        ms.Start();
                        int naszWsp = 1;
                        ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);

                        for (int i = 0; i < listaDob.RowCount; i++)
                        {
                            if (splash.koniec)
                                break;
                            // Two rows are skipped before the title. From a start of x = 8, the
                            // title goes on row 10, row 11 stays blank and data begins on row 12.
                            x += 2;
                            // Cell 1 goes in column 1 and cell 0 in column 2; ToString throws if
                            // either cell is null, which ends in the error box.
                            worksheet.Cells[x, 1].Value = listaDob.Rows[i].Cells[1].Value.ToString();
                            worksheet.Cells[x, 2].Value = listaDob.Rows[i].Cells[0].Value.ToString();
                            // Leaves one blank row between the title and the day's data.
                            x += 2;
                            serviceOpenPMFile(ms, listaDob.Rows[i].Cells[3].Value.ToString());
                            int pJPK = int.Parse(listaDob.Rows[i].Cells[kolumna_pJPK].Value.ToString());
                            int kJPK = int.Parse(listaDob.Rows[i].Cells[kolumna_kJPK].Value.ToString());

                            for (int j = pJPK; j <= kJPK; j++)
                            {
                                List<Telnelix.Object> jpkDocument = ms.GetJpkDocument(j);
                                foreach (Telnelix.Object pmObject in jpkDocument)
                                {
                                    string lineData = memoryViewer.pozycjaBuforaParagonowego(pmObject, numerMetody);
                                    if (lineData != null)
                                    {
                                        string[] wart = lineData.Split('\t');
                                        if (naszWsp < wart.Length)
                                            naszWsp = wart.Length;
                                        for (int k = 0; k < wart.Length; k++)
                                            worksheet.Cells[x, k + 1].Value = wart[k];
                                        x += 1;
                                    }
                                }
                            }
                            ustawSplash("", i, 0);
                            serviceClosePMFile(ms);
                        }

                        for (int i = 1; i <= naszWsp; i++)
                            worksheet.Column(i).AutoFit();
                    }
                    finally
                    {
                        ms.Stop();
                    }
                    excel.Save();
                }
            }
            catch (Exception ex)
            {
                fileFunctions.loguj(ex.ToString());
                t = t + ex.ToString() + "\r\n";
            }
            finally
            {
                Enabled = true;
                this.BringToFront();
                this.Refresh();
                Activate();
                if (splash != null)
                    if (splash.Created)
                        zamknijSpl();
            }
            if (t != "")
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + t);
            else
                info(Lang.Dane_zostaly_zapisane);
        }

        /// <summary>
        /// Handler for the text-export menu item. When vuoleBR is set, it only calls mostraBR;
        /// otherwise it asks which report to write and dispatches on the choice.
        /// </summary>
        private void dotxtToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (vuoleBR)
                mostraBR();
            else
            {
                // Does nothing while the export menu item is disabled.
                if (eksportujToolStripMenuItem.Enabled == false)
                    return;
                // The dialog is given the txt type and returns the choice in wybor, plus komentarz
                // and numerMetodyBuforaOnline.
                pytanieXLS p = new pytanieXLS(saveFileType.txt);
                p.ShowDialog(this);
                // -1 means the dialog was closed without a choice.
                if (p.wybor == -1)
                    return;
                // Matching is by value, not by case order. Values 13 to 15 also pass
                // numerMetodyBuforaOnline, and any value without a case does nothing.
                switch (p.wybor)
                {
                    case 0: zapiszTXT1(p.komentarz); break;
                    case 1: zapiszTXTW(p.komentarz); break;
                    case 3: zapiszTXTZO(p.komentarz); break;
                    case 2: zapiszTXTLS(p.komentarz); break;
                    case 4: zapisTXTOp(p.komentarz); break;
                    case 5: zapisTXTLP1(p.komentarz); break;
                    case 6: zapisTXTLPDpD(p.komentarz); break;
                    case 7: zapisTXTLPTotal(p.komentarz); break;
                    case 8: zapisTXTUC1(p.komentarz); break;
                    case 9: zapisTXTUCDpD(p.komentarz); break;
                    case 10: zapisTXTUCTotal(p.komentarz); break;
                    case 12: zapisTXTZaliczki(p.komentarz); break;
                    case 11: zapiszTXTLiniePlatnosci(p.komentarz); break;
                    case 13: zapiszTXTBufPPOnline(p.komentarz, p.numerMetodyBuforaOnline); break;
                    case 14: zapiszTXTBufPPOnlineLacznie(p.komentarz, p.numerMetodyBuforaOnline); break;
                    case 15: zapiszTXTPPOnlineDzienPoDniu(p.komentarz, p.numerMetodyBuforaOnline); break;
                    case 17: zapisTXTAnulDpD(p.komentarz); break;
                    case 16: zapisTXTAnulTotal(p.komentarz); break;
                    case 18: zapisTXTAnul1(p.komentarz); break;
                }
            }
        }

        /// <summary>
        /// Writes a text report for the currently selected day, listing every receipt line whose
        /// ilosc is not greater than zero. The file is written only when at least one such line
        /// exists.
        /// </summary>
        private void zapisTXTAnul1(string komentarz)
        {
            t1 = new Thread(new ThreadStart(pokazSplash));
            string t = "";
            bool wszystko = false;
            string plik = "";
            try
            {
                plik = zapiszPlik(saveFileType.txt);
                if (plik == "")
                    return;
                // The day is read from cell 7 of the selected row after the file name is chosen;
                // with no row selected, this throws and the error box is shown.
                DaneDoby daneDoby = (DaneDoby)listaDob.CurrentRow.Cells[7].Value;
                t1.Start();
                System.Threading.Thread.Sleep(100);
                // Line breaks in the comment become "\r\n", and a blank line follows a non-empty
                // comment.
                string opis = komentarz.Replace("\n", "\r\n");
                if (komentarz != "")
                {
                    opis += "\r\n\r\n";
                }
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, daneDoby.listaParagonow.Count);
                // Each option line is split on a tab: the first part is padded to 25 characters
                // and the second appended, so "A\tB" becomes A, 24 spaces, B. Any further parts
                // are dropped.
                string[] linieOpcji = opcjeWyboru.Split('\n');
                foreach (string x in linieOpcji)
                {
                    string[] w = x.Split('\t');
                    // PadRight never truncates, so a first part longer than 25 characters pushes
                    // the value further right.
                    opis += w[0].PadRight(25);
                    if (w.Length > 1)
                        opis += w[1];
                    opis += "\r\n";
                }
                // The day number, end and unique number each follow a label padded to 20
                // characters.
                opis += Lang.exportLinieParagonoweNumerDoby.PadRight(20) + daneDoby.numerDoby + "\r\n";
                opis += Lang.exportLinieParagonoweData.PadRight(20) + daneDoby.koniecDoby + "\r\n";
                opis += Lang.exportLinieParagonoweNumerUnikatowy.PadRight(20) + daneDoby.numerUnikatowy + "\r\n\r\n";
                // Column header of fixed-width fields separated by '|'; the row format below uses
                // the same widths (40, 10, 10, 12, 8, 15, 10, 10, 10).
                opis += "\r\n" + Lang.exportLinieParagonoweNazwa.PadRight(40) + "|" + Lang.exportLinieParagonoweIlość.PadRight(10) + "|" + Lang.exportLinieParagonoweCena.PadRight(10) + "|" + Lang.exportLinieParagonoweWartość.PadRight(12) + "|" + Lang.exportLinieParagonoweStawka.PadRight(8) + "|" + Lang.exportLinieParagonoweNumerParagonu.PadRight(15) + "|" + Lang.exportLinieParagonoweNumerDoby.PadRight(10) + "|" + Lang.exportLinieParagonoweData.PadRight(10) + "|" + Lang.exportLinieParagonoweCzas.PadRight(10) + Lang.kasjer.PadLeft(10) + "\r\n";
                for (int j = 0; j < daneDoby.listaParagonow.Count; j++)
                {
                    Paragon p = daneDoby.listaParagonow[j];
                    for (int i = 0; i < p.listaPozycji.Count; i++)
                    {
                        LiniaParagonowa l = p.listaPozycji[i];
                        // Includes lines with zero or negative ilosc, and sets wszystko as soon as
                        // one is found.
                        if ( !(l.ilosc > 0) )
                        {
                            wszystko = true;
                            opis += l.nazwa.PadRight(40) + "|" + l.ilosc.ToString().PadLeft(10) + "|" + l.cena.ToString().PadLeft(10) + "|" + l.wartosc.ToString().PadLeft(12) + "|" + l.stawka.PadLeft(8) + "|" + p.getNumer().PadLeft(15) + "|" + daneDoby.numerDoby.PadLeft(10) + "|" + p.data.PadLeft(10) + "|" + p.czas.PadLeft(10) + "|" + p.kasjer.PadLeft(10) + "\r\n";
                        }
                    }
                    ustawSplash("", j, 0);
                }

                // Without a matching line, no file is written at all and the method ends with the
                // "nothing found" message instead of "saved".
                if ( wszystko )
                {
                    // Encoding.Default writes with the system's default code page; the file is
                    // overwritten because append is false.
                    StreamWriter sw = new StreamWriter(plik, false, Encoding.Default);
                    sw.Write(opis);
                    sw.Flush();
                    sw.Close();
                }
                
            }
            catch (Exception ex)
            {
                fileFunctions.loguj(ex.ToString());
                t = t + ex.ToString() + "\r\n";
            }
            finally
            {
                Enabled = true;
                this.BringToFront();
                this.Refresh();
                Activate();
                if (splash != null)
                    if (splash.Created)
                        zamknijSpl();
            }
            if (t != "")
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + t);
            else
            {
                // With no errors, the message depends on whether any line matched.
                if (wszystko)
                    info(Lang.Dane_zostaly_zapisane);
                else
                    info(Lang.Nie_znaleziono_pozycji_spelniajacych_podane_wymagania);
            }
        }
    }
}
