/*
 * Builds three PDF sales reports with iTextSharp from data already loaded into the form: per-day
 * package sales and returns from the rows of listaDob, a combined sales report with card label
 * data from daneDlaEtykiet and the sprzedazLaczna grid, and a package sales/returns summary from
 * the opakowaniaLacznie grid. Each method runs the same sequence: zapiszPlik asks for a target
 * path, a splash thread is started in t1, the document is opened, and a centred title, the
 * optional comment and a table of the options parsed from opcjeWyboru are written before the data
 * pages. Any exception is logged through fileFunctions.loguj and collected in bledy. A finally
 * block then restores the form and closes the splash, and after that the user sees either the
 * error text or a success message.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Management;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;

namespace AnalizaSprzedazy
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Writes one section per day in listaDob, each on its own page, with a table of packages
        /// and their totals; when tylkoNiepuste is true, days whose returns table has no entries
        /// are left out.
        /// </summary>
        private void zapiszZOPDF(String komentarz, Boolean tylkoNiepuste)
        {

            // With no days loaded there is nothing to write, so it reports the error and returns
            // before any dialog or thread is created.
            if (listaDob.RowCount == 0) { blad(Lang.Nie_odczytano_zadnych_danych); return; }
            // The thread is only created here; it starts after a path is chosen, so cancelling the
            // dialog never shows the splash.
            t1 = new System.Threading.Thread(new System.Threading.ThreadStart(this.pokazSplash));
            String bledy = "";
            String sciezka = "";
            try
            {
                // An empty path from zapiszPlik means no file was picked: the return skips both
                // messages, but the finally block still runs and re-enables the form.
                sciezka = this.zapiszPlik(saveFileType.pdf);
                if (sciezka == "") { return; }

                t1.Start();
                // Gives the splash thread a short moment to start before ustawSplash is first
                // called; that first call passes the caption, 0 and the number of day rows.
                System.Threading.Thread.Sleep(100);
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);
                // FileMode.Create replaces any existing file at the chosen path.
                FileStream doc = new FileStream(sciezka, System.IO.FileMode.Create);
                iTextSharp.text.Document pdf = new iTextSharp.text.Document();
                iTextSharp.text.pdf.PdfWriter writer = iTextSharp.text.pdf.PdfWriter.GetInstance(pdf, doc);
                writer.SetPdfVersion(iTextSharp.text.pdf.PdfName.Version);
                pdf.AddAuthor("Example Systems Ltd.");
                pdf.AddSubject(Lang.Analiza_sprzedazy);
                pdf.AddTitle(Lang.Analiza_dnia);
                pdf.AddCreationDate();

                // Metadata is set before Open so it is part of the document; content can only be
                // added after Open.
                pdf.Open();
                // The Windows font folder is registered so that GetFont can find Times New Roman
                // by family name.
                czcionkiPDF.RegisterDirectory("C:\\WINDOWS\\Fonts");
                // Fonts use the Cp1250 (Windows-1250) encoding with embedding enabled, so Polish
                // characters render in the file; style 1 is bold at size 14, and Font2 below is
                // regular at size 10.
                iTextSharp.text.Font Font = iTextSharp.text.FontFactory.GetFont("Times New Roman", "Cp1250", true, 14, 1, iTextSharp.text.BaseColor.Black);
                iTextSharp.text.Font Font1 = iTextSharp.text.FontFactory.GetFont("Times New Roman", "Cp1250", true, 14, 1, iTextSharp.text.BaseColor.Black);
                iTextSharp.text.Font Font2 = iTextSharp.text.FontFactory.GetFont("Times New Roman", "Cp1250", true, 10, 0, iTextSharp.text.BaseColor.Black);

                // The title paragraph is centred, and only the first page carries it.
                iTextSharp.text.Paragraph tytul = new iTextSharp.text.Paragraph(Lang.ODCZYT_SPRZEDAZY_Z_DANYCH_POCHODZACYCH_Z_NOSNIKA_KOPII_ELEKTRONICZNEJ, Font);
                tytul.Alignment = iTextSharp.text.Element.ALIGN_CENTER;
                pdf.Add(tytul);

                // An empty comment adds nothing; any other text becomes a plain paragraph under
                // the title.
                if (komentarz != "") {
                    iTextSharp.text.Paragraph informacja = new iTextSharp.text.Paragraph(komentarz + "\r\n");
                    pdf.Add(informacja);
                }

                iTextSharp.text.Paragraph tresc1 = new iTextSharp.text.Paragraph(Lang.Informacja_podstawowe, Font);
                iTextSharp.text.pdf.PdfPTable tab_opcje = new iTextSharp.text.pdf.PdfPTable(new float[] { 30f, 80f });
                String[] opcje = opcjeWyboru.Split('\n');
                // opcjeWyboru is read as lines separated by '\n': the first line becomes the
                // heading and each later line fills one row of a two-column table.
                tresc1 = new iTextSharp.text.Paragraph(opcje[0], Font);
                tab_opcje = new iTextSharp.text.pdf.PdfPTable(2);
                for (int i = 1; i < opcje.Length; i++)
                {
                    // Each option line must contain a tab; a line without one makes un[1] throw,
                    // and the catch block reports it as a save error.
                    String[] un = opcje[i].Split('\t');
                    tab_opcje.AddCell(new iTextSharp.text.Phrase(un[0], Font2));
                    tab_opcje.AddCell(new iTextSharp.text.Phrase(un[1], Font2));
                }
                tresc1.Add(tab_opcje);
                tresc1.Add(new iTextSharp.text.Chunk(iTextSharp.text.Chunk.Newline));
                pdf.Add(tresc1);

                // The option summary stays alone on the first page; the per-day sections begin on
                // the next one.
                pdf.NewPage();

                tresc1 = new iTextSharp.text.Paragraph("", Font);
                tresc1.Add(Lang.Informacja_o_sprzedazy);
                tresc1.Add(new iTextSharp.text.Chunk(iTextSharp.text.Chunk.Newline));

                for (int i = 0; i <= listaDob.RowCount - 1; i++)
                {
                    Double sumaI = 0, sumaW = 0, sumaZI = 0, sumaZW = 0;
                    int rowNum = 0;
                    // Column 7 of each listaDob row holds the DaneDoby object for that day; the
                    // cast throws if it holds anything else.
                    DaneDoby dd = (DaneDoby)listaDob.Rows[i].Cells[7].Value;
                    // Days with no returns table at all are always skipped, whatever tylkoNiepuste
                    // says.
                    if (dd.zwroty != null)
                    {
                        // The day's entries are copied into the shared dane field, so after the
                        // loop dane holds the entries of the last day that had a returns table.
                        dane = new Hashtable(dd.zwroty);
                        // A day is skipped only when it is empty and tylkoNiepuste is set;
                        // non-empty days are always written, and empty days appear with a
                        // header-only table when the flag is false.
                        if (!(dane.Keys.Count == 0 && tylkoNiepuste))
                        {
                            // Copying the keys into a SortedList orders the rows by package name.
                            // Hashtable keys are unique, so Add cannot hit a duplicate, but a
                            // non-string key would throw in the foreach cast.
                            System.Collections.Generic.SortedList<String, Object> tx = new System.Collections.Generic.SortedList<String, Object>();

                            foreach (String informacja in dane.Keys) tx.Add(informacja, dane[informacja]);

                            iTextSharp.text.Paragraph d = new iTextSharp.text.Paragraph("", Font);
                            // The day heading joins the unique number, the day number and the
                            // day's end value, followed by a blank line.
                            d.Add(dd.numerUnikatowy + "; " + Lang.doba_numer + " " + dd.numerDoby + " " + Lang._z_dnia + " " + dd.koniecDoby + "\n\n");
                            pdf.Add(d);
                            // Five columns: name, quantity sold, sale value, quantity returned and
                            // return value.
                            tab_opcje = new iTextSharp.text.pdf.PdfPTable(5);
                            // The '&' characters are removed from the header label strings so they
                            // do not print in the PDF.
                            tab_opcje.AddCell(new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(Lang.Nazwa_opakowania.Replace("&", ""), Font)));
                            tab_opcje.AddCell(new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(Lang.Ilosc_sprzedana.Replace("&", ""), Font)));
                            tab_opcje.AddCell(new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(Lang.Wartosc_sprzedazy.Replace("&", ""), Font)));
                            tab_opcje.AddCell(new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(Lang._Ilosc_zwrocona.Replace("&", ""), Font)));
                            tab_opcje.AddCell(new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(Lang._Wartosc_zwrotow.Replace("&", ""), Font)));

                            foreach (String informacja in tx.Keys)
                            {
                                // Each value is an object array whose first four items fill the
                                // four numeric columns in order.
                                Object[] ob = (Object[])tx[informacja];
                                iTextSharp.text.pdf.PdfPCell[] pc = new iTextSharp.text.pdf.PdfPCell[5];
                                pc[0] = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(informacja, Font2));
                                pc[1] = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(ob[0].ToString(), Font2));
                                pc[2] = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(ob[1].ToString(), Font2));
                                pc[3] = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(ob[2].ToString(), Font2));
                                pc[4] = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(ob[3].ToString(), Font2));
                                foreach (iTextSharp.text.pdf.PdfPCell pc1 in pc)
                                {
                                    // Row shading alternates between two background colours;
                                    // rowNum restarts at 0 for each day, so every day's table
                                    // starts with the same colour.
                                    if (rowNum % 2 == 0) pc1.BackgroundColor = new iTextSharp.text.BaseColor(192, 250, 192);
                                    else pc1.BackgroundColor = new iTextSharp.text.BaseColor(192, 192, 250);
                                }
                                // Data rows go straight into the table's Rows collection as
                                // PdfPRow objects built from the five shaded cells, after the
                                // header cells that were added with AddCell.
                                tab_opcje.Rows.Add(new iTextSharp.text.pdf.PdfPRow(pc));
                                rowNum++;
                                // The unboxing casts need each item to be a boxed Double, or they
                                // throw. Example: rows with sold quantities 2.0 and 3.5 give sumaI
                                // = 5.5.
                                sumaI += (Double)ob[0]; sumaW += (Double)ob[1]; sumaZI += (Double)ob[2]; sumaZW += (Double)ob[3];
                            }//koniec porinterowań

                            // Advances the splash to the current day index, and DoEvents lets
                            // pending window messages be handled while the loop runs on the UI
                            // thread.
                            ustawSplash("", i, 0);
                            System.Windows.Forms.Application.DoEvents();
                            tresc1 = new iTextSharp.text.Paragraph("", Font);
                            tresc1.Add(tab_opcje);
                            pdf.Add(tresc1);
                            tresc1 = new iTextSharp.text.Paragraph("", Font);
                            tresc1.Add(new iTextSharp.text.Chunk(iTextSharp.text.Chunk.Newline));
                            // The literal spaces in the format group the digits in threes, and
                            // Trim removes the leading spaces left when the high places are empty.
                            // Example: 1234.5 prints as "1 234.50", using the current culture's
                            // decimal separator.
                            tresc1.Add(Lang.Ilosc_sp + String.Format(": {0:# ### ### ##0.00}", sumaI).Trim());
                            tresc1.Add(new iTextSharp.text.Chunk(iTextSharp.text.Chunk.Newline));
                            tresc1.Add(Lang.Wartosc_sp + String.Format(": {0:# ### ### ##0.00}", sumaW).Trim());
                            tresc1.Add(new iTextSharp.text.Chunk(iTextSharp.text.Chunk.Newline));
                            tresc1.Add(Lang.Ilosc_zw + String.Format(": {0:# ### ### ##0.00}", sumaZI).Trim());
                            tresc1.Add(new iTextSharp.text.Chunk(iTextSharp.text.Chunk.Newline));
                            tresc1.Add(Lang.Wartosc_zw + String.Format(": {0:# ### ### ##0.00}", sumaZW).Trim());
                            pdf.Add(tresc1);
                            // Each written day ends with a page break, so the next day starts on a
                            // fresh page.
                            pdf.NewPage();
                        }
                    }
                }
                // Close completes the PDF; when an exception jumps to the catch, this line is
                // never reached.
                pdf.Close();
            }
            catch (Exception error)
            {
                fileFunctions.loguj(error.ToString());
                // Errors are collected as text rather than shown here, so the message box appears
                // only after the finally block has restored the form.
                bledy = bledy + error.ToString() + "\r\n";
            }
            finally
            {
                // This runs on success, on failure and on the early return after a cancelled
                // dialog, so the form is always re-enabled and brought to the front.
                this.Enabled = true;
                this.BringToFront();
                this.Refresh();
                Activate();
                // The splash is closed only when it exists and its window was created, which is
                // not the case when the thread never started.
                if (splash != null) if (splash.Created) zamknijSpl();
            }
            // Errors take precedence: the success message appears only when nothing was caught.
            if (bledy != "") { blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + bledy); return; }
            info(Lang.Dane_zostaly_zapisane);
        }

        /// <summary>
        /// Writes the combined report: one table per card label, the option summary, then on a new
        /// page the sales table from sprzedazLaczna and the overall totals. Unlike zapiszZOPDF, it
        /// does not check beforehand whether any rows exist.
        /// </summary>
        private void zapiszCSPDF(String komentarz)
        {
            t1 = new System.Threading.Thread(new System.Threading.ThreadStart(this.pokazSplash));
            String bledy = "";
            String sciezka = "";
            try
            {
                sciezka = this.zapiszPlik(saveFileType.pdf);
                if (sciezka == "") { return; }

                t1.Start();
                System.Threading.Thread.Sleep(100);
                // The splash range here is the number of rows in sprzedazLaczna, the grid this
                // method goes through further down.
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, sprzedazLaczna.RowCount);
                FileStream doc = new FileStream(sciezka, FileMode.Create);
                iTextSharp.text.Document pdf = new iTextSharp.text.Document();
                iTextSharp.text.pdf.PdfWriter writer = iTextSharp.text.pdf.PdfWriter.GetInstance(pdf, doc);
                writer.SetPdfVersion(iTextSharp.text.pdf.PdfName.Version);
                writer.PageEvent = new peh();
                pdf.AddAuthor("Example Systems Ltd.");
                pdf.AddSubject(Lang.Analiza_sprzedazy);
                pdf.AddTitle(Lang.Analiza_calosci);
                pdf.AddCreationDate();

                pdf.Open();
                czcionkiPDF.RegisterDirectory("c:\\windows\\Fonts");
                iTextSharp.text.Font Font = iTextSharp.text.FontFactory.GetFont("Times New Roman", "Cp1250", true, 14, 1, iTextSharp.text.BaseColor.Black);
                iTextSharp.text.Font Font1 = iTextSharp.text.FontFactory.GetFont("Times New Roman", "Cp1250", true, 14, 1, iTextSharp.text.BaseColor.Black);
                iTextSharp.text.Font Font2 = iTextSharp.text.FontFactory.GetFont("Times New Roman", "Cp1250", true, 10, 0, iTextSharp.text.BaseColor.Black);
                int row = listaDob.SelectedRows[0].Index;
                iTextSharp.text.Paragraph tytul = new iTextSharp.text.Paragraph(Lang.ODCZYT_SPRZEDAZY_Z_DANYCH_POCHODZACYCH_Z_NOSNIKA_KOPII_ELEKTRONICZNEJ, Font);
                tytul.Alignment = iTextSharp.text.Element.ALIGN_CENTER;
                pdf.Add(tytul);

                if (komentarz != "") {
                    iTextSharp.text.Paragraph informacja = new iTextSharp.text.Paragraph(komentarz + "\r\n");
                    pdf.Add(informacja);
                }

                // The section heading is centred and followed by two line breaks before the label
                // tables.
                iTextSharp.text.Paragraph tresc1 = new iTextSharp.text.Paragraph(Lang.Dane_etykiet_kart, Font); tresc1.Alignment = iTextSharp.text.Element.ALIGN_CENTER; tresc1.Add(iTextSharp.text.Chunk.Newline); tresc1.Add(iTextSharp.text.Chunk.Newline);
                pdf.Add(tresc1);
                // Each key of daneDlaEtykiet is a label name whose value is cast to daneEtykiety
                // and printed as a two-column table of captions and values.
                foreach (String pH in daneDlaEtykiet.Keys)
                {
                    tresc1 = new iTextSharp.text.Paragraph();
                    iTextSharp.text.pdf.PdfPTable tabela = new iTextSharp.text.pdf.PdfPTable(2);
                    daneEtykiety dE0 = (daneEtykiety)daneDlaEtykiet[pH];
                    tabela.AddCell(new iTextSharp.text.Phrase(Lang._Etykieta_karty, Font2));
                    tabela.AddCell(new iTextSharp.text.Phrase(pH, Font2));
                    tabela.AddCell(new iTextSharp.text.Phrase(Lang.NIP, Font2));
                    tabela.AddCell(new iTextSharp.text.Phrase(dE0.nip, Font2));
                    tabela.AddCell(new iTextSharp.text.Phrase(Lang.____Numer_unikatowy, Font2));
                    tabela.AddCell(new iTextSharp.text.Phrase(dE0.numerUnikatowy, Font2));
                    tabela.AddCell(new iTextSharp.text.Phrase(Lang.Model, Font2));
                    tabela.AddCell(new iTextSharp.text.Phrase(dE0.model, Font2));
                    tabela.AddCell(new iTextSharp.text.Phrase(Lang.Tryb_fiskalny, Font2));
                    tabela.AddCell(new iTextSharp.text.Phrase(dE0.fiskalna, Font2));
                    // pDoby and kDoby are expected to hold exactly two '|'-separated parts, joined
                    // with Lang.r_g; any other number of parts prints "-".
                    String[] pkt = dE0.pDoby.Split('|');
                    String zTekst;
                    if (pkt.Length == 2) zTekst = pkt[0] + Lang.r_g + pkt[1]; else zTekst = "-";
                    tabela.AddCell(new iTextSharp.text.Phrase(Lang.Poczatek_okresu, Font2));
                    tabela.AddCell(new iTextSharp.text.Phrase(zTekst, Font2));
                    pkt = dE0.kDoby.Split('|');
                    if (pkt.Length == 2) zTekst = pkt[0] + Lang.r_g + pkt[1]; else zTekst = "-";
                    tabela.AddCell(new iTextSharp.text.Phrase(Lang.Koniec_okresu, Font2));
                    tabela.AddCell(new iTextSharp.text.Phrase(zTekst, Font2));
                    pkt = dE0.pParagon.Split('|');
                    // The receipt fields need exactly three parts: the third is printed first and
                    // the first two follow in brackets. Example: "a|b|c" gives "c (a" + Lang.r_g +
                    // "b)".
                    if (pkt.Length == 3) zTekst = pkt[2] + " (" + pkt[0] + Lang.r_g + pkt[1] + ")"; else zTekst = "-";
                    tabela.AddCell(new iTextSharp.text.Phrase(Lang._Pierwszy_paragon, Font2));
                    tabela.AddCell(new iTextSharp.text.Phrase(zTekst, Font2));
                    pkt = dE0.oParagon.Split('|');
                    if (pkt.Length == 3) zTekst = pkt[2] + " (" + pkt[0] + Lang.r_g + pkt[1] + ")"; else zTekst = "-";
                    tabela.AddCell(new iTextSharp.text.Phrase(Lang.Ostatni_paragon, Font2));
                    tabela.AddCell(new iTextSharp.text.Phrase(zTekst, Font2));
                    tabela.AddCell(new iTextSharp.text.Phrase(Lang.Waluta, Font2));
                    tabela.AddCell(new iTextSharp.text.Phrase(dE0.waluta, Font2));
                    tabela.AddCell(new iTextSharp.text.Phrase(Lang._Zakonczonych_paragonow, Font2));
                    tabela.AddCell(new iTextSharp.text.Phrase(dE0.liczbaParagonow.ToString(), Font2));
                    tabela.AddCell(new iTextSharp.text.Phrase(Lang.Laczna_naleznosc_raportow_dobowych, Font2));
                    // The shorter format groups up to seven digits; Trim again removes the padding
                    // spaces left when the upper places are empty.
                    tabela.AddCell(new iTextSharp.text.Phrase(String.Format("{0:# ### ##0.00}", dE0.lacznaNaleznosc).Trim(), Font2));
                    tabela.AddCell(new iTextSharp.text.Phrase(Lang.Laczna_naleznosc_pozycji_paragonowychbez_uwzgledniania_rabatow_i_narzutow.Replace("\n", ""), Font2));
                    tabela.AddCell(new iTextSharp.text.Phrase(String.Format("{0:# ### ##0.00}", dE0.lacznaSumaDobowa).Trim(), Font2));
                    tabela.AddCell(new iTextSharp.text.Phrase(Lang.__Anulowanych_paragonow, Font2));
                    // The cancelled-receipt cell shows the count followed by the cancelled sum in
                    // brackets, with two decimals and no digit grouping.
                    tabela.AddCell(new iTextSharp.text.Phrase(dE0.anulParagonow.ToString() + String.Format(" (" + Lang.na_sume + " {0:0.00})", dE0.sumaAnulowanychParagonow), Font2));
                    tabela.AddCell(new iTextSharp.text.Phrase(Lang.Anulowanych_pozycji, Font2));
                    tabela.AddCell(new iTextSharp.text.Phrase(dE0.anulPozycji.ToString(), Font2));
                    tresc1.Add(tabela);
                    tresc1.Add(iTextSharp.text.Chunk.Newline);
                    pdf.Add(tresc1);
                }

                tresc1 = new iTextSharp.text.Paragraph("", Font);
                iTextSharp.text.pdf.PdfPTable tabela1 = new iTextSharp.text.pdf.PdfPTable(2);
                // The option summary is written the same way as in zapiszZOPDF, here after the
                // label tables and before the page break.
                String[] opcje = opcjeWyboru.Split('\n');
                tresc1 = new iTextSharp.text.Paragraph(opcje[0], Font);
                for (int i = 1; i < opcje.Length; i++)
                {
                    String[] un = opcje[i].Split('\t');
                    tabela1.AddCell(new iTextSharp.text.Phrase(un[0], Font2));
                    tabela1.AddCell(new iTextSharp.text.Phrase(un[1], Font2));
                }
                tresc1.Add(tabela1);
                tresc1.Add(new iTextSharp.text.Chunk(iTextSharp.text.Chunk.Newline));
                pdf.Add(tresc1);
                pdf.NewPage();

                tresc1 = new iTextSharp.text.Paragraph(Lang.Informacja_o_sprzedazy, Font);
                tresc1.Add(new iTextSharp.text.Chunk(iTextSharp.text.Chunk.Newline));
                // Three relative column widths, 50:20:30, for name, quantity and value.
                iTextSharp.text.pdf.PdfPTable table = new iTextSharp.text.pdf.PdfPTable(new float[] { 50f, 20f, 30f });
                table.AddCell(new iTextSharp.text.Phrase(Lang.__Nazwa_towaru.Replace("&", ""), Font));
                table.AddCell(new iTextSharp.text.Phrase(Lang.__Ilosc, Font));
                table.AddCell(new iTextSharp.text.Phrase(Lang.Wartosc, Font));
                for (int j = 0; j < sprzedazLaczna.RowCount; j++)
                {
                    // Copies every grid column except the last two, and also skips column 1. Cells
                    // fill the three-column table left to right, so each grid row fills one table
                    // row only when exactly three cells are copied.
                    for (int l = 0; l < sprzedazLaczna.ColumnCount - 2; l++)
                    {
                        if (l != 1) {
                        DataGridViewCell d = sprzedazLaczna[l, j];
                        // A null cell value makes ToString throw, and the catch block reports it
                        // as a save error.
                        iTextSharp.text.pdf.PdfPCell c = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(d.Value.ToString().Trim(), Font2));
                        // Shading alternates with the grid row index j, so every copied cell of a
                        // row gets the same colour.
                        if (j % 2 == 0) c.BackgroundColor = new iTextSharp.text.BaseColor(192, 250, 192);
                        else c.BackgroundColor = new iTextSharp.text.BaseColor(192, 192, 250);
                        table.AddCell(c);
                        }
                    }
                    // Progress and message handling run once per grid row, not once per cell.
                    ustawSplash("", j, 0);
                    System.Windows.Forms.Application.DoEvents();
                }
                tresc1.Add(table);
                pdf.Add(tresc1);

                tresc1 = new iTextSharp.text.Paragraph("", Font);
                tresc1.Add(new iTextSharp.text.Chunk(iTextSharp.text.Chunk.Newline));
                // The grand totals come from the calkowitaSumaWartosci and calkowitaSumaNaleznosci
                // fields, not from the table rows written above, so they are only as current as
                // those fields.
                tresc1.Add(Lang.Laczna_suma + ": " + String.Format("{0:# ### ### ##0.00}", calkowitaSumaWartosci).Trim());
                tresc1.Add(new iTextSharp.text.Chunk(iTextSharp.text.Chunk.Newline));
                tresc1.Add(Lang.Laczna_naleznosc + ": " + String.Format("{0:# ### ### ##0.00}", calkowitaSumaNaleznosci).Trim());
                pdf.Add(tresc1);
                pdf.Close();
            }
            catch (Exception error)
            {
                fileFunctions.loguj(error.ToString());
                bledy = bledy + error.ToString() + "\r\n";
            }
            finally
            {
                this.Enabled = true;
                this.BringToFront();
                this.Refresh();
                Activate();
                if (splash != null) if (splash.Created) zamknijSpl();
            }
            if (bledy != "") { blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + bledy); return; }
            info(Lang.Dane_zostaly_zapisane);
           
        }

        /// <summary>
        /// Writes the package sales/returns summary from the opakowaniaLacznie grid, copying every
        /// column, followed by the package totals.
        /// </summary>
        private void zapiszPDFOp(String komentarz)
        {
            // A null daneOpakowan stops the method before any dialog or thread is created; the
            // grid itself is not checked.
            if (daneOpakowan == null) { blad(Lang.Brak_danych_o_opakowaniach); return; }

            t1 = new System.Threading.Thread(new System.Threading.ThreadStart(this.pokazSplash));
            String bledy = "";
            String sciezka = "";
            try
            {
                sciezka = this.zapiszPlik(saveFileType.pdf);
                if (sciezka == "") { return; }

                t1.Start();
                System.Threading.Thread.Sleep(100);
                // The splash range is the number of rows in opakowaniaLacznie.
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, opakowaniaLacznie.RowCount);
                FileStream doc = new FileStream(sciezka, FileMode.Create);
                iTextSharp.text.Document pdf = new iTextSharp.text.Document();
                iTextSharp.text.pdf.PdfWriter writer = iTextSharp.text.pdf.PdfWriter.GetInstance(pdf, doc);
                writer.SetPdfVersion(iTextSharp.text.pdf.PdfName.Version);
                writer.PageEvent = new peh();
                pdf.AddAuthor("Example Systems Ltd.");
                pdf.AddSubject(Lang.Analiza_sprzedazy);
                pdf.AddTitle(Lang._Sprzedazzwrot_opakowan);
                pdf.AddCreationDate();

                pdf.Open();
                czcionkiPDF.RegisterDirectory("c:\\windows\\Fonts");
                iTextSharp.text.Font Font = iTextSharp.text.FontFactory.GetFont("Times New Roman", "Cp1250", true, 14, 1, iTextSharp.text.BaseColor.Black);
                iTextSharp.text.Font Font1 = iTextSharp.text.FontFactory.GetFont("Times New Roman", "Cp1250", true, 14, 1, iTextSharp.text.BaseColor.Black);
                iTextSharp.text.Font Font2 = iTextSharp.text.FontFactory.GetFont("Times New Roman", "Cp1250", true, 10, 0, iTextSharp.text.BaseColor.Black);
                int row = listaDob.SelectedRows[0].Index;
                iTextSharp.text.Paragraph tytul = new iTextSharp.text.Paragraph(Lang.ODCZYT_SPRZEDAZY_Z_DANYCH_POCHODZACYCH_Z_NOSNIKA_KOPII_ELEKTRONICZNEJ, Font);
                tytul.Alignment = iTextSharp.text.Element.ALIGN_CENTER;
                pdf.Add(tytul);

                if (komentarz != "") {
                    iTextSharp.text.Paragraph informacja = new iTextSharp.text.Paragraph(komentarz + "\r\n");
                    pdf.Add(informacja);
                }

                iTextSharp.text.Paragraph tresc1 = new iTextSharp.text.Paragraph("", Font);
                iTextSharp.text.pdf.PdfPTable tabela1 = new iTextSharp.text.pdf.PdfPTable(2);
                String[] opcje = opcjeWyboru.Split('\n');
                tresc1 = new iTextSharp.text.Paragraph(opcje[0], Font);
                for (int i = 1; i < opcje.Length; i++)
                {
                    String[] un = opcje[i].Split('\t');
                    tabela1.AddCell(new iTextSharp.text.Phrase(un[0], Font2));
                    tabela1.AddCell(new iTextSharp.text.Phrase(un[1], Font2));
                }
                tresc1.Add(tabela1);
                tresc1.Add(new iTextSharp.text.Chunk(iTextSharp.text.Chunk.Newline));
                pdf.Add(tresc1);

                pdf.NewPage();

                tresc1 = new iTextSharp.text.Paragraph("", Font);
                tresc1.Add(Lang.Informacja_o_sprzedazyzwrocie_opakowan);
                tresc1.Add(new iTextSharp.text.Chunk(iTextSharp.text.Chunk.Newline));
                // Five relative widths, 40:15:15:15:15, for the name column and the four numeric
                // columns.
                iTextSharp.text.pdf.PdfPTable table = new iTextSharp.text.pdf.PdfPTable(new float[] { 40f, 15f, 15f, 15f,15f });
                // These header labels are used as they are, without removing '&' as zapiszZOPDF
                // does.
                table.AddCell(new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(Lang.Nazwa_opakowania, Font)));
                table.AddCell(new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(Lang.Ilosc_sprzedana, Font)));
                table.AddCell(new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(Lang.Wartosc_sprzedazy, Font)));
                table.AddCell(new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(Lang._Ilosc_zwrocona, Font)));
                table.AddCell(new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(Lang._Wartosc_zwrotow, Font)));
                for (int j = 0; j < opakowaniaLacznie.RowCount; j++)
                {
                    // All grid columns are copied, so each grid row fills one table row only when
                    // the grid has exactly five columns.
                    for (int l = 0; l < opakowaniaLacznie.ColumnCount; l++)
                    {
                        DataGridViewCell d = opakowaniaLacznie[l, j];
                        iTextSharp.text.pdf.PdfPCell c = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(d.Value.ToString().Trim(), Font2));
                        if (j % 2 == 0) c.BackgroundColor = new iTextSharp.text.BaseColor(192, 250, 192);
                        else c.BackgroundColor = new iTextSharp.text.BaseColor(192, 192, 250);
                        table.AddCell(c);
                    }
                    // The splash advances once per grid row; this loop has no DoEvents call,
                    // unlike the other two methods.
                    ustawSplash("", j, 0);
                }
                tresc1.Add(table);
                pdf.Add(tresc1);

                tresc1 = new iTextSharp.text.Paragraph("", Font);
                tresc1.Add(new iTextSharp.text.Chunk(iTextSharp.text.Chunk.Newline));
                // The totals come from the calkowitaSprzedazOpakowan and calkowityZwrotOpakowan
                // fields, formatted and trimmed like the other totals.
                tresc1.Add(Lang.Laczna_suma_sprzedazy_opakowan + ": " + String.Format("{0:# ### ### ##0.00}", calkowitaSprzedazOpakowan).Trim());
                tresc1.Add(new iTextSharp.text.Chunk(iTextSharp.text.Chunk.Newline));
                tresc1.Add(Lang.Laczna_suma_zwrotow_opakowan + ": " + String.Format("{0:# ### ### ##0.00}", calkowityZwrotOpakowan).Trim());
                pdf.Add(tresc1);
                pdf.Close();
            }
            catch (Exception error)
            {
                fileFunctions.loguj(error.ToString());
                bledy = bledy + error.ToString() + "\r\n";
            }
            finally
            {
                this.Enabled = true;
                this.BringToFront();
                this.Refresh();
                Activate();
                if (splash != null) if (splash.Created) zamknijSpl();
            }
            // As in the other two methods, any collected error text replaces the success message.
            if (bledy != "") { blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + bledy); return; }
            info(Lang.Dane_zostaly_zapisane);
        }

    }
}
