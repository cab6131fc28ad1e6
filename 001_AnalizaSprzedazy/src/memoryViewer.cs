/*
 * Shows the objects read from a fiscal memory file, or from a protected memory file or card
 * device, in a two-pane window: the left grid lists the objects and the right grid shows the
 * selected object's properties. memoryViewer_Load reads everything once through a
 * Telnelix.MemSerivice into listaObiektow and into row lists of Dane or DanePChr. Each row's
 * Pozycja is an index back into listaObiektow. ustawDane rebuilds the shown list from the full one
 * on each filter change, and wczytujeDane keeps it quiet while controls are set in code. Static
 * helpers rebuild document and report printouts in 42-character lines, verify document signatures
 * and turn buffer objects into tab-separated export lines.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Linq;
using System.IO;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using Microsoft.Win32;

namespace AnalizaSprzedazy
{
    public partial class memoryViewer : Form
    {
        /// <summary>
        /// Fixed marker that bWeryfikuj_Click places before the two-byte checksums when it builds
        /// the block to hash. Its 26 characters are copied one byte per char, so changing the text
        /// changes every computed digest and every verification result.
        /// </summary>
        private const string BEGIN_PADDING_PATTERN = "BeginPaddingPatternForData";
        /// <summary>
        /// Closing marker of the hashed block, appended after the last checksum. It is also 26
        /// characters, each copied as one byte, so the block is 52 bytes longer than the checksums
        /// alone.
        /// </summary>
        private const string END_PADDING_PATTERN = "DataForPatternPaddingEnd!!";
        /// <summary>
        /// Prefix written in front of a graphics reference line in rebuilt printouts. It is
        /// followed by the graphic number, the JPK number and the memory number, separated by
        /// commas, and the line ends with a newline.
        /// </summary>
        public const string GRAPHICS_HEADER = "■■■■■\u00A0\u00A0■řŘű■■■■,";
        /// <summary>
        /// Prefix written in front of rendered QR code text, or in front of an https line from an
        /// additional container, in rebuilt printouts.
        /// </summary>
        public const string QR_HEADER = "■■■■■x\u00A0■řŘű˝■■■,";
        /// <summary>
        /// Prefix written in front of rendered Code 128 barcode text in rebuilt printouts.
        /// </summary>
        public const string C128_HEADER = "■■○■128c■řŘű˝■■,";
        /// <summary>
        /// Text searched for by checkNIP. When a receipt line contains it, wydrukDokumentu inserts
        /// the seller's NIP line just before that line.
        /// </summary>
        public const string preNipLine = "nr dok";
        /// <summary>
        /// Printout width in characters used by justuj2, centruj and the tilde separator lines of
        /// both reports. For example, centruj pads a 9-character title with 16 spaces.
        /// </summary>
        private const int szerokoscLinii = 42;

        /// <summary>
        /// True when the protected memory is opened from a device path and read through OpenSDCard
        /// and CloseSDCard instead of the PM file calls. It is only ever set for protected memory,
        /// and it also decides whether the path is shortened.
        /// </summary>
        private bool pChrZDysku;
        /// <summary>
        /// Chooses between the two modes for the form's whole life. Fiscal memory uses Dane rows
        /// and listaDanychPF, protected memory uses DanePChr rows and listaDanychPChr, and nearly
        /// every handler branches on this flag.
        /// </summary>
        private bool toJestPamiecFiskalna;
        /// <summary>
        /// First and last JPK document numbers. They are set from the service before reading so the
        /// spinners can be bounded, then reset to the JPK of the first and last kept object after
        /// filtering. rWydruk_CheckedChanged restores them as spinner bounds when JPK mode is
        /// chosen.
        /// </summary>
        private int pierwszyJPK;
        private int ostatniJPK;
        /// <summary>
        /// Lowest and highest numeric printout number among the loaded rows, used as spinner bounds
        /// in printout-number mode. While reading, a value of 0 in pierwszyWydruk means no printout
        /// number has been seen yet.
        /// </summary>
        private int pierwszyWydruk;
        private int ostatniWydruk;
        /// <summary>
        /// Optional pre-filter from the caller. When it is not null, objects outside its JPK,
        /// daily-report or date range are never loaded, so the filters on the form can only narrow
        /// that set further.
        /// </summary>
        private DaneFiltra daneFiltra;
        /// <summary>
        /// Comes from the KW constructor argument. It is passed to the memory service lookup and to
        /// the report builders, which then return the raw container lines when there are enough of
        /// them. It also hides the verify button.
        /// </summary>
        private bool daneZVR;
        /// <summary>
        /// Full, unfiltered row lists built once in memoryViewer_Load. ustawDane copies rows from
        /// these into listaDanychPF or listaDanychPChr, which are the lists the grid is bound to.
        /// </summary>
        private BindingList<Dane> listaWszystkichDanychPF;
        private BindingList<DanePChr> listaWszystkichDanychPChr;
        /// <summary>
        /// Rows currently bound to dgvListaGlowna. A grid row index is used directly as an index
        /// into these lists, which wpiszDaneObiektu, RowPostPaint and the click handlers rely on.
        /// </summary>
        private BindingList<Dane> listaDanychPF;
        private BindingList<DanePChr> listaDanychPChr;
        /// <summary>
        /// Rows of objects not flagged IsForJPK within the current filter. They are kept out of the
        /// grid, but they are what BExportBufora_Click writes to the receipt buffer file.
        /// </summary>
        private List<DanePChr> listaDanychdoBufora;
        /// <summary>
        /// Guard flag: while it is true, ustawDane and jpkOD_ValueChanged return at once. This lets
        /// code set spinner bounds and values without refiltering on every change.
        /// </summary>
        private bool wczytujeDane;
        /// <summary>
        /// Protected memory number. It starts at 1 and is replaced whenever a
        /// PMProtectedMemoryChange document is read. After loading it holds the value from the last
        /// such document, and that value is what double-click printouts use.
        /// </summary>
        private int numerPamieciChronionej = 1;
        /// <summary>
        /// Certificate objects indexed by their EventNumber property, filled while loading.
        /// bWeryfikuj_Click finds the signing certificate here through the signature's certificate
        /// index. An EventNumber of 31 or more does not fit the array.
        /// </summary>
        private Telnelix.Object[] listaCertyfikatow = new Telnelix.Object[31];
        /// <summary>
        /// Two background colours that koloruj alternates for consecutive printable documents, so
        /// neighbouring documents can be told apart in the list.
        /// </summary>
        private Color pierwszyKolor = Color.LightGreen;
        private Color drugiKolor = Color.LightBlue;
        /// <summary>
        /// Path handed to the memory service: the device path exactly as given, or the result of
        /// fileFunctions.GetShortPath for any other input.
        /// </summary>
        private String nazwaPliku = "";
        /// <summary>
        /// Every loaded object in reading order, which for protected memory is ascending JPK. Each
        /// row's Pozycja is an index into this list, and the double-click and verify handlers scan
        /// it on the assumption that JPK never decreases.
        /// </summary>
        private List<obiektPamieci> listaObiektow = new List<obiektPamieci>();
        /// <summary>
        /// Seller NIP and unique number found by getNIP in the early documents. wydrukDokumentu
        /// inserts them into rebuilt receipt and invoice text.
        /// </summary>
        private String NIP = "";
        private String numerUnikatowy = "";

        /// <summary>
        /// Set by bWeryfikuj_Click when a signature property named plainly RsaSha256 is found. It
        /// switches verification to checking only the certificate's own integrity flag. It is
        /// static, so it is reset at the start of every verification.
        /// </summary>
        private static bool kasaZEparagonem = false;
        /// <summary>
        /// Bitmaps decoded by dodajBitmape. The list is shared by all instances and cleared by each
        /// new viewer. Each entry records its graphic number, JPK and memory number.
        /// </summary>
        public static List<headerBitmap> listaBitmap = new List<headerBitmap>();
        /// <summary>
        /// Encoding used throughout the class to turn raw property bytes into text.
        /// </summary>
        public static Encoding enc = Encoding.UTF8;

        /// <summary>
        /// Builds the form, localises the labels and decides the mode; KW hides verification and is
        /// kept as daneZVR. Only protected memory paths are tested for the device prefix, so in
        /// fiscal mode pChrZDysku stays false and the path is always shortened. Controls that
        /// belong to the other mode are partly hidden here and partly in memoryViewer_Load.
        /// </summary>
        public memoryViewer(String nazwaPliku, bool pamiecFiskalna,  DaneFiltra daneFiltra, bool KW)
        {
            InitializeComponent();

            // Clears the shared bitmap list so graphics left from a previously opened file are not
            // mixed with this file's graphics.
            listaBitmap.Clear();
            this.daneFiltra = daneFiltra;
            this.daneZVR = KW;
            bWeryfikuj.Visible = !KW;

            fileFunctions.loguj("OK" + nazwaPliku + "|" + pamiecFiskalna);

            labelData.Text = Lang.memViewerData;
            cWszystkieDane.Text = Lang.memViewerWszystkiedaneJPK;
            bWeryfikuj.Text = Lang.memViewerWeryfikuj;
            lOd.Text = lOD1.Text = Lang.___od;
            lDo.Text = lDo1.Text = Lang._do;
            rData.Text = Lang.Data;
            rWydruk.Text = Lang.numerDokumentu;
            labelNazwaTowaru.Text = Lang._Nazwa_towaru;
            cStawka.Text = Lang._Stawka_VAT;
            toolTip1.SetToolTip(bExportBufora, Lang.onlineRcptBufExportButton);
            lPodswietlObiekty.Text = Lang.podswietl_obiekty;

            toJestPamiecFiskalna = pamiecFiskalna;
            if (!toJestPamiecFiskalna)
            {
                // A path starting with \\.\ is a Win32 device path, so the data is read as a card
                // rather than as a file.
                pChrZDysku = nazwaPliku.StartsWith("\\\\.\\");
            }
            // A device path must reach the service unchanged. Any other path goes through
            // fileFunctions.GetShortPath first.
            if (!pChrZDysku)
            {
                this.nazwaPliku = fileFunctions.GetShortPath(nazwaPliku);
            }
            else
            {
                this.nazwaPliku = nazwaPliku;
            }

            if (toJestPamiecFiskalna)
            {
                // Menu captions carry '&' access-key markers, which are stripped before the
                // caption is used as the window title.
                Text = Lang.menuOnlineFMFile.Replace("&", "");
            }
            else
            {
                Text = Lang.menuOnlinePMFile.Replace("&", "");
            }
            if (toJestPamiecFiskalna)
            {
                bExportBufora.Visible = false; // eksport buforu paragonowego tylko dla pamięci chronionej
            }
            if (!toJestPamiecFiskalna)
            {
                bSumaBrutto.Visible = cPodswietlObiekty.Visible = lPodswietlObiekty.Visible = false; // suma brutto tylko dla pamięci fiskalnej
            }
        }

        // Dodaje bitmapę do listy do wykorzystania w drukarce logo
        public static void dodajBitmape(List<Telnelix.Object> objects, int numerJPK, int numerPamieci)
        {
            // odszukanie numeru
            int numerBitmapy = 0;
            // Takes the graphic number from the GraphicFileID.graphicNo property of the first
            // object, so the list must not be empty or this index throws. If the property is
            // absent, the number stays 0.
            foreach (Telnelix.Property prop in objects[0].Properies)
            {
                if (prop.Name.Equals("GraphicFileID.graphicNo"))
                {
                    numerBitmapy = int.Parse(pobierzWartosc(prop));
                    break;
                }
            }

            // odszukanie niezbędnych danych
            List<byte> dane = new List<byte>();
            // Joins the Data property of every PMContainerAdditional object in order.
            // pobierzWartosc gives binary data as hex pairs joined by '-', so 0A-1B-FF becomes the
            // bytes 10, 27 and 255.
            foreach (Telnelix.Object o in objects)
            {
                if (o.Name.Equals("PMContainerAdditional"))
                {
                    foreach (Telnelix.Property prop in o.Properies)
                    {
                        if (prop.Name.Equals("Data"))
                        {
                            String[] waluty = pobierzWartosc(prop).Split('-');
                            foreach (String s in waluty)
                            {
                                dane.Add(Convert.ToByte(s, 16));
                            }
                            break;
                        }
                    }
                }
            }

            // wstawienie bitmapy do listy
            Bitmap result = null;
            // Any image format that System.Drawing can read is accepted. Bytes that do not form an
            // image are dropped silently, and nothing is added to the list.
            try
            {
                using (MemoryStream ms = new MemoryStream(dane.ToArray()))
                {
                    result = new Bitmap(ms);
                }
            }
            catch
            {
                result = null;
            }
            if (result != null)
            {
                headerBitmap bmp = new headerBitmap();
                bmp.bitmapa = result;
                bmp.JPK = numerJPK;
                bmp.numerBitmapy = numerBitmapy;
                bmp.numerPamieci = numerPamieci;
                listaBitmap.Add(bmp);
            }
        }

        /// <summary>
        /// Reads the whole memory once. Fiscal mode lists every fiscal object. Protected mode walks
        /// the JPK documents from first to last, applies daneFiltra and builds rows whose Pozycja
        /// matches their index in listaObiektow. Any exception is shown in a message box. The
        /// finally block always closes the splash and stops the service, and wczytujeDane stays
        /// true during reading so control events fired here do not refilter.
        /// </summary>
        private void memoryViewer_Load(object sender, EventArgs e)
        {
            wczytujeDane = true;

            fileFunctions.loguj("uruchamiam");

            // The service is obtained before the try block, so a failure in this call is not
            // caught by this method and the finally block does not run for it.
            Telnelix.MemSerivice service = Form1.tenObiekt.sprawdzMemService(daneZVR);
            try
            {
                listaWszystkichDanychPF = new BindingList<Dane>();
                service.Start();

                if (toJestPamiecFiskalna)
                {
                    // pamięć fiskalna
                    cWszystkieDane.Text = Lang.memViewerWszystkiedane;
                    lOd.Visible = lDo.Visible = jpkOD.Visible = jpkDo.Visible = false;
                    labelNazwaTowaru.Visible = tNazwa.Visible = false;
                    cStawka.Visible = wStawka.Visible = false;
                    bWeryfikuj.Visible = false;
                    rData.Visible = rJPK.Visible = rWydruk.Visible = false;

                    // maxCzas starts at "9" and is lowered to each smaller timestamp, so it ends
                    // up holding the earliest time. minCzas starts at "0" and ends up holding the
                    // latest. Plain string comparison works because the times are in yyyy-MM-dd,
                    // HH:mm:ss form: "2019-01-02, 10:00:00" sorts before "2019-01-10, 08:00:00".
                    String maxCzas = "9";
                    String minCzas = "0";

                    service.OpenFMFile(nazwaPliku);

                    // Fiscal objects are read by index. The row's Pozycja equals this index, and
                    // so does the object's position in listaObiektow, because every object is
                    // added.
                    int liczbaObiektow = service.GetNumberOfFiscalObjects();
                    for (int i = 0; i < liczbaObiektow; i++)
                    {
                        Telnelix.Object obiekt = service.GetFiscalObject(i);
                        obiektPamieci ob = new obiektPamieci(obiekt);
                        
                        String czas = "";
                        int DokumentPrawidlowy = 0;
                        String MemAddress = "";
                        foreach (Telnelix.Property w in obiekt.Properies)
                        {
                            if (w.Name.Equals("ObjectDateTime"))
                            {
                                // Turns 2019-01-02T10:00:00.000 into 2019-01-02, 10:00:00, the
                                // same form that is later parsed back with the pattern yyyy-MM-dd,
                                // HH:mm:ss.
                                czas = enc.GetString(w.Value).Replace("T", ", ").Replace(".000", "");
                                ob.data = czas;
                                if (czas.CompareTo(maxCzas) < 0)
                                {
                                    maxCzas = czas;
                                }
                                if (czas.CompareTo(minCzas) > 0)
                                {
                                    minCzas = czas;
                                }
                            }
                            else if (w.Name.Equals("dataIntegrity"))
                            {
                                DokumentPrawidlowy = enc.GetString(w.Value).Equals("true") ? 1 : 0;
                                ob.danePrawidlowe = DokumentPrawidlowy == 1;
                            }
                            else if (w.Name.Equals("MemAddress"))
                            {
                                MemAddress = pobierzWartosc(w);
                            }
                        }
                        // MemAddress must be present and numeric, otherwise ulong.Parse throws and
                        // the catch below ends loading with an error message. The address is shown
                        // both in decimal and in hex, so 4096 appears as 4096/0x1000.
                        ulong address = ulong.Parse(MemAddress);
                        listaObiektow.Add(ob);
                        Dane dane = new Dane() { Pozycja = i, Klasa = obiekt.Name, Czas = czas, DokumentPrawidlowy = DokumentPrawidlowy, Adres = $"{address}/0x{address:X}" };
                        listaWszystkichDanychPF.Add(dane);
                    }

                    // The file is closed before the grid is bound. All later work uses the copies
                    // held in memory.
                    service.CloseFMFile();
                    listaDanychPF = new BindingList<Dane>(listaWszystkichDanychPF);
                    dgvListaGlowna.DataSource = listaDanychPF;
                    if (listaDanychPF.Count > 0)
                    {
                        // Despite the names, minD comes from maxCzas, the earliest time, and maxD
                        // from minCzas, the latest. The pickers are bounded to the file's time
                        // span and start at its two ends.
                        DateTime minD = DateTime.ParseExact(maxCzas, "yyyy-MM-dd, HH:mm:ss", null);
                        DateTime maxD = DateTime.ParseExact(minCzas, "yyyy-MM-dd, HH:mm:ss", null);
                        dWyborDatyOd.MinDate = dWyborDatyDo.MinDate = minD;
                        dWyborDatyOd.MaxDate = dWyborDatyDo.MaxDate = maxD;
                        dWyborDatyOd.Value = dWyborDatyOd.MinDate;
                        dWyborDatyDo.Value = dWyborDatyDo.MaxDate;
                    }
                    // Column names come from the Dane property names, so renaming a property
                    // breaks these lookups.
                    dgvListaGlowna.Columns["Klasa"].HeaderText = Lang.memViewerKlasa;
                    dgvListaGlowna.Columns["Czas"].HeaderText = Lang.memViewerCzas;
                    dgvListaGlowna.Columns["Adres"].HeaderText = Lang.memViewerAdres;

                    // obsługa tworzenia listy do podświetlenia obiektów drukowania
                    cPodswietlObiekty.Items.Add("---");
                    // The distinct class names, sorted, follow the "---" entry. Selecting index 0
                    // runs cPodswietlObiekty_SelectedIndexChanged at once, and that paints every
                    // row white.
                    List<string> obiektyPamieci = new List<string>();
                    foreach (Dane klasaObiektu in listaDanychPF)
                    {
                        if (!obiektyPamieci.Contains(klasaObiektu.Klasa))
                        {
                            obiektyPamieci.Add(klasaObiektu.Klasa);
                        }
                    }
                    obiektyPamieci.Sort();
                    cPodswietlObiekty.Items.AddRange(obiektyPamieci.ToArray());
                    cPodswietlObiekty.SelectedIndex = 0;
                }
                else
                {
                    fileFunctions.loguj("pchr");

                    cWszystkieDane.Visible = false;
                    labelData.Visible = false;
                    listaWszystkichDanychPChr = new BindingList<DanePChr>();

                    // pamięć chroniona
                    if (pChrZDysku)
                    {
                        service.OpenSDCard(nazwaPliku);
                    }
                    else
                    {
                        service.OpenPMFile(nazwaPliku);
                    }

                    // Reads the NIP and unique number from the service that is already open,
                    // before the main loop.
                    getNIP(service, ref NIP, ref numerUnikatowy);

                    int pierwszyJPK = service.GetFirstJpkNumber();
                    int ostatniJPK = service.GetLastJpkNumber();
                    // Stored in the fields before the spinners are bounded, because setting
                    // spinner values fires handlers that read these fields.
                    this.pierwszyJPK = pierwszyJPK; // potrzebne od razu
                    this.ostatniJPK = ostatniJPK;
                    fileFunctions.loguj("pJPK=" + this.pierwszyJPK + "; kJPK=" + this.ostatniJPK);
                    wczytujeDane = true;
                    // The spinners are first bounded to the whole JPK range. After filtering they
                    // are narrowed again to the kept objects.
                    jpkDo.Minimum = jpkOD.Minimum = pierwszyJPK;
                    jpkOD.Maximum = jpkDo.Maximum = ostatniJPK;
                    // More than 1000 documents shows a splash screen on its own thread. It is
                    // updated once per document with DoEvents, so the window keeps repainting. The
                    // short sleep follows the start of the splash thread, before its first update.
                    if((ostatniJPK - pierwszyJPK) > 1000)
                    {
                        Form1.tenObiekt.t1 = new System.Threading.Thread(new System.Threading.ThreadStart(Form1.tenObiekt.pokazSplash));
                        Form1.tenObiekt.t1.Start();
                        Form1.tenObiekt.ustawSplash(Lang.Czekaj_trwa_odczyt, 0, ostatniJPK - pierwszyJPK);
                        System.Threading.Thread.Sleep(100);
                    }
                    else
                    {
                        Form1.tenObiekt.t1 = null;
                    }
                    // These values are set while wczytujeDane is true, so the spinners'
                    // ValueChanged handler returns without filtering.
                    jpkOD.Value = jpkOD.Minimum;
                    jpkDo.Value = jpkDo.Maximum;
                    wczytujeDane = false;

                    int numerWiersza = 0;
                    // Reads each JPK document in turn. Within the loop, every object of a document
                    // gets that document's number as its JPK.
                    for (int numer = pierwszyJPK; numer <= ostatniJPK; numer++)
                    {
                        if(Form1.tenObiekt.t1 != null)
                        {
                            Form1.tenObiekt.ustawSplash(Lang.Czekaj_trwa_odczyt, numer - pierwszyJPK, 0);
                            Application.DoEvents();
                        }
                        // wydruk is declared once per document, so after a PrintoutNumber property
                        // is seen, every later object of the same document carries that number.
                        // Objects before it show "-".
                        String wydruk = "-";
                        List<Telnelix.Object> objects = service.GetJpkDocument(numer);

                        // ustalenie numerów pamięci chronionej
                        if (objects[0].Name.Equals("PMProtectedMemoryChange"))
                        {
                            // A document that starts with PMProtectedMemoryChange updates the
                            // memory number used for the bitmaps and printouts that follow it.
                            foreach (Telnelix.Property w in objects[0].Properies)
                            {
                                if (w.Name.Equals("DataProtectedMemoryChange.ProtectedMemoryNumber"))
                                {
                                    numerPamieciChronionej = int.Parse(pobierzWartosc(w));
                                    break;
                                }
                            }
                        }

                        // dekodowanie bitmap z pamięci chronionej
                        if (objects.Count > 0 && "PMGraphicsChangeBegin".Equals(objects[0].Name))
                        {
                            // A graphics change document is decoded into listaBitmap and tagged
                            // with this JPK and the current memory number.
                            dodajBitmape(objects, numer, numerPamieciChronionej);
                        }

                        foreach (Telnelix.Object obiekt in objects)
                        {
                            obiektPamieci obj = new obiektPamieci(obiekt);
                            obj.JPK = numer;
                            String czas = "";
                            int RD = 0;
                            int DokumentPrawidlowy = 0;
                            bool forJPK = false;

                            // pochłonięcie certyfikatów
                            if (obiekt.Name.Equals("PMECRCertificate") || obiekt.Name.Equals("PMECRInitialCertificate"))
                            {
                                // Certificates are stored whatever the filter says, so signatures
                                // can be checked for any document that is shown. The EventNumber
                                // defaults to 0 when the property is missing.
                                int eventNo = 0;
                                foreach (Telnelix.Property w in obiekt.Properies)
                                {
                                    if (w.Name.Equals("EventNumber"))
                                    {
                                        eventNo = int.Parse(pobierzWartosc(w));
                                        break;
                                    }
                                }
                                listaCertyfikatow[eventNo] = obiekt;
                            }

                            foreach (Telnelix.Property w in obiekt.Properies)
                            {
                                // EndsWith matches any property whose name ends in PrintoutNumber.
                                // pierwszyWydruk takes the first one met, and both values are
                                // recomputed from the rows after the loop.
                                if (w.Name.EndsWith("PrintoutNumber"))
                                {
                                    wydruk = enc.GetString(w.Value);
                                    ostatniWydruk = int.Parse(wydruk);
                                    if (pierwszyWydruk == 0)
                                    {
                                        pierwszyWydruk = ostatniWydruk;
                                    }
                                }
                                else if (w.Name.Equals("ObjectDateTime"))
                                {
                                    czas = enc.GetString(w.Value).Replace("T", ", ").Replace(".000", "");
                                    obj.data = czas;
                                }
                                else if (w.Name.Equals("DailyReportNo"))
                                {
                                    RD = int.Parse(enc.GetString(w.Value));
                                    obj.RD = RD;
                                }
                                else if (w.Name.Equals("dataIntegrity"))
                                {
                                    DokumentPrawidlowy = enc.GetString(w.Value).Equals("true") ? 1 : 0;
                                    obj.danePrawidlowe = DokumentPrawidlowy == 1;
                                }
                                else if (w.Name.Equals("IsForJPK"))
                                {
                                    forJPK = "true".Equals(pobierzWartosc(w));
                                }
                            }
                            
                            // filtrowanie danych dla analizy
                            bool wstawDane = true;
                            // A wyborRodzajuFiltra of 0 filters on JPK number, 2 on daily report
                            // number, and any other value on date. The date test uses only the
                            // day: "2019-03-05, 10:00:00" becomes 20190305 and is kept when it
                            // lies between wDataOd and wDataDo, inclusive.
                            if (daneFiltra != null)
                            {
                                if (daneFiltra.wyborRodzajuFiltra == 0)
                                {
                                    if (obj.JPK < daneFiltra.wNumerOd || obj.JPK > daneFiltra.wNumerDo)
                                    {
                                        wstawDane = false;
                                    }
                                }
                                else if (daneFiltra.wyborRodzajuFiltra == 2)
                                {
                                    if (obj.RD < daneFiltra.wNumerOd || obj.RD > daneFiltra.wNumerDo)
                                    {
                                        wstawDane = false;
                                    }
                                }
                                else
                                {
                                    DateTime data = DateTime.ParseExact(obj.data.Substring(0, 10).Replace("-", ""), "yyyyMMdd", null);
                                    if (data < daneFiltra.wDataOd || data > daneFiltra.wDataDo)
                                    {
                                        wstawDane = false;
                                    }
                                }
                            }
                            // The object and its row are added together, so the row's Pozycja
                            // (numerWiersza) is the object's index in listaObiektow.
                            if (wstawDane)
                            {
                                listaObiektow.Add(obj);
                                DanePChr dane = new DanePChr() { Pozycja = numerWiersza++, Klasa = obiekt.Name, Czas = obj.data, RD = RD, JPK = numer, Druk = -1, DokumentPrawidlowy = DokumentPrawidlowy, Wydruk = wydruk, isForJPK = forJPK };
                                listaWszystkichDanychPChr.Add(dane);
                            }
                        }
                    }

                    if (pChrZDysku)
                    {
                        service.CloseSDCard();
                    }
                    else
                    {
                        service.ClosePMFile();
                    }
                    // Nothing passed the filter, so the user is told and the form closes before
                    // any grid setup.
                    if (listaObiektow.Count == 0)
                    {
                        blad(Lang.nie_znaleziono_danych_dla_filtra);
                        Close();
                        return;
                    }
                    // Recomputes the printout-number range from the rows, skipping values that are
                    // not integers, like "-". With the rows "-", "15" and "9", min becomes 9 and
                    // max 15.
                    int min = 999999999;
                    int max = 0;
                    foreach (DanePChr dcp in listaWszystkichDanychPChr)
                    {
                        int w;
                        if (int.TryParse(dcp.Wydruk, out w))
                        {
                            if (min > w)
                            {
                                min = w;
                            }
                            if (max < w)
                            {
                                max = w;
                            }
                        }
                        pierwszyWydruk = min;
                        ostatniWydruk = max;
                    }

                    // After filtering, the JPK range is narrowed to the first and last kept
                    // object, relying on listaObiektow being in JPK order.
                    this.pierwszyJPK = listaObiektow[0].JPK;
                    this.ostatniJPK = listaObiektow[listaObiektow.Count - 1].JPK;
                    
                    listaDanychPChr = new BindingList<DanePChr>(listaWszystkichDanychPChr);
                    // Rows not flagged IsForJPK are set aside for the receipt buffer export. At
                    // this point the grid still shows all rows.
                    listaDanychdoBufora = listaWszystkichDanychPChr.Where(d => !d.isForJPK).ToList();
                    fileFunctions.loguj("## ustawiam dane=" + listaDanychPChr.Count);
                    dgvListaGlowna.DataSource = listaDanychPChr;
                    dgvListaGlowna.Columns["Klasa"].HeaderText = Lang.memViewerKlasa;
                    dgvListaGlowna.Columns["Czas"].HeaderText = Lang.memViewerCzas;
                    dgvListaGlowna.Columns["RD"].HeaderText = Lang.memViewerRD;
                    dgvListaGlowna.Columns["JPK"].HeaderText = Lang.memViewerJPK;

                    // Numbers the rows inside a printable document. A begin class sets the counter
                    // to 0, each following row takes the next value, and a class ending in End
                    // keeps its number and then resets the counter to -1. For PMRcptBegin,
                    // PMContainerLine, PMDocumentEnd, PMOther the Druk values are 0, 1, 2, -1.
                    // Rows with Druk -1 are not coloured and cannot be double-clicked.
                    int drukuj = -1;
                    for (int i = 0; i < listaWszystkichDanychPChr.Count; i++)
                    {
                        DanePChr dane = listaWszystkichDanychPChr[i];
                        if (dane.Klasa.EndsWith("InvoiceBegin") || dane.Klasa.EndsWith("RcptBegin") || dane.Klasa.EndsWith("NonfiscalDocBegin") || dane.Klasa.EndsWith("FiscalReport") || dane.Klasa.Equals("PMFiscalization") || dane.Klasa.EndsWith("RcptTaxiBegin") || dane.Klasa.Equals("PMGraphicsChangeBegin"))
                        {
                            drukuj = 0;
                        }
                        dane.Druk = drukuj;
                        if (drukuj >= 0)
                        {
                            drukuj++;
                        }
                        if (dane.Klasa.EndsWith("End"))
                        {
                            drukuj = -1;
                        }
                    }
                    // The date range is taken from the first and last row, which assumes the rows
                    // are in time order.
                    if (listaDanychPChr.Count > 0)
                    {
                        DateTime minD = DateTime.ParseExact(listaDanychPChr[0].Czas, "yyyy-MM-dd, HH:mm:ss", null);
                        DateTime maxD = DateTime.ParseExact(listaDanychPChr[listaDanychPChr.Count - 1].Czas, "yyyy-MM-dd, HH:mm:ss", null);
                        dWyborDatyOd.MinDate = dWyborDatyDo.MinDate = minD;
                        dWyborDatyOd.MaxDate = dWyborDatyDo.MaxDate = maxD;
                        dWyborDatyOd.Value = dWyborDatyOd.MinDate;
                        dWyborDatyDo.Value = dWyborDatyDo.MaxDate;
                        jpkOD.Minimum = jpkDo.Minimum = pierwszyJPK;
                        jpkDo.Maximum = jpkOD.Maximum = ostatniJPK;
                        fileFunctions.loguj("daty: od " + minD + " do " + maxD);
                    }
                    koloruj();
                }
            }
            catch (Exception ex)
            {
                blad(ex.Message);
            }
            finally
            {
                // Closes the splash only when this load started one; t1 is left null otherwise.
                if (Form1.tenObiekt.t1 != null)
                {
                    Form1.tenObiekt.zamknijSpl();
                }
                service.Stop();
                wczytujeDane = false;
            }

            // pokazanie pierwszego danego
            if (listaDanychPF != null || listaDanychPChr != null)
            {
                // Shows the first row's properties when there is data. In fiscal mode
                // listaDanychPF exists and in protected mode listaDanychPChr does, and the mode
                // flag picks which one is counted.
                bool zawieraDane = toJestPamiecFiskalna ? (listaDanychPF.Count > 0) : (listaDanychPChr.Count > 0);
                if (zawieraDane)
                {
                    // Setting CurrentCell on the Klasa column selects the first row before its
                    // properties are written.
                    dgvListaGlowna.CurrentCell = dgvListaGlowna.Rows[0].Cells["Klasa"];
                    wpiszDaneObiektu(0);
                }
            }
        }

        /// <summary>
        /// Colours the rows of printable documents (Druk &gt;= 0) alternately green and blue,
        /// switching colour whenever the JPK changes. Rows outside documents keep their style. Grid
        /// row i is assumed to be list element i. Example: rows with JPK 5, 5, 6 and Druk 0, 1, 0
        /// come out green, green, blue.
        /// </summary>
        private void koloruj()
        {
            if (toJestPamiecFiskalna)
            {
                return;
            }

            bool color = false;
            int lastJPK = 0;
            int i = 0;
            foreach (DanePChr d in listaDanychPChr)
            {
                if (d.JPK != lastJPK && d.Druk >= 0)
                {
                    color = !color;
                }
                if (d.Druk >= 0)
                {
                    lastJPK = d.JPK;
                    dgvListaGlowna.Rows[i].DefaultCellStyle.BackColor = color ? pierwszyKolor : drugiKolor;
                }
                i++;
            }
        }

        // -1 oznacza wykorzystanie zaznaczenia
        private void wpiszDaneObiektu(int wiersz = -1)
        {
            // Refills the right grid with the properties of one object, chosen by an explicit row
            // index or by -1 for the current row. With -1 the current row only decides whether
            // anything is selected; the list row actually read is then index 0. The row's Pozycja
            // points into listaObiektow.
            dgvDane.Rows.Clear();
            DataGridViewRow row;
            if (wiersz >= 0)
            {
                row = dgvListaGlowna.Rows[wiersz];
            }
            else
            {
                row = dgvListaGlowna.CurrentRow;
            }
            if (row == null)
            {
                return;
            }

            if (wiersz < 0)
            {
                wiersz = 0;
            }

            if (toJestPamiecFiskalna ? (listaDanychPF == null) : (listaDanychPChr == null))
            {
                return;
            }

            if (toJestPamiecFiskalna ? (listaDanychPF[wiersz] == null) : (listaDanychPChr[wiersz] == null))
            {
                return;
            }

            // numer obiektu
            int indeks = toJestPamiecFiskalna ? listaDanychPF[wiersz].Pozycja : listaDanychPChr[wiersz].Pozycja;
            var obiekt = listaObiektow[indeks];
            fileFunctions.loguj("wpisywany obiekt: " + obiekt.Name);

            // In protected mode, an object whose first FieldID is Printout or Header holds
            // printable text, so its Data is rendered rather than shown raw.
            bool wDruku = false;
            if (!toJestPamiecFiskalna)
            {
                for (int i = 0; i < obiekt.Properies.Count; i++)
                {
                    Telnelix.Property p = obiekt.Properies[i];
                    if (p.Name.Equals("FieldID"))
                    {
                        if (!enc.GetString(p.Value).Equals("Printout") && !enc.GetString(p.Value).Equals("Header"))
                        {
                            break;
                        }
                        wDruku = true;
                        break;
                    }
                }
            }

            foreach (Telnelix.Property p in obiekt.Properies)
            {
                String property = p.Name;
                String value = pobierzWartosc(p);

                // Printable Data is decoded as UTF-8 and passed through prints.wydrukTekstu into a
                // temporary RichTextBox. The box's plain Text is what gets shown.
                if (p.Name.Equals("Data") && wDruku)
                {
                    value = enc.GetString(p.Value);
                    using (RichTextBox txt = new RichTextBox())
                    {
                        Bitmap bmp = null;
                        prints.wydrukTekstu(value, txt, false, ref bmp);
                        value = txt.Text;
                    }
                }
                else if (p.Name.Equals("dataSum"))
                {
                    // dataSum is shown in decimal and as four-digit hex, so 4660 becomes
                    // 4660/0x1234.
                    value = $"{value}/0x{int.Parse(value):X4}";
                }
                else if (p.Name.Equals("IsForJPK"))
                {
                    // IsForJPK is used only to split rows between the grid and the export, so it
                    // is not listed.
                    continue;
                }

                dgvDane.Rows.Add(property, value);
            }

            // bSumaBrutto is visible only in fiscal mode. It is enabled for FMRcptInvoice objects
            // and for any object whose DailyReportNo is above 0.
            if (bSumaBrutto.Visible)
            {
                var paragon = false;
                if (obiekt.Name.Equals("FMRcptInvoice"))
                {
                    paragon = true;
                }
                else
                {
                    foreach (Telnelix.Property p in obiekt.Properies)
                    {
                        if (p.Name.Equals("DailyReportNo"))
                        {
                            if (int.Parse(pobierzWartosc(p)) > 0)
                            {
                                paragon = true;
                            }
                        }
                    }
                }
                bSumaBrutto.Enabled = paragon;
            }
        }

        public void blad(String s)
        {
            MessageBox.Show(this, s, Lang.Blad, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void info(String s)
        {
            MessageBox.Show(this, s, Lang.Informacja, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Also wired to both date pickers' ValueChanged. In fiscal mode the pickers are enabled
        /// when the 'all data' box is clear; in protected mode they follow the date radio button.
        /// The JPK spinners follow the box, which is hidden in protected mode but whose Checked
        /// value still decides here.
        /// </summary>
        private void cWszystkieDane_CheckedChanged(object sender, EventArgs e)
        {
            lOD1.Enabled = lDo1.Enabled = dWyborDatyOd.Enabled = dWyborDatyDo.Enabled = toJestPamiecFiskalna ? !cWszystkieDane.Checked : rData.Checked;
            lOd.Enabled = lDo.Enabled = jpkOD.Enabled = jpkDo.Enabled = cWszystkieDane.Checked;
            ustawDane();
        }

        private void ustawDane()
        {
            // Does nothing while loading or while controls are being set in code.
            if (wczytujeDane)
            {
                return;
            }
            if (toJestPamiecFiskalna)
            {
                if (listaWszystkichDanychPF == null)
                {
                    return;
                }
                // When checked, every fiscal object is shown. Otherwise only objects whose time
                // lies between the two pickers, inclusive, are copied into new Dane rows.
                if (cWszystkieDane.Checked)
                {
                    listaDanychPF = new BindingList<Dane>(listaWszystkichDanychPF);
                    dgvListaGlowna.DataSource = listaDanychPF;
                }
                else
                {
                    listaDanychPF = new BindingList<Dane>();
                    foreach (Dane dd in listaWszystkichDanychPF)
                    {
                        DateTime czas = DateTime.ParseExact(dd.Czas, "yyyy-MM-dd, HH:mm:ss", null);
                        if (czas >= dWyborDatyOd.Value && czas <= dWyborDatyDo.Value)
                        {
                            var nd = new Dane(dd);
                            listaDanychPF.Add(nd);
                        }
                    }
                    fileFunctions.loguj("## ustawiam dane=" + listaDanychPF.Count);
                    dgvListaGlowna.DataSource = listaDanychPF;
                }
            }
            else
            {
                if (listaWszystkichDanychPChr == null)
                {
                    return;
                }
                
                // obiekty, które nie są przeznaczone dla JPK, trzeba zachować pod osobną zmienną,
                // żeby móc je dodać do zapisywanego pliku bufora paragonowego
                listaDanychPChr = new BindingList<DanePChr>();
                listaDanychdoBufora = new List<DanePChr>();

                // JPK mode keeps rows whose JPK lies in the spinner range, inclusive. IsForJPK
                // rows go to the grid and the others go to the buffer list.
                if (rJPK.Checked)
                {
                    int numerOd = (int)jpkOD.Value;
                    int numerDo = (int)jpkDo.Value;
                    fileFunctions.loguj("sortuj po JPK " + numerOd + "-" + numerDo);
                    foreach (DanePChr dd in listaWszystkichDanychPChr)
                    {
                        if (dd.JPK >= numerOd && dd.JPK <= numerDo)
                        {
                            DanePChr nd = new DanePChr(dd);
                            if (nd.isForJPK) 
                            {
                                listaDanychPChr.Add(nd);
                            }
                            else
                            {
                                listaDanychdoBufora.Add(nd);
                            }
                        }
                    }
                    fileFunctions.loguj("## ustawiam dane JPK=" + listaDanychPChr.Count);
                    dgvListaGlowna.DataSource = listaDanychPChr;
                }
                else if (rData.Checked)
                {
                    // Date mode compares the full date and time against the two pickers,
                    // inclusive.
                    fileFunctions.loguj("sortuj po dacie");
                    foreach (DanePChr dd in listaWszystkichDanychPChr)
                    {
                        DateTime czas = DateTime.ParseExact(dd.Czas, "yyyy-MM-dd, HH:mm:ss", null);
                        if (czas >= dWyborDatyOd.Value && czas <= dWyborDatyDo.Value)
                        {
                            DanePChr nd = new DanePChr(dd);
                            if (nd.isForJPK)
                            {
                                listaDanychPChr.Add(nd);
                            }
                            else
                            {
                                listaDanychdoBufora.Add(nd);
                            }
                        }
                    }
                    fileFunctions.loguj("## ustawiam dane daty=" + listaDanychPChr.Count);
                    dgvListaGlowna.DataSource = listaDanychPChr;
                }
                else
                {
                    // Printout mode, where the spinners hold printout numbers. Rows whose Wydruk
                    // is not a number, like "-", are skipped completely, so they reach neither the
                    // grid nor the buffer list.
                    int numerOd = (int)jpkOD.Value;
                    int numerDo = (int)jpkDo.Value;
                    fileFunctions.loguj("sortuj po wydruku " + numerOd + "-" + numerDo);
                    // The name search ignores case by upper-casing both sides. The VAT choice maps
                    // list index 0 (A) to 1, index 1 (B) to 2 and so on, and that number is
                    // compared with the article's VatNo.
                    String towar = tNazwa.Text.ToUpper();
                    bool nazwa = towar != "";
                    int stawka = wStawka.SelectedIndex + 1;
                    bool taryfa = cStawka.Checked;

                    List<int> dozwoloneDokumenty = new List<int>();
                    foreach (DanePChr dd in listaWszystkichDanychPChr)
                    {
                        int pozycjaParagonu = 0;
                        try
                        {
                            pozycjaParagonu = int.Parse(dd.Wydruk);
                        }
                        catch
                        {
                            continue;
                        }
                        if (pozycjaParagonu >= numerOd && pozycjaParagonu <= numerDo)
                        {
                            DanePChr nd = new DanePChr(dd);
                            if (nd.isForJPK)
                            {
                                listaDanychPChr.Add(nd);
                            }
                            else
                            {
                                listaDanychdoBufora.Add(nd);
                            }
                        }
                    }
                    // With a name or rate filter, whole documents are kept or dropped: a JPK stays
                    // if at least one article row in it passes every active test. Example: a
                    // receipt with BREAD at rate 1 and MILK at rate 2 stays for the name "milk"
                    // with rate B, and all of its rows remain, not just the article.
                    if (nazwa || taryfa)
                    {
                        foreach (DanePChr dd in listaDanychPChr)
                        {
                            // szukanie artykułów, które spełniają wymagania (jest nazwa i stawka)
                            if (dd.Klasa.Equals("PMRcptPositionArticle") || dd.Klasa.Equals("PMInvPositionArticle") || dd.Klasa.Equals("PMRcptInvPositionPackage"))
                            {
                                int pozycja = dd.Pozycja;
                                obiektPamieci o = listaObiektow[pozycja];
                                bool dodac = true;
                                // A property ending in ArticleName must contain the search text,
                                // and one ending in VatNo must equal the chosen number. VatNo must
                                // be an integer or int.Parse throws.
                                foreach (Telnelix.Property p in o.Properies)
                                {
                                    if (nazwa && p.Name.EndsWith("ArticleName"))
                                    {
                                        String nazwaTowaru = pobierzWartosc(p).ToUpper();
                                        if (!nazwaTowaru.Contains(towar))
                                        {
                                            dodac = false;
                                            break;
                                        }
                                    }
                                    if (taryfa && p.Name.EndsWith("VatNo"))
                                    {
                                        String stawkaTowaru = pobierzWartosc(p);
                                        if (int.Parse(stawkaTowaru) != stawka)
                                        {
                                            dodac = false;
                                            break;
                                        }
                                    }
                                }
                                if (dodac)
                                {
                                    // Each JPK is recorded only once.
                                    if (!dozwoloneDokumenty.Contains(dd.JPK))
                                    {
                                        dozwoloneDokumenty.Add(dd.JPK);
                                    }
                                }
                            }
                        }
                        // usunięcie wydruków, w których nie ma poszukiwanego artykułu lub artykuł ma inną stawkę VAT, niż wybrano
                        BindingList<DanePChr> nowaLista = new BindingList<DanePChr>();
                        // The new list keeps every row of an allowed JPK, article or not. Buffer
                        // rows are not narrowed by this filter.
                        foreach(DanePChr nd in listaDanychPChr)
                        {
                            int jpk = nd.JPK;
                            if (dozwoloneDokumenty.Contains(jpk))
                            {
                                nowaLista.Add(nd);
                            }
                        }
                        fileFunctions.loguj("zapis listy");
                        listaDanychPChr = nowaLista;
                    }
                    fileFunctions.loguj("## ustawiam dane wydruk=" + listaDanychPChr.Count);
                    dgvListaGlowna.DataSource = listaDanychPChr;
                }
            }
            // Recolours the rows and refreshes the property grid after every rebind, because
            // rebinding creates new grid rows.
            koloruj();
            wpiszDaneObiektu();
        }

        /// <summary>
        /// Wired to both CellClick and RowEnter, so moving with the keyboard also refreshes the
        /// property grid. Header clicks give a RowIndex of -1, which falls back to the current row.
        /// </summary>
        private void dgvListaGlowna_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            wpiszDaneObiektu(e.RowIndex);
        }

        private void dgvListaGlowna_Sorted(object sender, EventArgs e)
        {
            // Keeps the selected row in view after a column sort.
            dgvListaGlowna.FirstDisplayedScrollingRowIndex = dgvListaGlowna.CurrentRow.Index;
        }

        /// <summary>
        /// Shows one protected memory document. The row must be inside a printable document (Druk
        /// &gt;= 0), and every object with that JPK is gathered from listaObiektow, stopping at the
        /// first higher JPK. A single damaged object, or no objects at all, gives the
        /// damaged-document message. Graphics documents are shown as a picture and others as
        /// rebuilt printout text. Nothing happens unless comm.fs is set.
        /// </summary>
        private void dgvListaGlowna_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (toJestPamiecFiskalna)
            {
                return;
            }
            if (!comm.fs)
            {
                return;
            }
            int drukuj = listaDanychPChr[e.RowIndex].Druk;

            if (drukuj < 0)
            {
                return;
            }

            int JPK = listaDanychPChr[e.RowIndex].JPK;
            
            List<Telnelix.Object> list = new List<Telnelix.Object>();
            for (int i = 0; i < listaObiektow.Count; i++)
            {
                if (listaObiektow[i].JPK >= JPK)
                {
                    if (listaObiektow[i].JPK > JPK)
                    {
                        break;
                    }
                    else
                    {
                        if (!listaObiektow[i].danePrawidlowe)
                        {
                            blad(Lang.memViewerDokumentJestUszkodzony);
                            return;
                        }
                        list.Add(listaObiektow[i]);
                    }
                }
            }
            if (list.Count == 0)
            {
                blad(Lang.memViewerDokumentJestUszkodzony);
                return;
            }

            // A graphics document is rebuilt from the hex Data of its PMContainerAdditional
            // objects, the same way dodajBitmape does it, but here decoding errors are shown to
            // the user.
            if ("PMGraphicsChangeBegin".Equals(list[0].Name))
            {
                // to jest bitmapa, wydrukuj ją
                List<byte> dane = new List<byte>();
                foreach (Telnelix.Object o in list)
                {
                    if (o.Name.Equals("PMContainerAdditional"))
                    {
                        foreach (Telnelix.Property prop in o.Properies)
                        {
                            if (prop.Name.Equals("Data"))
                            {
                                String[] waluty = pobierzWartosc(prop).Split('-');
                                foreach (String s in waluty)
                                {
                                    dane.Add(Convert.ToByte(s, 16));
                                }
                                break;
                            }
                        }
                    }
                }
                Bitmap result = null;
                try
                {
                    using (MemoryStream ms = new MemoryStream(dane.ToArray()))
                    {
                        result = new Bitmap(ms);
                    }
                }
                catch(Exception ex)
                {
                    blad(ex.Message);
                    result = null;
                }
                if (result != null)
                {
                    // Shows the picture in a modal pictBox owned by this form.
                    new pictBox(result).ShowDialog(this);
                }
            }
            else
            {
                // to jest jakiś wydruk dowolny, wydrukuj go
                String doDrukowania = wydrukDokumentu(list, daneZVR, numerPamieciChronionej, NIP, numerUnikatowy);

                // The text was built with the NIP, unique number and memory number found at load
                // time for the whole file. Daily reports keep the title that wydruki gives them;
                // every other document gets the generic printout title.
                wydruki w = new wydruki(true, new String[] { doDrukowania }, "", false, false, false);
                if (!list[0].Name.Equals("PMDailyFiscalReport"))
                {
                    w.ustawTytul(Lang.Wydruk);
                }
                w.ShowDialog(this);
            }
        }

        /// <summary>
        /// Reads the integrity flag of the list row behind a grid row. The grid and the list must
        /// be in the same order.
        /// </summary>
        private bool sprawdzPrawidlowoscObiektuLinii(DataGridViewRow rzad)
        {
            if (!toJestPamiecFiskalna)
            {
                return (listaDanychPChr[rzad.Index].DokumentPrawidlowy == 1);
            }
            else
            {
                return listaDanychPF[rzad.Index].DokumentPrawidlowy == 1;
            }
        }

        /// <summary>
        /// Draws a 2-pixel red frame over each row whose object failed its integrity check.
        /// </summary>
        private void dgvListaGlowna_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            DataGridViewRow row = this.dgvListaGlowna.Rows[e.RowIndex];
            if (row != null)
            {
                if (!sprawdzPrawidlowoscObiektuLinii(row))
                {
                    e.Graphics.DrawRectangle(new Pen(Brushes.Red, 2), e.RowBounds);
                }
            }
        }

        /// <summary>
        /// Verifies the signature of the current row's JPK document. Objects of that JPK are
        /// collected and each must pass its integrity check. Signature V1 or V2 objects supply the
        /// certificate index and the signature, and for the bare RsaSha256 form only the
        /// certificate's integrity flag is checked. Otherwise the dataSum values of the objects
        /// before the signature are hashed with SHA-256 between the two padding patterns and
        /// checked against the certificate's RSA public key.
        /// </summary>
        private void bWeryfikuj_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dgvListaGlowna.CurrentRow;
            if(row == null)
            {
                return;
            }
            if (row.Index < 0)
            {
                return;
            }
            // The JPK column must exist and hold a number. It exists only in protected mode, where
            // this button is shown.
            int numerJPK = int.Parse(row.Cells["JPK"].Value.ToString());

            List<Byte[]> podpisy = new List<Byte[]>();
            List<obiektPamieci> lista = new List<obiektPamieci>();

            // pozyskanie właściwych bloków w ramach JPK
            bool wPodstawowych = false;
            // After PMDocumentEnd only PMObjectStorage objects of the same JPK are still taken, so
            // other trailing objects stay out of the checked set. The scan stops at the first
            // higher JPK.
            foreach (obiektPamieci o in listaObiektow)
            {
                if (o.JPK == numerJPK)
                {
                    if (!wPodstawowych || o.Name.Equals("PMObjectStorage"))
                    {
                        lista.Add(o);
                    }
                    if (o.Name.Equals("PMDocumentEnd"))
                    {
                        wPodstawowych = true;
                    }
                }
                else if (o.JPK > numerJPK)
                {
                    break;
                }
            }

            if (lista.Count == 0)
            {
                blad(Lang.memViewerPMError);
                return;
            }
            int uzytyCert = -1;
            Byte[] podpis = null;
            bool podpisWersja2 = false;
            kasaZEparagonem = false;
            foreach (obiektPamieci o in lista)
            {
                // A single object that fails its integrity check stops verification with an error.
                if (!o.danePrawidlowe)
                {
                    blad(Lang.memViewerWeryfikacjaBlad);
                    return;
                }
                // Both V1 and V2 set podpisWersja2, and after that objects no longer add
                // checksums, so only objects listed before the signature are hashed.
                if (o.Name.Equals("PMDocumentSignaturesV2") || o.Name.Equals("PMDocumentSignaturesV1"))
                {
                    podpisWersja2 = true;
                    foreach (Telnelix.Property w in o.Properies)
                    {
                        String PName = w.Name;

                        // The property names come in two forms, prefixed with Signatures. or bare.
                        // A bare RsaSha256 sets kasaZEparagonem.
                        if (PName.Equals("Signatures.IdxNoOfUsedCertificate") || PName.Equals("IdxNoOfUsedCertificate"))
                        {
                            uzytyCert = int.Parse(enc.GetString(w.Value));
                        }
                        else if (PName.Equals("Signatures.RsaSha256"))
                        {
                            podpis = w.Value;
                        }
                        else if (PName.Equals("RsaSha256"))
                        {
                            kasaZEparagonem = true;
                            podpis = w.Value;
                        }
                    }
                }
                else if (!podpisWersja2)
                {
                    foreach (Telnelix.Property w in o.Properies)
                    {
                        String PName = w.Name;
                        if (PName.Equals("dataSum"))
                        {
                            // Each dataSum becomes two bytes, low byte first, so 4660 gives 0x34
                            // then 0x12. For values above 65535 the byte casts keep only the low 8
                            // bits of each part.
                            int sum = int.Parse(enc.GetString(w.Value));
                            podpisy.Add(new byte[] { (byte)(sum % 256), (byte)(sum / 256) });
                            break;
                        }
                    }
                }
            }
            // A document without a signature object cannot be verified.
            if(!podpisWersja2)
            {
                blad(Lang.memViewerBrakPodpisu);
                return;
            }
            if (kasaZEparagonem)
            {
                // For this form the certificate is taken from index uzytyCert - 1, and the result
                // depends only on that certificate's dataIntegrity flag. A certificate without the
                // flag falls through to the RSA check below.
                Telnelix.Object cert = listaCertyfikatow[uzytyCert-1];
                foreach(Telnelix.Property w in cert.Properies)
                {
                    if (w.Name.Equals("dataIntegrity"))
                    {
                        if (!"true".Equals(pobierzWartosc(w)))
                        {
                            blad(Lang.memViewerBrakPodpisu);
                        }
                        else
                        {
                            info(Lang.memViewerWeryfikacjaOK);
                        }
                        return;
                    }
                }
            }
            // ciąg do podpisu
            Byte[] bajty = new byte[BEGIN_PADDING_PATTERN.Length + END_PADDING_PATTERN.Length + podpisy.Count * 2];
            // Block layout: 26 bytes of BEGIN_PADDING_PATTERN, then two bytes per checksum in
            // object order, then 26 bytes of END_PADDING_PATTERN. With three checksums the block
            // is 58 bytes long.
            int k = 0;
            for (; k < BEGIN_PADDING_PATTERN.Length; k++)
            {
                bajty[k] = (Byte)BEGIN_PADDING_PATTERN[k];
            }

            for (int i = 0; i < podpisy.Count; i++)
            {
                Byte[] dane = podpisy[i];
                for (int j = 0; j < dane.Length; j++)
                {
                    bajty[k++] = dane[j];
                }
            }
            for (int i = 0; i < END_PADDING_PATTERN.Length; i++)
            {
                bajty[k++] = (Byte)END_PADDING_PATTERN[i];
            }

            // z ciągu liczymy skrót
            SHA256 sha256Hash = SHA256.Create();
            Byte[] hash = sha256Hash.ComputeHash(bajty);

            // z certyfikatu pobieramy klucz publiczny
            Byte[] cert2 = null;
            // The certificate comes from the slot named by the signature. A missing slot, or a
            // missing certificate.certificate property, ends verification with a certificate
            // error.
            Telnelix.Object certobj = listaCertyfikatow[uzytyCert];
            if (certobj == null)
            {
                blad(Lang.memViewerBladCertyfikatu);
                return;
            }
            foreach(Telnelix.Property w in certobj.Properies)
            {
                if (w.Name.Equals("certificate.certificate"))
                {
                    cert2 = w.Value;
                    break;
                }
            }
            if (cert2 == null)
            {
                blad(Lang.memViewerBladCertyfikatu);
                return;
            }
            // The public key is cast to RSACryptoServiceProvider. A key of another type, an
            // unreadable certificate or a missing signature throws, and the exception message is
            // shown.
            try
            {
                System.Security.Cryptography.X509Certificates.X509Certificate2 baseCertificate = new System.Security.Cryptography.X509Certificates.X509Certificate2(cert2);
                RSACryptoServiceProvider publicKey = (RSACryptoServiceProvider)baseCertificate.PublicKey.Key;

                // The hash is named by its OID: Mono, unlike .NET, does not take the name "SHA256".
                bool verifyResult = publicKey.VerifyHash(hash, CryptoConfig.MapNameToOID("SHA256"), podpis);
                if (verifyResult)
                {
                    info(Lang.memViewerWeryfikacjaOK);
                }
                else
                {
                    blad(Lang.memViewerWeryfikacjaBlad);
                }
            }
            catch (Exception ex)
            {
                blad(ex.Message);
            }
        }

        /// <summary>
        /// Returns true as soon as any property named dataIntegrity in any object has a value other
        /// than "true". Objects without that property count as intact.
        /// </summary>
        public static bool dokumentJestUszkodzony(List<Telnelix.Object> objects)
        {
            foreach (Telnelix.Object obiekt in objects)
            {
                foreach (Telnelix.Property w in obiekt.Properies)
                {
                    if (w.Name.Equals("dataIntegrity") && !"true".Equals(pobierzWartosc(w)))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Rebuilds a document's printout text from its objects. Daily reports and fiscalizations
        /// go to their own builders. Other documents join the Data of their PMContainerLine and
        /// PMContainerAdditional objects: graphics, QR and Code 128 lines become prefixed markers,
        /// the seller NIP is inserted into receipts and invoices, and the unique-number line
        /// becomes a centred PLF line. A damaged object replaces the whole result with the
        /// damaged-document message.
        /// </summary>
        public static string wydrukDokumentu(List<Telnelix.Object> objects, bool daneZVR, int numerPamieciChronionej, string NIP, string numerUnikatowy)
        {
            bool sprzedawca = false;

            // czy są jakiekolwiek uszkodzone dokumenty w ramach bloków str, to zawodzi cała postprocesja
            if (dokumentJestUszkodzony(objects))
            {
                return Lang.memViewerDokumentJestUszkodzony;
            }
            if (objects != null && objects.Count > 0)
            {
                if (objects[0].Name.Equals("PMDailyFiscalReport"))
                {
                    return raportDobowy(objects, daneZVR);
                }
                else if (objects[0].Name.Equals("PMFiscalization"))
                {
                    return raportFiskalizacji(objects, daneZVR);
                }
            }
            String drukoj = "";
            // Only documents starting with PMInvoiceBegin are treated as invoices, which changes
            // how and where the NIP is inserted.
            bool faktura = objects.Count > 0 && "PMInvoiceBegin".Equals(objects[0].Name);

            bool sprzedawcaDotychczas = false;
            bool NIPdodany = false;
            String lastText = "";
            foreach (Telnelix.Object obiekt in objects)
            {
                if (!obiekt.Name.Equals("PMContainerLine") && !obiekt.Name.Equals("PMContainerAdditional"))
                {
                    // pomijanie tych linii, które dotyczą wyłącznie wydruku na ekranie
                    continue;
                }

                String linia = "";
                String fieldid = "";
                String dataID = "";
                String txt = "";
                Telnelix.Property pdata = new Telnelix.Property(); // potrzebne lokalnie, żeby odczytać dane w ewentualnym kodzie QR

                foreach (Telnelix.Property w in obiekt.Properies)
                {
                    if (w.Name.Equals("Data"))
                    {
                        // Each line gets 'þ' replaced by '~' and a trailing newline. pdata keeps
                        // the Data property for the branches that need its raw bytes.
                        linia = pobierzWartosc(w).Replace('þ', '~') + "\n";
                        pdata = w;
                    }
                    else if (w.Name.Equals("FieldID"))
                    {
                        fieldid = pobierzWartosc(w);
                    }
                    else if (w.Name.Equals("DataID"))
                    {
                        dataID = pobierzWartosc(w);
                    }
                }
                // A graphics reference: the first two hex pairs give the graphic number, each
                // reduced by 30, so Data 33-35 gives 10*3 + 5 = 35. The line written is the prefix
                // followed by that number, the JPK and the memory number, comma separated.
                if ("GraphicsID".Equals(dataID) && linia.Length > 3)
                {
                    string[] waluty = linia.Split('-');
                    int wartosc = 10 * (int.Parse(waluty[0]) - 30) + (int.Parse(waluty[1]) - 30);
                    drukoj += GRAPHICS_HEADER + wartosc + "," + getJPKNumber(obiekt) + "," + numerPamieciChronionej + "\n";
                }
                // obsługa kodu QR
                else if("QrCode".Equals(dataID))
                {
                    // The raw QR data is rendered through prints.wydrukTekstu, and the resulting
                    // plain text follows QR_HEADER.
                    txt = enc.GetString(pdata.Value);
                    using (RichTextBox o = new RichTextBox())
                    {
                        Bitmap qr = null;
                        prints.wydrukTekstu(txt, o, false, ref qr);
                        txt = o.Text;
                    }
                    drukoj += QR_HEADER + txt;
                }
                // obsługa kodu 128c
                else if ("Barcode".Equals(dataID))
                {
                    // Code 128 data is rendered the same way as the QR case and written after
                    // C128_HEADER.
                    txt = enc.GetString(pdata.Value);
                    using (RichTextBox o = new RichTextBox())
                    {
                        Bitmap code128 = null;
                        prints.wydrukTekstu(txt, o, false, ref code128);
                        txt = o.Text;
                    }
                    drukoj += C128_HEADER + txt;
                }
                // druga metoda wykrycia, czy jest to QR kod - adres w PMContainerAdditional
                else if (obiekt.Name.Equals("PMContainerAdditional") && linia.StartsWith("https://"))
                {
                    drukoj += QR_HEADER + linia;
                    
                }
                else
                {
                    // wstawienie NIP-u

                    // obsługa sprzedawcy na fakturze
                    if (faktura && !sprzedawca)
                    {
                        // On invoices, the line 'Sprzedawca:' (any case) starts the seller block,
                        // and each following line is rendered to find where the NIP belongs. A
                        // rendered line starting with POCZTA: is written with the NIP after it,
                        // and the rest of the iteration, including the unique-number check, is
                        // skipped. Otherwise the NIP goes before the first line holding a run of
                        // tildes, unless the previous line held a NIP.
                        if ("sprzedawca:\n".Equals(linia.ToLower()))
                        {
                            sprzedawcaDotychczas = true;
                        }
                        if (sprzedawcaDotychczas)
                        {
                            txt = enc.GetString(pdata.Value);
                            using (RichTextBox o = new RichTextBox())
                            {
                                Bitmap code128 = null;
                                prints.wydrukTekstu(txt, o, false, ref code128);
                                txt = o.Text;
                            }
                            // An empty trim array means whitespace is trimmed.
                            if (txt.TrimStart(new char[0]).StartsWith("POCZTA:"))
                            {
                                sprzedawca = true;
                                drukoj += linia;
                                drukoj += getNIPText(NIP);
                                continue;
                            }
                            if (txt.Contains("~~~~~~~~~~~~~~") && !sprzedawca && !lastText.Contains("NIP"))
                            {
                                sprzedawca = true;
                                drukoj += getNIPText(NIP);
                            }
                        }
                    }
                    // On receipts, once a line holding a ten-digit NIP is seen, nothing more is
                    // inserted. Until then the NIP is inserted before every line containing 'nr
                    // dok'. NIP is a by-value parameter, so clearing it affects only the rest of
                    // this call.
                    if (!NIPdodany && !faktura)
                    {
                        NIPdodany = thisISNIPLine(linia);
                        if (NIPdodany)
                        {
                            // unieważnienie NIP-u sprzedawcy - nie wstawianie na spód paragonu
                            NIP = "";
                        }
                        if (!NIPdodany && checkNIP(linia))
                        {
                            drukoj += getNIPText(NIP);
                        }
                    }

                    // wstawienie PLF NR unikatowy
                    if (numerUnikatowy != "")
                    {
                        // The line containing the unique number is replaced by a centred copy,
                        // prefixed with PLF for receipts and invoices. Unique number ABC12345678
                        // becomes 'PLF ABC12345678' after 13 spaces.
                        if (linia.Contains(numerUnikatowy))
                        {
                            string plf = "";
                            if(objects[0].Name.Equals("PMRcptBegin") || objects[0].Name.Equals("PMInvoiceBegin"))
                            {
                                plf = "PLF ";
                            }
                            linia = centruj(plf + numerUnikatowy) + "\n";
                        }
                    }
                    // lastText is what the invoice seller check looks at on the next line.
                    lastText = linia;
                    drukoj += linia;
                }
            }
            return drukoj;
        }

        /// <summary>
        /// Returns the text of the JPKNumber property, or an empty string when the object has none.
        /// </summary>
        public static string getJPKNumber(Telnelix.Object obj)
        {
            foreach (Telnelix.Property p in obj.Properies)
            {
                if ("JPKNumber".Equals(p.Name))
                {
                    return pobierzWartosc(p);
                }
            }
            return "";
        }

        /// <summary>
        /// A line counts as a NIP line when it contains 'NIP' and exactly ten digits in all. 'NIP:
        /// 123-456-32-18' gives 1234563218 and passes, while a line with a date beside the number
        /// has too many digits.
        /// </summary>
        public static bool thisISNIPLine(string text)
        {
            if (!text.Contains("NIP"))
            {
                return false;
            }

            string numberOnly = Regex.Replace(text, "[^0-9]", "");
            
            return numberOnly.Length == 10;
        }

        public static bool checkNIP(string text)
        {
            return text.Contains(preNipLine);
        }

        /// <summary>
        /// Builds the centred 'NIP: ...' line with a newline. An empty NIP still produces the
        /// label.
        /// </summary>
        public static string getNIPText(string NIP)
        {
            return centruj("NIP: " + NIP) + "\n";
        }

        /// <summary>
        /// Scans documents from the first JPK up to, but not including, the last one, and only
        /// numbers below 100. It reads the NIP and unique number from fiscalization and
        /// memory-change documents. A later match overwrites an earlier one, and if none is found
        /// the passed values stay unchanged.
        /// </summary>
        public static void getNIP(Telnelix.MemSerivice service, ref string NIP, ref String uniqueNumber)
        {
            int pierwszyJPK = service.GetFirstJpkNumber();
            int ostatniJPK = service.GetLastJpkNumber();
            for (int numer = pierwszyJPK; numer < ostatniJPK && numer < 100; numer++)
            {
                List<Telnelix.Object> objects = service.GetJpkDocument(numer);
                if (objects.Count > 0)
                {
                    if (objects[0].Name.Equals("PMFiscalization"))
                    {
                        foreach (Telnelix.Property prop in objects[0].Properies)
                        {
                            if (prop.Name.Equals("Fiscalization.FiscalizationMain.NIP"))
                            {
                                NIP = pobierzWartosc(prop);
                            }
                            else if (prop.Name.Equals("Fiscalization.FiscalizationMain.UniqueNumber"))
                            {
                                uniqueNumber = pobierzWartosc(prop);
                            }
                        }
                    }
                    else if (objects[0].Name.Equals("PMProtectedMemoryChange"))
                    {
                        foreach (Telnelix.Property prop in objects[0].Properies)
                        {
                            if (prop.Name.Equals("DataProtectedMemoryChange.NIP"))
                            {
                                NIP = pobierzWartosc(prop);
                            }
                            else if (prop.Name.Equals("DataProtectedMemoryChange.UniqueNumber"))
                            {
                                uniqueNumber = pobierzWartosc(prop);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds a fiscalization report. It collects the PMFiscalization fields and the
        /// signature, and keeps header and non-printout container lines as a prefix. Then it adds
        /// 42-character lines for the NIP, document number, rates, register category,
        /// identification fields and signature. PrintoutNumber and ClerkNo are parsed as integers,
        /// so missing values throw.
        /// </summary>
        public static string raportFiskalizacji(List<Telnelix.Object> objects, bool daneZVR)
        {
            String obiektWstawiany = "";
            String wynik = "";
            String PrintoutNumber = "";
            String DataFiskalizacji = "";
            String TaxDesignations = "";
            String Stawki = "";
            String DevNo = "";
            String ClerkNo = "";
            String ClerkName = "";
            String UniqueNumber = "";
            String RegistrationNumber = "";
            String NIP = "";
            String ProtectedMemoryNumber = "";
            String RcptNumeration = "";
            String FactoryNumber = "";
            String TypeAndModel = "";
            String ProgramVersion = "";
            String HeadOfTaxOffice = "";
            String ServicemanName = "";
            String ServiceID = "";
            String CurrencyName = "";
            String CountersInFiscalization = "";
            String ServiceEnterprise = "";
            String RegisterCategory = "";
            String Podpis = "";
            String JPKNumber = "";
            bool headerAdres = false;
            bool headerNazwa = false;
            foreach (Telnelix.Object obiekt in objects)
            {
                if (obiekt.Name.Equals("PMFiscalization"))
                {
                    foreach (Telnelix.Property prop in obiekt.Properies)
                    {
                        String name = prop.Name;
                        switch(name)
                        {
                            case "Fiscalization.FiscalizationMain.PrintoutNumber":
                                PrintoutNumber = pobierzWartosc(prop);
                                break;
                            case "Fiscalization.FiscalizationMain.RcptNumeration":
                                RcptNumeration = pobierzWartosc(prop);
                                break;
                            case "Fiscalization.FiscalizationMain.ServicemanName":
                                ServicemanName = pobierzWartosc(prop);
                                break;
                            case "Fiscalization.FiscalizationMain.ProgramVersion":
                                ProgramVersion = pobierzWartosc(prop);
                                break;
                            case "Fiscalization.FiscalizationMain.ClerkName":
                                ClerkName = pobierzWartosc(prop);
                                break;
                            case "Fiscalization.FiscalizationMain.ServiceID":
                                ServiceID = pobierzWartosc(prop);
                                break;
                            case "Fiscalization.FiscalizationMain.UniqueNumber":
                                UniqueNumber = pobierzWartosc(prop);
                                break;
                            case "Fiscalization.FiscalizationMain.TypeAndModel":
                                TypeAndModel = pobierzWartosc(prop);
                                break;
                            case "Fiscalization.FiscalizationMain.CurrencyName":
                                CurrencyName = pobierzWartosc(prop);
                                break;
                            case "Fiscalization.FiscalizationMain.RegisterCategory":
                                RegisterCategory = pobierzWartosc(prop);
                                break;
                            case "Fiscalization.FiscalizationAux.ServiceEnterprise":
                                ServiceEnterprise = pobierzWartosc(prop);
                                break;
                            case "Fiscalization.FiscalizationMain.TaxDesignations":
                                TaxDesignations = pobierzWartosc(prop);
                                break;
                            case "Fiscalization.FiscalizationMain.HeadOfTaxOffice":
                                HeadOfTaxOffice = pobierzWartosc(prop);
                                break;
                            case "Fiscalization.FiscalizationMain.CountersInFiscalization":
                                CountersInFiscalization = pobierzWartosc(prop);
                                break;
                            case "Fiscalization.FiscalizationMain.ClerkNo":
                                ClerkNo = pobierzWartosc(prop);
                                break;
                            case "Fiscalization.FiscalizationMain.DevNo":
                                DevNo = pobierzWartosc(prop);
                                break;
                            case "Fiscalization.FiscalizationMain.dt":
                                DataFiskalizacji = pobierzWartosc(prop);
                                break;
                            case "Fiscalization.FiscalizationMain.RegistrationNumber":
                                RegistrationNumber = pobierzWartosc(prop);
                                break;
                            case "Fiscalization.FiscalizationMain.NIP":
                                NIP = pobierzWartosc(prop);
                                break;
                            case "Fiscalization.FiscalizationMain.TaxRates.m_taxLevelsTable":
                            case "Fiscalization.FiscalizationMain.TaxRates.taxLevelsTable":
                                Stawki = pobierzWartosc(prop);
                                break;
                            case "Fiscalization.FiscalizationMain.FactoryNumber":
                                FactoryNumber = pobierzWartosc(prop);
                                break;
                            case "Fiscalization.FiscalizationMain.ProtectedMemoryNumber":
                                ProtectedMemoryNumber = pobierzWartosc(prop);
                                break;
                            case "JPKNumber":
                                JPKNumber = pobierzWartosc(prop);
                                break;
                        }
                    }
                }
                else if (obiekt.Name.Equals("PMContainerLine") || obiekt.Name.Equals("PMContainerAdditional"))
                {
                    string linia = "";
                    string fieldid = "";
                    string dataid = "";
                    foreach (Telnelix.Property prop in obiekt.Properies)
                    {
                        String name = prop.Name;
                        switch (name)
                        {
                            case "Data":
                                linia = pobierzWartosc(prop);
                                break;
                            case "FieldID":
                                fieldid = pobierzWartosc(prop);
                                break;
                            case "DataID":
                                dataid = pobierzWartosc(prop);
                                if (dataid.Equals("GraphicsID"))
                                {
                                    // A graphics line becomes the marker with the graphic number,
                                    // JPKNumber and memory number. Those last two are filled only
                                    // if PMFiscalization came earlier in the list. The Data
                                    // property must come before DataID, since the split uses the
                                    // line as read so far.
                                    string[] waluty = linia.Split('-');
                                    int wartosc = 10 * (int.Parse(waluty[0]) - 30) + (int.Parse(waluty[1]) - 30);
                                    linia = GRAPHICS_HEADER + wartosc + "," + JPKNumber + "," + ProtectedMemoryNumber;
                                }
                                break;
                        }
                    }
                    // From the HeaderName line that follows a HeaderAddress line, every Header
                    // line is dropped. Lines whose FieldID is printout, in any case, are never
                    // copied.
                    if ("Header".Equals(fieldid) && "HeaderAddress".Equals(dataid))
                    {
                        headerAdres = true;
                    }
                    if (headerAdres && "Header".Equals(fieldid) && "HeaderName".Equals(dataid))
                    {
                        headerNazwa = true;
                    }
                    if (!(headerNazwa && "Header".Equals(fieldid)) && !("printout".Equals(fieldid.ToLower())))
                    {
                        wynik += linia + "\n";
                    }
                }
                else if (obiekt.Name.Equals("PMDocumentSignaturesV2"))
                {
                    foreach (Telnelix.Property prop in obiekt.Properies)
                    {
                        String name = prop.Name;
                        switch (name)
                        {
                            case "RsaSha256":
                                Podpis = pobierzWartosc(prop);
                                break;
                        }
                    }
                }
                else if (obiekt.Name.Equals("PMDocumentSignaturesV1"))
                {
                    foreach (Telnelix.Property prop in obiekt.Properies)
                    {
                        String name = prop.Name;
                        switch (name)
                        {
                            case "Signatures.RsaSha256":
                                Podpis = pobierzWartosc(prop);
                                break;
                        }
                    }
                }
            }

            // sprawdzenie, czy nie zwracać czystego txt
            if (daneZVR && wynik.Split('\n').Length >= 10)
            {
                // With daneZVR, container text of at least nine newline-ended lines is returned
                // unchanged, without the formatted part. Split counts one more piece than there
                // are such lines, hence the test against 10.
                return wynik;
            }

            String linie = "".PadLeft(szerokoscLinii, '~') + "\n";
            // An unparsable date shows as '?'. dd[1].Substring(0, 5) keeps only HH:mm.
            string[] dd = poprawDate(DataFiskalizacji);
            if (dd == null)
            {
                dd = new String[] { "?", "?" };
            }
            obiektWstawiany = wynik;

            obiektWstawiany += getNIPText(NIP);
            // The printout number is right-aligned as 'nr dok.' plus nine digits, so 1234 gives nr
            // dok.000001234.
            obiektWstawiany += justuj2("", $"nr dok.{int.Parse(PrintoutNumber):000000000}") + "\n";
            obiektWstawiany += "\u001b!!\u001b%%" + " RAPORT FISKALNY\n";
            obiektWstawiany += "\u001b!!\u001b%'" + " FISKALIZACJI\n";
            obiektWstawiany += justuj2("FISKALIZACJA", dd[0] + " " + dd[1].Substring(0, 5)) + "\n";

            obiektWstawiany += "STAWKI PTU:\n";
            // Rates are comma-separated, and index 0 is letter A. A rate starting with 32768 is
            // left out and one starting with 16384 prints as exempt. Others are hundredths, so
            // 2300 prints as PTU A with 23.00%.
            String[] stawki = Stawki.Split(',');
            for (int i = 0; i < stawki.Length; i++)
            {
                String stawka = stawki[i].Trim();
                if (stawka.StartsWith("32768"))
                {
                    continue; // spec. wartość o starcie 16 bitowego pola 
                }
                if (stawka.StartsWith("16384"))
                {
                    obiektWstawiany += $"{(char)(i + 65)}".PadLeft(14) + $"ZW.PTU".PadLeft(18) + "\n";
                    continue; // zwolnienie PTU
                }
                double val = double.Parse(stawka) / 100.0;
                obiektWstawiany += ("PTU " + (char)(i + 65)).PadLeft(14) + ($"{val:0.00}" + "%").PadLeft(18) + "\n";
            }
            obiektWstawiany += linie;

            // Categories are separated by '|'. When there is more than one, each printed category
            // gets a '* ' prefix, and unknown names print nothing.
            String[] rejestr = RegisterCategory.Split('|');
            String f = rejestr.Length > 1 ? "* " : "";
            obiektWstawiany += "KATEGORIA KASY:\n";
            foreach (string z in rejestr)
            {
                switch (z)
                {
                    case "NoSpecialFunctions":
                    case "GenericFunctions":
                        obiektWstawiany += f + "KASA OGÓLNA\n";
                        break;
                    case "Automatic":
                        obiektWstawiany += f + "KASA O ZASTOSOWANIU SPECJALNYM\nINSTALOWANA W URZĄDZENIU DO AUTOMATYCZNEJ\nSPRZEDAŻY TOWARÓW I USŁUG\n";
                        break;
                    default:
                        break;
                }
            }
            obiektWstawiany += linie;

            String ewid = "";
            // Only ClearAfterDailyRpt gets a text (DOBOWY). Any other numbering value leaves the
            // field empty.
            if (RcptNumeration == "ClearAfterDailyRpt")
            {
                ewid = "DOBOWY";
            }
            obiektWstawiany += justuj2("SPOSÓB NUMERACJI PARAGONÓW FISKALNYCH:", ewid) + "\n";
            obiektWstawiany += justuj2("NUMER EWIDENCYJNY:", RegistrationNumber) + "\n";
            obiektWstawiany += justuj2("NUMER FABRYCZNY:", FactoryNumber) + "\n";
            obiektWstawiany += justuj2("NR PAMIĘCI: ", ProtectedMemoryNumber) + "\n";
            obiektWstawiany += justuj2("NAZWA KASY:", TypeAndModel) + "\n";
            obiektWstawiany += justuj2("NAZWA I WERSJA PROGRAMU PRACY:", ProgramVersion) + "\n";
            obiektWstawiany += justuj2("WŁAŚCIWY NACZELNIK URZĘDU SKARBOWEGO:", HeadOfTaxOffice) + "\n";
            obiektWstawiany += justuj2("NIP PODMIOTU PROWADZĄCEGO SERWIS:", ServiceEnterprise) + "\n";
            obiektWstawiany += justuj2("IMIĘ I NAZWISKO SERWISANTA:", ServicemanName) + "\n";
            obiektWstawiany += justuj2("NUMER IDENTYFIKATORA SERWISANTA:", ServiceID) + "\n";
            obiektWstawiany += justuj2("WALUTA EWIDENCYJNA:", CurrencyName) + "\n";

            // The clerk number is shown as two digits plus a space, so 3 becomes '03 '. It is left
            // out entirely when the model name contains 'zeta' in any case.
            String u_num = String.Format("{0:00}", int.Parse(ClerkNo)) + " ";
            if (TypeAndModel.ToLower().Contains("zeta"))
            {
                u_num = "";
            }
            String txt = $"#{DevNo}/{u_num}{ClerkName}";
            obiektWstawiany += justuj2(txt, dd[0] + " " + dd[1].Substring(0, 5)) + "\n";
            // The signature hex loses its dashes and is cut to at most 40 characters. The limit is
            // taken from the length before the dashes are removed.
            obiektWstawiany += centruj(Podpis.Replace("-", "").Substring(0, Podpis.Length > 40 ? 40 : Podpis.Length)) + "\n";
            obiektWstawiany += centruj("PLF " + UniqueNumber) + "\n";
            return obiektWstawiany;
        }

        /// <summary>
        /// Rebuilds a daily fiscal report from the PMDailyFiscalReport fields, the signature object
        /// and the container lines, like raportFiskalizacji. It prints rates, net sales and tax per
        /// rate for receipts and, when invoices exist, for invoices, then totals, fee sections,
        /// events and counters. Amounts are stored in hundredths. The rate, net and tax lists are
        /// read in parallel by index, so each needs at least as many entries as the rate list.
        /// </summary>
        public static String raportDobowy(List<Telnelix.Object> objects, bool daneZVR)
        {
            String obiektWstawiany = "";
            String wynik = "";
            String PrintoutNumber = "";
            String DailyReportNo = "";
            String firstReceipt = "";
            String lastReceipt = "";
            String Stawki = "";
            String RcptTabNetto = "";
            String RcptTabTax = "";
            String RcptTotTax = "";
            String RcptTotSuma = "";
            String Currency = "";
            String DamageSituations = "";
            String ProgrammingLocal = "";
            String ProgrammingOnline = "";
            String ChangeNo = "";
            String ReceiptNo = "";
            String ReceiptCancelNo = "";
            String ReceiptCancelAmount = "";
            String DevNo = "";
            String ClerkNo = "";
            String ClerkName = "";
            String UniqueNumber = "";
            String CzasRaportu = "";
            String Podpis = "";
            String Skrot = "";
            String NIP = "";
            String NonFiscalDocumentsNo = "";
            // The invoice fields start as null so missing invoice data can be told apart from
            // zero. InvTotTax and InvTotSuma start as "0" so the totals add nothing when they are
            // absent.
            String InvTabNetto = null;
            String InvTabTax = null;
            String InvoiceNo = null;
            String InvoiceCancelNo = null;
            String InvoiceCancelAmount = "";
            String InvTotTax = "0";
            String InvTotSuma = "0";
            String NumberOfPM = "1";
            String PharmTabNetto = "";
            String PharmTabTax = "";
            String PharmTotTax = "";
            String PharmTotSuma = "0";
            String JPKNumber = "";

            bool headerAdres = false;
            bool headerNazwa = false;

            foreach (Telnelix.Object obiekt in objects)
            {
                if (obiekt.Name.Equals("PMDailyFiscalReport"))
                {
                    foreach (Telnelix.Property prop in obiekt.Properies)
                    {
                        String name = prop.Name;
                        switch (name)
                        {
                            case "PharmacyTotalizers.tabTax":
                                PharmTabTax = pobierzWartosc(prop);
                                break;
                            case "InvoicesTotalizers.tabTax":
                                InvTabTax = pobierzWartosc(prop);
                                break;
                            case "PharmacyTotalizers.TotTax":
                                PharmTotTax = pobierzWartosc(prop);
                                break;
                            case "InvoicesTotalizers.TotTax":
                                InvTotTax = pobierzWartosc(prop);
                                break;
                            case "OtherReportData.ClerkName":
                                ClerkName = pobierzWartosc(prop);
                                break;
                            case "OtherReportData.ReceiptNo":
                                ReceiptNo = pobierzWartosc(prop);
                                break;
                            case "OtherReportData.InvoiceNo":
                                InvoiceNo = pobierzWartosc(prop);
                                break;
                            case "PharmacyTotalizers.tabNetto":
                                PharmTabNetto = pobierzWartosc(prop);
                                break;
                            case "InvoicesTotalizers.tabNetto":
                                InvTabNetto = pobierzWartosc(prop);
                                break;
                            case "OtherReportData.lastReceipt":
                                lastReceipt = pobierzWartosc(prop);
                                break;
                            case "PharmacyTotalizers.TotSuma":
                                PharmTotSuma = pobierzWartosc(prop);
                                break;
                            case "InvoicesTotalizers.TotSuma":
                                InvTotSuma = pobierzWartosc(prop);
                                break;
                            case "OtherReportData.NumberOfPM":
                                NumberOfPM = pobierzWartosc(prop);
                                break;
                            case "RcptTotalizers.tabTax":
                                RcptTabTax = pobierzWartosc(prop);
                                break;
                            case "RcptTotalizers.TotTax":
                                RcptTotTax = pobierzWartosc(prop);
                                break;
                            case "OtherReportData.DevNo":
                                DevNo = pobierzWartosc(prop);
                                break;
                            case "RcptTotalizers.tabNetto":
                                RcptTabNetto = pobierzWartosc(prop);
                                break;
                            case "OtherReportData.ClerkNo":
                                ClerkNo = pobierzWartosc(prop);
                                break;
                            case "OtherReportData.UniqueNumber":
                                UniqueNumber = pobierzWartosc(prop);
                                break;
                            case "OtherReportData.firstReceipt":
                                firstReceipt = pobierzWartosc(prop);
                                break;
                            case "OtherReportData.ReceiptCancelAmount":
                                ReceiptCancelAmount = pobierzWartosc(prop);
                                break;
                            case "OtherReportData.InvoiceCancelAmount":
                                InvoiceCancelAmount = pobierzWartosc(prop);
                                break;
                            case "OtherReportData.ReceiptCancelNo":
                                ReceiptCancelNo = pobierzWartosc(prop);
                                break;
                            case "OtherReportData.InvoiceCancelNo":
                                InvoiceCancelNo = pobierzWartosc(prop);
                                break;
                            case "OtherReportData.ChangeNo":
                                ChangeNo = pobierzWartosc(prop);
                                break;
                            case "OtherReportData.Currency":
                                Currency = pobierzWartosc(prop);
                                break;
                            case "OtherReportData.DamageSituations":
                                DamageSituations = pobierzWartosc(prop);
                                break;
                            case "OtherReportData.ProgrammingLocal":
                                ProgrammingLocal = pobierzWartosc(prop);
                                break;
                            case "RcptTotalizers.TotSuma":
                                RcptTotSuma = pobierzWartosc(prop);
                                break;
                            case "OtherReportData.PrintoutNumber":
                                PrintoutNumber = pobierzWartosc(prop);
                                break;
                            case "OtherReportData.CurrentTaxRates.m_taxLevelsTable":
                            case "OtherReportData.CurrentTaxRates.taxLevelsTable":
                                Stawki = pobierzWartosc(prop);
                                break;
                            case "OtherReportData.ProgrammingOnline":
                                ProgrammingOnline = pobierzWartosc(prop);
                                break;
                            case "OtherReportData.DailyReportNo":
                                DailyReportNo = pobierzWartosc(prop);
                                break;
                            case "OtherReportData.NIP":
                                NIP = pobierzWartosc(prop);
                                break;
                            case "ObjectDateTime":
                                CzasRaportu = pobierzWartosc(prop).Replace(".000", "");
                                break;
                            case "OtherReportData.NonFiscalDocumentsNo":
                                NonFiscalDocumentsNo = pobierzWartosc(prop);
                                break;
                            case "JPKNumber":
                                JPKNumber = pobierzWartosc(prop);
                                break;
                        }
                    }
                }
                else if (obiekt.Name.Equals("PMDocumentSignaturesV2"))
                {
                    foreach (Telnelix.Property prop in obiekt.Properies)
                    {
                        String name = prop.Name;
                        switch (name)
                        {
                            case "RsaSha256":
                                Podpis = pobierzWartosc(prop);
                                break;
                            case "Sha256":
                                Skrot = pobierzWartosc(prop);
                                break;
                        }
                    }
                }
                else if (obiekt.Name.Equals("PMDocumentSignaturesV1"))
                {
                    foreach (Telnelix.Property prop in obiekt.Properies)
                    {
                        String name = prop.Name;
                        switch (name)
                        {
                            case "Signatures.RsaSha256":
                                Podpis = pobierzWartosc(prop);
                                break;
                            case "Signatures.Sha256":
                                Skrot = pobierzWartosc(prop);
                                break;
                        }
                    }
                }
                else if (obiekt.Name.Equals("PMContainerLine") || obiekt.Name.Equals("PMContainerAdditional"))
                {
                    string linia = "";
                    string fieldid = "";
                    string dataid = "";
                    foreach (Telnelix.Property prop in obiekt.Properies)
                    {
                        String name = prop.Name;
                        switch (name)
                        {
                            case "Data":
                                linia = pobierzWartosc(prop);
                                break;
                            case "FieldID":
                                fieldid = pobierzWartosc(prop);
                                break;
                            case "DataID":
                                dataid = pobierzWartosc(prop);
                                if (dataid.Equals("GraphicsID"))
                                {
                                    string[] waluty = linia.Split('-');
                                    int wartosc = 10 * (int.Parse(waluty[0]) - 30) + (int.Parse(waluty[1]) - 30);
                                    // Graphics lines here use NumberOfPM as the memory number. It
                                    // is 1 unless the report object, read earlier, sets it.
                                    linia = GRAPHICS_HEADER + wartosc + "," + JPKNumber + "," + NumberOfPM;
                                }
                                break;
                        }
                    }
                    if ("Header".Equals(fieldid) && "HeaderAddress".Equals(dataid))
                    {
                        headerAdres = true;
                    }
                    if (headerAdres && "Header".Equals(fieldid) && "HeaderName".Equals(dataid))
                    {
                        headerNazwa = true;
                    }
                    if (!(headerNazwa && "Header".Equals(fieldid)))
                    {
                        if (!"printout".Equals(fieldid.ToLower()))
                        {
                            wynik += linia + "\n";
                        }
                    }
                }
            }

            if (daneZVR && wynik.Split('\n').Length >= 10)
            {
                return wynik;
            }


            // Invoice sections appear when the invoice count or the cancelled-invoice count is
            // nonzero. Fee sections appear when the pharmacy total is nonzero.
            bool faktury = (InvoiceNo != null && int.Parse(InvoiceNo) != 0) || (InvoiceCancelNo != null && int.Parse(InvoiceCancelNo) != 0);
            bool oplaty = int.Parse(PharmTotSuma) != 0;

            String linie = "".PadLeft(szerokoscLinii, '~') + "\n";
            string[] dd = poprawDate(CzasRaportu);
            if (dd == null)
            {
                dd = new String[] { "?", "?" };
            }
            obiektWstawiany = wynik;

            obiektWstawiany += getNIPText(NIP);
            obiektWstawiany += justuj2("", $"nr dok.{int.Parse(PrintoutNumber):000000000}") + "\n";
            obiektWstawiany += "\u001b!!\u001b%!" + " RAPORT FISKALNY DOBOWY\n";
            obiektWstawiany += justuj2(dd[0], $"nr rap.{int.Parse(DailyReportNo):0000}") + "\n";
            string[] dataTemp;
            // A missing or unparsable first or last receipt time prints 'brak' instead of a date.
            dataTemp = poprawDate(firstReceipt);
            if (dataTemp != null)
            {
                obiektWstawiany += justuj2("Rozpoczęcie sprzedaży:", dataTemp[0] + " " + dataTemp[1].Substring(0, 5)) + "\n";
            }
            else
            {
                obiektWstawiany += "Rozpoczęcie sprzedaży:  brak\n";
            }
            dataTemp = poprawDate(lastReceipt);
            if (dataTemp != null)
            {
                obiektWstawiany += justuj2("Zakończenie sprzedaży:", dataTemp[0] + " " + dataTemp[1].Substring(0, 5)) + "\n";
            }
            else
            {
                obiektWstawiany += "Zakończenie sprzedaży:  brak\n";
            }
            

            obiektWstawiany += linie;
            String[] stawki = Stawki.Split(',');
            for (int i = 0; i < stawki.Length; i++)
            {
                String stawka = stawki[i].Trim();
                if (stawka.StartsWith("32768"))
                {
                    continue; // spec. wartość o starcie 16 bitowego pola
                }
                if (stawka.StartsWith("16384"))
                {
                    obiektWstawiany += $"{(char)(i + 65)}".PadLeft(14) + $"ZW.PTU".PadLeft(18) + "\n";
                    continue; // zwolnienie PTU
                }
                double val = double.Parse(stawka) / 100.0;
                obiektWstawiany += ("PTU " + (char)(i + 65)).PadLeft(14) + ($"{val:0.00}" + "%").PadLeft(18) + "\n";
            }
            obiektWstawiany += linie;
            // Net sales per rate: 12345 in hundredths prints as 123.45 next to the rate letter.
            // Exempt rates get the zwol. label, and skipped rates print nothing.
            String[] deklaracja = RcptTabNetto.Split(',');
            for (int i = 0; i < stawki.Length; i++)
            {
                // deklaracja is indexed by the rate index, so an entry is parsed even for rates
                // that are skipped just after.
                double val = double.Parse(deklaracja[i].Trim()) / 100.0;
                string stawka = stawki[i].Trim();
                if (stawka.StartsWith("32768"))
                {
                    continue; // spec. wartość o starcie 16 bitowego pola
                }
                if (stawka.StartsWith("16384"))
                {
                    obiektWstawiany += justuj2("Sprzed. zwol.PTU " + (char)(i + 65), $"{val:0.00}") + "\n";
                    continue; // zwolnienie PTU
                }
                obiektWstawiany += justuj2("Sprzed. opod.PTU " + (char)(i + 65), $"{val:0.00}") + "\n";
            }
            // Invoice net lines carry the FV suffix, as in 'Sprzed. opod.PTU AFV'.
            if (faktury && InvTabNetto != null)
            {
                deklaracja = InvTabNetto.Split(',');
                for (int i = 0; i < stawki.Length; i++)
                {
                    double val = double.Parse(deklaracja[i].Trim()) / 100.0;
                    string stawka = stawki[i].Trim();
                    if (stawka.StartsWith("32768"))
                    {
                        continue; // spec. wartość o starcie 16 bitowego pola
                    }
                    if (stawka.StartsWith("16384"))
                    {
                        obiektWstawiany += justuj2("Sprzed. zwol.PTU " + (char)(i + 65) + "FV", $"{val:0.00}") + "\n";
                        continue; // zwolnienie PTU
                    }
                    obiektWstawiany += justuj2("Sprzed. opod.PTU " + (char)(i + 65) + "FV", $"{val:0.00}") + "\n";
                }
            }
            // Tax lines skip exempt rates and rates whose text parses to 0, since those have no
            // tax to show.
            deklaracja = RcptTabTax.Split(',');
            for (int i = 0; i < stawki.Length; i++)
            {
                double val = double.Parse(deklaracja[i].Trim()) / 100.0;
                string stawka = stawki[i].Trim();
                if (stawka.StartsWith("32768"))
                {
                    continue; // spec. wartość o starcie 16 bitowego pola
                }
                if (stawka.StartsWith("16384"))
                {
                    continue; // kwota PTU dla zwolnionego jest pomijana
                }

                if (int.Parse(stawka) == 0)
                {
                    continue;
                }
                obiektWstawiany += justuj2("Kwota PTU " + (char)(i + 65), $"{val:0.00}") + "\n";
            }
            if (faktury && InvTabTax != null)
            {
                deklaracja = InvTabTax.Split(',');
                for (int i = 0; i < stawki.Length; i++)
                {
                    double val = double.Parse(deklaracja[i].Trim()) / 100.0;
                    string stawka = stawki[i].Trim();
                    if (stawka.StartsWith("32768"))
                    {
                        continue; // spec. wartość o starcie 16 bitowego pola
                    }
                    if (stawka.StartsWith("16384"))
                    {
                        continue; // kwota PTU dla zwolnionego jest pomijana
                    }

                    if (int.Parse(stawka) == 0)
                    {
                        continue;
                    }
                    obiektWstawiany += justuj2("Kwota PTU " + (char)(i + 65) + "FV", $"{val:0.00}") + "\n";
                }
            }
            // The totals add receipts and invoices: receipt tax 2300 plus invoice tax 1000 prints
            // as 33.00.
            obiektWstawiany += justuj2("Łączna kwota PTU", $"{(double.Parse(RcptTotTax) / 100.0 + double.Parse(InvTotTax) / 100.0):0.00}") + "\n";
            obiektWstawiany += justuj2("Łączna należność", $"{(double.Parse(RcptTotSuma) / 100.0 + double.Parse(InvTotSuma) / 100.0):0.00}") + "\n";

            if (oplaty)
            {
                deklaracja = PharmTabNetto.Split(',');
                for (int i = 0; i < stawki.Length; i++)
                {
                    double val = double.Parse(deklaracja[i].Trim()) / 100.0;
                    string stawka = stawki[i].Trim();
                    if (stawka.StartsWith("32768"))
                    {
                        continue; // spec. wartość o starcie 16 bitowego pola
                    }
                    if (stawka.StartsWith("16384"))
                    {
                        obiektWstawiany += justuj2("Opłata zwol.PTU " + (char)(i + 65), $"{val:0.00}") + "\n";
                        continue; // zwolnienie PTU
                    }
                    obiektWstawiany += justuj2("Opłata opod.PTU " + (char)(i + 65), $"{val:0.00}") + "\n";
                }
                deklaracja = PharmTabTax.Split(',');
                for (int i = 0; i < stawki.Length; i++)
                {
                    double val = double.Parse(deklaracja[i].Trim()) / 100.0;
                    string stawka = stawki[i].Trim();
                    if (stawka.StartsWith("32768"))
                    {
                        continue; // spec. wartość o starcie 16 bitowego pola
                    }
                    if (stawka.StartsWith("16384"))
                    {
                        continue; // kwota PTU dla zwolnionego jest pomijana
                    }

                    if (int.Parse(stawka) == 0)
                    {
                        continue;
                    }
                    obiektWstawiany += justuj2("Opłata - kwota PTU " + (char)(i + 65), $"{val:0.00}") + "\n";
                }
                obiektWstawiany += justuj2("Łączna kwota PTU z opłat", $"{(double.Parse(PharmTotTax) / 100.0):0.00}") + "\n";
                obiektWstawiany += justuj2("Łączna należność z opłat", $"{(double.Parse(PharmTotSuma) / 100.0):0.00}") + "\n";
            }

            obiektWstawiany += justuj2("Waluta ewidencyjna", Currency) + "\n";
            obiektWstawiany += linie;
            obiektWstawiany += centruj("ZDARZENIA") + "\n";
            // Event counters are printed as stored.
            obiektWstawiany += justuj2("SYTUACJE AWARYJNE", DamageSituations) + "\n";
            obiektWstawiany += "PROGRAMOWANIE\n";
            obiektWstawiany += "L - wykonywane przez użytkownika lub\n";
            obiektWstawiany += justuj2("serwis", ProgrammingLocal) + "\n";
            obiektWstawiany += "O - online zgodnie z protokołem\n";
            obiektWstawiany += justuj2("komunikacyjnym", ProgrammingOnline) + "\n";
            obiektWstawiany += linie;
            obiektWstawiany += justuj2("ZMIANY W BAZIE", ChangeNo) + "\n";
            obiektWstawiany += linie;
            obiektWstawiany += justuj2("PARAGONY", ReceiptNo) + "\n";

            // ReceiptCancelNo must be numeric. The cancelled count and amount are printed only
            // when it is not zero.
            if (int.Parse(ReceiptCancelNo) != 0)
            {
                obiektWstawiany += justuj2("PARAGONY ANULOWANE", ReceiptCancelNo) + "\n";
                obiektWstawiany += justuj2("", $"{(double.Parse(ReceiptCancelAmount) / 100.0):0.00}") + "\n";
            }
            if (faktury && InvoiceNo != null)
            {
                obiektWstawiany += justuj2("FAKTURY", InvoiceNo) + "\n";
                if (InvoiceCancelNo != null && int.Parse(InvoiceCancelNo) != 0)
                {
                    obiektWstawiany += justuj2("FAKTURY ANULOWANE", InvoiceCancelNo) + "\n";
                    obiektWstawiany += justuj2("", $"{(double.Parse(InvoiceCancelAmount) / 100.0):0.00}") + "\n";
                }

            }
            obiektWstawiany += justuj2("DOKUMENTY NIEFISKALNE", NonFiscalDocumentsNo) + "\n";
            string[] date = poprawDate(CzasRaportu);
            if (date == null)
            {
                date = new String[] { "?", "?" };
            }
            // Here ClerkNo is always formatted with two digits, whatever the model.
            obiektWstawiany += justuj2($"#{DevNo}/{int.Parse(ClerkNo):00} {ClerkName}", date[0] + " " + date[1].Substring(0, 5)) + "\n";
            obiektWstawiany += centruj(Podpis.Replace("-", "").Substring(0, Podpis.Length > 40 ? 40 : Podpis.Length)) + "\n";
            obiektWstawiany += centruj("PLF " + UniqueNumber) + "\n";
            
            return obiektWstawiany;
        }

        /// <summary>
        /// Left-aligns s1 and right-aligns s2 on a 42-character line: ("PARAGONY", "12") gives
        /// PARAGONY, 32 spaces, then 12. If s1 is too long to share the line, s1 goes on its own
        /// line and s2 is right-aligned on the next. If s2 alone is over 42 characters, the two are
        /// joined with one space.
        /// </summary>
        public static string justuj2(String s1, String s2)
        {
            if (s2.Length > szerokoscLinii)
            {
                return s1 + " " + s2;
            }
            String res = s1.PadRight(szerokoscLinii - s2.Length) + s2;
            if (res.Length > szerokoscLinii)
            {
                res = s1 + "\n" + justuj2("", s2);
            }
            return res;
        }

        /// <summary>
        /// Adds (42 - length) / 2 spaces in front, rounding down, and nothing on the right. Text
        /// longer than 42 characters is returned unchanged.
        /// </summary>
        public static String centruj(String s)
        {
            int d = szerokoscLinii - s.Length;
            if (d < 0)
            {
                return s;
            }
            return "".PadLeft(d / 2) + s;
        }

        /// <summary>
        /// Cuts the value to 19 characters and parses it as yyyy-MM-ddTHH:mm:ss, returning the date
        /// as day.month.year and the time: 2019-03-05T07:08:09.000 gives 05.03.2019 and 07:08:09.
        /// Null input or any other format returns null.
        /// </summary>
        public static String[] poprawDate(String dataCzas)
        {
            try
            {
                if (dataCzas.Length > "yyyy-MM-ddTHH:mm:ss".Length)
                {
                    dataCzas = dataCzas.Substring(0, "yyyy-MM-ddTHH:mm:ss".Length);
                }
                DateTime data = DateTime.ParseExact(dataCzas, "yyyy-MM-ddTHH:mm:ss", null);
                String[] result = new String[2];
                result[0] = $"{data.Day:00}.{data.Month:00}.{data.Year:0000}";
                result[1] = $"{data.Hour:00}:{data.Minute:00}:{data.Second:00}";
                return result;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Text properties are decoded as UTF-8. Binary ones become upper-case hex pairs joined by
        /// '-', so bytes 10, 27, 255 give 0A-1B-FF, and several callers split that form on '-'.
        /// </summary>
        public static string pobierzWartosc(Telnelix.Property property)
        {
            if (property.ValueIsBinary == false)
            {
                return System.Text.Encoding.UTF8.GetString(property.Value);
            }
            else
            {
                return System.BitConverter.ToString(property.Value);
            }
        }

        /// <summary>
        /// Handles both spinners. In fiscal mode it refilters only when the 'all data' box is
        /// checked. After refiltering it raises the upper spinner's minimum to the lower value; if
        /// the upper value was below it, NumericUpDown moves it up, which fires this handler again
        /// and filters once more.
        /// </summary>
        private void jpkOD_ValueChanged(object sender, EventArgs e)
        {
            if (wczytujeDane)
            {
                return;
            }
            if (toJestPamiecFiskalna)
            {
                if (!cWszystkieDane.Checked)
                {
                    return;
                }
            }
            ustawDane();
            jpkDo.Minimum = jpkOD.Value;
        }

        /// <summary>
        /// Sets the protected-mode column widths to 40, 30, 10, 10 and 10 percent of the grid
        /// width, but only when rows are present.
        /// </summary>
        private void memoryViewer_Shown(object sender, EventArgs e)
        {
            if (!toJestPamiecFiskalna)
            {
                if (dgvListaGlowna.RowCount > 0)
                {
                    dgvListaGlowna.Columns["Klasa"].Width = (int)(dgvListaGlowna.Width * 0.4);
                    dgvListaGlowna.Columns["Czas"].Width = (int)(dgvListaGlowna.Width * 0.3);
                    dgvListaGlowna.Columns["RD"].Width = (int)(dgvListaGlowna.Width * 0.1);
                    dgvListaGlowna.Columns["JPK"].Width = (int)(dgvListaGlowna.Width * 0.1);
                    dgvListaGlowna.Columns["Wydruk"].Width = (int)(dgvListaGlowna.Width * 0.1);
                }
            }
        }

        /// <summary>
        /// Wired to all three radio buttons, so one switch runs it twice: once for the button
        /// losing the check and once for the one gaining it. Bounds and values are set with
        /// wczytujeDane true to silence the spinner handler, then one ustawDane pass runs. Printout
        /// mode uses printout numbers as bounds and enables the name and VAT filters; JPK mode
        /// restores the JPK bounds; date mode leaves the spinners as they are.
        /// </summary>
        private void rWydruk_CheckedChanged(object sender, EventArgs e)
        {
            wczytujeDane = true;
            dWyborDatyOd.Enabled = dWyborDatyDo.Enabled = lOD1.Enabled = lDo1.Enabled = rData.Checked;
            lOd.Enabled = jpkOD.Enabled = !rData.Checked;
            lOd.Enabled = lDo.Enabled = jpkOD.Enabled = !rData.Checked;
            labelNazwaTowaru.Enabled = tNazwa.Enabled = cStawka.Enabled = wStawka.Enabled = false;
            if (rWydruk.Checked)
            {
                jpkOD.Minimum = jpkDo.Minimum = pierwszyWydruk;
                jpkOD.Maximum = jpkDo.Maximum = ostatniWydruk;
                jpkOD.Value = pierwszyWydruk;
                jpkDo.Value = ostatniWydruk;
                labelNazwaTowaru.Enabled = tNazwa.Enabled = cStawka.Enabled = wStawka.Enabled = true;
            }
            else if (rJPK.Checked)
            {
                jpkOD.Minimum = jpkDo.Minimum = pierwszyJPK;
                jpkOD.Maximum = jpkDo.Maximum = ostatniJPK;
                jpkOD.Value = pierwszyJPK;
                jpkDo.Value = ostatniJPK;
            }

            wczytujeDane = false;
            ustawDane();
        }

        private void cStawka_CheckedChanged(object sender, EventArgs e)
        {
            ustawDane();
        }

        /// <summary>
        /// Changing the rate refilters only while the rate filter is on.
        /// </summary>
        private void wStawka_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cStawka.Checked)
            {
                ustawDane();
            }
        }

        /// <summary>
        /// Sets the selection to the first rate (A) each time the box lays itself out.
        /// </summary>
        private void wStawka_Layout(object sender, LayoutEventArgs e)
        {
            wStawka.SelectedItem = wStawka.Items[0];
        }

        /// <summary>
        /// Every edit in the name box refilters the list.
        /// </summary>
        private void tNazwa_TextChanged(object sender, EventArgs e)
        {
            ustawDane();
        }

        /// <summary>
        /// Turns one receipt-buffer object into a tab-separated export line for format numerMetody
        /// 0 to 6. It returns null when the class is not handled or when that format has no line
        /// for it. Each branch stores values under letter keys in polaWyjsciowe, then lists chosen
        /// keys in a fixed order or, for format 6, writes every key with its letter. A key the
        /// object lacks makes the fixed-order lookups throw, and a repeated property makes Add
        /// throw.
        /// </summary>
        public static string pozycjaBuforaParagonowego(Telnelix.Object obiekt, int numerMetody)
        {
            SortedDictionary<char, String> polaWyjsciowe = new SortedDictionary<char, string>();
            
            // Stores a property's text under a key. Every branch goes through here, so each key
            // can be set only once per object.
            void wstawPole(char kod, Telnelix.Property wlasciwosc)
            {
                wstawPoleTxt(kod, pobierzWartosc(wlasciwosc));
            }

            void wstawPoleTxt(char kod, string txt)
            {
                polaWyjsciowe.Add(kod, txt);
            }

            // Format 6 output: every stored field as its letter plus value, in key order, tab
            // separated, with '$' in front of the A field. Keys sort by character code, so
            // upper-case letters come before a to e. Fields A=29, B=3, D=123 give $A29, B3 and
            // D123 joined by tabs.
            String polaZParametrami()
            {
                String[] o = new String[polaWyjsciowe.Count];
                int i = 0;
                foreach (char c in polaWyjsciowe.Keys)
                {
                    o[i++] = c + polaWyjsciowe[c];
                    if (c.Equals('A'))
                    {
                        o[i - 1] = "$" + o[i - 1];
                    }
                }
                return string.Join("\t", o);
            }

            // Drops a trailing .000 and parses yyyy-MM-ddTH:mm:ss. Formats 5 and 6 give yyMMdd and
            // HHmmss, so 2018-06-13T12:53:07 gives 180613 and 125307; lower formats give 18.06.13
            // and 12:53. It returns null on any parse error, and the callers index the result
            // directly.
            String[] poprawDateBuf(String dataCzas)
            {
                try
                {
                    if(dataCzas.EndsWith(".000"))
                    {
                        dataCzas = dataCzas.Substring(0, dataCzas.Length - 4);
                    }
                    DateTime data = DateTime.ParseExact(dataCzas, "yyyy-MM-ddTH:mm:ss", null);
                    String[] result = new String[2];
                    if (numerMetody >= 5)
                    {
                        result[0] = $"{data.Year % 100:00}{data.Month:00}{data.Day:00}";
                        result[1] = $"{data.Hour:00}{data.Minute:00}{data.Second:00}";
                    }
                    else
                    {
                        result[0] = $"{data.Year % 100:00}.{data.Month:00}.{data.Day:00}";
                        result[1] = $"{data.Hour:00}:{data.Minute:00}";
                    }
                    return result;
                }
                catch
                {
                    return null;
                }
            }

            switch (obiekt.Name)
            {
                // Buyer NIP record, type 29: B is the report number, C the receipt number, D the
                // NIP and E the printout number. Formats 0 to 5 share one layout.
                case "PMBufferRcptBuyersNIP":
                {
                    // $29 numeru paragonu, numeru z punktu widzenia systemu POS, numeru na wydruku, wartość NIP, bez znaków i podział na linie
                    wstawPoleTxt('A', "29");
                    foreach (Telnelix.Property prop in obiekt.Properies)
                    {
                        String name = prop.Name;
                        switch (name)
                        {
                            case "reportNo": wstawPole('B', prop); break;
                            case "BuyersNIPnumber": wstawPole('D', prop); break;
                            case "rcptPrintoutNo": wstawPole('E', prop); break;
                            case "receiptNo": wstawPole('C', prop); break;
                        }
                    }
                        
                    switch (numerMetody)
                    {
                        case 0:
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                        case 5:
                        {
                            // defaultowa: $29 rdpmnr rcptIDnr bnip nrwydruku
                            return string.Join("\t", new string[] { "$" + polaWyjsciowe['A'], polaWyjsciowe['B'], polaWyjsciowe['C'], polaWyjsciowe['D'], polaWyjsciowe['E'] });
                        }
                        case 6:
                        {
                            return polaZParametrami();
                        }
                    }
                }
                break;

                case "PMBufferRcptPositionV1":
                case "PMBufferRcptPositionV2":
                {
                    // $1 rdpmnr rcptIDnr number_of_rcptpos pluname barcode quantity price vatnr ...
                    bool pAdvance = false;
                    bool pStorno = false;
                    bool pCanceled = false;
                    bool pKartaRabat = false;
                    bool pManual = false;
                    bool pAutomatyczny = false;
                    bool pAutomatycznyWszystkie = false;
                    bool pGrupa = false;
                    bool pPosycja = false;
                    bool pKartaNarzut = false;
                    bool pManualNarzut = false;
                    bool v2 = false;
                    String precyzjaIlosci = "";
                    foreach (Telnelix.Property prop in obiekt.Properies)
                    {
                        String name = prop.Name;
                        switch (name)
                        {
                            case "reportNo": wstawPole('B', prop); break;
                            case "receiptNo": wstawPole('C', prop); break;
                            case "m_PositionInReceipt": wstawPole('D', prop); break;
                            case "m_ReturnMarker":
                                v2 = "true".Equals(pobierzWartosc(prop));
                                wstawPoleTxt('E', v2 ? "1" : "0");
                                break;
                            case "m_pluNo":
                            {
                                // PLU 7 becomes 0007; longer numbers are kept whole.
                                String pluNo = pobierzWartosc(prop).PadLeft(4, '0');
                                wstawPoleTxt('F', pluNo);
                                break;
                            }
                            case "m_QuantityValue": wstawPole('G', prop); break;
                            case "m_PosFinalValue":
                            {
                                String cena = pobierzWartosc(prop);
                                // Format 5 writes amounts with two decimals and a comma, so 1234
                                // hundredths gives 12,34. Other formats keep the stored integer.
                                if (numerMetody == 5)
                                {
                                    double cena2 = double.Parse(cena) / 100.0;
                                    cena = $"{cena2:0.00}".Replace('.', ',');
                                }
                                wstawPoleTxt('H', cena);
                                break;
                            }
                            case "m_PositionDateTime":
                            {
                                String[] timestampy = poprawDateBuf(pobierzWartosc(prop));
                                wstawPoleTxt('I', timestampy[0]);
                                wstawPoleTxt('J', timestampy[1]);
                                break;
                            }
                            case "m_VATNo": wstawPole('K', prop); break;

                            case "ClerkNo":
                            {
                                String clerkick = pobierzWartosc(prop);
                                wstawPoleTxt('L', clerkick.PadLeft(2, '0'));
                                break;
                            }
                            case "m_PosBeforeRcptDiscValue":
                            {
                                String pobd = pobierzWartosc(prop);
                                if (numerMetody == 5)
                                {
                                    double cena2 = double.Parse(pobd) / 100.0;
                                    pobd = $"{cena2:0.00}".Replace('.', ',');
                                }
                                wstawPoleTxt('M', pobd);
                                break;
                            }
                            case "m_PosBeforePosDiscValue":
                            {
                                String pbpd = pobierzWartosc(prop);
                                if (numerMetody == 5)
                                {
                                    double cena2 = double.Parse(pbpd) / 100.0;
                                    pbpd = $"{cena2:0.00}".Replace('.', ',');
                                }
                                wstawPoleTxt('N', pbpd);
                                break;
                            }
                            case "m_Salesman":
                            {
                                String salesman = pobierzWartosc(prop).PadLeft(2, '0');
                                wstawPoleTxt('O', salesman);
                                break;
                            }
                            case "m_Barcode": wstawPole('P', prop); break;
                            case "m_IsAdvance": pAdvance = "true".Equals(pobierzWartosc(prop)); break;
                            case "m_IsStorno": pStorno = "true".Equals(pobierzWartosc(prop)); break;
                            case "m_IsCanceled": pCanceled = "true".Equals(pobierzWartosc(prop)); break;
                            case "m_DiscSurcCard": pKartaRabat = "true".Equals(pobierzWartosc(prop)); break;
                            case "m_DiscSurcManual": pManual = "true".Equals(pobierzWartosc(prop)); break;
                            case "m_AutomaticPromotion": pAutomatyczny = "true".Equals(pobierzWartosc(prop)); break;
                            case "m_AutomaticAll": pAutomatycznyWszystkie = "true".Equals(pobierzWartosc(prop)); break;
                            case "m_AutomaticGroup": pGrupa = "true".Equals(pobierzWartosc(prop)); break;
                            case "m_AutomaticPosition": pPosycja = "true".Equals(pobierzWartosc(prop)); break;
                            case "m_SurchargePosition": pKartaNarzut = "true".Equals(pobierzWartosc(prop)); break;
                            case "m_DiscountPosition": pManualNarzut = "true".Equals(pobierzWartosc(prop)); break;
                            case "rcptPrintoutNo": wstawPole('R', prop); break;
                            case "m_QuantityPrecision": precyzjaIlosci = pobierzWartosc(prop); break;
                        }
                    }
                    // A quantity precision above 0 puts a decimal point that many digits from the
                    // right, padding with zeros first. 1500 with precision 3 gives 1.500, 5 with
                    // precision 3 gives 0.005, and format 5 uses a comma instead of the point.
                    if (!String.IsNullOrEmpty(precyzjaIlosci) && polaWyjsciowe.ContainsKey('G'))
                    {
                        string qty = polaWyjsciowe['G'];
                        int d = int.Parse(precyzjaIlosci);
                        if (d > 0)
                        {
                            while(qty.Length < d)
                            {
                                qty = '0' + qty;
                            }
                            qty = qty.Substring(0, qty.Length - d) + '.' + qty.Substring(qty.Length - d);
                            if (qty.StartsWith("."))
                            {
                                qty = '0' + qty;
                            }
                            if (numerMetody == 5)
                            {
                                qty = qty.Replace('.', ',');
                            }
                        }
                        polaWyjsciowe['G'] = qty;
                    }
                    // Type codes: 1 plain, 10 storno, 11 cancelled, 12 storno and cancelled. For
                    // advances: 24 plain, 25 storno, 26 cancelled, 27 storno and cancelled.
                    if (pAdvance)
                    {
                        if (pStorno)
                        {
                            // zaliczka anulowana
                            if (pCanceled)
                            {
                                wstawPoleTxt('A', "27");
                            }
                            else // zwykła zaliczka zwrócona
                            {
                                wstawPoleTxt('A', "25");
                            }
                        }
                        else
                        {
                            if (pCanceled)
                            {
                                wstawPoleTxt('A', "26");
                            }
                            else // zaliczka zwykła
                            {
                                wstawPoleTxt('A', "24");
                            }
                        }
                    }
                    else
                    {
                        if (pStorno)
                        {
                            if (pCanceled)
                            {
                                wstawPoleTxt('A', "12");
                            }
                            else
                            {
                                wstawPoleTxt('A', "10");
                            }
                        }
                        else if (pCanceled)
                        {
                            wstawPoleTxt('A', "11");
                        }
                        else
                        {
                            wstawPoleTxt('A', "1");
                        }
                    }
                    
                    // Eight 0/1 flags in this order: card discount, manual discount, automatic
                    // promotion, automatic all, group, position, surcharge position, discount
                    // position. Formats 5 and 6 join them without tabs, as in 10000000.
                    String znaczniki = string.Join("\t", new string[] { pKartaRabat ? "1": "0", pManual ? "1": "0", pAutomatyczny ? "1": "0", pAutomatycznyWszystkie ? "1": "0", pGrupa ? "1": "0", pPosycja ? "1": "0", pKartaNarzut ? "1" : "0", pManualNarzut ? "1" : "0" });
                    if (numerMetody >= 5)
                    {
                        znaczniki = znaczniki.Replace("\t", "");
                    }
                    wstawPoleTxt('Q', znaczniki);

                    // Format 0 has no type code, so '$' joins directly to the report number.
                    // Formats 1 to 3 always write type 1 and add fields step by step. Formats 4
                    // and 5 write the computed type and the flags, and format 5 also the printout
                    // number.
                    switch (numerMetody)
                    {
                        case 0:
                        {
                            // defaultowa: $rdpmnr rcptIDnr number_of_rcptpos zwrot pluname quantity price, zostawione tylko dla zgodności
                            return string.Join("\t", new string[] { "$" + polaWyjsciowe['B'], polaWyjsciowe['C'], polaWyjsciowe['D'], polaWyjsciowe['E'], polaWyjsciowe['F'], polaWyjsciowe['G'], polaWyjsciowe['H'] });
                        }
                        case 1:
                        {
                            // modyfikowana: dodatkowo data, czas, stawka VAT i kasjer
                            return string.Join("\t", new string[] { "$1", polaWyjsciowe['B'], polaWyjsciowe['C'], polaWyjsciowe['D'], polaWyjsciowe['E'], polaWyjsciowe['F'], polaWyjsciowe['G'], polaWyjsciowe['H'], polaWyjsciowe['I'], polaWyjsciowe['J'], polaWyjsciowe['K'], polaWyjsciowe['L'] });
                        }
                        case 2:
                        {
                            // druga: dodatkowo wartości przed rabatami i sprzedawca
                            return string.Join("\t", new string[] { "$1", polaWyjsciowe['B'], polaWyjsciowe['C'], polaWyjsciowe['D'], polaWyjsciowe['E'], polaWyjsciowe['F'], polaWyjsciowe['G'], polaWyjsciowe['H'], polaWyjsciowe['I'], polaWyjsciowe['J'], polaWyjsciowe['K'], polaWyjsciowe['L'], polaWyjsciowe['M'], polaWyjsciowe['N'], polaWyjsciowe['O'] });
                        }
                        case 3:
                        {
                            // trzecia: dodatkowo kod kreskowy
                            return string.Join("\t", new string[] { "$1", polaWyjsciowe['B'], polaWyjsciowe['C'], polaWyjsciowe['D'], polaWyjsciowe['E'], polaWyjsciowe['F'], polaWyjsciowe['G'], polaWyjsciowe['H'], polaWyjsciowe['I'], polaWyjsciowe['J'], polaWyjsciowe['K'], polaWyjsciowe['L'], polaWyjsciowe['M'], polaWyjsciowe['N'], polaWyjsciowe['O'], polaWyjsciowe['P'] });
                        }
                        case 4:
                        {
                            return string.Join("\t", new string[] { "$" + polaWyjsciowe['A'], polaWyjsciowe['B'], polaWyjsciowe['C'], polaWyjsciowe['D'], polaWyjsciowe['E'], polaWyjsciowe['F'], polaWyjsciowe['G'], polaWyjsciowe['H'], polaWyjsciowe['I'], polaWyjsciowe['J'], polaWyjsciowe['K'], polaWyjsciowe['L'], polaWyjsciowe['M'], polaWyjsciowe['N'], polaWyjsciowe['O'], polaWyjsciowe['P'], polaWyjsciowe['Q'] });
                        }
                        case 5:
                        {
                            return string.Join("\t", new string[] { "$" + polaWyjsciowe['A'], polaWyjsciowe['B'], polaWyjsciowe['C'], polaWyjsciowe['D'], polaWyjsciowe['E'], polaWyjsciowe['F'], polaWyjsciowe['G'], polaWyjsciowe['H'], polaWyjsciowe['I'], polaWyjsciowe['J'], polaWyjsciowe['K'], polaWyjsciowe['L'], polaWyjsciowe['M'], polaWyjsciowe['N'], polaWyjsciowe['O'], polaWyjsciowe['P'], polaWyjsciowe['Q'], polaWyjsciowe['R'] });
                        }
                        case 6:
                        {
                            return polaZParametrami();
                        }
                    }
                }
                break;

                // Discount card record, type 3. Format 0 produces no line, and format 5 adds the
                // printout number.
                case "PMBufferRcptDiscountCard":
                {
                    // $3 reportNo;receiptNo;wartość;karta_slowo
                    wstawPoleTxt('A', "3");
                    foreach (Telnelix.Property prop in obiekt.Properies)
                    {
                        String name = prop.Name;
                        switch (name)
                        {
                            case "reportNo": wstawPole('B', prop); break;
                            case "receiptNo": wstawPole('C', prop); break;
                            case "m_DiscountCard.m_discount": wstawPole('D', prop); break;
                            case "m_DiscountCard.m_CardText": wstawPole('E', prop); break;
                            case "rcptPrintoutNo": wstawPole('R', prop); break;
                        }
                    }
                    switch(numerMetody)
                    {
                        case 0: return null;
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                        {
                            return string.Join("\t", new string[] { "$" + '3', polaWyjsciowe['B'], polaWyjsciowe['C'], polaWyjsciowe['D'], polaWyjsciowe['E'] });
                        }
                        case 5:
                        {
                            return string.Join("\t", new string[] { "$" + '3', polaWyjsciowe['B'], polaWyjsciowe['C'], polaWyjsciowe['D'], polaWyjsciowe['E'], polaWyjsciowe['R'] });
                        }
                        case 6:
                        {
                            return polaZParametrami();
                        }
                    }
                }
            break;

                // Payment record, type 4: isChange becomes 1 or 0, and value and equivalent use
                // the comma form in format 5. Formats 0 to 2 produce no line.
                case "PMBufferRcptPayment":
                {
                    // $4 reportNo;receiptNo;paymentNo;currencyNo;czy_jest_reszta;wartosc;równowartość
                    wstawPoleTxt('A', "4");
                    foreach (Telnelix.Property prop in obiekt.Properies)
                    {
                        String name = prop.Name;
                        switch (name)
                        {
                            case "reportNo": wstawPole('B', prop); break;
                            case "receiptNo": wstawPole('C', prop); break;
                            case "paymentNo": wstawPole('D', prop); break;
                            case "currencyNo": wstawPole('E', prop); break;
                            case "isChange":
                            {
                                String isChange = pobierzWartosc(prop);
                                wstawPoleTxt('F', "true".Equals(isChange) ? "1" : "0");
                                break;
                            }
                            case "equivalent":
                            {
                                String valueEq = pobierzWartosc(prop);
                                if (numerMetody == 5)
                                {
                                    double value = double.Parse(valueEq) / 100.0;
                                    valueEq = $"{value:0.00}".Replace('.', ',');
                                }
                                wstawPoleTxt('H', valueEq);
                                break;
                            }
                            case "value":
                            {
                                String valueEq = pobierzWartosc(prop);
                                if (numerMetody == 5)
                                {
                                    double value = double.Parse(valueEq) / 100.0;
                                    valueEq = $"{value:0.00}".Replace('.', ',');
                                }
                                wstawPoleTxt('G', valueEq);
                                break;
                            }
                            case "rcptPrintoutNo": wstawPole('R', prop); break;
                        }
                    }
                    switch (numerMetody)
                    {
                        case 0: return null;
                        case 1:
                        {
                            return null;
                        }
                        case 2:
                        {
                            return null;
                        }
                        case 3:
                        case 4:
                        {
                            return string.Join("\t", new string[] { "$" + '4', polaWyjsciowe['B'], polaWyjsciowe['C'], polaWyjsciowe['D'], polaWyjsciowe['E'], polaWyjsciowe['F'], polaWyjsciowe['G'], polaWyjsciowe['H'] });
                        }
                        case 5:
                        {
                            return string.Join("\t", new string[] { "$" + '4', polaWyjsciowe['B'], polaWyjsciowe['C'], polaWyjsciowe['D'], polaWyjsciowe['E'], polaWyjsciowe['F'], polaWyjsciowe['G'], polaWyjsciowe['H'], polaWyjsciowe['R'] });
                        }
                        case 6:
                        {
                            return polaZParametrami();
                        }
                    }
                }
                break;

                // Cash in or out record, type 5: MoneyOut gives 0, MoneyIn 1 and any other
                // operation 2. The value is written as stored in every format.
                case "PMMoneyOperation":
                {
                    // $5 1 1 0 0 13.06.18 12.53
                    wstawPoleTxt('A', "5");
                    foreach (Telnelix.Property prop in obiekt.Properies)
                    {
                        String name = prop.Name;
                        switch (name)
                        {
                            case "ClerkNo":
                            {
                                String clerkNo = pobierzWartosc(prop).PadLeft(2, '0');
                                wstawPoleTxt('B', clerkNo);
                                break;
                            }
                            case "clerkShiftNo":
                            {
                                wstawPole('C', prop);
                                break;
                            }
                            case "paymentNo":
                            {
                                wstawPole('D', prop);
                                break;
                            }
                            case "currencyNo":
                            {
                                wstawPole('E', prop);
                                break;
                            }
                            case "operationType":
                            {
                                String type = pobierzWartosc(prop);
                                if ("MoneyOut".Equals(type))
                                {
                                    wstawPoleTxt('F', "0");
                                }
                                else if ("MoneyIn".Equals(type))
                                {
                                    wstawPoleTxt('F', "1");
                                }
                                else
                                {
                                    wstawPoleTxt('F', "2");
                                }
                                break;
                            }
                            case "value":
                            {
                                wstawPole('G', prop);
                                break;
                            }
                            case "ObjectDateTime":
                            {
                                String[] timestampy = poprawDateBuf(pobierzWartosc(prop));
                                wstawPoleTxt('H', timestampy[0]);
                                wstawPoleTxt('I', timestampy[1]);
                                break;
                            }
                        }
                    }
                    switch (numerMetody)
                    {
                        case 0: return null;
                        case 1:
                        {
                            return null;
                        }
                        case 2:
                        {
                            return null;
                        }
                        case 3:
                        case 4:
                        case 5:
                        {
                            return string.Join("\t", new string[] { "$" + '5', polaWyjsciowe['B'], polaWyjsciowe['C'], polaWyjsciowe['D'], polaWyjsciowe['E'], polaWyjsciowe['F'], polaWyjsciowe['G'], polaWyjsciowe['H'], polaWyjsciowe['I'] });
                        }
                        case 6:
                        {
                            return polaZParametrami();
                        }
                    }
                }
                break;

                case "PMShiftEndValues":
                {
                    // $6 1 1 0 0 18.2         12.56  12.53
                    wstawPoleTxt('A', "6");
                    foreach (Telnelix.Property prop in obiekt.Properies)
                    {
                        String name = prop.Name;
                        switch (name)
                        {
                            case "ClerkNo":
                            {
                                String clerkNo = pobierzWartosc(prop).PadLeft(2, '0');
                                wstawPoleTxt('B', clerkNo);
                                break;
                            }
                            case "clerkShiftNo":
                            {
                                wstawPole('C', prop);
                                break;
                            }
                            case "paymentNo":
                            {
                                wstawPole('D', prop);
                                break;
                            }
                            case "currencyNo":
                            {
                                wstawPole('E', prop);
                                break;
                            }
                            case "operationType":
                            {
                                String type = pobierzWartosc(prop);
                                if ("ShiftEndCounted".Equals(type))
                                {
                                    wstawPoleTxt('F', "3");
                                }
                                else
                                {
                                    wstawPoleTxt('F', "2");
                                }
                                break;
                            }
                            case "value":
                            {
                                wstawPole('G', prop);
                                break;
                            }
                            case "ObjectDateTime":
                            {
                                String[] timestampy = poprawDateBuf(pobierzWartosc(prop));
                                wstawPoleTxt('J', timestampy[0]);
                                wstawPoleTxt('K', timestampy[1]);
                                break;
                            }
                            case "m_ShiftBegin":
                            {
                                String[] timestampy = poprawDateBuf(pobierzWartosc(prop));
                                wstawPoleTxt('H', timestampy[0]);
                                wstawPoleTxt('I', timestampy[1]);
                                break;
                            }
                        }
                    }
                    switch (numerMetody)
                    {
                        case 0: return null;
                        case 1:
                        {
                            return null;
                        }
                        case 2:
                        {
                            return null;
                        }
                        case 3:
                        case 4:
                        case 5:
                        {
                            return string.Join("\t", new string[] { "$" + '6', polaWyjsciowe['B'], polaWyjsciowe['C'], polaWyjsciowe['D'], polaWyjsciowe['E'], polaWyjsciowe['F'], polaWyjsciowe['G'], polaWyjsciowe['H'], polaWyjsciowe['I'], polaWyjsciowe['J'], polaWyjsciowe['K'] });
                        }
                        case 6:
                        {
                            return polaZParametrami();
                        }
                    }
                }
                break;

                // Clerk shift statistics, type 7. Format 5 appends four zero fields.
                case "PMShiftEndStat1":
                {
                    // $7 kasjer;zmiana;data;czas;paragony;sprzedaż;storna;anulowane;otwarcia szuflady
                    wstawPoleTxt('A', "7");
                    foreach (Telnelix.Property prop in obiekt.Properies)
                    {
                        String name = prop.Name;
                        switch (name)
                        {
                            case "ClerkNo":
                            {
                                String clerkNo = pobierzWartosc(prop).PadLeft(2, '0');
                                wstawPoleTxt('B', clerkNo);
                                break;
                            }
                            case "m_DataClerkReport.m_ClerkShiftNoZ":
                            {
                                wstawPole('C', prop);
                                break;
                            }
                            case "m_DataClerkReport.m_ClerkShiftDateTime":
                            {
                                String[] timestampy = poprawDateBuf(pobierzWartosc(prop));
                                wstawPoleTxt('D', timestampy[0]);
                                wstawPoleTxt('E', timestampy[1]);
                                break;
                            }
                            case "m_DataClerkReport.m_ClerkCommonPositionData.clerk_rcpt":
                            {
                                wstawPole('F', prop);
                                break;
                            }
                            case "m_DataClerkReport.m_ClerkCommonPositionData.clerk_sale":
                            {
                                wstawPole('G', prop);
                                break;
                            }
                            case "m_DataClerkReport.m_ClerkCommonPositionData.clerk_storno_pos_no":
                            {
                                wstawPole('H', prop);
                                break;
                            }
                            case "m_DataClerkReport.m_ClerkCommonPositionData.clerk_storno_pos_value":
                            {
                                wstawPole('I', prop);
                                break;
                            }
                            case "m_DataClerkReport.m_ClerkCommonPositionData.clerk_cancelled_no":
                            {
                                wstawPole('J', prop);
                                break;
                            }
                            case "m_DataClerkReport.m_ClerkCommonPositionData.clerk_cancelled_value":
                            {
                                wstawPole('K', prop);
                                break;
                            }
                            case "m_DataClerkReport.m_ClerkDrawerOpened":
                            {
                                wstawPole('L', prop);
                                break;
                            }
                        }
                    }
                    switch (numerMetody)
                    {
                        case 0: return null;
                        case 1:
                        {
                            return null;
                        }
                        case 2:
                        {
                            return null;
                        }
                        case 3:
                        case 4:
                        {
                            return string.Join("\t", new string[] { "$" + '7', polaWyjsciowe['B'], polaWyjsciowe['C'], polaWyjsciowe['D'], polaWyjsciowe['E'], polaWyjsciowe['F'], polaWyjsciowe['G'], polaWyjsciowe['H'], polaWyjsciowe['I'], polaWyjsciowe['J'], polaWyjsciowe['K'], polaWyjsciowe['L'] });
                        }
                        case 5:
                        {
                            return string.Join("\t", new string[] { "$" + '7', polaWyjsciowe['B'], polaWyjsciowe['C'], polaWyjsciowe['D'], polaWyjsciowe['E'], polaWyjsciowe['F'], polaWyjsciowe['G'], polaWyjsciowe['H'], polaWyjsciowe['I'], polaWyjsciowe['J'], polaWyjsciowe['K'], polaWyjsciowe['L'], "0", "0", "0", "0" });
                        }
                        case 6:
                        {
                            return polaZParametrami();
                        }
                    }
                }
                break;

                // Second shift statistics, type 8. The fixed layout writes the six extra values
                // from locals rather than from the dictionary, so a missing one becomes an empty
                // field instead of an error. Fields F to L are written only in format 6.
                case "PMShiftEndStat2":
                {
                    // #8 1 1 0 1 1 0 0 0 0 0
                    String cleDisc_pos_value = "";
                    String cleDisc_rcpt_value = "";
                    String cle_surc_pos_value = "";
                    String cle_surc_rcpt_value = "";
                    String cle_returned_packages = "";
                    String cle_sold_packages = "";
                    wstawPoleTxt('A', "8");
                    foreach (Telnelix.Property prop in obiekt.Properies)
                    {
                        String name = prop.Name;
                        switch (name)
                        {
                            case "ClerkNo":
                            {
                                String clerkNo = pobierzWartosc(prop).PadLeft(2, '0');
                                wstawPoleTxt('B', clerkNo);
                                break;
                            }
                            case "m_DataClerkReport.m_ClerkShiftNoZ":
                            {
                                wstawPole('C', prop);
                                break;
                            }
                            case "m_DataClerkReport.m_ClerkShiftDateTime":
                            {
                                String[] timestampy = poprawDateBuf(pobierzWartosc(prop));
                                wstawPoleTxt('D', timestampy[0]);
                                wstawPoleTxt('E', timestampy[1]);
                                break;
                            }
                            case "m_DataClerkReport.m_ClerkCommonPositionData.clerk_rcpt":
                            {
                                wstawPole('F', prop);
                                break;
                            }
                            case "m_DataClerkReport.m_ClerkCommonPositionData.clerk_sale":
                            {
                                wstawPole('G', prop);
                                break;
                            }
                            case "m_DataClerkReport.m_ClerkCommonPositionData.clerk_storno_pos_no":
                            {
                                wstawPole('H', prop);
                                break;
                            }
                            case "m_DataClerkReport.m_ClerkCommonPositionData.clerk_storno_pos_value":
                            {
                                wstawPole('I', prop);
                                break;
                            }
                            case "m_DataClerkReport.m_ClerkCommonPositionData.clerk_cancelled_no":
                            {
                                wstawPole('J', prop);
                                break;
                            }
                            case "m_DataClerkReport.m_ClerkCommonPositionData.clerk_cancelled_value":
                            {
                                wstawPole('K', prop);
                                break;
                            }
                            case "m_DataClerkReport.m_ClerkDrawerOpened":
                            {
                                wstawPole('L', prop);
                                break;
                            }
                            case "m_DataClerkReport.m_ClerkCommonPositionData.clerk_disc_pos_value":
                            {
                                cleDisc_pos_value = pobierzWartosc(prop);
                                wstawPoleTxt('R', cleDisc_pos_value);
                                break;
                            }
                            case "m_DataClerkReport.m_ClerkCommonPositionData.clerk_disc_rcpt_value":
                            {
                                cleDisc_rcpt_value = pobierzWartosc(prop);
                                wstawPoleTxt('S', cleDisc_rcpt_value);
                                break;
                            }
                            case "m_DataClerkReport.m_ClerkCommonPositionData.clerk_surc_pos_value":
                            {
                                cle_surc_pos_value = pobierzWartosc(prop);
                                wstawPoleTxt('T', cle_surc_pos_value);
                                break;
                            }
                            case "m_DataClerkReport.m_ClerkCommonPositionData.clerk_surc_rcpt_value":
                            {
                                cle_surc_rcpt_value = pobierzWartosc(prop);
                                wstawPoleTxt('U', cle_surc_rcpt_value);
                                break;
                            }
                            case "m_DataClerkReport.m_ClerkCommonPositionData.clerk_returned_packages":
                            {
                                cle_returned_packages = pobierzWartosc(prop);
                                wstawPoleTxt('V', cle_returned_packages);
                                break;
                            }
                            case "m_DataClerkReport.m_ClerkCommonPositionData.clerk_sold_packages":
                            {
                                cle_sold_packages = pobierzWartosc(prop);
                                wstawPoleTxt('W', cle_sold_packages);
                                break;
                            }
                        }
                    }
                    switch (numerMetody)
                    {
                        case 0: return null;
                        case 1:
                        {
                            return null;
                        }
                        case 2:
                        {
                            return null;
                        }
                        case 3:
                        case 4:
                        case 5:
                        {
                            return string.Join("\t", new string[] { "$" + '8', polaWyjsciowe['B'], polaWyjsciowe['C'], polaWyjsciowe['D'], polaWyjsciowe['E'], cleDisc_pos_value, cleDisc_rcpt_value, cle_surc_pos_value, cle_surc_rcpt_value, cle_returned_packages, cle_sold_packages });
                        }
                        case 6:
                        {
                            return polaZParametrami();
                        }
                    }
                }
                break;

                // Clerk login, type 13: C holds the shift number padded to two digits, and the
                // fixed layout writes 0 between G and I.
                case "PMClerkLogIn":
                {
                    wstawPoleTxt('A', "13");
                    foreach (Telnelix.Property prop in obiekt.Properies)
                    {
                        String name = prop.Name;
                        switch (name)
                        {
                            case "ClerkNo":
                            {
                                String clerkNo = pobierzWartosc(prop).PadLeft(2, '0');
                                wstawPoleTxt('B', clerkNo);
                                break;
                            }
                            case "m_ClerkShiftNoAfterLogIn":
                            {
                                String clerkNo = pobierzWartosc(prop).PadLeft(2, '0');
                                wstawPoleTxt('C', clerkNo);
                                break;
                            }
                            case "ObjectDateTime":
                            {
                                String[] timestampy = poprawDateBuf(pobierzWartosc(prop));
                                wstawPoleTxt('D', timestampy[0]);
                                wstawPoleTxt('E', timestampy[1]);
                                break;
                            }
                            case "m_ClerkNoAfterLogIn":
                            {
                                wstawPole('F', prop);
                                break;
                            }
                            case "m_LogInFlags.array":
                            {
                                wstawPole('G', prop);
                                break;
                            }
                            case "m_ClerkPassword":
                            {
                                wstawPole('I', prop);
                                break;
                            }
                        }
                    }
                    switch (numerMetody)
                    {
                        case 0: return null;
                        case 1:
                        {
                            return null;
                        }
                        case 2:
                        {
                            return null;
                        }
                        case 3:
                        case 4:
                        case 5:
                        {
                            return string.Join("\t", new string[] { "$13", polaWyjsciowe['B'], polaWyjsciowe['C'], polaWyjsciowe['D'], polaWyjsciowe['E'], polaWyjsciowe['F'], polaWyjsciowe['G'], "0", polaWyjsciowe['I'] });
                        }
                        case 6:
                        {
                            return polaZParametrami();
                        }
                    }
                }
                break;

                // Clerk logout, type 14: logoutType maps to codes 1 to 8 or 255, and an unknown
                // type keeps the default 1.
                case "PMClerkLogOut":
                {
                    wstawPoleTxt('A', "14");
                    foreach (Telnelix.Property prop in obiekt.Properies)
                    {
                        String name = prop.Name;
                        switch (name)
                        {
                            case "ClerkNo":
                            {
                                String clerkNo = pobierzWartosc(prop).PadLeft(2, '0');
                                wstawPoleTxt('B', clerkNo);
                                break;
                            }
                            case "ObjectDateTime":
                            {
                                String[] timestampy = poprawDateBuf(pobierzWartosc(prop));
                                wstawPoleTxt('D', timestampy[0]);
                                wstawPoleTxt('E', timestampy[1]);
                                break;
                            }
                            case "logoutType":
                            {
                                String logoutType = pobierzWartosc(prop);
                                String kod = "1";
                                switch (logoutType)
                                {
                                    case "LogOutAfterRcpt":
                                        kod = "1";
                                        break;
                                    case "LogOutAfterRpt":
                                        kod = "2";
                                        break;
                                    case "LogOutFromPC":
                                        kod = "3";
                                        break;
                                    case "LogOutAfterReset":
                                        kod = "4";
                                        break;
                                    case "LogOutFunction":
                                        kod = "5";
                                        break;
                                    case "LogOutTimeout":
                                        kod = "6";
                                        break;
                                    case "LogOutToPCMode":
                                        kod = "7";
                                        break;
                                    case "LogOutToWelcomeMenu":
                                        kod = "8";
                                        break;
                                    case "LogOutInvalid":
                                        kod = "255";
                                        break;
                                }
                                wstawPoleTxt('F', kod);
                                break;
                            }
                        }
                    }
                    switch (numerMetody)
                    {
                        case 0: return null;
                        case 1:
                        {
                            return null;
                        }
                        case 2:
                        {
                            return null;
                        }
                        case 3:
                        case 4:
                        case 5:
                        {
                            return string.Join("\t", new string[] { "$14", polaWyjsciowe['B'], polaWyjsciowe['D'], polaWyjsciowe['E'], polaWyjsciowe['F'] });
                        }
                        case 6:
                        {
                            return polaZParametrami();
                        }
                    }
                }
                break;

                // Third shift statistics, type 17, which stores its extra values under the
                // lower-case keys a to e. The fixed layout writes those from locals, and F to L
                // appear only in format 6.
                case "PMShiftEndStat3":
                {
                    // $17 1 1 0 365 9265 0 0 2801.80 14.20 0.00
                    string j = "";
                    string k = "";
                    string l = "";
                    string m = "";
                    string n = "";
                    wstawPoleTxt('A', "17");
                    foreach (Telnelix.Property prop in obiekt.Properies)
                    {
                        String name = prop.Name;
                        switch (name)
                        {
                            case "ClerkNo":
                            {
                                String clerkno = pobierzWartosc(prop).PadLeft(2, '0');
                                wstawPoleTxt('B', clerkno);
                                break;
                            }
                            case "m_DataClerkReport.m_ClerkShiftNoZ":
                            {
                                wstawPole('C', prop);
                                break;
                            }
                            case "ObjectDateTime":
                            {
                                String[] timestampy = poprawDateBuf(pobierzWartosc(prop));
                                wstawPoleTxt('D', timestampy[0]);
                                wstawPoleTxt('E', timestampy[1]);
                                break;
                            }
                            case "m_DataClerkReport.m_ClerkCommonPositionData.clerk_rcpt":
                            {
                                wstawPole('F', prop);
                                break;
                            }
                            case "m_DataClerkReport.m_ClerkCommonPositionData.clerk_sale":
                            {
                                wstawPole('G', prop);
                                break;
                            }
                            case "m_DataClerkReport.m_ClerkCommonPositionData.clerk_storno_pos_no":
                            {
                                wstawPole('H', prop);
                                break;
                            }
                            case "m_DataClerkReport.m_ClerkCommonPositionData.clerk_storno_pos_value":
                            {
                                wstawPole('I', prop);
                                break;
                            }
                            case "m_DataClerkReport.m_ClerkCommonPositionData.clerk_cancelled_no":
                            {
                                wstawPole('J', prop);
                                break;
                            }
                            case "m_DataClerkReport.m_ClerkCommonPositionData.clerk_cancelled_value":
                            {
                                wstawPole('K', prop);
                                break;
                            }
                            case "m_DataClerkReport.m_ClerkDrawerOpened":
                            {
                                wstawPole('L', prop);
                                break;
                            }
                            case "m_DataClerkReport.m_ClerkCommonPositionData.clerk_cancelled_disc_value":
                            {
                                j = pobierzWartosc(prop);
                                wstawPoleTxt('a', j);
                                break;
                            }
                            case "m_DataClerkReport.m_ClerkCommonPositionData.clerk_cancelled_surc_value":
                            {
                                k = pobierzWartosc(prop);
                                wstawPoleTxt('b', k);
                                break;
                            }
                            case "m_DataClerkReport.m_ClerkCommonPositionData.clerk_sales_barcode":
                            {
                                l = pobierzWartosc(prop);
                                wstawPoleTxt('c', l);
                                break;
                            }
                            case "m_DataClerkReport.m_ClerkCommonPositionData.clerk_sales_hand":
                            {
                                m = pobierzWartosc(prop);
                                wstawPoleTxt('d', m);
                                break;
                            }
                            case "m_DataClerkReport.m_ClerkCommonPositionData.clerk_payment_cashback":
                            {
                                n = pobierzWartosc(prop);
                                wstawPoleTxt('e', n);
                                break;
                            }
                        }
                    }
                    switch (numerMetody)
                    {
                        case 0: return null;
                        case 1:
                        {
                            return null;
                        }
                        case 2:
                        {
                            return null;
                        }
                        case 3:
                        case 4:
                        case 5:
                        {
                            return string.Join("\t", new string[] { "$17", polaWyjsciowe['B'], polaWyjsciowe['C'], polaWyjsciowe['D'], polaWyjsciowe['E'], j, k, l, m, n });
                        }
                        case 6:
                        {
                            return polaZParametrami();
                        }
                    }
                }
                break;
                // Classes not listed above produce no line.
                default: return null;
            }
            // Reached when a handled class gets a format number outside 0 to 6.
            return null;
        }

        /// <summary>
        /// Exports the buffer rows of the current filter. The user picks a format in
        /// onlineRcptBufQuestion and then a file, and an existing file is deleted only after
        /// confirmation. The text starts with the three header lines #1, # and #, followed by one
        /// CRLF-ended line per object that produces one. It is written in code page 852.
        /// </summary>
        private void BExportBufora_Click(object sender, EventArgs e)
        {
            onlineRcptBufQuestion question = new onlineRcptBufQuestion();
            if(question.ShowDialog(this) == DialogResult.OK)
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = Lang.Pliki_tekstowe + " (*.txt)|*.txt";
                // OverwritePrompt is off because the handler asks its own question about the
                // existing file and deletes it.
                saveFileDialog.OverwritePrompt = false;
                saveFileDialog.ValidateNames = true;
                saveFileDialog.Title = Lang.Zapisz_plik;
                saveFileDialog.CheckFileExists = false;
                saveFileDialog.FileName = "";
                DialogResult czy = saveFileDialog.ShowDialog(this);
                if (czy != DialogResult.OK)
                {
                    return;
                }
                String plik = saveFileDialog.FileName;
                try
                {
                    if (File.Exists(plik))
                    {
                        if(pytanie(string.Format(Lang.Plik__juz_istniejeSkasowac, plik)) == DialogResult.Yes)
                        {
                            fileFunctions.skasujPlik(plik, false);
                        }
                        else
                        {
                            return;
                        }
                    }
                }
                catch (Exception ex)
                {
                    fileFunctions.loguj(ex.ToString());
                    blad(Lang.Brak_dostepu_do_pliku);
                    return;
                }
                // zapis danych
                String dane = "#1\r\n#\r\n#\r\n";
                foreach(DanePChr dcp in listaDanychdoBufora)
                {
                    // Pozycja maps each buffer row to its memory object. A null result from the
                    // converter simply adds no line.
                    Telnelix.Object obiekt = listaObiektow[dcp.Pozycja];
                    String dodanie = pozycjaBuforaParagonowego(obiekt, question.wybor);

                    if (dodanie != null)
                    {
                        dane += dodanie + "\r\n";
                    }
                }
                try
                {
                    File.WriteAllText(saveFileDialog.FileName, dane, Encoding.GetEncoding("cp852"));
                    info(Lang.Dane_zostaly_zapisane);
                }
                catch (Exception ex)
                {
                    fileFunctions.loguj(ex.ToString());
                    blad(ex.Message);
                }
            }
        }

        /// <summary>
        /// Yes/No question with No as the default button.
        /// </summary>
        public DialogResult pytanie(String s)
        {
            return MessageBox.Show(this, s, Lang.Pytanie, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
        }

        /// <summary>
        /// Sums the gross turnover for the daily report of the selected fiscal object. Every
        /// FMRcptInvoice in the whole file, not just the filtered rows, with the same daily report
        /// number is added, and the total can be saved with one line per receipt. Amounts are in
        /// hundredths: 12345 shows as 123,45.
        /// </summary>
        private void bSumaBrutto_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dgvListaGlowna.CurrentRow;
            if (row == null)
            {
                return;
            }

            if (row.Index > listaDanychPF.Count)
            {
                return;
            }
            int numer = listaDanychPF[row.Index].Pozycja;
            int dailyReportNo = 0;
            obiektPamieci ob = listaObiektow[numer];
            foreach (Telnelix.Property p in ob.Properies)
            {
                // The report number comes from RcptInvoice.DailyReport or DailyReportNo, whichever
                // appears first. Without either it stays 0.
                if (p.Name.Equals("RcptInvoice.DailyReport") || p.Name.Equals("DailyReportNo"))
                {
                    dailyReportNo = int.Parse(pobierzWartosc(p));
                    break;
                }
            }
            var paragony = new List<string>();
            long sumaBrutto = 0;
            foreach (obiektPamieci o in listaObiektow)
            {
                if (o.Name.Equals("FMRcptInvoice"))
                {
                    long turnover = 0;
                    int dailyReportNumber = 0;
                    string czas = "";
                    string numer2 = "";
                    foreach (Telnelix.Property p in o.Properies)
                    {
                        if (p.Name.Equals("RcptInvoice.Turnover"))
                        {
                            // Turnover values within one object are added together, so the
                            // property may appear more than once.
                            turnover += long.Parse(pobierzWartosc(p));
                        }
                        else if (p.Name.Equals("RcptInvoice.DailyReport"))
                        {
                            dailyReportNumber = int.Parse(pobierzWartosc(p));
                        }
                        else if(p.Name.Equals("RcptInvoice.RcptNumber"))
                        {
                            numer2 = pobierzWartosc(p);
                        }
                        else if (p.Name.Equals("ObjectDateTime"))
                        {
                            czas = pobierzWartosc(p);
                        }
                    }
                    if (dailyReportNumber == dailyReportNo)
                    {
                        sumaBrutto += turnover;
                        string[] dane = poprawDate(czas);
                        if(dane == null)
                        {
                            dane = new string[] { "", "" };
                        }
                        // Each line gives the date and time, receipt number/report number and
                        // amount. An unparsable time leaves the date part empty.
                        paragony.Add($"{dane[0]} {dane[1]}, {Lang._Paragon.ToLower()} {numer2}/{dailyReportNumber}, {Lang.kwota}: {turnover/100},{turnover%100:00}");
                    }
                }
            }
            if (pytanie(Lang.Raport + " " + dailyReportNo + ".\n" + Lang.suma_brutto_dla_doby + string.Format("{0},{1:00}.", sumaBrutto / 100, sumaBrutto % 100) + "\n" + Lang.chcesz_zapisac_dane_do_pliku) == DialogResult.Yes)
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = Lang.Pliki_tekstowe + " (*.txt)|*.txt";
                saveFileDialog.FileName = "";
                if (saveFileDialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                String plik = saveFileDialog.FileName;
                try
                {
                    if (File.Exists(plik))
                    {
                        if (pytanie(string.Format(Lang.Plik__juz_istniejeSkasowac, plik)) == DialogResult.Yes)
                        {
                            fileFunctions.skasujPlik(plik, false);
                        }
                        else
                        {
                            return;
                        }
                    }
                }
                catch (Exception ex)
                {
                    fileFunctions.loguj(ex.ToString());
                    blad(Lang.Brak_dostepu_do_pliku);
                    return;
                }
                String dane = Lang.Raport + " " + dailyReportNo + "\r\n";
                foreach(string d in paragony)
                {
                    dane += d + "\r\n";
                }
                // Written with Encoding.Default, while the buffer export uses code page 852.
                File.WriteAllText(plik, dane, Encoding.Default);
                info(Lang.Plik_zostal_zapisany_prawidlowo);
            }
        }

        /// <summary>
        /// Paints rows whose class equals the chosen entry aquamarine and all others white. The
        /// '---' entry matches nothing, so choosing it clears all colouring, including koloruj's.
        /// </summary>
        private void cPodswietlObiekty_SelectedIndexChanged(object sender, EventArgs e)
        {
            Color kolor = Color.Aquamarine;
            String obiekt = cPodswietlObiekty.SelectedItem.ToString();
            foreach(DataGridViewRow r in dgvListaGlowna.Rows)
            {
                r.DefaultCellStyle.BackColor = obiekt.Equals(r.Cells["Klasa"].Value.ToString()) ? kolor : Color.White;
            }
        }

        /// <summary>
        /// A memory object plus data gathered while loading: the daily report number, JPK number,
        /// integrity flag and formatted time. It takes Name and Properies from the service object
        /// it wraps.
        /// </summary>
        private class obiektPamieci : Telnelix.Object
        {
            public int RD;
            public int JPK;
            public int numerWydruku;
            public bool danePrawidlowe;
            public string data = "";

            public obiektPamieci(Telnelix.Object obj)
            {
                Name = obj.Name;
                Properies = obj.Properies;
            }
        }

        /// <summary>
        /// Row shown for a fiscal object. Browsable(false) hides position, integrity and printout
        /// number from the grid's generated columns, so only class, time and address appear.
        /// Filtering uses the copy constructor, so the filtered lists do not share row objects with
        /// the full list.
        /// </summary>
        private class Dane
        {
            public Dane()
            {
            }

            public Dane(Dane obiekt)
            {
                Czas = obiekt.Czas;
                Pozycja = obiekt.Pozycja;
                DokumentPrawidlowy = obiekt.DokumentPrawidlowy;
                Klasa = obiekt.Klasa;
                numerWydruku = obiekt.numerWydruku;
                Adres = obiekt.Adres;
            }

            [Browsable(false)]
            public int Pozycja { get; set; }

            [Browsable(false)]
            public int DokumentPrawidlowy { get; set; }

            [Browsable(false)]
            public int numerWydruku { get; set; }

            public string Klasa { get; set; }

            public string Czas { get; set; }

            public string Adres { get; set; }
        }

        /// <summary>
        /// Row shown for a protected memory object. The visible columns are class, time, RD, JPK
        /// and printout number, matching the widths in memoryViewer_Shown. Druk is the row's
        /// position inside a printable document, or -1, and isForJPK decides whether ustawDane
        /// sends the row to the grid or to the buffer export.
        /// </summary>
        private class DanePChr
        {
            public DanePChr()
            {
            }

            public DanePChr(DanePChr obiekt)
            {
                Czas = obiekt.Czas;
                Pozycja = obiekt.Pozycja;
                DokumentPrawidlowy = obiekt.DokumentPrawidlowy;
                Klasa = obiekt.Klasa;
                RD = obiekt.RD;
                JPK = obiekt.JPK;
                Druk = obiekt.Druk;
                Wydruk = obiekt.Wydruk;
                isForJPK = obiekt.isForJPK;
            }

            [Browsable(false)]
            public int Pozycja { get; set; }

            [Browsable(false)]
            public int DokumentPrawidlowy { get; set; }

            public string Klasa { get; set; }

            public string Czas { get; set; }

            public int RD { get; set; }

            public int JPK { get; set; }

            [Browsable(false)]
            public int Druk { get; set; }

            public string Wydruk { get; set; }

            [Browsable(false)]
            public bool isForJPK { get; set; }
        }
    }
}
