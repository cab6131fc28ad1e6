/*
 * Writes three PDF reports from the form's data: time-based services listed day by day, the same
 * services as one combined list, and the payment lines of every receipt in the days shown in
 * listaDob. Each method follows the same path. It asks for a target file, starts the splash thread
 * t1, and opens an iTextSharp document. It then writes a centred title, the optional comment and a
 * table built from opcjeWyboru, and adds the report tables after a page break. The two service
 * reports reset the counters in obslugaUslugCzasowych before reading their per-price-list totals.
 * Any exception is logged and shown only after the finally block has restored the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace AnalizaSprzedazy
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Builds the per-day service report. Each row of listaDob gets its own page with a day
        /// header table, a striped table of that day's services and a per-price-list count table. A
        /// final grand-total count table follows the last day. The komentarz argument is printed
        /// under the title only when it is not empty.
        /// </summary>
        private void zapiszPDFUCDpD(string komentarz)
        {
            // The thread is only created here. It is started after a file name is chosen, so
            // cancelling the dialog never shows the splash.
            t1 = new Thread(pokazSplash);
            string kom = "";
            string filename = "";

            try
            {
                // An empty result means the save dialog produced no file. Returning inside the try
                // still runs the finally block, which re-enables the form. Neither the error nor
                // the success message is shown in that case.
                filename = zapiszPlik(saveFileType.pdf);
                if (filename == "") return;

                t1.Start();
                // Gives the splash thread a short head start before ustawSplash is called with the
                // caption, zero and the number of day rows.
                Thread.Sleep(100);
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);


                // FileMode.Create overwrites an existing file of the same name. The stream is
                // handed to PdfWriter, and document.Close at the end finishes the file.
                System.IO.FileStream fs = new FileStream(filename, FileMode.Create);
                Document document = new Document();
                PdfWriter writer = PdfWriter.GetInstance(document, fs);
                writer.SetPdfVersion(PdfName.Version);
                writer.PageEvent = new peh();
                // Add meta information to the document
                document.AddAuthor("Fabrikam Software");
                document.AddSubject(Lang.Analiza_sprzedazy);
                // Strips every '&' from the localized title before it is used as metadata, and
                // again below as the visible heading.
                document.AddTitle(Lang.uslugaCzasowa.Replace("&", ""));
                document.AddCreationDate();

                document.Open();
                czcionkiPDF.RegisterDirectory(@"c:\windows\Fonts");
                // The Cp1250 encoding with embedding enabled lets Central European characters
                // render from the Times New Roman font. The fonts in use are the 14-point bold one
                // for headings and the 10-point normal one for table cells.
                iTextSharp.text.Font fbold = FontFactory.GetFont("Times New Roman", "Cp1250", true, 14, iTextSharp.text.Font.BOLD, BaseColor.Black);
                iTextSharp.text.Font fn = FontFactory.GetFont("Times New Roman", "Cp1250", true, 14, iTextSharp.text.Font.BOLD, BaseColor.Black);
                iTextSharp.text.Font font = FontFactory.GetFont("Times New Roman", "Cp1250", true, 10, iTextSharp.text.Font.NORMAL, BaseColor.Black);

                Paragraph nagl = new Paragraph(Lang.uslugaCzasowa.Replace("&", ""), fbold);
                // An alignment value of 1 is iText's centre alignment.
                nagl.Alignment = 1;
                document.Add(nagl);


                if (komentarz != "")
                {
                    Paragraph kom1 = new Paragraph(komentarz + "\r\n");
                    document.Add(kom1);
                }

                Paragraph para;
                PdfPTable pdfTable;
                para = new Paragraph("", fbold);
                // opcjeWyboru is read as lines. The first line becomes the bold heading, and each
                // later line must hold a tab that splits it into a label cell and a value cell. A
                // later line without a tab makes pola[1] throw, and that error ends up in the
                // message shown to the user.
                string[] tekstWyciety = opcjeWyboru.Split('\n');

                para = new Paragraph(tekstWyciety[0], fbold);

                pdfTable = new PdfPTable(2);
                for (int i = 1; i < tekstWyciety.Length; i++)
                {
                    string[] pola = tekstWyciety[i].Split('\t');
                    pdfTable.AddCell(new Phrase(pola[0], font));
                    pdfTable.AddCell(new Phrase(pola[1], font));
                }

                // The option table is nested inside the heading paragraph, so the heading and its
                // table are added to the document as one element.
                para.Add(pdfTable);
                para.Add(Chunk.Newline);

                document.Add(para);

                // The report tables always start on a fresh page after the selection summary.
                document.NewPage();

                para = new Paragraph();
                BaseColor kolor = new BaseColor(192, 250, 92);
                BaseColor kolor2 = new BaseColor(192, 250, 250);


                // The counters are reset once before the day loop, not for each day. The
                // grand-total table after the loop is read from getIloscKwitowDlaCennikaCalosc.
                obslugaUslugCzasowych.kasujIloscKwitow();
                
                for (int i = 0; i < listaDob.RowCount; i++)
                {
                    // Column 7 of each grid row holds the DaneDoby object for that day. A value of
                    // another type throws an invalid cast, which is caught and reported.
                    DaneDoby daneDoby = (DaneDoby)listaDob.Rows[i].Cells[7].Value;

                    // The day header is a two-column label/value table for the day number, end of
                    // day and unique number.
                    pdfTable = new PdfPTable(2);
                    pdfTable.AddCell(new Phrase(Lang.exportLinieParagonoweNumerDoby, font));
                    pdfTable.AddCell(new Phrase(daneDoby.numerDoby, font));
                    pdfTable.AddCell(new Phrase(Lang.exportLinieParagonoweData, font));
                    pdfTable.AddCell(new Phrase(daneDoby.koniecDoby, font));
                    pdfTable.AddCell(new Phrase(Lang.exportLinieParagonoweNumerUnikatowy, font));
                    pdfTable.AddCell(new Phrase(daneDoby.numerUnikatowy, font));
                    document.Add(pdfTable);

                    // The widths are relative: they sum to 132, so the first column takes 30/132,
                    // about 23%, of the table width.
                    pdfTable = new PdfPTable(new float[] { 30, 30, 15, 15, 12, 30 });
                    pdfTable.AddCell(new PdfPCell(new Phrase(Lang.exportPoczatekUslugiCzasowej, font)));
                    pdfTable.AddCell(new PdfPCell(new Phrase(Lang.exportKoniecUslugiCzasowej, font)));
                    pdfTable.AddCell(new PdfPCell(new Phrase(Lang.exportNumerUslugiCzasowej, font)));
                    pdfTable.AddCell(new PdfPCell(new Phrase(Lang.exportNumerCennikaUslugiCzasowej, font)));
                    pdfTable.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweNumerParagonu, font)));
                    pdfTable.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweCzas, font)));

                    // The day's service list is fetched first and the per-price-list counts for
                    // the day second. The count table below is built from that dictionary after
                    // the service rows.
                    List<UslugaCzasowa> lista = obslugaUslugCzasowych.listaUslugCzasowychDlaDoby(daneDoby);
                    Dictionary<string, daneUslugiCzasowej> iloscKwitowWgCennika = obslugaUslugCzasowych.getIloscKwitowDlaCennika();
                   
                    for (int j = 0; j < lista.Count; j++ )
                    {
                        UslugaCzasowa uslugaCzasowa = lista[j];
                        // Zero values print as "-". For example, ticket number 0 gives "-" and
                        // ticket number 42 gives "42". Price list 0 shows only its name, while
                        // price list 3 named "A" shows "3(A)". Only a receipt number exactly equal
                        // to "0" becomes "-".
                        PdfPCell[] cells = new PdfPCell[6]
                        {
                            new PdfPCell (new Phrase (uslugaCzasowa.getPoczatekUslugi(), font)),
                            new PdfPCell (new Phrase (uslugaCzasowa.getKoniecUslugi(), font)),
                            new PdfPCell (new Phrase (uslugaCzasowa.numerKwitu==0 ? "-" : uslugaCzasowa.numerKwitu.ToString(), font)),
                            new PdfPCell (new Phrase (uslugaCzasowa.numerCennika==0 ? uslugaCzasowa.nazwaCennika : uslugaCzasowa.numerCennika.ToString() + "(" + uslugaCzasowa.nazwaCennika+")", font)),
                            new PdfPCell (new Phrase (uslugaCzasowa.numerParagonu.Equals("0") ? "-"  : uslugaCzasowa.numerParagonu, font )),
                            new PdfPCell (new Phrase (uslugaCzasowa.dataParagonu, font ))
                        };
                        // Rows alternate colours by index: j = 0, 2, 4 use kolor and j = 1, 3 use
                        // kolor2.
                        foreach (PdfPCell cell in cells)
                            if (j % 2 == 0)
                                cell.BackgroundColor = kolor;
                            else
                                cell.BackgroundColor = kolor2;
                        // Rows are appended directly to Rows, after the header cells added with
                        // AddCell filled exactly one six-column row.
                        pdfTable.Rows.Add(new PdfPRow(cells));
                        // Passes the service index for the current day to the splash.
                        ustawSplash("", j, 0);
                    }
                    document.Add(pdfTable);


                    document.Add(Chunk.Newline);
                    // In the count table, the quantity column is issued plus cancelled, so 5
                    // issued and 2 cancelled print 7. The empty-string key is labelled with
                    // Lang.Paragonow instead of a price-list name.
                    pdfTable = new PdfPTable(4);
                    pdfTable.AddCell(new Phrase(Lang.exportLinieParagonoweNazwa, fbold));
                    pdfTable.AddCell(new Phrase(Lang.exportLinieParagonoweIlość, fbold));
                    pdfTable.AddCell(new Phrase(Lang.UslugiCzasowe_wystawionych, fbold));
                    pdfTable.AddCell(new Phrase(Lang.UslugiCzasowe_anulowanych, fbold));
                    foreach (string nazwa in iloscKwitowWgCennika.Keys)
                    {

                        PdfPCell[] rowCells = new PdfPCell[4]{
                    new PdfPCell(new Phrase(nazwa.Equals("") ? Lang.Paragonow : nazwa, font)),
                    new PdfPCell(new Phrase((iloscKwitowWgCennika[nazwa].liczbaWystawionych + iloscKwitowWgCennika[nazwa].liczbaAnulowanych).ToString(), font)),
                    new PdfPCell(new Phrase(iloscKwitowWgCennika[nazwa].liczbaWystawionych.ToString(), font)),
                    new PdfPCell(new Phrase(iloscKwitowWgCennika[nazwa].liczbaAnulowanych.ToString(), font))
                    };
                        pdfTable.Rows.Add(new PdfPRow(rowCells));
                    }
                    document.Add(pdfTable);
                    // Ends each day's section with a page break, so the next day and the final
                    // totals each begin on a new page.
                    document.NewPage();
                }

                // After all days, one grand-total table is built with the same four columns and
                // the same quantity rule as the per-day tables.
                document.Add(new Phrase(Lang.UslugiCzasowe_lacznie.Replace("&", ""), fbold));
                document.Add(Chunk.Newline);
                pdfTable = new PdfPTable(4);
                pdfTable.AddCell(new Phrase(Lang.exportLinieParagonoweNazwa, fbold));
                pdfTable.AddCell(new Phrase(Lang.exportLinieParagonoweIlość, fbold));
                pdfTable.AddCell(new Phrase(Lang.UslugiCzasowe_wystawionych, fbold));
                pdfTable.AddCell(new Phrase(Lang.UslugiCzasowe_anulowanych, fbold));
                Dictionary<string, daneUslugiCzasowej> iloscKwitowWgCennikaCale = obslugaUslugCzasowych.getIloscKwitowDlaCennikaCalosc();
                foreach (string nazwa in iloscKwitowWgCennikaCale.Keys)
                {

                    PdfPCell[] rowCells = new PdfPCell[4]{
                    new PdfPCell(new Phrase(nazwa.Equals("") ? Lang.Paragonow : nazwa, font)),
                    new PdfPCell(new Phrase((iloscKwitowWgCennikaCale[nazwa].liczbaWystawionych + iloscKwitowWgCennikaCale[nazwa].liczbaAnulowanych).ToString(), font)),
                    new PdfPCell(new Phrase(iloscKwitowWgCennikaCale[nazwa].liczbaWystawionych.ToString(), font)),
                    new PdfPCell(new Phrase(iloscKwitowWgCennikaCale[nazwa].liczbaAnulowanych.ToString(), font))
                    };
                    pdfTable.Rows.Add(new PdfPRow(rowCells));
                }
                document.Add(pdfTable);

            // Closing the document writes out the PDF. It is reached only when every step above
            // succeeded.
            document.Close();

            }
            catch (Exception ex)
            {
                // The full exception text is logged and collected in kom, so several failures
                // would be listed one after another.
                fileFunctions.loguj(ex.ToString());
                kom = kom + ex.ToString() + "\r\n";
            }
            finally
            {

                // Runs on success, on error and on the early return after the file dialog. It
                // re-enables and re-activates the form and closes the splash only if it was
                // actually created.
                Enabled = true;
                this.BringToFront();
                Refresh();
                this.Activate();
                if (splash != null && splash.Created) zamknijSpl();
            }
            // The result message is chosen by whether kom collected any exception text.
            if (kom != "")
            {
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + kom);
            }
            else
                info(Lang.Dane_zostaly_zapisane);
        }

        /// <summary>
        /// Builds the combined service report. It has the same title, comment and options section,
        /// followed by one striped table of all services from listaUslugCzasowychCalosc and one
        /// count table from getIloscKwitowDlaCennikaCalosc. It has no per-day pages or day headers.
        /// </summary>
        private void zapiszPDFUCTotal(string komentarz)
        {

            // Uses the same splash handling as the per-day report: the thread is started only
            // after a file name is chosen.
            t1 = new Thread(pokazSplash);
            string kom = "";
            string filename = "";

            try
            {
                filename = zapiszPlik(saveFileType.pdf);
                if (filename == "") return;

                t1.Start();
                Thread.Sleep(100);
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);


                System.IO.FileStream fs = new FileStream(filename, FileMode.Create);
                Document document = new Document();
                PdfWriter writer = PdfWriter.GetInstance(document, fs);
                writer.SetPdfVersion(PdfName.Version);
                writer.PageEvent = new peh();
                // Add meta information to the document
                document.AddAuthor("Fabrikam Software");
                document.AddSubject(Lang.Analiza_sprzedazy);
                document.AddTitle(Lang.uslugaCzasowa.Replace("&", ""));
                document.AddCreationDate();

                document.Open();
                czcionkiPDF.RegisterDirectory(@"c:\windows\Fonts");
                iTextSharp.text.Font fbold = FontFactory.GetFont("Times New Roman", "Cp1250", true, 14, iTextSharp.text.Font.BOLD, BaseColor.Black);
                iTextSharp.text.Font fn = FontFactory.GetFont("Times New Roman", "Cp1250", true, 14, iTextSharp.text.Font.BOLD, BaseColor.Black);
                iTextSharp.text.Font font = FontFactory.GetFont("Times New Roman", "Cp1250", true, 10, iTextSharp.text.Font.NORMAL, BaseColor.Black);

                Paragraph nagl = new Paragraph(Lang.uslugaCzasowa.Replace("&", ""), fbold);
                nagl.Alignment = 1;
                document.Add(nagl);

                if (komentarz != "")
                {
                    Paragraph kom1 = new Paragraph(komentarz + "\r\n");
                    document.Add(kom1);
                }

                Paragraph para;
                PdfPTable pdfTable;
                para = new Paragraph("", fbold);
                string[] tekstWyciety = opcjeWyboru.Split('\n');

                para = new Paragraph(tekstWyciety[0], fbold);

                pdfTable = new PdfPTable(2);
                for (int i = 1; i < tekstWyciety.Length; i++)
                {
                    string[] pola = tekstWyciety[i].Split('\t');
                    pdfTable.AddCell(new Phrase(pola[0], font));
                    pdfTable.AddCell(new Phrase(pola[1], font));
                }

                para.Add(pdfTable);
                para.Add(Chunk.Newline);
                document.Add(para);

                document.NewPage();

                BaseColor kolor = new BaseColor(192, 250, 92);
                BaseColor kolor2 = new BaseColor(192, 250, 250);

                // The last column is wider here (35), so the widths sum to 137 and the time column
                // takes about 26% of the table.
                pdfTable = new PdfPTable(new float[] { 30, 30, 15, 15, 12, 35 });
                pdfTable.AddCell(new PdfPCell(new Phrase(Lang.exportPoczatekUslugiCzasowej, font)));
                pdfTable.AddCell(new PdfPCell(new Phrase(Lang.exportKoniecUslugiCzasowej, font)));
                pdfTable.AddCell(new PdfPCell(new Phrase(Lang.exportNumerUslugiCzasowej, font)));
                pdfTable.AddCell(new PdfPCell(new Phrase(Lang.exportNumerCennikaUslugiCzasowej, font)));
                pdfTable.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweNumerParagonu, font)));
                pdfTable.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweCzas, font)));

                // The reset comes before listaUslugCzasowychCalosc and before the totals are read,
                // so the totals dictionary is fetched after the list has been built.
                obslugaUslugCzasowych.kasujIloscKwitow();
                List<UslugaCzasowa> lista = listaUslugCzasowychCalosc();
                Dictionary<string, daneUslugiCzasowej> iloscKwitowWgCennika = obslugaUslugCzasowych.getIloscKwitowDlaCennikaCalosc();
                for (int j = 0; j < lista.Count; j++)
                {
                    UslugaCzasowa uslugaCzasowa = lista[j];
                    // Unlike the per-day report, any receipt number that begins with "0" is shown
                    // as "-". For example, both "0" and "0123" print "-", while "123" prints as
                    // is.
                    PdfPCell[] cells = new PdfPCell[6]
                        {
                            new PdfPCell (new Phrase (uslugaCzasowa.getPoczatekUslugi(), font)),
                            new PdfPCell (new Phrase (uslugaCzasowa.getKoniecUslugi(), font)),
                            new PdfPCell (new Phrase (uslugaCzasowa.numerKwitu==0 ? "-" : uslugaCzasowa.numerKwitu.ToString(), font)),
                            new PdfPCell (new Phrase (uslugaCzasowa.numerCennika==0 ? uslugaCzasowa.nazwaCennika :  uslugaCzasowa.numerCennika.ToString()+"(" + uslugaCzasowa.nazwaCennika+")", font)),
                            new PdfPCell (new Phrase (uslugaCzasowa.numerParagonu.StartsWith("0") ? "-"  : uslugaCzasowa.numerParagonu, font )),
                            new PdfPCell (new Phrase (uslugaCzasowa.dataParagonu, font ))
                        };
                    foreach (PdfPCell cell in cells)
                        if (j % 2 == 0)
                            cell.BackgroundColor = kolor;
                        else
                            cell.BackgroundColor = kolor2;
                    pdfTable.Rows.Add(new PdfPRow(cells));
                    // Passes each service index to the splash as the rows are added.
                    ustawSplash("", j, 0);
                }
                document.Add(pdfTable);

                document.Add(new Phrase(Lang.UslugiCzasowe_lacznie.Replace("&", ""), fbold));
                document.Add(Chunk.Newline);
                pdfTable = new PdfPTable(4);
                pdfTable.AddCell(new Phrase(Lang.exportLinieParagonoweNazwa, fbold));
                pdfTable.AddCell(new Phrase(Lang.exportLinieParagonoweIlość, fbold));
                pdfTable.AddCell(new Phrase(Lang.UslugiCzasowe_wystawionych, fbold));
                pdfTable.AddCell(new Phrase(Lang.UslugiCzasowe_anulowanych, fbold));
                // Each key gives one row, where quantity is issued plus cancelled and an empty key
                // is labelled Lang.Paragonow.
                foreach (string nazwa in iloscKwitowWgCennika.Keys)
                {

                    PdfPCell[] rowCells = new PdfPCell[4]{
                    new PdfPCell(new Phrase(nazwa.Equals("") ? Lang.Paragonow : nazwa, font)),
                    new PdfPCell(new Phrase((iloscKwitowWgCennika[nazwa].liczbaWystawionych + iloscKwitowWgCennika[nazwa].liczbaAnulowanych).ToString(), font)),
                    new PdfPCell(new Phrase(iloscKwitowWgCennika[nazwa].liczbaWystawionych.ToString(), font)),
                    new PdfPCell(new Phrase(iloscKwitowWgCennika[nazwa].liczbaAnulowanych.ToString(), font))
                    };
                    pdfTable.Rows.Add(new PdfPRow(rowCells));
                }
                document.Add(pdfTable);


                document.Close();

            }
            catch (Exception ex)
            {
                fileFunctions.loguj(ex.ToString());
                kom = kom + ex.ToString() + "\r\n";
            }
            finally
            {

                Enabled = true;
                this.BringToFront();
                Refresh();
                this.Activate();
                if (splash != null && splash.Created) zamknijSpl();
            }
            if (kom != "")
            {
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + kom);
            }
            else
                info(Lang.Dane_zostaly_zapisane);
        }

        // LINIE PLATNOSCI (WYBRANE)
        private void zapiszPDFLiniePlatnosci(string komentarz)
        {

            // Builds the payment-line report: one table listing every payment line of every
            // receipt in every day row of listaDob, with date, time, amount, name, receipt number
            // and cashier.
            t1 = new Thread(pokazSplash);
            string kom = "";
            string filename = "";

            try
            {
                filename = zapiszPlik(saveFileType.pdf);
                if (filename == "") return;

                t1.Start();
                Thread.Sleep(100);
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);


                System.IO.FileStream fs = new FileStream(filename, FileMode.Create);
                Document document = new Document();
                PdfWriter writer = PdfWriter.GetInstance(document, fs);
                writer.SetPdfVersion(PdfName.Version);
                writer.PageEvent = new peh();
                // Add meta information to the document
                document.AddAuthor("Fabrikam Software");
                document.AddSubject(Lang.Analiza_sprzedazy);
                // The title and heading come from Lang.linie_platnosci, with every '&' removed.
                document.AddTitle(Lang.linie_platnosci.Replace("&", ""));
                document.AddCreationDate();

                document.Open();
                czcionkiPDF.RegisterDirectory(@"c:\windows\Fonts");
                iTextSharp.text.Font fbold = FontFactory.GetFont("Times New Roman", "Cp1250", true, 14, iTextSharp.text.Font.BOLD, BaseColor.Black);
                iTextSharp.text.Font fn = FontFactory.GetFont("Times New Roman", "Cp1250", true, 14, iTextSharp.text.Font.BOLD, BaseColor.Black);
                iTextSharp.text.Font font = FontFactory.GetFont("Times New Roman", "Cp1250", true, 10, iTextSharp.text.Font.NORMAL, BaseColor.Black);

                Paragraph nagl = new Paragraph(Lang.linie_platnosci.Replace("&", ""), fbold);
                nagl.Alignment = 1;
                document.Add(nagl);


                if (komentarz != "")
                {
                    Paragraph kom1 = new Paragraph(komentarz + "\r\n");
                    document.Add(kom1);
                }

                Paragraph para;
                PdfPTable pdfTable;
                para = new Paragraph("", fbold);
                string[] tekstWyciety = opcjeWyboru.Split('\n');

                para = new Paragraph(tekstWyciety[0], fbold);

                pdfTable = new PdfPTable(2);
                for (int i = 1; i < tekstWyciety.Length; i++)
                {
                    string[] pola = tekstWyciety[i].Split('\t');
                    pdfTable.AddCell(new Phrase(pola[0], font));
                    pdfTable.AddCell(new Phrase(pola[1], font));
                }

                para.Add(pdfTable);
                para.Add(Chunk.Newline);
                document.Add(para);

                document.NewPage();


                BaseColor kolor = new BaseColor(192, 250, 92);
                BaseColor kolor2 = new BaseColor(192, 250, 250);

                // The header cells use the upper-cased localized labels. Their six widths sum to
                // 120, and the cashier column is the narrowest at 10/120.
                pdfTable = new PdfPTable(new float[] { 30, 30, 15, 15, 20, 10 });
                pdfTable.AddCell(new PdfPCell(new Phrase(Lang.data.ToUpper(), font)));
                pdfTable.AddCell(new PdfPCell(new Phrase(Lang.czas.ToUpper(), font)));
                pdfTable.AddCell(new PdfPCell(new Phrase(Lang.kwota.ToUpper(), font)));
                pdfTable.AddCell(new PdfPCell(new Phrase(Lang.nazwa.ToUpper(), font)));
                pdfTable.AddCell(new PdfPCell(new Phrase(Lang.Numer_paragonu.ToUpper(), font)));
                pdfTable.AddCell(new PdfPCell(new Phrase(Lang.kasjer.ToUpper(), font)));

                // Walks days, then each receipt of the day, then each payment line of the receipt.
                // Every line becomes one row of the same table.
                for (int i = 0; i < listaDob.RowCount; i++)
                {
                    // Column 7 of each grid row must hold a DaneDoby object, as in the service
                    // report.
                    DaneDoby daneDoby = (DaneDoby)listaDob.Rows[i].Cells[7].Value;

                    foreach (Paragon p in daneDoby.listaParagonow)
                    {
                        foreach (LiniaPlatnosci lp in p.listaPlatnosci)
                        {
                            // With an integer kwota in hundredths, -1234 gives "-12.34" and 5
                            // gives "0.05". The sign is added separately because both parts use
                            // Math.Abs. With a numeric receipt number, 7 on day "12" prints
                            // "0007/0012", since the day number is left-padded with zeros to four
                            // characters.
                            PdfPCell[] cells = new PdfPCell[6]
                        {
                            new PdfPCell (new Phrase (lp.data, font)),
                            new PdfPCell (new Phrase (lp.czas, font)),
                            new PdfPCell (new Phrase (String.Format("{0}{1}.{2:00}", lp.kwota < 0 ? "-" : "", Math.Abs(lp.kwota / 100), Math.Abs(lp.kwota % 100)), font)),
                            new PdfPCell (new Phrase (lp.nazwa, font)),
                            new PdfPCell (new Phrase (String.Format("{0:0000}/{1}", p.numerParagonu, daneDoby.numerDoby.PadLeft(4,'0')), font )),
                            new PdfPCell (new Phrase (p.kasjer, font ))
                        };
                            // The colour follows the day index i, not the line. Every payment line
                            // of one day shares a colour, and consecutive days alternate between
                            // kolor and kolor2.
                            foreach (PdfPCell cell in cells)
                                if (i % 2 == 0)
                                    cell.BackgroundColor = kolor;
                                else
                                    cell.BackgroundColor = kolor2;
                            pdfTable.Rows.Add(new PdfPRow(cells));
                        }
                    }

                    // Passes the day index to the splash once per day, after all of that day's
                    // lines are added.
                    ustawSplash("", i, 0);
                }
                // The whole table is added only after all days are processed. If no day has any
                // payment lines, the PDF holds just the header row after the options page.
                document.Add(pdfTable);

                // Closing finishes the PDF. If an exception occurs earlier, it goes to the catch
                // block and is reported after the finally block.
                document.Close();

            }
            catch (Exception ex)
            {
                fileFunctions.loguj(ex.ToString());
                kom = kom + ex.ToString() + "\r\n";
            }
            finally
            {

                Enabled = true;
                this.BringToFront();
                Refresh();
                this.Activate();
                if (splash != null && splash.Created) zamknijSpl();
            }
            if (kom != "")
            {
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + kom);
            }
            else
                info(Lang.Dane_zostaly_zapisane);
        }
    }
}
