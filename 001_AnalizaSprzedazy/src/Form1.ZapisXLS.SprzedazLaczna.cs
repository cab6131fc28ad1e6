/*
 * Exports sales data shown on the form into .xlsx workbooks with EPPlus, one method per report:
 * package sales and returns per daily report, combined period sales with one extra sheet per card
 * label, combined package totals, and the receipt lines of the selected day. Each method first
 * refuses to run when listaDob (and, for the last three, also sprzedazLaczna) has no rows. It then
 * asks for a target file through zapiszPlik, starts the splash thread t1 and advances it with
 * ustawSplash while rows are written. Every workbook loads styles.xml from the application folder,
 * which supplies the named styles used for banding and totals. An optional komentarz goes into A1
 * and pushes the header rows down by one. Exceptions are logged and collected in content, and the
 * finally block re-enables the form and closes the splash before a single error or success message
 * is shown.
 */
using System;
using System.IO;

using System.Threading;
using System.Management;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Collections;
using System.Timers;
using System.Resources;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Windows.Forms.DataVisualization.Charting;
using OfficeOpenXml;
using OfficeOpenXml.Drawing;
using OfficeOpenXml.Drawing.Chart;
using OfficeOpenXml.Style;
using ZXing;
using ZXing.Common;
using ZXing.PDF417.Internal;


namespace AnalizaSprzedazy
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        #region XLS_PDF ZAPIS

        /// <summary>
        /// Writes one worksheet in which each package is a row and each daily report in listaDob
        /// takes four columns: sold quantity, sold value, returned quantity and returned value.
        /// Four total columns follow the last day. The whole layout is anchored at i: column
        /// captions on row i+1, day titles on row i+2 and package rows from i+3. With no comment i
        /// is 8, so the first package sits on row 11.
        /// </summary>
        void zapiszZO(string komentarz) // zapisuje opakowania z uwzględnieniem zwrotów do excela
        {
            // An empty day list ends the export before any file dialog or splash thread is
            // created.
            if (listaDob.RowCount == 0)
            {
                
                blad(Lang.Nie_odczytano_zadnych_danych);
                return;
            }

            // Base row of the table; every other row in this method is computed from it, so
            // changing it moves the whole grid.
            int i = 8;



            // The thread is created here but only started once a file name is known, so a
            // cancelled dialog leaves it unstarted.
            t1 = new Thread(new ThreadStart(pokazSplash));
            string content = "";

            ExcelPackage excel;
            string filename = "";

            try
            {
                // An empty name means the dialog was cancelled. Returning from inside try still
                // runs the finally block, which re-enables the form, but it skips the closing
                // message.
                filename = zapiszPlik(saveFileType.xlsx);
                if (filename == "")
                {
                    return;
                }

                t1.Start();
                // Short pause so the splash thread has started before ustawSplash sets its text
                // and its range, here one step per daily report.
                System.Threading.Thread.Sleep(100);
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);
                FileInfo excelFile = new FileInfo(filename);
                using (excel = new ExcelPackage(excelFile))
                {

                    ExcelWorksheet ws = excel.Workbook.Worksheets.Add(Lang.Zwroty_opakowan);
                    // Loading styles.xml brings in the named styles assigned through StyleName
                    // below (c1, c3, c4, c5, c6).
                    excel.Workbook.StylesXml.Load(Application.StartupPath + @"\styles.xml");

                    excel.Workbook.Properties.Author = "Example Company S.A.";
                    excel.Workbook.Properties.Company = "Example Company S.A.";
                    excel.Workbook.Properties.Title = Lang.Analiza_sprzedazy;

                   

                    // Sorting fixes the package order in place. Both the name column and the
                    // per-day rows walk this same list, so row n of the table always belongs to
                    // slot n of the sum arrays.
                    wszystkieOpakowania.Sort();

                    if (komentarz != "")
                    {
                        ws.Cells[1, 1].Value = komentarz;
                        ws.Cells[1, 1].Style.WrapText = true;
                        i++; //komentarz jest dodawany z przesunięciem o jeden wiersz
                    }

                    // iter is a moving row cursor; it is reset to i+2 at the start of each day
                    // that has return data.
                    int iter = i;

                    // Lista aktywnych opcji wyboru danych
                    string opcjeWyboru2 = opcjeWyboru.Replace((char)9, ' ');
                    // Tabs become spaces, and the text is split on line feeds with one option per
                    // row. Rows start at i-6, which is row 2, or row 3 when a comment occupies A1,
                    // so the list sits above the caption row i+1.
                    string[] podzielone = opcjeWyboru2.Split((char)10);
                    for (int j = 0; j < podzielone.Length; j++)
                    {
                        ws.Cells[iter + j - 6, 1].Value = podzielone[j];
                        ws.Cells[iter + j - 6, 1].StyleName = "c6";

                    }

                    // Package names go into column A from row i+3 downwards; iter moves past them
                    // and is reset before it is used again.
                    foreach (string opakowanie in wszystkieOpakowania) //nazwy opakowań - wiersze
                    {
                        ws.Cells[3 + iter++, 1].Value = opakowanie;
                    }
                    
                    double[] iloscSuma;
                    double[] wartoscSuma;
                    double[] zwrotyIlosciowoSuma;
                    double[] zwrotyWartoscioweSuma;
                    // One accumulator slot per package, indexed in the same sorted order as the
                    // rows.
                    iloscSuma = new double[wszystkieOpakowania.Count];
                    wartoscSuma = new double[wszystkieOpakowania.Count];
                    zwrotyIlosciowoSuma = new double[wszystkieOpakowania.Count];
                    zwrotyWartoscioweSuma = new double[wszystkieOpakowania.Count];

                    // The column A header shares row i+1 with the per-day captions.
                    ws.Cells[i + 1, 1].Value = Lang.Nazwa_opakowania;

                    // The column block for day k starts at 4k+2: day 0 uses B to E, day 1 uses F
                    // to I, and so on. A day's columns are fixed by its grid position even when it
                    // has no return data.
                    for (int k = 0; k <= listaDob.RowCount - 1; k++)
                    {
                        // Column 7 of the day grid carries the DaneDoby object behind each listed
                        // report.
                        DaneDoby daneDoby = (DaneDoby)listaDob.Rows[k].Cells[7].Value;
                        // When the splash reports cancellation, the partial sheet is saved and the
                        // loop stops. The totals below are still written from the days processed
                        // so far and saved again. The cancellation note in content turns the final
                        // message into the error dialog.
                        if (splash.koniec)
                        {
                            content += Lang.Zapis_zostal_przerwany +"\n";
                            excel.Save();
                            break;
                        }

                        // Both shared collections are cleared for each day, so nothing carries
                        // over from the previous day.
                        linieOpakowan.Clear();
                        daneOpakowan.Clear();
                        // Days whose zwroty is null are skipped entirely, so their four columns
                        // get no title, captions, values or banding.
                        if (daneDoby.zwroty != null)
                        {
                            // Works on a copy of the day's return table; the lookups below are by
                            // package name.
                            daneOpakowan = new Hashtable(daneDoby.zwroty);

                            // iter = i+2 is the day title row, and the four captions go one row
                            // above it, on row i+1.
                            iter = i + 2;
                            // dzienne dane
                            ws.Cells[iter, 4 * k + 2].Value = Lang.___Raport_dobowy + " " + listaDob.Rows[k].Cells[0].Value.ToString() + " (" + listaDob.Rows[k].Cells[1].Value.ToString() + ")";
                            // Merging the four cells lets the title, built from the grid's first
                            // two columns, span the whole day block.
                            using (ExcelRange rang = ws.Cells[iter, 4 * k + 2, iter, 4 * k + 5])
                            {
                                rang.Merge = true; //scalanie komórek nad którymi wyświetlana jest suma dobowa
                            }
                            ExcelRange range4 = ws.Cells[iter - 1, 4 * k + 2, iter, 4 * k + 5];
                            // Even and odd days alternate between styles c1 and c3 so that
                            // neighbouring day blocks can be told apart. The same parity rule is
                            // applied to each package row below.
                            if (k % 2 == 0)
                            {
                                range4.StyleName = "c1";
                            }
                            else
                            {
                                range4.StyleName = "c3";
                            }
                            // Replace strips the '&' characters from the localized captions.
                            ws.Cells[iter - 1, 4 * k + 2].Value = Lang.Ilosc_sprzedana.Replace("&", "");
                            ws.Cells[iter - 1, 4 * k + 3].Value = Lang.Wartosc_sprzedazy.Replace("&", "");
                            ws.Cells[iter - 1, 4 * k + 4].Value = Lang._Ilosc_zwrocona.Replace("&", "");
                            ws.Cells[iter - 1, 4 * k + 5].Value = Lang._Wartosc_zwrotow.Replace("&", "");
                            ws.Column(4 * k + 2).AutoFit();
                            ws.Column(4 * k + 3).AutoFit();
                            ws.Column(4 * k + 4).AutoFit();
                            ws.Column(4 * k + 5).AutoFit();
                            // iter is incremented first, so the first package lands on row i+3,
                            // matching the name column written earlier.
                            foreach (string opakowanie in wszystkieOpakowania) //nazwy opakowań - wiersze
                            {
                                iter++;
                                ExcelRange range2 = ws.Cells[iter, 4 * k + 2, iter, 4 * k + 5];
                                if (k % 2 == 0)
                                {
                                    range2.StyleName = "c1";
                                }
                                else
                                {
                                    range2.StyleName = "c3";
                                }
                                // Each entry is read as an object array of four doubles: sold
                                // quantity, sold value, returned quantity and returned value. A
                                // package missing from this day leaves its cells empty but banded,
                                // and adds nothing to the sums.
                                object[] ab2 = (object[])daneOpakowan[opakowanie];
                                if (ab2 != null && ab2.Length != 0)
                                {
                                    ws.Cells[iter, 4 * k + 2].Value = (double)ab2[0];
                                    ws.Cells[iter, 4 * k + 3].Value = (double)ab2[1];
                                    ws.Cells[iter, 4 * k + 4].Value = (double)ab2[2];
                                    ws.Cells[iter, 4 * k + 5].Value = (double)ab2[3];
                                    // iter - i - 3 turns the sheet row back into the package
                                    // index: with i = 8, the package on row 11 adds into slot 0
                                    // and row 12 into slot 1.
                                    iloscSuma[iter - i - 3] += (double)ab2[0];
                                    wartoscSuma[iter - i - 3] += (double)ab2[1];
                                    zwrotyIlosciowoSuma[iter - i - 3] += (double)ab2[2];
                                    zwrotyWartoscioweSuma[iter - i - 3] += (double)ab2[3];
                                }
                            }
                            
                            // Progress is reported only for days with return data. DoEvents lets
                            // the form process pending messages while this loop runs on the UI
                            // thread.
                            ustawSplash("", k, 0);
                            Application.DoEvents();
                        }
                    }

                    // The totals block starts right after the last day block. With three days in
                    // listaDob it occupies columns N to Q (4*3+2 = 14 onward). Quantity columns
                    // use c5 and value columns use c4.
                    ws.Cells[i + 2, 4 * listaDob.RowCount + 2].Value = Lang.Ilosc_calkowita;
                    ws.Cells[i + 2, 4 * listaDob.RowCount + 2].StyleName = "c5";
                    ws.Cells[i + 2, 4 * listaDob.RowCount + 3].Value = Lang.Wartosc_calkowita;
                    ws.Cells[i + 2, 4 * listaDob.RowCount + 3].StyleName = "c4";
                    ws.Cells[i + 2, 4 * listaDob.RowCount + 4].Value = Lang.Ilosc_calk_zwrotow;
                    ws.Cells[i + 2, 4 * listaDob.RowCount + 4].StyleName = "c5";
                    ws.Cells[i + 2, 4 * listaDob.RowCount + 5].Value = Lang.Wartosc_calk_zwrotow;
                    ws.Cells[i + 2, 4 * listaDob.RowCount + 5].StyleName = "c4";
                    // k walks the same rows as the package names, from i+3 to i+2+count, and k-i-3
                    // maps each row back to its accumulator slot.
                    for (int k = i + 3; k < wszystkieOpakowania.Count + i + 3; k++)
                    {
                        ws.Cells[k, 4 * listaDob.RowCount + 2].Value = (double)iloscSuma[k - i - 3];
                        ws.Cells[k, 4 * listaDob.RowCount + 2].StyleName = "c5";
                        ws.Cells[k, 4 * listaDob.RowCount + 3].Value = (double)wartoscSuma[k - i - 3];
                        ws.Cells[k, 4 * listaDob.RowCount + 3].StyleName = "c4";
                        ws.Cells[k, 4 * listaDob.RowCount + 4].Value = (double)zwrotyIlosciowoSuma[k - i - 3];
                        ws.Cells[k, 4 * listaDob.RowCount + 4].StyleName = "c5";
                        ws.Cells[k, 4 * listaDob.RowCount + 5].Value = (double)zwrotyWartoscioweSuma[k - i - 3];
                        ws.Cells[k, 4 * listaDob.RowCount + 5].StyleName = "c4";
                    }
                    ws.Column(4 * listaDob.RowCount + 2).AutoFit();
                    ws.Column(4 * listaDob.RowCount + 3).AutoFit();
                    ws.Column(4 * listaDob.RowCount + 4).AutoFit();
                    ws.Column(4 * listaDob.RowCount + 5).AutoFit();
                    
                    setAutoFit(ws,4);
                    excel.Save();
                }

            }
            catch (Exception ex)
            {
                // The full exception text is logged and also kept in content, so the user sees it
                // in the error message after cleanup.
                fileFunctions.loguj(ex.ToString());
                content += Lang._Blad + "; " + ex.ToString() + "\r\n";
            }
            finally
            {
                // Runs after success, failure and the early return for a cancelled dialog alike.
                // The form is re-enabled, and the splash is closed only when it exists and its
                // window was created.
                Enabled = true;
                Refresh();
                if (splash != null)
                {
                    if (splash.Created)
                    {
                        zamknijSpl();
                    }
                }
                BringToFront();
                Activate();
            }
            // content stays empty only when nothing failed and the export was not interrupted.
            if (content != "")
            {
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + content);
            }
            else
            {
                info(Lang.Dane_zostaly_zapisane);
            }
        }

        /// <summary>
        /// Exports the combined period sales grid to one sheet, then adds one sheet per entry in
        /// daneDlaEtykiet holding that card's label data. On the sales sheet, headers sit on row i
        /// (1, or 2 after a comment) in columns A, C and D. The selection options go in column F,
        /// and grid row k goes to sheet row k+i+1.
        /// </summary>
        void zapiszCS(string komentarz)
        {
            if (listaDob.RowCount == 0)
            {
                blad(Lang.Nie_odczytano_zadnych_danych);
                return;
            }
            // Both the day list and the combined sales grid must hold rows.
            if (sprzedazLaczna.RowCount == 0)
            {
                blad(Lang.Brak_danych_o_sprzedazy);
                return;
            }

            // Header row; data begins on the row after it.
            int i = 1;

            t1 = new Thread(new ThreadStart(pokazSplash));
            string content = "";
            string filename = "";

            try
            {
                filename = zapiszPlik(saveFileType.xlsx);
                if (filename == "")
                {
                    return;
                }

                t1.Start();
                // Longer pause than in zapiszZO before the splash is configured; the progress
                // range here is the number of sales rows.
                Thread.Sleep(300);
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, sprzedazLaczna.RowCount);
                FileInfo excelFile = new FileInfo(filename);
                using (ExcelPackage excel = new ExcelPackage(excelFile))
                {

                    ExcelWorksheet ws = excel.Workbook.Worksheets.Add(Lang.Laczny_raport_okresowy);
                    excel.Workbook.StylesXml.Load(Application.StartupPath + @"\styles.xml");

                    excel.Workbook.Properties.Author = "Example Company S.A.";
                    excel.Workbook.Properties.Company = "Example Company S.A.";
                    excel.Workbook.Properties.Title = Lang.Analiza_sprzedazy;

                    if (komentarz != "")
                    {
                        ws.Cells[1, 1].Value = komentarz;
                        ws.Cells[1, 1].Style.WrapText = true;
                        i++; //komentarz jest dodawany z przesunięciem o jeden wiersz
                    }
                    // Column B gets no header here, although the second grid column is written
                    // into it below.
                    ws.Cells[i, 1].Value = Lang.__Nazwa_towaru.Replace("&","");
                    ws.Cells[i, 3].Value = Lang.__Ilosc.Replace("&", "");
                    ws.Cells[i, 4].Value = Lang.Wartosc.Replace("&", "");

                    // Lista aktywnych opcji wyboru danych
                    string opcjeWyboru1 = opcjeWyboru.Replace((char)9, ' ');
                    // Each option line goes into column F from row i+1, beside the table.
                    string[] podzielone = opcjeWyboru1.Split((char)10);
                    for (int j = 0; j < podzielone.Length; j++)
                    {
                        ws.Cells[j + i + 1, 6].Value = podzielone[j];
                        ws.Cells[j + i + 1, 6].StyleName = "c6";

                    }
                    // Column G gets a fixed width of 50 instead of an autofit.
                    ws.Column(7).Width = 50;

                    // The grid's last two columns are not exported. Row k goes to sheet row k+i+1.
                    for (int k = 0; k <= sprzedazLaczna.RowCount - 1; k++)
                    {
                        // Banding spans only the exported columns, ColumnCount-2 of them, with c1
                        // on even rows and c3 on odd rows. For example, with i = 1, grid row 0
                        // lands on sheet row 2, right under the headers.
                        ExcelRange range = ws.Cells[k + i + 1, 1, k + i + 1, sprzedazLaczna.ColumnCount - 2];
                        if (k % 2 == 0)
                        {
                            range.StyleName = "c1";
                        }
                        else
                        {
                            range.StyleName = "c3";
                        }
                        for (int j = 0; j < sprzedazLaczna.ColumnCount - 2; j++)
                        {
                            DataGridViewCell cell = sprzedazLaczna[j, k];
                            // The first two grid columns are written as trimmed text, so codes
                            // keep their exact characters.
                            if (j < 2)
                            {
                                //ZAPIS KODÓW
                                ws.Cells[k + i + 1, j + 1].Value = cell.Value.ToString().Trim();
                            }
                            else
                            {
                                // The remaining columns go through GetDouble with 0 as its second
                                // argument instead of being written as raw text.
                                ws.Cells[k + i + 1, j + 1].Value = GetDouble(cell.Value.ToString(), 0);
                            }
                        }
                        // Progress is set to the current row index.
                        ustawSplash("", k, 0);
                    }
                    // Columns A to C and F are autofitted after all rows are written, so the
                    // widths reflect the data.
                    ws.Column(1).AutoFit();
                    ws.Column(2).AutoFit();
                    ws.Column(3).AutoFit();
                    ws.Column(6).AutoFit();
                    // Each key becomes a worksheet name, and its daneEtykiety entry fills a
                    // two-column label/value list. ws now points at the new sheet, so the autofits
                    // at the end of the loop apply to it.
                    foreach (string klucz in daneDlaEtykiet.Keys)
                    {
                        ws = excel.Workbook.Worksheets.Add(klucz);
                        daneEtykiety e = (daneEtykiety)daneDlaEtykiet[klucz];
                        ws.Cells[1, 1].Value = Lang._Etykieta_karty;
                        ws.Cells[1, 2].Value = klucz;
                        ws.Cells[2, 1].Value = Lang.NIP;
                        ws.Cells[2, 2].Value = e.nip;
                        ws.Cells[3, 1].Value = Lang.____Numer_unikatowy;
                        ws.Cells[3, 2].Value = e.numerUnikatowy;
                        ws.Cells[4, 1].Value = Lang.Model;
                        ws.Cells[4, 2].Value = e.model;
                        ws.Cells[5, 1].Value = Lang.Tryb_fiskalny;
                        ws.Cells[5, 2].Value = e.fiskalna;
                        // pDoby and kDoby are read as two '|'-separated parts joined with
                        // Lang.r_g, and any other part count shows '-'. For example, 'A|B' becomes
                        // A + r_g + B, while 'A' or 'A|B|C' becomes '-'.
                        string[] tab = e.pDoby.Split('|');
                        string S;
                        if (tab.Length == 2)
                        {
                           S = tab[0] + Lang.r_g + tab[1];
                        }
                        else
                        {
                            S = "-";
                        }
                        ws.Cells[6, 1].Value = Lang.Poczatek_okresu;
                        ws.Cells[6, 2].Value = S;
                        tab = e.kDoby.Split('|');
                        if (tab.Length == 2)
                        {
                            S = tab[0] + Lang.r_g + tab[1];
                        }
                        else
                        {
                            S = "-";
                        }
                        ws.Cells[7, 1].Value = Lang.Koniec_okresu;
                        ws.Cells[7, 2].Value = S; 
                        // Receipt fields need three parts and show the third one first: 'A|B|C'
                        // becomes 'C (A' + r_g + 'B)'. Any other part count gives '-'.
                        tab = e.pParagon.Split('|');
                        if (tab.Length == 3)
                        {
                            S = tab[2] + " (" + tab[0] + Lang.r_g + tab[1] + ")";
                        }
                        else
                        {
                            S = "-";
                        }
                        ws.Cells[8, 1].Value = Lang._Pierwszy_paragon;
                        ws.Cells[8, 2].Value = S;
                        tab = e.oParagon.Split('|');
                        if (tab.Length == 3)
                        {
                            S = tab[2] + " (" + tab[0] + Lang.r_g + tab[1] + ")";
                        }
                        else
                        {
                            S = "-";
                        }
                        ws.Cells[9, 1].Value = Lang.Ostatni_paragon;
                        ws.Cells[9, 2].Value = S;
                        // kolumna_pJPK and kolumna_kJPK are used here as row indices for the
                        // currency row and the completed-receipt row.
                        ws.Cells[kolumna_pJPK, 1].Value = Lang.Waluta;
                        ws.Cells[kolumna_pJPK, 2].Value = e.waluta;
                        ws.Cells[kolumna_kJPK, 1].Value = Lang._Zakonczonych_paragonow;
                        ws.Cells[kolumna_kJPK, 2].Value = e.liczbaParagonow;
                        ws.Cells[kolumna_kJPK, 2].Style.HorizontalAlignment = ExcelHorizontalAlignment.Left;
                        ws.Cells[12, 1].Value = Lang.Laczna_naleznosc_raportow_dobowych;
                        // Amounts are written as text formatted to two decimals with the current
                        // culture's separator, e.g. 1234.5 becomes '1234.50'. Left alignment
                        // matches the other text values.
                        ws.Cells[12, 2].Value = string.Format("{0:0.00}", e.lacznaNaleznosc);
                        ws.Cells[12, 2].Style.HorizontalAlignment = ExcelHorizontalAlignment.Left;
                        ws.Cells[13, 1].Value = Lang.Laczna_naleznosc_pozycji_paragonowychbez_uwzgledniania_rabatow_i_narzutow;
                        ws.Cells[13, 2].Value = string.Format("{0:0.00}", e.lacznaSumaDobowa);
                        ws.Cells[13, 2].Style.HorizontalAlignment = ExcelHorizontalAlignment.Left;
                        // Wrapping keeps the long label readable in column A.
                        ws.Cells[13, 1].Style.WrapText = true;
                        ws.Cells[14, 1].Value = Lang.__Anulowanych_paragonow;
                        // Combines the cancelled receipt count with their sum: 3 and 12.5 give '3
                        // (' + na_sume + ' 12.50)'.
                        ws.Cells[14, 2].Value = e.anulParagonow.ToString() + string.Format(" (" + Lang.na_sume + " {0:0.00})", e.sumaAnulowanychParagonow);
                        ws.Cells[14, 2].Style.HorizontalAlignment = ExcelHorizontalAlignment.Left;
                        ws.Cells[15, 1].Value = Lang.Anulowanych_pozycji;
                        ws.Cells[15, 2].Value = e.anulPozycji;
                        ws.Cells[15, 2].Style.HorizontalAlignment = ExcelHorizontalAlignment.Left;
                        // Autofits this label sheet's two columns.
                        ws.Column(1).AutoFit();
                        ws.Column(2).AutoFit();
                    }
                    // A single save writes the sales sheet and all label sheets together.
                    excel.Save();
                }

            }
            catch (Exception ex)
            {   
                // Unlike zapiszZO, only the exception text is appended, without the Lang._Blad
                // prefix.
                fileFunctions.loguj( ex.ToString());
                content += ex.ToString() + "\r\n";
            }
            finally
            {
                // Same cleanup as in zapiszZO, and it also runs after a cancelled dialog. Here the
                // form is brought to the front before the splash closes.
                Enabled = true;
                BringToFront();
                Refresh();
                Activate();
                if (splash != null)
                {
                    if (splash.Created)
                    {
                        zamknijSpl();
                    }
                }
            }

            if (content != "")
            {
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + content);
            }
            else
            {
                info(Lang.Dane_zostaly_zapisane);
            }
        }

        /// <summary>
        /// Exports the opakowaniaLacznie grid of combined package sales and returns. A header row
        /// lists name, sold quantity, sold value, returned quantity and returned value, and then
        /// every grid column of each grid row is copied to the sheet.
        /// </summary>
        void zapiszOPxls(string komentarz)
        {
            if (listaDob.RowCount == 0)
            {
                blad(Lang.Nie_odczytano_zadnych_danych);
                return;
            }
            // Also requires the combined sales grid, even though the rows written come from
            // opakowaniaLacznie.
            if (sprzedazLaczna.RowCount == 0)
            {
                blad(Lang.Brak_danych_o_sprzedazy);
                return;
            }

            int i = 1;

            t1 = new Thread(new ThreadStart(pokazSplash));
            string content = "";
            string filename = "";

            try
            {
                filename = zapiszPlik(saveFileType.xlsx);
                if (filename == "")
                {
                    return;
                }

                t1.Start();
                Thread.Sleep(300);
                // Progress range is the number of package rows.
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, opakowaniaLacznie.RowCount);
                FileInfo excelFile = new FileInfo(filename);
                using (ExcelPackage excel = new ExcelPackage(excelFile))
                {

                    ExcelWorksheet ws = excel.Workbook.Worksheets.Add(Lang.Laczna_sprzedazzwrot_opakowan.Replace("&", ""));
                    excel.Workbook.StylesXml.Load(Application.StartupPath + @"\styles.xml");

                    excel.Workbook.Properties.Author = "Example Company S.A.";
                    excel.Workbook.Properties.Company = "Example Company S.A.";
                    excel.Workbook.Properties.Title = Lang.Laczna_sprzedazzwrot_opakowan.Replace("&", "");

                    if (komentarz != "")
                    {
                        ws.Cells[1, 1].Value = komentarz;
                        ws.Cells[1, 1].Style.WrapText = true;
                        i++; //komentarz jest dodawany z przesunięciem o jeden wiersz
                    }
                    // Headers sit on row i+3: row 4 without a comment, row 5 with one.
                    ws.Cells[i+3, 1].Value = Lang.__Nazwa_towaru.Replace("&", "");
                    ws.Cells[i + 3, 2].Value = Lang.Ilosc_sprzedana.Replace("&", "");
                    ws.Cells[i + 3, 3].Value = Lang.Wartosc_sprzedazy.Replace("&", "");
                    ws.Cells[i + 3, 4].Value = Lang._Ilosc_zwrocona.Replace("&", "");
                    ws.Cells[i + 3, 5].Value = Lang._Wartosc_zwrotow.Replace("&", "");

                    string opcjeWyboru2 = opcjeWyboru.Replace((char)9, ' ');
                    // Options start at row 1 of column G whether or not there is a comment, which
                    // only occupies A1.
                    string[] podzielone = opcjeWyboru2.Split((char)10);
                    for (int j = 0; j < podzielone.Length; j++)
                    {
                        ws.Cells[j + 1, 7].Value = podzielone[j];
                        ws.Cells[j + 1, 7].StyleName = "c6";

                    }
                    ws.Column(7).Width = 50;

                    for (int k = 0; k <= opakowaniaLacznie.RowCount-1; k++)
                    {
                        // Data rows are fixed at k+6 and do not follow i. Without a comment, row 5
                        // stays empty between header and data; with one, the data follows the
                        // header directly. Banding covers all grid columns, with c1 on even rows
                        // and c3 on odd rows.
                        ExcelRange range = ws.Cells[k + 6, 1, k + 6, opakowaniaLacznie.ColumnCount];
                        if (k % 2 == 0)
                        {
                            range.StyleName = "c1";
                        }
                        else
                        {
                            range.StyleName = "c3";
                        }
                        for (int j = 0; j <= opakowaniaLacznie.ColumnCount - 1; j++)
                        {
                            DataGridViewCell cell = opakowaniaLacznie[j, k];
                            // Only the first column, the name, is written as text; every later
                            // column goes through GetDouble.
                            if (j < 1)
                            {
                                //ZAPIS KODÓW
                                ws.Cells[k + 6, j + 1].Value = cell.Value.ToString().Trim();
                            }
                            else
                            {
                                ws.Cells[k + 6, j + 1].Value = GetDouble(cell.Value.ToString(), 0);
                            }
                        }
                        // One progress step per package row.
                        ustawSplash("", k, 0);
                    }

                    setAutoFit(ws, 5);

                    excel.Save();
                }

            }
            catch (Exception ex)
            {
                fileFunctions.loguj(ex.ToString());
                content += ex.ToString() + "\r\n";
            }
            finally
            {
                Enabled = true;
                BringToFront();
                Refresh();
                Activate();
                if (splash != null)
                {
                    if (splash.Created)
                    {
                        zamknijSpl();
                    }
                }
            }

            if (content != "")
            {
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + content);
            }
            else
            {
                info(Lang.Dane_zostaly_zapisane);
            }
        }

        /// <summary>
        /// Exports the individual receipt lines of the day selected in listaDob. A short header
        /// gives the day number, end date and unique number, followed by one row per sales line and
        /// per return line of every receipt of that day.
        /// </summary>
        void zapiszXLSLinieparagonowe(string komentarz) 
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

            int i = 1;

            t1 = new Thread(new ThreadStart(pokazSplash));
            string content = "";
            string filename = "";

            try
            {
                filename = zapiszPlik(saveFileType.xlsx);
                if (filename == "")
                {
                    return;
                }
                // The day comes from listaDob.CurrentRow, not from the whole list. If no row is
                // current, the resulting exception is caught below and reported after the file
                // name has already been chosen.
                DaneDoby DzienPrzedSumy = (DaneDoby)listaDob.CurrentRow.Cells[7].Value;
                t1.Start();
                Thread.Sleep(300);
                // Progress counts receipts, one step each.
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, DzienPrzedSumy.listaParagonow.Count);
                FileInfo excelFile = new FileInfo(filename);
                using (ExcelPackage excel = new ExcelPackage(excelFile))
                {

                    ExcelWorksheet ws = excel.Workbook.Worksheets.Add(Lang.linieParagonoweZwrotowDziennie.Replace("&", ""));
                    excel.Workbook.StylesXml.Load(Application.StartupPath + @"\styles.xml");

                    excel.Workbook.Properties.Author = "Example Company S.A.";
                    excel.Workbook.Properties.Company = "Example Company S.A.";
                    excel.Workbook.Properties.Title = Lang.linieParagonoweZwrotowDziennie.Replace("&", "");

                    if (komentarz != "")
                    {
                        ws.Cells[1, 1].Value = komentarz;
                        ws.Cells[1, 1].Style.WrapText = true;
                        i++; //komentarz jest dodawany z przesunięciem o jeden wiersz
                    }
                    // Day details occupy rows i+3 to i+5. Row i+6 is left blank, and the column
                    // headers follow on row i+7.
                    ws.Cells[i + 3, 1].Value = Lang.exportLinieParagonoweNumerDoby;
                    ws.Cells[i + 3, 2].Value = DzienPrzedSumy.numerDoby;
                    ws.Cells[i + 4, 1].Value = Lang.exportLinieParagonoweData;
                    ws.Cells[i + 4, 2].Value = DzienPrzedSumy.koniecDoby;
                    ws.Cells[i + 5, 1].Value = Lang.exportLinieParagonoweNumerUnikatowy;
                    ws.Cells[i + 5, 2].Value = DzienPrzedSumy.numerUnikatowy;
                    ws.Cells[i + 7, 1].Value = Lang.exportLinieParagonoweNazwa;
                    ws.Cells[i + 7, 2].Value = Lang.exportLinieParagonoweIlość;
                    ws.Cells[i + 7, 3].Value = Lang.exportLinieParagonoweCena;
                    ws.Cells[i + 7, 4].Value = Lang.exportLinieParagonoweWartość;
                    ws.Cells[i + 7, 5].Value = Lang.exportLinieParagonoweStawka;
                    ws.Cells[i + 7, 6].Value = Lang.exportLinieParagonoweNumerParagonu;
                    ws.Cells[i + 7, 7].Value = Lang.exportLinieParagonoweNumerDoby;
                    ws.Cells[i + 7, 8].Value = Lang.exportLinieParagonoweData;
                    ws.Cells[i + 7, 9].Value = Lang.exportLinieParagonoweCzas;
                    // The cashier goes in column kolumna_pJPK. The header for column kolumna_kJPK
                    // is added only when daneZKasyWirtualnej is set.
                    ws.Cells[i + 7, kolumna_pJPK].Value = Lang.kasjer;
                    if (daneZKasyWirtualnej)
                        ws.Cells[i + 7, kolumna_kJPK].Value = Lang.exportLinieParagonoweNumerRejestracyjny;

                    // Lista aktywnych opcji wyboru danych
                    string opcjeWyboru1 = opcjeWyboru.Replace((char)9, ' ');
                    // Options go into column M (13) from row 1, and that column is then widened to
                    // 50.
                    string[] podzielone = opcjeWyboru1.Split((char)10);
                    for (int j = 0; j < podzielone.Length; j++)
                    {
                        ws.Cells[j + 1, 13].Value = podzielone[j];
                        ws.Cells[j + 1, 13].StyleName = "c6";

                    }
                    ws.Column(13).Width = 50;

                    // The first line row sits right below the column headers: row 9 without a
                    // comment, row 10 with one.
                    int licznikWiersza = i+8;
                    // pecifyka excela, że wiersze zaczynają się od 1 
                    for (int j = 0; j < DzienPrzedSumy.listaParagonow.Count; j++)
                    {
                        Paragon paragon = DzienPrzedSumy.listaParagonow[j];
                        // The style range runs from the receipt's first row to first + positions +
                        // returns, which is one row past its last line, and the next receipt
                        // restyles that row. For example, starting at row 9 with 2 sales lines and
                        // 1 return, rows 9 to 12 get the style, lines fill rows 9 to 11, and the
                        // next receipt starts at row 12. Receipts alternate between c1 and c5.
                        ExcelRange range = ws.Cells[licznikWiersza, 1, licznikWiersza + paragon.listaZwrotow.Count + paragon.listaPozycji.Count, kolumna_kJPK];
                        if (j % 2 == 0)
                        {
                            range.StyleName = "c1";
                        }
                        else
                        {
                            range.StyleName = "c5";
                        }
                        // Sales lines are written first, and each repeats the receipt number, day
                        // number, date, time and cashier so that every row stands on its own.
                        for (int k = 0; k < DzienPrzedSumy.listaParagonow[j].listaPozycji.Count; k++)
                        {
                            LiniaParagonowa linia_paragonowa = paragon.listaPozycji[k];
                            ws.Cells[licznikWiersza, 1].Value = linia_paragonowa.nazwa;
                            ws.Cells[licznikWiersza, 2].Value = linia_paragonowa.ilosc;
                            ws.Cells[licznikWiersza, 3].Value = linia_paragonowa.cena;
                            ws.Cells[licznikWiersza, 4].Value = linia_paragonowa.wartosc;
                            ws.Cells[licznikWiersza, 5].Value = linia_paragonowa.stawka;
                            ws.Cells[licznikWiersza, 6].Value = paragon.getNumer();
                            ws.Cells[licznikWiersza, 7].Value = DzienPrzedSumy.numerDoby;
                            ws.Cells[licznikWiersza, 8].Value = paragon.data;
                            ws.Cells[licznikWiersza, 9].Value = paragon.czas;
                            ws.Cells[licznikWiersza, kolumna_pJPK].Value = paragon.kasjer;
                            // The registration number is written for every sales line, whether or
                            // not its header was added.
                            ws.Cells[licznikWiersza, kolumna_kJPK].Value = paragon.numerRejestracyjny;
                            licznikWiersza++;
                        }
                        // Return lines follow their receipt's sales lines in the same layout, but
                        // leave column kolumna_kJPK empty.
                        for (int k = 0; k < DzienPrzedSumy.listaParagonow[j].listaZwrotow.Count; k++)
                        {
                            LiniaParagonowa linia_paragonowa = paragon.listaZwrotow[k];
                            ws.Cells[licznikWiersza, 1].Value = linia_paragonowa.nazwa;
                            ws.Cells[licznikWiersza, 2].Value = linia_paragonowa.ilosc;
                            ws.Cells[licznikWiersza, 3].Value = linia_paragonowa.cena;
                            ws.Cells[licznikWiersza, 4].Value = linia_paragonowa.wartosc;
                            ws.Cells[licznikWiersza, 5].Value = linia_paragonowa.stawka;
                            ws.Cells[licznikWiersza, 6].Value = paragon.getNumer();
                            ws.Cells[licznikWiersza, 7].Value = DzienPrzedSumy.numerDoby;
                            ws.Cells[licznikWiersza, 8].Value = paragon.data;
                            ws.Cells[licznikWiersza, 9].Value = paragon.czas;
                            ws.Cells[licznikWiersza, kolumna_pJPK].Value = paragon.kasjer;
                            licznikWiersza++;
                        }
                        // One progress step per finished receipt.
                        ustawSplash("", j, 0);
                    }
                    setAutoFit(ws, kolumna_pJPK);
                    excel.Save();
                }

            }
            catch (Exception ex)
            {
                fileFunctions.loguj(ex.ToString());
                content += ex.ToString() + "\r\n";
            }
            finally
            {
                Enabled = true;
                BringToFront();
                Refresh();
                Activate();
                if (splash != null)
                {
                    if (splash.Created)
                    {
                        zamknijSpl();
                    }
                }
            }

            // An error message with the collected exception text replaces the success notice
            // whenever anything failed.
            if (content != "")
            {
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + content);
            }
            else
            {
                info(Lang.Dane_zostaly_zapisane);
            }
        }

        #endregion

    }
}
