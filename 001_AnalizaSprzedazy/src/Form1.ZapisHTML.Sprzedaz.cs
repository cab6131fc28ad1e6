/*
 * Exports the sales analysis as HTML pages in five layouts: one selected day, a day-by-day product
 * matrix, a day-by-day packaging matrix, an overall summary per card label with product totals,
 * and overall packaging totals. Each method asks for a target path through zapiszPlik and returns
 * quietly when the path is empty. Otherwise it starts the splash thread t1, builds the page from
 * the grids and the shared lists and tables, and writes it in the Lang.windows encoding. In
 * finally it re-enables and activates the form and closes the splash. Exceptions are logged and
 * gathered into one error message; when there are none, a success notice is shown.
 */
using System;
using System.Collections;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Management;
using System.Threading;
using System.Xml.Xsl;
using System.Security.Cryptography;
using Ionic.Zip;
using Microsoft.Win32.TaskScheduler;
using System.Security.Principal;

using System.Windows.Forms.DataVisualization.Charting;

namespace AnalizaSprzedazy
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Splash window that every export closes in finally through zamknijSpl, but only when the
        /// field is set and Created is true. A save cancelled before the thread starts therefore
        /// leaves it untouched.
        /// </summary>
        private Splash splash;

        /// <summary>
        /// Writes the report for the selected day as four tables: the day's description from column
        /// 4 of the selected row, the selection options, the product grid daneTowarow and the
        /// packaging grid opakowania. komentarz is inserted as it stands with line breaks turned
        /// into &lt;br&gt;, so any markup it holds is rendered as HTML.
        /// </summary>
        private void zapiszHTML1(string komentarz)
        {
            // Column 7 of a day row holds a DaneDoby, and a null sprzedaz means the day's sales
            // were not read, so there is nothing to export. The || short-circuits, so CurrentRow
            // is not touched when the grid is empty.
            if (listaDob.RowCount == 0 || ((DaneDoby)listaDob.CurrentRow.Cells[7].Value).sprzedaz == null)
            {
                blad(Lang.Nie_odczytano_danych_dla_tej_doby);
                return;
            }

            // The thread is created before the try but started only after a path is chosen, so a
            // cancelled dialog never starts the splash.
            t1 = new Thread(pokazSplash);

            string koniec = "";
            string zapis = "";
            try
            {
                // The return inside try still runs finally, which re-enables the form, but it
                // skips the message block at the end, so cancelling shows nothing.
                zapis = zapiszPlik(saveFileType.html);
                if (zapis == "")
                {
                    return;
                }

                t1.Start();
                // Gives the splash thread 100 ms to start before the string building below.
                Thread.Sleep(100);

                string tablica = "<html><head><title>" + Lang.__Analiza_sprzedazy + "</title><meta http-equiv=\"Content-Type\" content=\"text/html; charset=" + Lang.windows + "\"/>" +
                    "<meta name=\"Author\" content=\"Example Vendor\" /><meta http-equiv=\"Reply-To\" content=\"help@vendor.example\" /></head>" +
                    "<body bgcolor=#B5F1B1><h1 align=center>" + Lang.Analiza_sprzedazy_za_wybrany_dzien + "</h1><br><br>";

                // Comment lines become <br>; the two breaks separating the comment from the tables
                // are added only when there is a comment.
                tablica += komentarz.Replace("\n", "<br>");
                if (komentarz != "") tablica += "<br><br>";

                // The progress range is the product row count, advanced by the ustawSplash("", i,
                // 0) call in the product loop; the packaging loop reports no progress.
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, daneTowarow.RowCount);
                int wiersz = listaDob.SelectedRows[0].Index;
                // The description is lines of 'label<TAB>value'. Each line becomes a table row
                // with one cell, or two when a tab is present. Fields after a second tab are
                // dropped, so 'A\tB\tC' yields cells A and B.
                string[] par = listaDob.Rows[wiersz].Cells[4].Value.ToString().Split('\n');
                tablica += "<table frame=border rules=all>";
                foreach (string p in par)
                {
                    string[] lin = p.Split('\t');
                    tablica += "<tr><td>" + lin[0] + "</td>";
                    if (lin.Length > 1) tablica += "<td>" + lin[1] + "</td>";
                    tablica += "</tr>";
                }

                tablica += "</table><br>";
                // opcjeWyboru uses the same newline-and-tab layout and is rendered the same way.
                par = opcjeWyboru.Split('\n');
                tablica += "<br><table frame=border rules=all style=\"white-space:nowrap\">";
                foreach (string p in par)
                {
                    string[] lin = p.Split('\t');
                    tablica += "<tr><td>" + lin[0] + "</td>";
                    if (lin.Length > 1) tablica += "<td>" + lin[1] + "</td>";
                    tablica += "</tr>";
                }


                tablica += "</table><br><h2>" + Lang.Sprzedaz_towarow + "</h2><table frame=border rules=all style=\"white-space:nowrap\">";
                tablica += "<tr><th>" + Lang.Nazwa_towaru + "</th><th>" + Lang.Stawka_VAT + "</th><th>" + Lang.__Ilosc + "</th><th>" + Lang.Wartosc + "</th></tr>";
                for (int i = 0; i < daneTowarow.RowCount; i++)
                {
                    // Even and odd rows alternate between two background colours; every striped
                    // table in these exports uses the same pair.
                    if (i % 2 == 0)
                    {
                        tablica += "<tr bgcolor=#E3CDBF>";
                    }
                    else
                    {
                        tablica += "<tr bgcolor=#E6BDDF>";
                    }
                    // The last two grid columns are left out. With six columns, columns 0 to 3 are
                    // written, matching the four headings above. Column 0 is left-aligned and the
                    // rest right-aligned. Values go through ToString, so a null cell value throws
                    // and ends in the catch.
                    for (int j = 0; j < daneTowarow.ColumnCount - 2; j++)
                    {
                        System.Windows.Forms.DataGridViewCell kolumna = daneTowarow[j, i];
                        if (j == 0)
                        {
                            tablica += "<td align=left>" + kolumna.Value.ToString() + "</td>";
                        }
                        else
                        {
                            tablica += "<td align=right>" + kolumna.Value.ToString() + "</td>";
                        }
                    }
                    tablica += "</tr>";
                    ustawSplash("", i, 0);
                }


                tablica += "</table><br><h2>" + Lang.Opakowania + "</h2><table frame=border rules=all>";
                tablica += "<tr><th>" + Lang.Nazwa_opakowania + "</th><th>" + Lang.Ilosc_sprzedana + "</th><th>" + Lang.Wartosc_sprzedazy + "</th><th>" + Lang._Ilosc_zwrocona + "</th><th>" + Lang._Wartosc_zwrotow + "</th></tr>";
                for (int i = 0; i < opakowania.RowCount; i++)
                {
                    if (i % 2 == 0)
                    {
                        tablica += "<tr bgcolor=#E3CDBF>";
                    }
                    else
                    {
                        tablica += "<tr bgcolor=#E6BDDF>";
                    }
                    // Every packaging column is written and right-aligned, the first one included.
                    for (int j = 0; j < opakowania.ColumnCount; j++)
                    {
                        System.Windows.Forms.DataGridViewCell kolumna = opakowania[j, i];
                        tablica += "<td align=right>" + kolumna.Value.ToString() + "</td>";
                    }
                    tablica += "</tr>";
                }

                // Until here the page exists only as one string. The file is opened just below,
                // after the page is complete, so an exception while building leaves any existing
                // file at the chosen path untouched.
                tablica += "</table></body></html>";

                // The page is written in the code page its meta tag names, or browsers misread
                // non-ASCII letters.
                System.IO.StreamWriter plik = new System.IO.StreamWriter(zapis, false, Encoding.GetEncoding(Lang.windows));

                plik.Write(tablica);
                plik.Flush();
                plik.Close();
            }
            catch (Exception raport)
            {
                // Errors are only logged and collected here, so finally re-enables the form before
                // any message box appears.
                fileFunctions.loguj(raport.ToString());
                koniec += raport.ToString() + "\r\n";
            }
            finally
            {
                // Runs on success, failure and cancel alike: the form is enabled, raised and
                // activated, and the splash is closed only when it was actually created.
                this.Enabled = true;
                this.BringToFront();
                this.Refresh();
                Activate();
                if (splash != null && splash.Created)
                    zamknijSpl();
            }

            // koniec is non-empty only when the catch ran, so exactly one of the two messages is
            // shown.
            if (koniec != "")
            {
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + koniec);
            }
            else
            {
                info(Lang.Dane_zostaly_zapisane);
            }
        }

        /// <summary>
        /// Writes a matrix with one row per name in wszystkieNazwy and three columns per day in
        /// listaDob (VAT rate, quantity, value), ending with each product's total quantity and
        /// value over all days. Unlike the other exports, the file is opened first and the page is
        /// written in pieces: tablica is written, flushed and cleared after the header and after
        /// each product row.
        /// </summary>
        private void zapiszHTMLW(string komentarz)
        {
            // Only an empty day list is rejected here; days whose sales were not read are handled
            // in the loop with empty cells.
            if (listaDob.RowCount == 0)
            {
                blad(Lang.Nie_odczytano_zadnych_danych);
                return;
            }

            t1 = new Thread(pokazSplash);

            string koniec = "";
            string zapis = "";
            try
            {
                zapis = zapiszPlik(saveFileType.html);
                if (zapis == "")
                {
                    return;
                }

                System.GC.Collect();
                // The file is created or overwritten here, before anything is built, so an
                // exception further on leaves a partly written file.
                System.IO.StreamWriter plik = new System.IO.StreamWriter(zapis, false, Encoding.GetEncoding(Lang.windows));

                t1.Start();
                Thread.Sleep(100);

                string tablica = "<html><head><title>" + Lang.__Analiza_sprzedazy + "</title><meta http-equiv=\"Content-Type\" content=\"text/html; charset=" + Lang.windows + "\"/>" +
                    "<meta name=\"Author\" content=\"Example Vendor\" /><meta http-equiv=\"Reply-To\" content=\"help@vendor.example\" /></head>" +
                    "<body bgcolor=#B5F1B1><h1 align=center>" + Lang.___Analiza_sprzedazy + "<br>" + Lang.Analiza_sprzedazybrSprzedaz_dzien_po_dniu + "</h1><br><br>";

                tablica += komentarz.Replace("\n", "<br>");
                if (komentarz != "") tablica += "<br><br>";

                // Progress here runs over days, not products.
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);

                string[] par = opcjeWyboru.Split('\n');
                tablica += "<table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";
                foreach (string p in par)
                {
                    string[] lin = p.Split('\t');
                    tablica += "<tr><td>" + lin[0] + "</td>";
                    if (lin.Length > 1) tablica += "<td>" + lin[1] + "</td>";
                    tablica += "</tr>";
                }


                tablica += "</table><br><table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";
                // Three header rows are built in one pass over the days. wiersz collects the
                // column headings, wiersz1 the per-day report label from column 0, and wiersz2 the
                // day's description from column 4. Each row starts with a cell for the name
                // column.
                string wiersz = "<tr><th>" + Lang.Nazwa_towaru + "</th>";
                string wiersz1 = "<tr><td></td>";
                string wiersz2 = "<tr><td></td>";
                for (int i = 0; i < listaDob.RowCount; i++)
                {
                    string dzien = listaDob.Rows[i].Cells[4].Value.ToString();

                    // Tabs become spaces and lines are joined with <br>, so the whole description
                    // fits in one cell spanning the day's three columns.
                    dzien = dzien.Replace("\t", " ");

                    string[] par1 = dzien.Split('\n');
                    wiersz2 += "<td colspan=3 bgcolor=#BBFE56>";
                    for (int j = 0; j < par1.Length; j++)
                    {
                        wiersz2 += par1[j] + "<br>";
                    }
                    wiersz2 += "</td>";

                    wiersz += "<th>" + Lang.Stawka_VAT + "</th><th>" + Lang.__Ilosc + "</th><th>" + Lang.Wartosc + "</th>";
                    wiersz1 += "<td colspan=\"3\" align=center>" + Lang.___Raport_dobowy + " " + listaDob.Rows[i].Cells[0].Value?.ToString() + "</td>";
                }

                wiersz2 += "</tr>";
                wiersz += "</tr>";
                // On the page the rows come in this order: descriptions, then headings, then day
                // labels. The two total headings are appended to the day-label row.
                tablica += wiersz2 + wiersz + wiersz1 + "<td>" + Lang.Ilosc_calkowita + "</td><td>" + Lang.Wartosc_calkowita + "</td></tr>";
                plik.Write(tablica);
                plik.Flush();
                tablica = "";


                // Sorts the shared list in place. The index j below links each name to its row
                // string in wiersze and to its totals in ilosciSuma and wartoscSuma, so all of
                // these follow this sorted order.
                wszystkieNazwy.Sort();

                string[] wiersze = new string[wszystkieNazwy.Count];
                for (int i = 0; i < wiersze.Length; i++)
                {
                    if (i % 2 == 0)
                    {
                        wiersze[i] = "<tr bgcolor=#E3CDBF><td>" + wszystkieNazwy[i] + "</td>";
                    }
                    else
                    {
                        wiersze[i] = "<tr bgcolor=#E6BDDF><td>" + wszystkieNazwy[i] + "</td>";
                    }
                }



                // Running totals per product over all days; new double arrays start at zero.
                double[] ilosciSuma = new double[wszystkieNazwy.Count];
                double[] wartoscSuma = new double[wszystkieNazwy.Count];

                for (int i = 0; i <= listaDob.RowCount - 1; i++)
                {
                    // Every day row must hold a DaneDoby in column 7; a null sprzedaz marks a day
                    // whose sales were not read.
                    DaneDoby raport = (DaneDoby)listaDob.Rows[i].Cells[7].Value;
                    // dane is reset for each day and then replaced by a copy of that day's sales
                    // table, keyed by product name. Each value is an object array holding the VAT
                    // rate as a string and quantity and value as doubles; the casts below throw if
                    // an entry has another shape.
                    dane.Clear();
                    if (raport.sprzedaz != null)
                    {
                        dane = new Hashtable(raport.sprzedaz);
                        for (int j = 0; j < wiersze.Length; j++)
                        {
                            object[] val = (object[])dane[wszystkieNazwy[j]];
                            // A product absent from this day still gets three empty cells, which
                            // keeps every row aligned with the day headers.
                            if (val == null || val.Length == 0)
                            {
                                wiersze[j] += "<td></td><td></td><td></td>";
                            }
                            else
                            {
                                wiersze[j] += "<td align=center>" + (string)val[0] + "</td>";
                                // The custom format groups digits with spaces and shows up to
                                // three decimals, so 1234.5 is displayed as 1 234.5 and 2.0 as 2.
                                // The decimal separator follows the current culture.
                                wiersze[j] += "<td align=right>" + string.Format("{0:# ### ### ##0.###}", (double)val[1]) + "</td>";
                                wiersze[j] += "<td align=right>" + string.Format("{0:# ### ### ##0.###}", (double)val[2]) + "</td>";

                                ilosciSuma[j] += (double)val[1];
                                wartoscSuma[j] += (double)val[2];
                            }
                        }

                        ustawSplash("", i, 0);
                    }
                    else
                    {
                        // A day without sales data gets three empty cells for every product, so
                        // its columns still line up.
                        for (int j = 0; j < wiersze.Length; j++) wiersze[j] += "<td></td><td></td><td></td>";
                    }
                }

                // Each row is closed with its two totals and written to the file at once.
                for (int i = 0; i < wiersze.Length; i++)
                {
                    string suma = string.Format("{0:# ### ### ##0.###}", ilosciSuma[i]);
                    string suma2 = string.Format("{0:# ### ### ##0.###}", wartoscSuma[i]);
                    wiersze[i] += "<td align=right>" + suma + "</td><td align=right>" + suma2 + "</td></tr>";
                    tablica += wiersze[i];
                    plik.Write(tablica);
                    plik.Flush();
                    tablica = "";
                }



                tablica += "</table></body></html>";

                plik.Write(tablica);
                plik.Flush();

                plik.Close();
            }
            catch (Exception raport)
            {
                fileFunctions.loguj(raport.ToString());
                koniec += raport.ToString() + "\r\n";
            }
            finally
            {
                this.Enabled = true;
                this.BringToFront();
                this.Refresh();
                Activate();
                if (splash != null && splash.Created)
                    zamknijSpl();
            }

            if (koniec != "")
            {
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + koniec);
            }
            else
            {
                info(Lang.Dane_zostaly_zapisane);
            }
        }


        /// <summary>
        /// Writes a packaging matrix with one row per name in wszystkieOpakowania, four columns per
        /// day (quantity and value sold, quantity and value returned) taken from each day's zwroty
        /// table, and four total columns. Nothing checks for an empty day list: with no days the
        /// page holds only headings and one row per packaging name with zero totals.
        /// </summary>
        private void zapiszHTMLZO(string komentarz)
        {
            t1 = new Thread(pokazSplash);

            string koniec = "";
            string zapis = "";
            try
            {
                zapis = zapiszPlik(saveFileType.html);
                if (zapis == "")
                {
                    return;
                }

                t1.Start();
                Thread.Sleep(100);

                string tablica = "<html><head><title>" + Lang.__Analiza_sprzedazy + "</title><meta http-equiv=\"Content-Type\" content=\"text/html; charset=" + Lang.windows + "\"/>" +
                    "<meta name=\"Author\" content=\"Example Vendor\" /><meta http-equiv=\"Reply-To\" content=\"help@vendor.example\" /></head>" +
                    "<body bgcolor=#B5F1B1><h1 align=center>" + Lang.___Analiza_sprzedazy + "<br>" + Lang.Zwrot_opakowan_dzien_po_dniu + "</h1><br><br>";

                tablica += komentarz.Replace("\n", "<br>");
                if (komentarz != "") tablica += "<br><br>";

                ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);

                string[] par = opcjeWyboru.Split('\n');
                tablica += "<table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";
                foreach (string p in par)
                {
                    string[] lin = p.Split('\t');
                    tablica += "<tr><td>" + lin[0] + "</td>";
                    if (lin.Length > 1) tablica += "<td>" + lin[1] + "</td>";
                    tablica += "</tr>";
                }


                tablica += "</table><br><table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";
                // The first header row holds the name heading followed by four headings per day.
                // The second row holds the day labels, each spanning four columns, followed by the
                // four total headings.
                tablica += "<tr><th>" + Lang.Nazwa_opakowania + "</th>";
                string wiersze = "<tr><td></td>";
                for (int i = 0; i < listaDob.RowCount; i++)
                {

                    tablica += "<td>" + Lang.Ilosc_sprzedana + "</td><td>" + Lang.Wartosc_sprzedazy + "</td><td>" + Lang._Ilosc_zwrocona + "</td><td>" + Lang._Wartosc_zwrotow + "</td>";
                    wiersze += "<td colspan=4 align=center>" + Lang.Raport_dobowy_nr + " " + listaDob.Rows[i].Cells[0].Value?.ToString() + "</td>";
                }

                tablica += "</tr>";
                tablica += wiersze + "<th>" + Lang.Ilosc_sprzedana + "</th><th>" + Lang.Wartosc_sprzedazy + "</th><th>" + Lang._Ilosc_zwrocona + "</th><th>" + Lang._Wartosc_zwrotow + "</th></tr>";

                // Sorted in place; j then links each packaging name to its row in wiersze1 and to
                // its slot in the four total arrays.
                wszystkieOpakowania.Sort();

                string[] wiersze1 = new string[wszystkieOpakowania.Count];
                for (int i = 0; i < wiersze1.Length; i++)
                {
                    if (i % 2 == 0)
                    {
                        wiersze1[i] = "<tr bgcolor=#E3CDBF><td>" + wszystkieOpakowania[i] + "</td>";
                    }
                    else
                    {
                        wiersze1[i] = "<tr bgcolor=#E6BDDF><td>" + wszystkieOpakowania[i] + "</td>";
                    }
                }


                double[] iloscSprzedSuma = new double[wszystkieOpakowania.Count];
                double[] wartoscSprzedSuma = new double[wszystkieOpakowania.Count];
                double[] iloscZwrotSuma = new double[wszystkieOpakowania.Count];
                double[] wartoscZwrotSuma = new double[wszystkieOpakowania.Count];

                for (int i = 0; i <= listaDob.RowCount - 1; i++)
                {
                    DaneDoby raport = (DaneDoby)listaDob.Rows[i].Cells[7].Value;
                    // These shared fields are cleared for each day. daneOpakowan then becomes a
                    // copy of the day's zwroty table, keyed by packaging name, with four doubles
                    // per entry.
                    linieOpakowan.Clear();
                    daneOpakowan.Clear();
                    // A day with null zwroty gets four empty cells for every packaging row.
                    if (raport.zwroty != null)
                    {
                        daneOpakowan = new Hashtable(raport.zwroty);
                        for (int j = 0; j < wiersze1.Length; j++)
                        {
                            object[] val = (object[])daneOpakowan[wszystkieOpakowania[j]];
                            if (val == null || val.Length == 0)
                            {
                                wiersze1[j] += "<td></td><td></td><td></td><td></td>";
                            }
                            else
                            {
                                // In the day columns, the two sold figures use up to three
                                // decimals and the two returned figures use two fixed decimals.
                                // The totals use up to three throughout, so a returned value of 5
                                // shows as 5.00 in a day column and as 5 in the totals.
                                wiersze1[j] += "<td align=right>" + string.Format("{0:# ### ### ##0.###}", (double)val[0]) + "</td>";
                                wiersze1[j] += "<td align=right>" + string.Format("{0:# ### ### ##0.###}", (double)val[1]) + "</td>";
                                wiersze1[j] += "<td align=right>" + string.Format("{0:# ### ### ##0.00}", (double)val[2]) + "</td>";
                                wiersze1[j] += "<td align=right>" + string.Format("{0:# ### ### ##0.00}", (double)val[3]) + "</td>";

                                iloscSprzedSuma[j] += (double)val[0];
                                wartoscSprzedSuma[j] += (double)val[1];
                                iloscZwrotSuma[j] += (double)val[2];
                                wartoscZwrotSuma[j] += (double)val[3];
                            }
                        }

                        ustawSplash("", i, 0);
                    }
                    else
                    {
                        for (int j = 0; j < wiersze1.Length; j++) wiersze1[j] += "<td></td><td></td><td></td><td></td>";
                    }
                }

                for (int i = 0; i < wiersze1.Length; i++)
                {
                    // Inside this loop t1 is a local string that hides the thread field of the
                    // same name; the splash thread itself is not affected.
                    string t0 = "<td align=right>" + string.Format("{0:# ### ### ##0.###}", iloscSprzedSuma[i]) + "</td>";
                    string t1 = "<td align=right>" + string.Format("{0:# ### ### ##0.###}", wartoscSprzedSuma[i]) + "</td>";
                    string t2 = "<td align=right>" + string.Format("{0:# ### ### ##0.###}", iloscZwrotSuma[i]) + "</td>";
                    string t3 = "<td align=right>" + string.Format("{0:# ### ### ##0.###}", wartoscZwrotSuma[i]) + "</td>";

                    tablica += wiersze1[i] + t0 + t1 + t2 + t3 + "</tr>";
                }

                tablica += "</table></body></html>";

                // Opened only after the page string is complete, as in the single-day export.
                System.IO.StreamWriter plik = new System.IO.StreamWriter(zapis, false, Encoding.GetEncoding(Lang.windows));

                plik.Write(tablica);
                plik.Flush();

                plik.Close();
            }
            catch (Exception raport)
            {
                fileFunctions.loguj(raport.ToString());
                koniec += raport.ToString() + "\r\n";
            }
            finally
            {
                this.Enabled = true;
                this.BringToFront();
                this.Refresh();
                Activate();
                if (splash != null && splash.Created)
                    zamknijSpl();
            }

            if (koniec != "")
            {
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + koniec);
            }
            else
            {
                info(Lang.Dane_zostaly_zapisane);
            }
        }

        /// <summary>
        /// Writes the overall summary: a block of rows for each card label in daneDlaEtykiet, then
        /// the selection options, then the combined product totals from sprzedazLaczna. Cards
        /// appear in Hashtable key order, which is not sorted.
        /// </summary>
        private void zapiszHTMLLS(string komentarz)
        {
            t1 = new Thread(pokazSplash);
            string koniec = "";
            string zapis = "";
            try
            {
                zapis = zapiszPlik(saveFileType.html);
                if (zapis == "")
                {
                    return;
                }

                t1.Start();
                Thread.Sleep(100);

                string tablica = "<html><head><title>" + Lang.__Analiza_sprzedazy + "</title><meta http-equiv=\"Content-Type\" content=\"text/html; charset=windows-1250\"/>" +
                    "<meta name=\"Author\" content=\"Example Vendor\" /><meta http-equiv=\"Reply-To\" content=\"help@vendor.example\" /></head>" +
                    "<body bgcolor=#B5F1B1><h1 align=center>" + Lang.___Analiza_sprzedazy + "<br>" + Lang.Sprzedaz_lacznie + "</h1><br><br>";

                tablica += komentarz.Replace("\n", "<br>");
                if (komentarz != "") tablica += "<br><br>";

                ustawSplash(Lang.Czekaj_trwa_zapis, 0, sprzedazLaczna.RowCount);
                int wiersz = listaDob.SelectedRows[0].Index;

                tablica += "<table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";

                foreach (string ww in daneDlaEtykiet.Keys)
                {
                    string dat;
                    // Every value in daneDlaEtykiet must be a daneEtykiety, or the cast throws and
                    // the export ends in the catch.
                    daneEtykiety ee = (daneEtykiety)daneDlaEtykiet[ww];
                    tablica += "<tr><td>" + Lang._Etykieta_karty + "</td><td>" + ww + "</td></tr>";
                    tablica += "<tr><td>" + Lang.NIP + "</td><td>" + ee.nip + "</td></tr>";
                    tablica += "<tr><td>" + Lang.____Numer_unikatowy + "</td><td>" + ee.numerUnikatowy + "</td></tr>";

                    tablica += "<tr><td>" + Lang.Model + "</td><td>" + ee.model + "</td></tr>";
                    tablica += "<tr><td>" + Lang.Tryb_fiskalny + "</td><td>" + ee.fiskalna + "</td></tr>";

                    // Period start and end are stored as two fields joined by '|' and printed as
                    // first + Lang.r_g + second. Any other field count, an empty string included,
                    // prints '-'.
                    string[] ss = ee.pDoby.Split('|');
                    if (ss.Length == 2) dat = ss[0] + Lang.r_g + ss[1];
                    else dat = "-";
                    tablica += "<tr><td>" + Lang.Poczatek_okresu + "</td><td>" + dat + "</td></tr>";

                    ss = ee.kDoby.Split('|');
                    if (ss.Length == 2) dat = ss[0] + Lang.r_g + ss[1];
                    else dat = "-";
                    tablica += "<tr><td>" + Lang.Koniec_okresu + "</td><td>" + dat + "</td></tr>";

                    // Receipt fields have three parts. The third is printed first and the other
                    // two follow in brackets, so 'A|B|C' becomes 'C (A' + Lang.r_g + 'B)'.
                    ss = ee.pParagon.Split('|');
                    if (ss.Length == 3) dat = ss[2] + " (" + ss[0] + Lang.r_g + ss[1] + ")";
                    else dat = "-";
                    tablica += "<tr><td>" + Lang._Pierwszy_paragon + "</td><td>" + dat + "</td></tr>";

                    ss = ee.oParagon.Split('|');
                    if (ss.Length == 3) dat = ss[2] + " (" + ss[0] + Lang.r_g + ss[1] + ")";
                    else dat = "-";
                    tablica += "<tr><td>" + Lang.Ostatni_paragon + "</td><td>" + dat + "</td></tr>";

                    tablica += "<tr><td>" + Lang.Waluta + "</td><td>" + ee.waluta + "</td></tr>";
                    tablica += "<tr><td>" + Lang._Zakonczonych_paragonow + "</td><td>" + ee.liczbaParagonow.ToString() + "</td></tr>";
                    // Amounts use space grouping with two fixed decimals, and Trim removes
                    // surrounding blanks from the formatted text.
                    tablica += "<tr><td>" + Lang.Laczna_naleznosc_raportow_dobowych + "</td><td>" + string.Format("{0:# ### ##0.00}", ee.lacznaNaleznosc).Trim() + "</td></tr>";
                    // The label itself contains a line break, which is turned into <br> inside the
                    // cell.
                    tablica += "<tr><td>" + Lang.Laczna_naleznosc_pozycji_paragonowychbez_uwzgledniania_rabatow_i_narzutow.Replace("\n", "<br>") + "</td><td>" + string.Format("{0:# ### ##0.00}", ee.lacznaSumaDobowa).Trim() + "</td></tr>";
                    // The count of cancelled receipts is followed by their total in brackets, with
                    // two decimals.
                    tablica += "<tr><td>" + Lang.__Anulowanych_paragonow + "</td><td>" + ee.anulParagonow.ToString() + string.Format(" (" + Lang.na_sume + " {0:0.00})", ee.sumaAnulowanychParagonow) + "</td></tr>";
                    tablica += "<tr><td>" + Lang.Anulowanych_pozycji + "</td><td>" + ee.anulPozycji.ToString() + "</td></tr>";
                }

                tablica += "</table><br><table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";
                string[] par = opcjeWyboru.Split('\n');
                foreach (string p in par)
                {
                    string[] lin = p.Split('\t');
                    tablica += "<tr><td>" + lin[0] + "</td>";
                    if (lin.Length > 1) tablica += "<td>" + lin[1] + "</td>";
                    tablica += "</tr>";
                }

                tablica += "</table><br><table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";

                tablica += "<tr><th>" + Lang.Nazwa_towaru + "</th><th>" + Lang.Ilosc + "</th><th>" + Lang.Wartosc + "</th></tr>";
                for (int i = 0; i < sprzedazLaczna.RowCount; i++)
                {
                    if (i % 2 == 0)
                    {
                        tablica += "<tr bgcolor=#E3CDBF>";
                    }
                    else
                    {
                        tablica += "<tr bgcolor=#E6BDDF>";
                    }
                    // Column 1 and the last two columns are skipped. With six columns, columns 0,
                    // 2 and 3 are written, matching the three headings above.
                    for (int j = 0; j < sprzedazLaczna.ColumnCount - 2; j++)
                    {
                        if (j != 1)
                        {
                            System.Windows.Forms.DataGridViewCell kolumna = sprzedazLaczna[j, i];
                            if (j == 0)
                            {
                                tablica += "<td align=left>" + kolumna.Value.ToString() + "</td>";
                            }
                            else
                            {
                                tablica += "<td align=right>" + kolumna.Value.ToString() + "</td>";
                            }
                        }
                    }
                    tablica += "</tr>";
                    ustawSplash("", i, 0);
                }

                tablica += "</table></body></html>";

                System.IO.StreamWriter plik = new System.IO.StreamWriter(zapis, false, Encoding.GetEncoding(Lang.windows));

                plik.Write(tablica);
                plik.Flush();

                plik.Close();
            }
            catch (Exception raport)
            {
                fileFunctions.loguj(raport.ToString());
                koniec += raport.ToString() + "\r\n";
            }
            finally
            {
                this.Enabled = true;
                this.BringToFront();
                this.Refresh();
                Activate();
                if (splash != null && splash.Created)
                    zamknijSpl();
            }

            if (koniec != "")
            {
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + koniec);
            }
            else
            {
                info(Lang.Dane_zostaly_zapisane);
            }
        }

        /// <summary>
        /// Writes the overall packaging totals from opakowaniaLacznie after the selection options.
        /// Every grid column is written under five headings, the first left-aligned and the rest
        /// right-aligned.
        /// </summary>
        private void zapisHTMLOp(string komentarz)
        {
            t1 = new Thread(pokazSplash);
            string koniec = "";
            string zapis = "";
            try
            {
                zapis = zapiszPlik(saveFileType.html);
                if (zapis == "")
                {
                    return;
                }

                t1.Start();
                Thread.Sleep(100);

                string tablica = "<html><head><title>" + Lang.__Analiza_sprzedazy + "</title><meta http-equiv=\"Content-Type\" content=\"text/html; charset=" + Lang.windows + "\"/>" +
                    "<meta name=\"Author\" content=\"Example Vendor\" /><meta http-equiv=\"Reply-To\" content=\"help@vendor.example\" /></head>" +
                    "<body bgcolor=#B5F1B1><h1 align=center>" + Lang.Sprzedaz_towarow + "<br>" + Lang.Sprzedaz_opakowan_lacznie + "</h1><br><br>";

                tablica += komentarz.Replace("\n", "<br>");
                if (komentarz != "") tablica += "<br><br>";

                // The progress range is the packaging row count, advanced once per row in the loop
                // below.
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, opakowaniaLacznie.RowCount);
                string[] par = opcjeWyboru.Split('\n');
                tablica += "<table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";
                foreach (string p in par)
                {
                    string[] lin = p.Split('\t');
                    tablica += "<tr><td>" + lin[0] + "</td>";
                    if (lin.Length > 1) tablica += "<td>" + lin[1] + "</td>";
                    tablica += "</tr>";
                }

                tablica += "</table><br><table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";

                tablica += "<tr><th>" + Lang.Nazwa_opakowania + "</th><th>" + Lang.Ilosc_sprzedana + "</th><th>" + Lang.Wartosc_sprzedazy + "</th><th>" + Lang._Ilosc_zwrocona + "</th><th>" + Lang._Wartosc_zwrotow + "</th></tr>";
                for (int i = 0; i < opakowaniaLacznie.RowCount; i++)
                {
                    if (i % 2 == 0)
                    {
                        tablica += "<tr bgcolor=#E3CDBF>";
                    }
                    else
                    {
                        tablica += "<tr bgcolor=#E6BDDF>";
                    }
                    for (int j = 0; j < opakowaniaLacznie.ColumnCount; j++)
                    {
                        System.Windows.Forms.DataGridViewCell kolumna = opakowaniaLacznie[j, i];

                        if (j == 0)
                        {
                            tablica += "<td align=left>" + kolumna.Value.ToString() + "</td>";
                        }
                        else
                        {
                            tablica += "<td align=right>" + kolumna.Value.ToString() + "</td>";
                        }
                    }
                    tablica += "</tr>";
                    ustawSplash("", i, 0);
                }

                tablica += "</table></body></html>";

                // As in the other in-memory exports, the file is opened only after the whole page
                // has been built.
                System.IO.StreamWriter plik = new System.IO.StreamWriter(zapis, false, Encoding.GetEncoding(Lang.windows));

                plik.Write(tablica);
                plik.Flush();

                plik.Close();
            }
            catch (Exception raport)
            {
                fileFunctions.loguj(raport.ToString());
                koniec += raport.ToString() + "\r\n";
            }
            finally
            {
                this.Enabled = true;
                this.BringToFront();
                this.Refresh();
                Activate();
                if (splash != null && splash.Created)
                    zamknijSpl();
            }

            if (koniec != "")
            {
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + koniec);
            }
            else
            {
                info(Lang.Dane_zostaly_zapisane);
            }
        }

    }
}
