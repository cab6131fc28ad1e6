/*
 * Builds a plain-text report from the loaded sales data when the print menu item is clicked, and
 * sends it to the printer. If vuoleBR is set, the click goes to mostraBR instead. Otherwise a
 * pytanieXLS dialog picks a report kind (wybor). The matching switch case then reads the grids, or
 * the DaneDoby objects kept in column 7 of listaDob, and appends fixed-width rows to one string. A
 * splash thread runs while the text is built: cases report progress through ustawSplash and poll
 * splash.koniec to stop early. The string is then split into lines and each is passed to
 * prints.wydrukTekstu, and a new prints(1) prints the result unless Cancel was pressed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    public partial class Form1 : Form
    {
        #region Buttony drukowania, BR i eksportu
        /// <summary>
        /// The steps run in a fixed order: choose the report, ask the follow-up question, check the
        /// data for case 8, start the splash, build txt, render the lines, close the splash, then
        /// print. The handler returns without printing in four situations: the dialog is cancelled,
        /// the current day has no timed services (case 8), there is no packaging data (cases 3 and
        /// 4), or a zero-quantity report finds nothing.
        /// </summary>
        void drukowanieToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // When vuoleBR is set, the print command shows the mostraBR view and nothing else in
            // this handler runs.
            if (vuoleBR)    {
                mostraBR(); return;
            }
            // A disabled export menu item makes the click do nothing, and no message is shown.
            if (!eksportujToolStripMenuItem.Enabled) {
                return;
            }
            // The dialog is modal. After it closes, wybor holds the chosen report number (-1 means
            // cancel) and komentarz holds an optional header text.
            var pyt = new pytanieXLS(saveFileType.drukowanie);
            pyt.ShowDialog(this);
            if (pyt.wybor == -1) {
                return;
            }
            // Processes pending window messages so the form repaints where the dialog was, before
            // the long report build starts.
            Application.DoEvents();
            // Each flag matters only for its own case. When set, days whose sales table (case 1)
            // or returns table (case 3) has no keys are left out of the report.
            bool sprSprzedazJest = false; bool opakZwrJest = false;
            // The question is asked only for report 1. Any answer other than Yes keeps days with
            // empty sales tables in the output.
            if (pyt.wybor == 1 && pytanie(Lang.Drukowac_tylko_doby_w_ktorych_byla_sprzedaz) == DialogResult.Yes)  {
                sprSprzedazJest = true;
            }
            // The question is asked only for report 3. Any answer other than Yes keeps days with
            // empty returns tables in the output.
            if (pyt.wybor == 3 && pytanie(Lang.Drukowac_tylko_doby_w_ktorych_byly_operacje_na_opakowaniach) == DialogResult.Yes)  {
                opakZwrJest = true;
            }
            // Report 8 is checked before the splash thread starts, so an empty day ends with just
            // an info message and there is no splash to close.
            if (pyt.wybor == 8) {
                // Column 7 of each listaDob row holds that day's DaneDoby object. Here the current
                // row is used, so one must exist.
                var tmpDD = (DaneDoby)listaDob.CurrentRow.Cells[7].Value;
                // The day counts as having no timed services only when nazwyUslugCzasowych is null
                // or empty and listaUslugCzasowych is also null. If either one has data, the
                // report goes ahead.
                if ((tmpDD.nazwyUslugCzasowych == null || tmpDD.nazwyUslugCzasowych.Count == 0) & tmpDD.listaUslugCzasowych == null) {
                    info(Lang.exportBrakUslugCzasowychDlaTejDoby);
                    return;
                }
            }
            // pokazSplash runs on its own thread. The switch below reaches it only through
            // ustawSplash, splash.koniec and zamknijSpl.
            t1 = new System.Threading.Thread(pokazSplash);
            t1.Start();
            // A fixed 300 ms pause follows the thread start, before the first ustawSplash call in
            // the switch.
            System.Threading.Thread.Sleep(300);
            // txt collects the whole report. Every case appends to it, and it is split on '\n'
            // only after the switch.
            string txt = "";
            // A non-empty dialog comment heads the report. "Title" becomes "Title\n\n": the title
            // line, then one empty line.
            if (pyt.komentarz != "")   {
                txt += pyt.komentarz + "\n\n";
            }
            // Set only by cases 16, 17 and 18, when at least one row with a quantity not above
            // zero was written. It is read after rendering to decide whether to print.
            bool jestCosBezIloci = false;
            // A wybor value with no matching case leaves txt holding only the comment header,
            // which is still rendered and printed. Progress calls follow one pattern: first
            // Lang.Czekaj, 0 and a total, then an empty text, the running index and 0.
            switch (pyt.wybor)
            {
                case 0:
                    // Case 0 prints the selected day's summary, product grid and packaging grid.
                    // The splash total is the sum of both row counts because splLicz keeps
                    // counting across the two loops: 12 product rows and 3 packaging rows give 15.
                    ustawSplash(Lang.Czekaj, 0, daneTowarow.RowCount + opakowania.RowCount);
                    // Uses the first selected row of listaDob, which must exist. Column 4 of that
                    // row holds the day's summary text.
                    int indeks = (int)listaDob.SelectedRows[0].Index;
                    // Each summary line must contain a tab, because tmpW[1] is read with no length
                    // check. "Name\tValue" prints Name padded to 40 characters, a space, then
                    // Value.
                    var liSpl = listaDob.Rows[indeks].Cells[4].Value.ToString().Split('\n');
                    foreach (string tmpWyc in liSpl)
                    {
                        var tmpW = tmpWyc.Split('\t');
                        txt += string.Format("{0,-40} {1}\n",tmpW[0],tmpW[1]);
                    }
                    txt += "\n\n";
                    int splLicz = 0;
                    // Each product row is written as its 1-based number, the name left-aligned in
                    // 40 columns, then cells 1 to 3, the last two right-aligned in 10. Cancelling
                    // the splash stops this loop.
                    for (int i = 0; i < daneTowarow.RowCount; i++)
                    {
                        DataGridViewRow wiersz = daneTowarow.Rows[i];
                        txt += string.Format("{0})\t{1,-40} | {2} | {3,10} | {4,10}\n", i + 1, wiersz.Cells[0].Value.ToString(), wiersz.Cells[1].Value, wiersz.Cells[2].Value, wiersz.Cells[3].Value);
                        ustawSplash("", splLicz++, 0);
                        if (splash.koniec)  {
                            break;
                        }
                    }
                    // The packaging section appears only when the grid has rows. Its loop has no
                    // cancel check, so once reached it writes every row.
                    if ( opakowania.RowCount > 0)    {
                        txt += "\n\n" + Lang.OPAKOWANIA + "\n\n";
                        for (int i = 0; i < opakowania.RowCount; i++)
                        {
                            DataGridViewRow wiersz = opakowania.Rows[i];
                            txt += string.Format("{0})\t{1,-30} | {2,5} | {3,5} | {4,5} | {5,5}\n", i + 1, wiersz.Cells[0].Value.ToString(), wiersz.Cells[1].Value, wiersz.Cells[2].Value, wiersz.Cells[3].Value, wiersz.Cells[4].Value);
                            ustawSplash("", splLicz++, 0);
                        }
                    }
                    break;
                // Case 1 prints one block per day from DaneDoby.sprzedaz and ends each block with
                // a form feed character. Days with a null table are skipped entirely.
                case 1:	//Sprzedaż dobowa osobno
                    ustawSplash(Lang.Czekaj, 0, listaDob.RowCount);
                    for (int i = 0; i < listaDob.RowCount; i++)
                    {
                        // dane is a form field reused as scratch space. It is cleared, then
                        // replaced by a new Hashtable copied from the day's table, so changing
                        // dane later does not change dd.sprzedaz.
                        dane.Clear();
                        DaneDoby dd = (DaneDoby)listaDob.Rows[i].Cells[7].Value;
                        if (dd.sprzedaz != null)
                        {
                            dane = new Hashtable(dd.sprzedaz);
                            // A day is skipped only when its table is empty and the user asked for
                            // days with sales only. Otherwise an empty day still prints its
                            // header.
                            if ( !(dane.Keys.Count == 0 && sprSprzedazJest) )
                            {
                                // Copying into a SortedList orders the rows by the default string
                                // comparer, since Hashtable enumeration order is unspecified. Keys
                                // Woda and Chleb print as 1) Chleb, 2) Woda. Every key must be a
                                // string, or the foreach cast throws.
                                var tmpListaIdx = new SortedList<string,object> ();
                                foreach (string ok in dane.Keys)    {
                                    tmpListaIdx.Add(ok,dane[ok]);
                                }
                                // Day header: unique number, day number and end-of-day value,
                                // followed by one blank line.
                                txt += dd.numerUnikatowy + "; " + Lang.doba_numer + " " + dd.numerDoby + " " + Lang._z_dnia + " " + dd.koniecDoby +
                                    "\n\n";
                                int licz = 1;
                                foreach (string ok in tmpListaIdx.Keys)
                                {
                                    // Each value is an object array whose first three entries fill
                                    // the three numeric columns. A shorter array throws here.
                                    var tmp = (object[])tmpListaIdx[ok];
                                    txt += string.Format("{0})\t{1,-42} | {2,5} | {3,5} | {4,5} \n",
                                        licz++, ok, tmp[0], tmp[1], tmp[2]);
                                }
                                // On cancel the day loop ends before the form feed is added, so
                                // the last block written has no trailing page break and no
                                // progress update.
                                if (splash.koniec)  {
                                    break;
                                }
                                // The form feed character separates the days inside the text
                                // passed to the printing code.
                                txt += "\f";
                                ustawSplash("", i, 0);
                            }
                        }
                    }
                    break;
                // Case 3 works like case 1 but reads DaneDoby.zwroty and prints four value
                // columns. It runs only when the combined packaging grid opakowaniaLacznie has
                // rows.
                case 3:	//Zwroty dobowe na paragonach osobno
                    if (opakowaniaLacznie.RowCount > 0)  {
                        ustawSplash(Lang.Czekaj, 0, listaDob.RowCount);
                        for (int i = 0; i < listaDob.RowCount; i++)
                        {
                            dane.Clear();
                            DaneDoby dd = (DaneDoby)listaDob.Rows[i].Cells[7].Value;
                            if (dd.zwroty != null)
                            {
                                dane = new Hashtable(dd.zwroty);
                                // With opakZwrJest set, days whose returns table is empty are left
                                // out. Otherwise they still print their header.
                                if (!(dane.Keys.Count == 0 && opakZwrJest))
                                {
                                    var tmpListaIdx = new SortedList<string,object> ();
                                    foreach (string ok in dane.Keys)    {
                                        tmpListaIdx.Add(ok,dane[ok]);
                                    }
                                    txt += dd.numerUnikatowy + "; " + Lang.doba_numer + " " + dd.numerDoby + " " + Lang._z_dnia + " " + dd.koniecDoby + "\n\n";
                                    int licz = 1;
                                    foreach (string ok in tmpListaIdx.Keys)
                                    {
                                        // Return entries are object arrays with at least four
                                        // values, shown in 5-character columns after a
                                        // 32-character name.
                                        var tmp = (object[])tmpListaIdx[ok];
                                        txt += string.Format("{0})\t{1,-32} | {2,5} | {3,5} | {4,5} | {5,5}\n",
                                            licz++, ok, tmp[0], tmp[1], tmp[2], tmp[3]);
                                    }
                                    if (splash.koniec)
                                    {
                                        break;
                                    }
                                    txt += "\f";
                                    ustawSplash("", i, 0);
                                }
                            }
                        }
                    } else
                    {
                        // The splash thread is already running here, so it is closed before the
                        // error box appears. Unlike the case 8 check, this path must close it.
                        zamknijSpl(); blad(Lang.Brak_danych_o_sprzedazy_opakowan_zwrotnych); return;
                    }
                    break;
                case 2:	//Sprzedaż łączna
                    // Case 2 prints the combined sales grid with the name and cells 2 and 3. Cell
                    // 1 is not printed.
                    ustawSplash(Lang.Czekaj, 0, sprzedazLaczna.RowCount);
                    txt += Lang.SPRZEDAZ_LACZNA + "\n\n";
                    for (int i = 0; i < sprzedazLaczna.RowCount; i++)
                    {
                        DataGridViewRow wiersz = sprzedazLaczna.Rows[i];
                        txt += string.Format("{0})\t{1,-40} | {2,10} | {3,10}\n",
                            i + 1, wiersz.Cells[0].Value.ToString(), wiersz.Cells[2].Value, wiersz.Cells[3].Value);
                        if (splash.koniec)  {
                            break;
                        }
                        ustawSplash("", i, 0);
                    }
                    break;
                case 4:	//Zwroty dobowe na paragonach łącznie
                    // Case 4 prints the combined packaging grid with four value columns. It
                    // follows the same empty-grid rule and error path as case 3.
                    if (opakowaniaLacznie.RowCount > 0)  {
                        ustawSplash(Lang.Czekaj, 0, opakowaniaLacznie.RowCount);
                        txt += Lang.OPAKOWANIA_ZWROTNE_LACZNIE + "\n\n";
                        for (int i = 0; i < opakowaniaLacznie.RowCount; i++)
                        {
                            DataGridViewRow wiersz = opakowaniaLacznie.Rows[i];
                            txt += string.Format("{0})\t{1,-30} | {2,5} | {3,5} | {4,5} | {5,5}\n",
                                i + 1, wiersz.Cells[0].Value.ToString(), wiersz.Cells[1].Value, wiersz.Cells[2].Value, wiersz.Cells[3].Value, wiersz.Cells[4].Value);
                            if (splash.koniec)  {
                                break;
                            }
                            ustawSplash("", i, 0);
                        }
                    } else
                    {
                        zamknijSpl(); blad(Lang.Brak_danych_o_sprzedazy_opakowan_zwrotnych); return;
                    }
                    break;
                #region printing paragon entries for supplied doba - current selected doba
                case 5:	//Wszystkie pozycje paragonowe dla danej doby (w podzie³e) - dla aktywnej doby
                    // Case 5 lists every receipt line and return line of the current row's day,
                    // with one counter for the whole day. Progress is counted in receipts, not
                    // lines.
                    DaneDoby aktywnaDoba = (DaneDoby)listaDob.CurrentRow.Cells[7].Value;
                    ustawSplash(Lang.Czekaj, 0, aktywnaDoba.listaParagonow.Count);
                    // The same summary block as case 0, but taken from CurrentRow instead of
                    // SelectedRows[0]. Every line still needs a tab.
                    var liSpl1 = listaDob.CurrentRow.Cells[4].Value.ToString().Split('\n');
                    foreach (string  tmpWyc in liSpl1)
                    {
                        var tmpW = tmpWyc.Split('\t');
                        txt += string.Format("{0,-40} {1}\n",tmpW[0],tmpW[1]);
                    }
                    txt += "\n\n";
                    int lic = 1;
                    // Three header lines label the day number, end date and unique number, each
                    // with a tab after the label.
                    txt += Lang.exportLinieParagonoweNumerDoby + "\t" + aktywnaDoba.numerDoby + "\n";
                    txt += Lang.exportLinieParagonoweData + "\t" + aktywnaDoba.koniecDoby + "\n";
                    txt += Lang.exportLinieParagonoweNumerUnikatowy + "\t" + aktywnaDoba.numerUnikatowy + "\n\n";
                    // Virtual-till data (daneZKasyWirtualnej) adds a registration-number column.
                    // The header and row formats therefore come in two variants that keep the same
                    // column widths.
                    if (!daneZKasyWirtualnej) {
                        // Each entry spans two text lines. The first holds name, quantity, price,
                        // value and rate; the indented second line holds receipt number, day,
                        // date, time and cashier.
                        txt += string.Format("\t{0,-40} | {1,10} | {2,10} | {3,10} | {4,10} \n {5,25} | {6,10} | {7,10} | {8,10} | {9,10}\n", Lang.exportLinieParagonoweNazwa, Lang.exportLinieParagonoweIlość, Lang.exportLinieParagonoweCena, Lang.exportLinieParagonoweWartość, Lang.exportLinieParagonoweStawka, Lang.exportLinieParagonoweNumerParagonu, Lang.exportLinieParagonoweNumerDoby, Lang.exportLinieParagonoweData, Lang.exportLinieParagonoweCzas, Lang.kasjer);
                    } else {
                        txt += string.Format("\t{0,-40} | {1,10} | {2,10} | {3,10} | {4,10} \n {5,25} | {6,10} | {7,10} | {8,10} | {9,10} | {10,10}\n", Lang.exportLinieParagonoweNazwa, Lang.exportLinieParagonoweIlość, Lang.exportLinieParagonoweCena, Lang.exportLinieParagonoweWartość, Lang.exportLinieParagonoweStawka, Lang.exportLinieParagonoweNumerParagonu, Lang.exportLinieParagonoweNumerDoby, Lang.exportLinieParagonoweData, Lang.exportLinieParagonoweCzas, Lang.kasjer, Lang.exportLinieParagonoweNumerRejestracyjny);
                    }
                    for (int i = 0; i < aktywnaDoba.listaParagonow.Count; i++)
                    {
                        Paragon par = aktywnaDoba.listaParagonow[i];
                        // A receipt's sale lines come first, then its returns, all sharing the
                        // running number lic. A receipt with two items and one return, after 4
                        // earlier lines, gets numbers 5, 6 and 7.
                        for (int j = 0; j < par.listaPozycji.Count; j++)
                        {
                            LiniaParagonowa pozycja = par.listaPozycji[j];
                            if (!daneZKasyWirtualnej) {
                                txt += string.Format("{0})\t{1,-40} | {2,10} | {3,10} | {4,10} | {5,10} \n {6,25} | {7,10} | {8,10} | {9,10} | {10,10}\n", lic++, pozycja.nazwa, pozycja.ilosc, pozycja.cena, pozycja.wartosc, pozycja.stawka, par.getNumer(), aktywnaDoba.numerDoby, par.data, par.czas, par.kasjer);
                            } else {
                                txt += string.Format("{0})\t{1,-40} | {2,10} | {3,10} | {4,10} | {5,10} \n {6,25} | {7,10} | {8,10} | {9,10} | {10,10} | {11,10}\n", lic++, pozycja.nazwa, pozycja.ilosc, pozycja.cena, pozycja.wartosc, pozycja.stawka, par.getNumer(), aktywnaDoba.numerDoby, par.data, par.czas, par.kasjer, par.numerRejestracyjny);
                            }
                        }
                        // Return lines use one layout with no registration column, even for
                        // virtual-till data, and a 15-character day column.
                        for (int j = 0; j < par.listaZwrotow.Count; j++)
                        {
                            LiniaParagonowa zwrot = par.listaZwrotow[j];
                            txt += string.Format("{0})\t{1,-40} | {2,10} | {3,10} | {4,10} | {5,10} \n {6,25} | {7,15} | {8,10} | {9,10} {10,10}\n",
                                lic++, zwrot.nazwa, zwrot.ilosc, zwrot.cena, zwrot.wartosc, zwrot.stawka, par.getNumer(), aktywnaDoba.numerDoby, par.data, par.czas, par.kasjer);
                        }
                        // Progress is set before the cancel check, so the bar reaches the index of
                        // the receipt where Cancel was seen.
                        ustawSplash("", i, 0);
                        if (splash.koniec)  {
                            break;
                        }
                    }
                    break;
                case 6:	//Wszystkie pozycje paragonowe dla danej doby (w podzie³e) - wszystkie doby
                    // Case 6 repeats case 5 for every day in listaDob. Each day gets its own
                    // header block, numbering restarting at 1, and a closing line of tildes.
                    // aktywnaDoba and lic are declared in case 5 and reused here and in later
                    // cases, each of which assigns them before use.
                    ustawSplash(Lang.Czekaj, 0, listaDob.RowCount);
                    for (int i = 0; i < listaDob.RowCount; i++)
                    {
                        aktywnaDoba = (DaneDoby)listaDob.Rows[i].Cells[7].Value;
                        txt += "\n\n" + Lang.exportLinieParagonoweNumerDoby + "\t" + aktywnaDoba.numerDoby + "\n";
                        txt += Lang.exportLinieParagonoweData + "\t" + aktywnaDoba.koniecDoby + "\n";
                        txt += Lang.exportLinieParagonoweNumerUnikatowy + "\t" + aktywnaDoba.numerUnikatowy + "\n\n";
                        if (!daneZKasyWirtualnej) {
                            txt += string.Format("\t{0,-40} | {1,10} | {2,10} | {3,10} | {4,10} \n {5,25} | {6,10} | {7,10} | {8,10} | {9,10}\n", Lang.exportLinieParagonoweNazwa, Lang.exportLinieParagonoweIlość, Lang.exportLinieParagonoweCena, Lang.exportLinieParagonoweWartość, Lang.exportLinieParagonoweStawka, Lang.exportLinieParagonoweNumerParagonu, Lang.exportLinieParagonoweNumerDoby, Lang.exportLinieParagonoweData, Lang.exportLinieParagonoweCzas, Lang.kasjer);
                        } else {
                            txt += string.Format("\t{0,-40} | {1,10} | {2,10} | {3,10} | {4,10} \n {5,25} | {6,10} | {7,10} | {8,10} | {9,10} | {10,10}\n", Lang.exportLinieParagonoweNazwa, Lang.exportLinieParagonoweIlość, Lang.exportLinieParagonoweCena, Lang.exportLinieParagonoweWartość, Lang.exportLinieParagonoweStawka, Lang.exportLinieParagonoweNumerParagonu, Lang.exportLinieParagonoweNumerDoby, Lang.exportLinieParagonoweData, Lang.exportLinieParagonoweCzas, Lang.kasjer, Lang.exportLinieParagonoweNumerRejestracyjny);
                        }
                        lic = 1;
                        for (int j = 0; j < aktywnaDoba.listaParagonow.Count; j++)
                        {
                            Paragon par = aktywnaDoba.listaParagonow[j];
                            for (int k = 0; k < par.listaPozycji.Count; k++)
                            {
                                LiniaParagonowa pozycja = par.listaPozycji[k];
                                if (!daneZKasyWirtualnej) {
                                    txt += string.Format("{0})\t{1,-40} | {2,10} | {3,10} | {4,10} | {5,10} \n {6,25} | {7,10} | {8,10} | {9,10} | {10,10}\n", lic++, pozycja.nazwa, pozycja.ilosc, pozycja.cena, pozycja.wartosc, pozycja.stawka, par.getNumer(), aktywnaDoba.numerDoby, par.data, par.czas, par.kasjer);
                                } else {
                                    txt += string.Format("{0})\t{1,-40} | {2,10} | {3,10} | {4,10} | {5,10} \n {6,25} | {7,10} | {8,10} | {9,10} | {10,10} | {11,10}\n", lic++, pozycja.nazwa, pozycja.ilosc, pozycja.cena, pozycja.wartosc, pozycja.stawka, par.getNumer(), aktywnaDoba.numerDoby, par.data, par.czas, par.kasjer, par.numerRejestracyjny);
                                }
                            }
                            for (int k = 0; k < par.listaZwrotow.Count; k++)
                            {
                                LiniaParagonowa zwrot = par.listaZwrotow[k];
                                txt += string.Format("{0})\t{1,-40} | {2,10} | {3,10} | {4,10} | {5,10} \n {6,25} | {7,15} | {8,10} | {9,10} | {10,10}\n",
                                    lic++, zwrot.nazwa, zwrot.ilosc, zwrot.cena, zwrot.wartosc, zwrot.stawka, par.getNumer(), aktywnaDoba.numerDoby, par.data, par.czas, par.kasjer);
                            }
                            // A cancel ends only this day's receipt loop. The tilde line and
                            // progress update still follow, and each later day then stops after
                            // its first receipt while splash.koniec stays set.
                            if (splash.koniec)  {
                                break;
                            }
                        }
                        // This separator ends in "\r\n". After the split on '\n', its line keeps a
                        // trailing '\r'.
                        txt += "~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~\r\n";
                        ustawSplash("", i, 0);
                    }
                    break;
                #endregion
                case 7:	//Paragony ³¹cznie (w podzie³ce)
                    // Case 7 writes all days into one table with one running number for every
                    // line. It adds the day's unique number as a 15-character column before the
                    // cashier.
                    ustawSplash(Lang.Czekaj, 0, listaDob.RowCount);
                    lic = 1;
                    if (!daneZKasyWirtualnej) {
                        txt += string.Format("\t{0,-40} | {1,10} | {2,10} | {3,10} | {4,10} \n {5,25} | {6,10} | {7,10} | {8,10} | {9,15} | {10,10}\n", Lang.exportLinieParagonoweNazwa, Lang.exportLinieParagonoweIlość, Lang.exportLinieParagonoweCena, Lang.exportLinieParagonoweWartość, Lang.exportLinieParagonoweStawka, Lang.exportLinieParagonoweNumerParagonu, Lang.exportLinieParagonoweNumerDoby, Lang.exportLinieParagonoweData, Lang.exportLinieParagonoweCzas, Lang.exportLinieParagonoweNumerUnikatowy, Lang.kasjer);
                    } else {
                        txt += string.Format("\t{0,-40} | {1,10} | {2,10} | {3,10} | {4,10} \n {5,25} | {6,10} | {7,10} | {8,10} | {9,15} | {10,10} | {11,10}\n", Lang.exportLinieParagonoweNazwa, Lang.exportLinieParagonoweIlość, Lang.exportLinieParagonoweCena, Lang.exportLinieParagonoweWartość, Lang.exportLinieParagonoweStawka, Lang.exportLinieParagonoweNumerParagonu, Lang.exportLinieParagonoweNumerDoby, Lang.exportLinieParagonoweData, Lang.exportLinieParagonoweCzas, Lang.exportLinieParagonoweNumerUnikatowy, Lang.kasjer, Lang.exportLinieParagonoweNumerRejestracyjny);
                    }
                    for (int i = 0; i < listaDob.RowCount; i++)
                    {
                        aktywnaDoba = (DaneDoby)listaDob.Rows[i].Cells[7].Value;
                        for (int j = 0; j < aktywnaDoba.listaParagonow.Count; j++)
                        {
                            Paragon par = aktywnaDoba.listaParagonow[j];
                            for (int k = 0; k < par.listaPozycji.Count; k++)
                            {
                                LiniaParagonowa pozycja = par.listaPozycji[k];
                                if (!daneZKasyWirtualnej) {
                                    txt += string.Format("{0})\t{1,-40} | {2,10} | {3,10} | {4,10} | {5,10} \n {6,25} | {7,10} | {8,10} | {9,10} | {10,15} | {11,10}\n", lic++, pozycja.nazwa, pozycja.ilosc, pozycja.cena, pozycja.wartosc, pozycja.stawka, par.getNumer(), aktywnaDoba.numerDoby, par.data, par.czas, aktywnaDoba.numerUnikatowy, par.kasjer);
                                } else {
                                    txt += string.Format("{0})\t{1,-40} | {2,10} | {3,10} | {4,10} | {5,10} \n {6,25} | {7,10} | {8,10} | {9,10} | {10,15} | {11,10} | {12,10}\n", lic++, pozycja.nazwa, pozycja.ilosc, pozycja.cena, pozycja.wartosc, pozycja.stawka, par.getNumer(), aktywnaDoba.numerDoby, par.data, par.czas, aktywnaDoba.numerUnikatowy, par.kasjer, par.numerRejestracyjny);
                                }
                            }
                            for (int k = 0; k < par.listaZwrotow.Count; k++)
                            {
                                LiniaParagonowa zwrot = par.listaZwrotow[k];
                                txt += string.Format("{0})\t{1,-40} | {2,10} | {3,10} | {4,10} | {5,10} \n {6,25} | {7,15} | {8,10} | {9,10} | {10,15} | {11,10}\n",
                                    lic++, zwrot.nazwa, zwrot.ilosc, zwrot.cena, zwrot.wartosc, zwrot.stawka, par.getNumer(), aktywnaDoba.numerDoby, par.data, par.czas, aktywnaDoba.numerUnikatowy, par.kasjer);
                            }
                            // Cancel leaves only the current day's receipt loop; the day loop
                            // continues as in case 6.
                            if (splash.koniec)  {
                                break;
                            }
                        }
                        ustawSplash("", i, 0);
                    }
                    break;
                case 12:	//"Wszelkie zaliczkowe rozliczenia uslug" (w podzie³ce)
                    // Case 12 keeps only receipt lines flagged liniaRozliczeniaZaliczki and prints
                    // their name, value and rate. It uses one running number across all days and
                    // does not read returns.
                    ustawSplash(Lang.Czekaj, 0, listaDob.RowCount);
                    lic = 1;
                    txt += string.Format("\t{0,-40} | {1,10} | {2,10} \n {3,25} | {4,10} | {5,10} | {6,10} | {7,15} | {8,10}\n", Lang.exportLinieParagonoweNazwa, Lang.exportLinieParagonoweWartość, Lang.exportLinieParagonoweStawka, Lang.exportLinieParagonoweNumerParagonu, Lang.exportLinieParagonoweNumerDoby, Lang.exportLinieParagonoweData, Lang.exportLinieParagonoweCzas, Lang.exportLinieParagonoweNumerUnikatowy, Lang.kasjer);
                    for (int i = 0; i < listaDob.RowCount; i++)
                    {
                        aktywnaDoba = (DaneDoby)listaDob.Rows[i].Cells[7].Value;
                        foreach (Paragon par in aktywnaDoba.listaParagonow)
                        {
                            for (int k = 0; k < par.listaPozycji.Count; k++)
                            {
                                LiniaParagonowa pozycja = par.listaPozycji[k];
                                // Unflagged lines are skipped without changing lic, so the
                                // numbering counts only the printed lines.
                                if (pozycja.liniaRozliczeniaZaliczki) {
                                    txt += string.Format("{0})\t{1,-40} {2,10} | {3,10} \n {4,25} | {5,10} | {6,10} | {7,10} | {8,15} | {9,10}\n", lic++, pozycja.nazwa, pozycja.wartosc, pozycja.stawka, par.getNumer(), aktywnaDoba.numerDoby, par.data, par.czas, aktywnaDoba.numerUnikatowy, par.kasjer);
                                }
                            }
                            if (splash.koniec)  {
                                break;
                            }
                        }
                        ustawSplash("", i, 0);
                    }
                    break;
                #region printing uslugi czasowe ("service-based" paragon data) for a given doba (selected doba, all dobas)
                case 8:	//Usługi czasowe dla danej doby
                    // Case 8 lists the current day's timed services, then a count table per
                    // tariff. The day's data presence was checked before the splash started.
                    aktywnaDoba = (DaneDoby)listaDob.CurrentRow.Cells[7].Value;
                    ustawSplash(Lang.Czekaj, 0, aktywnaDoba.listaParagonow.Count);
                    var liSpl2 = listaDob.CurrentRow.Cells[4].Value.ToString().Split('\n');
                    foreach (string  tmpWyc in liSpl2)
                    {
                        var tmpW = tmpWyc.Split('\t');
                        txt += string.Format("{0,-40} {1}\n",tmpW[0],tmpW[1]);
                    }
                    txt += "\n\n";
                    lic = 1;
                    txt += Lang.exportLinieParagonoweNumerDoby + "\t\t\t\t" + aktywnaDoba.numerDoby + "\n";
                    txt += Lang.exportLinieParagonoweData + "\t\t\t\t" + aktywnaDoba.koniecDoby + "\n";
                    txt += Lang.exportLinieParagonoweNumerUnikatowy + "\t\t" + aktywnaDoba.numerUnikatowy + "\n\n";
                    txt += string.Format("\t{0, 25} | {1,25} | {2,10} \n {3,25} | {4,10} | {5,10} | {6,10}\n", Lang.exportPoczatekUslugiCzasowej,
                                         Lang.exportKoniecUslugiCzasowej, Lang.exportNumerUslugiCzasowej,
                                         Lang.exportNumerCennikaUslugiCzasowej, Lang.exportLinieParagonoweNumerParagonu,
                                         Lang.exportLinieParagonoweNumerDoby, Lang.exportLinieParagonoweData);
                    // The order here is fixed: reset the ticket counters, build the day's service
                    // list, then read the per-tariff counts.
                    obslugaUslugCzasowych.kasujIloscKwitow();
                    List<UslugaCzasowa> lblac = obslugaUslugCzasowych.listaUslugCzasowychDlaDoby(aktywnaDoba);
                    Dictionary<string,daneUslugiCzasowej> lbIloscNazwaCen = obslugaUslugCzasowych.getIloscKwitowDlaCennika();
                    // This loop has no cancel check, so every service of the day is written.
                    for (int i = 0; i < lblac.Count; i++)
                    {
                        UslugaCzasowa usl = lblac[i];
                        // Zero values become placeholders. Ticket number 0 prints as '-'.
                        // Price-list number 0 prints the tariff name alone; otherwise 3 with the
                        // name Standard gives 3(Standard). Receipt number "0" prints as '-', and a
                        // null receipt date becomes an empty string.
                        string tmpNK = usl.numerKwitu == 0 ? "-" : usl.numerKwitu.ToString();
                        string tmpNC = usl.numerCennika == 0 ? usl.nazwaCennika : usl.numerCennika + "(" + usl.nazwaCennika + ")";
                        string nPar = usl.numerParagonu.Equals("0") ? "-" : usl.numerParagonu;
                        string dPar = usl.dataParagonu ?? "";
                        // The second line places tariff, receipt number, day and receipt date
                        // under the first line's start, end and ticket columns.
                        txt += string.Format("{0})\t{1,25} | {2,25} | {3,10} \n {4,25} | {5,10} | {6,10} | {7,10}\n", lic++,
                                             usl.getPoczatekUslugi(), usl.getKoniecUslugi(), tmpNK, tmpNC, nPar, aktywnaDoba.numerDoby, dPar, usl.dataParagonu);
                        ustawSplash("", i, 0);
                    }
                    // For each tariff name the quantity column shows issued plus cancelled,
                    // followed by each count: 5 issued and 2 cancelled print 7 | 5 | 2. An empty
                    // name is shown as Lang.Paragonow.
                    txt += string.Format("\n\n{0,25} | {1,15} | {2,15} | {3,15}\n",Lang.exportLinieParagonoweNazwa,Lang.exportLinieParagonoweIlość,Lang.UslugiCzasowe_wystawionych,Lang.UslugiCzasowe_anulowanych);
                    foreach (string name in lbIloscNazwaCen.Keys)
                    {
                        txt += string.Format("{0,25} | {1,15} | {2,15} | {3,15}\n",name.Equals("") ? Lang.Paragonow : name,lbIloscNazwaCen[name].liczbaWystawionych+lbIloscNazwaCen[name].liczbaAnulowanych,lbIloscNazwaCen[name].liczbaWystawionych,lbIloscNazwaCen[name].liczbaAnulowanych);
                    }
                    break;
                case 9:	//Usługi czasowe dla wszystkich dób
                    // Case 9 uses the case 8 layout for every day but drops the receipt date
                    // column. After the loop it adds a grand-total table.
                    ustawSplash(Lang.Czekaj, 0, listaDob.RowCount);
                    // The counters are reset once, before the day loop, rather than once per day.
                    obslugaUslugCzasowych.kasujIloscKwitow();
                    // This case has no splash.koniec check, so every day is listed even after
                    // Cancel. Printing is still skipped afterwards, because jestKoniec is read
                    // after the switch.
                    for (int i = 0; i < listaDob.RowCount; i++)
                    {
                        aktywnaDoba = (DaneDoby)listaDob.Rows[i].Cells[7].Value;
                        lic = 1;
                        txt += "~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~\r\n";
                        txt += Lang.exportLinieParagonoweNumerDoby + "\t\t\t\t" + aktywnaDoba.numerDoby + "\n";
                        txt += Lang.exportLinieParagonoweData + "\t\t\t\t" + aktywnaDoba.koniecDoby + "\n";
                        txt += Lang.exportLinieParagonoweNumerUnikatowy + "\t\t" + aktywnaDoba.numerUnikatowy + "\n\n";
                        txt += string.Format("\t{0, 25} | {1,25} | {2,10} \n {3,25} | {4,10} | {5,10} | {6,10}\n",
                                             Lang.exportPoczatekUslugiCzasowej,Lang.exportKoniecUslugiCzasowej,Lang.exportNumerUslugiCzasowej,
                                             Lang.exportNumerCennikaUslugiCzasowej,Lang.exportLinieParagonoweNumerParagonu,Lang.exportLinieParagonoweNumerDoby,Lang.exportLinieParagonoweData);
                        lblac = obslugaUslugCzasowych.listaUslugCzasowychDlaDoby(aktywnaDoba);
                        // The per-day counts are read right after that day's list is built, then
                        // printed under the day's rows.
                        lbIloscNazwaCen = obslugaUslugCzasowych.getIloscKwitowDlaCennika();
                        for (int j = 0; j < lblac.Count; j++)
                        {
                            UslugaCzasowa usl = lblac[j];
                            string tmpNK = usl.numerKwitu == 0 ? "-" : usl.numerKwitu.ToString();
                            string tmpNC = usl.numerCennika == 0 ? usl.nazwaCennika : usl.numerCennika + "(" + usl.nazwaCennika + ")";
                            string nPar = usl.numerParagonu.Equals("0") ? "-" : usl.numerParagonu;
                            string dPar = usl.dataParagonu ?? "";
                            txt += string.Format("{0})\t{1,25} | {2,25} | {3,10} \n {4,25} | {5,10} | {6,10}\n",
                                                 lic++, usl.getPoczatekUslugi(), usl.getKoniecUslugi(),tmpNK, tmpNC, nPar, aktywnaDoba.numerDoby);
                        }
                        txt += string.Format("\n\n{0,25} | {1,15} | {2,15} | {3,15}\n",Lang.exportLinieParagonoweNazwa,Lang.exportLinieParagonoweIlość,Lang.UslugiCzasowe_wystawionych,Lang.UslugiCzasowe_anulowanych);
                        foreach (string name in lbIloscNazwaCen.Keys)
                        {
                            txt += String.Format("{0,25} | {1,15} | {2,15} | {3,15}\n",name.Equals("") ? Lang.Paragonow : name,lbIloscNazwaCen[name].liczbaWystawionych+lbIloscNazwaCen[name].liczbaAnulowanych,lbIloscNazwaCen[name].liczbaWystawionych,lbIloscNazwaCen[name].liczbaAnulowanych);
                        }
                        ustawSplash("", i, 0);
                    }
                    // The grand totals are read once, after the last day, from
                    // getIloscKwitowDlaCennikaCalosc instead of the per-day method.
                    var lbIloscNazwaCenCal = obslugaUslugCzasowych.getIloscKwitowDlaCennikaCalosc();
                    txt += string.Format("\n\n{0,25} | {1,15} | {2,15} | {3,15}\n",Lang.exportLinieParagonoweNazwa,Lang.exportLinieParagonoweIlość,Lang.UslugiCzasowe_wystawionych,Lang.UslugiCzasowe_anulowanych);
                    foreach (string name in lbIloscNazwaCenCal.Keys)
                    {
                        txt += String.Format("{0,25} | {1,15} | {2,15} | {3,15}\n",name.Equals("") ? Lang.Paragonow : name,lbIloscNazwaCenCal[name].liczbaWystawionych+lbIloscNazwaCenCal[name].liczbaAnulowanych,lbIloscNazwaCenCal[name].liczbaWystawionych,lbIloscNazwaCenCal[name].liczbaAnulowanych);
                    }
                    break;
                case 10:	//Usługi czasowe - całość dobowa
                    // Case 10 prints one table of services from listaUslugCzasowychCalosc, then
                    // totals per tariff. The splash total is the day count, while progress
                    // advances once per service.
                    ustawSplash(Lang.Czekaj, 0, listaDob.RowCount);
                    lic = 1;
                    txt += string.Format("\t{0, 25} | {1,25} | {2,10} \n {3,25} | {4,10} | {5,10}\n",
                                         Lang.exportPoczatekUslugiCzasowej,Lang.exportKoniecUslugiCzasowej,Lang.exportNumerUslugiCzasowej,
                                         Lang.exportNumerCennikaUslugiCzasowej,Lang.exportLinieParagonoweNumerParagonu,Lang.exportLinieParagonoweCzas);
                    // Same order as in case 8: counters reset first, then the list is built, then
                    // the totals are read.
                    obslugaUslugCzasowych.kasujIloscKwitow();
                    // Unlike cases 8 and 9, the list comes from listaUslugCzasowychCalosc instead
                    // of a per-day call.
                    lblac = listaUslugCzasowychCalosc();
                    lbIloscNazwaCen = obslugaUslugCzasowych.getIloscKwitowDlaCennikaCalosc();
                    for (int i = 0; i < lblac.Count; i++)
                    {
                        UslugaCzasowa usl = lblac[i];
                        string tmpNK = usl.numerKwitu == 0 ? "-" : usl.numerKwitu.ToString();
                        string tmpNC = usl.numerCennika == 0 ? usl.nazwaCennika : usl.numerCennika + "(" + usl.nazwaCennika + ")";
                        string nPar = usl.numerParagonu.Equals("0") ? "-" : usl.numerParagonu;
                        string dPar = usl.dataParagonu == null ? "" : usl.dataParagonu;
                        txt += string.Format("{0})\t{1,25} | {2,25} | {3,10} \n {4,25} | {5,10} | {6,10}\n",
                                             lic++, usl.getPoczatekUslugi(), usl.getKoniecUslugi(),tmpNK, tmpNC, nPar, usl.dataParagonu);
                        if (splash.koniec)  {
                            break;
                        }
                        ustawSplash("", i, 0);
                    }
                    // The localized heading is joined into the format string itself after every
                    // '&' is removed. It must therefore contain no '{' or '}', or string.Format
                    // throws.
                    txt += string.Format("\n~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~\r\n\n"+Lang.UslugiCzasowe_lacznie.Replace("&","")+"\n\n{0,25} | {1,15} | {2,15} | {3,15}\n",Lang.exportLinieParagonoweNazwa,Lang.exportLinieParagonoweIlość,Lang.UslugiCzasowe_wystawionych,Lang.UslugiCzasowe_anulowanych);
                    foreach (string name in lbIloscNazwaCen.Keys)
                    {
                        txt += String.Format("{0,25} | {1,15} | {2,15} | {3,15}\n",name.Equals("") ? Lang.Paragonow : name,lbIloscNazwaCen[name].liczbaWystawionych+lbIloscNazwaCen[name].liczbaAnulowanych,lbIloscNazwaCen[name].liczbaWystawionych,lbIloscNazwaCen[name].liczbaAnulowanych);
                    }
                    break;
                #endregion
                case 11:	//Płatności na paragonach (w podzie³ce)
                    // Case 11 lists every payment line of every receipt across all days, with one
                    // running number.
                    ustawSplash(Lang.Czekaj, 0, listaDob.RowCount);
                    lic = 1;
                    txt += string.Format("\t{0, 10} | {1,10} | {2,10} | {3,15} | {4,12} | {5,10}\n",
                                         Lang.data.ToUpper(),Lang.czas.ToUpper(),Lang.kwota.ToUpper(),Lang.nazwa.ToUpper(),Lang.Numer_paragonu.ToUpper(),Lang.kasjer.ToUpper());
                    for (int i = 0; i < listaDob.RowCount; i++)
                    {
                        aktywnaDoba = (DaneDoby)listaDob.Rows[i].Cells[7].Value;
                        foreach (Paragon par in aktywnaDoba.listaParagonow)
                        {
                            foreach (LiniaPlatnosci li in par.listaPlatnosci)
                            {
                                // The receipt column joins a four-digit receipt number with the
                                // day number left-padded with zeros to four characters. A numeric
                                // receipt number 27 and day "5" give 0027/0005.
                                txt += string.Format("{0})\t{1,10} | {2,10} | {3,10} | {4,15} | {5,12} | {6,10}\n",lic++,li.data,li.czas,li.getKwota(),li.nazwa,string.Format("{0:0000}/{1}",par.numerParagonu,aktywnaDoba.numerDoby.PadLeft(4,'0')),par.kasjer);
                                // Cancel leaves only the current receipt's payment loop. Each
                                // later receipt still writes its first payment before this check
                                // stops it again.
                                if (splash.koniec)  {
                                    break;
                                }
                            }
                        }
                        ustawSplash("", i, 0);
                    }
                    break;
                #region printing zero-quantity paragon entries (selected doba, all dobas)
                case 18:	//Tylko zerowe pozycje paragonowe dla danej doby (w podzie³e) - dla wybranej doby
                    // Cases 18, 17 and 16 follow cases 5, 6 and 7 but print only sale lines whose
                    // quantity is not above zero. Returns and the registration-number column are
                    // left out. Each case resets jestCosBezIloci first.
                    jestCosBezIloci = false;
                    aktywnaDoba = (DaneDoby)listaDob.CurrentRow.Cells[7].Value;
                    ustawSplash(Lang.Czekaj, 0, aktywnaDoba.listaParagonow.Count);
                    var liSpl3 = listaDob.CurrentRow.Cells[4].Value.ToString().Split('\n');
                    foreach (string  tmpWyc in liSpl3)
                    {
                        var tmpW = tmpWyc.Split('\t');
                        txt += string.Format("{0,-40} {1}\n",tmpW[0],tmpW[1]);
                    }
                    txt += "\n\n";
                    lic = 1;
                    txt += Lang.exportLinieParagonoweNumerDoby + "\t" + aktywnaDoba.numerDoby + "\n";
                    txt += Lang.exportLinieParagonoweData + "\t" + aktywnaDoba.koniecDoby + "\n";
                    txt += Lang.exportLinieParagonoweNumerUnikatowy + "\t" + aktywnaDoba.numerUnikatowy + "\n\n";
                    txt += string.Format("\t{0,-40} | {1,10} | {2,10} | {3,10} | {4,10} \n {5,25} | {6,10} | {7,10} | {8,10} | {9,10}\n", Lang.exportLinieParagonoweNazwa, Lang.exportLinieParagonoweIlość, Lang.exportLinieParagonoweCena, Lang.exportLinieParagonoweWartość, Lang.exportLinieParagonoweStawka, Lang.exportLinieParagonoweNumerParagonu, Lang.exportLinieParagonoweNumerDoby, Lang.exportLinieParagonoweData, Lang.exportLinieParagonoweCzas, Lang.kasjer);
                    for (int i = 0; i < aktywnaDoba.listaParagonow.Count; i++)
                    {
                        Paragon par = aktywnaDoba.listaParagonow[i];
                        for (int j = 0; j < par.listaPozycji.Count; j++)
                        {
                            LiniaParagonowa pozycja = par.listaPozycji[j];
                            // The negated test catches zero and negative quantities alike. Each
                            // match sets jestCosBezIloci, so the end of the handler can tell an
                            // empty result from a header-only text.
                            if (!(pozycja.ilosc > 0)) {
                                jestCosBezIloci = true;
                                txt += string.Format("{0})\t{1,-40} | {2,10} | {3,10} | {4,10} | {5,10} \n {6,25} | {7,10} | {8,10} | {9,10} | {10,10}\n", lic++, pozycja.nazwa, pozycja.ilosc, pozycja.cena, pozycja.wartosc, pozycja.stawka, par.getNumer(), aktywnaDoba.numerDoby, par.data, par.czas, par.kasjer);
                            }
                        }
                        ustawSplash("", i, 0);
                        if (splash.koniec)  {
                            break;
                        }
                    }
                    break;
                case 17:	//Tylko zerowe pozycje paragonowe (w podzie³e) - wszystkie doby
                    // Covers all days, each with its own header, numbering restarting at 1, and a
                    // closing line of tildes.
                    jestCosBezIloci = false;
                    ustawSplash(Lang.Czekaj, 0, listaDob.RowCount);
                    for (int i = 0; i < listaDob.RowCount; i++)
                    {
                        aktywnaDoba = (DaneDoby)listaDob.Rows[i].Cells[7].Value;
                        txt += "\n\n" + Lang.exportLinieParagonoweNumerDoby + "\t" + aktywnaDoba.numerDoby + "\n";
                        txt += Lang.exportLinieParagonoweData + "\t" + aktywnaDoba.koniecDoby + "\n";
                        txt += Lang.exportLinieParagonoweNumerUnikatowy + "\t" + aktywnaDoba.numerUnikatowy + "\n\n";
                        txt += string.Format("\t{0,-40} | {1,10} | {2,10} | {3,10} | {4,10} \n {5,25} | {6,10} | {7,10} | {8,10} | {9,10}\n", Lang.exportLinieParagonoweNazwa, Lang.exportLinieParagonoweIlość, Lang.exportLinieParagonoweCena, Lang.exportLinieParagonoweWartość, Lang.exportLinieParagonoweStawka, Lang.exportLinieParagonoweNumerParagonu, Lang.exportLinieParagonoweNumerDoby, Lang.exportLinieParagonoweData, Lang.exportLinieParagonoweCzas, Lang.kasjer);
                        lic = 1;
                        for (int j = 0; j < aktywnaDoba.listaParagonow.Count; j++)
                        {
                            Paragon par = aktywnaDoba.listaParagonow[j];
                            for (int k = 0; k < par.listaPozycji.Count; k++)
                            {
                                LiniaParagonowa pozycja = par.listaPozycji[k];
                                if (!(pozycja.ilosc > 0)) {
                                    jestCosBezIloci = true;
                                    txt += string.Format("{0})\t{1,-40} | {2,10} | {3,10} | {4,10} | {5,10} \n {6,25} | {7,10} | {8,10} | {9,10} | {10,10}\n", lic++, pozycja.nazwa, pozycja.ilosc, pozycja.cena, pozycja.wartosc, pozycja.stawka, par.getNumer(), aktywnaDoba.numerDoby, par.data, par.czas, par.kasjer);
                                }
                            }
                            if (splash.koniec)  {
                                break;
                            }
                        }
                        txt += "~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~\r\n";
                        ustawSplash("", i, 0);
                    }
                    break;
                case 16:	//Tylko zerowe pozycje paragonowe ³¹cznie (w podzie³ce)
                    // Puts all days in one table with one running number and the day's
                    // unique-number column.
                    jestCosBezIloci = false;
                    ustawSplash(Lang.Czekaj, 0, listaDob.RowCount);
                    lic = 1;
                    txt += string.Format("\t{0,-40} | {1,10} | {2,10} | {3,10} | {4,10} \n {5,25} | {6,10} | {7,10} | {8,10} | {9,15} | {10,10}\n", Lang.exportLinieParagonoweNazwa, Lang.exportLinieParagonoweIlość, Lang.exportLinieParagonoweCena, Lang.exportLinieParagonoweWartość, Lang.exportLinieParagonoweStawka, Lang.exportLinieParagonoweNumerParagonu, Lang.exportLinieParagonoweNumerDoby, Lang.exportLinieParagonoweData, Lang.exportLinieParagonoweCzas, Lang.exportLinieParagonoweNumerUnikatowy, Lang.kasjer);
                    for (int i = 0; i < listaDob.RowCount; i++)
                    {
                        aktywnaDoba = (DaneDoby)listaDob.Rows[i].Cells[7].Value;
                        for (int j = 0; j < aktywnaDoba.listaParagonow.Count; j++)
                        {
                            Paragon par = aktywnaDoba.listaParagonow[j];
                            for (int k = 0; k < par.listaPozycji.Count; k++)
                            {
                                LiniaParagonowa pozycja = par.listaPozycji[k];
                                if (!(pozycja.ilosc > 0)) {
                                    jestCosBezIloci = true;
                                    txt += string.Format("{0})\t{1,-40} | {2,10} | {3,10} | {4,10} | {5,10} \n {6,25} | {7,10} | {8,10} | {9,10} | {10,15} | {11,10}\n", lic++, pozycja.nazwa, pozycja.ilosc, pozycja.cena, pozycja.wartosc, pozycja.stawka, par.getNumer(), aktywnaDoba.numerDoby, par.data, par.czas, aktywnaDoba.numerUnikatowy, par.kasjer);
                                }
                            }
                            if (splash.koniec)  {
                                break;
                            }
                        }
                        ustawSplash("", i, 0);
                    }
                    break;
                #endregion
            }
            // The flag is captured once, after the switch, and later decides whether a print job
            // is created.
            bool jestKoniec = splash.koniec; //Check whether pressed "Cancel" on splash screen

            // An off-screen RichTextBox in 9-point Courier New is passed to every wydrukTekstu
            // call. A fixed-width font keeps the padded columns built above aligned.
            System.Windows.Forms.RichTextBox importPlainText;
            importPlainText = new System.Windows.Forms.RichTextBox();
            importPlainText.LanguageOption = System.Windows.Forms.RichTextBoxLanguageOptions.AutoKeyboard;
            importPlainText.Font = new System.Drawing.Font("Courier New",9.0f,System.Drawing.FontStyle.Regular );
            // The static printOuts collection is cleared before this report's lines are passed to
            // wydrukTekstu.
            prints.printOuts.Clear();
            // The text is split on '\n' only: form feeds stay inside lines and each tilde line
            // keeps a trailing '\r'. Each line is sent separately with a fresh null bitmap passed
            // by reference.
            foreach (string lini in txt.Split('\n')) {
                System.Drawing.Bitmap bimapa = null;
                prints.wydrukTekstu(lini, importPlainText, false, ref bimapa);
            }
            // When Cancel was pressed, zamknijSpl is not called here.
            if (!splash.koniec) {
                zamknijSpl();
            }
            // Activates the main form again once the text has been rendered.
            Activate();
            // For the zero-quantity reports, an empty result ends with an info message and nothing
            // is printed. This happens after the lines have already been passed to wydrukTekstu.
            if (pyt.wybor == 17 || pyt.wybor == 16 || pyt.wybor == 18) {
                if (!jestCosBezIloci) {
                    info(Lang.Nie_znaleziono_pozycji_spelniajacych_podane_wymagania); return;
                }
            }
            // The print job is created only when Cancel was not pressed while the report was being
            // built.
            if (!jestKoniec) {
                var pr = new prints(1); pr.drukuj();
            }
        }
        #endregion
    }
}
