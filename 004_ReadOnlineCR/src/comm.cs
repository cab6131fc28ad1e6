/*
 * Talks to a device over either a serial port or a TCP socket with a framed protocol. Each request
 * is STX, a running command number, FS, GS-separated ASCII fields, four checksum bytes from Crc16
 * and ETX; each reply is read into one shared 2048-byte buffer and split back into fields. Most
 * operations follow the same chain: otworzPort opens the link unless the socket is in use,
 * SendSequenceEStx writes a command, receiveSTX collects a whole reply, and split returns its
 * fields. A non-empty first field is an error code, which odpowiedzK10 turns into text by asking
 * the device. All state is static and shared (link, reply buffer, command counter, identified
 * model, error and report strings), so one exchange must finish before the next starts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO.Ports;
using System.IO;
using System.Runtime.Remoting.Metadata.W3cXsd2001;
using System.Threading;
using System.Net.Sockets;
using System.Reflection;

namespace ReadOnlineCR
{
    public static class comm
    {
        /// <summary>
        /// Folder that loguj and logujNowaSesja combine with plikLoga; when empty, the log name
        /// resolves against the working directory.
        /// </summary>
        public static string katalogPoczatkowy = "";
        private const string plikLoga = "ocr_log.txt";
        private const byte ACK = 0x6, NAK = 0x15, ESC = 0x1B;
        /// <summary>
        /// Separator between the sub-fields of a 'Q' field in the memory-information reply.
        /// </summary>
        private const char RS = (char)0x1E;
        /// <summary>
        /// Byte values of the frame: STX opens and ETX closes a frame, FS ends the command number,
        /// and GS separates the data fields.
        /// </summary>
        public enum TelnelixSTXProtocol : byte
        {
            STX = 0x02,
            ETX = 0x03,
            FS = 0x1C,
            GS = 0x1D,
            RS = 0x1E,
            SP = 0x20,
            DP = 0x2C
        }

        /// <summary>
        /// One letter chosen by otworzPort: "E" gives even parity, "O" odd; "N" or any other text
        /// leaves no parity.
        /// </summary>
        public static string typParzystosci = "";

        /// <summary>
        /// Appends a block headed by "### " and the current time to the log file, and echoes it to
        /// the console when Program.infoWKonsoli is set.
        /// </summary>
        public static void loguj(string dane)
        {
            string s = "### " + DateTime.Now.ToString() + "\r\n" + dane + "\r\n";
            File.AppendAllText(Path.Combine(katalogPoczatkowy, plikLoga), s, Encoding.Default);
            if (Program.infoWKonsoli)
                Console.Out.WriteLine(s);
        }

        public static void logujNowaSesja()
        {
            // Logs larger than 102400 bytes (100 KiB) are passed to Program.skasujPlik before the
            // new session header is written.
            if (File.Exists(plikLoga) && (new FileInfo(plikLoga)).Length > 1024*100)
                Program.skasujPlik(plikLoga, true);
            File.AppendAllText(Path.Combine(katalogPoczatkowy, plikLoga),
                "\r\n===================================================================\r\nVersion: " + Assembly.GetExecutingAssembly().GetName().Version + "\r\n", Encoding.Default);
        }

        public const int typK10Online = 266;
        public const int typK10OnlineESP32 = 276;
        public const int typK10Rumunska = 0x1388;
        public const int typCube = 172;
        public const int typMiniOnline = 271;
        public const int typMiniLTOnline = 267;
        public const int typJotaOnline = 268;
        public const int typK10Wegry = 273;
        public const int typMiniWegry = 274;
        public const int typJotaWegry = 275;
        public const int typSlim = 272;
        public const int typMeraPlusOnline = 173;
        public const int typZetaOnline = 175;
        public const int typK2Pay = 176;
        public const int typDF6 = 174;
        public const int typD2Mini = 179;
        /// <summary>
        /// Model number reported by the device in the 'C' field of the XTR reply; 0 until
        /// polaczZUrzadzeniem sets it, and all the toJest checks and the K10 path variants compare
        /// against it.
        /// </summary>
        public static int model = 0;
        /// <summary>
        /// When true, portRead and portWrite log every transferred byte in hex and also append the
        /// raw bytes to the log.
        /// </summary>
        private static bool logujTransmisje = false;
        /// <summary>
        /// Picks the transport for every read and write: true routes through the socket, false
        /// through the serial port. Only openSocket changes it.
        /// </summary>
        public static bool polaczonyZKasaPrzezWifi = false;
        public static string wyjscieRaportu = "";
        private static SerialPort port = null;
        private static Socket wifi = null;
        public static string ip_wifi = "";
        public static int numer_portu_wifi = 0;
        public static string odpowiedz = "";
        /// <summary>
        /// Shared receive buffer; receiveSTX refills it and split and wartoscPola read the last
        /// reply from it, so a reply must be used before the next receive.
        /// </summary>
        private static byte[] dane = new byte[2048];
        /// <summary>
        /// Single-byte code page, so each reply byte becomes one character and byte indexes found
        /// in the buffer stay valid as string indexes in split.
        /// </summary>
        private static Encoding codePage = Encoding.GetEncoding("cp852");
        public static string typPodlaczonejKasy = "";
        /// <summary>
        /// Last error text. Most failing calls set it (the exception message, or the device's error
        /// description) instead of throwing.
        /// </summary>
        public static string bladPolaczenia = "";
        public static string numerUnikatowyUrzadzenia = null;
        /// <summary>
        /// Running command number placed in front of every frame; it goes up by one per frame sent,
        /// starting at 1.
        /// </summary>
        private static uint commandID = 1;
        public static string portPolaczenia = "";
        public static string predkoscPolaczenia = "9600";
        /// <summary>
        /// Fields after the error code in the last reply that carried one; odpowiedzK10 puts them
        /// in place of "%s" in the error description.
        /// </summary>
        private static string daneZOpisemBledu = "";
        /// <summary>
        /// Error code kept by inicjowanieK10 when the DIR reply lacks the card number or label;
        /// listujK10 turns it into text.
        /// </summary>
        private static string bladK10 = "";
        /// <summary>
        /// Set to false when a long operation starts and to true in its finally block; volatile, so
        /// a read on another thread sees the latest value.
        /// </summary>
        public static volatile bool opEnd = false;
        /// <summary>
        /// Writes the bytes as they are, with no formatting, to the log file opened by its plain
        /// name; a failure to write is logged as text.
        /// </summary>
        public static void logujTablice(byte[] tab)
        {
            try
            {
                BinaryWriter bw = new BinaryWriter(new FileStream(plikLoga, FileMode.Append, FileAccess.Write));
                bw.Write(tab);
                bw.Close();
            }
            catch (Exception e)
            {
                loguj(e.ToString());
            }
        }

        /// <summary>
        /// Keeps only digits, '.' and ','; for example "A12,5b" gives "12,5", and null gives an
        /// empty string.
        /// </summary>
        private static string tylkoCyfry(string s)
        {
            if (s == null)
                return "";
            string returns = "";
            foreach (char c in s)
                if (Char.IsDigit(c) || c == '.' || c == ',')
                    returns += c;
            return returns;
        }

        /// <summary>
        /// With the socket in use this only closes the socket and leaves the flag set, so later
        /// reads and writes still go to the socket.
        /// </summary>
        public static void zamknijPort()
        {
            if (polaczonyZKasaPrzezWifi)
            {
                closeSocket();
                return;
            }
            if (port == null || !port.IsOpen)
                return;
            port.Close();
            // Pause after closing before the field is cleared, so a reopen right after does not
            // meet the port still being released.
            System.Threading.Thread.Sleep(500);
            port = null;
        }

        /// <summary>
        /// The port parameter hides the static SerialPort field, so everything here is written
        /// through comm. to reach the statics.
        /// </summary>
        public static bool openSocket(string ip, int port)
        {
            try
            {
                comm.wifi = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp); //Create the actual Instance
                comm.wifi.Connect(ip, port); //Connect to a server
                comm.ip_wifi = ip;
                comm.numer_portu_wifi = port;
                // Only a successful connect switches all later traffic to the socket; a failure
                // clears the flag and stores the message.
                polaczonyZKasaPrzezWifi = true;
                return true;
            }
            catch (Exception e)
            {
                polaczonyZKasaPrzezWifi = false;
                comm.bladPolaczenia = e.Message;
                loguj(e.ToString());
                return false;
            }

        }

        /// <summary>
        /// Closes the socket but keeps the object and the flag, so polaczPrzezWifi can see it is
        /// not connected and reconnect.
        /// </summary>
        public static void closeSocket()
        {
            if(comm.wifi != null) 
                comm.wifi.Close(); //Stop connecting now
        }

        public const int typK10Old = 265;

        /// <summary>
        /// Does nothing for the socket or an already open port. Otherwise it builds the port from
        /// portPolaczenia, predkoscPolaczenia and typParzystosci with 8 data bits; a baud text that
        /// is not a number makes Int32.Parse throw.
        /// </summary>
        private static void otworzPort()
        {
            if (polaczonyZKasaPrzezWifi)
                return;
            if (port == null || !port.IsOpen)
            {
                Parity parzystosc = Parity.None;
                if (typParzystosci.ToUpper().Equals("E"))
                    parzystosc = Parity.Even;
                else if (typParzystosci.ToUpper().Equals("N"))
                    parzystosc = Parity.None;
                else if (typParzystosci.ToUpper().Equals("O"))
                    parzystosc = Parity.Odd;

                port = new SerialPort(portPolaczenia, Int32.Parse(predkoscPolaczenia), parzystosc, 8);
                // A serial read blocks for up to 6000 ms; a timeout throws, and receiveSTX turns
                // it into a false result.
                port.ReadTimeout = 6000;
                // The write timeout reuses the constant's value 0x1388, that is 5000 ms.
                port.WriteTimeout = typK10Rumunska;
                port.Open();

                // A non-zero connection type from Program selects the multiplexer channel right
                // after opening, before any command is sent.
                if (Program.typPolaczenia != 0)
                    ustawKanalMultiplexera(Program.typPolaczenia, Program.kanalMultipleksera);
            }
        }

        /// <summary>
        /// Type 1 maps channels 1 to 4 onto the four combinations of the RTS and DTR lines; any
        /// other channel leaves the lines as they were.
        /// </summary>
        public static void ustawKanalMultiplexera(int typ, int kanal)
        {
            if (typ == 1)
                switch (kanal)
                {
                    case 1:
                        port.RtsEnable = true;
                        port.DtrEnable = false;
                        break;
                    case 2:
                        port.RtsEnable = true;
                        port.DtrEnable = true;
                        break;
                    case 3:
                        port.RtsEnable = false;
                        port.DtrEnable = false;
                        break;
                    case 4:
                        port.RtsEnable = false;
                        port.DtrEnable = true;
                        break;

                    default:
                        break;
                }
            else
            {
                // Every other type sends the bytes 254 and the channel number with RTS raised,
                // waits 500 ms so they leave the port, and then drops RTS.
                port.RtsEnable = true;
                port.Write(new byte[] { 254, (byte)kanal }, 0, 2);
                System.Threading.Thread.Sleep(500);
                port.RtsEnable = false;
            }
        }

        /// <summary>
        /// Returns how many bytes one call actually read, which can be fewer than count; callers
        /// add it to their offset. Exceptions are logged and thrown again.
        /// </summary>
        private static int portRead(byte[] dane, int start, int count)
        {
            try
            {
                int i;
                if (polaczonyZKasaPrzezWifi)
                    i = comm.wifi.Receive(dane, start, count, SocketFlags.None);
                else
                    i = port.Read(dane, start, count);

                if (logujTransmisje)
                {
                    string s = "read:";
                    if (polaczonyZKasaPrzezWifi ==true)
                        s = "wifi read:";
                    for (int j = 0; j < i; j++)
                        s += string.Format("|{0:X2}h", dane[start + j]);
                    comm.loguj(s);

                    // The raw copy gets a trailing byte 10 so each dump ends its own line in the
                    // log.
                    byte[] b = new byte[i + 1];
                    Array.Copy(dane, start, b, 0, i);
                    b[i] = (byte)10;
                    comm.logujTablice(b);
                }
                return i;
            }
            catch (Exception e)
            {
                comm.loguj("read exception: " + e.ToString());
                throw e;
            }
        }

        /// <summary>
        /// Sends the whole range in one call on the active transport; when logging is on, the bytes
        /// are logged before they are sent, so a failed write still appears in the log.
        /// </summary>
        private static void portWrite(byte[] dane, int start, int count)
        {
            try
            {
                if (logujTransmisje)
                {
                    string s = "write:";
                    if (polaczonyZKasaPrzezWifi == true)
                        s = "wifi write:";
                    for (int i = 0; i < count; i++)
                        s += string.Format("|{0:X2}h", dane[start + i]);
                    comm.loguj(s);

                    byte[] b = new byte[count + 1];
                    Array.Copy(dane, start, b, 0, count);
                    b[count] = (byte)10;
                    comm.logujTablice(b);
                }
                if (polaczonyZKasaPrzezWifi == true)
                    comm.wifi.Send(dane, start, count, SocketFlags.None);
                else
                    port.Write(dane, start, count);
            }
            catch (Exception e)
            {
                comm.loguj("write exception: " + e.ToString());
                throw e;
            }
        }

        /// <summary>
        /// Needs wifi from an earlier openSocket (a null socket throws here). It reconnects to the
        /// saved address if needed, then identifies the device and reads its unique number.
        /// </summary>
        public static void polaczPrzezWifi()
        {
            if (!wifi.Connected)
                openSocket(ip_wifi, numer_portu_wifi);
            polaczZUrzadzeniem();
            string nu = numerUnikatowy();
            if (nu != null)
                numerUnikatowyUrzadzenia = nu;
            else
                numerUnikatowyUrzadzenia = null;
        }

        /// <summary>
        /// XTR asks for identification: field 'B' gives the device type text and field 'C' the
        /// numeric model; a 'C' that is not a number makes Int32.Parse throw.
        /// </summary>
        public static void polaczZUrzadzeniem()
        {
            SendSequenceEStx(new string[] { "XTR" });
            if (receiveSTX())
            {
                string[] vs = split(dane);
                foreach (string s in vs)
                {
                    if (String.IsNullOrEmpty(s))
                        continue;
                    switch (s[0])
                    {
                        case 'B':
                            typPodlaczonejKasy = s.Substring(1);
                            break;
                        case 'C':
                            model = Int32.Parse(s.Substring(1));
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Identifies the device on the given port and baud rate and always closes the link
        /// afterwards, even on failure; errors end up in bladPolaczenia rather than being thrown.
        /// </summary>
        public static void polaczZkasa(string portS, string predkosc)
        {
            typPodlaczonejKasy = "";
            portPolaczenia = portS;
            predkoscPolaczenia = predkosc;
            try
            {
                otworzPort();
                polaczZUrzadzeniem();
                // The result is not used here because numerUnikatowy itself stores a found number
                // in numerUnikatowyUrzadzenia.
                comm.numerUnikatowy();
            }
            catch (Exception e)
            {
                bladPolaczenia = e.Message;
                loguj(e.ToString());
            }
            finally
            {
                comm.zamknijPort();
            }
        }

        /// <summary>
        /// Sends FNR and returns the text after 'B' of the first field starting with 'B', storing
        /// it as well; it returns null on no reply or no such field.
        /// </summary>
        private static string numerUnikatowy()
        {
            SendSequenceEStx(new string[] { "FNR" });
            if (receiveSTX())
            {
                string[] vs = split(dane);
                foreach (string s in vs)
                    if (s.StartsWith("B"))
                        return numerUnikatowyUrzadzenia = s.Substring(1);
            }
            return null;
        }

        /// <summary>
        /// Sends VDO with R1 on a port it opens but does not close; a non-empty first field turns
        /// into an error description in bladPolaczenia.
        /// </summary>
        public static bool resetDrukarki()
        {
            otworzPort();
            SendSequenceEStx(new string[] { "VDO", "R1" });
            if (!receiveSTX())
                return false;
            string[] vs = split(dane);
            if (vs[0] != "")
            {
                bladPolaczenia = odpowiedzK10(vs[0]);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Asks the device with YER for the text of error code s and returns the 'U' field with
        /// "%s" filled from daneZOpisemBledu. This must run right after the failing reply was
        /// split, since that is when daneZOpisemBledu was filled.
        /// </summary>
        private static string odpowiedzK10(string s)
        {
            try
            {
                SendSequenceEStx(new string[] { "YER", "T" + s });
                if (receiveSTX())
                {
                    string[] vs = split(dane);
                    foreach (string s1 in vs)
                        if (s1.StartsWith("U"))
                            return s1.Substring(1).Replace("%s", daneZOpisemBledu);
                    return "Error in response";
                }
                else
                    return "Communication error";
            }
            catch (Exception e)
            {
                loguj(e.ToString());
                return "Error " + s + "\r\nCannot read description\r\n" + e.Message;
            }
        }

        /// <summary>
        /// Builds one frame and writes it; a null array sends nothing. Example: command number 5
        /// with {"XTR"} gives STX '5' FS 'X' 'T' 'R', four checksum bytes, ETX, which is 1+3+7 = 11
        /// bytes. Errors are logged and stored, not thrown, so callers find out only through the
        /// following receive.
        /// </summary>
        private static void SendSequenceEStx(string[] dataFields)
        {
            try
            {
                if (dataFields == null)
                    return;

                // The post-increment gives every frame its own number; the number is sent as
                // decimal ASCII text.
                string[] commandFields = new string[] { (commandID++).ToString() };
                int l = 0;
                foreach (string s in commandFields)
                    l += s.Length;

                // Room for the text of all fields plus one GS between each pair of fields.
                byte[] commandBytes = new byte[l + commandFields.Length - 1];
                int i = 0;
                for (int j = 0; j < commandFields.Length; j++)
                {
                    string s = commandFields[j];
                    byte[] b = Encoding.ASCII.GetBytes(s);
                    Array.Copy(b, 0, commandBytes, i, b.Length);
                    i += b.Length;
                    if (j != commandFields.Length - 1)
                        commandBytes[i++] = 0x1D;
                }

                l = 0;
                foreach (string s in dataFields)
                    l += s.Length;

                i = 0;
                // An empty array gives a size of -1, so the array creation throws and the frame is
                // never sent.
                byte[] dataBytes = new byte[l + dataFields.Length - 1];
                for (int j = 0; j < dataFields.Length; j++)
                {
                    string s = dataFields[j];
                    byte[] b = Encoding.ASCII.GetBytes(s);
                    Array.Copy(b, 0, dataBytes, i, b.Length);
                    i += b.Length;
                    if (j != dataFields.Length - 1)
                        dataBytes[i++] = 0x1D;
                }

                // Seven bytes besides the fields: STX, FS, four checksum bytes and ETX.
                byte[] bufor = new byte[commandBytes.Length + dataBytes.Length + 1 + 2 + 4];
                bufor[0] = (byte)TelnelixSTXProtocol.STX;
                i = 1;
                Array.Copy(commandBytes, 0, bufor, i, commandBytes.Length);
                i += commandBytes.Length;
                bufor[i++] = (byte)TelnelixSTXProtocol.FS;
                Array.Copy(dataBytes, 0, bufor, i, dataBytes.Length);

                // The checksum covers everything between STX and the checksum itself: the command
                // number, FS and the data fields; in the example above those are 5 bytes.
                byte[] dataEncryption = new byte[bufor.Length - 6];
                Array.Copy(bufor, 1, dataEncryption, 0, dataEncryption.Length);

                byte[] key = Crc16.ComputeChecksumBytes(dataEncryption);

                bufor[bufor.Length - 5] = key[0];
                bufor[bufor.Length - 4] = key[1];
                bufor[bufor.Length - 3] = key[2];
                bufor[bufor.Length - 2] = key[3];
                bufor[bufor.Length - 1] = (byte)TelnelixSTXProtocol.ETX;
                // The whole frame goes out in one write, so a transport error stops the frame as a
                // whole.
                portWrite(bufor, 0, bufor.Length);
            }
            catch (Exception e)
            {
                loguj(e.ToString());
                bladPolaczenia = e.Message;
            }
        }

        /// <summary>
        /// Clears the buffer and reads one reply until its last byte is ETX, then checks that it
        /// starts with STX. It returns false on timeout, a missing STX or ETX, or any read error,
        /// with the exception text in bladPolaczenia.
        /// </summary>
        private static bool receiveSTX()
        {
            try
            {
                // Clearing is needed because split searches for ETX from the end of the buffer and
                // would otherwise find an ETX left over from a longer earlier reply.
                Array.Clear(comm.dane, 0, comm.dane.Length);
                if (polaczonyZKasaPrzezWifi)
                {
                    int ilosc = 0;

                    int j=0;
                    //Wait until data are available...
                    while (comm.wifi.Available < 1)
                    {
                        System.Threading.Thread.Sleep(10); //If not yet available, wait 10 milliseconds
                        j+=10;
                        // The wait is counted in 10 ms steps against the constant's value 5000, so
                        // about 5 s without a first byte gives false.
                        if (j > typK10Rumunska)
                            return false;
                    }

                    // Reading stops at ETX or when no further byte arrives within the same limit
                    // as for the first byte. A reply whose rest never arrives fails the ETX check below.
                    j = 0;
                    while (comm.wifi.Available > 0 || j <= typK10Rumunska)
                    {
                        if (comm.wifi.Available > 0)
                        {
                            ilosc += portRead(dane, ilosc, comm.wifi.Available);
                            if (dane[ilosc - 1] == (byte)TelnelixSTXProtocol.ETX)
                                break;
                            j = 0;
                        }
                        Thread.Sleep(15);
                        j += 15;
                    }

                    if (dane[0] != (byte)TelnelixSTXProtocol.STX)
                        throw new Exception("STX missing in response");

                    if (dane[ilosc - 1] != (byte)TelnelixSTXProtocol.ETX)
                        throw new Exception("ETX missing in response");

                    return true;
                }
                else
                {
                    int iDane = 0;
                    // Up to 100 reads, each blocking for at most the 6000 ms read timeout; the
                    // loop stops as soon as the last byte received is ETX.
                    for (byte i = 100; i > 0; i--)
                    {
                        // Asks for up to 500 bytes each time and appends them after the bytes
                        // already received.
                        iDane += portRead(dane, iDane, 500);
                        if (dane[iDane - 1] == (byte)TelnelixSTXProtocol.ETX)
                            break;
                        Thread.Sleep(5);
                    }

                    if (dane[0] != (byte)TelnelixSTXProtocol.STX)
                        throw new Exception("STX missing in response");

                    if (dane[iDane - 1] != (byte)TelnelixSTXProtocol.ETX)
                        throw new Exception("ETX missing in response");

                    return true;
                }
            }
            catch (Exception e)
            {
                // Unlike most error paths, this stores the whole exception text, including the
                // stack trace.
                comm.bladPolaczenia = e.ToString();
                return false;
            }
        }

        /// <summary>
        /// Returns the reply's fields after FS, split at GS. Element 0 is the error code, empty on
        /// success, and a non-empty code also fills daneZOpisemBledu from the other fields.
        /// </summary>
        private static string[] split(byte[] buffer)
        {
            // After the loop, i is the index just before the last ETX. With ETX at index 12, i is
            // 11 and i - 3 = 8 bytes are decoded (indexes 0 to 7), leaving out the four checksum
            // bytes at 8 to 11.
            int i = buffer.Length - 1;
            while (i > 0)
            {
                if (buffer[i--] == (byte)TelnelixSTXProtocol.ETX)
                break;
            }
            // Throws when no ETX is found (i reaches 0) or the frame is too short to hold a
            // checksum.
            if (i < 2)
                throw new Exception("Wrong data in STX buffer");
            // If no FS is found, IndexOf gives -1, so the substring starts at 0 and the text is
            // split from its start.
            string ciagSTX = codePage.GetString(buffer, 0, i - 3);

            string[] vs = ciagSTX.Substring(Array.IndexOf(buffer, (byte)TelnelixSTXProtocol.FS, 0, i - 3) + 1). // FS looked up in the bytes: Mono's cp852 decodes 0x1C as U+007F
                        Split(new char[] { (char)TelnelixSTXProtocol.GS });

            // For example fields {"12", "abc", "7"} give daneZOpisemBledu "abc 7 ".
            if (vs.Length >= 1 && !String.IsNullOrEmpty(vs[0]))
            {
                daneZOpisemBledu = "";
                for (int j = 1; j < vs.Length; j++)
                    daneZOpisemBledu += vs[j] + " ";
            }
            return vs;
        }

        public const uint typ10_K12 = 264;
        public const uint typ10_K11 = 257;
        public const uint typ10_K10 = 147;
        public const uint typ10_Zeta = 150;
        public const uint typ10_D10 = 149;
        public const uint typ10_MeraPlus = 160;
        public const int typ10_Teta = 259;
        public const int typS10_2cale = 4000;
        public const int typS10_3cale = 4001;
        public const int typPamieci_PamiecFiskalna = 1;
        public const int typPamieci_PamiecChroniona = 2;

        /// <summary>
        /// True only if model is one of the listed numbers; the list also holds the values of
        /// typS10_2cale and typS10_3cale.
        /// </summary>
        public static bool toJestKasaOffline()
        {
            int[] offline = {137, 138, 139, 140, 141, 142,//mera
                             128, 129, 130,//Mera K2
			                 143, 145,//SP350,SP350 ETH
                             154, 155,//D20, K20
                             164, 165,//K15, K15 Stilo
                             160,150,149,166,167,168,171,//MERA,Zeta,D10,K05 Nova,K07 Tano,K08 Stilo i Wat
                             147,//K10
                             169,//K06 Magma
                             270,269,//Teta i S-10
                             5000, 5001, 5002, 5003, 5004,//K10 - model 'R'
                             257,//K12 K11
                             264,//K12
                             259,//teta
                             typS10_2cale,
                             typS10_3cale
                             };
            foreach (int i in offline)
                if (i == model)
                    return true;
            return false;
        }

        /// <summary>
        /// Checks the current model against the listed constants and the literal 5000.
        /// </summary>
        public static bool toJestKasaOnline()
        {
            return model == typK10Online || model == typK10OnlineESP32 || model == typMiniLTOnline || model == typMiniOnline || model == typSlim ||
                model == typK10Wegry || model == typMiniWegry || model == typJotaWegry || model == typJotaOnline || model == 5000;
        }

        public static bool toJestDrukarkaOnline()
        {
            return model == typCube || model == typMeraPlusOnline || model == typZetaOnline || model == typK2Pay || model == typD2Mini || model == typDF6;
        }

        /// <summary>
        /// The negation of the offline list, so any number not in that list, including the default
        /// 0, counts as an online device.
        /// </summary>
        public static bool toJestUrzadzenieOnline()
        {
            return !toJestKasaOffline();
        }

        /// <summary>
        /// The online printer models plus 160, 150 and 149, which equal typ10_MeraPlus, typ10_Zeta
        /// and typ10_D10.
        /// </summary>
        public static bool tojestDrukarka()
        {
            return toJestDrukarkaOnline() || model == 160 || model == 150 || model == 149;
        }

        /// <summary>
        /// Sends VRA for the chosen memory type and fills the four ref strings from the sub-fields
        /// of field 'Q'. Sub-fields that are absent leave their ref unchanged; an error code puts
        /// its description in wyjscieRaportu.
        /// </summary>
        public static bool odczytInformacjiZPamieciOnline(int typPamieci, ref string adresPoczatkowy,
            ref string adresKoncowy, ref string wskaznikZapisu, ref string numerPamieci)
        {
            opEnd = false;
            wyjscieRaportu = "";
            comm.otworzPort();
            SendSequenceEStx(new string[] { "VRA", "N" + typPamieci.ToString() });
            try
            {
                if (receiveSTX())
                {
                    string[] vs = split(dane);
                    if (vs[0] != "")
                    {
                        wyjscieRaportu = odpowiedzK10(vs[0]);
                        return false;
                    }
                    foreach (string s in vs)
                    {
                        if (s.Length == 0)
                            continue;
                        if (s[0] == 'Q')
                        {
                            // Each sub-field is a letter followed by its value; for example
                            // "A1F00" becomes adresPoczatkowy "0x1F00".
                            string[] ss = s.Substring(1).Split(new char[] { RS });
                            foreach (string s1 in ss)
                            {
                                // An empty sub-field makes Substring throw, and the catch turns
                                // that into false with the text in bladPolaczenia.
                                string s2 = s1.Substring(1);
                                // Values that already contain 'x' are kept as they are, so a
                                // device answer such as "0x10" is not prefixed twice.
                                if (!s2.Contains("x"))
                                    s2 = "0x" + s2;
                                switch (s1[0])
                                {
                                    case 'A':
                                        adresPoczatkowy = s2;
                                        break;
                                    case 'B':
                                        adresKoncowy = s2;
                                        break;
                                    case 'C':
                                        wskaznikZapisu = s2;
                                        break;
                                    case 'D':
                                        numerPamieci = s2;
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                    }
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                bladPolaczenia = e.ToString();
                return false;
            }
            finally
            {
                opEnd = true;
            }
        }

        /// <summary>
        /// Sends VRM with the memory type and the start offset, and decodes the base64 in field 'P'
        /// into daneOdczytane; without a 'P' field the array is left unchanged and the result is
        /// still true.
        /// </summary>
        public static bool odczytDanychZPlikuOnline(int typPamieci, long poczatekWPliku, ref byte[] daneOdczytane)
        {
            opEnd = false;
            wyjscieRaportu = "";
            comm.otworzPort();
            // The offset is sent in uppercase hex; for example 4096 is sent as "O1000".
            SendSequenceEStx(new string[] { "VRM", "N" + typPamieci.ToString(), 
                "O" + poczatekWPliku.ToString("X") });
            try
            {
                if (receiveSTX())
                {
                    string[] vs = split(dane);
                    if (vs[0] != "")
                    {
                        wyjscieRaportu = odpowiedzK10(vs[0]);
                        return false;
                    }
                    foreach (string s in vs)
                    {
                        if (s.Length == 0)
                            continue;
                        if (s[0] == 'P')
                        {
                            daneOdczytane = Convert.FromBase64String(s.Substring(1));
                        }
                    }
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                bladPolaczenia = e.ToString();
                return false;
            }
            finally
            {
                opEnd = true;
            }
        }

        /// <summary>
        /// Three queries in a row fill the out values, and it stops at the first failure with the
        /// reason in bladPolaczenia. Unlike the other operations it does not touch opEnd.
        /// </summary>
        public static bool testRaportuDobowego(ref int status6, ref int liczbaParagonow, ref int liczbaFaktur)
        {
            otworzPort();
            SendSequenceEStx(new string[] { "YSR", "R6" });
            try
            {
                if (receiveSTX())
                {
                    string[] vs = split(dane);
                    if (vs[0] != "")
                    {
                        bladPolaczenia = odpowiedzK10(vs[0]);
                        return false;
                    }
                    // Only the last three characters of the second field are read as hex; for
                    // example a field ending in "1F4" gives 500.
                    status6 = Convert.ToInt32(vs[1].Substring(vs[1].Length - 3), 16);
                }
                else
                    return false;

                SendSequenceEStx(new string[] { "SER" });
                if (receiveSTX())
                {
                    string[] vs = split(dane);
                    if (vs[0] != "")
                    {
                        bladPolaczenia = odpowiedzK10(vs[0]);
                        return false;
                    }

                    liczbaParagonow = Int32.Parse(vs[1].Substring(1));
                }
                else
                    return false;

                // The invoice count comes from a third query sent only to models that
                // tojestDrukarka accepts; for all others it is 0.
                if (tojestDrukarka())
                {
                    SendSequenceEStx(new string[] { "SQR", "A3" });
                    if (receiveSTX())
                    {
                        string[] vs = split(dane);
                        if (vs[0] != "")
                        {
                            bladPolaczenia = odpowiedzK10(vs[0]);
                            return false;
                        }
                        // The count is the third field without its first character, so a reply
                        // with fewer fields throws and the catch returns false.
                        liczbaFaktur = Int32.Parse(vs[2].Substring(1));
                    }
                    else
                        return false;
                }
                else
                    liczbaFaktur = 0;
                return true;
            }
            catch (Exception e)
            {
                bladPolaczenia = e.ToString();
                return false;
            }
        }

        /// <summary>
        /// Runs testRaportuDobowego first and sends RRP only if the status allows it and there is
        /// something to report, or forceReport is set.
        /// </summary>
        public static bool wykonajRaportDobowy(bool forceReport)
        {
            opEnd = false;
            wyjscieRaportu = "";
            comm.otworzPort();
            int stan = 0, liczbaParagonow = 0, liczbaFaktur = 0;
            if (testRaportuDobowego(ref stan, ref liczbaParagonow, ref liczbaFaktur))
            {
                // Bit 0x4 of the status must be set: 500 (0x1F4) passes, while 0x1F3 has the bit
                // clear and the call stops with "Read-only mode".
                if ((stan & 0x4) == 0)
                {
                    bladPolaczenia = "Read-only mode";
                    return false;
                }
            }
            else
                return false;
            // With no receipts, no invoices and no force, it stops before sending the report
            // command.
            if (liczbaFaktur == 0 && liczbaParagonow == 0 && !forceReport)
            {
                bladPolaczenia = "No receipt or invoice - quitting without report.";
                return false;
            }
            SendSequenceEStx(new string[] { "RRP", "I1", "J1" });
            try
            {
                if (receiveSTX())
                {
                    string[] vs = split(dane);
                    if (vs[0] != "")
                    {
                        bladPolaczenia = odpowiedzK10(vs[0]);
                        return false;
                    }
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                bladPolaczenia = e.ToString();
                return false;
            }
            finally
            {
                opEnd = true;
            }
        }

        /// <summary>
        /// Sends RPP for the previous calendar month and returns true when the reply's error field
        /// is empty.
        /// </summary>
        public static bool wykonajRaportMiesieczny()
        {
            otworzPort();
            DateTime dt = DateTime.Today;
            // Going back one month from January also moves to the previous year, so the two-digit
            // year below drops as well.
            dt = dt.AddMonths(-1);
            // Year modulo 100 and month are each padded to two digits, so month 3 is sent as "03"
            // after the year digits.
            SendSequenceEStx(new string[] { "RPP", "E1", "FB" + String.Format("{0:00}{1:00}",
                dt.Year % 100, dt.Month) });
            try
            {
                if (receiveSTX())
                {
                    string[] vs = split(dane);
                    if (vs[0] != "")
                    {
                        bladPolaczenia = odpowiedzK10(vs[0]);
                        return false;
                    }
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                bladPolaczenia = e.ToString();
                return false;
            }
            finally
            {
                opEnd = true;
            }
        }

        /// <summary>
        /// Reads the reply now in the buffer, so it must follow a successful receiveSTX; it returns
        /// the text after the first field starting with znak, or null.
        /// </summary>
        public static string wartoscPola(char znak)
        {
            string[] vs = split(dane);

            foreach (string s in vs)
                if (!String.IsNullOrEmpty(s) && s[0] == znak)
                    return s.Substring(1);
            return null;
        }

        /// <summary>
        /// One entry of the DPR listing: name from 'H', typPlik or typKatalog from 'G', size from
        /// 'E' and the text of 'F' with "20" in front.
        /// </summary>
        public struct plikDanych
        {
            public string nazwa;
            public byte typ;
            public long rozmiar;
            public string data;
        }

        /// <summary>
        /// Running total of bytes taken by pobierzPlikK10; only increased in this code.
        /// </summary>
        public static long iloscBajtow = 0;

        public const byte typPlik = 0x00;
        public const byte typKatalog = 0x01;
        /// <summary>
        /// Bytes received for a file; pobierzPlikK10 only adds to it and never resets it.
        /// </summary>
        public static long odczytano1Plik = 0;

        /// <summary>
        /// Counts entries whose 'G' field is "G0"; listujK10 adds to it and never resets it.
        /// </summary>
        public static int iloscPlikow = 0;

        public static string numerU = "", etykietaKarty = "";

        /// <summary>
        /// Sends DIR and stores fields 'A' and 'B'; if either is missing or empty, the first field
        /// of that reply is kept in bladK10 and it returns false.
        /// </summary>
        public static bool inicjowanieK10 ()
        {
            numerU = etykietaKarty = "";
            SendSequenceEStx(new string[] { "DIR" });
            if (receiveSTX())
            {
                numerU = wartoscPola('A');
                etykietaKarty = wartoscPola('B');
            }
            else
                return false;

            if (String.IsNullOrEmpty(numerU) || String.IsNullOrEmpty(etykietaKarty))
            {
                bladK10 = split(dane)[0];
                return false;
            }
            return true;
        }

        /// <summary>
        /// Opens the port, runs inicjowanieK10, then pages through the listing: DPR D1 asks for the
        /// first entry and DPR D0 for each next one. It returns null on any error, with the reason
        /// in wyjscieRaportu, and leaves the port open.
        /// </summary>
        public static List<plikDanych> listujK10()
        {
            wyjscieRaportu = "";
            List<plikDanych> lista = new List<plikDanych>();
            comm.otworzPort();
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
                    if (!receiveSTX())
                        return null;
                    string[] vs = split(dane);
                    // A reply with only the status field means no more entries, so the loop ends
                    // there.
                    if (vs.Length <= 1)
                        break;//zakoncz jesli jest to tylko ACK
                    plikDanych p = new plikDanych();
                    foreach (string s in vs)
                    {
                        if (s.Length > 0)
                            switch (s[0])
                            {
                                case 'E':
                                    p.rozmiar = Int64.Parse(s.Substring(1));
                                    break;
                                case 'F':
                                    // The date text gets "20" in front; for example "250131"
                                    // becomes "20250131".
                                    p.data = "20" + s.Substring(1);
                                    break;
                                case 'G':
                                    // Only the exact text "G0" is a file; any other 'G' value is a
                                    // directory.
                                    p.typ = s == "G0" ? typPlik : typKatalog;
                                    if (p.typ == typPlik)
                                        iloscPlikow++;
                                    break;
                                case 'H':
                                    // For model typ10_K10 the first character after 'H' is dropped
                                    // as well and '/' becomes '\', so "H0/a/b" gives "\a\b"; other
                                    // models keep the text after 'H'.
                                    if (model == typ10_K10)
                                        p.nazwa = s.Substring(2).Replace('/', '\\');
                                    else
                                        p.nazwa = s.Substring(1);
                                    break;
                                // Any field with an unknown letter, including a non-empty error
                                // code in the first field, is treated as an error code and ends
                                // the listing with its description.
                                default:
                                    wyjscieRaportu = odpowiedzK10(s);
                                    return null;
                            }
                    }
                    lista.Add(p);
                    // Asks for the next entry; its reply is read at the top of the loop.
                    SendSequenceEStx(new string[] { "DPR", "D0" });
                }
                return lista;
            }
            catch (Exception e)
            {
                wyjscieRaportu = e.Message;
                loguj(e.ToString());
                return null;
            }
            finally
            {
                opEnd = true;
            }
        }

        /// <summary>
        /// Does not open the port, so the link left open by listujK10 is expected. It reads the
        /// file chunk by chunk into danePliku, which must already be large enough, since a chunk
        /// past its end makes Array.Copy throw and the call returns false.
        /// </summary>
        public static bool pobierzPlikK10(string sciezka, ref byte[] danePliku)
        {
            opEnd = false;
            wyjscieRaportu = "";
            int i = 0;
            try
            {
                // The path prefix follows the same rule as names in listujK10: "H0" for typ10_K10,
                // plain "H" for others.
                if (model == typ10_K10)
                    SendSequenceEStx(new string[] { "DFR", "D1", "H0" + sciezka });
                else
                    SendSequenceEStx(new string[] { "DFR", "D1", "H" + sciezka });
                while (true)
                {
                    if (!receiveSTX())
                        return false;
                    string[] vs = split(dane);
                    // A reply with one field ends the transfer: an empty field means success,
                    // anything else is an error code.
                    if (vs.Length == 1)
                    {
                        if (vs[0] == "")
                            break;
                        else
                        {
                            wyjscieRaportu = odpowiedzK10(vs[0]);
                            return false;
                        }
                    }
                    // The second field, without its first character, holds the chunk as hex, two
                    // characters per byte; for example "0A1B" is 2 bytes at offset i.
                    string daneHex = vs[1].Substring(1);
                    Array.Copy(SoapHexBinary.Parse(daneHex).Value, 0, danePliku, i, daneHex.Length / 2);
                    i += daneHex.Length / 2;
                    iloscBajtow += daneHex.Length / 2;
                    odczytano1Plik += daneHex.Length / 2;
                    SendSequenceEStx(new string[] { "DFR", "D0" });
                }
                return true;
            }
            catch (Exception e)
            {
                wyjscieRaportu = e.Message;
                loguj(sciezka + ";" + e.ToString());
                return false;
            }
            finally
            {
                opEnd = true;
            }
        }

        /// <summary>
        /// Returns true when the file is removed, renamed or was never there. With backup it first
        /// deletes an old ".bak" and then renames, so "a.txt" becomes "a.txt.bak".
        /// </summary>
        public static bool skasujPlik(string nTmp, bool backup)
        {
            try
            {
                if (File.Exists(nTmp))
                {
                    // Setting only Archive clears a read-only flag, which would otherwise make the
                    // delete or move fail.
                    File.SetAttributes(nTmp, FileAttributes.Archive);
                    if (backup)
                    {
                        // The recursive call with false deletes an existing backup, since
                        // File.Move throws when the target exists.
                        skasujPlik(nTmp + ".bak", false);
                        File.Move(nTmp, nTmp + ".bak");
                    }
                    else
                        File.Delete(nTmp);
                }
                return true;
            }
            catch (Exception e)
            {
                loguj(e.ToString());
                return false;
            }
        }
    }
}
