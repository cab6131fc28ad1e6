/*
 * Exports the day list to files: one routine writes a CSV of online receipt-buffer records, a menu
 * handler picks a PDF export from a dialog, and two routines write PDFs of receipt lines whose
 * quantity is not positive, for the selected day or for every day. Each export follows the same
 * sequence. It asks for a file name, starts the splash thread, and builds output while reporting
 * progress. It collects any exception text in a string. In a finally block it re-enables and
 * refocuses the form and closes the splash. Only after that does it show an error or a success
 * message.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Builds the whole CSV text in memory and writes it in one go at the end, so a failure
        /// part-way leaves no partially written file. numerMetody is passed through unchanged to
        /// the per-record formatter and selects how each buffer record becomes a line.
        /// </summary>
        private void zapiszCSVPPOnlineDzienPoDniu(string komentarz, int numerMetody)
        {
            // A null service means the check failed; the method then returns without opening a
            // dialog or starting the splash.
            Telnelix.MemSerivice emSer = sprawdzMemService(daneZKasyWirtualnej);
            if (emSer == null)
                return;

            // With no days in the grid there is nothing to read, so the user gets an error instead
            // of an empty file.
            if (listaDob.RowCount == 0)
            {
                blad(Lang.Nie_odczytano_zadnych_danych);
                return;
            }
            // The thread is only created here; it is started only after a file name is chosen, so
            // cancelling the dialog never shows a splash.
            t1 = new Thread(pokazSplash);
            string bledy = "";
            try
            {
                // An empty name means the save dialog was cancelled. The return runs the outer
                // finally, which re-enables the form, but no success or error message is shown.
                string nazwaPliku = zapiszPlik(saveFileType.csv);
                if (nazwaPliku == "")
                    return;
                // A short pause after starting the splash thread, before the first progress call
                // below.
                t1.Start();
                Thread.Sleep(100);

                // The optional comment becomes the first CSV line, ended with ';' and CRLF. For
                // example, "Q1" gives "Q1;\r\n" followed by the options block.
                string tekst = komentarz;
                if (tekst != "")
                    tekst += ";\r\n";

                // Tabs in the option description become spaces so they are not read as field
                // breaks, and LF breaks are rewritten as CRLF.
                string porawneOpcje = opcjeWyboru.Replace('\t', ' ');
                string[] parstringi = porawneOpcje.Split('\n');
                string lacznyT = string.Join("\r\n", parstringi);
                tekst += lacznyT;

                try
                {
                    // The service must be started before any file is opened or read; the matching
                    // Stop is in the finally below, so it runs even if reading or writing throws.
                    emSer.Start();
                    ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);
                    // Processes one grid row per day. The splash maximum was set to RowCount, and
                    // progress is updated with the row index after each day.
                    for (int r = 0; r < listaDob.RowCount; r++)
                    {
                        // Each day gets a header block made from cell 1 and cell 0 joined by '/',
                        // with a blank line before and after it.
                        tekst += "\r\n\r\n" + listaDob.Rows[r].Cells[1].Value.ToString()+ "/" + listaDob.Rows[r].Cells[0].Value.ToString() + "\r\n\r\n";
                        // Opens the file named in cell 3 for this day; it is closed again with
                        // serviceClosePMFile at the end of the same iteration, before the next day
                        // is opened.
                        serviceOpenPMFile(emSer, listaDob.Rows[r].Cells[3].Value.ToString());
                        // The start and end of the document range come from the day's JPK columns
                        // and must parse as integers; a non-numeric cell throws, and the exception
                        // ends the whole export through the outer catch.
                        int pp = int.Parse(listaDob.Rows[r].Cells[kolumna_pJPK].Value.ToString());
                        int pk = int.Parse(listaDob.Rows[r].Cells[kolumna_kJPK].Value.ToString());
                        // The range is inclusive at both ends. For example, pp = 5 and pk = 7
                        // fetches documents 5, 6 and 7. If pk is less than pp, nothing is read for
                        // that day.
                        for (int ip = pp; ip <= pk; ip++)
                        {
                            // Each document number can return several objects, and every one is
                            // offered to the formatter.
                            List<Telnelix.Object> pm =  emSer.GetJpkDocument(ip);
                            foreach (Telnelix.Object paragon in pm)
                            {
                                // A null result means this record produces no CSV line and is
                                // skipped. Otherwise the formatter's tab-separated fields become
                                // semicolon-separated.
                                string pozycja = memoryViewer.pozycjaBuforaParagonowego(paragon, numerMetody);
                                if (pozycja != null)
                                    tekst += pozycja.Replace('\t', ';') + "\r\n";
                            }
                        }
                        ustawSplash("", r, 0);
                        serviceClosePMFile(emSer);
                    }
                    // The file is overwritten, not appended to, and is written with the system
                    // default ANSI encoding.
                    StreamWriter plik = new StreamWriter(nazwaPliku, false, Encoding.Default);
                    plik.Write(tekst);
                    plik.Flush();
                    plik.Close();
                }
                finally
                {
                    // Stops the service on both success and failure. It runs before the outer
                    // catch records the error.
                    emSer.Stop();
                }
            }
            catch (System.Exception ex)
            {
                // The full exception text is both logged and kept for the message box shown after
                // cleanup.
                fileFunctions.loguj(ex.ToString());
                bledy += ex.ToString()+"\r\n";
            }
            finally
            {
                // Runs on every exit path, including a cancelled file dialog, so the form is
                // always re-enabled, brought forward and activated, and the splash is closed if
                // its window exists.
                this.Enabled = true;
                this.BringToFront();
                this.Refresh();
                this.Activate();
                if (splash != null && splash.Created)
                    zamknijSpl();
            }

            // The result message is shown only after the splash is closed, so it is not hidden
            // behind the splash.
            if (bledy != "")
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + bledy);
            else
                info(Lang.Dane_zostaly_zapisane);
        }

        /// <summary>
        /// Handles the PDF export menu. When vuoleBR is set it shows mostraBR instead and exports
        /// nothing. It also does nothing while the export menu is disabled.
        /// </summary>
        private void dopdfToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (vuoleBR)
            {
                mostraBR();
                return;
            }
            if (eksportujToolStripMenuItem.Enabled == false)
                return;

            // Shows the export choice dialog modally. Its wybor, komentarz and
            // numerMetodyBuforaOnline values drive everything after this point.
            pytanieXLS py = new pytanieXLS(saveFileType.pdf);
            py.ShowDialog(this);

            // -1 means the dialog was closed without a choice.
            if (py.wybor == -1)
                return;

            bool zapiszTylkoNiepuste = false;
            // Only choices 1 and 3 ask whether to skip empty days, and only those two exports
            // receive the answer. For any other choice the flag stays false and is not passed on.
            if (py.wybor == 1 && pytanie(Lang.Zapisac_tylko_doby_w_ktorych_byla_sprzedaz) == DialogResult.Yes)
                zapiszTylkoNiepuste = true;
            if (py.wybor == 3 && pytanie(Lang.Zapisac_tylko_doby_w_ktorych_byly_opakowania) == DialogResult.Yes)
                zapiszTylkoNiepuste = true;

            // Case labels are not in numeric order; each choice number maps to its own export
            // method, so a new option needs both a dialog entry and a case here.
            switch (py.wybor)
            {
                case 0: zapiszPDF1(py.komentarz); break;
                case 1: zapiszPDFW(py.komentarz,zapiszTylkoNiepuste); break;
                case 3: zapiszZOPDF(py.komentarz,zapiszTylkoNiepuste); break;
                case 2: zapiszCSPDF(py.komentarz); break;
                case 4: zapiszPDFOp(py.komentarz); break;
                case 5: zapiszPDFLP1(py.komentarz); break;
                case 6: zapiszPDFLPDpD(py.komentarz); break;
                case 7: zapiszPDFLPTotal(py.komentarz); break;
                case 8: zapiszPDFUC1(py.komentarz); break;
                case 9: zapiszPDFUCDpD(py.komentarz); break;
                case 10: zapiszPDFUCTotal(py.komentarz); break;
                case 11: zapiszPDFLiniePlatnosci(py.komentarz); break;
                case 12: zapiszPDFZaliczki(py.komentarz); break;
                // Choices 13 to 15 also pass the buffer method number selected in the dialog.
                case 13: zapiszPDFPPDzien(py.komentarz,py.numerMetodyBuforaOnline); break;
                case 14: zapiszPDFPPBufLacznie(py.komentarz,py.numerMetodyBuforaOnline); break;
                case 15: zapiszPDFPPBufDzienPoDniu(py.komentarz,py.numerMetodyBuforaOnline); break;
                // Choices 16 to 18 are the cancelled-line exports: 18 is the current day, 17 is
                // day by day, and 16 is the total.
                case 17: zapiszPDFAnulDpD(py.komentarz); break;
                case 16: zapiszPDFAnulTotal(py.komentarz); break;
                case 18: zapiszPDFAnul1(py.komentarz); break;
            }
        }

        /// <summary>
        /// Writes a PDF for the day in the grid's current row. The first page holds the title,
        /// optional comment, option table and day details. A second page lists every receipt line
        /// of that day whose quantity is not greater than zero.
        /// </summary>
        private void zapiszPDFAnul1(string komentarz)
        {
            t1 = new Thread(pokazSplash);
            string bledy = "";
            // Becomes true once at least one matching line is written. If it is still false at the
            // end, the file is deleted and the user is told nothing matched.
            bool przelicz = false;
            string nazwaPliku= "";
            try
            {
                // The day object is taken from cell 7 of the current row. If no row is selected
                // this throws, and the error is reported through the catch like any other failure.
                DaneDoby dzien = (DaneDoby)listaDob.CurrentRow.Cells[7].Value;
                // An empty name means the dialog was cancelled. Returning here skips both the
                // result message and the deletion below.
                nazwaPliku = zapiszPlik(saveFileType.pdf);
                if (nazwaPliku == "")
                    return;
                t1.Start();
                Thread.Sleep(100);

                // The splash maximum is the number of receipts of this day, matching the
                // per-receipt progress calls in the loop.
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, dzien.listaParagonow.Count);
                FileStream fs = new FileStream(nazwaPliku, FileMode.Create);
                iTextSharp.text.Document document = new iTextSharp.text.Document();
                iTextSharp.text.pdf.PdfWriter writer = iTextSharp.text.pdf.PdfWriter.GetInstance(document, fs);
                // Registers the page event handler before the document is opened, so it applies
                // from the first page.
                writer.SetPdfVersion(iTextSharp.text.pdf.PdfName.Version);
                writer.PageEvent = new peh();

                document.AddAuthor("Example Vendor");
                document.AddSubject(Lang.Analiza_sprzedazy);
                // Drops any '&' from the localized text so it does not show up in the PDF title.
                document.AddTitle(Lang.pozycje_anulowane_wybrany_dzien.Replace("&", ""));
                document.AddCreationDate();
                document.Open();

                // The Times New Roman fonts below are looked up in the registered directory and
                // embedded with code page 1250.
                czcionkiPDF.RegisterDirectory("c:\\windows\\Fonts");
                iTextSharp.text.Font czcionka = iTextSharp.text.FontFactory.GetFont("Times New Roman", "Cp1250", true, 12, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black);
                iTextSharp.text.Font czcionkaMala = iTextSharp.text.FontFactory.GetFont("Times New Roman", "Cp1250", true, 14, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black);
                iTextSharp.text.Font czcionkaWMV = iTextSharp.text.FontFactory.GetFont("Times New Roman", "Cp1250", true, 8, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Black);

                iTextSharp.text.Paragraph parTytul = new iTextSharp.text.Paragraph(Lang.pozycje_anulowane_wybrany_dzien.Replace("&", ""), czcionka);
                parTytul.Alignment = iTextSharp.text.Element.ALIGN_CENTER;
                document.Add(parTytul);

                if (komentarz != "")
                {
                    iTextSharp.text.Paragraph parDane = new iTextSharp.text.Paragraph(komentarz + "\r\n");
                    document.Add(parDane);
                }

                // The first line of opcjeWyboru becomes the heading. Each following line is split
                // at a tab into a two-column row, so every line after the first needs a tab; a
                // line without one throws on zm[1] and the whole export fails.
                iTextSharp.text.Paragraph par = new iTextSharp.text.Paragraph("", czcionka);
                string[] parstringi = opcjeWyboru.Split('\n');
                par = new iTextSharp.text.Paragraph(parstringi[0], czcionka);
                iTextSharp.text.pdf.PdfPTable tbl = new iTextSharp.text.pdf.PdfPTable(2);
                for (int x = 1; x < parstringi.Length; x++)
                {
                    string[] zm = parstringi[x].Split('\t');
                    tbl.AddCell(new iTextSharp.text.Phrase(zm[0], czcionkaWMV));
                    tbl.AddCell(new iTextSharp.text.Phrase(zm[1], czcionkaWMV));
                }
                par.Add(tbl);
                par.Add(new iTextSharp.text.Chunk(iTextSharp.text.Chunk.Newline));

                // The day details table always has three rows: day number, end of day and unique
                // number.
                tbl = new iTextSharp.text.pdf.PdfPTable(2);
                tbl.AddCell(new iTextSharp.text.Phrase(Lang.exportLinieParagonoweNumerDoby, czcionkaWMV));
                tbl.AddCell(new iTextSharp.text.Phrase(dzien.numerDoby, czcionkaWMV));
                tbl.AddCell(new iTextSharp.text.Phrase(Lang.exportLinieParagonoweData, czcionkaWMV));
                tbl.AddCell(new iTextSharp.text.Phrase(dzien.koniecDoby, czcionkaWMV));
                tbl.AddCell(new iTextSharp.text.Phrase(Lang.exportLinieParagonoweNumerUnikatowy, czcionkaWMV));
                tbl.AddCell(new iTextSharp.text.Phrase(dzien.numerUnikatowy, czcionkaWMV));
                par.Add(tbl);
                document.Add(par);

                // The cancelled-line table always starts on a fresh page.
                document.NewPage();
                par = new iTextSharp.text.Paragraph("", czcionka);
                par.Add(Lang.linieParagonoweZwrotowDziennie.Replace("&", ""));
                par.Add(new iTextSharp.text.Chunk(iTextSharp.text.Chunk.Newline));
                // Ten columns with relative widths; the name column gets the largest share. The
                // header cells added next form the table's first row.
                tbl = new iTextSharp.text.pdf.PdfPTable(new float[] { 40f, 15f, 15f, 15f, 15f, 15f, 12f, 18f, 15f, 10f });
                tbl.AddCell(new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(Lang.exportLinieParagonoweNazwa, czcionkaWMV)));
                tbl.AddCell(new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(Lang.exportLinieParagonoweIlość, czcionkaWMV)));
                tbl.AddCell(new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(Lang.exportLinieParagonoweCena, czcionkaWMV)));
                tbl.AddCell(new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(Lang.exportLinieParagonoweWartość, czcionkaWMV)));
                tbl.AddCell(new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(Lang.exportLinieParagonoweStawka, czcionkaWMV)));
                tbl.AddCell(new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(Lang.exportLinieParagonoweNumerParagonu, czcionkaWMV)));
                tbl.AddCell(new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(Lang.exportLinieParagonoweNumerDoby, czcionkaWMV)));
                tbl.AddCell(new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(Lang.exportLinieParagonoweData, czcionkaWMV)));
                tbl.AddCell(new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(Lang.exportLinieParagonoweCzas, czcionkaWMV)));
                tbl.AddCell(new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(Lang.kasjer, czcionkaWMV)));

                // Row colours alternate per receipt, not per line. Every cancelled line of receipt
                // 0 is green, receipt 1 light blue, receipt 2 green again, so lines from one
                // receipt stay visually grouped.
                iTextSharp.text.BaseColor kolorZiel = new iTextSharp.text.BaseColor(192, 250, 92);
                iTextSharp.text.BaseColor kolorNiebieski = new iTextSharp.text.BaseColor(192, 250, 250);
                for (int x = 0; x < dzien.listaParagonow.Count; x++)
                {
                    Paragon paragon = (Paragon)dzien.listaParagonow[x];
                    for (int y = 0; y < paragon.listaPozycji.Count; y++)
                    {
                        LiniaParagonowa lp = (LiniaParagonowa)paragon.listaPozycji[y];
                        // A line matches when its quantity is zero or negative; lines with
                        // positive quantity are skipped.
                        if (!(lp.ilosc > 0))
                        {
                            przelicz = true;
                            // The array length comes from kolumna_pJPK, while the code fills
                            // indices 0 to 9, one for each column of the table.
                            iTextSharp.text.pdf.PdfPCell[] cells = new iTextSharp.text.pdf.PdfPCell[kolumna_pJPK];
                            cells[0] = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(lp.nazwa, czcionkaWMV));
                            cells[1] = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(lp.ilosc.ToString(), czcionkaWMV));
                            cells[2] = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(lp.cena.ToString(), czcionkaWMV));
                            cells[3] = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(lp.wartosc.ToString(), czcionkaWMV));
                            cells[4] = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(lp.stawka, czcionkaWMV));
                            cells[5] = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(paragon.getNumer(), czcionkaWMV));
                            cells[6] = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(dzien.numerDoby, czcionkaWMV));
                            cells[7] = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(paragon.data, czcionkaWMV));
                            cells[8] = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(paragon.czas, czcionkaWMV));
                            cells[9] = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(paragon.kasjer, czcionkaWMV));
                            foreach (iTextSharp.text.pdf.PdfPCell cel in cells)
                            {
                                if ((x % 2) == 0) cel.BackgroundColor = kolorZiel;
                                else cel.BackgroundColor = kolorNiebieski;
                            }
                            // The cells are added as a complete row rather than through AddCell.
                            tbl.Rows.Add(new iTextSharp.text.pdf.PdfPRow(cells));
                        }
                    }
                    ustawSplash("", x, 0);
                }

                // The heading paragraph and the table are added together; document.Close finishes
                // the PDF.
                par.Add(tbl);
                document.Add(par);
                document.Close();
            }
            catch (System.Exception ex)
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

            // On success, the result depends on whether any line matched. With no match, the
            // just-written file is deleted rather than left with only headers.
            if (bledy != "")
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + bledy);
            else
                if (przelicz)
                    info(Lang.Dane_zostaly_zapisane);
                else
                {
                    fileFunctions.skasujPlik(nazwaPliku, false);
                    info(Lang.Nie_znaleziono_pozycji_spelniajacych_podane_wymagania);
                }
        }

        /// <summary>
        /// Writes one PDF covering every day in the grid. After the title, comment and options,
        /// each day gets its details table followed by its own table of lines with zero or negative
        /// quantity. A day's table, including its header row, is added even when that day has no
        /// matching lines.
        /// </summary>
        private void zapiszPDFAnulDpD(string komentarz)
        {
            t1 = new Thread(pokazSplash);
            string bledy = "";
            string nazwaPliku = "";
            // Shared across all days: the file is deleted at the end only if no day produced a
            // single matching line.
            bool przelicz = false;
            try
            {
                nazwaPliku = zapiszPlik(saveFileType.pdf);
                if (nazwaPliku == "")
                    return;
                t1.Start();
                Thread.Sleep(100);

                // The splash maximum is the number of days. Progress is updated with the day index
                // inside the receipt loop, so the bar advances per day, not per receipt.
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);
                FileStream fs = new FileStream(nazwaPliku, FileMode.Create);
                iTextSharp.text.Document document = new iTextSharp.text.Document();
                iTextSharp.text.pdf.PdfWriter writer = iTextSharp.text.pdf.PdfWriter.GetInstance(document, fs);
                writer.SetPdfVersion(iTextSharp.text.pdf.PdfName.Version);
                writer.PageEvent = new peh();

                document.AddAuthor("Example Vendor");
                document.AddSubject(Lang.Analiza_sprzedazy);
                document.AddTitle(Lang.pozycje_anulowane_dzien_po_dniu.Replace("&", ""));
                document.AddCreationDate();
                document.Open();

                czcionkiPDF.RegisterDirectory("c:\\windows\\Fonts");
                iTextSharp.text.Font czcionka = iTextSharp.text.FontFactory.GetFont("Times New Roman", "Cp1250", true, 12, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black);
                iTextSharp.text.Font czcionkaMala = iTextSharp.text.FontFactory.GetFont("Times New Roman", "Cp1250", true, 14, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black);
                iTextSharp.text.Font czcionkaWMV = iTextSharp.text.FontFactory.GetFont("Times New Roman", "Cp1250", true, 8, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Black);

                iTextSharp.text.Paragraph parTytul = new iTextSharp.text.Paragraph(Lang.pozycje_anulowane_dzien_po_dniu.Replace("&", ""), czcionka);
                parTytul.Alignment = iTextSharp.text.Element.ALIGN_CENTER;
                document.Add(parTytul);

                if (komentarz != "")
                {
                    iTextSharp.text.Paragraph parDane = new iTextSharp.text.Paragraph(komentarz + "\r\n");
                    document.Add(parDane);
                }
                iTextSharp.text.Paragraph par = new iTextSharp.text.Paragraph("", czcionka);
                // Same option layout as the single-day export: the first line is the heading, and
                // every later line must contain a tab separating its two cells.
                string[] parstringi = opcjeWyboru.Split('\n');
                par = new iTextSharp.text.Paragraph(parstringi[0], czcionka);
                iTextSharp.text.pdf.PdfPTable tbl = new iTextSharp.text.pdf.PdfPTable(2);
                for (int x = 1; x < parstringi.Length; x++)
                {
                    string[] zm = parstringi[x].Split('\t');
                    tbl.AddCell(new iTextSharp.text.Phrase(zm[0], czcionkaWMV));
                    tbl.AddCell(new iTextSharp.text.Phrase(zm[1], czcionkaWMV));
                }
                par.Add(tbl);
                par.Add(new iTextSharp.text.Chunk(iTextSharp.text.Chunk.Newline));
                document.Add(par);

                // The day sections begin on a new page after the options.
                document.NewPage();
                iTextSharp.text.BaseColor kolorZiel = new iTextSharp.text.BaseColor(192, 250, 92);
                iTextSharp.text.BaseColor kolorNiebieski = new iTextSharp.text.BaseColor(192, 250, 250);
                // Each grid row yields one section made of a details table and a line table,
                // followed by an empty line before the next day.
                for (int y = 0; y < listaDob.RowCount; y++)
                {
                    // The day data is read from cell 7 of each row, so every row must hold a day
                    // object there or the cast fails and the export stops.
                    DaneDoby dzien = (DaneDoby)listaDob.Rows[y].Cells[7].Value;
                    tbl = new iTextSharp.text.pdf.PdfPTable(2);
                    tbl.AddCell(new iTextSharp.text.Phrase(Lang.exportLinieParagonoweNumerDoby, czcionkaWMV));
                    tbl.AddCell(new iTextSharp.text.Phrase(dzien.numerDoby, czcionkaWMV));
                    tbl.AddCell(new iTextSharp.text.Phrase(Lang.exportLinieParagonoweData, czcionkaWMV));
                    tbl.AddCell(new iTextSharp.text.Phrase(dzien.koniecDoby, czcionkaWMV));
                    tbl.AddCell(new iTextSharp.text.Phrase(Lang.exportLinieParagonoweNumerUnikatowy, czcionkaWMV));
                    tbl.AddCell(new iTextSharp.text.Phrase(dzien.numerUnikatowy, czcionkaWMV));
                    document.Add(tbl);

                    // A fresh line table with its header row is built for each day. The
                    // per-receipt colour alternation restarts with green for each day's first
                    // receipt.
                    tbl = new iTextSharp.text.pdf.PdfPTable(new float[] { 40f, 15f, 15f, 15f, 15f, 15f, 12f, 18f, 15f, 10f });
                    tbl.AddCell(new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(Lang.exportLinieParagonoweNazwa, czcionkaWMV)));
                    tbl.AddCell(new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(Lang.exportLinieParagonoweIlość, czcionkaWMV)));
                    tbl.AddCell(new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(Lang.exportLinieParagonoweCena, czcionkaWMV)));
                    tbl.AddCell(new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(Lang.exportLinieParagonoweWartość, czcionkaWMV)));
                    tbl.AddCell(new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(Lang.exportLinieParagonoweStawka, czcionkaWMV)));
                    tbl.AddCell(new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(Lang.exportLinieParagonoweNumerParagonu, czcionkaWMV)));
                    tbl.AddCell(new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(Lang.exportLinieParagonoweNumerDoby, czcionkaWMV)));
                    tbl.AddCell(new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(Lang.exportLinieParagonoweData, czcionkaWMV)));
                    tbl.AddCell(new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(Lang.exportLinieParagonoweCzas, czcionkaWMV)));
                    tbl.AddCell(new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(Lang.kasjer, czcionkaWMV)));

                    for (int x = 0; x < dzien.listaParagonow.Count; x++)
                    {
                        Paragon paragon = (Paragon)dzien.listaParagonow[x];
                        for (int z = 0; z < paragon.listaPozycji.Count; z++)
                        {
                            LiniaParagonowa lp = (LiniaParagonowa)paragon.listaPozycji[z];
                            // The same selection as the single-day export: only lines with zero or
                            // negative quantity are written.
                            if (!(lp.ilosc > 0))
                            {
                                przelicz = true;
                                iTextSharp.text.pdf.PdfPCell[] cells = new iTextSharp.text.pdf.PdfPCell[kolumna_pJPK];
                                cells[0] = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(lp.nazwa, czcionkaWMV));
                                cells[1] = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(lp.ilosc.ToString(), czcionkaWMV));
                                cells[2] = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(lp.cena.ToString(), czcionkaWMV));
                                cells[3] = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(lp.wartosc.ToString(), czcionkaWMV));
                                cells[4] = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(lp.stawka, czcionkaWMV));
                                cells[5] = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(paragon.getNumer(), czcionkaWMV));
                                cells[6] = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(dzien.numerDoby, czcionkaWMV));
                                cells[7] = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(paragon.data, czcionkaWMV));
                                cells[8] = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(paragon.czas, czcionkaWMV));
                                cells[9] = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(paragon.kasjer, czcionkaWMV));
                                foreach (iTextSharp.text.pdf.PdfPCell cel in cells)
                                {
                                    if ((x % 2) == 0) cel.BackgroundColor = kolorZiel;
                                    else cel.BackgroundColor = kolorNiebieski;
                                }
                                tbl.Rows.Add(new iTextSharp.text.pdf.PdfPRow(cells));
                            }
                        }
                        ustawSplash("", y, 0);
                    }
                    // The day's table is added even when no line matched, so such a day appears
                    // with a header row only.
                    document.Add(tbl);
                    document.Add(new iTextSharp.text.Chunk(iTextSharp.text.Chunk.Newline));
                }
                document.Close();
            }
            catch (System.Exception ex)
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

            // On success the file is kept only if some day had a matching line; otherwise it is
            // deleted and the user is told nothing matched the criteria.
            if (bledy != "")
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + bledy);
            else
            if (przelicz)
                info(Lang.Dane_zostaly_zapisane);
            else
            {
                fileFunctions.skasujPlik(nazwaPliku, false);
                info(Lang.Nie_znaleziono_pozycji_spelniajacych_podane_wymagania);
            }
        }      
    }
}
