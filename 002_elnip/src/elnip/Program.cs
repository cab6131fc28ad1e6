/*
 * Scans a folder tree for .dat printout copies with matching .xml indexes, keeps the receipts
 * whose text contains the buyer tax number label, and writes them to one PDF, XLSX or TXT file.
 * Main parses the arguments, filters each file pair by the date span in its XML Info element, and
 * cuts each receipt out of the .dat text by the positions in its Action element. Without -data,
 * each receipt's lines go into the shared printOuts list, decoded by zwrocLinieSTX when kopiaSTX
 * accepts the model; with -data, its items go into listaParagonowZNIP. The output stage reads
 * whichever list the mode filled, so all files are read before writing starts. Progress and errors
 * are logged through loguj.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.IO;
using System.Xml;
using OfficeOpenXml;

namespace elnip
{
    public class Program
    {
        /// <summary>
        /// Lista paragonów zawierających szukany tekst.
        /// </summary>
        static List<Receipt> listaParagonowZNIP = new List<Receipt>();
        /// <summary>
        /// Label marking a receipt with a buyer tax number; it is searched in the whole .dat text,
        /// then in each receipt slice, then at the start of a line by znajdzSzukanyTekst.
        /// </summary>
        const string szukanytekst = "NIP NABYWCY:";
        /// <summary>
        /// Folder, w którym uruchamiana jest aplikacja.
        /// </summary>
        static string katalogPoczatkowy = "";
        /// <summary>
        /// Plik z logami
        /// </summary>
        const string plikLoga = "elnip_log.txt";

        /// <summary>
        /// PDF, XLSX, TXT
        /// </summary>
        static string typWydruku = "pdf";

        /// <summary>
        /// Set by -data: true collects item rows into listaParagonowZNIP and writes a table, false
        /// collects printed lines into printOuts.
        /// </summary>
        static bool wydrukDoLiniiWPliku = false;

        static Encoding latin2 = Encoding.GetEncoding("cp852");
        /// <summary>
        /// Single-byte encoding used to read .dat files and to turn a line back into bytes in
        /// zwrocLinieSTX; one byte per character keeps XML positions, byte indexes and string
        /// indexes aligned.
        /// </summary>
        static Encoding ascii = Encoding.GetEncoding("ISO8859-2");

        /// <summary>
        /// Escape-sequence bytes of the printout copy: ESC introduces a command and the next byte
        /// selects it. BARCODE also serves as the starting generator in zwrocLinieSTX, where its
        /// value 34 equals GeneratorStyle.genNarrow.
        /// </summary>
        const byte ESC = 27;
        const byte LOGO = 32;
        const byte BARCODE = 34;
        const byte INSERTION = 37;
        const byte GENERATOR = 33;
        
        /// <summary>
        /// Style bytes that follow ESC GENERATOR; values count up from Logo = 32, so Generator is
        /// 33, genWide 35, genWideLow 40 and genWideHigh 41.
        /// </summary>
        enum GeneratorStyle : byte
        {
            Logo = 32, Generator, genNarrow, genWide, genLow, genHigh, genNarrowLow, genNarrowHigh, genWideLow, genWideHigh
        }


        /// <summary>
        /// Appends a timestamped entry to the log file in katalogPoczatkowy and echoes it to the
        /// console; a failing write throws to the caller.
        /// </summary>
        public static void loguj(string dane)
        {
            string data = "### " + DateTime.Now.ToString() + "\r\n";
            data += dane + "\r\n";

            File.AppendAllText(Path.Combine(katalogPoczatkowy, plikLoga), data, Encoding.Default);
            Console.Out.WriteLine(data);
        }

        /// <summary>
        /// Lines of every kept receipt in reading order across all files, each receipt followed by
        /// a separator line; filled only without -data.
        /// </summary>
        static List<X10Line> printOuts = new List<X10Line>();
        /// <summary>
        /// Registers a fonts folder for the PDFs; without the Windows fonts, Debian's
        /// fonts-liberation of the same metrics stand in under their names.
        /// </summary>
        public static void zarejestrujCzcionki(string katalog)
        {
            // Loads every font file in the folder under its family names, so GetFont can later
            // find fonts by name.
            iTextSharp.text.FontFactory.RegisterDirectory(katalog);
            if (!iTextSharp.text.FontFactory.IsRegistered("Times New Roman"))
            {
                iTextSharp.text.FontFactory.Register("/usr/share/fonts/truetype/liberation/LiberationSerif-Regular.ttf", "Times New Roman");
                iTextSharp.text.FontFactory.Register("/usr/share/fonts/truetype/liberation/LiberationMono-Regular.ttf", "Courier New");
            }
        }

        /// <summary>
        /// Decides from the model name whether receipt lines carry escape codes for zwrocLinieSTX.
        /// The checks run in order on the lower-cased name, so a plus sign after the first
        /// character wins over later matches: "mini+" returns true, "mini" false. A name matching
        /// none of the checks returns true.
        /// </summary>
        public static bool kopiaSTX(string model)
        {
            string nazwa = model.ToLower();
            // Urządzenia STX wersja 1.7+
            if (nazwa.IndexOf("+") > 0) return true;
            // tb3000 Online
            if (nazwa.IndexOf("online") >= 0) return true;

            // Urządzeia STX wersja 1.6-
            if (nazwa.IndexOf("mini") >= 0) return false;
            // These are substring tests, so any name containing the letters anywhere returns
            // false.
            if (nazwa.IndexOf("jota") >= 0) return false;
            if (nazwa.IndexOf("alfa") >= 0) return false;
            if (nazwa.IndexOf("delta") >= 0) return false;
            if (nazwa.IndexOf("mera") >= 0) return false;
            if (nazwa.IndexOf("df") >= 0) return false;

            return true;
        }

        /// <summary>
        /// Log podzielony na sessje.
        /// </summary>
        public static void logujNowaSesja()
        {
            // Checks the size of plikLoga in the current directory, which Main has just stored as
            // katalogPoczatkowy, so it is the same file the appends write. A log over the limit is
            // moved to .bak, keeping at most one older log.
            if (File.Exists(plikLoga) == true)
            {
                FileInfo file = new FileInfo(plikLoga);
                if (file.Length > 102400) // 100 KB
                {
                    skasujPlik(plikLoga, true);
                }
            }
            // Session header carrying the executing assembly's version, written after any rotation
            // so it opens a fresh file.
            File.AppendAllText(Path.Combine(katalogPoczatkowy, plikLoga), "\r\n===================================================================\r\nVersion: " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version + "\r\n", Encoding.Default);
        }


        /// <summary>
        /// Deletes a file, or with backup moves it to name.bak after removing an older .bak through
        /// a recursive call without backup. An absent file counts as success; any exception is
        /// logged and returns false.
        /// </summary>
        public static bool skasujPlik(string nTmp, bool backup)
        {
            try
            {
                if (File.Exists(nTmp) == true)
                {
                    // Setting only Archive replaces every other attribute, which clears read-only
                    // so the move or delete can go ahead.
                    File.SetAttributes(nTmp, FileAttributes.Archive);
                    // Jednorazowy Backup
                    if (backup == true)
                    {
                        skasujPlik(nTmp + ".bak", false);
                        File.Move(nTmp, nTmp + ".bak");
                    }
                    // Kasowanie pliku
                    else
                    {
                        File.Delete(nTmp);
                    }
                }
                return true;
            }
            catch (System.Exception e)
            {
                loguj(e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Parametry:
        /// -path=E:\dane
        /// -dates=21240101-21240131
        /// -out=e:\tmp.txt
        /// -type=pdf|xslx|txt
        /// -data
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        static int Main(string[] args)
        {
            // start and stop keep DateTime's default until -dates parses them, which okParam2
            // records.
            string path = "";
            string outFile = "";
            DateTime start = new DateTime();
            DateTime stop = new DateTime();
            bool okParam2 = false;

            try
            {
                // Zapisz ścieżkę początkową z której uruchamiamy aplikację.
                katalogPoczatkowy = Directory.GetCurrentDirectory();
                logujNowaSesja();   // Stwórz nową sesję logów
                
                #region Sprawdzanie listy parametrów wejściowych.
                // Exit codes: 2 for missing or invalid arguments, 1 for a malformed -dates value
                // or any exception, 0 on success.
                if (args.Length == 0)
                {
                    loguj("Brak parametrów w linii poleceń");
                    Console.Out.WriteLine("elnip\nParametry:\n-path=SciezkaZPlikamiKopii -dates=RRRRMMDD-RRRRMMDD -out=PlikWyjsciowy [-type=pdf|xlsx|txt] [-data]");
                    return 2;
                }

                loguj("Czytam parametry z linii poleceń...");
                // Arguments match by case-insensitive prefix; a later one overrides an earlier
                // one, and unknown ones are only logged.
                foreach (string s in args)
                {
                    loguj(s);

                    if (s.ToLower().StartsWith("-path="))
                    { // "-path="
                        path = s.Substring(6);
                    }
                    else if (s.ToLower().StartsWith("-dates="))
                    { // "-dates="
                        // Splits on '-', so "-dates=A-B" gives two parts and anything else stops
                        // with 1. ParseExact requires yyyyMMdd and throws on other text, which the
                        // outer catch turns into 1.
                        string[] ss = s.Substring(7).Split('-');
                        if (ss.Length != 2)
                        {
                            loguj("Brak dat");
                            return 1;
                        }
                        start = DateTime.ParseExact(ss[0], "yyyyMMdd", null);
                        stop = DateTime.ParseExact(ss[1], "yyyyMMdd", null);
                        okParam2 = true;
                    }
                    else if (s.ToLower().StartsWith("-out="))
                    { // "-out="
                        outFile = s.Substring(5);
                    }
                    else if (s.ToLower().StartsWith("-type="))
                    { // "-type="
                        // Lower-cased, so the type check and the extension check below accept any
                        // case.
                        typWydruku = s.Substring(6).ToLower();
                    }
                    else if (s.ToLower().Equals("-data"))
                    {
                        wydrukDoLiniiWPliku = true;
                    }
                }
                if (string.IsNullOrEmpty(path) == true)
                {
                    loguj("Nie podano ścieżki");
                    return 2;
                }
                if (okParam2 == false)
                {
                    loguj("Nie podano dat");
                    return 2;
                }
                if (string.IsNullOrEmpty(outFile) == true)
                {
                    loguj("Nie podano nazwy pliku wyjściowego");
                    return 2;
                }
                if (!(typWydruku.Equals("pdf") || typWydruku.Equals("xlsx") || typWydruku.Equals("txt")))
                {
                    loguj("Błędny typ wydruku = "+typWydruku);
                    return 2;
                }
                // Adds the extension when missing: "-out=raport" with pdf becomes raport.pdf,
                // while Raport.PDF is kept as it is.
                if (!outFile.ToLower().EndsWith("."+typWydruku))
                {
                    outFile += "."+typWydruku;
                }

                #endregion


                // Recursive search; each .dat is paired with the .xml of the same name that
                // indexes its printouts.
                string[] fileEntries = Directory.GetFiles(path, "*.dat", SearchOption.AllDirectories);
                loguj("Znalezionych plików danych=" + fileEntries.Length);
                string model = "";

                X10Line xl = new X10Line();
                foreach (string fileName in fileEntries)
                {
                    // Nazwa pliku XML
                    string nazwapliku = Path.ChangeExtension(fileName, "xml");

                    FileInfo fi = new FileInfo(fileName);
                    // Empty files are skipped. FileInfo.Length throws when the file does not
                    // exist, so a .dat without its .xml ends the run through the outer catch.
                    if (fi.Length == 0) continue;
                    fi = new FileInfo(nazwapliku);
                    if (fi.Length == 0) continue;
                    {
                        loguj("Zaczytuję plik " + fileName);
                        // Reading in the single-byte encoding makes string indexes equal byte
                        // offsets, which the BeginPosition and EndPosition slices below depend on.
                        string dane = File.ReadAllText(fileName, ascii);
                        // Cheap check on the whole text, so files without any labeled receipt
                        // never have their XML loaded.
                        if (dane.Contains(szukanytekst))
                        {
                            XmlDocument doc = new XmlDocument();
                            // With no resolver, Load fetches no external DTDs or entities.
                            doc.XmlResolver = null;
                            doc.Load(nazwapliku);
                            XmlNodeList xnl;

                            xnl = doc.GetElementsByTagName("Info");
                            // Only the first Info element is read; a missing element or attribute
                            // throws and ends the run through the outer catch.
                            string startxml = xnl.Item(0).Attributes.GetNamedItem("begin.date").InnerText;
                            string stopxml = xnl.Item(0).Attributes.GetNamedItem("end.date").InnerText;
                            model = xnl.Item(0).Attributes.GetNamedItem("model").InnerText;
                            // XML dates use dd.MM.yyyy while -dates uses yyyyMMdd; both parse to
                            // midnight, so the comparisons work on whole days.
                            DateTime dts = DateTime.ParseExact(startxml, "dd.MM.yyyy", null);
                            DateTime dte = DateTime.ParseExact(stopxml, "dd.MM.yyyy", null);

                            // A file is kept only if its whole span lies inside the range: one
                            // starting before start or ending after stop is skipped entirely, even
                            // if it overlaps.
                            if ((dts.CompareTo(start) < 0) || (dte.CompareTo(stop) > 0))
                            {
                                loguj("Poza zakresem podanych dat");
                                continue;
                            }

                            xnl = doc.GetElementsByTagName("Action");
                            foreach (XmlNode xn in xnl)
                            {
                                // Each Action describes one printout, and only those named rcpt
                                // are processed; a missing attribute throws.
                                string PrintoutName = xn.Attributes.GetNamedItem("PrintoutName").InnerText;

                                // wydruk paragonu
                                if ("rcpt".Equals(PrintoutName))
                                {
                                    int pos = int.Parse(xn.Attributes.GetNamedItem("BeginPosition").InnerText);
                                    int pos2 = int.Parse(xn.Attributes.GetNamedItem("EndPosition").InnerText);
                                    // Cuts the receipt from the .dat text: BeginPosition 100 and
                                    // EndPosition 350 take the 250 characters from index 100.
                                    string par = dane.Substring(pos, pos2 - pos);
                                    // Repeated per receipt because the file-level check only shows
                                    // that some receipt in the file is labeled.
                                    if (par.Contains(szukanytekst))
                                    {
                                        // The buyer number is taken from the printed receipt text,
                                        // not from the XML.
                                        string nrNIP = znajdzSzukanyTekst(par);
                                        #region Wyodrębnij pozycje
                                        if (wydrukDoLiniiWPliku)
                                        {
                                            // The Action's child elements carry the date, time and
                                            // item fields; they are walked twice, once for date
                                            // and time and once for items.
                                            XmlNodeList xnl2 = xn.ChildNodes;
                                            Receipt r = new Receipt();
                                            r.NIP = nrNIP;
                                            // If an element repeats, its last occurrence wins.
                                            foreach (XmlNode xn2 in xnl2)
                                            {
                                                if (xn2.Name == "po.date")
                                                {
                                                    r.data = xn2.InnerText;
                                                }
                                                else if (xn2.Name == "po.time")
                                                {
                                                    r.czas = xn2.InnerText;
                                                }
                                            }
                                            string nazwa = "";
                                            string vat = "";
                                            string ilosc = "";
                                            string wartosc = "";
                                            string cena = "";
                                            string type = "";
                                            // Fields accumulate in document order. An item is
                                            // emitted as soon as name, type, VAT and value are all
                                            // set, together with whatever price and quantity have
                                            // been seen so far, and then all fields are cleared
                                            // for the next item.
                                            foreach (XmlNode xn2 in xnl2)
                                            {
                                                if (xn2.Name == "itmname")
                                                {
                                                    nazwa = xn2.InnerText;
                                                }
                                                else if (xn2.Name == "itmtype")
                                                {// Void
                                                    type = xn2.InnerText;
                                                }
                                                else if (xn2.Name == "itmvat")
                                                {
                                                    vat = xn2.InnerText;
                                                }
                                                else if (xn2.Name == "itmquantity")
                                                {
                                                    ilosc = xn2.InnerText;
                                                }
                                                else if (xn2.Name == "itmprice")
                                                {
                                                    cena = xn2.InnerText;
                                                }
                                                else if (xn2.Name == "itmval")
                                                {
                                                    wartosc = xn2.InnerText;
                                                }
                                                // Price and quantity are optional, so an item
                                                // without them still yields an Item holding empty
                                                // strings there.
                                                if (   (!string.IsNullOrEmpty(nazwa))
                                                    && (!string.IsNullOrEmpty(type))
                                                    && (!string.IsNullOrEmpty(vat))
                                                    && (!string.IsNullOrEmpty(wartosc)))
                                                {
                                                    // Void lines are stored negated as text: value 12.50
                                                    // becomes -12.50 and quantity 2 becomes -2, while an
                                                    // empty quantity stays empty.
                                                    if ("void".Equals(type))
                                                    {
                                                        wartosc = "-" + wartosc;
                                                        if (!string.IsNullOrEmpty(ilosc))
                                                        {
                                                            ilosc = "-" + ilosc;
                                                        }
                                                    }

                                                    Item i = new Item();
                                                    i.cena = cena;
                                                    i.ilosc = ilosc;
                                                    i.nazwa = nazwa;
                                                    i.vat = vat;
                                                    i.wartosc = wartosc;
                                                    r.listaPozycji.Add(i);

                                                    // Przygotuj dane do następnej pętli.
                                                    cena = ilosc = type = wartosc = vat = nazwa = "";
                                                }
                                            }// foreach (XmlNode xn2 in xnl2)
                                            // A receipt with no completed items is still added,
                                            // but it adds no rows because the outputs iterate
                                            // items.
                                            listaParagonowZNIP.Add(r);
                                        } 
                                        else
                                        #endregion
                                        { // Wyodrębnij drukowany paragon.
                                            // model comes from the current file's Info element, so
                                            // each file's receipts are decoded according to their
                                            // own device.
                                            bool copyStx = kopiaSTX(model);
                                            // Splits the receipt into printed lines on LF; a CR
                                            // before it stays in the line text.
                                            string[] slines = par.Split('\n');
                                            foreach (string s in slines)
                                            {
                                                X10Line line = new X10Line();
                                                // Without decoding, the raw line becomes one chunk
                                                // in the narrow style, which the PDF writer prints
                                                // in 9-point Courier New.
                                                if (!copyStx)
                                                    line.addLine(s, (byte)GeneratorStyle.genNarrow);
                                                else
                                                    line = zwrocLinieSTX(s);

                                                printOuts.Add(new X10Line(line));
                                            }
                                            // Separator after each receipt, in the same style as
                                            // undecoded lines.
                                            X10Line segregator = new X10Line();
                                            segregator.addLine("~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~", (byte)GeneratorStyle.genNarrow);
                                            printOuts.Add(segregator);
                                        }
                                    } // if (par.Contains(szukanytekst))
                                } // Drukowanie paragonu.
                            } // foreach xn
                        } // if (dane.Contains(szukanytekst))
                    } // 
                } // for files

                #region Drukowanie wyniku
                // PDF
                loguj("Zapisuję plik wyjściowy " + outFile);
                // Moving any existing output to .bak first means the writers start from a fresh
                // file; for XLSX the package then opens empty instead of loading the previous
                // workbook.
                Program.skasujPlik(outFile, true);

                if ("pdf".Equals(typWydruku))
                {
                    // Must run before the GetFont calls below, which look fonts up by their
                    // registered names.
                    zarejestrujCzcionki("c:\\windows\\Fonts");
                    // Cp1250 covers the Polish letters in headings and item names; the Courier
                    // variants differ in size and weight to imitate the printer's generator
                    // styles.
                    iTextSharp.text.Font grubyTimesNewRomanCp1250 = iTextSharp.text.FontFactory.GetFont("Times New Roman", "Cp1250", true, 14.0F, iTextSharp.text.Font.BOLD, BaseColor.Black);
                    iTextSharp.text.Font fCourierNewChunk = iTextSharp.text.FontFactory.GetFont("Courier New", "Cp1250", true, 9.0F, iTextSharp.text.Font.NORMAL, BaseColor.Black);
                    iTextSharp.text.Font fCourierChunk = iTextSharp.text.FontFactory.GetFont("Courier", "Cp1250", true, 9.0F, iTextSharp.text.Font.NORMAL, BaseColor.Black);
                    iTextSharp.text.Font fCourierChunkWide = iTextSharp.text.FontFactory.GetFont("Courier", "Cp1250", true, 10.1F, iTextSharp.text.Font.BOLD, BaseColor.Black);
                    iTextSharp.text.Font fCourierChunkNarrow = iTextSharp.text.FontFactory.GetFont("Courier", "Cp1250", true, 9.9F, iTextSharp.text.Font.BOLD, BaseColor.Black);
                    iTextSharp.text.Font fCourierChunkHigh = iTextSharp.text.FontFactory.GetFont("Courier", "Cp1250", true, 12.15F, iTextSharp.text.Font.BOLD, BaseColor.Black);

                    // Default page for printouts; -data replaces it with landscape A4 and 10-point
                    // margins to fit the eight-column table, before GetInstance binds the writer
                    // to the document.
                    Document d = new Document();
                    if (wydrukDoLiniiWPliku)
                    {
                        d = new Document(PageSize.A4.Rotate(), 10f, 10f, 10f, 10f);
                    }
                    FileStream f = new FileStream(outFile, FileMode.Create);
                    PdfWriter pdfWriter = PdfWriter.GetInstance(d, f);

                    pdfWriter.SetPdfVersion(PdfName.Version);
                    // Adds the page-number footer to each page as it ends.
                    pdfWriter.PageEvent = new PageFooterHelper();

                    d.AddAuthor("Fabrikam Ltd.");
                    d.AddSubject("PDF");
                    d.AddTitle("NIP");
                    d.AddCreationDate();
                    // Metadata is added before Open, after which iText no longer accepts it.
                    d.Open();

                    Paragraph p = new Paragraph("Paragony z NIP klienta\n", grubyTimesNewRomanCp1250);
                    p.Alignment = Element.ALIGN_CENTER;
                    p.Add(new Chunk(String.Format("Ścieżka={0}; daty={1}-{2}\n\n", path, start.ToShortDateString(), stop.ToShortDateString()), grubyTimesNewRomanCp1250));
                    d.Add(p);
                    Paragraph pracz = new Paragraph("", fCourierChunk);
                    pracz.Alignment = Element.ALIGN_LEFT;
                    // Leading is 0.1 points plus one times the font size, so lines sit close
                    // together like a receipt strip.
                    pracz.SetLeading(0.1f, 1);
                    if (!wydrukDoLiniiWPliku)
                    {
                        // Each stored line becomes a Phrase of chunks, with fonts picked from
                        // their generator bytes and a newline at the end.
                        foreach (X10Line x10 in printOuts)
                        {
                            Phrase ph = new Phrase();
                            foreach (X10Line.lineChunk lc in x10.printLine)
                            {
                                iTextSharp.text.Font fCh;
                                // Style 33 gets the 12.15-point bold, wide styles 35 and 41 the
                                // 10.1-point bold, style 40 the 9.9-point bold, and every other
                                // byte, including 34 from undecoded lines, the 9-point Courier
                                // New.
                                switch (lc.generator)
                                {
                                    case (byte)GeneratorStyle.Generator: fCh = fCourierChunkHigh; break;
                                    case (byte)GeneratorStyle.genWideLow: fCh = fCourierChunkNarrow; break;
                                    case (byte)GeneratorStyle.genWide:
                                    case (byte)GeneratorStyle.genWideHigh: fCh = fCourierChunkWide; break;
                                    default:
                                        fCh = fCourierNewChunk;
                                        break;
                                }
                                Chunk chunk = new Chunk(lc.txt, fCh);
                                ph.Add(chunk);
                            }
                            ph.Add(Chunk.Newline);
                            pracz.Add(ph);
                        }
                    }
                    else
                    {
                        // Eight relative column widths, one per header below; each item adds
                        // exactly eight cells, so the rows stay aligned.
                        PdfPTable tabela = new PdfPTable(new float[] { 50f, 10f, 14f, 20f, 30f, 30f, 20f, 20f});
                        tabela.AddCell(new PdfPCell(new Phrase("Nazwa", grubyTimesNewRomanCp1250)));
                        tabela.AddCell(new PdfPCell(new Phrase("VAT", grubyTimesNewRomanCp1250)));
                        tabela.AddCell(new PdfPCell(new Phrase("Ilość", grubyTimesNewRomanCp1250)));
                        tabela.AddCell(new PdfPCell(new Phrase("Cena", grubyTimesNewRomanCp1250)));
                        tabela.AddCell(new PdfPCell(new Phrase("Wartość", grubyTimesNewRomanCp1250)));
                        tabela.AddCell(new PdfPCell(new Phrase("NIP", grubyTimesNewRomanCp1250)));
                        tabela.AddCell(new PdfPCell(new Phrase("Data", grubyTimesNewRomanCp1250)));
                        tabela.AddCell(new PdfPCell(new Phrase("Godzina", grubyTimesNewRomanCp1250)));

                        foreach (Receipt r in listaParagonowZNIP)
                        {
                            foreach (Item i in r.listaPozycji)
                            {
                                // Only the name cell gets Courier New; the other string cells use
                                // the table's default font.
                                tabela.AddCell(new Phrase(i.nazwa, fCourierNewChunk));
                                tabela.AddCell(i.vat);
                                tabela.AddCell(i.ilosc);
                                tabela.AddCell(i.cena);
                                tabela.AddCell(i.wartosc);
                                tabela.AddCell(r.NIP);
                                tabela.AddCell(r.data);
                                tabela.AddCell(r.czas);
                            }
                        }
                        pracz.Add(tabela);
                    }
                    d.Add(pracz);

                    // Closing the document writes out the finished PDF.
                    d.Close();
                }
                else if ("xlsx".Equals(typWydruku))
                {
                    FileInfo excelFile = new FileInfo(outFile);
                    using (ExcelPackage pck = new ExcelPackage(excelFile))
                    {
                        ExcelWorksheet wsp = pck.Workbook.Worksheets.Add("Paragony");
                        pck.Workbook.Properties.Author = "Fabrikam Ltd.";
                        pck.Workbook.Properties.Title = "NIP";
                        // Row 1 holds the path and date range, and x starts content at row 3.
                        wsp.Cells[1, 1].Value = String.Format("Ścieżka={0}; daty={1}-{2}\n", path, start.ToShortDateString(), stop.ToShortDateString());
                        int x = 3;

                        if (!wydrukDoLiniiWPliku)
                        {
                            foreach (X10Line x10 in printOuts)
                            {
                                foreach (X10Line.lineChunk lc in x10.printLine)
                                {
                                    // All chunks of one line are joined into column A of one row;
                                    // the null-conditional handles the empty cell before the first
                                    // chunk.
                                    wsp.Cells[x, 1].Value = wsp.Cells[x, 1].Value?.ToString() + lc.txt;
                                }
                                ++x;
                            }
                        }
                        else
                        {
                            // In -data mode, row 2 holds the column titles.
                            wsp.Cells[2, 1].Value = "Nazwa";
                            wsp.Cells[2, 2].Value = "VAT";
                            wsp.Cells[2, 3].Value = "Ilość";
                            wsp.Cells[2, 4].Value = "Cena";
                            wsp.Cells[2, 5].Value = "Wartość";
                            wsp.Cells[2, 6].Value = "NIP";
                            wsp.Cells[2, 7].Value = "Data";
                            wsp.Cells[2, 8].Value = "Godzina";

                            foreach (Receipt r in listaParagonowZNIP)
                            {
                                foreach (Item i in r.listaPozycji)
                                {
                                    // Pre-increment moves to the next row before each item is
                                    // written.
                                    wsp.Cells[++x, 1].Value = i.nazwa;
                                    wsp.Cells[x, 2].Value = i.vat;
                                    wsp.Cells[x, 3].Value = i.ilosc;
                                    wsp.Cells[x, 4].Value = i.cena;
                                    wsp.Cells[x, 5].Value = i.wartosc;
                                    wsp.Cells[x, 6].Value = r.NIP;
                                    wsp.Cells[x, 7].Value = r.data;
                                    wsp.Cells[x, 8].Value = r.czas;
                                }
                            }
                            wsp.Column(1).AutoFit();
                            wsp.Column(2).AutoFit();
                            wsp.Column(3).AutoFit();
                            wsp.Column(4).AutoFit();
                            wsp.Column(5).AutoFit();
                            wsp.Column(6).AutoFit();
                            wsp.Column(7).AutoFit();
                            wsp.Column(8).AutoFit();
                        }
                        // Column A is fitted in both modes, and Save writes the package to
                        // outFile.
                        wsp.Column(1).AutoFit();
                        pck.Save();
                    }
                }
                else
                {
                    // The TXT output is built as one string and written at the end in the system
                    // default encoding.
                    string txt = String.Format("Ścieżka={0}; daty={1}-{2}\r\n\r\n", path, start.ToShortDateString(), stop.ToShortDateString());
                    if (!wydrukDoLiniiWPliku)
                    {
                        foreach (X10Line x10 in printOuts)
                        {
                            foreach (X10Line.lineChunk lc in x10.printLine)
                            {
                                txt += lc.txt;
                            }
                            txt += "\r\n";
                        }
                    }
                    else 
                    {
                        // Name, NIP and date are left-aligned and padded to 42, 10 and 8
                        // characters, with tabs between all columns: a 5-character name is
                        // followed by 37 spaces and a tab.
                        txt += String.Format("{0,-42}\tVAT\tIlość\tCena\tWartość\t{1,-10}\t{2,-8}\tGodzina\r\n",
                            "Nazwa", "NIP", "Data");
                        foreach (Receipt r in listaParagonowZNIP)
                        {
                            foreach (Item i in r.listaPozycji)
                            {
                                txt += String.Format("{0,-42}\t{1}\t{2}\t{3}\t{4}\t{5,-10}\t{6,-8}\t{7}\r\n",
                                    i.nazwa, i.vat, i.ilosc, i.cena, i.wartosc, r.NIP, r.data, r.czas);
                            }
                        }
                    }

                    File.WriteAllText(outFile, txt, Encoding.Default);
                }

                #endregion

            }
            catch (System.Exception e)
            {
                // Only the message is logged here; zwrocLinieSTX and skasujPlik log the full
                // exception text themselves.
                loguj(e.Message);
                return 1;
            }

            return 0;
        }


        /// <summary>
        /// Returns the buyer number from the first line starting with the label, or an empty string
        /// if no line does. That line is decoded first, then the first chunk's text after the label
        /// and one more character is trimmed: "NIP NABYWCY: 123 " gives "123".
        /// </summary>
        private static string znajdzSzukanyTekst(string wydruk)
        {
            string[] linie = wydruk.Split('\n');
            string szukana = "";
            foreach (string i in linie)
            {
                if (i.StartsWith(szukanytekst))
                {
                    X10Line xl = zwrocLinieSTX(i);
                    szukana = xl.printLine[0].txt.Substring(szukanytekst.Length + 1).Trim();
                    break;
                }
            }
            return szukana;
        }

        
        /// <summary>
        ///  ESC EXT_GEN <t> -- generator printout style
        ///    t may be:
        ///    32(' ')=NORMAL gen.42 characters/line
        ///            33('!')=NORMAL gen.24 characters/line
        ///            34('"')=NORMAL gen.30 characters/line
        ///            35('#')=WIDE gen.30 characters/line
        ///            36('$')=LOW gen.42 characters/line 
        ///            37('%')=HIGH gen.42 characters/line 
        ///            38('&')=NORMAL LOW gen.30 characters/line 
        ///            39('\'')=NORMAL HIGH gen.30 characters/line 
        ///            40('(')=WIDE LOW gen.30 characters/line 
        ///            41(')')=WIDE HIGH gen.30 characters/line 
        ///  to use printout with narrow chars and low height
        ///  ESC EXT_INSERT' '['\0''\377' length][time]
        ///   FEED LF CR - from downside
        /// </summary>
        static private X10Line zwrocLinieSTX(string line)
        {
            // Walks the line's bytes and reads each character from the string at the same index.
            // Both indexes agree because ISO-8859-2, the encoding the .dat was read in, is single-byte.
            X10Line xl = new X10Line();

            // Style for the text gathered in tmp; it starts at 34, the narrow value.
            byte generator = BARCODE;
            string tmp = "";

            byte[] bline = ascii.GetBytes(line);
            bool negative = false;
            bool wide = false;
            bool low = false;
            bool high = false;
            // Index of the last byte consumed. Every read pre-increments it, so it starts at -1,
            // and the escape handlers move it past their parameters.
            int appendix = -1;
            try
            {
                while (appendix < bline.Length - 1)
                {
                    byte b = bline[++appendix];
                    if (b == ESC)
                    {
                        // The byte after ESC selects the command; an ESC as the last byte makes
                        // this read throw, and the catch below logs it.
                        b = bline[++appendix];
                        switch (b)
                        {
                            // ESC followed by a space is dropped without adding text.
                            case LOGO:
                                continue;
                            // A style change ends the current chunk: the text so far is stored
                            // with the old style and the next byte becomes the new one, so ESC '!'
                            // '#' closes the chunk and switches to 35, the wide style.
                            case GENERATOR:
                                if (tmp != "")
                                    xl.addLine(tmp, generator);
                                tmp = "";
                                generator = bline[++appendix];
                                if (generator == (byte)GeneratorStyle.Generator) negative = true;
                                if (generator == (byte)GeneratorStyle.genWide || generator == (byte)GeneratorStyle.genWideHigh) wide = true;
                                if (generator == (byte)GeneratorStyle.genWideLow) high = true;
                                if (generator == (byte)GeneratorStyle.genHigh || generator == (byte)GeneratorStyle.genNarrowHigh || generator == (byte)GeneratorStyle.genWideHigh) low = true;
                                if (generator == (byte)GeneratorStyle.genNarrow) high = low = wide = negative = false;
                                continue;

                            // Skips the two bytes after the command without adding text.
                            case BARCODE:
                                ++appendix;
                                ++appendix;
                                continue;

                            // ESC '%' count value repeats one character. The count byte minus 32
                            // gives the number of copies, so '*' (42) yields 10; the character is
                            // read from the string at the value's index, and byte 0xFE is printed
                            // as '-'.
                            case INSERTION:
                                byte count;

                                count = (byte)(bline[++appendix] - ' ');
                                byte value = bline[++appendix];
                                char cc;
                                cc = line[appendix];
                                if (value == 0xFE) cc = '-';

                                for (; count > 0; count--)
                                {
                                    tmp += cc;
                                }

                                continue;

                            // Unknown commands drop both ESC and the selector byte.
                            default:
                                continue;
                        }
                    }
                    // Ordinary bytes are copied as the character at the same index.
                    tmp += line[appendix];
                }
            }
            catch (System.Exception e)
            {
                // A read past the end stops decoding, but the text gathered so far is still
                // returned below.
                loguj(e.ToString());
            }
            // Stores the trailing chunk; a line with no text yields an X10Line with no chunks,
            // which the outputs print as an empty line.
            if (tmp != "")
                xl.addLine(tmp, generator);
            return xl;
        }
    }
}
