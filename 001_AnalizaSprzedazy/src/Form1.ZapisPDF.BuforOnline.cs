/*
 * Exports receipt-buffer entries, read through a Telnelix.MemSerivice, to a PDF in three layouts:
 * the grid's current row only, every row in one block, or every row on its own page. The three
 * export methods follow the same sequence. They get the service, ask zapiszPlik for a path, start
 * the splash thread and write a title page with the optional comment and the option summary. Then
 * they start the service, open the file named in column 3 of a row, fetch every JPK number in that
 * row's range, and format each object with memoryViewer.pozycjaBuforaParagonowego. Errors are
 * collected and shown once, after the form is re-enabled and the splash is closed.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Management;
namespace AnalizaSprzedazy
{
    public partial class Form1 : Form
    {
        #region obsługa streszczenia w PDF-ie
        /// <summary>
        /// Exports only listaDob.CurrentRow; numerMetody is passed unchanged to
        /// pozycjaBuforaParagonowego for every object read.
        /// </summary>
        private void zapiszPDFPPDzien(string komentarz,int numerMetody)
        {
            // A null service ends the method at once, before any dialog, splash or message.
            Telnelix.MemSerivice ms = sprawdzMemService(daneZKasyWirtualnej);
            if (ms == null) return;
            // The thread is only created here and is started after a path is chosen, so cancelling
            // the dialog never shows the splash.
            t1 = new Thread(pokazSplash);
            string listabledow = "";
            string nazwapliku = "";
            try
            {
                nazwapliku = zapiszPlik(saveFileType.pdf);
                // An empty path means the dialog was cancelled, overwriting was refused, or the
                // old file could not be removed. Returning inside try still runs the finally block
                // below but skips the closing message.
                if(nazwapliku =="") return;
                t1.Start();
                // A short pause so the splash thread is running before ustawSplash sets its text
                // and range.
                Thread.Sleep(100);
                // This range is replaced further down, once the JPK bounds of the current row are
                // known.
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);
                FileStream fs = new FileStream(nazwapliku, FileMode.Create);
                iTextSharp.text.Document document = new iTextSharp.text.Document();

                iTextSharp.text.pdf.PdfWriter writer =
                    iTextSharp.text.pdf.PdfWriter.GetInstance(document, fs);
                writer.SetPdfVersion(iTextSharp.text.pdf.PdfName.Version);
                writer.PageEvent = new peh(); //tego trzeba!!!

                document.AddAuthor("Example Vendor");
                document.AddSubject(Lang.Analiza_sprzedazy);
                document.AddTitle(Lang.uslugaCzasowa.Replace("&", "")); 
                document.AddCreationDate();
                document.Open();
                // The Windows font folder is registered so GetFont can find Times New Roman by
                // name. The Cp1250 encoding with embedding set lets Central European characters
                // render.
                czcionkiPDF.RegisterDirectory("c:\\windows\\Fonts");
                iTextSharp.text.Font font1 =
                iTextSharp.text.FontFactory.GetFont(
                "Times New Roman", "Cp1250", true, 14, iTextSharp.text.Font.BOLD,
                iTextSharp.text.BaseColor.Black);
                iTextSharp.text.Font opis =
                iTextSharp.text.FontFactory.GetFont(
                "Times New Roman", "Cp1250", true, 14, iTextSharp.text.Font.BOLD,
                iTextSharp.text.BaseColor.Black);
                iTextSharp.text.Font opisopcji =
                    iTextSharp.text.FontFactory.GetFont(
                    "Times New Roman", "Cp1250", true, 10, iTextSharp.text.Font.NORMAL,
                    iTextSharp.text.BaseColor.Black);

                iTextSharp.text.Paragraph tytul = new iTextSharp.text.Paragraph(Lang.uslugaCzasowa.Replace("&", ""), font1);
                tytul.Alignment = iTextSharp.text.Element.ALIGN_CENTER;
                document.Add(tytul);
                // An empty comment adds nothing; a non-empty one becomes a plain paragraph in the
                // default font.
                if (komentarz != "")
                {
                    iTextSharp.text.Paragraph kom = new iTextSharp.text.Paragraph(komentarz + "\r\n");
                    document.Add(kom);
                }
                //tu dodajemy opis wybranych opcji
                iTextSharp.text.Paragraph pt = new iTextSharp.text.Paragraph("", font1);
                // The first line of opcjeWyboru becomes the bold heading, and every later line
                // must hold a label and a value separated by a tab. For example,
                // "Options\nFrom\t1\nTo\t5" gives the heading "Options" and the table rows From|1
                // and To|5. A later line without a tab makes one[1] throw, and the export ends in
                // the catch block.
                String[] opcjewierszami = opcjeWyboru.Split('\n');
                pt = new iTextSharp.text.Paragraph(opcjewierszami[0], font1);
                iTextSharp.text.pdf.PdfPTable table = new iTextSharp.text.pdf.PdfPTable(2);
                for (int i = 1; i < opcjewierszami.Length; i++)
                {
                    String[] one=opcjewierszami[i].Split('\t');
                    table.AddCell(new iTextSharp.text.Phrase(one[0],opisopcji));
                    table.AddCell(new iTextSharp.text.Phrase(one[1], opisopcji));

                }
                pt.Add(table);
                pt.Add(new iTextSharp.text.Chunk(iTextSharp.text.Chunk.Newline));
                document.Add(pt);
                // Entries start on a fresh page after the summary, and pt is replaced with an
                // empty paragraph that collects every entry line.
                document.NewPage();
                pt = new iTextSharp.text.Paragraph();
                try
                {
                    // Start and Stop bracket all reads. The finally block runs Stop even when
                    // opening the file or parsing the bounds fails, while the exception still
                    // reaches the outer catch.
                    ms.Start();
                    // The text in column 3 of the current row is passed to serviceOpenPMFile
                    // before any document is read through GetJpkDocument.
                    serviceOpenPMFile(ms, listaDob.CurrentRow.Cells[3].Value.ToString());
                    // The start and end JPK numbers come from the row's columns; a null or
                    // non-numeric cell throws and aborts the export.
                    int pJPK = int.Parse(listaDob.CurrentRow.Cells[kolumna_pJPK].Value.ToString());
                    int kJPK = int.Parse(listaDob.CurrentRow.Cells[kolumna_kJPK].Value.ToString());
                    // Progress runs from 0 to kJPK - pJPK. With pJPK 5 and kJPK 8, the loop reads
                    // numbers 5, 6, 7 and 8 inclusive, and the last progress value is 3.
                    ustawSplash(Lang.Czekaj_trwa_zapis, 0, kJPK - pJPK);
                    for (int numer = pJPK; numer <= kJPK; numer++)
                    {
                        // Each number yields a list of objects; an empty list adds no lines and
                        // also triggers no progress update.
                        List<Telnelix.Object> lista = ms.GetJpkDocument(numer);

                        foreach (Telnelix.Object obj in lista)
                        {
                            // A null result leaves the object out of the PDF, but the progress bar
                            // is still advanced for it.
                            string pozycja = memoryViewer.pozycjaBuforaParagonowego(obj,numerMetody);
                            if (pozycja != null)
                            {
                                // Fields arrive tab-separated and are written with semicolons.
                                // "\n" puts each entry on its own line, as in the other two exports.
                                pt.Add(pozycja.Replace('\t', ';')+"\n");
                            }

                            // Progress is set once per object to the offset of its JPK number, so
                            // several objects from one number repeat the same value.
                            ustawSplash("", numer - pJPK);
                        }
                    }
                    // The file is closed before the collected entries are added to the document
                    // and before Stop runs in the finally block.
                    serviceClosePMFile(ms);

                    // All entries go in as one paragraph after the loop, so the document gets none
                    // of them if any read throws.
                    document.Add(pt);

                }
                finally
                {
                    ms.Stop();
                }
                document.Close();

            }
            catch (Exception ex)
            {
                // Exceptions are logged and collected rather than rethrown, so control reaches the
                // finally block and the errors are reported in one box.
                fileFunctions.loguj(ex.ToString());
                listabledow += ex.ToString() + "\r\n";

            }
            finally
            {
                // Runs on success, on failure and on the early return after a cancelled dialog. It
                // re-enables and raises the form, and closes the splash only if it exists and its
                // window was created.
                this.Enabled = true;
                this.BringToFront();
                this.Refresh();
                Activate();
                if (splash != null)
                    if (splash.Created == true) zamknijSpl();
            }
            // A non-empty error list shows the error dialog in place of the success message.
            if (listabledow != "")
            {
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + listabledow);
                return;
            }
            info(Lang.Dane_zostaly_zapisane);
        }

        /// <summary>
        /// Same steps as the single-row export, but reads the buffer range of every row of listaDob
        /// in order and writes the entries from all rows as one continuous block after the title
        /// page.
        /// </summary>
        private void zapiszPDFPPBufLacznie(string komentarz,int numerMetody)
        {
            Telnelix.MemSerivice ms = sprawdzMemService(daneZKasyWirtualnej);
            if (ms == null) return;
            t1 = new Thread(pokazSplash);
            string listabledow = "";
            string nazwapliku = "";
            try
            {
                nazwapliku = zapiszPlik(saveFileType.pdf);
                if(nazwapliku =="") return;
                t1.Start();
                Thread.Sleep(100);
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);
                FileStream fs = new FileStream(nazwapliku, FileMode.Create);
                iTextSharp.text.Document document = new iTextSharp.text.Document();

                iTextSharp.text.pdf.PdfWriter writer =
                    iTextSharp.text.pdf.PdfWriter.GetInstance(document, fs);
                writer.SetPdfVersion(iTextSharp.text.pdf.PdfName.Version);
                writer.PageEvent = new peh(); //tego trzeba!!!

                document.AddAuthor("Example Vendor");
                document.AddSubject(Lang.Analiza_sprzedazy);
                document.AddTitle(Lang.uslugaCzasowa.Replace("&", "")); 
                document.AddCreationDate();
                document.Open();
                czcionkiPDF.RegisterDirectory("c:\\windows\\Fonts");
                iTextSharp.text.Font font1 =
                iTextSharp.text.FontFactory.GetFont(
                "Times New Roman", "Cp1250", true, 14, iTextSharp.text.Font.BOLD,
                iTextSharp.text.BaseColor.Black);
                iTextSharp.text.Font opis =
                iTextSharp.text.FontFactory.GetFont(
                "Times New Roman", "Cp1250", true, 14, iTextSharp.text.Font.BOLD,
                iTextSharp.text.BaseColor.Black);
                iTextSharp.text.Font opisopcji =
                    iTextSharp.text.FontFactory.GetFont(
                    "Times New Roman", "Cp1250", true, 10, iTextSharp.text.Font.NORMAL,
                    iTextSharp.text.BaseColor.Black);

                iTextSharp.text.Paragraph tytul = new iTextSharp.text.Paragraph(Lang.uslugaCzasowa.Replace("&", ""), font1);
                tytul.Alignment = iTextSharp.text.Element.ALIGN_CENTER;
                document.Add(tytul);
                if (komentarz != "")
                {
                    iTextSharp.text.Paragraph kom = new iTextSharp.text.Paragraph(komentarz + "\r\n");
                    document.Add(kom);
                }
                //tu dodajemy opis wybranych opcji
                iTextSharp.text.Paragraph pt = new iTextSharp.text.Paragraph("", font1);
                String[] opcjewierszami = opcjeWyboru.Split('\n');
                pt = new iTextSharp.text.Paragraph(opcjewierszami[0], font1);
                iTextSharp.text.pdf.PdfPTable table = new iTextSharp.text.pdf.PdfPTable(2);
                for (int i = 1; i < opcjewierszami.Length; i++)
                {
                    String[] one=opcjewierszami[i].Split('\t');
                    table.AddCell(new iTextSharp.text.Phrase(one[0],opisopcji));
                    table.AddCell(new iTextSharp.text.Phrase(one[1], opisopcji));

                }
                pt.Add(table);
                pt.Add(new iTextSharp.text.Chunk(iTextSharp.text.Chunk.Newline));
                document.Add(pt);
                document.NewPage();
                pt = new iTextSharp.text.Paragraph();
                try
                {
                    ms.Start();
                    // Progress here counts rows, not JPK numbers; for three rows the range is 0 to
                    // 3 and the last update sets 2.
                    ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);
                    for (int i = 0; i < listaDob.RowCount; i++)
                    {
                        // Each row opens its own file from column 3 and closes it after its range,
                        // so at most one is open at a time.
                        serviceOpenPMFile(ms, listaDob.Rows[i].Cells[3].Value.ToString());
                        int pJPK = int.Parse(listaDob.Rows[i].Cells[kolumna_pJPK].Value.ToString());
                        int kJPK = int.Parse(listaDob.Rows[i].Cells[kolumna_kJPK].Value.ToString());
                        // The range is inclusive at both ends; equal start and end numbers read
                        // exactly one document.
                        for (int numer = pJPK; numer <= kJPK; numer++)
                        {
                            List<Telnelix.Object> lista = ms.GetJpkDocument(numer);

                            foreach (Telnelix.Object obj in lista)
                            {
                            string pozycja = memoryViewer.pozycjaBuforaParagonowego(obj,numerMetody);
                                if (pozycja != null)
                                {
                                    pt.Add(pozycja.Replace('\t', ';')+"\n");
                                }

                            }
                        }
                        // Progress advances once per finished row, after all of its JPK numbers
                        // are read.
                        ustawSplash("", i);
                        serviceClosePMFile(ms);
                    }

                }
                finally
                {
                    ms.Stop();
                }
                // The shared paragraph is added only after Stop, once every row has been read, so
                // rows get no separate headings or page breaks.
                document.Add(pt);

                document.Close();

            }
            catch (Exception ex)
            {
                fileFunctions.loguj(ex.ToString());
                listabledow += ex.ToString() + "\r\n";

            }
            finally
            {
                this.Enabled = true;
                this.BringToFront();
                this.Refresh();
                Activate();
                if (splash != null)
                    if (splash.Created == true) zamknijSpl();
            }
            if (listabledow != "")
            {
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + listabledow);
                return;
            }
            info(Lang.Dane_zostaly_zapisane);
        }

        /// <summary>
        /// Same steps again, but each row of listaDob gets a new page headed by its column 1 and
        /// column 0 values joined by a slash, followed by that row's entries.
        /// </summary>
        private void zapiszPDFPPBufDzienPoDniu(string komentarz,int numerMetody)
        {
            Telnelix.MemSerivice ms = sprawdzMemService(daneZKasyWirtualnej);
            if (ms == null) return;
            t1 = new Thread(pokazSplash);
            string listabledow = "";
            string nazwapliku = "";
            try
            {
                nazwapliku = zapiszPlik(saveFileType.pdf);
                if(nazwapliku =="") return;
                t1.Start();
                Thread.Sleep(100);
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);
                FileStream fs = new FileStream(nazwapliku, FileMode.Create);
                iTextSharp.text.Document document = new iTextSharp.text.Document();

                iTextSharp.text.pdf.PdfWriter writer =
                    iTextSharp.text.pdf.PdfWriter.GetInstance(document, fs);
                writer.SetPdfVersion(iTextSharp.text.pdf.PdfName.Version);
                writer.PageEvent = new peh(); //tego trzeba!!!

                document.AddAuthor("Example Vendor");
                document.AddSubject(Lang.Analiza_sprzedazy);
                document.AddTitle(Lang.uslugaCzasowa.Replace("&", "")); 
                document.AddCreationDate();
                document.Open();
                czcionkiPDF.RegisterDirectory("c:\\windows\\Fonts");
                iTextSharp.text.Font font1 =
                iTextSharp.text.FontFactory.GetFont(
                "Times New Roman", "Cp1250", true, 14, iTextSharp.text.Font.BOLD,
                iTextSharp.text.BaseColor.Black);
                iTextSharp.text.Font opis =
                iTextSharp.text.FontFactory.GetFont(
                "Times New Roman", "Cp1250", true, 14, iTextSharp.text.Font.BOLD,
                iTextSharp.text.BaseColor.Black);
                iTextSharp.text.Font opisopcji =
                    iTextSharp.text.FontFactory.GetFont(
                    "Times New Roman", "Cp1250", true, 10, iTextSharp.text.Font.NORMAL,
                    iTextSharp.text.BaseColor.Black);

                iTextSharp.text.Paragraph tytul = new iTextSharp.text.Paragraph(Lang.uslugaCzasowa.Replace("&", ""), font1);
                tytul.Alignment = iTextSharp.text.Element.ALIGN_CENTER;
                document.Add(tytul);
                if (komentarz != "")
                {
                    iTextSharp.text.Paragraph kom = new iTextSharp.text.Paragraph(komentarz + "\r\n");
                    document.Add(kom);
                }
                //tu dodajemy opis wybranych opcji
                iTextSharp.text.Paragraph pt = new iTextSharp.text.Paragraph("", font1);
                String[] opcjewierszami = opcjeWyboru.Split('\n');
                pt = new iTextSharp.text.Paragraph(opcjewierszami[0], font1);
                iTextSharp.text.pdf.PdfPTable table = new iTextSharp.text.pdf.PdfPTable(2);
                for (int i = 1; i < opcjewierszami.Length; i++)
                {
                    String[] one=opcjewierszami[i].Split('\t');
                    table.AddCell(new iTextSharp.text.Phrase(one[0],opisopcji));
                    table.AddCell(new iTextSharp.text.Phrase(one[1], opisopcji));

                }
                pt.Add(table);
                pt.Add(new iTextSharp.text.Chunk(iTextSharp.text.Chunk.Newline));
                document.Add(pt);
                document.NewPage();
                try
                {
                    ms.Start();
                    ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);
                    for (int i = 0; i < listaDob.RowCount; i++)
                    {
                        // A new page and a fresh paragraph for each row keep one row's entries
                        // apart from the next; pt is replaced, not cleared.
                        document.NewPage();
                        pt = new iTextSharp.text.Paragraph();
                        // The heading is column 1, a slash, then column 0, so "A" in column 0 and
                        // "B" in column 1 give "B/A". A null cell throws here.
                        pt.Add(listaDob.Rows[i].Cells[1].Value.ToString()+"/"+ listaDob.Rows[i].Cells[0].Value.ToString() + "\n" );
                        serviceOpenPMFile(ms, listaDob.Rows[i].Cells[3].Value.ToString());
                        int pJPK = int.Parse(listaDob.Rows[i].Cells[kolumna_pJPK].Value.ToString());
                        int kJPK = int.Parse(listaDob.Rows[i].Cells[kolumna_kJPK].Value.ToString());
                        for (int numer = pJPK; numer <= kJPK; numer++)
                        {
                            List<Telnelix.Object> lista = ms.GetJpkDocument(numer);

                            foreach (Telnelix.Object obj in lista)
                            {
                                string pozycja = memoryViewer.pozycjaBuforaParagonowego(obj,numerMetody);
                                if (pozycja != null)
                                {
                                    pt.Add(pozycja.Replace('\t', ';')+"\n");
                                }

                            }
                        }
                        // Each row's paragraph is added as soon as its range is read, unlike the
                        // combined export, which adds everything at the end.
                        document.Add(pt);
                        ustawSplash("", i);
                        serviceClosePMFile(ms);
                    }

                }
                finally
                {
                    ms.Stop();
                }

                document.Close();

            }
            catch (Exception ex)
            {
                fileFunctions.loguj(ex.ToString());
                listabledow += ex.ToString() + "\r\n";



            }
            finally
            {
                this.Enabled = true;
                this.BringToFront();
                this.Refresh();
                Activate();
                if (splash != null)
                    if (splash.Created == true) zamknijSpl();
            }
            if (listabledow != "")
            {
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + listabledow);
                return;
            }
            info(Lang.Dane_zostaly_zapisane);
        }
        #endregion
        /// <summary>
        /// Shows the shared save dialog filtered to the requested type and returns the chosen path.
        /// It returns an empty string on cancel, on a refused overwrite, or when checking or
        /// removing the existing file fails. An existing file is deleted here, and a type missing
        /// from the switch keeps whatever filter sfd already had.
        /// </summary>
        private string zapiszPlik(saveFileType typ)
        {
            switch (typ)
            {
                case saveFileType.xlsx: sfd.Filter = Lang.Pliki_Excela + " (*.xlsx)|*.xlsx"; break;
                case saveFileType.txt: sfd.Filter = Lang.Pliki_tekstowe + " (*.txt)|*.txt"; break;
                case saveFileType.csv: sfd.Filter = Lang.CSV_rozdzielany_srednikami + " (*.csv)|*.csv"; break;
                case saveFileType.pdf: sfd.Filter = Lang.Adobe_Acrobat_PDF + " (*.pdf)|*.pdf"; break;
                case saveFileType.html: sfd.Filter = Lang.Pliki_HTML + " (*.html)|*.html"; break;
            }
            // Clearing FileName stops an earlier choice from being offered again.
            sfd.FileName = "";
            if (sfd.ShowDialog(this) != DialogResult.OK) return "";
            string nazwapliku = sfd.FileName;
            try
            {
                if (File.Exists(nazwapliku))
                {
                    // Deleting an existing file needs confirmation; any answer other than Yes
                    // returns an empty string.
                    if (pytanie(string.Format(Lang.Plik__juz_istniejeSkasowac, nazwapliku)) == DialogResult.Yes)
                    {
                        // The watcher is switched off around the delete so removing the file
                        // raises no watcher events, then switched back on.
                        fileWatcher.EnableRaisingEvents = false;
                        fileFunctions.skasujPlik(nazwapliku, false);
                        fileWatcher.EnableRaisingEvents = true;
                    }
                    else return "";
                }
            }
            catch (Exception exc)
            {
                // A failed check or delete is logged, reported as no access to the file, and
                // treated like a cancel.
                fileFunctions.loguj(exc.ToString());
                blad(Lang.Brak_dostepu_do_pliku);
                return "";
            }
            return nazwapliku;
        }
        /// <summary>
        /// Stores the path, splitter layout and window placement in the registry when the form
        /// closes, then closes the socket and sets koniecZamykania.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            rejestr.zapisRejestru("sciezka", tSciezka.Text);
            // The splitter layout is saved as the panel height and the total height joined by '|';
            // a 200-pixel panel in a 600-pixel container is stored as "200|600".
            rejestr.zapisRejestru("sdist", splitContainer1.Panel1.Height.ToString()+"|"+ splitContainer1.Height.ToString());
            // A maximized window stores only its state, so the size and position written by an
            // earlier close stay unchanged.
            if (WindowState == FormWindowState.Maximized)
                rejestr.zapisRejestru("stanOkna", "max");
            else
            {
                rejestr.zapisRejestru("stanOkna", "normal");
                rejestr.zapisRejestru("x", Size.Width.ToString());
                rejestr.zapisRejestru("y", Size.Height.ToString());
                rejestr.zapisRejestru("px", Location.X.ToString());
                rejestr.zapisRejestru("py", Location.Y.ToString());
            }
            // The socket is closed only after every setting is written, and koniecZamykania
            // records that closing has run.
            comm.closeSocket();
            koniecZamykania = true;
        }
        /// <summary>
        /// Deletes, through skasujPlik, every file in the startup folder whose base name is four
        /// exclamation marks, with any extension.
        /// </summary>
        private void skasujPlikiTymczasowe()
        {
            string[] p = Directory.GetFiles(Application.StartupPath, "!!!!.*");
            foreach (string u in p)
                fileFunctions.skasujPlik(u, false);
        }
    }
}
