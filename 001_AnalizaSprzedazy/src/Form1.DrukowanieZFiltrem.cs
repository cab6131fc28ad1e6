/*
 * Prints copies of stored fiscal printouts for the days listed in listaDob, either to a printer or
 * to a PDF file, after filtering them by document type, cancellation, buyer tax number and search
 * text. drukowanieZFiltrem takes its options from dataPrintForm, or fixes them itself in the
 * tylkoNIP mode, and then asks for a target. It then walks the grid rows: without daneZKasyOnline
 * it cuts documents out of each day file using offsets from the matching XML index, and with it it
 * reads documents one by one through a MemSerivice and renders them with memoryViewer. Each day's
 * lines are gathered as X10Line objects, where PDF mode writes one page per day and printer mode
 * joins every day and prints once at the end. zwrocLinieSTX turns ESC control sequences into
 * chunks whose generator byte selects the PDF font, and czyToJestObiektDrukowalny decides which
 * memory objects begin a printable document.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using Telnelix;
using System.Management;
using System.Text;
using Microsoft.Win32.TaskScheduler;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Windows.Forms.DataVisualization.Charting;
using System.Linq;
using Font = iTextSharp.text.Font;


namespace AnalizaSprzedazy
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// tylkoNIP skips the filter dialog and prints only receipts that carry a buyer NIP line;
        /// doPDFa is read only in that mode, because otherwise the dialog decides the target.
        /// </summary>
        private void drukowanieZFiltrem(bool tylkoNIP, bool doPDFa)
        {
            // The two locals below are captured by the local function, so later assignments from
            // the dialog change how it matches.
            bool wyszukiwanieAND = true;
            List<string> listaTekstowDoZnalezienia = new List<string>();

            // In AND mode every search string must occur, so an empty list passes. In OR mode one
            // hit is enough, so an empty list fails. The printout is lower-cased before each
            // Contains check, and the search strings are used as given.
            bool spelniaWarunkiWyszukiwaniaTekstow(string wydruk)
            {
                if (wyszukiwanieAND)
                {
                    foreach (string s in listaTekstowDoZnalezienia)
                    {
                        if (!wydruk.ToLower().Contains(s))
                        {
                            return false;
                        }
                    }
                    return true;
                }
                else
                {
                    foreach (string s in listaTekstowDoZnalezienia)
                    {
                        if (wydruk.ToLower().Contains(s))
                        {
                            return true;
                        }
                    }
                }
                return false;
            }


            // Created on the first grid row that needs it and then reused for the remaining rows;
            // the finally block closes the file and stops it.
            Telnelix.MemSerivice mm = null;

            bool wydrukDoPDFa;
            // These flags keep their defaults until the mode branch below or the block after the
            // target dialog sets them.
            bool drukujTylkoNiepusteDoby = false;
            bool drukujTylkoDokumentyAnulowane = false;
            bool czyWydrukowanoCokolwiek = false;
            bool drukujParagonyZNIPem = false;
            bool filtrowanieNiepuste=false;

            dataPrintForm dpf = null;

            // Left as an empty list in tylkoNIP mode, so IndexOf finds nothing there and documents
            // pass only through the drukujParagonyZNIPem clauses.
            List<string> docsToPrint = new List<string>();
            if (tylkoNIP)
            {
                wydrukDoPDFa = doPDFa;
                drukujTylkoNiepusteDoby = true;
                drukujTylkoDokumentyAnulowane = false;
                drukujParagonyZNIPem = true;
                filtrowanieNiepuste = false;

                // The form is never shown in this mode; it only carries the name list that goes
                // into the header text built from dpf.nazwy.
                dpf = new dataPrintForm();
                dpf.nazwy.Add(Lang.Paragony_z_NIPem_klienta);
            }
            else
            {
                dpf = new dataPrintForm();
                DialogResult wynik = dpf.ShowDialog(this);
                // No cancels everything. Yes means all document types and is marked by docsToPrint
                // being null. OK takes the chosen types. Any other result leaves the list empty.
                if (wynik == DialogResult.No)
                {
                    return;
                }
                else if (wynik == DialogResult.Yes)
                    docsToPrint = null;
                else if (wynik == DialogResult.OK)
                    docsToPrint = dpf.dane;
                wydrukDoPDFa = dpf.wydrukDoPDFa;
                listaTekstowDoZnalezienia = dpf.listaTekstowDoZnalezienia;
                // Search filtering is on only when at least one search string was entered.
                filtrowanieNiepuste = listaTekstowDoZnalezienia.Count > 0;
                wyszukiwanieAND = dpf.wyszukiwanieAND;
            }
            // Keeps the watcher from reacting to day files while they are read. The finally block
            // below turns it back on; a cancelled dialog leaves it as it was.
            bool watcherWlaczony = fileWatcher.EnableRaisingEvents;
            fileWatcher.EnableRaisingEvents = false;
            // Stays empty for printer output; in PDF mode an empty or blank name from the save
            // dialog cancels the run.
            string saveToPDF = "";
            if (wydrukDoPDFa)
            {
                saveToPDF=zapiszPlik(saveFileType.pdf);
                if (String.IsNullOrWhiteSpace(saveToPDF))
                {
                    fileWatcher.EnableRaisingEvents = watcherWlaczony;
                    return;
                }
            }
            else
            {
                PrintDialog pd1 = new PrintDialog();
                // Printer settings chosen earlier are kept in prints.ps and offered again, and a
                // confirmed choice is stored back there.
                if (prints.ps != null)
                {
                    pd1.PrinterSettings = prints.ps;
                }
                if (pd1.ShowDialog(this) == DialogResult.OK)
                {
                    prints.ps = pd1.PrinterSettings;
                }
                else
                {
                    fileWatcher.EnableRaisingEvents = watcherWlaczony;
                    return;
                }
            }
            if (!tylkoNIP)
            {
                drukujTylkoNiepusteDoby = dpf.drukujTylkoNiepusteDoby;
                drukujTylkoDokumentyAnulowane = dpf.drukujTylkoDokumentyAnulowane;

                // If receipts are selected outright, every receipt is printed anyway, so the
                // NIP-only restriction is dropped. With docsToPrint null (all types) it is dropped
                // too.
                if (docsToPrint != null)
                {
                    if (docsToPrint.Contains("rcpt"))
                        drukujParagonyZNIPem = false;
                    else
                        drukujParagonyZNIPem = dpf.drukujParagonyZNIPem;
                }
                else
                {
                    drukujParagonyZNIPem = false;
                }
            }

            // Column 9 holds a tri-state check per day, and Indeterminate rows have not been
            // verified with the device yet, so the user may start verification first.
            if (!daneZKasyOnline)
            {
                bool isIndeterminate = false;
                for (int i = 0; i < listaDob.RowCount; i++)
                {
                    if ((CheckState)(listaDob.Rows[i].Cells[9].Value) == CheckState.Indeterminate)
                        isIndeterminate = true;
                }
                if (isIndeterminate)
                {
                    if (pytanie(Lang.Czy_chcesz_przed_wydrukiem_zweryfikowac_dane_z_urzadzeniem) == DialogResult.Yes)
                        weryfikacjaKartyToolStripMenuItem.PerformClick();
                }                
            }

            List<X10Line> linie = new List<X10Line>();
            List<X10Line> linieCalosc = new List<X10Line>();
            string content = "";

            //PDF:
            czcionkiPDF.RegisterDirectory("c:\\windows\\Fonts");
            // These iTextSharp fonts use the Cp1250 code page with embedding. Chunks are later
            // mapped to them by their generator byte.
            Font czcionka = FontFactory.GetFont("Times New Roman", "Cp1250", true, 14, iTextSharp.text.Font.BOLD, BaseColor.Black);
            Font drukarka2 = FontFactory.GetFont("Courier New", "Cp1250", true, 9, iTextSharp.text.Font.NORMAL, BaseColor.Black);
            Font drukarka3 = FontFactory.GetFont("Courier", "Cp1250", true, 9, iTextSharp.text.Font.NORMAL, BaseColor.Black);
            Font drukarka2b = FontFactory.GetFont("Courier", "Cp1250", true, 12.1F, iTextSharp.text.Font.BOLD, BaseColor.Black);
            Font drukarka3b = FontFactory.GetFont("Courier", "Cp1250", true, 9.9F, iTextSharp.text.Font.BOLD, BaseColor.Black);
            Font drukarka1b = FontFactory.GetFont("Courier", "Cp1250", true, 15.15F, iTextSharp.text.Font.BOLD, BaseColor.Black);

            Document document = new Document();
            // Used when reading the day file as text. The Begin/End positions taken from the XML
            // are applied as character offsets into that text.
            Encoding iso = Encoding.GetEncoding("ISO8859-2"); // kodowanie polskich znakw


            string informacja = Lang.wszystkie_wydruki;


            // The header names the selected document types, or keeps the "all printouts" text when
            // docsToPrint is null.
            if (docsToPrint != null)
            {
                informacja = "";
                foreach (string o in dpf.nazwy) informacja += o + "; ";
            }
            if (filtrowanieNiepuste)
            {
                informacja += "\n" + Lang.teksty + ": ";

                foreach (string o in listaTekstowDoZnalezienia) informacja +=o+", ";
                // Cuts the trailing ", " left by the loop above; for search strings "a" and "b"
                // the text "a, b, " becomes "a, b".
                informacja = informacja.Substring(0, informacja.Length - 2);

                informacja += "; "+Lang.warunek+": " + (wyszukiwanieAND?Lang.zawierajacy_tekst_i:Lang.zawierajacy_tekst_lub);

                informacja += "\n";
            }
            // The splash thread is only created here and is started once the PDF document is open.
            t1 = new Thread(new ThreadStart(pokazSplash));
			string bledy = "";
            string serial = "";
            string nip = "";
            try
            {
                if (wydrukDoPDFa)
                {
                    //PDF:
                    FileStream fs = new FileStream(saveToPDF, FileMode.Create);
                    PdfWriter writer = PdfWriter.GetInstance(document, fs);
                    // Alignment 1 below is centered text in iTextSharp, and the page event handler
                    // peh is attached before Open.
                    writer.SetPdfVersion(PdfName.Version);
                    writer.PageEvent = new peh();
                    document.AddAuthor("Example Vendor");
					document.AddSubject(Lang.Analiza_sprzedazy);
					document.AddTitle(Lang.Kopie_wydrukow);
                    document.AddCreationDate();
                    document.Open();
                    Paragraph p = new Paragraph(Lang.KOPIE_WYDRUKOWFiltr +":" + informacja + "\n", czcionka);
                    p.Alignment = 1;
                    document.Add(p);
                }
                t1.Start();
                // Waits briefly after starting the splash thread before ustawSplash sets the
                // progress range from 0 to the row count.
                Thread.Sleep(100);
                ustawSplash(Lang.Czekaj_trwa_drukowanie, 0, listaDob.RowCount);
                for (int i = 0; i < listaDob.RowCount; i++)
                {
                    // splash.koniec is checked once per day, before that day is read. On cancel a
                    // partly written PDF is closed and deleted, and the finally block still runs.
                    if (splash.koniec)
                    {
                        if (wydrukDoPDFa)
                        {
                            document.Close();
                            fileFunctions.skasujPlik(saveToPDF, false);
                        }
                        info(Lang.Przerwano_wydruk);
                        return;
                    }
                    // Lines are reset for each day. content is reset only for PDF output, where it
                    // feeds the raw-content rendering check.
                    linie.Clear();
                    if (wydrukDoPDFa)
                        content = "";
                    // plik .pmg:
                    string nazwaPliku = listaDob.Rows[i].Cells[3].Value.ToString();

                    string store_id_num = "";
                    string store_date = "";
                    string store_num = "";
                    string model = "";

                    string cos = "";
                    XmlNodeList nodes = null;
                    int begin = 0;
                    int end = 0;
                    string wynik = "";

                    DataGridViewRow dr = listaDob.Rows[i];

                    string nazwaPliku_xml = "";

                    if (!daneZKasyOnline)
                    {
                        XmlDocument doc;
                        try
                        {
                            // A day whose index cannot be loaded is logged and skipped, and the
                            // remaining days still print.
                            nazwaPliku_xml = Path.ChangeExtension(nazwaPliku, "xml");

                            doc = new XmlDocument();
                            // With no resolver, external resources such as DTDs are not fetched
                            // while the index loads.
                            doc.XmlResolver = null;
                            doc.Load(nazwaPliku_xml);
                        }
						catch (Exception e1)
						{
                            fileFunctions.loguj(e1.ToString());
							continue;
						}

                        nodes = doc.GetElementsByTagName("Action");
                        XmlNodeList infos = doc.GetElementsByTagName("Info");
                        // The day's metadata comes from the attributes of the first Info element;
                        // Action elements list each document with its type and offsets.
                        store_id_num = infos.Item(0).Attributes.GetNamedItem("serial").InnerText;
                        store_num = infos.Item(0).Attributes.GetNamedItem("daynumber").InnerText;
                        store_date = infos.Item(0).Attributes.GetNamedItem("end.date").InnerText;
                        model = infos.Item(0).Attributes.GetNamedItem("model").InnerText;
                        nip = infos.Item(0).Attributes.GetNamedItem("nip").InnerText;
                        cos = File.ReadAllText(nazwaPliku, iso);

                        wynik = "";


                        // Appends a note on whether the day was verified with the device, based on
                        // the tri-state check in column 9.
                        CheckState cs = (CheckState)((DataGridViewCheckBoxCell)dr.Cells[9]).Value;

                        if (cs == CheckState.Indeterminate)
                            wynik =" ("+ Lang.nie_weryfikowano_z_urzadzeniem + ")";
                        else if (cs == CheckState.Checked)
                            wynik = " ("+ Lang.zweryfikowano_z_urzadzeniem + ")";
                        else
                            wynik = " ("+ Lang.blad_weryfikacji_danych + ")";
                    }
                    else
                    {
                        // Here the identifiers come straight from grid columns 2, 1 and 0 instead
                        // of an XML index.
                        store_id_num = dr.Cells[2].Value.ToString();
                        store_date = dr.Cells[1].Value.ToString();
                        store_num = dr.Cells[0].Value.ToString();
                        wynik = "";
                        if (mm == null)
                        {
                            try
                            {
                                // Null from sprawdzMemService ends the method, and the finally
                                // block still runs. Any failure while starting the service or
                                // opening the file stops the service, logs the error, shows it to
                                // the user and ends the method.
                                mm = sprawdzMemService(daneZKasyWirtualnej);
                                if (mm == null)
                                    return;

                                mm.Start();

                                serviceOpenPMFile(mm, nazwaPliku);

                                // Fills nip and store_id_num through ref; nip is later passed to
                                // memoryViewer.wydrukDokumentu.
                                memoryViewer.getNIP(mm, ref nip, ref store_id_num);
                            }
                            catch (Exception e1)
                            {
                                if (mm != null) mm.Stop();
                                fileFunctions.loguj(e1.ToString());
                                blad(e1.Message);
                                return;
                            }
                        }
                    }

                    // Printer output opens every day with two header lines (day identity and
                    // filter text). The emptiness check later relies on that count of 2.
                    if (!wydrukDoPDFa)
                    {
                        X10Line drl = new X10Line();
                        drl.addLine(Lang.Numer_unikatowy+": " + store_id_num + "; "+Lang.data+": " + store_date + "; "+Lang.numer+": " + store_num + wynik, 240);
                        linie.Add(drl);
                        drl = new X10Line();
                        drl.addLine(Lang.Filtr+":" + informacja, 241);
                        linie.Add(drl);
                    }

                    if (!daneZKasyOnline)
                    {
                        foreach (XmlNode node in nodes)
                        {
                            string PrintoutName = node.Attributes.GetNamedItem("PrintoutName").InnerText;
                            // A document passes when all types are wanted, when it is a receipt
                            // and NIP filtering is on, or when its PrintoutName is among the
                            // selected types.
                            if (docsToPrint == null || (drukujParagonyZNIPem && "rcpt".Equals(PrintoutName)) || docsToPrint.IndexOf(PrintoutName) >= 0)
                            {

                                begin = Int32.Parse(node.Attributes.GetNamedItem("BeginPosition").InnerText);
                                end = Int32.Parse(node.Attributes.GetNamedItem("EndPosition").InnerText);
                                // In cancelled-only mode the Canceled attribute must be "Y",
                                // compared case-insensitively.
                                if (drukujTylkoDokumentyAnulowane && !node.Attributes.GetNamedItem("Canceled").InnerText.ToUpper().Equals("Y"))
                                {
                                    continue;
                                }

                                // The document is the text span from BeginPosition up to
                                // EndPosition; begin 100 and end 160 give 60 characters.
                                string fullDoc = cos.Substring(begin, end - begin);
                                
                                if(filtrowanieNiepuste)
                                {
                                    if (!spelniaWarunkiWyszukiwaniaTekstow(fullDoc))
                                        continue;
                                }
                                // Splitting happens after the search test, so search terms can
                                // match across line breaks.
                                string[] x = fullDoc.Split('\n');

                                if (drukujParagonyZNIPem)
                                {
                                    bool nipOk = false;
                                    // The scan runs from the last line upward and accepts the
                                    // receipt as soon as any line starts with the buyer-NIP label.
                                    for (int x1 = x.Length - 1; x1 >= 0; x1--)
                                    {
                                        if (x[x1].ToUpper().StartsWith(Lang.nip_nabywcy))
                                        {
                                            nipOk = true;
                                            break;
                                        }
                                    }
                                    if (!nipOk)
                                    {
                                        continue;
                                    }
                                }

                                // When true, each line is parsed for ESC sequences by
                                // zwrocLinieSTX. Otherwise it is added as plain text with
                                // generator 34, which the PDF step renders in the normal Courier
                                // New font.
                                bool czyJuzKopiaSTX = kopiaSTX(model) || daneZKasyOnline;

                                foreach (string s in x)
                                {
                                    X10Line dr2 = new X10Line();

                                    if (!czyJuzKopiaSTX)
                                        dr2.addLine(s, 34);
                                    else
                                        dr2 = zwrocLinieSTX(s);
                                    linie.Add(new X10Line(dr2));
                                }
                                X10Line drl = new X10Line();
                                // A tilde line separates documents within a day.
                                drl.addLine("~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~", 34);
                                linie.Add(drl);
                            }
                        }
                    }
                    else
                    {
                        // odczytujemy dokumenty z pamici fiskalnej
                        int pJPK = Int32.Parse(dr.Cells["pJPK"].Value.ToString());
                        // pJPK and kJPK give an inclusive range of document indices in the memory
                        // file for this day.
                        int kJPK = Int32.Parse(dr.Cells["kJPK"].Value.ToString());
                        // Starts at 1 and changes only when a PMProtectedMemoryChange document
                        // appears. The number then carries over to every later document in the
                        // range and to later days.
                        int PrNo = 1;

                        for (int indexPlikuSrw = pJPK; indexPlikuSrw <= kJPK; indexPlikuSrw++)
                        {
                            List<Telnelix.Object> obj=mm.GetJpkDocument(indexPlikuSrw);

                            // The first object of each document names its kind, and every test
                            // below keys on it.
                            if (obj[0].Name.Equals("PMProtectedMemoryChange"))
                            {
                                foreach (Property prop in obj[0].Properies)
                                {
                                    if (prop.Name.Equals("DataProtectedMemoryChange.ProtectedMemoryNumber"))
                                    {
                                        PrNo=Int32.Parse(memoryViewer.pobierzWartosc(prop));
                                        break;
                                    }
                                }
                            }
                            if (czyToJestObiektDrukowalny(obj[0]))
                            {
                                // When blokuj ends up true the document is printed. It starts
                                // true, so any printable kind not handled below (PMInvoiceBegin,
                                // PMFiscalization) passes under every filter.
                                bool blokuj = true;
                                if (docsToPrint == null)
                                {
                                    // With all types selected, cancelled-only mode keeps only
                                    // PMRcptBegin documents whose total carries a CancelMarker of
                                    // "true".
                                    if (drukujTylkoDokumentyAnulowane)
                                    {
                                        if (!obj[0].Name.Equals("PMRcptBegin"))
                                            continue;

                                        foreach (Telnelix.Object obiekt in obj)
                                        {
                                            if (obiekt.Name.Equals("NationalBasePMRcptInvTotal"))
                                            {
                                                foreach (Property prop in obiekt.Properies)
                                                {
                                                    if (prop.Name.Equals("RcptInvTotal.Flags.CancelMarker"))
                                                    {
                                                        blokuj = "true".Equals(memoryViewer.pobierzWartosc(prop));
                                                        break;
                                                    }
                                                }
                                                break;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    Telnelix.Object obj2 = obj[0];
                                    if (obj2.Name.Equals("PMRcptBegin") ||
                                        obj2.Name.Equals("PMRcptTaxiBegin"))
                                    {
                                        // Receipts are dropped unless receipts were chosen or NIP
                                        // filtering is on. Without either of the two special
                                        // filters, a chosen receipt prints as it is.
                                        if (!docsToPrint.Contains("rcpt") && !drukujParagonyZNIPem)
                                            continue;

                                        if (drukujParagonyZNIPem || drukujTylkoDokumentyAnulowane)
                                        {
                                            foreach (Telnelix.Object obiekt in obj)
                                            {
                                                if (obiekt.Name.Equals("NationalBasePMRcptInvTotal"))
                                                {
                                                    foreach (Property prop in obiekt.Properies)
                                                    {
                                                        if (prop.Name.Equals("RcptInvTotal.Flags.CancelMarker"))
                                                        {
                                                            // When only NIP filtering applies, the cancel marker
                                                            // is passed over and the property scan goes on to
                                                            // the buyer NIP properties.
                                                            if (!drukujTylkoDokumentyAnulowane)
                                                                continue;
                                                            blokuj = "true".Equals(memoryViewer.pobierzWartosc(prop));
                                                            break;
                                                        }
                                                        if (prop.Name.Equals("RcptInvTotal.NationalBaseDataRcptInvTotal.BuyersNIPnumber") || prop.Name.Equals("RcptInvTotal.BuyersNIPnumber"))
                                                        {
                                                            // Either property name may hold the buyer NIP. The
                                                            // receipt passes when the value read is not empty,
                                                            // and a later matching property overwrites an
                                                            // earlier result.
                                                            if (drukujParagonyZNIPem)
                                                                blokuj = !(String.IsNullOrEmpty(memoryViewer.pobierzWartosc(prop)));
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                            blokuj = true;
                                    }
                                    else
                                        if (obj2.Name.Equals("PMNonfiscalDocBegin"))
                                        {
                                            // Non-fiscal documents and daily reports are never
                                            // printed in cancelled-only mode. Otherwise they print
                                            // only when their type (or "rep.day") is among the
                                            // selected types.
                                            if (drukujTylkoDokumentyAnulowane)
                                                blokuj = false;
                                            else
                                            {
                                                foreach (Property prop in obj2.Properies)
                                                {
                                                    if (prop.Name.Equals("NonFiscalBegin.NonfiscalDocumentType"))
                                                    {
                                                        string s=memoryViewer.pobierzWartosc(prop);
                                                        if (!docsToPrint.Contains(s))
                                                            blokuj = false;
                                                    }
                                                }

                                            }
                                        }
                                        else
                                            if (obj2.Name.Equals("PMDailyFiscalReport"))
                                            {
                                                if (drukujTylkoDokumentyAnulowane)
                                                    blokuj = false;
                                                else
                                                {
                                                    if (!docsToPrint.Contains("rep.day"))
                                                        blokuj = false;
                                                }
                                            }
                                }

                                if (blokuj)
                                {
                                    blokuj = false;
                                    // The raw output surowyWydruk goes into content for the raw PDF
                                    // rendering below. The text search and the line list use the
                                    // converted wydruk.
                                    string surowyWydruk = memoryViewer.wydrukDokumentu(obj, daneZKasyWirtualnej, PrNo, nip, serial);
                                    string wydruk = paragonRzeczywisty(surowyWydruk);
                                    if (filtrowanieNiepuste)
                                    {
                                        // A document that fails the search is skipped before
                                        // anything is added to content or to the lines.
                                        if (!spelniaWarunkiWyszukiwaniaTekstow(wydruk))
                                            continue;
                                    }
                                    content += surowyWydruk;
                                    // prints.getDividerLine separates documents in the raw
                                    // content, just as the tilde line does in the line list.
                                    content += prints.getDividerLine();
                                    string[] x = wydruk.Split('\n');
                                    foreach (string s in x)
                                    {
                                        // Rendered documents always go through the ESC parser,
                                        // whatever the device model.
                                        X10Line dr2 = zwrocLinieSTX(s);
                                        linie.Add(dr2);
                                    }
                                    X10Line drl = new X10Line();
                                    drl.addLine("~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~", 34);
                                    linie.Add(drl);
                                }
                            }
                        }
                    }
                    ustawSplash("", i, 0);
                    // Lets the UI process pending messages between days, including the splash
                    // window's cancel request read at the top of the loop.
                    Application.DoEvents();
                    if (wydrukDoPDFa)
                    {
                        // A PDF day with no lines had no matching documents. The printer check
                        // tests 2 instead, because of its two header lines. Such days are skipped
                        // when only non-empty days are wanted, and otherwise get a "no printouts"
                        // note.
                        if (linie.Count == 0)
                        {
                            if (drukujTylkoNiepusteDoby)
                            {
                                continue;
                            }
                            X10Line drl = new X10Line();
                            content += Lang.Brak_wydrukow_spelniajacych_wybrane_filtry;
                            drl.addLine(Lang.Brak_wydrukow_spelniajacych_wybrane_filtry, 34);
                            linie.Add(drl);
                        }
                    }
                    else
                    {
                        if (linie.Count == 2)
                        {
                            if (drukujTylkoNiepusteDoby)
                            {
                                continue;
                            }
                            X10Line drl = new X10Line();
                            content += Lang.Brak_wydrukow_spelniajacych_wybrane_filtry;
                            drl.addLine(Lang.Brak_wydrukow_spelniajacych_wybrane_filtry, 34);
                            linie.Add(drl);
                        }
                    }
                    // Set for each day that reaches output, including days that only carry the "no
                    // printouts" note.
                    czyWydrukowanoCokolwiek = true;
                    if (wydrukDoPDFa)
                    {
                        Paragraph p = new Paragraph(Lang.Numer_unikatowy+": " + store_id_num + "; "+Lang.data_raportu+": " + store_date + "; "+Lang.numer_raportu+": " + store_num + "\n", czcionka);
                        p.Add(wynik + "\n");
                        document.Add(p);

                        p = new Paragraph();

                        p.Alignment = 0;
                        // Leading is a fixed 0.1 plus 1 times the font size, so the lines sit
                        // close together like a receipt.
                        p.SetLeading(0.1F, 1);
                        foreach (X10Line dr2 in linie)
                        {
                            Phrase f = new Phrase();
                            foreach (X10Line.lineChunk dr3 in dr2.printLine)
                            {
                                // Generator 33 uses the 15.15 pt bold Courier, 40 the 9.9 pt bold,
                                // 35 and 41 the 12.1 pt bold, and every other value the 9 pt
                                // Courier New.
                                if (dr3.generator == 33)
                                    f.Add(new Chunk(dr3.txt, drukarka1b));
                                else
                                    if (dr3.generator == 40)
                                    f.Add(new Chunk(dr3.txt, drukarka3b));
                                else
                                    if (dr3.generator == 35 || dr3.generator == 41)
                                    f.Add(new Chunk(dr3.txt, drukarka2b));
                                else
                                    f.Add(new Chunk(dr3.txt, drukarka2));
                            }
                            f.Add(Chunk.Newline);
                            p.Add(f);
                        }
                        if (!daneZKasyWirtualnej)
                        {
                            // When the raw content contains any of these marker sequences, the day
                            // is rendered from content by prints.printPDFParagraph and the parsed
                            // lines are not used.
                            if (content.Contains("■■○■128c■řŘű˝■■,") ||
                                content.Contains("■■■■■x\u00A0■řŘű˝■■■,") ||
                                content.Contains("■■■■■\u00A0\u00A0■řŘű■■■■,"))
                            {
                                //wystawiono bilet lub reklama:
                                document.Add(prints.printPDFParagraph(content));
                            }
                            else
                            {
                                MultiColumnText objMultiText = new MultiColumnText();
                                // Two regular columns between x 36 and page width minus 36, with a
                                // 24-point gutter.
                                objMultiText.AddRegularColumns(36, document.PageSize.Width - 36, 24, 2);
                                objMultiText.AddElement(p);
                                document.Add(objMultiText);
                            }
                        }
                        else
                        {
                            document.Add(p);
                        }
                        // Each day starts on its own PDF page.
                        document.NewPage();
                    }
                    else
                    {
                        X10Line drl = new X10Line();
                        // A generator 255 line marks the end of a day before its lines join the
                        // combined list.
                        drl.addLine("", 255);
                        linie.Add(drl);
                        linieCalosc.AddRange(linie);
                    }
                }
                if (wydrukDoPDFa)
                {
                    document.Close();
                }
                else if (!drukujTylkoNiepusteDoby || czyWydrukowanoCokolwiek)
                {
                    // The combined lines are handed over through the static prints.printOuts
                    // before the printer object is created and run.
                    prints.printOuts = linieCalosc;
                    prints prn = new prints(2);
                    prn.drukujSzybko();
                }
            }
            catch (Exception e)
            {
                fileFunctions.loguj(e.ToString());
                // Errors are collected rather than shown here, so the cleanup in finally runs
                // first; they are reported after the empty-result check.
                bledy += e.ToString() + "\r\n";
            }
            finally
            {
                // Only the memory-service path opens a file and starts a service, so only that
                // path closes and stops it here.
                if (daneZKasyOnline && mm != null)
                {
                    serviceClosePMFile(mm);
                    mm.Stop();
                }
                fileWatcher.EnableRaisingEvents = true;
                // Enables the form and brings it back to the front before the splash window is
                // closed.
                Enabled = true;
                this.BringToFront();
                this.Refresh();
                Activate();
                if (splash != null && splash.Created)
                {
                    zamknijSpl();
                }
            }
            // In PDF mode the file was already closed, so it can be deleted when no day qualified;
            // the user then sees the "no printouts" message instead of a success note.
            if (drukujTylkoNiepusteDoby && !czyWydrukowanoCokolwiek)
            {
                if (wydrukDoPDFa)
                    fileFunctions.skasujPlik(saveToPDF, false);
                blad(Lang.Brak_wydrukow_spelniajacych_wybrane_filtry);
                return;
            }
            if (bledy != "")
            {
				blad(Lang.Podczas_wydruku_pojawily_sie_bledy + ":\n" + bledy);
                return;
            }
            if (!wydrukDoPDFa)
            {
				info(Lang.Dane_zostaly_wydrukowane);
            }
            else
            {
                info(Lang.Dane_zostaly_zapisane_w_pliku_pdf);
            }
        }

        /// <summary>
        /// Null gives false; only the six listed object names begin a document that can be rendered
        /// and printed.
        /// </summary>
        bool czyToJestObiektDrukowalny(Telnelix.Object obiekt)
        {
            if (obiekt == null)
                return false;
            string nazwa = obiekt.Name;
            return (nazwa.Equals("PMRcptBegin") ||
                    nazwa.Equals("PMNonfiscalDocBegin") ||
                    nazwa.Equals("PMDailyFiscalReport") ||
                    nazwa.Equals("PMRcptTaxiBegin") ||
                    nazwa.Equals("PMInvoiceBegin") ||
                    nazwa.Equals("PMFiscalization"));
        }

        /// <summary>
        /// Splits a line into X10Line chunks. ESC '!' n switches the font code for the text that
        /// follows, ESC '%' count char repeats a character, and text between switches is kept under
        /// the code in effect.
        /// </summary>
        X10Line zwrocLinieSTX(string line)
        {
            X10Line wynik = new X10Line();
            // Text before any font switch uses 34, the default plain style.
            byte czcionkaNormalna = 34;
            string wstaw = "";
            // Bytes drive the parsing, while output characters are taken from line at the same
            // index.
            byte[] jedenWiersz = Encoding.Default.GetBytes(line);
            bool podkreslajNastepna = false;
            bool wytnij100Nastepna = false;
            bool czyLogotyp = false;
            bool czyBiletParkingowy = false;

            int numerZnaku = -1;
            try
            {


                // The index is pre-incremented, so each byte is read once. An empty line never
                // enters the loop and gives an empty X10Line.
                while (numerZnaku < jedenWiersz.Length -1)
                {
                    byte OneChar = jedenWiersz[++numerZnaku];
                    if (OneChar == 0x1B)
                    {
                        OneChar = jedenWiersz[++numerZnaku];
                        if (OneChar == 0x21)
                        {
                            // Text gathered so far is flushed under the old code before the new
                            // one applies. The bytes ESC '!' '#' make 0x23 (35) the code, which
                            // the PDF step renders with the 12.1 pt bold font.
                            if (wstaw != "")
                                wynik.addLine(wstaw, czcionkaNormalna);
                            wstaw = "";
                            OneChar = jedenWiersz[++numerZnaku];
                            czcionkaNormalna = OneChar;
                            if (OneChar == 0x21)
                                podkreslajNastepna = true;
                            if (OneChar == 0x23 || OneChar == 0x29)
                                wytnij100Nastepna = true;

                            if (OneChar == 0x28)
                                czyBiletParkingowy = true;

                            if (OneChar == 0x25 || OneChar == 0x27 || OneChar == 0x29)
                                czyLogotyp = true;

                            if (OneChar == 0x22)
                            {
                                podkreslajNastepna = wytnij100Nastepna = czyLogotyp = czyBiletParkingowy = false;
                            }
                            continue;
                        }
						else if (OneChar == 0x22)
						{
							// ESC '"' is dropped together with the two bytes that follow it.
							numerZnaku += 2;
							continue;
						}
                        else if (OneChar == 0x25)
                        {
                            // The count byte is offset by 0x20: ESC '%' '(' '=' gives 0x28 - 0x20
                            // = 8 and appends "========".
                            byte liczbaPowtorzen = (byte)(jedenWiersz[++numerZnaku] - 0x20);
                            byte kodZnaku = jedenWiersz[++numerZnaku];

                            char znakWypelnienia = line[numerZnaku];
                            // A fill byte of 0xFE is drawn as '-' instead of the character at that
                            // position.
                            if (kodZnaku == 0xFE)
                                znakWypelnienia = '-';

                            while (liczbaPowtorzen-- > 0)
                            {
                                wstaw += znakWypelnienia;
                            }
                            continue;
                        }
                        // Any other escape code drops only the byte after ESC, and parsing resumes
                        // after it.
                        continue;
                    }
                    // Plain bytes add their character to the current chunk.
                    wstaw += line[numerZnaku];
                }
            }
			catch (Exception e1)
			{
                fileFunctions.loguj(e1.ToString());
			}
            // The last chunk is flushed, so a line without any ESC becomes one chunk with code 34.
            if (wstaw != "")
                wynik.addLine(wstaw, czcionkaNormalna);
            return wynik;
        }

    }
}
