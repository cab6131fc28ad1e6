/*
 * Talks to a cash register through a network modem over TCP, using one shared socket and static
 * send and receive buffers. A command is queued as raw bytes in daneDoWysylki, wrapped by
 * konwertujdane (length byte, CRC, 7-bit packing behind a five-byte signature) and sent by
 * wyslijDane. odbierzDane then reads one reply with readData, unpacks and CRC-checks it in
 * dekodujDane, and leaves the payload in daneOdebrane and the modem status in statusZKasy.
 * openSocket and autoryzuj must run first, since autoryzuj sets the addressing bytes that later
 * frames start with. Higher-level calls query model, unique number and status, list and download
 * card files, and check a daily signature, reporting failures through comm.wyjscieRaportu or
 * opisBledu.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net.Sockets;

namespace AnalizaSprzedazy
{
    class lann
    {
        //komendy
        private const byte ACK = 0x06;
        private const byte NAK = 0x15;
        private const byte ESC = 0x1B;

        /// <summary>
        /// Single connection used by every call; openSocket replaces it, and wyslijDane may replace
        /// it again while reconnecting.
        /// </summary>
        public static Socket sck;
        public static int model = 0; //odpytuje kasę, żeby nie pobierać raporów ze złego modelu
        /// <summary>
        /// Encoded form of the last frame sent, rebuilt by konwertujdane before each send;
        /// kasujBuforLAN also uses it as a throwaway receive buffer.
        /// </summary>
        private static byte[] data;

        private static byte byteType = 0; //nie nadajemy do konkretnego urządzenia
        /// <summary>
        /// byteType with bit 0x10 added; used as the first byte of the card commands (ESC 0x68, ESC
        /// 0x1D, ESC 0xF6).
        /// </summary>
        private static byte byteTypeSplit = 0;

        /// <summary>
        /// Low seven bits of the second packed byte after the signature in the last reply; 0 means
        /// no modem error, other values are turned into text by pokazStatus.
        /// </summary>
        public static byte  statusZKasy = 0;
        /// <summary>
        /// Decoded reply; after odbierzDane its leading length and status bytes and the trailing
        /// CRC are already removed.
        /// </summary>
        private static List<byte> daneOdebrane = new List<byte>();
        /// <summary>
        /// Command bytes for the next frame; konwertujdane adds the length byte and CRC to it and
        /// then clears it.
        /// </summary>
        private static List<byte> daneDoWysylki = new List<byte>();
        public static string opisBledu = "";
        public static string devNotSupported = ""; //jeżeli urządzenie nie odpowiada - jest to puste, jeżeli kasa tak, a protokół nie to jest zawartość tej zmiennej
        /// <summary>
        /// Last raw reply without its first byte, which is kept in bajt0.
        /// </summary>
        private static byte[] bytesGot;
        /// <summary>
        /// Set while wyslijDane is reconnecting, so a send failure inside that recovery is rethrown
        /// instead of starting another reconnect.
        /// </summary>
        private static bool ponowneLogowanie = false;
        /// <summary>
        /// First raw byte of the last reply; 0x78 tells dekodujDane the frame carries one extra
        /// byte after the CRC.
        /// </summary>
        private static byte bajt0 = 0;
        /// <summary>
        /// ASCII text of the bytes last decoded by gt.
        /// </summary>
        public static String xx = "";

        /// <summary>
        /// Opens a new IPv4 TCP connection to the address and port from the connection options; on
        /// failure the message goes to opisBledu, the full exception to the log, and false is
        /// returned.
        /// </summary>
        public static bool openSocket()
        {
            try
            {
                sck = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                sck.Connect(connectDialog.opcjePolaczenia.IPLan, connectDialog.opcjePolaczenia.portLan);
            }
            catch (Exception er)
            {
                opisBledu = er.Message;
                fileFunctions.loguj(er.ToString());
                return false;
            }
            return true; //udało się utworzyć gniazdko
        }



        public static void closeSocket()
        {
            sck.Close();
        }

        /// <summary>
        /// Logs in to the modem: derives the addressing bytes from the configured speed and
        /// multiplexer channel, then sends a fixed sequence of frames, reading one reply after
        /// each. Returns false when the password is not exactly 8 characters, or with the status
        /// text in comm.wyjscieRaportu when the reply to the 0x05 frame reports a modem error.
        /// </summary>
        public static bool autoryzuj()
        {
            kasujBuforLAN();
            // Example: 19200 baud on channel 2 gives 0x20 | 0x08 | 0x01 = 0x29, so byteTypeSplit
            // is 0x39 and byte0 below is 0x09; channels count from 1, since 1 is subtracted.
            byteType = (byte)0x20;

            if (connectDialog.opcjePolaczenia.predkoscLan == 19200)
                byteType |= 0x08;

            byteType |= (byte)(connectDialog.opcjePolaczenia.kanalMuxLan - 1);
            byteTypeSplit = (byte)(byteType | 0x10);


            // Clearing bit 0x20 gives the address byte that the login frames start with.
            byte byte0 = (byte)(byteType & 0xDF);

            // The low three bits carry a speed code; unlisted speeds keep 0xA8, whose low bits are
            // already zero. Example: 115200 gives 0xAD.
            byte bajt4 = (byte)0xA8;
            switch (connectDialog.opcjePolaczenia.predkoscLan)
            {
                case 19200:
                    bajt4 |= 0x01;
                    break;
                case 28800:
                    bajt4 |= 0x02;
                    break;
                case 38400:
                    bajt4 |= 0x03;
                    break;
                case 57600:
                    bajt4 |= 0x04;
                    break;
                case 115200:
                    bajt4 |= 0x05;
                    break;
                default:
                    bajt4 &= 0xF8;
                    break;
            }


            daneDoWysylki.AddRange(new byte[]{ byte0, 0, 0, 0, 0x09, bajt4, 0});
            wyslijDane();
            odbierzDane();


            // The password length is checked only after the first frame has been sent; each
            // character then goes out as its low byte.
            if (connectDialog.opcjePolaczenia.hasloLan.Length != 8)
                return false;

            daneDoWysylki.AddRange(new byte[] { byte0, 0, 0, 0, 0x03 });
            for (int i = 0; i < connectDialog.opcjePolaczenia.hasloLan.Length; i++)
                daneDoWysylki.Add((byte)connectDialog.opcjePolaczenia.hasloLan[i]);
            wyslijDane();
            odbierzDane();

            daneDoWysylki.AddRange(new byte[] { byte0, 0, 0, 0, 0x04, 0X05, 0 });
            wyslijDane();
            odbierzDane();

            daneDoWysylki.AddRange(new byte[] { byte0, 0, 0, 0, 0x05, 0X05, 0 });
            wyslijDane();
            odbierzDane();

            // Only the reply to the 0x05 frame is checked for a modem error; earlier replies are
            // read but not examined.
            if (statusZKasy != 0)
            {
                comm.wyjscieRaportu = pokazStatus();
                return false;
            }

            // Resends the speed frame with the two top bits of bajt4 cleared, e.g. 0xA9 becomes
            // 0x29.
            daneDoWysylki.AddRange(new byte[] { byte0, 0, 0, 0, 0x09, (byte)(bajt4 & 0x3F), 0});
            wyslijDane();
            odbierzDane();

            return true;
        }

        /// <summary>
        /// Asks the register for its model (ESC 0xFE); the second payload byte is looked up in
        /// comm.models, and a known code sets comm.typPodlaczonejKasy and comm.model, while an
        /// unknown one reports devNotSupported.
        /// </summary>
        public static bool typKasy()
        {
            kasujBuforLAN();
            daneDoWysylki.AddRange(new byte[]{byteType, 0x04, 0, 0, 0x1B, 0xFE});
            wyslijDane();
            odbierzDane();

            if (statusZKasy != 0)
            {
                comm.wyjscieRaportu = pokazStatus();
                return false;
            }
            else if (comm.models.ContainsKey(daneOdebrane[1])) //mamy odpowiedź od kasy, na dodatek gotowej na wysłanie raportów
            {
                comm.typPodlaczonejKasy = comm.models[daneOdebrane[1]];               
                comm.model = daneOdebrane[1];
                return true;
            }
            else
            {
                opisBledu = devNotSupported;
                comm.wyjscieRaportu = devNotSupported;
                return false;
            }

        }

        /// <summary>
        /// Reads the register's unique number (ESC 0x71) into comm.numerU, one char per payload
        /// byte after the first. A first byte of 1 reports cleared RAM through opisBledu; a reply
        /// that is neither that nor 0x06 with more than two bytes throws.
        /// </summary>
        public static bool numerUnik()
        {
            kasujBuforLAN();
            daneDoWysylki.AddRange(new byte[] { byteType, 0x0C, 0, 0, 0x1B, 0x71 });
            wyslijDane();
            odbierzDane();

            if (statusZKasy != 0)
            {
                comm.wyjscieRaportu = pokazStatus();
                return false;
            }

            if (daneOdebrane[0] == 1)
            {
                opisBledu = Lang.Skasowana_pamiec_RAM;
                return false;
            }
            else if (daneOdebrane.Count > 2 && daneOdebrane[0] == 0x06)
            {
                comm.numerU = "";
                for (int i = 1; i < daneOdebrane.Count; i++)
                {
                    comm.numerU += ((char)daneOdebrane[i]).ToString();
                }
                //załatanie modelu z numerUnik (...)
                if (comm.numerU.Length > 0 && comm.numerU[0] >= 'C')
                {
                    // A number starting with 'C' or a later character gets two more characters
                    // from bytes 4 and 5 of a second query (ESC 0x65), inserted after the first
                    // three: "CAB12345" becomes "CAB" + two chars + "12345".
                    kasujBuforLAN();
                    daneDoWysylki.AddRange(new byte[] { byteType, 0x0C, 0, 0, 0x1B, 0x65 });
                    wyslijDane();
                    odbierzDane();

                    if (statusZKasy != 0)
                    {
                        comm.wyjscieRaportu = pokazStatus();
                        return false;
                    }

                    comm.numerU = comm.numerU.Substring(0, 3) + ((char)daneOdebrane[4]).ToString() + ((char)daneOdebrane[5]).ToString() +
                        comm.numerU.Substring(3);
                }
            }
            else
                throw new Exception(Lang.Nieznana_odpowiedz + ": " + daneOdebrane[0].ToString());
            return true;
        }

        /// <summary>
        /// Sends ESC 0x94 and returns the first payload byte; on a modem error it returns 0 and
        /// puts the status text into comm.wyjscieRaportu.
        /// </summary>
        public static byte status1()
        {
            kasujBuforLAN();
            daneDoWysylki.AddRange(new byte[] { byteType, 0x01, 0, 0, 0x1B, 0x94 });
            wyslijDane();
            odbierzDane();

            if (statusZKasy != 0)
            {
                comm.wyjscieRaportu = pokazStatus();
                return 0;
            }
            return daneOdebrane[0];
        }

        /// <summary>
        /// Encodes the queued command and sends it, logging the frame in hex when
        /// comm.logujTransmisje is set. On a SocketException it closes the socket, opens a new one,
        /// logs in again and resends the same frame once.
        /// </summary>
        private static void wyslijDane()
        {

            konwertujdane();

            try
            {
                if (comm.logujTransmisje)
                {
                    string lan = "lan write: ";
                    for (int i = 0; i < data.Length; i++)
                        lan += String.Format(@"|{0:X2}h", data[i]);
                    fileFunctions.loguj(lan);
                }
                sck.Send(data);
            }
            catch (SocketException er)
            {
                // A failure during the reconnect itself propagates, which keeps autoryzuj's own
                // sends from starting another reconnect.
                if (ponowneLogowanie) throw;
                // autoryzuj sends frames of its own and overwrites data, so the failed frame is
                // cloned first.
                byte[] wyslane = (byte[])data.Clone();
                try
                {
                    ponowneLogowanie = true;
                    fileFunctions.loguj(er.ToString());
                    sck.Close();
                    openSocket();
                    autoryzuj();
                    sck.Send(wyslane);
                }
                catch (Exception er2)
                {
                    fileFunctions.loguj(er2.ToString());
                    throw (er2);
                }
                finally
                {
                    // Cleared whether the retry succeeds or throws, so a later failure can
                    // reconnect again.
                    ponowneLogowanie = false;
                }
            }
        }

        /// <summary>
        /// Reads and decodes one reply into daneOdebrane and then drops its first two bytes (length
        /// and status), leaving the payload. A frame failing the signature, length or CRC check
        /// empties daneOdebrane, sets comm.wyjscieRaportu and returns false.
        /// </summary>
        private static bool odbierzDane()
        {
            readData();

            if (!dekodujDane(true))
            {
                daneOdebrane.Clear();
                comm.wyjscieRaportu = Lang.Blad_odebranych_danych;
                return false;
            }
            // Status 0x08 is answered by requesting one further frame with command 0x08 and
            // appending its decoded bytes; only one continuation is fetched. After a user abort,
            // true is returned before the two leading bytes are removed.
            if (statusZKasy == 0x08)
            {
                if(cardReadingInfoDialog.zakoncz)
                    return true;
                else
                {
                    // ile marks where the appended frame starts, so its own length and status
                    // bytes can be removed at that offset.
                    int ile = daneOdebrane.Count;
                    daneDoWysylki.AddRange(new byte[] { (byte)(byteType & 0xDF), 0, (byte)0, (byte)0, 0x08 });
                    wyslijDane();
                    readData();
                    if (!dekodujDane(false))
                    {
                        daneOdebrane.Clear();
                        comm.wyjscieRaportu = Lang.Blad_odebranych_danych;
                        return false;
                    }
                    daneOdebrane.RemoveRange(ile, 2);
                    // Reset so callers see the joined reply as successful.
                    statusZKasy = 0;
                }
            }

            daneOdebrane.RemoveRange(0, 2);
            return true;
           
        }
        /// <summary>
        /// Builds the wire frame in data: five signature bytes, then the queued bytes with a
        /// leading length byte and trailing CRC, packed so every byte after the signature has bit 7
        /// set.
        /// </summary>
        private static void konwertujdane()
        {
            data = new byte[512];

            data[0] = (byte)'E';
            data[1] = (byte)'L';
            data[2] = (byte)'Z';
            data[3] = (byte)'A';
            data[4] = (byte)'B';

            // ile is the packed length after the signature: Count + 3 bytes (length, command, CRC)
            // grow by 8/7. Example: a 7-byte command gives ceil(10 * 8 / 7) = 12, one full group
            // of 8 plus a group of 1 + 3.
            float r = (7 + daneDoWysylki.Count - 4) * 8f / 7f;
            byte ile = (byte)Math.Ceiling(r);
            daneDoWysylki.Insert(0, ile);

            byte[] x = new byte[daneDoWysylki.Count];
            for (int i = 0; i < x.Length; i++)
                x[i] = daneDoWysylki[i];

            // Crc16 leaves its result in static crc_l and crc_h; the CRC covers the length byte
            // and command and is appended low byte first.
            Crc16.ComputeChecksumBytes(x);
            daneDoWysylki.Add(Crc16.crc_l);
            daneDoWysylki.Add(Crc16.crc_h);

            // Each group of up to 7 bytes becomes a mask byte followed by the bytes with bit 7
            // forced on. The mask starts at 0x01 and shifts seven times, so its bit 7 ends set and
            // bits 6..0 hold the top bits of the group's first to seventh bytes; a short last
            // group still shifts seven times, keeping positions aligned.
            int h = 5, i2 = 0;
            while (i2 < daneDoWysylki.Count)
            {
                byte m = 0x01;
                int i = i2;
                for (int j = 0; j < 7; j++)
                {
                    m <<= 1;
                    if (i2 != daneDoWysylki.Count)
                        m |= (byte)(daneDoWysylki[i2++] >> 7);
                }
                data[h++] = m;
                while (i < i2)
                    data[h++] = (byte)(daneDoWysylki[i++] | 0x80);
            }
            // Trims the 512-byte buffer to the bytes written; a packed frame has to fit in those
            // 512 bytes.
            Array.Resize<byte>(ref data, h);
            daneDoWysylki.Clear();
        }

        /// <summary>
        /// Turns the current state into user text. An abort comes first, a status of 0 is resolved
        /// by querying the register's extended error, and bit 0x10 alone yields the authorization
        /// message. Otherwise bits 0x40 and 0x20 each add a line and the low nibble picks one
        /// message, with 0xB to 0xF adding none; e.g. 0x45 gives the 0x40 line followed by the code
        /// 5 message.
        /// </summary>
        public static string pokazStatus()
        {
            if (cardReadingInfoDialog.zakoncz)
                return Lang.Odczyt_zostal_przerwany;

            if(opisBledu == devNotSupported) return devNotSupported;
            if (statusZKasy == 0) return bladRozszerzonyKasaE();

            string wynik = "";
            if ((statusZKasy & 0x10) != 0) return Lang.Blad_autoryzacji_nieprawidlowe_kaslo + "\n";
            if ((statusZKasy & 0x40) != 0) { wynik += Lang.Nie_ustawiony_timeout_odbierania_z_kasy + "\n"; }
            if ((statusZKasy & 0x20) != 0) { wynik += Lang.Nie_ustawiony_timeout_nadawania_z_kasy + "\n"; }
            switch (statusZKasy & 0x0F)
            {
                case 0: wynik += Lang.Brak_bledu_danych; break;
                case 1: wynik += Lang.Blad_CRC_odebranej_ramki_z_komputera; break;
                case 2: wynik += Lang.Blad_skladni_rozkazu_przeslanego_z_komputera; break;
                case 3: wynik += Lang.Modem_kasowy_zablokowany_wymagany_reset; break;
                case 4: wynik += Lang.Blad_odczytu_lub_zapisu_z_pamieci_EEPROM; break;
                case 5: wynik += Lang.Wystapil_timeout_nadawania_modemu_kasowego_do_kasy; break;
                case 6: wynik += Lang.Wystapil_timeout_odbierania_modemu_kasowego_z_kasy; break;
                case 7: wynik += Lang.Blad_parzystosci_w_komunikacji_miedzy_modemem_kasowym_a_kasa; break;
                case 8: wynik += Lang.Kasa_odeslala_wiecej_niz__bajtow; break;
                case 9: wynik += Lang.Nie_jest_mozliwe_odeslanie_pozostalych_danych_gdyz_ostatnio_odeslano_mniej_niz__bajtow; break;
                case 0xA: wynik += Lang.Sekwencja_nieobslugiwana; break;
            }

            return wynik;
        }

        /// <summary>
        /// Reverses the packing of konwertujdane on bytesGot and checks the CRC; kasujDaneOdebrane
        /// false appends to daneOdebrane instead of clearing it, for continuation frames. Returns
        /// false on fewer than 8 bytes, a wrong signature, too few decoded bytes or a CRC mismatch.
        /// </summary>
        private static bool dekodujDane(bool kasujDaneOdebrane)
        {
            if(bytesGot.Length < 8)
                return false;
            if(bytesGot[0] != 'E' || bytesGot[1] != 'L' ||
                bytesGot[2] != 'Z' || bytesGot[3] != 'A' || bytesGot[4] != 'B')
                    return false;
            if (kasujDaneOdebrane) daneOdebrane.Clear();

            int i = 5;
            while (i < bytesGot.Length)
            {
                // Bit j of the mask, from 6 down to 0, says whether the next data byte keeps bit
                // 7; a clear bit strips it. A truncated last group simply yields fewer bytes.
                byte m = (byte)(bytesGot[i++] & 0x7F);
                int h = i;
                for (int j = 6; j >= 0; j--)
                {
                    byte k = (byte)(m & (1 << j));
                    if (i >= bytesGot.Length) break;
                    daneOdebrane.Add(k == 0 ? (byte)(bytesGot[i] & 0x7F) : bytesGot[i]);
                    i++;
                }
            }

            // Taken from the raw buffer: index 5 is the first mask and index 7 the packed byte
            // following the length byte, so only its low seven bits count.
            statusZKasy = (byte)(bytesGot[7] & 0x7F);

            // Frames tagged 0x78 carry one more trailing byte after the CRC, so they need three
            // bytes.
            if (daneOdebrane.Count < (bajt0 == 0x78 ? 3 : 2))
                return false;

            byte crc = 0, crc_l = 0;

            // The CRC is computed from index 0 of daneOdebrane up to the trailing bytes, compared
            // with the stored low and high bytes, and the trailing bytes are removed.
            if (bajt0 == 0x78)
            {
                byte[] daneDoCrc = new byte[daneOdebrane.Count - 3];
                for (int j = 0; j < daneDoCrc.Length; j++)
                    daneDoCrc[j] = daneOdebrane[j];
                Crc16.ComputeChecksumBytes(daneDoCrc);
                crc = daneOdebrane[daneOdebrane.Count - 2];
                crc_l = daneOdebrane[daneOdebrane.Count - 3];
                daneOdebrane.RemoveRange(daneOdebrane.Count - 3, 3);
            }
            else
            {
                byte[] daneDoCrc = new byte[daneOdebrane.Count - 2];
                for (int j = 0; j < daneDoCrc.Length; j++)
                    daneDoCrc[j] = daneOdebrane[j];
                Crc16.ComputeChecksumBytes(daneDoCrc);
                crc = daneOdebrane[daneOdebrane.Count - 1];
                crc_l = daneOdebrane[daneOdebrane.Count - 2];
                daneOdebrane.RemoveRange(daneOdebrane.Count - 2, 2);
            }

            if (Crc16.crc_h != crc || Crc16.crc_l != crc_l) return false;
            return true;
        }

        /// <summary>
        /// Polls every 20 ms until at least 5 bytes are waiting, giving up after about 10 seconds
        /// with an empty bytesGot, which dekodujDane then rejects. It then reads while data keeps
        /// arriving, pausing 50 ms between reads so a reply split over several packets is gathered,
        /// up to 1024 bytes.
        /// </summary>
        private static void readData()
        {
            byte[] odebraneBajty = new byte[1024];

            int start = 0;
            int czas = 0;

            while (sck.Available < 5)
            {
                System.Threading.Thread.Sleep(20);
                
                czas += 20;
                if (czas > 10000)
                {
                    bytesGot = new byte[0]; 
                    return;
                }                
            }
                
            while (sck.Available > 0 && start < odebraneBajty.Length)
            {
                start += sck.Receive(odebraneBajty, start, Math.Min(sck.Available, odebraneBajty.Length - start), SocketFlags.None);
                System.Threading.Thread.Sleep(50);
            }

            if (comm.logujTransmisje)
            {
                string lan = "lan read: ";
                for (int i = 0; i < start; i++)
                    lan += String.Format(@"|{0:X2}h", odebraneBajty[i]);
                fileFunctions.loguj(lan);
                // The second log copy ends with a newline for logujTablice.
                byte[] x = new byte[start + 1];
                Array.Copy(odebraneBajty, x, start);
                x[start] = (byte)'\n';
                fileFunctions.logujTablice(x);
            }

            // The first byte goes to bajt0 and the rest to bytesGot, which is what dekodujDane
            // expects to start with the signature.
            bytesGot = new byte[start-1];
            Array.Copy (odebraneBajty, 1, bytesGot, 0, bytesGot.Length);

            bajt0 = odebraneBajty[0];
        }
        /// <summary>
        /// Discards bytes already waiting so the next reply is not mixed with stale data; it reads
        /// into data, whose content konwertujdane rebuilds before the next send.
        /// </summary>
        private static void kasujBuforLAN()
        {
            while (sck.Available > 0)
                sck.Receive(data);
        }

        /// <summary>
        /// Opens a fresh connection and logs in, putting a connection-error text into
        /// comm.wyjscieRaportu on failure; success after login is judged by statusZKasy.
        /// </summary>
        private static bool polaczPonownie()
        {
            if (!openSocket()) { comm.wyjscieRaportu = Lang.Blad_polaczenia + ":\n" + opisBledu; return false; }
            autoryzuj();

            if (statusZKasy != 0)
            {
                comm.wyjscieRaportu = Lang.Blad_polaczenia + ":\n" + pokazStatus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reconnects, then sends ESC 0x68 with sub-command 0 to open the card session; the reply
        /// carries two NUL-terminated strings from payload byte 2, stored in comm.numerU and
        /// comm.etykietaKarty. Example: 06 00 'A' 'B' 00 'X' 00 gives "AB" and "X".
        /// </summary>
        public static bool inicjowanieKasaE()
        {
            if (!polaczPonownie()) return false;

            kasujBuforLAN();
            comm.numerU = comm.etykietaKarty = "";
            daneDoWysylki.AddRange(new byte[] { byteTypeSplit, 0x01, 0xD7, 0, 0x1B, 0x68, 0});
            wyslijDane();
            odbierzDane();

            if (daneOdebrane.Count == 1 && daneOdebrane[0] == 1)
            {
                comm.wyjscieRaportu = Lang.Skasowana_pamiec_RAM;
                return false;
            }

            if (daneOdebrane[0] == 0x06)
            {
                // 0x86 in the second byte flags an error whose cause is fetched with
                // bladRozszerzonyKasaE.
                if (daneOdebrane[1] == 0x86)
                {
                    comm.wyjscieRaportu = bladRozszerzonyKasaE();
                    return false;
                }
                int i = 2;
                while (i < daneOdebrane.Count && daneOdebrane[i] != 0)
                {
                    comm.numerU += ((char)daneOdebrane[i]).ToString();
                    i++;
                }
                i++;
                while(i < daneOdebrane.Count && daneOdebrane[i] != 0)
                {
                    comm.etykietaKarty += ((char)daneOdebrane[i]).ToString();
                    i++;
                }
            }
            else
            {
                comm.wyjscieRaportu = Lang.Blad_rozszerzony + "\n" + bladRozszerzonyKasaE();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Lists card directory entries: after inicjowanieKasaE it sends sub-command 1, then
        /// sub-command 2 after each accepted entry, until an entry's attribute byte has bit 0
        /// clear. Returns the entries, or null with comm.wyjscieRaportu set on abort, modem error,
        /// empty or unexpected reply, or exception; comm.opEnd is set back to true when the try
        /// block is left.
        /// </summary>
        public static List<comm.plikDanych> listujKasaE()
        {
            comm.opEnd = false;
            List<comm.plikDanych> plikDanychTemp = new List<comm.plikDanych>();
            kasujBuforLAN();

            try
            {
                if (!inicjowanieKasaE()) return null; 

                daneDoWysylki.AddRange(new byte[] { byteTypeSplit, 0x01, 0xD7, 0, 0x1B, 0x68, 1 });
                wyslijDane();

                while (true)
                {
                    if (cardReadingInfoDialog.zakoncz)
                    {
                        comm.wyjscieRaportu = Lang.Odczyt_zostal_przerwany;
                        return null;
                    }
                    odbierzDane();

                    if (statusZKasy != 0)
                    {
                        comm.wyjscieRaportu = pokazStatus();
                        return null;
                    }
                    if (daneOdebrane.Count == 0)
                    {
                        comm.wyjscieRaportu = Lang.Brak_odpowiedzi_z_kasy;
                        return null;
                    }
                    else if (daneOdebrane[0] == 0x06)
                    {
                        // Attribute bit 0x02 marks typ 0 entries, which are also counted in
                        // comm.iloscPlikow; the rest get typ 1.
                        byte att = daneOdebrane[2];
                        if ((att & 0x01) == 0) break;
                        comm.plikDanych temp = new comm.plikDanych();
                        if ((att & 0x02) == 0x02) { temp.typ = 0; comm.iloscPlikow++; }
                        else temp.typ = 1;
                        // The size is little-endian in bytes 3..6: 10 27 00 00 gives 0x2710 =
                        // 10000.
                        temp.rozmiar = daneOdebrane[3] + (daneOdebrane[4] << 8) + (daneOdebrane[5] << 16) + (daneOdebrane[6] << 24);
                        temp.data = "";
                        // Seven bytes from index 7 become 14 characters, one per nibble added to
                        // '0'; 0x12 0x34 gives "1234".
                        for (int i = 0; i < 7; i++)
                            temp.data += ((char)((daneOdebrane[i + 7] >> 4) + 48)).ToString()
                                + ((char)((daneOdebrane[i + 7] & 0x0f) + 48)).ToString();
                        temp.nazwa = "";
                        // The name starts at byte 15 and ends at a NUL or the end of the payload.
                        for (int i = 0x0F; i < daneOdebrane.Count && daneOdebrane[i] != 0; i++)
                            temp.nazwa += ((char)daneOdebrane[i]).ToString();
                        plikDanychTemp.Add(temp);
                    }
                    else
                    {
                        if (daneOdebrane[1] == 0x6C) { comm.wyjscieRaportu = Lang._Parametr_poza_zakresem; return null; }
                        else if (daneOdebrane[1] == 0x86)
                        {
                            comm.wyjscieRaportu = Lang.Blad_rozszerzony + "\n" + bladRozszerzonyKasaE();
                            return null;
                        }
                    }
                    if (daneOdebrane.Count > 0 && daneOdebrane[0] == 0x06)
                    {
                        // byteType | 0x10 equals byteTypeSplit.
                        daneDoWysylki.AddRange(new byte[] { (byte)(byteType | 0x10), 0x01, 0xD7, 0, 0x1B, 0x68, 2 });
                        wyslijDane();
                    }
                    else
                    {
                        // Reached when the reply was not 0x06 and its second byte was neither 0x6C
                        // nor 0x86.
                        comm.wyjscieRaportu = Lang.Blad_odczytu + " (" + daneOdebrane.Count.ToString() + "; " + daneOdebrane[0].ToString() + ")";
                        return null;
                    }
                }
                return plikDanychTemp;
            }
            catch (Exception er)
            {
                comm.wyjscieRaportu = er.Message;
                fileFunctions.loguj(er.ToString());
                return null;
            }
            finally
            {
                comm.opEnd = true;
            }
        }

        /// <summary>
        /// Asks the register for its last extended error (ESC 0x1D 0x01) and maps the fourth
        /// payload byte to a message when the reply starts 06 00; codes other than 0, 2, 3, 4 and 5
        /// leave the text empty. An exception while reading the reply, such as a too-short payload,
        /// is logged and turned into a message.
        /// </summary>
        private static string bladRozszerzonyKasaE()
        {
            kasujBuforLAN();
            string wynik = "";
            daneDoWysylki.AddRange(new byte[] { byteTypeSplit, 0x01, (byte)0x03, (byte)0x00, (byte)0x1B, 0x1D, 0x01});
            wyslijDane();
            odbierzDane();
            try {
                if (daneOdebrane[0] == (byte)0x06)
                {
                    if (daneOdebrane[1] == (byte)0x00)
                    {
                        if (daneOdebrane[3] == 0) wynik += Lang.Brak_komunikacji_z_karta_SD;
                        if (daneOdebrane[3] == 2) wynik += Lang.Brak_mozliwosci_odczytu_brak_karty_zapis_weryfikacja_lub_bledne_dane;
                        if (daneOdebrane[3] == 3) wynik += Lang.Dane_zostaly_zmienione_podczas_zapisu;
                        if (daneOdebrane[3] == 4) wynik += Lang.Nie_podano_nazwy_pliku;
                        if (daneOdebrane[3] == 5) wynik += Lang.Podany_plik_nie_istnieje;
                    }
                    else { wynik = Lang._Nieznany_blad; }
                }
                else { wynik = Lang._Nieznany_blad + " (" + daneOdebrane[0].ToString() + ")"; }
            }
            catch (Exception er) {
                fileFunctions.loguj(er.ToString());
                wynik = Lang.Nie_mozna_odczytac_przyczyny_bleduPojawil_sie_wyjatek + ": " + er.Message;
            }
            return wynik;
        }

        /// <summary>
        /// Downloads one card file into danePliku, which the caller must allocate large enough
        /// beforehand. The first frame carries sub-command 3 with the path, later ones sub-command
        /// 4; each 06 reply holds a chunk length at byte 2 and the data from byte 3, and a zero
        /// length ends the file. Progress is added to comm.iloscBajtow and comm.odczytano1Plik.
        /// </summary>
        public static bool pobierzPlikKasaE(string sciezka, ref byte[] danePliku)
        {
            comm.opEnd = false;
            comm.wyjscieRaportu = "";
            kasujBuforLAN();
            try {
                daneDoWysylki.AddRange(new byte[] { byteTypeSplit, 0x01, 0xD7, 0, 0x1b, 0x68, 3 });
                // The path is prefixed with '0' and NUL-terminated, one byte per char, and the
                // whole command is zero-padded to 208 bytes.
                string path = ("0" + sciezka + "\0");
                for (int i = 0; i < path.Length; i++) daneDoWysylki.Add((byte)path[i]);
                while (daneDoWysylki.Count < 208) daneDoWysylki.Add((byte)0);
                long start = 0;
                while (true)
                {
                    if (cardReadingInfoDialog.zakoncz)
                    {
                        comm.wyjscieRaportu = Lang._Odczyt_zostal_przerwany;
                        return false;
                    }
                    wyslijDane();
                    odbierzDane();
                    if (statusZKasy != 0)
                    {
                        comm.wyjscieRaportu = pokazStatus();
                        return false;
                    }
                    if (daneOdebrane.Count == 0)
                    {
                        comm.wyjscieRaportu = Lang.Brak_odpowiedzi_z_kasy;
                        return false;
                    }
                    if (daneOdebrane[0] == (byte)0x06)
                    {
                        if (daneOdebrane[2] == (byte)0x00) break; //koniec pliku
                        int dlugosc = daneOdebrane[2];
                        // Rejects a chunk shorter than announced or one that would run past the
                        // end of danePliku.
                        if (daneOdebrane.Count < 3 + dlugosc || start + dlugosc > danePliku.Length)
                        {
                            comm.wyjscieRaportu = Lang.Blad_odebranych_danych;
                            return false;
                        }
                        comm.iloscBajtow += daneOdebrane[2];
                        comm.odczytano1Plik += daneOdebrane[2];
                        Array.Copy(daneOdebrane.ToArray(), 3, danePliku, start, daneOdebrane[2]);
                        start += daneOdebrane[2];
                    }
                    else if (daneOdebrane[1] == 0x86)
                    {
                        comm.wyjscieRaportu = Lang.Blad_rozszerzony + "\n" + bladRozszerzonyKasaE();
                        return false;
                    }

                    // Queued for the next pass, also after a reply that was neither 06 nor flagged
                    // 0x86, which is skipped without error.
                    daneDoWysylki.AddRange(new byte[] { byteTypeSplit, 0x01, 0xD7, 0, 0x1b, 0x68, 4});
                }
                return true;
            }
            catch (Exception er)
            {
                comm.wyjscieRaportu = er.Message;
                fileFunctions.loguj(er.ToString());
                return false;
            }
            finally {
                comm.opEnd = true;
            }
        }

        /// <summary>
        /// Sends the report number and computed signature (ESC 0xF6) for the register to verify.
        /// True means a 06 reply arrived, with the verdict in comm.verOK: code 00 sets it true,
        /// 0x87 or any other code sets it false; false means the exchange itself failed.
        /// </summary>
        public static bool weryfikacjaDoby(string podpisObliczony, string podpisZPliku, string numerRaportu)
        {
            kasujBuforLAN();
            try
            {
                daneDoWysylki.AddRange(new byte[] { byteTypeSplit, 0x01, 0x01, 0x00, 0x1b, 0xF6 });
                // The report number goes low byte first: "300" gives 44 and 1.
                byte n1 = (byte)(int.Parse(numerRaportu) % 256);
                byte n2 = (byte)(int.Parse(numerRaportu) / 256);
                daneDoWysylki.Add(n1); daneDoWysylki.Add(n2);
                char[] c = podpisObliczony.ToCharArray();
                // Each character is sent as its low byte, with no terminator or length prefix.
                for (int i = 0; i < c.Length; i++) { daneDoWysylki.Add((byte)c[i]); }
                wyslijDane();
                odbierzDane();
                if (statusZKasy != 0)
                {
                    comm.wyjscieRaportu = pokazStatus();
                    return false;
                }
                if (daneOdebrane.Count == 0)
                {
                    comm.wyjscieRaportu = Lang.Brak_odpowiedzi_z_kasy;
                    return false;
                }
                else if (daneOdebrane.Count > 0 && daneOdebrane[0] == 0x01)
                {
                    comm.wyjscieRaportu = Lang.Skasowana_pamiec_RAM; return false;
                }
                else if (daneOdebrane[0] == 0x06)
                {
                    if (daneOdebrane[1] == 0x00)
                    {
                        comm.wyjscieRaportu = comm.verifiedOK; comm.verOK = true; return true;
                    }
                    else if (daneOdebrane[1] == 0x87)
                    {
                        comm.wyjscieRaportu = comm.notVerified; comm.verOK = false; return true;
                    }
                    else
                    {
                        comm.verOK = false; comm.wyjscieRaportu = Lang.Bledna_odpowiedz; return true;
                    }
                }
                else
                {
                    comm.wyjscieRaportu = Lang.Bledna_odpowiedz; return false;
                }
            }
            catch (Exception er)
            {
                fileFunctions.loguj(er.ToString());
                comm.verOK = false;
                comm.wyjscieRaportu = er.Message;
                return false;
            }
        }

        /// <summary>
        /// Decodes a logged frame given as hex text that starts with the five signature bytes:
        /// spaces are removed, two digits become one byte, and from index 5 the 7-bit packing is
        /// undone as in dekodujDane. The last two decoded bytes (the CRC) are dropped unchecked,
        /// and the rest is stored in xx as ASCII and returned. Example: "0A 1B" parses to 0x0A,
        /// 0x1B; an odd digit count makes Substring throw.
        /// </summary>
        public static List<byte> gt(String xstr)
        {
            String vstr = xstr.Replace(" ", "");
            List<byte> data = new List<byte>();
            List<byte> dk = new List<byte>();
            for (int i = 0; i < vstr.Length; i++, i++)
            {
                String nst = vstr.Substring(i, 2);
                data.Add(Convert.ToByte(nst, 16));
            }
            for (int i2 = 5; i2 < data.Count; )
            {
                byte m = (byte)(data[i2++] & 0x7F);
                int i = i2;
                for (int j = 6; j >= 0; j--)
                {
                    byte k = (byte)(m & (1 << j));
                    if (i2 < data.Count)
                        dk.Add(k == 0 ? (byte)(data[i2] & 0x7F) : data[i2]);
                    i2++;
                }

            }

            dk.RemoveRange(dk.Count - 2, 2);

            xx = System.Text.Encoding.ASCII.GetString(dk.ToArray());
            return dk;
        }
    }
}
