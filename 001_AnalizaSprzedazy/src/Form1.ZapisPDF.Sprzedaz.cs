/*
 * Writes three kinds of PDF with iTextSharp: one selected day with its goods and packaging, the
 * zero or negative quantity lines of all listed days, and the goods sold day by day. Each export
 * asks for a file through zapiszPlik and returns at once on an empty path. It then starts the
 * splash thread t1, writes a centered title, the optional comment and the options from
 * akapitOpcji, and then its tables. Exceptions are logged and gathered in bledy. The finally block
 * restores the form and closes the splash, and only then is an error or a success message shown.
 * Day data come from the DaneDoby kept in column 7 of listaDob.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Writes the selected day: its details and the options on the first page, then its goods
        /// and its packaging, and the day's totals.
        /// </summary>
        void zapiszPDF1(string komentarz)
        {
            // The RowCount test runs first, so CurrentRow is not read on an empty list; a null
            // sprzedaz means the day's sales were never read.
            if (listaDob.RowCount == 0 || ((DaneDoby)listaDob.CurrentRow.Cells[7].Value).sprzedaz == null)
            {
                blad(Lang.Nie_odczytano_danych_dla_tej_doby);
                return;
            }
            // The thread is only created here; it starts only after a file name has been chosen,
            // so cancelling never shows the splash.
            t1 = new System.Threading.Thread(new System.Threading.ThreadStart(this.pokazSplash));
            String bledy = "";
            String sciezka = "";
            try
            {
                sciezka = this.zapiszPlik(saveFileType.pdf);
                // Returning inside try still runs the finally block below, which re-enables the
                // form, but it skips the messages after it.
                if (sciezka == "") { return; }

                t1.Start();
                // The short pause lets the splash thread start before ustawSplash sets its text
                // and range.
                System.Threading.Thread.Sleep(100);
                // The progress range is the number of goods rows, advanced once per row in the
                // goods loop.
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, daneTowarow.RowCount);
                FileStream doc = new FileStream(sciezka, FileMode.Create);
                iTextSharp.text.Document pdf = new iTextSharp.text.Document();
                iTextSharp.text.pdf.PdfWriter writer = iTextSharp.text.pdf.PdfWriter.GetInstance(pdf, doc);
                writer.SetPdfVersion(iTextSharp.text.pdf.PdfName.Version);
                writer.PageEvent = new peh();
                pdf.AddAuthor("Example Systems Ltd.");
                pdf.AddSubject(Lang.Analiza_sprzedazy);
                pdf.AddTitle(Lang.Analiza_dnia);
                pdf.AddCreationDate();

                pdf.Open();
                // The fonts folder is registered before GetFont so that "Times New Roman" can be
                // found by name; Cp1250 with embedding keeps Polish letters in the file.
                czcionkiPDF.RegisterDirectory("c:\\windows\\Fonts");
                // Style 1 is bold: 14-point bold for headings, while Font2 below is 10-point
                // normal for cell text.
                iTextSharp.text.Font Font = iTextSharp.text.FontFactory.GetFont("Times New Roman", "Cp1250", true, 14, 1, iTextSharp.text.BaseColor.Black);
                iTextSharp.text.Font Font2 = iTextSharp.text.FontFactory.GetFont("Times New Roman", "Cp1250", true, 10, 0, iTextSharp.text.BaseColor.Black);
                // The selected row's DaneDoby is read again here for the totals written at the
                // end.
                int row = listaDob.SelectedRows[0].Index;
                DaneDoby dd = (DaneDoby)listaDob.Rows[row].Cells[7].Value;
                iTextSharp.text.Paragraph tytul = new iTextSharp.text.Paragraph(Lang.ODCZYT_SPRZEDAZY_Z_DANYCH_POCHODZACYCH_Z_NOSNIKA_KOPII_ELEKTRONICZNEJ, Font);
                tytul.Alignment = iTextSharp.text.Element.ALIGN_CENTER;
                pdf.Add(tytul);

                if (komentarz != "") {
                    iTextSharp.text.Paragraph informacja = new iTextSharp.text.Paragraph(komentarz + "\r\n");
                    pdf.Add(informacja);
                }

                // The day's details are "label\tvalue" lines, like the options below.
                iTextSharp.text.Paragraph tresc1 = new iTextSharp.text.Paragraph(Lang.Informacja_podstawowe, Font);
                iTextSharp.text.pdf.PdfPTable tabela1 = new iTextSharp.text.pdf.PdfPTable(2);
                // Column 4 holds the day's details. A line without a tab still fills two cells,
                // the second one empty, so the two-column table keeps its pairs; "Doba\t12" gives
                // the cells "Doba" and "12".
                foreach (String linia in listaDob.Rows[row].Cells[4].Value.ToString().Split('\n'))
                {
                    String[] un = linia.Split('\t');
                    tabela1.AddCell(new iTextSharp.text.Phrase(un[0], Font2));
                    tabela1.AddCell(new iTextSharp.text.Phrase(un.Length > 1 ? un[1] : "", Font2));
                }
                tresc1.Add(tabela1);
                tresc1.Add(new iTextSharp.text.Chunk(iTextSharp.text.Chunk.Newline));
                pdf.Add(tresc1);

                pdf.Add(akapitOpcji(Font, Font2));
                pdf.NewPage();

                tresc1 = new iTextSharp.text.Paragraph(Lang.Informacja_o_sprzedazy, Font);
                tresc1.Add(new iTextSharp.text.Chunk(iTextSharp.text.Chunk.Newline));
                // Relative widths, so the name takes half the page width and the rate a tenth.
                iTextSharp.text.pdf.PdfPTable table = new iTextSharp.text.pdf.PdfPTable(new float[] { 50f, 10f, 20f, 20f });
                table.AddCell(new iTextSharp.text.Phrase(Lang.Nazwa_towaru, Font));
                table.AddCell(new iTextSharp.text.Phrase(Lang.Stawka_VAT, Font));
                table.AddCell(new iTextSharp.text.Phrase(Lang.__Ilosc, Font));
                table.AddCell(new iTextSharp.text.Phrase(Lang.Wartosc, Font));
                for (int j = 0; j < daneTowarow.RowCount; j++)
                {
                    // The last two grid columns (cancelled, advance) are left out.
                    for (int l = 0; l < daneTowarow.ColumnCount - 2; l++)
                    {
                        // The grid indexer takes the column first and then the row, so each row is
                        // written cell by cell from left to right.
                        iTextSharp.text.pdf.PdfPCell c = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(daneTowarow[l, j].Value.ToString().Trim(), Font2));
                        // Even rows get green shading and odd rows blue, counting from row 0.
                        if (j % 2 == 0) c.BackgroundColor = new iTextSharp.text.BaseColor(192, 250, 192);
                        else c.BackgroundColor = new iTextSharp.text.BaseColor(192, 192, 250);
                        table.AddCell(c);
                    }
                    ustawSplash("", j, 0);
                }
                tresc1.Add(table);
                pdf.Add(tresc1);

                tresc1 = new iTextSharp.text.Paragraph(Lang.Informacja_o_sprzedazyzwrocie_opakowan, Font);
                tresc1.Add(new iTextSharp.text.Chunk(iTextSharp.text.Chunk.Newline));
                table = new iTextSharp.text.pdf.PdfPTable(new float[] { 40f, 15f, 15f, 15f, 15f });
                table.AddCell(new iTextSharp.text.Phrase(Lang.Nazwa_opakowania, Font));
                table.AddCell(new iTextSharp.text.Phrase(Lang.Ilosc_sprzedana, Font));
                table.AddCell(new iTextSharp.text.Phrase(Lang.Wartosc_sprzedazy, Font));
                table.AddCell(new iTextSharp.text.Phrase(Lang._Ilosc_zwrocona, Font));
                table.AddCell(new iTextSharp.text.Phrase(Lang._Wartosc_zwrotow, Font));
                // All columns of the packaging grid are written, matching the five headers above.
                for (int j = 0; j < opakowania.RowCount; j++)
                {
                    for (int l = 0; l < opakowania.ColumnCount; l++)
                    {
                        iTextSharp.text.pdf.PdfPCell c = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(opakowania[l, j].Value.ToString().Trim(), Font2));
                        if (j % 2 == 0) c.BackgroundColor = new iTextSharp.text.BaseColor(192, 250, 192);
                        else c.BackgroundColor = new iTextSharp.text.BaseColor(192, 192, 250);
                        table.AddCell(c);
                    }
                }
                tresc1.Add(table);
                pdf.Add(tresc1);

                tresc1 = new iTextSharp.text.Paragraph("", Font);
                tresc1.Add(new iTextSharp.text.Chunk(iTextSharp.text.Chunk.Newline));
                // The custom format groups digits in threes with literal spaces and leaves spaces
                // before small numbers, which Trim removes; 1234567.5 gives "1 234 567" followed
                // by the culture's decimal separator and "50".
                tresc1.Add(Lang.Naleznosc + ": " + String.Format("{0:# ### ### ##0.00}", GetDouble(dd.naleznosc, 0)).Trim());
                tresc1.Add(new iTextSharp.text.Chunk(iTextSharp.text.Chunk.Newline));
                tresc1.Add(Lang._Laczna_suma + ": " + String.Format("{0:# ### ### ##0.00}", GetDouble(dd.sumaWartosci, 0)).Trim());
                pdf.Add(tresc1);
                pdf.Close();
            }
            catch (Exception error)
            {
                // The error is logged and kept, so the user sees it only after the splash has been
                // closed.
                fileFunctions.loguj(error.ToString());
                bledy = bledy + error.ToString() + "\r\n";
            }
            finally
            {
                // This runs whether the write succeeded, failed or was cancelled, so the form
                // never stays disabled.
                this.Enabled = true;
                this.BringToFront();
                this.Refresh();
                Activate();
                // The splash may not exist when the user cancelled or when the thread had not yet
                // created it.
                if (splash != null) if (splash.Created) zamknijSpl();
            }
            // The success message appears only when no exception was caught.
            if (bledy != "") { blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + bledy); return; }
            info(Lang.Dane_zostaly_zapisane);
        }

        /// <summary>
        /// The read's options: their heading, then a table of their "label\tvalue" lines.
        /// </summary>
        iTextSharp.text.Paragraph akapitOpcji(iTextSharp.text.Font naglowek, iTextSharp.text.Font tekst)
        {
            // The first line of opcjeWyboru is the heading; each later line gives a label and a
            // value split at its tab.
            String[] opcje = opcjeWyboru.Split('\n');
            iTextSharp.text.Paragraph akapit = new iTextSharp.text.Paragraph(opcje[0], naglowek);
            iTextSharp.text.pdf.PdfPTable tabela = new iTextSharp.text.pdf.PdfPTable(2);
            for (int i = 1; i < opcje.Length; i++)
            {
                String[] un = opcje[i].Split('\t');
                tabela.AddCell(new iTextSharp.text.Phrase(un[0], tekst));
                tabela.AddCell(new iTextSharp.text.Phrase(un[1], tekst));
            }
            akapit.Add(tabela);
            akapit.Add(new iTextSharp.text.Chunk(iTextSharp.text.Chunk.Newline));
            return akapit;
        }

        /// <summary>
        /// PDF of zero or negative quantity lines of every day in listaDob, in one table with the
        /// register's unique number.
        /// </summary>
        void zapiszPDFAnulTotal(string komentarz)
        {
            t1 = new System.Threading.Thread(pokazSplash);
            string bledy = "";
            string nazwaPliku = "";
            // Set once any line is written; it chooses between the success message and deleting
            // the file.
            bool przelicz = false;
            try
            {
                nazwaPliku = zapiszPlik(saveFileType.pdf);
                if (nazwaPliku == "")
                    return;
                t1.Start();
                System.Threading.Thread.Sleep(100);

                // Here progress counts days, not lines.
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);
                FileStream fs = new FileStream(nazwaPliku, FileMode.Create);
                iTextSharp.text.Document document = new iTextSharp.text.Document();
                iTextSharp.text.pdf.PdfWriter writer = iTextSharp.text.pdf.PdfWriter.GetInstance(document, fs);
                writer.SetPdfVersion(iTextSharp.text.pdf.PdfName.Version);
                writer.PageEvent = new peh();

                document.AddAuthor("Example Vendor");
                document.AddSubject(Lang.Analiza_sprzedazy);
                // The '&' characters are removed from the text before it is used as the title.
                document.AddTitle(Lang.pozycje_anulowane_lacznie.Replace("&", ""));
                document.AddCreationDate();
                document.Open();

                czcionkiPDF.RegisterDirectory("c:\\windows\\Fonts");
                // 12-point bold for the title and headings, 8-point normal for the eleven narrow
                // columns.
                iTextSharp.text.Font czcionka = iTextSharp.text.FontFactory.GetFont("Times New Roman", "Cp1250", true, 12, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black);
                iTextSharp.text.Font czcionkaWMV = iTextSharp.text.FontFactory.GetFont("Times New Roman", "Cp1250", true, 8, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Black);

                iTextSharp.text.Paragraph parTytul = new iTextSharp.text.Paragraph(Lang.pozycje_anulowane_lacznie.Replace("&", ""), czcionka);
                parTytul.Alignment = iTextSharp.text.Element.ALIGN_CENTER;
                document.Add(parTytul);

                if (komentarz != "")
                {
                    iTextSharp.text.Paragraph parDane = new iTextSharp.text.Paragraph(komentarz + "\r\n");
                    document.Add(parDane);
                }
                document.Add(akapitOpcji(czcionka, czcionkaWMV));

                document.NewPage();
                // Eleven relative widths, one for each header below, in the same order as the
                // cells of each line.
                iTextSharp.text.pdf.PdfPTable tbl = new iTextSharp.text.pdf.PdfPTable(new float[] { 40f, 15f, 15f, 15f, 15f, 15f, 12f, 18f, 15f, 20f, 10f });
                foreach (string naglowek in new string[] { Lang.exportLinieParagonoweNazwa, Lang.exportLinieParagonoweIlość, Lang.exportLinieParagonoweCena,
                    Lang.exportLinieParagonoweWartość, Lang.exportLinieParagonoweStawka, Lang.exportLinieParagonoweNumerParagonu, Lang.exportLinieParagonoweNumerDoby,
                    Lang.exportLinieParagonoweData, Lang.exportLinieParagonoweCzas, Lang.exportLinieParagonoweNumerUnikatowy, Lang.kasjer })
                    tbl.AddCell(new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(naglowek, czcionkaWMV)));
                iTextSharp.text.BaseColor kolorZiel = new iTextSharp.text.BaseColor(192, 250, 92);
                iTextSharp.text.BaseColor kolorNiebieski = new iTextSharp.text.BaseColor(192, 250, 250);
                // The shading alternates by printed row, across the days.
                int wiersz = 0;
                // Every listed day is walked, not only the selected one.
                for (int y = 0; y < listaDob.RowCount; y++)
                {
                    DaneDoby dzien = (DaneDoby)listaDob.Rows[y].Cells[7].Value;
                    foreach (Paragon paragon in dzien.listaParagonow)
                    {
                        foreach (LiniaParagonowa lp in paragon.listaPozycji)
                        {
                            // analizaParagonu makes cancelled lines negative, so they are kept; a
                            // line with zero quantity is kept too, and only positive quantities
                            // are skipped.
                            if (lp.ilosc > 0)
                                continue;
                            przelicz = true;
                            // Numbers go through ToString with the current culture, in the order
                            // of the headers.
                            foreach (string tekst in new string[] { lp.nazwa, lp.ilosc.ToString(), lp.cena.ToString(), lp.wartosc.ToString(), lp.stawka,
                                paragon.getNumer(), dzien.numerDoby, paragon.data, paragon.czas, dzien.numerUnikatowy, paragon.kasjer })
                            {
                                iTextSharp.text.pdf.PdfPCell cel = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(tekst, czcionkaWMV));
                                cel.BackgroundColor = wiersz % 2 == 0 ? kolorZiel : kolorNiebieski;
                                tbl.AddCell(cel);
                            }
                            // The row counter is not reset per day, so the shading alternates
                            // without a break across day boundaries.
                            wiersz++;
                        }
                    }
                    ustawSplash("", y, 0);
                }
                // The table is added once, after all days; with no qualifying line it holds only
                // the header row.
                document.Add(tbl);
                document.Close();
            }
            catch (Exception ex)
            {
                fileFunctions.loguj(ex.ToString());
                bledy += ex.ToString() + "\r\n";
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

            // Three outcomes: errors are shown, the file is kept when at least one line was
            // written, and otherwise it is deleted.
            if (bledy != "")
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + bledy);
            else if (przelicz)
                info(Lang.Dane_zostaly_zapisane);
            else
            {
                // No qualifying line was found, so the file holding only the options is deleted.
                fileFunctions.skasujPlik(nazwaPliku, false);
                info(Lang.Nie_znaleziono_pozycji_spelniajacych_podane_wymagania);
            }
        }

        /// <summary>
        /// Writes the goods sold, one page per day after the options page, with the day's totals
        /// and, at the end, those of all the days written. A day whose sprzedaz is null is always
        /// skipped; with tylkoNiepuste, so is a day that sold nothing.
        /// </summary>
        void zapiszPDFW(string komentarz, bool tylkoNiepuste)
        {
            // An empty list stops before any file dialog opens.
            if (listaDob.RowCount == 0) { blad(Lang.Nie_odczytano_zadnych_danych); return; }
            t1 = new System.Threading.Thread(new System.Threading.ThreadStart(this.pokazSplash));
            String bledy = "";
            String sciezka = "";
            try
            {
                sciezka = this.zapiszPlik(saveFileType.pdf);
                if (sciezka == "") { return; }

                t1.Start();
                System.Threading.Thread.Sleep(100);
                // Progress counts days, advanced after each day's page.
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);
                FileStream doc = new FileStream(sciezka, System.IO.FileMode.Create);
                iTextSharp.text.Document pdf = new iTextSharp.text.Document();
                iTextSharp.text.pdf.PdfWriter writer = iTextSharp.text.pdf.PdfWriter.GetInstance(pdf, doc);
                writer.SetPdfVersion(iTextSharp.text.pdf.PdfName.Version);
                writer.PageEvent = new peh();
                pdf.AddAuthor("Example Systems Ltd.");
                pdf.AddSubject(Lang.Analiza_sprzedazy);
                pdf.AddTitle(Lang.Sprzedaz_dzien_po_dniu.Replace("&", ""));
                pdf.AddCreationDate();

                pdf.Open();
                czcionkiPDF.RegisterDirectory("c:\\windows\\Fonts");
                iTextSharp.text.Font Font = iTextSharp.text.FontFactory.GetFont("Times New Roman", "Cp1250", true, 14, 1, iTextSharp.text.BaseColor.Black);
                iTextSharp.text.Font Font2 = iTextSharp.text.FontFactory.GetFont("Times New Roman", "Cp1250", true, 10, 0, iTextSharp.text.BaseColor.Black);

                iTextSharp.text.Paragraph tytul = new iTextSharp.text.Paragraph(Lang.ODCZYT_SPRZEDAZY_Z_DANYCH_POCHODZACYCH_Z_NOSNIKA_KOPII_ELEKTRONICZNEJ, Font);
                tytul.Alignment = iTextSharp.text.Element.ALIGN_CENTER;
                pdf.Add(tytul);

                if (komentarz != "") {
                    iTextSharp.text.Paragraph informacja = new iTextSharp.text.Paragraph(komentarz + "\r\n");
                    pdf.Add(informacja);
                }

                pdf.Add(akapitOpcji(Font, Font2));
                pdf.NewPage();
                iTextSharp.text.Paragraph tresc1;

                // Running totals cover only the days actually written, not skipped ones.
                Double sumaNaleznosci = 0, sumaWartosci = 0;
                for (int i = 0; i < listaDob.RowCount; i++)
                {
                    DaneDoby dd = (DaneDoby)listaDob.Rows[i].Cells[7].Value;
                    // The && is evaluated before the ||, so this reads as null, or else empty
                    // together with tylkoNiepuste.
                    if (dd.sprzedaz == null || dd.sprzedaz.Count == 0 && tylkoNiepuste)
                        continue;
                    // Each value is object[] { rate, quantity, value, ... }; the names are sorted.
                    SortedList<String, Object> tx = new SortedList<String, Object>();
                    // SortedList orders the names with the default string comparer, so the order
                    // follows the current culture.
                    foreach (String nazwa in dd.sprzedaz.Keys) tx.Add(nazwa, dd.sprzedaz[nazwa]);

                    iTextSharp.text.Paragraph d = new iTextSharp.text.Paragraph("", Font);
                    // The day's heading gives the unique number, the day number and the day's end
                    // date.
                    d.Add(dd.numerUnikatowy + "; " + Lang.doba_numer + " " + dd.numerDoby + " " + Lang._z_dnia + " " + dd.koniecDoby + "\n\n");
                    pdf.Add(d);
                    // This table holds the day's goods, with the same column widths as the
                    // single-day export.
                    iTextSharp.text.pdf.PdfPTable tab_opcje = new iTextSharp.text.pdf.PdfPTable(new float[] { 50f, 10f, 20f, 20f });
                    tab_opcje.AddCell(new iTextSharp.text.Phrase(Lang.Nazwa_towaru, Font));
                    tab_opcje.AddCell(new iTextSharp.text.Phrase(Lang.Stawka_VAT, Font));
                    tab_opcje.AddCell(new iTextSharp.text.Phrase(Lang.__Ilosc, Font));
                    tab_opcje.AddCell(new iTextSharp.text.Phrase(Lang.Wartosc, Font));
                    int rowNum = 0;
                    foreach (String nazwa in tx.Keys)
                    {
                        Object[] ob = (Object[])tx[nazwa];
                        // The quantity shows up to three decimals and the value always two, so a
                        // quantity of 1.5 prints as 1.5 and 3 as 3, while a value of 3 prints as
                        // 3.00.
                        foreach (String tekst in new String[] { nazwa, (String)ob[0], String.Format("{0:# ### ### ##0.###}", (Double)ob[1]).Trim(), String.Format("{0:# ### ### ##0.00}", (Double)ob[2]).Trim() })
                        {
                            iTextSharp.text.pdf.PdfPCell c = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(tekst, Font2));
                            // rowNum restarts for each day, so every day's table begins with green
                            // shading.
                            if (rowNum % 2 == 0) c.BackgroundColor = new iTextSharp.text.BaseColor(192, 250, 192);
                            else c.BackgroundColor = new iTextSharp.text.BaseColor(192, 192, 250);
                            tab_opcje.AddCell(c);
                        }
                        rowNum++;
                    }
                    tresc1 = new iTextSharp.text.Paragraph("", Font);
                    tresc1.Add(tab_opcje);
                    pdf.Add(tresc1);

                    // naleznosc and sumaWartosci are stored as text and parsed here; an unparsable
                    // value counts as 0.
                    Double naleznosc = GetDouble(dd.naleznosc, 0);
                    Double wartosc = GetDouble(dd.sumaWartosci, 0);
                    sumaNaleznosci += naleznosc;
                    sumaWartosci += wartosc;
                    tresc1 = new iTextSharp.text.Paragraph("", Font);
                    tresc1.Add(new iTextSharp.text.Chunk(iTextSharp.text.Chunk.Newline));
                    tresc1.Add(Lang.Naleznosc + String.Format(": {0:# ### ### ##0.00}", naleznosc).Trim());
                    tresc1.Add(new iTextSharp.text.Chunk(iTextSharp.text.Chunk.Newline));
                    tresc1.Add(Lang._Laczna_suma + String.Format(": {0:# ### ### ##0.00}", wartosc).Trim());
                    pdf.Add(tresc1);
                    // Each day ends with a new page, so the grand totals end up on a page of their
                    // own.
                    pdf.NewPage();
                    ustawSplash("", i, 0);
                    // DoEvents keeps the window's messages processed during a long loop over many
                    // days.
                    System.Windows.Forms.Application.DoEvents();
                }

                // The grand totals are written even when every day was skipped, and then show
                // zero.
                tresc1 = new iTextSharp.text.Paragraph("", Font);
                tresc1.Add(Lang.Laczna_naleznosc + ": " + String.Format("{0:# ### ### ##0.00}", sumaNaleznosci).Trim());
                tresc1.Add(new iTextSharp.text.Chunk(iTextSharp.text.Chunk.Newline));
                tresc1.Add(Lang.Laczna_suma + ": " + String.Format("{0:# ### ### ##0.00}", sumaWartosci).Trim());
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
            // As in the other exports, the success message follows only when nothing was caught.
            if (bledy != "") { blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + bledy); return; }
            info(Lang.Dane_zostaly_zapisane);
        }
    }
}
