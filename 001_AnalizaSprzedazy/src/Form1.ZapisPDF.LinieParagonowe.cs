/*
 * Exports receipt lines to a PDF, either for the one day selected in the listaDob grid or for
 * every day row in it, with each receipt's sale lines followed by its return lines. Both methods
 * ask for a target path, start a splash thread that shows progress, and build the document with
 * iTextSharp: a title, an optional comment, the selection parameters taken from opcjeWyboru, day
 * details and a table of lines. Each day's data comes from the DaneDoby object held in the eighth
 * cell of a grid row. A registration-number column is added only when daneZKasyWirtualnej is set,
 * and row arrays are sized from kolumna_pJPK and kolumna_kJPK to match. Afterwards the form is
 * re-enabled and the user sees either a success message or the collected exception text.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Management;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing.Drawing2D;
using Ionic.Zip;
using Microsoft;
using Barcode;
using ZXing;
using ZXing.Common;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Win32.TaskScheduler;
using System.Diagnostics.Eventing.Reader;

namespace AnalizaSprzedazy
{
    public partial class Form1 : Form
    {
        #region zapisPlikow
        /// <summary>
        /// Funkcja tworzy dokument PDF i zapisuje go w wybranej lokalizacji.
        /// Tworzony dokument PDF posiada format LP1, a uzyskany plik przeznaczony jest
        /// do zapisu wszystkich paragonów za jedną wybraną dobę
        /// </summary>
        /// <param name="komentarz">Wartość komentarza opisującego zawartość dokumentu</param>

        private void zapiszPDFLP1(string komentarz)
        {
            // The splash thread is created here but started only after a path has been chosen, so
            // cancelling the save dialog never shows it.
            t1 = new Thread(pokazSplash);
            // Exception text from the catch block is collected here; after the finally block its
            // content decides between the error message and the success message.
            string allErrors = "";
            string gdzie = "";

            //dane do PDF
            try
            {
                // The eighth cell of the current row holds the DaneDoby object itself. With no
                // current row, or a different value in that cell, this line throws, and the
                // exception text goes into allErrors.
                DaneDoby dane = (DaneDoby)listaDob.CurrentRow.Cells[7].Value;
                // An empty path leaves through the return. The finally block still re-enables the
                // form, but neither the error message nor the success message at the end is shown.
                gdzie = zapiszPlik(saveFileType.pdf);
                if (gdzie == "")
                    return;

                // The splash runs on its own thread and is updated through ustawSplash while this
                // thread builds the PDF.
                t1.Start();
                // The short pause gives the splash thread time to start before it is first
                // updated; the progress maximum here is the number of receipts in the day.
                System.Threading.Thread.Sleep(100);
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, dane.listaParagonow.Count);

                //definicje dokumentu pdf
                FileStream fs1 = new FileStream(gdzie, FileMode.Create);
                Document document = new Document();
                // GetInstance ties the writer to the document and the file stream, and the
                // page-event handler is attached before Open so that it covers the first page as
                // well.
                PdfWriter pw = PdfWriter.GetInstance(document, fs1);
                pw.SetPdfVersion(PdfName.Version);
                pw.PageEvent = new peh();

                document.AddAuthor("Example Company");
                document.AddSubject(Lang.Analiza_sprzedazy);
                document.AddTitle(Lang.linieParagonoweZwrotowDziennie.Replace("&", ""));
                document.AddCreationDate();
                // Author, subject, title and creation date are set before Open, because iText
                // takes this header information only while the document is still closed.
                document.Open();

                czcionkiPDF.RegisterDirectory(@"c:\windows\Fonts");

                // The Cp1250 encoding lets the Polish diacritics in labels and item names render,
                // and the true argument embeds the font in the file; the size 8 font further down
                // is used for every table cell.
                iTextSharp.text.Font normalFont = FontFactory.GetFont("Times New Roman", "Cp1250", true, 12, iTextSharp.text.Font.BOLD, BaseColor.Black);
                iTextSharp.text.Font bigFont = FontFactory.GetFont("Times New Roman", "Cp1250", true, 14, iTextSharp.text.Font.BOLD, BaseColor.Black);
                iTextSharp.text.Font tableFont = FontFactory.GetFont("Times New Roman", "Cp1250", true, 8, iTextSharp.text.Font.NORMAL, BaseColor.Black);
                // Every '&' is removed from the localized label before it is used as the visible
                // title, as was also done for the metadata title.
                Paragraph tytul = new Paragraph(Lang.linieParagonoweZwrotowDziennie.Replace("&", ""), normalFont);
                tytul.Alignment = Element.ALIGN_CENTER;
                document.Add(tytul);

                //komentarz
                if (komentarz != "")
                {
                    // An empty comment adds nothing; any other comment becomes its own paragraph
                    // under the title, followed by a line break.
                    Paragraph c = new Paragraph(komentarz + "\r\n");
                    document.Add(c);
                }

                //parametry
                Paragraph parametry = new Paragraph("", normalFont);
                // The first line of opcjeWyboru is used as the heading of the parameters
                // paragraph. Every later line is read as a label and a value separated by a tab,
                // so "Options\nA\tB" gives the heading "Options" and one table row A | B.
                string[] tmpWybrano1 = opcjeWyboru.Split('\n');
                parametry = new Paragraph(tmpWybrano1[0], normalFont);
                PdfPTable parTable = new PdfPTable(2);
                for (int j = 1; j < tmpWybrano1.Length; j++)
                {
                    // Each line after the first must contain a tab. Without one, sa1 has a single
                    // element, sa1[1] throws, and the whole export fails into allErrors.
                    string[] sa1 = tmpWybrano1[j].Split('\t');
                    parTable.AddCell(new iTextSharp.text.Phrase(sa1[0], tableFont));
                    parTable.AddCell(new iTextSharp.text.Phrase(sa1[1], tableFont));
                }
                // The parameter table is nested inside the paragraph, so the heading and the table
                // are added to the document together.
                parametry.Add(parTable);
                parametry.Add(new Chunk(Chunk.Newline));

                //dane
                parTable = new PdfPTable(2);
                // A second two-column table holds the day number, the end date of the day and the
                // unique number, each as a label and value pair.
                parTable.AddCell(new Phrase(Lang.exportLinieParagonoweNumerDoby, tableFont));
                parTable.AddCell(new Phrase(dane.numerDoby, tableFont));
                parTable.AddCell(new Phrase(Lang.exportLinieParagonoweData, tableFont));
                parTable.AddCell(new Phrase(dane.koniecDoby, tableFont));
                parTable.AddCell(new Phrase(Lang.exportLinieParagonoweNumerUnikatowy, tableFont));
                parTable.AddCell(new Phrase(dane.numerUnikatowy, tableFont));
                parametry.Add(parTable);

                document.Add(parametry);
                // The line table begins on a new page, after the page with the title and the
                // parameters.
                document.NewPage();

                //dane tabeli
                Paragraph tabela = new Paragraph("", normalFont);
                tabela.Add(Lang.linieParagonoweZwrotowDziennie.Replace("&", ""));
                tabela.Add(new Chunk(Chunk.Newline));

                // The widths are relative: the ten columns add up to 180, so the name column gets
                // 40/180, about 22% of the table width. With the virtual-register column there are
                // eleven columns adding up to 200.
                PdfPTable tablica = new PdfPTable(new float[] { 40f, 15f, 15f, 15f, 15f, 15f, 12f, 18f, 15f, 10f });
                if (daneZKasyWirtualnej)
                    tablica = new PdfPTable(new float[] { 40f, 15f, 15f, 15f, 15f, 15f, 12f, 18f, 15f, 10f, 20f });

                // The order of these header cells has to match the indices filled into wiersz
                // below: name, quantity, price, value, rate, receipt number, day number, date,
                // time, cashier, and then the optional registration number.
                tablica.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweNazwa, tableFont)));
                tablica.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweIlość, tableFont)));
                tablica.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweCena, tableFont)));
                tablica.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweWartość, tableFont)));
                tablica.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweStawka, tableFont)));
                tablica.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweNumerParagonu, tableFont)));
                tablica.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweNumerDoby, tableFont)));
                tablica.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweData, tableFont)));
                tablica.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweCzas, tableFont)));
                tablica.AddCell(new PdfPCell(new Phrase(Lang.kasjer, tableFont)));
                if (daneZKasyWirtualnej)
                    tablica.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweNumerRejestracyjny, tableFont)));

                // Both colors are set up once and used in turn per receipt, so the lines of
                // neighbouring receipts can be told apart.
                BaseColor c1 = new iTextSharp.text.BaseColor(192, 250, 92);
                BaseColor c2 = new iTextSharp.text.BaseColor(192, 250, 250);
                //---paczkowanie paragonow
                for (int i2 = 0; i2 < dane.listaParagonow.Count; i2++)
                {
                    //dane dokumentu
                    Paragon dokument = dane.listaParagonow[i2];

                    //linie paragonów
                    for (int j = 0; j < dokument.listaPozycji.Count; j++)
                    {
                        LiniaParagonowa liniaPar = dokument.listaPozycji[j];

                        // Cells 0 to 9 are filled, plus index kolumna_pJPK in virtual-register
                        // mode. Any array slot left empty would make the coloring loop throw on a
                        // null cell.
                        PdfPCell[] wiersz = new PdfPCell[kolumna_pJPK];
                        if (daneZKasyWirtualnej)
                            wiersz = new PdfPCell[kolumna_kJPK];
                        wiersz[0] = new PdfPCell(new Phrase(liniaPar.nazwa, tableFont));
                        wiersz[1] = new PdfPCell(new Phrase(liniaPar.ilosc.ToString(), tableFont));
                        wiersz[2] = new PdfPCell(new Phrase(liniaPar.cena.ToString(), tableFont));
                        wiersz[3] = new PdfPCell(new Phrase(liniaPar.wartosc.ToString(), tableFont));
                        wiersz[4] = new PdfPCell(new Phrase(liniaPar.stawka, tableFont));
                        wiersz[5] = new PdfPCell(new Phrase(dokument.getNumer(), tableFont));
                        wiersz[6] = new PdfPCell(new Phrase(dane.numerDoby, tableFont));
                        wiersz[7] = new PdfPCell(new Phrase(dokument.data, tableFont));
                        wiersz[8] = new PdfPCell(new Phrase(dokument.czas, tableFont));
                        wiersz[9] = new PdfPCell(new Phrase(dokument.kasjer, tableFont));
                        // Index kolumna_pJPK must be the slot right after the ten base cells, so
                        // that the registration number lines up under its header.
                        if (daneZKasyWirtualnej)
                            wiersz[kolumna_pJPK] = new PdfPCell(new Phrase(dokument.numerRejestracyjny, tableFont));

                        //kolorwanie komorek
                        foreach (PdfPCell k in wiersz)
                        {
                            // The color depends on the receipt index i2, not on the line. All sale
                            // and return lines of receipt 0 get c1, those of receipt 1 get c2,
                            // those of receipt 2 get c1 again.
                            if (i2 % 2 == 0)
                                k.BackgroundColor = c1;
                            else
                                k.BackgroundColor = c2;
                        }

                        // Rows built from whole cell arrays are appended straight to Rows, while
                        // the header above was added cell by cell through AddCell.
                        tablica.Rows.Add(new PdfPRow(wiersz));
                    }

                    //linie zwrotów
                    for (int j = 0; j < dokument.listaZwrotow.Count; j++)
                    {
                        // Return lines use the same layout and receipt fields as sale lines and
                        // follow them directly. Quantity, price and value are printed through
                        // ToString exactly as they are stored in the line.
                        LiniaParagonowa liniaPar = dokument.listaZwrotow[j];

                        PdfPCell[] wiersz = new PdfPCell[kolumna_pJPK];
                        if (daneZKasyWirtualnej)
                            wiersz = new PdfPCell[kolumna_kJPK];
                        wiersz[0] = new PdfPCell(new Phrase(liniaPar.nazwa, tableFont));
                        wiersz[1] = new PdfPCell(new Phrase(liniaPar.ilosc.ToString(), tableFont));
                        wiersz[2] = new PdfPCell(new Phrase(liniaPar.cena.ToString(), tableFont));
                        wiersz[3] = new PdfPCell(new Phrase(liniaPar.wartosc.ToString(), tableFont));
                        wiersz[4] = new PdfPCell(new Phrase(liniaPar.stawka, tableFont));
                        wiersz[5] = new PdfPCell(new Phrase(dokument.getNumer(), tableFont));
                        wiersz[6] = new PdfPCell(new Phrase(dane.numerDoby, tableFont));
                        wiersz[7] = new PdfPCell(new Phrase(dokument.data, tableFont));
                        wiersz[8] = new PdfPCell(new Phrase(dokument.czas, tableFont));
                        wiersz[9] = new PdfPCell(new Phrase(dokument.kasjer, tableFont));
                        if (daneZKasyWirtualnej)
                            wiersz[kolumna_pJPK] = new PdfPCell(new Phrase(dokument.numerRejestracyjny, tableFont));
                        //kolorwanie komorek
                        foreach (PdfPCell k in wiersz)
                        {
                            if (i2 % 2 == 0)
                                k.BackgroundColor = c1;
                            else
                                k.BackgroundColor = c2;
                        }

                        tablica.Rows.Add(new PdfPRow(wiersz));
                    }

                    // Progress advances by one receipt; the empty text and the zero maximum go
                    // along with the new position only.
                    ustawSplash("", i2, 0);
                }

                // The table goes into a paragraph that begins with the same title label and a line
                // break, and that paragraph is then added to the document.
                tabela.Add(tablica);
                document.Add(tabela);
                // Close writes out the remaining content; without this call the file is not
                // finished.
                document.Close();
            }
            catch (Exception ex)
            {
                // The full exception text is written to the log and also kept for the message
                // shown to the user.
                fileFunctions.loguj(ex.ToString());
                allErrors += ex.ToString() + "\r\n";
            }
            finally
            {
                // This block runs on success, on failure and on the early return, so the form is
                // always enabled, brought to the front and activated again.
                this.Enabled = true;
                this.BringToFront();
                this.Refresh();
                Activate();
                // The splash is closed only when it was actually created, which is not the case if
                // the exception happened before the thread started or the dialog was cancelled.
                if (splash != null && splash.Created)
                    zamknijSpl();
            }

            // Every collected exception text is shown in one error message after a heading line;
            // without errors the user is told that the data was saved.
            if (allErrors != "")
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + allErrors);
            else
                info(Lang.Dane_zostaly_zapisane);
        }
        /// <summary>
        /// Funkcja tworzy dokument PDF i zapisuje go w wybranej lokalizacji.
        /// Tworzony dokument PDF posiada format LPDpD, a uzyskany plik
        /// zawiera paragony z określonego przedziału dni
        /// </summary>
        /// <param name="komentarz">Wartość komentarza opisującego zawartość dokumentu</param>
        private void zapiszPDFLPDpD(string komentarz)
        {
            // As in the single-day export, the splash thread is started only after a path has been
            // chosen.
            t1 = new Thread(pokazSplash);
            string allErrors = "";
            string gdzie = "";

            //dane do PDF
            try
            {
                // Cancelling the dialog returns through the finally block without showing any
                // result message.
                gdzie = zapiszPlik(saveFileType.pdf);
                if (gdzie == "")
                    return;

                t1.Start();
                System.Threading.Thread.Sleep(100);
                // Progress here runs over the day rows of the grid rather than over receipts,
                // because all days are exported.
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);

                //definicje dokumentu pdf
                FileStream fs1 = new FileStream(gdzie, FileMode.Create);
                Document document = new Document();
                PdfWriter pw = PdfWriter.GetInstance(document, fs1);
                pw.SetPdfVersion(PdfName.Version);
                pw.PageEvent = new peh();

                document.AddAuthor("Example Company");
                document.AddSubject(Lang.Analiza_sprzedazy);
                document.AddTitle(Lang.linieParagonoweZwrotowDziennie.Replace("&", ""));
                document.AddCreationDate();
                document.Open();

                czcionkiPDF.RegisterDirectory(@"c:\windows\Fonts");

                iTextSharp.text.Font normalFont = FontFactory.GetFont("Times New Roman", "Cp1250", true, 12, iTextSharp.text.Font.BOLD, BaseColor.Black);
                iTextSharp.text.Font bigFont = FontFactory.GetFont("Times New Roman", "Cp1250", true, 14, iTextSharp.text.Font.BOLD, BaseColor.Black);
                iTextSharp.text.Font tableFont = FontFactory.GetFont("Times New Roman", "Cp1250", true, 8, iTextSharp.text.Font.NORMAL, BaseColor.Black);
                // The visible title uses the day-by-day label; the rest of the header, the comment
                // and the parameters are built the same way as in the single-day export.
                Paragraph tytul = new Paragraph(Lang.linieParagonoweZwrotowDzienPoDniu.Replace("&", ""), normalFont);
                tytul.Alignment = Element.ALIGN_CENTER;
                document.Add(tytul);

                //komentarz
                if (komentarz != "")
                {
                    Paragraph c = new Paragraph(komentarz + "\r\n");
                    document.Add(c);
                }

                //parametry
                Paragraph parametry = new Paragraph("", normalFont);
                string[] tmpWybrano1 = opcjeWyboru.Split('\n');
                parametry = new Paragraph(tmpWybrano1[0], normalFont);
                PdfPTable parTable = new PdfPTable(2);
                for (int j = 1; j < tmpWybrano1.Length; j++)
                {
                    string[] sa1 = tmpWybrano1[j].Split('\t');
                    parTable.AddCell(new Phrase(sa1[0], tableFont));
                    parTable.AddCell(new Phrase(sa1[1], tableFont));
                }
                parametry.Add(parTable);
                parametry.Add(new Chunk(Chunk.Newline));
                // Only the parameters go on the first page; the details of each day are printed
                // later, next to that day's table.
                document.Add(parametry);
                document.NewPage();

                BaseColor c1 = new iTextSharp.text.BaseColor(192, 250, 92);
                BaseColor c2 = new iTextSharp.text.BaseColor(192, 250, 250);
                // Every row of listaDob is exported in grid order. Each day gets its info table
                // followed by its own line table, and no page break is inserted between days.
                for (int i = 0; i < listaDob.RowCount; i++)
                {
                    // As in the single-day export, the eighth cell must hold a DaneDoby object, or
                    // the export stops and the exception is reported.
                    DaneDoby d = (DaneDoby)listaDob.Rows[i].Cells[7].Value;

                    //dane
                    parTable = new PdfPTable(2);
                    parTable.AddCell(new Phrase(Lang.exportLinieParagonoweNumerDoby, tableFont));
                    parTable.AddCell(new Phrase(d.numerDoby, tableFont));
                    parTable.AddCell(new Phrase(Lang.exportLinieParagonoweData, tableFont));
                    parTable.AddCell(new Phrase(d.koniecDoby, tableFont));
                    parTable.AddCell(new Phrase(Lang.exportLinieParagonoweNumerUnikatowy, tableFont));
                    parTable.AddCell(new Phrase(d.numerUnikatowy, tableFont));
                    document.Add(parTable);

                    // A new table is created for every day, so the header row is repeated above
                    // each day's lines.
                    PdfPTable tablica = new PdfPTable(new float[] { 40f, 15f, 15f, 15f, 15f, 15f, 12f, 18f, 15f, 10f });
                    if (daneZKasyWirtualnej)
                        tablica = new PdfPTable(new float[] { 40f, 15f, 15f, 15f, 15f, 15f, 12f, 18f, 15f, 10f, 20f });

                    tablica.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweNazwa, tableFont)));
                    tablica.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweIlość, tableFont)));
                    tablica.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweCena, tableFont)));
                    tablica.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweWartość, tableFont)));
                    tablica.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweStawka, tableFont)));
                    tablica.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweNumerParagonu, tableFont)));
                    tablica.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweNumerDoby, tableFont)));
                    tablica.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweData, tableFont)));
                    tablica.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweCzas, tableFont)));
                    tablica.AddCell(new PdfPCell(new Phrase(Lang.kasjer, tableFont)));
                    if (daneZKasyWirtualnej)
                        tablica.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweNumerRejestracyjny, tableFont)));

                    // i2 starts again at zero for every day, so the coloring restarts with c1 on
                    // the first receipt of each day.
                    for (int i2 = 0; i2 < d.listaParagonow.Count; i2++)
                    {
                        //dane dokumentu
                        Paragon dokument = d.listaParagonow[i2];

                        //linie paragonów
                        for (int j = 0; j < dokument.listaPozycji.Count; j++)
                        {
                            LiniaParagonowa liniaPar = dokument.listaPozycji[j];

                            PdfPCell[] wiersz = new PdfPCell[kolumna_pJPK];
                            if (daneZKasyWirtualnej)
                                wiersz = new PdfPCell[kolumna_kJPK];
                            wiersz[0] = new PdfPCell(new Phrase(liniaPar.nazwa, tableFont));
                            wiersz[1] = new PdfPCell(new Phrase(liniaPar.ilosc.ToString(), tableFont));
                            wiersz[2] = new PdfPCell(new Phrase(liniaPar.cena.ToString(), tableFont));
                            wiersz[3] = new PdfPCell(new Phrase(liniaPar.wartosc.ToString(), tableFont));
                            wiersz[4] = new PdfPCell(new Phrase(liniaPar.stawka, tableFont));
                            wiersz[5] = new PdfPCell(new Phrase(dokument.getNumer(), tableFont));
                            wiersz[6] = new PdfPCell(new Phrase(d.numerDoby, tableFont));
                            wiersz[7] = new PdfPCell(new Phrase(dokument.data, tableFont));
                            wiersz[8] = new PdfPCell(new Phrase(dokument.czas, tableFont));
                            wiersz[9] = new PdfPCell(new Phrase(dokument.kasjer, tableFont));
                            if (daneZKasyWirtualnej)
                                wiersz[kolumna_pJPK] = new PdfPCell(new Phrase(dokument.numerRejestracyjny, tableFont));

                            //kolorwanie komorek
                            foreach (PdfPCell k in wiersz)
                            {
                                if (i2 % 2 == 0)
                                    k.BackgroundColor = c1;
                                else
                                    k.BackgroundColor = c2;
                            }

                            tablica.Rows.Add(new PdfPRow(wiersz));
                        }

                        //linie zwrotów
                        for (int j = 0; j < dokument.listaZwrotow.Count; j++)
                        {
                            LiniaParagonowa liniaPar = dokument.listaZwrotow[j];

                            PdfPCell[] wiersz = new PdfPCell[kolumna_pJPK];
                            if (daneZKasyWirtualnej)
                                wiersz = new PdfPCell[kolumna_kJPK];
                            wiersz[0] = new PdfPCell(new Phrase(liniaPar.nazwa, tableFont));
                            wiersz[1] = new PdfPCell(new Phrase(liniaPar.ilosc.ToString(), tableFont));
                            wiersz[2] = new PdfPCell(new Phrase(liniaPar.cena.ToString(), tableFont));
                            wiersz[3] = new PdfPCell(new Phrase(liniaPar.wartosc.ToString(), tableFont));
                            wiersz[4] = new PdfPCell(new Phrase(liniaPar.stawka, tableFont));
                            wiersz[5] = new PdfPCell(new Phrase(dokument.getNumer(), tableFont));
                            wiersz[6] = new PdfPCell(new Phrase(d.numerDoby, tableFont));
                            wiersz[7] = new PdfPCell(new Phrase(dokument.data, tableFont));
                            wiersz[8] = new PdfPCell(new Phrase(dokument.czas, tableFont));
                            wiersz[9] = new PdfPCell(new Phrase(dokument.kasjer, tableFont));
                            if (daneZKasyWirtualnej)
                                wiersz[kolumna_pJPK] = new PdfPCell(new Phrase(dokument.numerRejestracyjny, tableFont));
                            //kolorwanie komorek
                            foreach (PdfPCell k in wiersz)
                            {
                                if (i2 % 2 == 0)
                                    k.BackgroundColor = c1;
                                else
                                    k.BackgroundColor = c2;
                            }

                            tablica.Rows.Add(new PdfPRow(wiersz));
                        }

                        // Progress is reported with the day index i, which matches the maximum of
                        // listaDob.RowCount set earlier; within one day the position stays the
                        // same.
                        ustawSplash("", i, 0);
                    }

                    // The day's table follows its info table, and a blank line separates it from
                    // the next day's details.
                    document.Add(tablica);
                    document.Add(new Chunk(Chunk.Newline));
                }

                // Closing after the last day writes out the finished document.
                document.Close();
            }
            catch (Exception ex)
            {
                // Errors are logged and collected exactly as in the single-day export.
                fileFunctions.loguj(ex.ToString());
                allErrors += ex.ToString() + "\r\n";
            }
            finally
            {
                // The form is restored whatever the outcome, the early return included.
                this.Enabled = true;
                this.BringToFront();
                this.Refresh();
                Activate();
                if (splash != null && splash.Created)
                    zamknijSpl();
            }

            // The result message is shown only after the splash has been closed in the finally
            // block.
            if (allErrors != "")
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + allErrors);
            else
                info(Lang.Dane_zostaly_zapisane);
        }
        #endregion
    }
}
