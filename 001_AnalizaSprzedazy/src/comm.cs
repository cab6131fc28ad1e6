using System;
using System.IO;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Remoting.Metadata.W3cXsd2001;

namespace AnalizaSprzedazy
{
    public static class comm
    {
        /// <summary>
        /// When true, portRead and portWrite log every transferred byte as |XXh hex pairs and also
        /// pass a copy ending in 0x0A to fileFunctions.logujTablice.
        /// </summary>
        public static bool logujTransmisje = true;
        public static bool fs = true;

        private const byte ACK = 0x06;
        private const byte NAK = 0x15;
        private const byte ESC = 0x1B;
        /// <summary>
        /// RS separates sub-values inside one STX data field, as in "YC" + day + RS + "D" + day,
        /// while GS separates whole fields.
        /// </summary>
        private const char RS = (char)0x1E;

        /// <summary>
        /// Framing bytes of the STX format: a frame is STX, command id, FS, data fields joined by
        /// GS, four checksum bytes and ETX, as built by SendSequenceEStx and taken apart by split.
        /// </summary>
        public enum TelnelixSTXProtocol : byte { STX = 0x02, ETX = 0x03, FS = 0x1C, GS = 0x1D, RS = 0x1E, SP = 0x20, DP = 0x2C };

        /// <summary>
        /// Display names keyed by model number. polaczZkasa looks up models[(byte)model], so an id
        /// above 255 such as 266 becomes key 10, is not found, and surfaces as the
        /// KeyNotFoundException that polaczZkasa reports as an unsupported device.
        /// </summary>
        public static Dictionary<int, string> models = new Dictionary<int, string>
        {
            { 137, "Alfa Max E 8191 PLU" },
            { 138, "Alfa Max E 16383 PLU" },
            { 139, "Mini E" },
            { 140, "Delta Max E 20479 PLU" },
            { 141, "Delta Max E 40959 PLU" },
            { 142, "Delta Max E 61439 PLU" },
            { 128, "Mera E" },
            { 129, "Mera EFV" },
            { 130, "Mera FE" },
            { 143, "Jota E 4095 PLU" },
            { 145, "Jota E 6143 PLU" },
            { 154, "Jota E 4095 PLU" },
            { 155, "Jota E 6143 PLU" },
            { 164, "Jota E 12287 PLU" },
            { 165, "Jota E 20479 PLU" },
            { 160, "Mera+" },
            { 150, "Telnelix Zeta" },
            { 149, "Telnelix D10" },
            { 166, "Delta Max E 20479 PLU" },
            { 167, "Delta Max E 40959 PLU" },
            { 168, "Delta Max E 61439 PLU" },
            { 171, "Mini E" },
        
            { 266, "K10 online" },  
            { 276, "K10 online" },
            { 172, "Cube online" },
            { 271, "Mini online" },
            { 267, "Mini LT online" },
            { 268, "Jota online" },
            { 175, "Zeta online" },
            { 179, "D2 Mini" },
            { 173, "Mera+ online"},
            { 174, "DF-6 online"}
        };

        /// <summary>
        /// Model ids that the toJest* helpers compare against model. typK10Rumunska, 0x1388 or
        /// 5000, also serves as a poll count and timeout limit in receiveSTX, listujKasaE and
        /// pobierzPlikKasaE, and as the ReadTimeout restored by stworzenieRaportuOkresowego.
        /// </summary>
        public const int typK10Online = 266;
        public const int typK10OnlineESP32 = 276;
        public const int typK10Rumunska = 0x1388;
        public const int typCube = 172;
        public const int typMiniOnline = 271;
        public const int typMiniLTOnline = 267;
        public const int typJotaOnline = 268;
        public const int typMeraPlusOnline = 173;
        public const int typDF6 = 174;
        public const int typZetaOnline = 175;
        /// <summary>
        /// Besides being model ids, typBeata and typD2Mini are sent as raw bytes. ESC followed by
        /// typBeata opens the ESC command frames built by weryfikacjaDoby, drukujKopieESC,
        /// inicjowanieOdczytuMera, listujMeraE and pobierzPlikMeraE, and ESC followed by typD2Mini
        /// closes them.
        /// </summary>
        public const int typBeata = 176;
        public const int typKasaWirtualnaKW1 = 177;
        public const int typKasaWirtualnaTaxiKW1a = 178;
        public const int typKasaWirtualnaAndroidKW2 = 180;
        public const int typKasaWirtualnaAndroidKW3 = 181;
        public const int typKasaWirtualnaAndroidKW4 = 182;
        public const int typD2Mini = 179;
        public const int typSlim = 272;

        /// <summary>
        /// Values of typ for drukujKopie. drukujKopieSTX maps 0 to filter ZA, 1 to no filter, 2 to
        /// range ZF/G, 3 to ZJ/K and 4 to ZH/I; drukujKopieESC and drukujKopieDF5e each handle
        /// their own subset.
        /// </summary>
        public const int wydrukRaportuDobowego = 0;
        public const int wydrukWszystkiego = 1;
        public const int wydrukParagonow = 2;
        public const int wydrukWydruku = 3;
        public const int wydrukFaktur = 4;

        /// <summary>
        /// Set true in the finally blocks of the long card and memory operations so a waiting
        /// caller can see that they ended. odczytPlikuZKartyKasy also polls it as a stop request,
        /// and volatile makes writes from another thread visible.
        /// </summary>
        public static volatile bool opEnd;

        /// <summary>
        /// Numeric device id set by polaczZkasa or polaczK10. It stays 0 until then, and because 0
        /// is not in the offline list, toJestUrzadzenieOnline returns true for it.
        /// </summary>
        public static int model = 0;
        /// <summary>
        /// Outcome or error text of the last operation, read by callers after the method returns;
        /// most operations reset it to "" on entry.
        /// </summary>
        public static string wyjscieRaportu = "";
        /// <summary>
        /// Verdict of the last weryfikacjaDoby call; that method's own return value only says
        /// whether the exchange completed.
        /// </summary>
        public static bool verOK = false;
        
        /// <summary>
        /// Serial port created by otworzPort and set to null by zamknijPort; every serial exchange
        /// goes through it.
        /// </summary>
        private static SerialPort port = null;
        /// <summary>
        /// TCP socket that portRead and portWrite use instead of port whenever
        /// connectDialog.polaczonyZKasaPrzezWifi is true.
        /// </summary>
        private static Socket wifi = null;

        /// <summary>
        /// Ids compared by nowyTypKasy; typ10_K10 also selects the path format in listujK10 and
        /// pobierzPlikK10.
        /// </summary>
        public const uint typ10_K12 = 0x108;
        public const uint typ10_K11 = 0x101;
        public const uint typ10_K10 = 0x93;

        public const uint typ10_Zeta = 0x96;
        public const uint typ10_D10 = 0x95;
        public const uint typ10_MeraPlus = 0xA0;

        public const int typ10_Teta = 259;
        public const int typS10_2cale = 4000;
        public const int typS10_3cale = 4001;
        
        /// <summary>
        /// Texts assigned to wyjscieRaportu for a positive or negative signature check; they are
        /// public and start empty.
        /// </summary>
        public static string verifiedOK = "";
        public static string notVerified = "";
        /// <summary>
        /// Plain-text reply fetched by znajdzOdpowiedz and appended to error messages after a NAK.
        /// </summary>
        public static string odpowiedz = "";
        
        /// <summary>
        /// Shared send and receive buffer for every format. Frames are built in it and replies
        /// overwrite it, so one exchange must finish before the next starts. Readers that scan it
        /// from the end clear it first, so bytes left by a longer earlier reply are not read as
        /// part of the current one.
        /// </summary>
        private static byte[] dane = new byte[2048];

        /// <summary>
        /// Single-byte code page used to decode STX replies and the text from znajdzOdpowiedz, so
        /// byte offsets in a reply equal character offsets in the decoded string.
        /// </summary>
        private static Encoding codePage = Encoding.GetEncoding("cp852");

        /// <summary>
        /// Error texts for receiveDF5e failures, keyed by the number that odpowiedzDF5 parses from
        /// four hex characters; for example "038E" becomes 0x038E.
        /// </summary>
        public static Dictionary<int, string> odpDF5e = new Dictionary<int, string>
        {
            { 0x01, Lang.Skasowana_pamiec_RAM },
            { 0x0384, "Brak karty" },
            { 0x038E, "Brak danych na karcie" },
            { 0x038F, "Trwa zapis na kartę" },
            { 0x0389, "Dane na karcie uszkodzone" },
            { 0x038C, "Trwa weryfikacja karty" },
            { 0x0388, "Karta obca" },
            { 0x6C, "Parametr poza zakresem" },
            { 0x0399, "Błąd poczas backupu karty" },
            { 0x039B, "Błąd otwarcia pliku" },
            { 0x039C, "Brak danych z kopii elektronicznej" },
            { 0x03EC, "Brak papieru" }
        };

        /// <summary>
        /// Device name filled by polaczZkasa or polaczK10; polaczZkasa clears it on entry.
        /// </summary>
        public static string typPodlaczonejKasy = "";
        /// <summary>
        /// Last connection or protocol error text; SendSequenceEStx, SendSequenceDF5E, checkError
        /// and the connect routines write it.
        /// </summary>
        public static string bladPolaczenia = "";
        public static int wersjaProgramu = 0;
        /// <summary>
        /// Unique device number with spaces removed, stored by numerUnikatowyRS and
        /// polaczPrzezWifi.
        /// </summary>
        public static string numerUnikatowyUrzadzenia = null;
        private static bool df5NewVersion = false;
        /// <summary>
        /// Raised by polaczZkasa and polaczK10 for devices that use the newer verification; the
        /// only reset is at the start of the ESC identification in polaczZkasa.
        /// </summary>
        public static bool nowaWeryfikacja = false;
        /// <summary>
        /// When true, drukujKopie uses STX frames whatever protocol is configured; polaczZkasa sets
        /// it for devices matched by nowyTypKasy and for online devices.
        /// </summary>
        public static bool stxNaRS = false;
        public static bool portUSB = false;
        /// <summary>
        /// Unique number and card label, filled by the inicjowanie* routines before a card listing.
        /// </summary>
        public static string numerU = "";
        public static string etykietaKarty = "";
        /// <summary>
        /// Byte counters that the download routines only ever add to, so any per-transfer figure
        /// needs them set to zero beforehand.
        /// </summary>
        public static long iloscBajtow = 0;
        public static long odczytano1Plik = 0;
        /// <summary>
        /// Count of file entries, not directories, added by the listing routines; it is also only
        /// ever incremented.
        /// </summary>
        public static int iloscPlikow = 0;
        /// <summary>
        /// Progress of odczytPlikuZKartyKasy in percent and in bytes, volatile so another thread
        /// can display it.
        /// </summary>
        public static volatile uint postepProcentowy = 0;
        public static volatile uint przeslanychBajtow = 0;
        /// <summary>
        /// Compared with the typ argument of drukujOstatniDokument: typParagon selects field YE,
        /// and any other value selects YF.
        /// </summary>
        public static int typParagon = 1;
        public static int typFaktura = 0;

        /// <summary>
        /// Values stored in plikDanych.typ by every listing routine.
        /// </summary>
        public const byte typPlik = 0;
        public const byte typKatalog = 1;

        /// <summary>
        /// Fields of the last STX reply, set by receiveSTX. Every receive replaces them, including
        /// the YER query that checkError sends on an error, so values must be read before the next
        /// receive.
        /// </summary>
        private static string[] polaDanych;

        /// <summary>
        /// Codes sent as the N field of VRA and VRM and in the E and F fields of rPR.
        /// </summary>
        public const int typPamieci_PamiecFiskalna = 1;
        public const int typPamieci_PamiecChroniona = 2;
        public const int typRaportu_Szczegolowy = 1;
        public const int typRaportu_Rozliczeniowy = 2;
        public const int typRaportu_Skrocony = 3;
        public const int typRaportu_ZdarzenLaczny = 5;
        public const int typRaportu_ZdarzenProgramowanie = 6;
        public const int typRaportu_ZdarzenAwaryjne = 7;
        public const int okresRaportu_Calosci = 0;
        public const int okresRaportu_Miesieczny = 1;
        public const int okresRaportu_WgNumerow = 2;
        public const int okresRaportu_WgDat = 3;

        /// <summary>
        /// Open modes sent as the D field of fOP. Read as hex they combine bitwise; for example,
        /// "0A" is 02 together with 08.
        /// </summary>
        public const string otworzPlikMusiIstniec = "00";
        public const string otworzPlikCzytanieZPliku = "01";
        public const string otworzPlikZapisDoPliku = "02";
        public const string otworzPlikNieMozeIstniec = "04";
        public const string otworzPlikUsunJesliIstnieje = "08";
        public const string otworzPlikOtworzLubUtworz = "10";
        public const string otworzPlikOtworzUsunIDoZapisu = "0A";

        /// <summary>
        /// typWydruku codes for drukujKopieWgDatNumerow, each mapped there to one Z filter field;
        /// k_wydrukiWszystkie, 10, sends an empty filter.
        /// </summary>
        public const byte k_wydrukiWszystkie = 10;
        public const byte k_raportyDobowe = 0x00;
        public const byte k_wydrukiNiefiskalne = 0x01;
        public const byte k_wydrukiFiskalne = 0x02;
        public const byte k_anulowaneParagony = 0x03;
        public const byte k_anulowaneFaktury = 0x04;
        public const byte k_paragonyZZakresu = 0x05;
        public const byte k_fakturyZZakresu = 0x06;
        public const byte k_wydrukiZZakresu = 0x07;

        /// <summary>
        /// dataNumer values for drukujKopieWgDatNumerow: k_wgDat builds the YA/B range, and any
        /// other value builds the YC/D range.
        /// </summary>
        public const byte k_wgDat = 0x00;
        public const byte k_wgNumerow = 0x01;

        /// <summary>
        /// Keeps only digits, dots and commas, so "12,50 zł" gives "12,50"; null gives an empty
        /// string.
        /// </summary>
        private static string tylkoCyfry(string s)
        {
            if (s == null)
                return "";
            string result = "";
            foreach(char c in s)
            {
                if (Char.IsDigit(c) || c == '.' || c == ',')
                    result += c.ToString();
            }
            return result;
        }

        /// <summary>
        /// Closes the serial port, waits 500 ms and drops the instance, so the next otworzPort
        /// builds a new one with the current settings. A port that is not open is left untouched
        /// and is not set to null.
        /// </summary>
        public static void zamknijPort()
        {
            if (port == null)
                return;
            if (!port.IsOpen)
                return;
            port.Close();
            Thread.Sleep(500);
            port = null;
        }

        /// <summary>
        /// Opens a TCP connection for Wi-Fi use and reports failure through wyjscieRaportu and the
        /// log instead of throwing. Inside this method, port is the int parameter, which hides the
        /// static SerialPort field.
        /// </summary>
        public static bool openSocket(string ip, int port)
        {
            try
            {
                wifi = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                wifi.Connect(ip, port);
                return true;
            }
            catch(Exception ex)
            {
                wyjscieRaportu = ex.Message;
                fileFunctions.loguj(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Closes the socket and clears the Wi-Fi flag, so later exchanges go to the serial port;
        /// the wifi field still holds the closed socket.
        /// </summary>
        public static void closeSocket()
        {
            if(wifi != null)
            {
                wifi.Close();
                connectDialog.polaczonyZKasaPrzezWifi = false;
            }
        }

        /// <summary>
        /// Opens the serial port from the connection options with 8 data bits and one stop bit, if
        /// it is missing or closed. Over Wi-Fi it does nothing, because every exchange then uses
        /// the socket.
        /// </summary>
        private static void otworzPort()
        {
            if (connectDialog.polaczonyZKasaPrzezWifi)
                return;
            if (port == null || !port.IsOpen)
            {
                port = new SerialPort(connectDialog.opcjePolaczenia.portSzeregowy, connectDialog.opcjePolaczenia.predkosc, connectDialog.opcjePolaczenia.getParzystosc(), 8, StopBits.One);
                // A serial Read that waits longer than 6 s throws TimeoutException, and this is
                // what ends receiveSTX on a silent line.
                port.ReadTimeout = 6000;
                port.WriteTimeout = 5000;
                port.Open();
                // The multiplexer channel is selected right after opening and before any command,
                // so the first frame reaches the chosen device.
                if(connectDialog.opcjePolaczenia.typPolaczeniaMux != 0)
                {
                    ustawKanalMultiplexera(connectDialog.opcjePolaczenia.typPolaczeniaMux, connectDialog.opcjePolaczenia.kanalMux);
                }
            }
        }

        /// <summary>
        /// Reads up to count bytes into dane at start from the socket or the serial port and
        /// returns how many arrived, which may be fewer than count. Exceptions are logged and
        /// rethrown to the caller.
        /// </summary>
        private static int portRead(byte[] dane, int start, int count)
        {
            try
            {
                int result;
                if (connectDialog.polaczonyZKasaPrzezWifi)
                    result = wifi.Receive(dane, start, count, SocketFlags.None);
                else
                    result = port.Read(dane, start, count);
                // For bytes 06 15 the log line is "read:|06h|15h", or "wifi read:|06h|15h" over
                // the socket.
                if(logujTransmisje)
                {
                    string s = "read:";
                    if (connectDialog.polaczonyZKasaPrzezWifi)
                        s = "wifi read:";
                    for (int i = 0; i < result; i++)
                        s += string.Format("|{0:X2}h", dane[start + i]);
                    fileFunctions.loguj(s);
                    // The copy gets a trailing 0x0A, so consecutive logged blocks are separated by
                    // a line feed.
                    byte[] _dane;
                    _dane = new byte[result + 1];
                    Array.Copy(dane, start, _dane, 0, result);
                    _dane[result] = 0x0A;
                    fileFunctions.logujTablice(_dane);                    
                }
                return result;
            }
            catch(Exception ex)
            {
                fileFunctions.loguj("read exception: " + ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Sends count bytes from dane at start over the socket or the serial port, logging them
        /// first so that a send which then fails still appears in the log.
        /// </summary>
        private static void portWrite(byte[] dane, int start, int count)
        {
            try
            {
                if (logujTransmisje)
                {
                    string s = "write:";
                    if (connectDialog.polaczonyZKasaPrzezWifi)
                        s = "wifi write:";
                    for (int i = 0; i < count; i++)
                        s += string.Format("|{0:X2}h", dane[start + i]);
                    fileFunctions.loguj(s);
                    byte[] _dane;
                    _dane = new byte[count + 1];
                    Array.Copy(dane, start, _dane, 0, count);
                    _dane[count] = 0x0A;
                    fileFunctions.logujTablice(_dane);
                }
                if (connectDialog.polaczonyZKasaPrzezWifi)
                    wifi.Send(dane, start, count, SocketFlags.None);
                else
                    port.Write(dane, start, count);
            }
            catch (Exception ex)
            {
                fileFunctions.loguj("write exception: " + ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Checks a computed daily-report signature against the device, through lann over LAN or by
        /// one of three formats on serial or Wi-Fi. verOK and wyjscieRaportu hold the verdict; the
        /// return value is false when no usable reply came, and in the STX branch it is true even
        /// after a receive timeout. The port is closed afterwards only when zamknijPortCom is true,
        /// so a caller can verify several reports over one open port.
        /// </summary>
        public static bool weryfikacjaDoby(string podpisObliczony, string podpisZPliku, string numerRaportu, bool zamknijPortCom)
        {
            if (connectDialog.polaczonyZKasaPrzezLAN)
                return lann.weryfikacjaDoby(podpisObliczony, podpisZPliku, numerRaportu);
            try
            {                
                int count;                
                otworzPort();
                if (connectDialog.opcjePolaczenia.rodzajPolaczenia_Protokol == 0)
                {
                    // Printer branch: one frame carries the report number and the signature
                    // separated by LF, wrapped in ESC typBeata ... ESC typD2Mini, and a single
                    // reply byte decides the verdict.
                    if (Form1.toJestDrukarka(connectDialog.numerUnikatowy))
                    {
                        dane[0] = ESC;
                        dane[1] = typBeata;
                        dane[2] = 0x6C; dane[3] = 0x73;
                        char[] a;
                        a = numerRaportu.ToCharArray();
                        int i, j;
                        // Characters are stored as their low byte, so the number and the signature
                        // are expected to be ASCII.
                        for (i = 0, j = 4; i < a.Length; i++, j++)
                            dane[j] = (byte)a[i];
                        dane[j++] = 0x0A;
                        a = podpisObliczony.ToCharArray();
                        for (i = 0; i < a.Length; i++, j++)
                            dane[j] = (byte)a[i];
                        dane[j++] = ESC;
                        dane[j++] = typD2Mini;
                        // Discarding unread input first keeps a leftover byte from being taken as
                        // the reply.
                        port.DiscardInBuffer();
                        portWrite(dane, 0, j);
                        Thread.Sleep(200);
                        count = portRead(dane, 0, 1);
                        if (count > 0)
                        {
                            if (dane[0] == ACK)
                            {
                                wyjscieRaportu = verifiedOK;
                                verOK = true;
                            }
                            else
                            {
                                znajdzOdpowiedz();
                                wyjscieRaportu = Lang.Blad_weryfikacji + "\n" + odpowiedz;
                                verOK = false;
                            }
                            // Any reply counts as a completed exchange, so true is returned for
                            // both verdicts; no reply returns false.
                            return true;
                        }
                        return false;
                    }

                    // Register branch: a two-byte request goes first, and the number and signature
                    // follow only after the device answers ACK; a 0x01 answer instead means its
                    // RAM was cleared.
                    dane[0] = ESC;
                    dane[1] = 0xF6;       //weryfikacja
                    port.DiscardInBuffer();
                    portWrite(dane, 0, 2);
                    Thread.Sleep(100);
                    count = portRead(dane, 0, 1);
                    if (count == 1)
                    {
                        if (dane[0] == 0x01)
                        {
                            wyjscieRaportu = Lang.Skasowana_pamiec_RAM;
                            return false;
                        }
                        if (dane[0] == ACK)
                        {
                            // The report number goes out in two bytes, low byte first: "300" gives
                            // nrL 44 and nrH 1, because 300 = 1 * 256 + 44. Only numbers up to
                            // 65535 fit.
                            byte nrL = (byte)(Int32.Parse(numerRaportu) % 256);
                            byte nrH = (byte)(Int32.Parse(numerRaportu) / 256);
                            dane[0] = nrL;
                            dane[1] = nrH;
                            char[] a;
                            a = podpisObliczony.ToCharArray();
                            int i, j;
                            for (j = 2, i = 0; i < a.Length; i++, j++)
                                dane[j] = (byte)a[i];
                            port.DiscardInBuffer();
                            portWrite(dane, 0, j);
                            Thread.Sleep(200);
                            count = portRead(dane, 0, 1);
                            // Reply 0x00 means verified and 0x87 means not verified; any other
                            // byte is reported as an invalid answer with verOK false.
                            if (dane[0] == 0x00)
                            {
                                wyjscieRaportu = verifiedOK;
                                verOK = true;
                            }
                            else
                            {
                                if (dane[0] == 0x87)
                                {
                                    wyjscieRaportu = notVerified;
                                    verOK = false;
                                }
                                else
                                {
                                    verOK = false;
                                    wyjscieRaportu = Lang.Bledna_odpowiedz;
                                }
                            }                                
                        }
                        else
                        {
                            wyjscieRaportu = Lang.Bledna_odpowiedz;
                            return false;
                        }
                    }
                    else
                    {
                        wyjscieRaportu = Lang.Blad_polaczenia;
                        return false;
                    }
                }
                else if (connectDialog.opcjePolaczenia.rodzajPolaczenia_Protokol == 1)
                {
                    // STX branch: the fields are FDC, D plus the signature and G plus the report
                    // number; the reply field that starts with F carries 1 for verified or 0 for
                    // not verified.
                    string[] df = new string[3];
                    df[0] = "FDC";
                    df[1] = "D" + podpisObliczony;
                    df[2] = "G" + numerRaportu;
                    SendSequenceEStx(df);
                    if (receiveSTX())
                    {
                        string[] pola = split(dane);
                        verOK = false;
                        wyjscieRaportu = Lang.Bledna_odpowiedz;
                        // Only the first F field counts. Without one, the preset invalid-answer
                        // text stays and verOK stays false.
                        foreach (string p in pola)
                        {
                            if (p.StartsWith("F"))
                            {
                                if (p[1] == '1')
                                {
                                    wyjscieRaportu = verifiedOK;
                                    verOK = true;
                                    break;
                                }

                                if (p[1] == '0')
                                {
                                    wyjscieRaportu = notVerified;
                                    verOK = false;
                                    break;
                                }
                                
                                wyjscieRaportu = Lang.Bledna_odpowiedz;
                                verOK = false;
                                break;     
                            }
                        }
                    }
                    else
                    {
                        wyjscieRaportu = Lang.Timeout_odbierania;
                        verOK = false;
                    }
                }
                else
                {
                    //df5e
                    port.BaudRate = 9600;
                    // Protocol-2 branch: the line is set to 9600 baud, then an E,L request must
                    // succeed before the 44-byte payload goes out; true is returned only when both
                    // exchanges succeed.
                    SendSequenceDF5E(new byte[] { 0x45, 0x4C });
                    if (receiveDF5e())
                    {
                        // Payload layout: the signature fills bytes 0 to 39, and the report
                        // number, zero-padded to four digits, fills bytes 40 to 43, so "12"
                        // becomes "0012". The signature must fit in 40 bytes, because the number
                        // starts at byte 40; unused bytes stay 0.
                        byte[] s = new byte[44];
                        char[] a = podpisObliczony.ToCharArray();
                        int p = 0;
                        for (; p < podpisObliczony.Length; p++)
                            s[p] = (byte)a[p];
                        a = numerRaportu.PadLeft(4, '0').ToCharArray();
                        p = 0;
                        for (; p < 4; p++)
                            s[p + 40] = (byte)a[p];
                        SendSequenceDF5E(s);
                        if (receiveDF5e())
                        {
                            // Byte 7 of the reply carries the verdict character: '1' means
                            // verified and '0' means not verified.
                            if (dane[7] == '1')
                            {
                                verOK = true;
                                wyjscieRaportu = verifiedOK;
                            }
                            else if (dane[7] == '0')
                            {
                                verOK = false;
                                wyjscieRaportu = notVerified;
                            }
                            else
                            {
                                wyjscieRaportu = Lang.Bledna_odpowiedz + ": " + dane[7].ToString();
                                verOK = false;
                            }
                            return true;
                        }
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                fileFunctions.loguj(ex.ToString());
                verOK = false;
                wyjscieRaportu = ex.Message;
                return false;
            }
            finally
            {
                // The non-short-circuit & evaluates both sides; the port closes only when it is
                // open and the caller asked for it.
                if ((port != null && port.IsOpen) & zamknijPortCom)
                    zamknijPort();
            }
            return true;
        }

        /// <summary>
        /// Fetches the device's plain-text explanation used after a NAK. It sends a three-byte
        /// request, waits a full second, then takes whatever text has arrived, decoded as cp852,
        /// minus its first four characters. It reads port directly, so it works only over serial,
        /// and it leaves port.Encoding set to cp852.
        /// </summary>
        private static void znajdzOdpowiedz()
        {
            dane[0] = ESC;
            dane[1] = 0xA0;
            dane[2] = 0x6F;
            portWrite(dane, 0, 3);
            Thread.Sleep(1000);
            port.Encoding = codePage;
            odpowiedz = port.ReadExisting();
            if (odpowiedz.Length > 4)
                odpowiedz = odpowiedz.Substring(4);
            else
                odpowiedz = "";
        }

        /// <summary>
        /// Routes a copy request by format. stxNaRS forces STX frames; otherwise protocol 0 goes to
        /// ESC, 1 to STX and 2 to drukujKopieDF5e, and any other protocol returns false. nrP and
        /// nrK bound a number range, and numerDoby names the day.
        /// </summary>
        public static bool drukujKopie(int typ, int nrP, int nrK, string numerDoby)
        {
            if (stxNaRS)
            {
                return drukujKopieSTX(typ, nrP, nrK, numerDoby);
            }
            else
            {
                if (connectDialog.opcjePolaczenia.rodzajPolaczenia_Protokol == 0)
                    return drukujKopieESC(typ, nrP, nrK, numerDoby);
                else if(connectDialog.opcjePolaczenia.rodzajPolaczenia_Protokol == 2)
                    return drukujKopieDF5e(typ, nrP, nrK, numerDoby);
                else if(connectDialog.opcjePolaczenia.rodzajPolaczenia_Protokol == 1)
                    return drukujKopieSTX(typ, nrP, nrK, numerDoby);
            }
            return false;
        }

        /// <summary>
        /// Sends one dPC command (for online devices) or DPC command, with the day as both ends of
        /// the YC/D range, plus a filter field chosen by typ. Success is a reply whose only field
        /// is empty; otherwise the first field is an error code that odpowiedzK10 turns into text.
        /// A typ outside 0 to 4 returns false without sending anything, and the port is always
        /// closed afterwards.
        /// </summary>
        private static bool drukujKopieSTX(int typ, int nrP, int nrK, string numerDoby)
        {
            try
            {
                otworzPort();
                if (typ == 0)
                {
                    if (toJestUrzadzenieOnline())
                        SendSequenceEStx(new string[] { "dPC", "YC" + numerDoby + RS + "D" + numerDoby, "ZA" });
                    else
                        SendSequenceEStx(new string[] { "DPC", "YC" + numerDoby + RS + "D" + numerDoby, "ZA" });
                    // Over serial a silent line throws instead of returning false, and the catch
                    // below turns the exception into wyjscieRaportu.
                    if (receiveSTX())
                    {
                        string[] pola = split(dane);
                        // An error-free reply parses to a single empty field, which is what split
                        // yields when nothing lies between FS and the checksum.
                        if(pola.Length == 1 && pola[0] == "")
                        {
                            wyjscieRaportu = Lang.Raport_dobowy_zostal_wydrukowany_prawidlowo;
                            return true;
                        }
                        wyjscieRaportu = odpowiedzK10(pola[0]);
                        return false;
                    }
                }
                else if (typ == 1)
                {
                    if (toJestUrzadzenieOnline())
                        SendSequenceEStx(new string[] { "dPC", "YC" + numerDoby + RS + "D" + numerDoby });
                    else
                        SendSequenceEStx(new string[] { "DPC", "YC" + numerDoby + RS + "D" + numerDoby });
                    if (receiveSTX())
                    {
                        string[] pola = split(dane);
                        if (pola.Length == 1 && pola[0] == "")
                        {
                            wyjscieRaportu = Lang.Wydrukowano_wszystkie_dokumenty;
                            return true;
                        }
                        wyjscieRaportu = odpowiedzK10(pola[0]);
                        return false;
                    }
                }
                else if (typ == 2)
                {
                    // For day "152" and numbers 3 to 7 the fields are "DPC" (or "dPC"),
                    // "YC152"+RS+"D152" and "ZF3"+RS+"G7".
                    if (toJestUrzadzenieOnline())
                        SendSequenceEStx(new string[] { "dPC", "YC" + numerDoby + RS + "D" + numerDoby, "ZF" + nrP.ToString() + RS + "G" + nrK.ToString() });
                    else
                        SendSequenceEStx(new string[] { "DPC", "YC" + numerDoby + RS + "D" + numerDoby, "ZF" + nrP.ToString() + RS + "G" + nrK.ToString() });
                    if (receiveSTX())
                    {
                        string[] pola = split(dane);
                        if (pola.Length == 1 && pola[0] == "")
                        {
                            wyjscieRaportu = Lang.Paragony_zostaly_wydrukowane_prawidlowo;
                            return true;
                        }
                        wyjscieRaportu = odpowiedzK10(pola[0]);
                        return false;
                    }
                }
                else if (typ == 4)
                {
                    if (toJestUrzadzenieOnline())
                        SendSequenceEStx(new string[] { "dPC", "YC" + numerDoby + RS + "D" + numerDoby, "ZH" + nrP.ToString() + RS + "I" + nrK.ToString() });
                    else
                        SendSequenceEStx(new string[] { "DPC", "YC" + numerDoby + RS + "D" + numerDoby, "ZH" + nrP.ToString() + RS + "I" + nrK.ToString() });
                    if (receiveSTX())
                    {
                        string[] pola = split(dane);
                        if (pola.Length == 1 && pola[0] == "")
                        {
                            wyjscieRaportu = Lang.Faktury_zostaly_wydrukowane_prawidlowo;
                            return true;
                        }
                        wyjscieRaportu = odpowiedzK10(pola[0]);
                        return false;
                    }
                }
                else if (typ == 3)
                {
                    if (toJestUrzadzenieOnline())
                        SendSequenceEStx(new string[] { "dPC", "YC" + numerDoby + RS + "D" + numerDoby, "ZJ" + nrP.ToString() + RS + "K" + nrK.ToString() });
                    else
                        SendSequenceEStx(new string[] { "DPC", "YC" + numerDoby + RS + "D" + numerDoby, "ZJ" + nrP.ToString() + RS + "K" + nrK.ToString() });
                    if (receiveSTX())
                    {
                        string[] pola = split(dane);
                        if (pola.Length == 1 && pola[0] == "")
                        {
                            wyjscieRaportu = Lang.Dokumenty_zostaly_wydrukowane_prawidlowo;
                            return true;
                        }
                        wyjscieRaportu = odpowiedzK10(pola[0]);
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                fileFunctions.loguj(ex.ToString());
                wyjscieRaportu = ex.Message;
                return false;
            }
            finally
            {
                zamknijPort();
            }
            return false;
        }

        /// <summary>
        /// Builds an ESC frame for typ 0, 1 or 2, sends it and judges the single reply byte. true
        /// means the device answered, even with NAK or an unexpected byte, and wyjscieRaportu says
        /// which; false means no reply or an exception. For any other typ, len stays 0, so nothing
        /// is written before the read.
        /// </summary>
        private static bool drukujKopieESC(int typ, int nrP, int nrK, string numerDoby)
        {
            try
            {
                int len = 0;                
                char[] c;
                int i;
                switch (typ)
                {
                    case 0:
                        dane[0] = ESC;
                        dane[1] = typBeata;       
                        dane[2] = 0x48;
                        dane[3] = 0x45;
                        dane[4] = 0x5A;
                        c = numerDoby.ToCharArray();
                        for (i = 0; i < c.Length; i++)
                            dane[5 + i] = (byte)c[i];
                        // After the day digits, i equals their count. For day "15", i is 2, so ESC
                        // lands at index 7, typD2Mini at index 8, and len = 3 + 6 = 9 bytes.
                        dane[5 + i++] = ESC;
                        dane[5 + i] = typD2Mini;
                        len = i + 6;
                        break;
                    case 1:
                        dane[0] = ESC;
                        dane[1] = typBeata;      
                        dane[2] = 0x48;
                        dane[3] = 0x45;
                        dane[4] = 0x41;
                        c = numerDoby.ToCharArray();
                        for (i = 0; i < c.Length; i++)
                            dane[5 + i] = (byte)c[i];
                        dane[5 + i++] = ESC;
                        dane[5 + i] = typD2Mini;
                        len = i + 6;
                        break;
                    case 2:
                        dane[0] = ESC;
                        dane[1] = typBeata;       
                        dane[2] = 0x48;
                        dane[3] = 0x45;
                        dane[4] = 0x52;
                        c = numerDoby.ToCharArray();
                        // Case 2 appends the first and last numbers after the day, each preceded
                        // by LF, then the closing ESC pair; j ends as the frame length.
                        int j = 5;
                        for(i = 0; i < c.Length; i ++)
                            dane[j++] = (byte)c[i];
                        dane[j++] = 0x0A;
                        c = nrP.ToString().ToCharArray();
                        for (i = 0; i < c.Length; i++)
                            dane[j++] = (byte)c[i];
                        dane[j++] = 0x0A;
                        c = nrK.ToString().ToCharArray();
                        for (i = 0; i < c.Length; i++)
                            dane[j++] = (byte)c[i];
                        dane[j++] = ESC;
                        dane[j++] = typD2Mini;
                        len = j;
                        break;
                }
                try
                {
                    otworzPort();
                    portWrite(dane, 0, len);
                    Thread.Sleep(100);
                    int count = portRead(dane, 0, 1);
                    if (count == 1)
                    {
                        if (dane[0] == ACK)
                        {
                            wyjscieRaportu = Lang.Dane_zostaly_wydrukowane_prawidlowo;
                            return true;
                        }
                        // After a NAK, znajdzOdpowiedz is called so the message carries the
                        // device's own text.
                        if (dane[0] == NAK)
                        {
                            znajdzOdpowiedz();
                            wyjscieRaportu = Lang.Nie_mozna_wydrukowac_danych_z_kopii + "\n" + odpowiedz;
                            return true;
                        }
                        wyjscieRaportu = Lang.Nieprawidlowy_znak;
                        return true;

                    }
                    else
                    {
                        wyjscieRaportu = Lang._Brak_danych;
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    fileFunctions.loguj(ex.ToString());
                    wyjscieRaportu = ex.Message;
                    return false;
                }
            }
            finally
            {
                zamknijPort();
            }
        }

        /// <summary>
        /// Parses a four-hex-character code and looks it up in odpDF5e. A code that is not in the
        /// table or is not valid hex, such as "0002", yields Lang.Nieznany_kod_bledu + ":0002".
        /// </summary>
        private static string odpowiedzDF5(string s)
        {
            try
            {
                return odpDF5e[Convert.ToInt16(s, 16)];
            }
            catch
            {
                return Lang.Nieznany_kod_bledu + ":" + s;
            }
        }

        /// <summary>
        /// Each copy type is an E,E exchange followed by a 14-byte payload of ASCII digits,
        /// prefilled with '0': a letter for the type in byte 0 and the day number, padded to four
        /// digits, in bytes 1 to 4. Once E,E succeeds, the method returns true even when the device
        /// rejects the payload, with the decoded error in wyjscieRaportu. typ 4 and other values
        /// end with false.
        /// </summary>
        private static bool drukujKopieDF5e(int typ, int nrP, int nrK, string numerDoby)
        {
            try
            {
                otworzPort();
                byte[] bytis = new byte[14];
                for (int i = 0; i < bytis.Length; i++)
                    bytis[i] = (byte)'0';
                if (typ == 0)     //dobowe
                {
                    SendSequenceDF5E(new byte[] { (byte)'E', (byte)'E' });
                    if (receiveDF5e())
                    {
                        bytis[0] = (byte)'B';
                        // PadLeft never shortens, so a day such as 12345 sends only its first four
                        // digits, 1234.
                        char[] _numery = numerDoby.PadLeft(4, '0').ToCharArray();
                        for (int i = 0; i < 4; i++)
                            bytis[i + 1] = (byte)_numery[i];
                        SendSequenceDF5E(bytis);
                        if (receiveDF5e())
                        {
                            wyjscieRaportu = Lang.Raport_dobowy_zostal_wydrukowany_prawidlowo;
                            return true;
                        }
                        else
                        {
                            wyjscieRaportu = Lang._Blad + ": " + odpowiedzDF5(df5response);
                            return true;
                        }
                    }
                    else
                    {
                        wyjscieRaportu = Lang.Nie_mozna_wykonac_wydruku;
                        return false;
                    }
                }
                else if (typ == 1)
                {
                    SendSequenceDF5E(new byte[] { (byte)'E', (byte)'E' });
                    if (receiveDF5e())
                    {
                        bytis[0] = (byte)'A';
                        char[] _numery = numerDoby.PadLeft(4, '0').ToCharArray();
                        for (int i = 0; i < 4; i++)
                            bytis[i + 1] = (byte)_numery[i];
                        SendSequenceDF5E(bytis);
                        if (receiveDF5e())
                        {
                            wyjscieRaportu = Lang.Dane_z_calej_doby_zostaly_wydrukowane_prawidlowo;
                            return true;
                        }
                        else
                        {
                            wyjscieRaportu = Lang._Blad + ": " + odpowiedzDF5(df5response);
                            return true;
                        }
                    }
                    else
                    {
                        wyjscieRaportu = Lang.Nie_mozna_wykonac_wydruku;
                        return false;
                    }
                }
                else if (typ == 2)      //parag
                {
                    SendSequenceDF5E(new byte[] { (byte)'E', (byte)'E' });
                    if (receiveDF5e())
                    {
                        bytis[0] = (byte)'C';
                        char[] _numery = numerDoby.PadLeft(4, '0').ToCharArray();
                        for (int i = 0; i < 4; i++)
                            bytis[i + 1] = (byte)_numery[i];
                        // This type puts nrP, padded to four digits, in bytes 10 to 13: day 7 and
                        // number 25 give C0007000000025.
                        _numery = nrP.ToString().PadLeft(4, '0').ToCharArray();
                        for (int i = 0; i < 4; i++)
                            bytis[i + 10] = (byte)_numery[i];
                        SendSequenceDF5E(bytis);
                        if (receiveDF5e())
                        {
                            wyjscieRaportu = Lang._Paragony_zostaly_wydrukowane_prawidlowo;
                            return true;
                        }
                        else
                        {
                            wyjscieRaportu = Lang._Blad + ": " + odpowiedzDF5(df5response);
                            return true;
                        }
                    }
                    else
                    {
                        wyjscieRaportu = Lang.Nie_mozna_wykonac_wydruku;
                        return false;
                    }
                }
                else if (typ == 3)
                {
                    SendSequenceDF5E(new byte[] { (byte)'E', (byte)'E' });
                    if (receiveDF5e())
                    {
                        bytis[0] = (byte)'D';
                        char[] _numery = numerDoby.PadLeft(4, '0').ToCharArray();
                        for (int i = 0; i < 4; i++)
                            bytis[i + 1] = (byte)_numery[i];
                        // This type puts nrP, padded to nine digits, in bytes 5 to 13, so number
                        // 25 fills them with 000000025.
                        _numery = nrP.ToString().PadLeft(9, '0').ToCharArray();
                        for (int i = 0; i < 9; i++)
                            bytis[i + 5] = (byte)_numery[i];
                        SendSequenceDF5E(bytis);
                        if (receiveDF5e())
                        {
                            wyjscieRaportu = Lang.Dane_zostaly_wydrukowane_prawidlowo;
                            return true;
                        }
                        else
                        {
                            wyjscieRaportu = Lang._Blad + ": " + odpowiedzDF5(df5response);
                            return true;
                        }
                    }
                    else
                    {
                        wyjscieRaportu = Lang.Nie_mozna_wykonac_wydruku;
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                fileFunctions.loguj(ex.ToString());
                wyjscieRaportu = ex.Message;
                return false;
            }
            finally
            {
                zamknijPort();
            }
            wyjscieRaportu = Lang.Nie_mozna_wykonac_wydruku;
            return false;
        }

        public static bool odczytDanychRD(int numerRaportu)
        {
            string[] s = new string[2];
            s[0] = "RDR";
            s[1] = "A" + numerRaportu.ToString();
            SendSequenceEStx(s);
            if (!receiveSTX())
                return false;
            if (checkError())
                return false;
            string nr_dobowy = wartoscPola('B');
            string data = wartoscPola('C');
            string czas = wartoscPola('D');
            string nr_raportu = wartoscPola('E');
            string rodzaj = wartoscPola('F');
            string ilosc_parag = wartoscPola('G');
            string ilosc_anul_p = wartoscPola('H');
            string ilosc_faktur = wartoscPola('I');
            return true;
        }

        /// <summary>
        /// Connects over Wi-Fi. It reopens the socket if it is not connected and sets the Wi-Fi
        /// flag before polaczK10, so that call's frames go to the socket; it then reads the unique
        /// number and strips its spaces.
        /// </summary>
        public static void polaczPrzezWifi()
        {
            if (!wifi.Connected)
                openSocket(connectDialog.opcjePolaczenia.IPWifi, connectDialog.opcjePolaczenia.portWifi);
            connectDialog.polaczonyZKasaPrzezWifi = true;
            polaczK10();    
            string s = numerUnikatowyK10();
            if (s != null)
                numerUnikatowyUrzadzenia = s.Replace(" ", "");
            else
                numerUnikatowyUrzadzenia = null;
        }

        /// <summary>
        /// Asks for the device identity with XTR: field B gives the displayed type and field C the
        /// numeric model, which also raises nowaWeryfikacja for the types matched by nowyTypKasy.
        /// On a device error or a missing reply the earlier values stay as they were.
        /// </summary>
        public static void polaczK10()
        {
            string[] s = new string[1];
            s[0] = "XTR";
            SendSequenceEStx(s);
            if (receiveSTX())
            {
                if (checkError())
                    return;
                foreach (string p in polaDanych)
                {
                    if (String.IsNullOrEmpty(p))
                        continue;
                    switch (p[0])
                    {
                        case 'B':
                            typPodlaczonejKasy = p.Substring(1);
                            break;
                        case 'C':
                            // Int32.Parse throws on a non-numeric value, and the exception reaches
                            // the caller.
                            model = Int32.Parse(p.Substring(1));
                            if (nowyTypKasy())
                                nowaWeryfikacja = true;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// True for the register ids that polaczZkasa switches to the STX format; every id matched
        /// by toJestKasaOnline counts too.
        /// </summary>
        public static bool nowyTypKasy()
        {
            return model == typ10_Zeta || model == typ10_D10 || model == typ10_MeraPlus || model == typ10_K11 || model == typ10_K12 || model == typ10_Teta || model == typS10_2cale || model == typS10_3cale
                || toJestKasaOnline();
        }

        /// <summary>
        /// Selects a multiplexer channel. Type 1 encodes channels 1 to 4 in the RTS and DTR lines:
        /// 1 is RTS on and DTR off, 2 both on, 3 both off, 4 RTS off and DTR on; other channel
        /// numbers leave the lines unchanged. Any other type raises RTS, writes 0xFE and the
        /// channel byte, holds them for 500 ms and drops RTS.
        /// </summary>
        public static void ustawKanalMultiplexera(int typ, int kanal)
        {
            if(typ == 1)
            {
                switch(kanal)
                {
                    case 1:
                        port.RtsEnable = true;
                        port.DtrEnable = false;
                        return;                        
                    case 2:
                        port.RtsEnable = true;
                        port.DtrEnable = true;
                        
                        return;
                    case 3:
                        port.RtsEnable = false;
                        port.DtrEnable = false;
                        
                        return;
                    case 4:
                        port.RtsEnable = false;
                        port.DtrEnable = true;
                        
                        return;
                    default:
                        return;
                }
            }
            port.RtsEnable = true;
            // This write goes straight to the port rather than through portWrite, so it is not
            // logged.
            port.Write(new byte[] { 0xFE, (byte)kanal }, 0, 2);
            Thread.Sleep(500);
            port.RtsEnable = false;
        }

        /// <summary>
        /// Identifies the connected device. It sets model, typPodlaczonejKasy, nowaWeryfikacja and
        /// stxNaRS, and for protocol 2 also df5NewVersion, then fetches the unique number while the
        /// port is still open. Failures are not thrown: bladPolaczenia gets the message, and a
        /// KeyNotFoundException from the models table is reported as an unsupported device.
        /// </summary>
        public static void polaczZkasa()
        {
            typPodlaczonejKasy = "";
            try
            {
                otworzPort();

                if (connectDialog.opcjePolaczenia.rodzajPolaczenia_Protokol == 0)
                {
                    // The ESC reply is ACK, a model byte and a program version byte; up to 10
                    // bytes are read after a 200 ms pause.
                    portWrite(new byte[] { comm.ESC, 0xFE }, 0, 2);     //zapytanie o model i wersje
                    Thread.Sleep(200);
                    int count = portRead(dane, 0, 10);
                    if (dane[0] == comm.NAK)
                    {
                        throw new Exception(Lang.Kasa_odpowiedziala_NAK);
                    }
                    else if (count > 2 && dane[0] == comm.ACK)
                    {
                        nowaWeryfikacja = false;
                        wersjaProgramu = dane[2];
                        model = dane[1];
                        // These two ids are asked again with XTR under a 500 ms read timeout. If
                        // that fails, the catch falls back to the models table, and the finally
                        // restores the original timeout.
                        if (model == 124 || model == 129)      //Mera E / MERA E 2014 EFV
                        {
                            int timeout = port.ReadTimeout;
                            try
                            {
                                port.ReadTimeout = 500;
                                string[] s = new string[1];
                                s[0] = "XTR";
                                SendSequenceEStx(s);
                                if (receiveSTX())
                                {
                                    string[] pola = split(dane);
                                    foreach (string p in pola)
                                    {
                                        if (String.IsNullOrEmpty(p))
                                            continue;
                                        switch (p[0])
                                        {
                                            case 'B':
                                                typPodlaczonejKasy = p.Substring(1);
                                                break;
                                            case 'C':
                                                model = Int32.Parse(p.Substring(1));
                                                break;
                                        }
                                    }
                                }
                            }
                            catch
                            {
                                // A lookup miss here leaves the catch as a KeyNotFoundException
                                // and ends up in the outer catch.
                                typPodlaczonejKasy = models[(byte)model];
                            }
                            finally
                            {
                                port.ReadTimeout = timeout;
                            }
                        }
                        else
                        {
                            typPodlaczonejKasy = models[(byte)model];
                        }
                        // IndexOf also matches longer names that contain the searched text. Such a
                        // name is replaced when the program version is 2 or higher, and version 3
                        // or higher enables the newer verification.
                        if (typPodlaczonejKasy.IndexOf("Mera E") >= 0)
                        {
                            if (wersjaProgramu >= 2)
                                typPodlaczonejKasy = "Mera TE";
                            if (wersjaProgramu >= 3)
                                nowaWeryfikacja = true;
                        }
                        if (model == 154 || model == 155 || model == 164 || model == 165 || model == 166 || model == 167 || model == 168 || model == 171)
                            nowaWeryfikacja = true;
                        // Switching the protocol option to 1 here makes numerUnikatowy below, and
                        // every later call, use STX frames for these devices.
                        if (nowyTypKasy())
                        {
                            connectDialog.opcjePolaczenia.rodzajPolaczenia_Protokol = 1;
                            stxNaRS = true;
                            nowaWeryfikacja = true;
                        }
                        if (toJestUrzadzenieOnline())
                            stxNaRS = true;
                    }
                    else
                    {
                        throw new Exception(Lang.Nieznana_odpowiedz + ": " + dane[0].ToString());
                    }
                }
                else if (connectDialog.opcjePolaczenia.rodzajPolaczenia_Protokol == 1)
                {
                    polaczK10();
                }
                else if (connectDialog.opcjePolaczenia.rodzajPolaczenia_Protokol == 2)   //DF-5e
                {
                    // Protocol 2 runs at 9600 baud. E,S must succeed before W returns the version,
                    // which is read from the three characters at bytes 11 to 13; "003" gives 3 and
                    // marks the newer version.
                    port.BaudRate = 9600;                    
                    SendSequenceDF5E(new byte[] { (byte)'E', (byte)'S' });
                    if (receiveDF5e())
                    {
                        SendSequenceDF5E(new byte[] { (byte)'W' });
                        if (receiveDF5e())
                        {
                            df5NewVersion = false;
                            string s = ((char)dane[11]).ToString() + ((char)dane[12]).ToString() + ((char)dane[13]).ToString();
                            if(Int32.Parse(s) >= 3)   //wersje od 3.000.000
                            {
                                df5NewVersion = nowaWeryfikacja = true;
                            }
                            typPodlaczonejKasy = "DF5e";
                        }
                    }
                }
                // Runs while the port is still open. On serial, numerUnikatowyRS closes the port
                // in its own finally, so the zamknijPort below then finds nothing to close.
                numerUnikatowy();
            }
            catch (Exception ex)
            {
                if (ex is KeyNotFoundException)
                    bladPolaczenia = Lang.Program_nie_obsluguje_podlaczonego_urzadzenia;
                else
                    bladPolaczenia = ex.Message;
                fileFunctions.loguj(ex.ToString());
            }
            finally
            {
                zamknijPort();
            }
        }

        /// <summary>
        /// Over Wi-Fi this asks with FNR and strips spaces from the result; otherwise
        /// numerUnikatowyRS picks the command by protocol.
        /// </summary>
        public static string numerUnikatowy()
        {
            if (connectDialog.polaczonyZKasaPrzezWifi)
            {
                string s = numerUnikatowyK10();
                if (s == null)
                    return null;
                return s.Replace(" ", "");
            }
            return numerUnikatowyRS();
        }

        /// <summary>
        /// Returns field B of the FNR reply, or null when no B field or no reply arrives. Device
        /// error 219 yields the fixed placeholder "xxx yyyyyyyyyy" instead of null; any other error
        /// yields null.
        /// </summary>
        private static string numerUnikatowyK10()
        {
            string[] s = new string[1];
            s[0] = "FNR";
            SendSequenceEStx(s);
            if(receiveSTX())
            {
                if (checkError())
                {
                    if(numerBledu == 219)
                        return "xxx yyyyyyyyyy";
                    return null;
                }
                string[] pola = split(dane);
                foreach(string p in pola)
                {
                    if (p.StartsWith("B"))
                        return p.Substring(1);
                }
            }
            return null;
        }

        /// <summary>
        /// Reads the unique number in the configured format and stores it, spaces removed, in
        /// numerUnikatowyUrzadzenia. On an exception it returns the exception message instead of a
        /// number, after logging it and storing it in bladPolaczenia.
        /// </summary>
        public static string numerUnikatowyRS()
        {
            string result = null;
            try
            {
                otworzPort();
                if (connectDialog.opcjePolaczenia.rodzajPolaczenia_Protokol == 0)
                {
                    // The ESC sequence tries one request and falls back to a second on NAK. After
                    // a second NAK it reads a status byte whose bit 4 (value 16) adds the
                    // cleared-RAM text to the thrown message.
                    portWrite(new byte[] { comm.ESC, 0x65 }, 0, 2);     //FN
                    Thread.Sleep(300);
                    int count = portRead(dane, 0, 15);
                    if (dane[0] == comm.NAK)
                    {
                        portWrite(new byte[] { comm.ESC, 0x71 }, 0, 2);     //po Z
                        Thread.Sleep(200);
                        count = portRead(dane, 0, 15);
                        if (dane[0] == comm.NAK)
                        {                            
                            odpowiedz = "";
                            portWrite(new byte[] { comm.ESC, 0x94 }, 0, 2);     //status
                            Thread.Sleep(100);
                            count = portRead(dane, 0, 1);
                            if ((dane[0] & 16) != 0)
                                odpowiedz = Lang.Skasowana_pamiec_RAM;
                            throw new Exception(Lang.Kasa_odpowiedziala_NAK + "\n" + odpowiedz);
                        }
                    }
                    if (dane[0] == 0x01)
                    {
                        throw new Exception(Lang.Skasowana_pamiec_RAM);
                    }
                    // The reply is ACK followed by the characters of the number; every byte after
                    // ACK, up to count, is taken.
                    if (count > 2 && dane[0] == comm.ACK)
                    {
                        for (int i = 1; i < count; i++)
                        {
                            result += ((char)dane[i]).ToString();
                        }
                    }
                    else
                    {
                        throw new Exception(Lang.Nieznana_odpowiedz + ": " + dane[0].ToString());
                    }
                }
                else if (connectDialog.opcjePolaczenia.rodzajPolaczenia_Protokol == 1)
                {
                    result = numerUnikatowyK10();
                }
                else if (connectDialog.opcjePolaczenia.rodzajPolaczenia_Protokol == 2)   //DF-5e
                {
                    port.BaudRate = 9600;
                    byte[] b;
                    if(!df5NewVersion)
                        b = new byte[] { (byte)'B', (byte)'5' };
                    else
                        b = new byte[] { (byte)'P', (byte)'I' };
                    SendSequenceDF5E(b);
                    if (receiveDF5e())
                    {
                        if (!df5NewVersion)
                        {
                            result = System.Text.Encoding.ASCII.GetString(dane, 7, 12);
                        }
                        else
                        {
                            result = System.Text.Encoding.ASCII.GetString(dane, 7, 14);
                        }
                    }
                    else
                    {
                        // On a failed reply, the code at bytes 1 and 2 decides: I3 and I8 throw
                        // with their own texts, and any other code leaves result null.
                        string s_bladu = enc.GetString(dane, 1, 2);
                        if (s_bladu == "I3")
                            throw new Exception(Lang.Drukarka_zglasza_blad_w_pamieci_RAM);
                        else if (s_bladu == "I8")
                            throw new Exception(Lang.Rozkaz_niemozliwy_w_trybie_transakcji);
                    }
                }
            }
            catch (Exception ex)
            {
                fileFunctions.loguj(ex.ToString());
                bladPolaczenia = ex.Message;
                return ex.Message;
            }
            finally
            {
                zamknijPort();
            }
            if (result == null)
                return null;
            return numerUnikatowyUrzadzenia = result.Replace(" ", "");
        }

        /// <summary>
        /// One listing entry: nazwa is the path, typ is typPlik or typKatalog, rozmiar is the size
        /// in bytes, and data is the date text, whose format differs by source.
        /// </summary>
        public struct plikDanych
        {
            public string nazwa;
            public byte typ;
            public long rozmiar;
            public string data;
        }

        /// <summary>
        /// Starts card reading on the ESC printer and takes the unique number and the card label
        /// from the first two LF-separated lines of the reply payload, which begins at byte 7. A
        /// NAK throws with the device's explanation. The port must already be open.
        /// </summary>
        public static void inicjowanieOdczytuMera()
        {
            numerU = etykietaKarty = "";
            portWrite(new byte[] { ESC, typBeata, 0x4C, 0x65, 0x49, ESC, typD2Mini }, 0, 7);
            Thread.Sleep(200);
            //odczyt danych
            //KONIEC = LeN
            int count = portRead(dane, 0, 100);
            if (count > 0 && dane[0] == NAK)
            {
                znajdzOdpowiedz();
                wyjscieRaportu = Lang.Nie_mozna_zainicjowac_drukarki_do_odczytu_Blad + ":\n" + odpowiedz;
                throw new Exception(Lang.NAK_na_inicjowanie_odczytu_karty +"\n" + wyjscieRaportu);
            }
            // count - 8 skips the 7 header bytes and the final byte. A reply shorter than 8 bytes
            // makes the length negative and throws, and a reply with fewer than two lines throws
            // when k[1] is read.
            string s = enc.GetString(dane, 7, count - 8);
            string[] k = s.Split('\n');
            ///k 0 - numer unikatowy
            comm.numerU = k[0];
            comm.etykietaKarty = k[1];
        }

        /// <summary>
        /// Lists the printer's card in chunks: the first request asks for the listing, and each
        /// later one asks for the next chunk, until a reply marked LeN at bytes 4 to 6. Each
        /// chunk's payload is lines grouped in threes: name, hex size, date. A NAK or a stop
        /// request gives null. The port is left open, and only opEnd is set on exit.
        /// </summary>
        public static List<plikDanych> listujMeraE()
        {
            wyjscieRaportu = "";     
            List<plikDanych> lista = new List<plikDanych>();
            otworzPort();
            try
            {
                inicjowanieOdczytuMera();

                portWrite(new byte[] { ESC, typBeata, 0x4C, 0x65, 0x4C, 0x42, 0x54, ESC, typD2Mini }, 0, 9);     //lista katalogów
                while (true)
                {
                    int count = 500;    
                    int n = 0;
                    // Up to 500 polls 5 ms apart gather one reply. It is complete once its length
                    // field in bytes 2 and 3, plus 4 bytes, has arrived, so a length of 0x012C
                    // (300) waits for 304 bytes.
                    while (count-- > 0)
                    {
                        if (port.BytesToRead > 0)
                            n += portRead(dane, n, 1024);
                        else
                            Thread.Sleep(5);
                        if (n > 5 && n >= (dane[2] << 8) + dane[3] + 4)
                            break; 
                    }
                    if (n == 0)
                        throw new Exception(Lang.Timeout_odbierania);
                    if (n > 0 && dane[0] == NAK)
                    {
                        znajdzOdpowiedz();
                        wyjscieRaportu = Lang.Nie_mozna_pobrac_danych_z_kopii + "\n" + odpowiedz;
                        lista = null;
                        break;
                    }

                    if (dane[4] == 'L' && dane[5] == 'e' && dane[6] == 'N')      //koniec
                        break;    
                    
                    string s = enc.GetString(dane, 7, n - 8);
                    string[] lines = s.Split('\n');
                    plikDanych linia = new plikDanych();
                    for (int i = 0; i < lines.Length; i++)
                    {
                        if (cardReadingInfoDialog.zakoncz)
                        {
                            wyjscieRaportu = Lang.Odczyt_zostal_przerwany;
                            return null;
                        }
                        string oneLine = lines[i];
                        // The grouping restarts with every chunk, so each chunk must hold whole
                        // three-line entries; a trailing partial group is not added.
                        switch (i % 3)
                        {
                            case 0:
                                linia = new plikDanych();
                                // A leading 'd' marks a directory; the name starts at index 2, and
                                // its slashes become backslashes.
                                if (oneLine.StartsWith("d"))
                                {
                                    linia.typ = 1;    //katalog
                                }
                                else
                                {
                                    linia.typ = 0;
                                    iloscPlikow++;
                                }                       
                                linia.nazwa = oneLine.Substring(2).Replace('/', '\\');
                                break;
                            case 1:
                                // The size is hex text: "1F4" gives 500.
                                linia.rozmiar = Convert.ToInt32(oneLine, 16);
                                break;
                            case 2:
                                linia.data = oneLine;
                                lista.Add(linia);
                                break;
                        }
                    }
                    Array.Clear(dane, 0, dane.Length);
                    portWrite(new byte[] { ESC, typBeata, 0x4C, 0x65, 0x4C, 0x43, 0x54, ESC, typD2Mini }, 0, 9);     //lista katalogów
                }
                return lista;
            }
            catch (Exception ex)
            {
                wyjscieRaportu = ex.Message;
                fileFunctions.loguj(ex.ToString());
                return null;
            }
            finally
            {
                opEnd = true;
            }
        }

        /// <summary>
        /// Downloads one file from the ESC printer's card into danePliku, which must already be
        /// large enough. Each reply's length field minus 6 gives the number of data bytes, copied
        /// from byte 7, and each chunk is acknowledged with a continue frame until a reply marked
        /// LeE arrives.
        /// </summary>
        public static bool pobierzPlikMeraE(string sciezka, ref byte[] danePliku)
        {
            opEnd = false;
            wyjscieRaportu = "";
            try
            {
                dane[0] = ESC;
                dane[1] = typBeata;
                dane[2] = 0x4C;
                dane[3] = 0x65; dane[4] = 0x42; dane[5] = 0x52; dane[6] = 0x41;
                dane[7] = 0x57;
                dane[8] = 0x0A;
                dane[9] = 0x30;
                // The path follows the fixed request header from byte 10, one byte per character.
                int i = 0;
                for (; i < sciezka.Length; i++)
                    dane[10 + i] = (byte)sciezka[i];
                dane[10 + i++] = ESC;
                dane[10 + i++] = typD2Mini;
                portWrite(dane, 0, 10 + i);

                int ind = 0;
                do
                {
                    int tCount = 500;
                    int read = 0;
                    while (tCount-- > 0)
                    {
                        if (port.BytesToRead > 0)
                            read += portRead(dane, read, 1024);
                        else
                            Thread.Sleep(5);
                        if (read > 5 && read >= (dane[2] << 8) + dane[3] + 4)
                            break;
                    }
                    if (read > 0 && dane[0] == NAK)
                    {
                        znajdzOdpowiedz();
                        wyjscieRaportu = Lang.Nie_mozna_pobrac_danych_z_kopii + "\n" + odpowiedz;
                        return false;
                    }
                    if(read == 0)
                        throw new Exception("Timeout odbierania");
                    if (cardReadingInfoDialog.zakoncz)
                    {
                        wyjscieRaportu = Lang.Odczyt_zostal_przerwany;
                        return false;
                    }
                    if (dane[4] == 'L' && dane[5] == 'e' && dane[6] == 'E')      //koniec
                    {
                        break;
                    }
                    // A length field of 0x0106 (262) yields 256 data bytes.
                    int len = dane[2] << 8;
                    len += dane[3];
                    len -= 6;
                    Array.Copy(dane, 7, danePliku, ind, len);
                    ind += len;
                    iloscBajtow += len;
                    odczytano1Plik += len;
                    Array.Clear(dane, 0, dane.Length);
                    portWrite(new byte[] { ESC, typBeata, 0x4C, 0x65, 0x43, ESC, typD2Mini }, 0, 7);
                }
                while (true);                
                return true;
            }
            catch (Exception ex)
            {
                wyjscieRaportu = ex.Message;
                fileFunctions.loguj(ex.ToString());
                return false;
            }
            finally
            {
                opEnd = true;
            }
        }

        /// <summary>
        /// Sends ESC 29 and, on ACK, the byte 0x03, then returns up to 500 received bytes as ASCII;
        /// without ACK it returns the single byte already read.
        /// </summary>
        public static string x1()
        {
            string result = "";
            port.DiscardInBuffer();
            portWrite(new byte[] { ESC, 29 }, 0, 2);
            Thread.Sleep(100);
            int count = portRead(dane, 0, 1);
            if (dane[0] == comm.ACK)
            {
                portWrite(new byte[] { 0x03 }, 0, 1);
                Thread.Sleep(300);
                count = portRead(dane, 0, 500);
            }           
            return Encoding.ASCII.GetString(dane, 0, count);            
        }

        /// <summary>
        /// Uses the same two-step request as x1, but with 0x01. A reply starting with 0 carries a
        /// code in byte 2; codes 0, 2, 3, 4 and 5 map to messages and other codes give an empty
        /// string. A non-zero first byte gives the unknown-error text, and no ACK returns an empty
        /// string.
        /// </summary>
        private static string bladRozszerzonyKasaE()
        {
            string wyj = "";
            port.DiscardInBuffer();
            portWrite(new byte[] { ESC, 29 }, 0, 2);     //blad rozsz
            Thread.Sleep(100);
            int count = portRead(dane, 0, 1);
            if (dane[0] == comm.ACK)
            {
                portWrite(new byte[] { 0x01 }, 0, 1);     //blad rozsz
                Thread.Sleep(300);
                portRead(dane, 0, 10);
                if (dane[0] == 0)
                {
                    if (dane[2] == 0)
                        wyj += Lang.Brak_komunikacji_z_karta_SD;
                    if (dane[2] == 2)
                        wyj += Lang.Brak_mozliwosci_odczytu_brak_karty_zapis_weryfikacja_lub_bledne_dane;
                    if (dane[2] == 3)
                        wyj += Lang.Dane_zostaly_zmienione_podczas_zapisu;
                    if (dane[2] == 4)
                        wyj += Lang.Nie_podano_nazwy_pliku;
                    if (dane[2] == 5)
                        wyj += Lang.Podany_plik_nie_istnieje;
                }
                else
                    wyj = Lang._Nieznany_blad;
            }
            return wyj;
        }

        /// <summary>
        /// The local port switches to 115200 baud only after the device ACKs the request, so both
        /// sides change together.
        /// </summary>
        public static bool ustaw115200()
        {
            portWrite(new byte[] { ESC, 112 }, 0, 2);     //115200
            Thread.Sleep(100);
            portRead(dane, 0, 1);
            if (dane[0] == ACK)
            {
                port.BaudRate = 115200;
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// Starts card reading on the ESC register. After the request, a reply byte 0x01 means
        /// cleared RAM; otherwise a zero byte is sent and the answer is drained. A reply starting
        /// with 0 holds two NUL-terminated strings, the unique number and the card label, so 00 'A'
        /// 'B' 00 'C' 00 gives "AB" and "C"; anything else fetches the extended error.
        /// </summary>
        public static bool inicjowanieKasyE()
        {
            if (connectDialog.polaczonyZKasaPrzezLAN)
                return lann.inicjowanieKasaE();
            numerU = etykietaKarty = "";
            portWrite(new byte[] { ESC, 104 }, 0, 2);     //inicjowanie odczytu
            Thread.Sleep(200);
            //odczyt danych                            
            int count = portRead(dane, 0, 1);
            if (count == 1 && dane[0] == 0x01)
            {
                wyjscieRaportu = Lang.Skasowana_pamiec_RAM;
                return false;
            }
            portWrite(new byte[1], 0, 1);
            Thread.Sleep(500);
            count = 0;
            // Reading continues as long as new bytes are pending after each 100 ms pause.
            while (port.BytesToRead > 0)
            {
                count += portRead(dane, count, 500);
                Thread.Sleep(100);
            }
            if (dane[0] == 0)
            {
                int i = 1;
                for (; i < count && dane[i] != 0; i++)
                    numerU += ((char)dane[i]).ToString();
                i++;
                for (; i < count && dane[i] != 0; i++)
                    etykietaKarty += ((char)dane[i]).ToString();
            }
            else
            {
                wyjscieRaportu = Lang.Blad_rozszerzony + "\n" + bladRozszerzonyKasaE();
                return false;
            }
            return true;
        }
        /// <summary>
        /// Lists the register's card one entry per round: each round sends the init command, waits
        /// for ACK, then sends 1 the first time and 2 afterwards. A status-0 record with flag bit 0
        /// clear ends the listing and returns it. Status 0x6C returns null, status 134 ends with
        /// the extended error and null, and any other status byte moves on to the next round.
        /// </summary>
        public static List<plikDanych> listujKasaE()
        {
            if (connectDialog.polaczonyZKasaPrzezLAN)
                return lann.listujKasaE();
            Array.Clear(comm.dane, 0, comm.dane.Length);
            wyjscieRaportu = "";     
            List<plikDanych> lista = new List<plikDanych>();
            otworzPort();

            try
            {
                if (!inicjowanieKasyE())
                    return null;

                bool firstOne = true;            
                while(true)
                {
                    if (cardReadingInfoDialog.zakoncz)
                    {
                        wyjscieRaportu = Lang.Odczyt_zostal_przerwany;
                        return null;
                    }
                    port.DiscardInBuffer();
                    portWrite(new byte[] { ESC, 104 }, 0, 2);     //inicjowanie odczytu
                    int count = portRead(dane, 0, 1);               //ACK
                    if (count > 0 && dane[0] == comm.ACK)
                    {
                        Array.Clear(comm.dane, 0, 250);
                        if (firstOne)
                        {
                            portWrite(new byte[] { 1 }, 0, 1);     //pierwszy raz
                            firstOne = false;
                        }
                        else
                        {
                            portWrite(new byte[] { 2 }, 0, 1);    //dalej
                        }
                    }
                    else
                    {
                        wyjscieRaportu = Lang.Blad_odczytu + " (" + count.ToString() + "; " + dane[0].ToString() + ")";
                        return null;
                    }
                    //odczyt danych
                    //KONIEC = 134
                    int timeout = typK10Rumunska;
                    count = 0;
                    while(timeout-- > 0)
                    {
                        if (port.BytesToRead >= 215)
                        {
                            count += portRead(dane, count, 250);
                            break;
                        }
                        Thread.Sleep(1);
                    }
                    if (count == 0)
                    {
                        wyjscieRaportu = Lang.Brak_odpowiedzi_z_kasy;
                        return null;
                    }
                    if (dane[0] == 0)     //dane odczytane prawidłowo
                    {
                        byte b = dane[1];
                        if ((b & 1) != 0)           //istnieje ten plik
                        {
                            plikDanych p = new plikDanych();
                            if ((b & 2) == 2)      //plik
                            {
                                p.typ = 0;
                                iloscPlikow++;
                            }
                            else
                                p.typ = 1;        //katalog
                            // The size is stored low byte first: bytes 00 10 00 00 give 4096.
                            p.rozmiar = dane[2] + (dane[3] << 8) + (dane[4] << 16) + (dane[5] << 24);
                            p.data = "";            //rrrr-mm-dd-gg:mm:ss
                            for (int i = 0; i < 7; i++)
                            {
                                // Seven packed-decimal bytes become 14 digits, one per nibble;
                                // byte 0x20 gives "20".
                                p.data += (((char)((dane[i + 6] >> 4) + 48)).ToString() + ((char)((dane[i + 6] & 15) + 48)).ToString());
                            }
                            p.nazwa = "";
                            // The name starts at byte 14 and ends at the first zero byte.
                            for (int i = 14; i < count; i++)
                            {
                                if (dane[i] == 0)
                                    break;
                                p.nazwa += ((char)dane[i]).ToString();
                            }
                            lista.Add(p);
                        }
                        else
                            return lista;
                    }
                    else if (dane[0] == 0x6C)       //parametr poza zakresem, nie listujemy tego katalogu
                    {
                        wyjscieRaportu = Lang._Parametr_poza_zakresem;
                        return null;
                    }
                    else if (dane[0] == 134)       //koniec
                    {                                        
                        break;                        
                    }
                }
                wyjscieRaportu = Lang.Blad_rozszerzony + "\n" + bladRozszerzonyKasaE();
                return null;
            }
            catch (Exception ex)
            {
                wyjscieRaportu = ex.Message;
                fileFunctions.loguj(ex.ToString());
                return null;
            }
            finally
            {
                opEnd = true;
            }
        }
        /// <summary>
        /// Downloads one file from the register's card in chunks. The first round sends command 3
        /// with the path and later rounds send 4; each status-0 reply carries a length byte and
        /// that many data bytes from byte 2. A length of 0 ends the file with true, and status 134
        /// ends with the extended error and false.
        /// </summary>
        public static bool pobierzPlikKasaE(string sciezka, ref byte[] danePliku)
        {
            if (connectDialog.polaczonyZKasaPrzezLAN)
                return lann.pobierzPlikKasaE(sciezka, ref danePliku);
            opEnd = false;
            wyjscieRaportu = "";
            try
            {
                bool first = true;                
                Array.Clear(comm.dane, 0, comm.dane.Length);
                // The request is built at offset 10, so the one-byte ACK read into dane[0] does
                // not overwrite it before it is sent.
                comm.dane[10] = 3;
                string s = "0:" + sciezka + "\0";
                int i = 0;
                for (; i < s.Length; i++)
                    comm.dane[11 + i] = (byte)s[i];
                int len = i + 1;

                long ind = 0;
                do
                {
                    if (cardReadingInfoDialog.zakoncz)
                    {
                        wyjscieRaportu = Lang.Odczyt_zostal_przerwany;
                        return false;
                    }
                    port.DiscardInBuffer();
                    portWrite(new byte[] { ESC, 104 }, 0, 2);     //inicjowanie odczytu
                    int count = portRead(dane, 0, 1);               //ACK
                    if (count > 0 && dane[0] == comm.ACK)
                    {
                        if (first)
                        {
                            // The first write sends 201 bytes from offset 10: the command byte and
                            // a 200-byte path field, zero-padded, so "0:" + path + NUL must fit in
                            // 200 bytes.
                            portWrite(comm.dane, 10, 3 + 198);     //pierwszy raz. comm.dane[10] = 3
                            first = false;
                        }
                        else
                        {
                            portWrite(new byte[] { 4 }, 0, 1);    //dalej
                        }
                        // Clearing the first 250 bytes also erases the request template, which
                        // later rounds no longer need because they send only 4.
                        Array.Clear(comm.dane, 0, 250);
                    }
                    else
                    {
                        wyjscieRaportu = Lang.Blad_odczytu + " (" + count.ToString() + "; " + dane[0].ToString() + ")";
                        return false;
                    }
                    //odczyt danych
                    //KONIEC = 134
                    int timeout = typK10Rumunska;
                    count = 0;
                    while (timeout-- > 0)
                    {
                        if (port.BytesToRead >= 215)
                        {
                            count += portRead(dane, count, 250);
                            break;
                        }
                        Thread.Sleep(1);
                    }
                    if (count == 0)
                    {
                        wyjscieRaportu = Lang.Brak_odpowiedzi_z_kasy;
                        return false;
                    }
                    if (dane[0] == 0)     //dane odczytane prawidłowo
                    {
                        if (dane[1] > 0)
                        {
                            iloscBajtow += dane[1];
                            odczytano1Plik += dane[1];
                            // A length byte of 200 copies bytes 2 to 201 into danePliku at ind, so
                            // danePliku must be sized for the whole file.
                            Array.Copy(dane, 2, danePliku, ind, dane[1]);
                            ind += dane[1];
                        }
                        else
                        {
                            return true;
                        }
                    }
                    else  if (dane[0] == 134)       //koniec
                    {
                        break;
                    }
                }
                while (true);                
                wyjscieRaportu = Lang.Blad_rozszerzony + "\n" + bladRozszerzonyKasaE();
                return false;
            }
            catch (Exception ex)
            {
                wyjscieRaportu = ex.Message;
                fileFunctions.loguj(ex.ToString());
                return false;
            }
            finally
            {
                opEnd = true;
            }
        }

        /// <summary>
        /// Turns an STX error code into text with a YER query: field U of the reply, with %s
        /// replaced by the extra fields that split collected from the original error reply.
        /// daneZOpisemBledu still holds those fields as long as the YER reply's first field is
        /// empty, because split rewrites it only otherwise.
        /// </summary>
        private static string odpowiedzK10(string s)
        {
            try
            {
                SendSequenceEStx(new string[] { "YER", "T" + s });
                if (receiveSTX())
                {
                    string[] pola = split(dane);
                    foreach (string p in pola)
                    {
                        if (p.StartsWith("U"))
                            return p.Substring(1).Replace("%s", daneZOpisemBledu);
                    }
                    return Lang.Bledna_odpowiedz;
                }
                else
                    return Lang.Blad_komunikacji;
            }
            catch(Exception ex)
            {
                fileFunctions.loguj(ex.ToString());
                return Lang.Kod_bledu +" " + s + "\n" + Lang.Nie_mozna_pobrac_opisu_z_kas + "\n" + ex.Message;
            }
        }

        /// <summary>
        /// Sequence number placed in every STX frame; it is incremented for each frame and wraps as
        /// a uint.
        /// </summary>
        private static uint commandID = 1;

        /// <summary>
        /// Builds and sends one STX frame: STX, the command id, FS, the data fields joined by GS,
        /// four checksum bytes from Crc16.ComputeChecksumBytes over everything between STX and the
        /// checksum, and ETX. Errors are logged and stored in bladPolaczenia, not thrown.
        /// </summary>
        private static void SendSequenceEStx(string[] dataFields)
        {
            string[] commandFrame = { (commandID++).ToString() };
            try
            {
                if (commandFrame == null || commandFrame.Length == 0 || dataFields == null)
                    return;
                                
                int len = 0;
                foreach (string s in commandFrame)
                    len += s.Length;
                // With a single command string the separator count, Length - 1, is zero, so this
                // array holds just the id's digits.
                byte[] commandFrameBytes = new byte[len + commandFrame.Length - 1];
                int ind = 0;
                for (int i = 0; i < commandFrame.Length; i++)
                {
                    string s = commandFrame[i];
                    byte[] _dane = Encoding.ASCII.GetBytes(s);
                    Array.Copy(_dane, 0, commandFrameBytes, ind, _dane.Length);
                    ind += _dane.Length;
                    if (i != commandFrame.Length - 1)
                        commandFrameBytes[ind++] = 0x1D;
                }


                len = 0;
                foreach (string s in dataFields)
                    len += s.Length;
                ind = 0;
                // An empty dataFields array makes this size -1; the allocation throws, and the
                // frame is not sent.
                byte[] dataFieldsBytes = new byte[len + dataFields.Length - 1];
                for (int i = 0; i < dataFields.Length; i++)
                {
                    string s = dataFields[i];
                    byte[] _dane = Encoding.ASCII.GetBytes(s);
                    Array.Copy(_dane, 0, dataFieldsBytes, ind, _dane.Length);
                    ind += _dane.Length;
                    if (i != dataFields.Length - 1)
                        dataFieldsBytes[ind++] = 0x1D;
                }

                // Example: id "7" and fields {"FNR"} give 1 + 3 + 7 = 11 bytes: STX at 0, '7' at
                // 1, FS at 2, FNR at 3 to 5, checksum at 6 to 9 and ETX at 10. The extra 7 bytes
                // are STX, FS, four checksum bytes and ETX.
                byte[] data = new byte[commandFrameBytes.Length + dataFieldsBytes.Length + 1 + 2 + 4];
                data[0] = 0x02;
                ind = 1;
                Array.Copy(commandFrameBytes, 0, data, ind, commandFrameBytes.Length);
                ind += commandFrameBytes.Length;
                data[ind++] = 0x1C;
                Array.Copy(dataFieldsBytes, 0, data, ind, dataFieldsBytes.Length);


                // data.Length - 6 leaves out STX, the four checksum bytes and ETX, so in the
                // example the checksum covers bytes 1 to 5.
                byte[] crcT = new byte[data.Length - 6];    
                Array.Copy(data, 1, crcT, 0, crcT.Length);
                byte[] b = Crc16.ComputeChecksumBytes(crcT);

                data[data.Length - 5] = b[0];
                data[data.Length - 4] = b[1];
                data[data.Length - 3] = b[2];
                data[data.Length - 2] = b[3];
                data[data.Length - 1] = (byte)TelnelixSTXProtocol.ETX;

                portWrite(data, 0, data.Length);
            }
            catch (Exception ex)
            {
                fileFunctions.loguj(ex.ToString());
                bladPolaczenia = ex.Message;
            }
        }

        /// <summary>
        /// Receives one STX reply into dane and splits it into polaDanych. Over Wi-Fi it returns
        /// false only when no first byte arrives in time, and a frame without STX at the start or
        /// ETX at the end throws. Over serial a silent line makes the port read throw
        /// TimeoutException, so that path either returns true or throws.
        /// </summary>
        private static bool receiveSTX()
        {
            // The buffer is cleared because split searches the whole 2048 bytes from the end for
            // the last ETX.
            Array.Clear(dane, 0, dane.Length);            
            if (connectDialog.polaczonyZKasaPrzezWifi)
            {
                int count = 0;
                int timeCounter = 0;
                // The limit is 30000 ms for typD2Mini and 5000 ms (typK10Rumunska) for every other
                // model.
                int timeLimit = model == typD2Mini ? 30000 : typK10Rumunska;
                //czekanie na pojawienie sie danych
                while (wifi.Available < 1)
                {
                    Thread.Sleep(10);
                    timeCounter += 10;
                    if (timeCounter > timeLimit)
                    {
                        wyjscieRaportu = Lang.Timeout_odbierania;
                        return false;
                    }
                }
                //kompletowanie danych
                // Collection stops as soon as the last byte received is ETX, or when no further
                // byte arrives within the same limit as for the first byte.
                timeCounter = 0;
                while (wifi.Available > 0 || timeCounter <= timeLimit)
                {
                    if (wifi.Available > 0)
                    {
                        count += portRead(dane, count, wifi.Available);
                        if (dane[count - 1] == (byte)TelnelixSTXProtocol.ETX)
                            break;
                        timeCounter = 0;
                    }
                    Thread.Sleep(15);
                    timeCounter += 15;
                }
                if (dane[0] != (byte)TelnelixSTXProtocol.STX)
                    throw new Exception(Lang.Brak_STX_w_odpowiedzi);
                if (dane[count - 1] != (byte)TelnelixSTXProtocol.ETX)
                    throw new Exception(Lang.Brak_ETX_w_odpowiedzi);
                polaDanych = split(dane);
                return true;
            }
            else
            {
                //czekanie na dane z kasy
                int timeOut = 4000;
                int count = 0;
                // Each pass blocks in the serial read until data arrives or ReadTimeout expires,
                // and the loop stops as soon as the last byte received is ETX.
                while (timeOut-- > 0)
                {
                    count = count + portRead(dane, count, 500);
                    if (dane[count - 1] == (byte)TelnelixSTXProtocol.ETX)
                        break;
                    Thread.Sleep(5);
                }
                if (dane[0] != (byte)TelnelixSTXProtocol.STX)
                    throw new Exception(Lang.Brak_STX_w_odpowiedzi);
                if (dane[count - 1] != (byte)TelnelixSTXProtocol.ETX)
                    throw new Exception(Lang.Brak_ETX_w_odpowiedzi);
                polaDanych = split(dane);
                return true;
            }
        }

        /// <summary>
        /// Extracts the data fields from the STX frame in buffer: it finds the last ETX, drops the
        /// four checksum bytes before it, skips everything up to the first FS and splits the rest
        /// on GS. For STX, '7', FS, four checksum bytes and ETX at index 7, i ends at 6, the
        /// decoded text is bytes 0 to 2, and the result is one empty field, the no-error reply.
        /// </summary>
        private static string[] split(byte[] buffer)
        {
            int i;
            // The post-decrement leaves i one below the ETX index; with no ETX, i reaches 0 and
            // the check below throws.
            for (i = buffer.Length - 1; i > 0 && buffer[i--] != (byte)TelnelixSTXProtocol.ETX; );
            if (i < 2)
                throw new Exception(Lang.Bledne_dane_w_buforze_odczytu_STX);

            string sRet = codePage.GetString(buffer, 0, i - (2 + 1));
            sRet = sRet.Substring(Array.IndexOf(buffer, (byte)TelnelixSTXProtocol.FS, 0, i - 3) + 1);   //lub raport dobowy; FS looked up in the bytes: Mono's cp852 decodes 0x1C as U+007F
            string[] pola = sRet.Split((char)TelnelixSTXProtocol.GS);
                                    
            // A non-empty first field is an error code. The other fields are kept, each followed
            // by a space, in daneZOpisemBledu for odpowiedzK10 to insert at %s.
            if (pola.Length > 0 && !String.IsNullOrEmpty(pola[0]))
            {
                daneZOpisemBledu = "";
                for (int j = 1; j < pola.Length; j++)
                {
                    daneZOpisemBledu += pola[j] + " ";
                }
            }
            return pola;
        }

        /// <summary>
        /// Returns the text after the leading character of the first field in the last reply that
        /// starts with znak, so field "B1234" with 'B' gives "1234". Returns null when no reply has
        /// been parsed or no field matches.
        /// </summary>
        public static string wartoscPola(char znak)
        {
            if (polaDanych == null)
                return null;
            foreach (string p in polaDanych)
            {
                if (String.IsNullOrEmpty(p))
                    continue;
                if(p[0] == znak)
                        return p.Substring(1);
            }
            return null;
        }

        /// <summary>
        /// Sends count ADW frames, numbered 1 to count, over the socket and stops with false at the
        /// first device error. After a receive timeout it closes the socket, waits 500 ms, connects
        /// a new socket to the endpoint saved at entry and goes on with the next number. The fifth
        /// timeout over the whole run copies the timeout text to bladPolaczenia and returns false.
        /// </summary>
        public static bool programAricles(int count)
        {
            wifi.DontFragment = true;
            EndPoint e = wifi.LocalEndPoint;
            int prob = 0;
            for(int i = 1; i <= count; i ++)
            {
                string[] napis = new string[5];
                napis[0] = "ADW";
                napis[1] = "A" + i;
                napis[2] = "Bax3bscsexd" + i; 
                napis[3] = "C1";
                napis[4] = "P0";

                SendSequenceEStx(napis);
                if (receiveSTX())
                {
                    if (checkError())
                        return false;
                }
                else if (++prob < 5)
                {
                    try 
                    { 
                        wifi.Close(); 
                    }
                    catch 
                    { 
                    }
                    Thread.Sleep(500);
                    wifi = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    wifi.Connect(e);
                }
                else
                {
                    bladPolaczenia = wyjscieRaportu;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Queries the text for error code blad with YER and leaves it in bladPolaczenia,
        /// lower-cased, or a fixed unknown-error text when the reply has no U field; it returns
        /// true in every case.
        /// </summary>
        private static bool checkError(string blad)
        {
            string[] s = new string[2];
            s[0] = "YER";
            s[1] = "T" + blad;
            bladPolaczenia = "";
            SendSequenceEStx(s);
            if(receiveSTX())
            {
                bladPolaczenia = wartoscPola('U');
                if (bladPolaczenia != null)
                    bladPolaczenia = bladPolaczenia.ToLower();
                else
                    bladPolaczenia = "Nieznany błąd";
            }
            return true;
        }

        /// <summary>
        /// Code of the last error seen by checkError(), or 0 when the reply had none;
        /// numerUnikatowyK10 tests it for 219 and stworzenieRaportuOkresowego for 735.
        /// </summary>
        private static int numerBledu = 0;

        /// <summary>
        /// Decides from the first field of the last reply whether the device reported an error; an
        /// empty field means none and returns false. Otherwise the code goes to numerBledu and,
        /// unless it is 735, a YER query fetches its text into bladPolaczenia and wyjscieRaportu,
        /// lower-cased, with %s replaced by the remaining fields concatenated. A non-numeric first
        /// field makes Int32.Parse throw.
        /// </summary>
        private static bool checkError()
        {
            numerBledu = 0;
            if (polaDanych[0].Equals(""))
                return false;
            string s = "";
            for(int i = 1; i < polaDanych.Length; i ++)
                s += polaDanych[i];
            numerBledu = Int32.Parse(polaDanych[0]);
            // For 735 the method returns true without the YER query; stworzenieRaportuOkresowego
            // retries when it sees this code.
            if(numerBledu == 735)
                return true;
            string[] sT = new string[2];
            sT[0] = "YER";
            sT[1] = "T" + polaDanych[0];
            bladPolaczenia = "";
            SendSequenceEStx(sT);
            if (receiveSTX())
            {
                bladPolaczenia = wartoscPola('U');
                if (bladPolaczenia != null)
                    bladPolaczenia = bladPolaczenia.ToLower().Replace("%s", s);
                else
                    bladPolaczenia = "Nieznany błąd";
                wyjscieRaportu = bladPolaczenia;
            }
            return true;
        }

        /// <summary>
        /// Error code left by inicjowanieK10 for listujK10 to turn into text.
        /// </summary>
        private static string bladK10 = "";
        private static string daneZOpisemBledu = "";

        /// <summary>
        /// Starts card reading with DIR: field A is the unique number and field B the card label.
        /// When either is missing, the first reply field, the error code, goes to bladK10 and false
        /// is returned.
        /// </summary>
        public static bool inicjowanieK10()
        {
            numerU = etykietaKarty = "";
            SendSequenceEStx(new string[] { "DIR" });
            if (receiveSTX())
            {
                numerU = wartoscPola('A');
                etykietaKarty = wartoscPola('B');
            }
            else
            {
                return false;
            }
            if (String.IsNullOrEmpty(numerU) || String.IsNullOrEmpty(etykietaKarty))
            {
                bladK10 = polaDanych[0];
                return false;
            }
            return true;
        }

        /// <summary>
        /// Handle from the E field of the last successful fOP; fCL, fCD and fRE send it back. It is
        /// -1 until a file has been opened.
        /// </summary>
        private static int idAktywnegoPlikuKatalogu = -1;

        /// <summary>
        /// Lists the card with DPR: D1 starts the listing and D0 asks for each next entry, one
        /// entry per reply, until a reply with at most one field. Each field sets one property by
        /// its leading letter. A field with any other leading character, including a non-empty
        /// error code, is translated by odpowiedzK10 and ends the listing with null.
        /// </summary>
        public static List<plikDanych> listujK10()
        {
            wyjscieRaportu = "";
            List<plikDanych> lista = new List<plikDanych>();
            otworzPort();
            try
            {
                inicjowanieK10();

                if (String.IsNullOrEmpty(numerU) || String.IsNullOrEmpty(etykietaKarty))
                {
                    wyjscieRaportu = odpowiedzK10(bladK10);
                    return null;
                }

                SendSequenceEStx(new string[] { "DPR", "D1" });
                while (true)
                {
                    plikDanych p = new plikDanych();
                    if (!receiveSTX())
                        return null;
                    if (cardReadingInfoDialog.zakoncz)
                    {
                        wyjscieRaportu = Lang.Odczyt_zostal_przerwany;
                        lista = null;
                        break;
                    }
                    if (polaDanych.Length <= 1)
                        break;
                    foreach (string s in polaDanych)
                    {
                        if (s.Length > 0)
                        {
                            switch (s[0])
                            {
                                case 'E':
                                    // E is a decimal size, so "E1024" gives 1024 bytes, and F gets
                                    // the prefix "20" before its text.
                                    p.rozmiar = Int64.Parse(s.Substring(1));
                                    break;
                                case 'F':
                                    p.data = "20" + s.Substring(1);
                                    break;
                                case 'G':
                                    if (s == "G0")
                                    {
                                        p.typ = 0;
                                        iloscPlikow++;
                                    }
                                    else
                                        p.typ = 1;
                                    break;
                                case 'H':
                                    // For typ10_K10 the name loses its first two characters and
                                    // its slashes become backslashes; other models use the name as
                                    // sent.
                                    if (model == typ10_K10)
                                        p.nazwa = s.Substring(2).Replace('/', '\\');
                                    else
                                        p.nazwa = s.Substring(1);
                                    break;
                                default:
                                    wyjscieRaportu = odpowiedzK10(s);
                                    return null;
                            }

                        }
                    }
                    lista.Add(p);
                    SendSequenceEStx(new string[] { "DPR", "D0" });
                }
                return lista;
            }
            catch (Exception ex)
            {
                wyjscieRaportu = ex.Message;
                fileFunctions.loguj(ex.ToString());
                return null;
            }
            finally
            {
                opEnd = true;
            }
        }

        /// <summary>
        /// Downloads one file with DFR: D1 plus the path starts it, with the path prefixed by H0
        /// for typ10_K10 and by H otherwise, and D0 asks for each next chunk. A reply with one
        /// empty field ends the file, and one non-empty field is an error. Otherwise field 1, minus
        /// its leading letter, is hex text whose bytes are appended to danePliku.
        /// </summary>
        public static bool pobierzPlikK10(string sciezka, ref byte[] danePliku)
        {
            fileFunctions.loguj("Rozkaz pobrania pliku " + sciezka);
            opEnd = false;
            wyjscieRaportu = "";
            int ind = 0;
            try
            {
                if (model == typ10_K10)
                    SendSequenceEStx(new string[] { "DFR", "D1", "H0" + sciezka });
                else
                    SendSequenceEStx(new string[] { "DFR", "D1", "H" + sciezka });

                while (true)
                {
                    if (!receiveSTX())
                        return false;
                    if (cardReadingInfoDialog.zakoncz)
                    {
                        wyjscieRaportu = Lang.Odczyt_zostal_przerwany;
                        return false;
                    }
                    if (polaDanych.Length == 1)
                    {
                        if (polaDanych[0] == "")
                            break;
                        wyjscieRaportu = odpowiedzK10(polaDanych[0]);
                        return false;
                    }
                    string sDane = polaDanych[1].Substring(1);
                    // SoapHexBinary.Parse turns hex text into bytes, so "A1B2" gives 0xA1 and
                    // 0xB2, and length / 2 bytes are copied.
                    SoapHexBinary soBin = SoapHexBinary.Parse(sDane);
                    Array.Copy(soBin.Value, 0, danePliku, ind, sDane.Length / 2);
                    ind += (sDane.Length / 2);

                    iloscBajtow += (sDane.Length / 2);
                    odczytano1Plik += (sDane.Length / 2);
                    SendSequenceEStx(new string[] { "DFR", "D0" });
                }
                return true;
            }
            catch (Exception ex)
            {
                wyjscieRaportu = ex.Message;
                fileFunctions.loguj(sciezka + ";" + ex.ToString());
                return false;
            }
            finally
            {
                opEnd = true;
            }
        }

        /// <summary>
        /// True when model appears in the fixed list of offline ids.
        /// </summary>
        public static bool toJestKasaOffline()
        {
            int[] typyKasOffline = new int[]{ 137, 138, 139, 140, 141, 142, 128, 129, 130, 143, 145, 154, 155, 164, 165, 160, 150, 149,
                        166, 167, 168, 171, 147, 169, 270, 269, typK10Rumunska, 5001, 5002, 5003, 5004, (int)typ10_K11, (int)typ10_K12, typ10_Teta, typS10_2cale, typS10_3cale };
            foreach(int a in typyKasOffline)
                if (a == model)
                    return true;
            return false;
        }

        public static bool toJestK10online()
        {
            return model == typK10Online || model == typK10OnlineESP32;
        }

        /// <summary>
        /// Online registers are the two K10 online ids plus the listed Mini, Mini LT, Jota,
        /// typK10Rumunska and typSlim ids; toJestDrukarkaOnline below also covers the virtual
        /// register ids.
        /// </summary>
        public static bool toJestKasaOnline()
        {
            return toJestK10online() || model == typMiniLTOnline || model == typMiniOnline || model == typJotaOnline
                                || model == typK10Rumunska || model == typSlim;
        }
        public static bool toJestKasaWirtualna()
        {
            return model == typKasaWirtualnaKW1 || model == typKasaWirtualnaTaxiKW1a || model == typKasaWirtualnaAndroidKW2 || model == typKasaWirtualnaAndroidKW3 || model == typKasaWirtualnaAndroidKW4;
        }
        public static bool toJestDrukarkaOnline()
        {
            return model == typCube || model == typMeraPlusOnline || model == typDF6 || model == typZetaOnline || model == typBeata || model == typD2Mini || toJestKasaWirtualna();
        }

        /// <summary>
        /// Any model not in the offline list counts as online, including model 0 before
        /// identification and ids found in no list.
        /// </summary>
        public static bool toJestUrzadzenieOnline()
        {
            return !toJestKasaOffline();
        }

        /// <summary>
        /// Online printers plus six fixed offline ids.
        /// </summary>
        public static bool toJestDrukarka()
        {
            return toJestDrukarkaOnline() || model == 160 || model == 150 || model == 149 || model == 128 || model == 129 || model == 130;
        }

        /// <summary>
        /// Asks with VRA for the layout of memory typPamieci. Field Q of the reply holds
        /// RS-separated sub-fields: A goes into adresPoczatkowy, B into adresKoncowy, C into
        /// wskaznikZapisu and D into numerPamieci. Each value gets a 0x prefix unless it already
        /// contains an x.
        /// </summary>
        public static bool odczytInformacjiZPamieciOnline(int typPamieci, ref string adresPoczatkowy, ref string adresKoncowy, ref string wskaznikZapisu, ref string numerPamieci)
        {
            fileFunctions.loguj("Rozkaz pobrania danych o pamięciach online " + typPamieci.ToString());
            opEnd = false;
            wyjscieRaportu = "";
            otworzPort();
            if(!connectDialog.polaczonyZKasaPrzezWifi)
                port.DiscardInBuffer();
            SendSequenceEStx(new string[] { "VRA", "N" + typPamieci.ToString() });
            try
            {
                if (receiveSTX())
                {
                    if (checkError())
                        return false;
                    foreach (string s in polaDanych)
                    {
                        if (s.Length == 0)
                            continue;
                        if (s[0] == 'Q')   //dane o pamięci chronionej
                        {
                            string[] sp = s.Substring(1).Split((char)RS);
                            foreach (string sp0 in sp)
                            {
                                // Sub-field "A1000" gives t = "0x1000"; for D, "D5" becomes "0x5"
                                // and then "5".
                                string t = sp0.Substring(1);
                                if (!t.Contains("x"))
                                    t = "0x" + t;
                                switch (sp0[0])
                                {
                                    case 'A':
                                        adresPoczatkowy = t;
                                        break;
                                    case 'B':
                                        adresKoncowy = t;
                                        break;
                                    case 'C':
                                        wskaznikZapisu = t;
                                        break;
                                    case 'D':
                                        numerPamieci = t.Substring(2);
                                        break;
                                }
                            }
                        }
                    }
                    try
                    {
                        // A write pointer that begins with the whole end-address text is cut to
                        // the remainder: end "0x1F" and pointer "0x1F0A" give "0x0A". Null values
                        // make this line throw, and the empty catch ignores that.
                        if (wskaznikZapisu.Length > adresKoncowy.Length && wskaznikZapisu.StartsWith(adresKoncowy))
                            wskaznikZapisu = "0x" + wskaznikZapisu.Substring(adresKoncowy.Length);
                    }
                    catch
                    {
                    }
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch(Exception ex)
            {
                wyjscieRaportu = ex.ToString();
                return false;
            }
            finally
            {
                opEnd = true;
            }
        }

        /// <summary>
        /// Reads a block of memory typPamieci from offset poczatekWPliku with VRM; the offset is
        /// sent as uppercase hex, so 4096 becomes "1000". Field P holds Base64 text, which is
        /// repaired and decoded into daneOdczytane.
        /// </summary>
        public static bool odczytDanychZPlikuOnline(int typPamieci, long poczatekWPliku, ref byte[] daneOdczytane)
        {
            fileFunctions.loguj("Rozkaz pobrania danych z pamięci online " + typPamieci.ToString() + "/" + poczatekWPliku.ToString());
            opEnd = false;
            wyjscieRaportu = "";
            otworzPort();
            SendSequenceEStx(new string[] { "VRM", "N" + typPamieci.ToString(), "O" + poczatekWPliku.ToString("X")});
            try
            {
                if (receiveSTX())
                {
                    if (checkError())
                        return false;
                    string s = wartoscPola('P');
                    // Each '?' is replaced by the character before it, so "AB?C" becomes "ABBC"; a
                    // '?' at index 0 ends the loop.
                    while(s.Contains("?"))
                    {
                        int i = s.IndexOf('?');
                        if (i > 0)
                            s = s.Substring(0, i) + s[i - 1] + s.Substring(i + 1);
                        else
                            break;
                    }
                    // An odd length gets one '=' appended before decoding, so 7 characters become
                    // 8.
                    if(s.Length % 2 == 1)
                        s += "=";
                      
                    daneOdczytane = Convert.FromBase64String(s);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                wyjscieRaportu = ex.ToString();
                return false;
            }
            finally
            {
                opEnd = true;
            }
        }

        /// <summary>
        /// Asks the device with rPR to build a periodic report of type typRaportu and returns the
        /// path from field P. The F field encodes the period: B plus daneDoRaportu[0] for
        /// okresRaportu_Miesieczny, C and D joined by RS for okresRaportu_WgNumerow, E and F joined
        /// by RS for okresRaportu_WgDat, and A otherwise.
        /// </summary>
        public static bool stworzenieRaportuOkresowego(int typRaportu, int okresRaportu, string[] daneDoRaportu, ref string sciezkaDoPliku)
        {
            fileFunctions.loguj("Rozkaz pobrania raportu okresowego " + typRaportu.ToString() + "/" + okresRaportu.ToString());
            opEnd = false;
            wyjscieRaportu = "";
            otworzPort();
            string s;
            if (okresRaportu == okresRaportu_Miesieczny)
                s = "B" + daneDoRaportu[0];
            else if (okresRaportu == okresRaportu_WgNumerow)
                s = "C" + daneDoRaportu[0] + RS + "D" + daneDoRaportu[1];
            else if (okresRaportu == okresRaportu_WgDat)
                s = "E" + daneDoRaportu[0] + RS + "F" + daneDoRaportu[1];
            else
                s = "A";
            // On serial the read timeout is raised to 150000 ms while the device builds the
            // report, and the finally sets it to 5000 ms (typK10Rumunska), not to the 6000 ms that
            // otworzPort sets.
            if(!connectDialog.polaczonyZKasaPrzezWifi)
                port.ReadTimeout = 150000;
            try
            {
                while (true)
                {
                    SendSequenceEStx(new string[] { "rPR", "E" + typRaportu.ToString(), "F" + s });
                    if (receiveSTX())
                    {
                        if (!checkError())
                            break;
                        // Error 735 is retried every second for as long as it comes back. A Wi-Fi
                        // receive timeout ends the request.
                        if (numerBledu != 735)    //pamiec robocza zajeta
                            return false;
                        Thread.Sleep(1000);
                    }
                    else
                        return false;
                }
                sciezkaDoPliku = wartoscPola('P');
                return true;
            }
            catch (Exception ex)
            {
                wyjscieRaportu = ex.ToString();
                return false;
            }
            finally
            {
                if(!connectDialog.polaczonyZKasaPrzezWifi)
                    port.ReadTimeout = typK10Rumunska;
                opEnd = true;
            }
        }

        /// <summary>
        /// Sends fCH with the directory in field C; false means no reply arrived or checkError
        /// found an error. Like the other f commands below, it expects the port to be open already.
        /// </summary>
        public static bool zmianaKataloguWKasie(string nazwa)
        {
            string[] s = new string[2];
            s[0] = "fCH";
            s[1] = "C" + nazwa;
            SendSequenceEStx(s);
            if (!receiveSTX())
                return false;
            if (checkError())
                return false;
            return true;       
        }

        /// <summary>
        /// Sends fRD with the name in field E and reports only success or failure.
        /// </summary>
        public static bool infoOKatalogu(string nazwa)
        {
            string[] s = new string[2];
            s[0] = "fRD";
            s[1] = "E" + nazwa;
            SendSequenceEStx(s);
            if (!receiveSTX())
                return false;
            if (checkError())
                return false;
            return true;
        }

        /// <summary>
        /// Opens the port itself, unlike the other f commands here, before sending fMO.
        /// </summary>
        public static bool zamontowanieSystemuPlikow()
        {
            otworzPort();
            string[] s = new string[1];
            s[0] = "fMO";
            SendSequenceEStx(s);
            if (!receiveSTX())
                return false;
            if (checkError())
                return false;
            return true;
        }

        /// <summary>
        /// Sends fUM and reports only success or failure.
        /// </summary>
        public static bool odmontowanieSystemuPlikow()
        {
            string[] s = new string[1];
            s[0] = "fUM";
            SendSequenceEStx(s);
            if (!receiveSTX())
                return false;
            if (checkError())
                return false;
            return true;
        }

        /// <summary>
        /// Opens nazwa with one of the otworzPlik* modes and stores the handle from field E in
        /// idAktywnegoPlikuKatalogu for the later fRE, fCL and fCD frames; a missing E field makes
        /// Int32.Parse throw.
        /// </summary>
        public static bool otwarciePlikuWKasie(string nazwa, string typOtwarcia)
        {
            string[] s = new string[3];
            s[0] = "fOP";
            s[1] = "C" + nazwa;     //sciezka
            s[2] = "D" + typOtwarcia;  //typ otwarcia            
            SendSequenceEStx(s);
            if (!receiveSTX())
                return false;
            if (checkError())
                return false;
            idAktywnegoPlikuKatalogu = Int32.Parse(wartoscPola('E'));
            return true;
        }

        /// <summary>
        /// Sends fCL with the stored handle.
        /// </summary>
        public static bool zamknieciePlikuWKasie()
        {
            string[] s = new string[2];
            s[0] = "fCL";
            s[1] = "E" + idAktywnegoPlikuKatalogu.ToString();
            SendSequenceEStx(s);
            if (!receiveSTX())
                return false;
            if (checkError())
                return false;
            return true; 
        }

        /// <summary>
        /// Sends fCD with the same stored handle that zamknieciePlikuWKasie uses.
        /// </summary>
        public static bool zamkniecieKatalogu()
        {
            string[] s = new string[2];
            s[0] = "fCD";
            s[1] = "E" + idAktywnegoPlikuKatalogu.ToString();
            SendSequenceEStx(s);
            if (!receiveSTX())
                return false;
            if (checkError())
                return false;
            return true; 
        }

        /// <summary>
        /// Field K of the fST reply is returned through daneOPliku.
        /// </summary>
        public static bool odczytInformacjiOPlikuZKasy(string nazwa, ref string daneOPliku)
        {
            string[] s = new string[2];
            s[0] = "fST";
            s[1] = "C" + nazwa;
            SendSequenceEStx(s);
            if (!receiveSTX())
                return false;
            if (checkError())
                return false;
            daneOPliku = wartoscPola('K');
            return true;
        }

        /// <summary>
        /// Sends fFS with A0; field B of the reply is parsed as a decimal number into ilosc.
        /// </summary>
        public static bool sprawdzIloscWolnegoMiejsca(ref long ilosc)
        {
            string[] s = new string[2];
            s[0] = "fFS";
            s[1] = "A0";
            SendSequenceEStx(s);
            if (!receiveSTX())
                return false;
            if (checkError())
                return false;
            ilosc = Int64.Parse(wartoscPola('B'));
            return true; 
        }

        /// <summary>
        /// Reads a card file with fRE requests, each with field F set to 450, until field G comes
        /// back empty or danePliku is full, updating postepProcentowy and przeslanychBajtow. If
        /// another thread sets opEnd to true during the loop, the loop waits 400 ms, drops pending
        /// input, closes the file and returns false. The finally always closes the handle and sets
        /// opEnd.
        /// </summary>
        public static bool odczytPlikuZKartyKasy(string nazwaPliku, ref byte[] danePliku)
        {
            postepProcentowy = 0;
            przeslanychBajtow = 0;
            if (!otwarciePlikuWKasie(nazwaPliku, otworzPlikCzytanieZPliku))   //odc. z pliku
            {
                opEnd = true;
                return false;
            }
            UInt32 ind = 0;
            postepProcentowy = 0;
            opEnd = false;
            try
            {                
                while (ind < danePliku.Length)
                {
                    if (opEnd)
                    {
                        Thread.Sleep(400);
                        port.DiscardInBuffer();
                        zamknieciePlikuWKasie();
                        return false;
                    }
                    string[] s = new string[3];
                    s[0] = "fRE";
                    s[1] = "E" + idAktywnegoPlikuKatalogu.ToString();
                    s[2] = "F" + (450).ToString();
                    SendSequenceEStx(s);
                    if (!receiveSTX())
                        return false;
                    if (checkError())
                        return false;
                    string sdane = wartoscPola('G');
                    if (sdane != null)
                    {
                        UInt32 len = (uint)sdane.Length / 2;
                        SoapHexBinary soBin = SoapHexBinary.Parse(sdane);
                        Array.Copy(soBin.Value, 0, danePliku, ind, len);

                        fileFunctions.loguj("dane=" + soBin.Value);
                        ind += len;
                        przeslanychBajtow += len;
                    }
                    if (String.IsNullOrEmpty(sdane))
                        break;
                    // Progress is the share of danePliku filled so far: 900 of 4500 bytes gives
                    // 20.
                    postepProcentowy = (UInt32)(100 * ind) / (UInt32)danePliku.Length;
                }
                return true;
            }
            finally
            {
                zamknieciePlikuWKasie();
                opEnd = true;
            }
        }

        /// <summary>
        /// Reprints the last document with dPC for online printers and DPC otherwise, with YE when
        /// typ equals typParagon and YF for any other value.
        /// </summary>
        public static bool drukujOstatniDokument(int typ)
        {
            try
            {
                otworzPort();
                string s = "DPC";
                if (toJestDrukarkaOnline())
                    s = "dPC";
                SendSequenceEStx(new string[] { s, "Y" + (typ == typParagon ? "E" : "F") });
                if (!receiveSTX())
                    return false;
                if (checkError())
                    return false;
                return true;
            }
            finally
            {
                zamknijPort();
            }
        }

        /// <summary>
        /// Reprints documents selected by a date or number range plus a document filter. With
        /// k_wgNumerow-style selection for 10 to 12 and k_paragonyZZakresu for 1 to 5, the fields
        /// are "DPC", "YC10"+RS+"D12" and "ZF1"+RS+"G5". The third field is always sent, and it is
        /// empty for k_wydrukiWszystkie or an unknown typWydruku.
        /// </summary>
        public static bool drukujKopieWgDatNumerow(byte dataNumer, string dataNumerOd, string dataNumerDo, byte typWydruku, string numerOd, string numerDo)
        {
            try
            {
                otworzPort();
                string s = "";
                switch (typWydruku)
                {
                    case k_wydrukiWszystkie:
                     s = "";
                     break;
                    case k_raportyDobowe:
                     s = "ZA";
                     break;
                    case k_wydrukiNiefiskalne:
                     s = "ZB";
                     break;
                    case k_wydrukiFiskalne:
                     s = "ZC";
                     break;
                    case k_anulowaneParagony:
                     s = "ZD";
                     break;
                    case k_anulowaneFaktury:
                     s = "ZE";
                     break;
                    case k_paragonyZZakresu:
                     s = "ZF" + numerOd + RS + "G" + numerDo;
                     break;
                    case k_fakturyZZakresu:
                     s = "ZH" + numerOd + RS + "I" + numerDo;
                     break;
                    case k_wydrukiZZakresu:
                     s = "ZJ" + numerOd + RS + "K" + numerDo;
                     break;                     
                }
                string s2 = "DPC";
                if (toJestDrukarkaOnline())
                    s2 = "dPC";
                SendSequenceEStx(new string[] { s2, "Y" + (dataNumer == k_wgDat ? "A" + dataNumerOd + RS + "B" + dataNumerDo : "C" + dataNumerOd + RS + "D" + dataNumerDo), s });
                if (!receiveSTX())
                    return false;
                if (checkError())
                    return false;
                return true;
            }
            finally
            {
                zamknijPort();
            }
        }

        /// <summary>
        /// Frames a protocol-2 command as 0x02, the bytes, 0x03 and a two-character uppercase hex
        /// checksum, which is 0xFF XORed with every byte. For E,S, 0xFF ^ 0x45 = 0xBA and 0xBA ^
        /// 0x53 = 0xE9, so the frame is 02 45 53 03 'E' '9'. The counter is a byte, so a sequence
        /// must be at most 255 bytes long.
        /// </summary>
        private static void SendSequenceDF5E(byte[] sequence)
        {
            try
            {
                byte b = 0xFF;
                for (byte i = 0; i < sequence.Length; i++)
                    b = (byte)(b ^ sequence[i]);
                string s = b.ToString("X2");
                byte[] buf = new byte[sequence.Length + 4];
                buf[0] = 0x02;
                int i2 = 1;
                for (int i = 0; i < sequence.Length; i++)
                    buf[i2++] = sequence[i];
                buf[i2++] = 0x03;
                buf[i2++] = (byte)s[0];
                buf[i2++] = (byte)s[1];
                portWrite(buf, 0, buf.Length);
            }
            catch (Exception ex)
            {
                bladPolaczenia = ex.Message;
                fileFunctions.loguj(ex.ToString());
            }
        }

        /// <summary>
        /// ASCII decoder for protocol-2 replies and for some ESC replies.
        /// </summary>
        static Encoding enc = Encoding.ASCII;

        /// <summary>
        /// Code of the last receiveDF5e reply: the two characters at bytes 1 and 2 on success, or
        /// the four at bytes 7 to 10 on failure, which odpowiedzDF5 looks up.
        /// </summary>
        private static string df5response = "";
        
        /// <summary>
        /// Length of the last frame received by receiveDF5e; inicjowanieDF5e, listujDF5e and
        /// pobierzPlikDf5e compute payload lengths from it.
        /// </summary>
        private static int dl = 0;
        /// <summary>
        /// When set before a receive, receiveDF5e waits 30 ms once after the first complete frame,
        /// so bytes that follow it are still collected; the flag then clears itself.
        /// </summary>
        private static bool czekajna2odpowiedz = false;

        /// <summary>
        /// Collects one frame in up to 200 polls 5 ms apart; the frame is complete when the byte
        /// three from the end is 0x03 and nothing more is pending. The checksum is recomputed as in
        /// SendSequenceDF5E over bytes 1 up to the first 0x03 and must match the two hex characters
        /// after it. Codes I1 and D1 return true and any other code returns false, while a
        /// malformed frame or a checksum mismatch throws.
        /// </summary>
        private static bool receiveDF5e()
        {
            Array.Clear(dane, 0, dane.Length);
            dl = 0;
            int count = 200;
            while (count-- > 0)
            {
                if (port.BytesToRead > 0)
                {
                    dl += portRead(dane, dl, 100);
                }
                if (dl > 3 && dane[dl - 3] == 3)
                {                    
                    if (czekajna2odpowiedz)
                    {
                        Thread.Sleep(30);
                        czekajna2odpowiedz = false;
                    }
                    if(port.BytesToRead == 0)
                        break;
                }
                Thread.Sleep(5);
            }
            if (dane[0] == 2 && dl > 3 && dane[dl - 3] == 3)
            {
                int i = 1;
                byte b = 0xFF;
                while (dane[i] != 3)
                    b = (byte)(b ^ dane[i++]);
                
                string s = ((char)(dane[i + 1])).ToString() + ((char)(dane[i + 2])).ToString();
                if (s != b.ToString("X2"))
                    throw new Exception(Lang.Bledna_suma_CRC);
                df5response = enc.GetString(dane, 1, 2);

                switch (df5response)
                {
                    case "I1":
                    case "D1":
                        return true;
                    default:
                        df5response = enc.GetString(dane, 7, 4);	//last response code
                        return false;
                }
            }
            throw new Exception(Lang.Nieprawidlowy_format_odpowiedzi);
        }

        /// <summary>
        /// Starts card reading with E,C and then D, waiting for the extended reply. The unique
        /// number and the card label come from the first two space-separated words of the payload.
        /// </summary>
        public static bool inicjowanieDF5e()
        {
            numerU = etykietaKarty = "";            
            SendSequenceDF5E(new byte[] { (byte)'E', (byte)'C' });
            if (receiveDF5e())
            {
                SendSequenceDF5E(new byte[] { (byte)'D' });
                czekajna2odpowiedz = true;
                if (receiveDF5e())
                {
                    // dl - 10 takes bytes 7 to dl - 4, everything between the header and ETX. From
                    // "ABC 123 X", numerU becomes "ABC" and the label "123"; the label must be
                    // followed by a space, or Substring throws.
                    string s = enc.GetString(dane, 7, dl - 10);
                    numerU = s.Substring(0, s.IndexOf(' ')).Trim();
                    etykietaKarty = s.Substring(s.IndexOf(' ') + 1).Trim();
                    etykietaKarty = etykietaKarty.Substring(0, etykietaKarty.IndexOf(' '));
                }
                else
                    return false;
            }
            else
                return false;
            return true;
        }

        /// <summary>
        /// Lists the card. After inicjowanieDF5e, an E,C and E exchange returns the first entry,
        /// and each entry is followed by E,C and F for the next. In each entry, byte 7 is '0' at
        /// the end, '3' for a file and otherwise a directory; bytes 8 to 15 hold the hex size, 16
        /// to 29 the date text, and 30 up to ETX the name. When an exchange fails, the list so far
        /// is returned with the decoded error in wyjscieRaportu.
        /// </summary>
        public static List<plikDanych> listujDF5e()
        {
            wyjscieRaportu = "";
            List<plikDanych> lista = new List<plikDanych>();
            otworzPort();
            try
            {
                if (!inicjowanieDF5e())
                {
                    wyjscieRaportu = odpowiedzDF5(df5response);
                    return null;
                }
                //List of files
                SendSequenceDF5E(new byte[] { (byte)'E', (byte)'C' });
                if (receiveDF5e())
                {
                    SendSequenceDF5E(new byte[] { (byte)'E' });
                    if (receiveDF5e())
                    {
                        do
                        {
                            if (cardReadingInfoDialog.zakoncz)
                            {
                                wyjscieRaportu = Lang.Odczyt_zostal_przerwany;
                                return null;
                            }
                            if (dane[7] == '0')      //end
                                return lista;
                            plikDanych p = new plikDanych();
                            p.typ = (byte)(dane[7] == '3' ? 0 : 1);
                            if (p.typ == 0)
                                iloscPlikow++;
                            // The size is eight hex characters: "000001F4" gives 500.
                            p.rozmiar = Convert.ToInt32(enc.GetString(dane, 8, 8), 16);
                            p.data = enc.GetString(dane, 16, 14);
                            // dl - 33 covers bytes 30 to dl - 4, stopping before ETX; a leading
                            // '0' of the name is dropped.
                            p.nazwa = enc.GetString(dane, 30, dl - 33).Trim();   //dl - ext + 1
                            if (p.nazwa.StartsWith("0"))
                                p.nazwa = p.nazwa.Substring(1);
                            lista.Add(p);

                            SendSequenceDF5E(new byte[] { (byte)'E', (byte)'C' });     //continue
                            if (!receiveDF5e())
                            {                                
                                wyjscieRaportu = odpowiedzDF5(df5response);
                                break;                                
                            }
                            SendSequenceDF5E(new byte[] { (byte)'F' });     //next file
                            czekajna2odpowiedz = true;
                        }
                        while (receiveDF5e());                        
                        wyjscieRaportu = odpowiedzDF5(df5response);
                    }
                    else
                    {
                        wyjscieRaportu = odpowiedzDF5(df5response);
                    }
                }
                else
                {
                    wyjscieRaportu = odpowiedzDF5(df5response);
                }
            }
            catch (Exception ex)
            {
                wyjscieRaportu = ex.Message;
                fileFunctions.loguj(ex.ToString());
                return null;
            }
            finally
            {
                opEnd = true;
            }
            return lista;
        }

        /// <summary>
        /// Downloads a card file: E,D first, then a 201-byte G command holding the path padded with
        /// spaces, so the path can be at most 200 characters. Each reply with '1' at byte 7 carries
        /// hex text from byte 8 up to ETX, which is decoded and appended to danePliku; any other
        /// marker ends with true. E,C and H request the next chunk, and a failed H reply ends with
        /// the decoded error and false.
        /// </summary>
        public static bool pobierzPlikDf5e(string sciezka, ref byte[] danePliku)
        {
            opEnd = false;
            wyjscieRaportu = "";
            int ind = 0;
            try
            {
                byte[] command = new byte[201];
                for (int i = 1; i < command.Length; i++)
                    command[i] = (byte)' ';
                command[0] = (byte)'G';
                for (int i = 0; i < sciezka.Length; i++)
                    command[1 + i] = (byte)sciezka[i];

                SendSequenceDF5E(new byte[] { (byte)'E', (byte)'D' });
                if (receiveDF5e())
                {
                    SendSequenceDF5E(command);
                    if (receiveDF5e())
                    {
                        do
                        {
                            if (cardReadingInfoDialog.zakoncz)
                            {
                                wyjscieRaportu = Lang.Odczyt_zostal_przerwany;
                                return false;
                            }
                            if (dane[7] != '1')
                                return true;
                            // dl - 11 covers bytes 8 to dl - 4, so 512 hex characters become 256
                            // bytes.
                            string s = enc.GetString(dane, 8, dl - 11);
                            SoapHexBinary soBin = SoapHexBinary.Parse(s);
                            Array.Copy(soBin.Value, 0, danePliku, ind, s.Length / 2);
                            ind += (s.Length / 2);

                            iloscBajtow += (s.Length / 2);
                            odczytano1Plik += (s.Length / 2);
                            SendSequenceDF5E(new byte[] { (byte)'E', (byte)'C' });     //continue
                            if (receiveDF5e())
                            {
                                SendSequenceDF5E(new byte[] { (byte)'H' });
                                czekajna2odpowiedz = true;
                                if (!receiveDF5e())
                                    break;
                            }
                        }
                        while (true);
                        wyjscieRaportu = odpowiedzDF5(df5response);
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                wyjscieRaportu = ex.Message;
                fileFunctions.loguj(ex.ToString());
                return false;
            }
            finally
            {
                opEnd = true;
            }
            return true;
        }
    }
}
