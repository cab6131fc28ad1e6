/*
 * Reads a fiscal device's protected-memory file through a MemSerivice object started on an
 * external executable, and rebuilds its printouts as per-day journal files, an index and a summary
 * text. Main parses the switches, starts the service, and can first write a history XML from a
 * fiscal-memory file. It then walks the documents from the highest number down, renders each one
 * to text with raportDobowy, raportFiskalizacji or wydrukDokumentu, and records an action in the
 * current plik_xml. Each daily report closes the group collected so far and hands it to
 * zapiszPliki, which writes the .dat text and .xml description and returns an index entry. Static
 * flags set by the switches and one shared info object carry state between groups, and the finally
 * block writes the last group, index.xml and metryka.txt.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using Telnelix;
using System.IO;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Text.RegularExpressions;
using Object = Telnelix.Object;

namespace memconv
{
    /// <summary>
    /// Every member apart from GetShortPath is static, so the state that the switches and the
    /// conversion share lives in static fields for the whole process.
    /// </summary>
    public class Program
    {
        /// <summary>
        /// gen42 is 32 and each later member takes the next value, so the range ends with
        /// genWideHigh at 41; the underlying type is byte.
        /// </summary>
        private enum GeneratorStyle : byte
        {
            gen42 = 32, gen24, genNarrow, genWide,
            genLow, genHigh, genNarrowLow, genNarrowHigh, genWideLow, genWideHigh
        };

        /// <summary>
        /// Show-window codes for ShowWindow; the "---nw" switch passes SW_HIDE.
        /// </summary>
        private  const int   SW_HIDE               = 0;
        private  const int   SW_SHOW               = 5;

        /// <summary>
        /// Column width for justuj2 and centruj and for the rows of '~' separators. Every
        /// right-aligned value and centred line in the reports is laid out against it.
        /// </summary>
        private static int szerokoscLinii = 42;

        /// <summary>
        /// Set by "-el". zapiszPliki then adds the stripped lines of each receipt to its action as
        /// extraLine markers.
        /// </summary>
        private static bool zapisujLinieDodatkowe = false;
        /// <summary>
        /// Set by "-text". zapiszPliki then stores printouts in the .dat with their control
        /// sequences removed, which also changes the positions recorded in the actions.
        /// </summary>
        private static bool textRzeczywisty = false;

        /// <summary>
        /// Used together with ShowWindow for the "---nw" switch; that call is wrapped so a missing
        /// library does not stop the run.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern IntPtr GetConsoleWindow();

        [DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        /// <summary>
        /// Tries three cultures in turn and returns the first success, so the current culture wins
        /// whenever several could parse the text. NumberStyles.Any accepts group separators too: in
        /// a culture whose group separator is ',' the text "1,5" reads as 15 and never reaches the
        /// Polish attempt. Text that none of the three can parse, null included, gives
        /// defaultValue.
        /// </summary>
        public static double GetDouble(string value, double defaultValue = 0)
        {
            double result;

            //Try parsing in the current culture
            if (!double.TryParse(value, NumberStyles.Any, CultureInfo.CurrentCulture, out result) &&
                //Then try in Polish
                !double.TryParse(value, NumberStyles.Any, CultureInfo.GetCultureInfo("pl-PL"), out result) &&
                //Then in neutral language
                !double.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out result))
            {
                // Reached only when all three TryParse calls failed; each failure leaves result at
                // 0, so it is replaced here by the caller's fallback.
                result = defaultValue;

            }

            return result;
        }

        /// <summary>
        /// Single-byte code page used to write the .dat files and to turn printout lines into bytes
        /// in paragonRzeczywisty. Each character becomes exactly one byte, so string lengths equal
        /// byte lengths in the written files.
        /// </summary>
        private static Encoding iso8859 = Encoding.GetEncoding("ISO8859-2");

        /// <summary>
        /// katalogPoczatkowy must be set before loguj is called, because the log path is combined
        /// from it. zgloszonyBladWyjatku lets only the first logging failure reach the console;
        /// later failures are swallowed silently.
        /// </summary>
        private class comm
        {
            /// <summary>
            /// Main sets this to the working directory before any logging; while it is empty, the
            /// log path is relative to the working directory anyway.
            /// </summary>
            public static string katalogPoczatkowy = "";
            private const string plikLoga = "memconv_log.txt";
            public static string typParzystosci = "";

            /// <summary>
            /// Each entry is a "### " header with the current local time, then the text, with CRLF
            /// endings. It goes to the console and is appended to the log in Encoding.Default, and
            /// no exception leaves this method.
            /// </summary>
            public static void loguj(string dane)
            {
                try
                {
                    string linia = "### " + DateTime.Now.ToString() + "\r\n" + dane + "\r\n";
                    System.Console.Out.WriteLine(linia);
                    File.AppendAllText(Path.Combine(katalogPoczatkowy, plikLoga), linia, System.Text.Encoding.Default);
                }
                catch (Exception exception)
                {
                    if (!zgloszonyBladWyjatku)
                    {
                        System.Console.Out.WriteLine(exception.ToString());
                    }
                    zgloszonyBladWyjatku = true;
                }

            }

            /// <summary>
            /// Marks the start of a run with a separator line and the executing assembly's version.
            /// A log already over 100 KB is first renamed to .bak, replacing any older .bak, so the
            /// log starts fresh and at most one earlier generation is kept.
            /// </summary>
            public static void logujNowaSesja()
            {
                try
                {
                    // The size check uses plikLoga relative to the working directory. That is the
                    // same file the append below writes, because Main set katalogPoczatkowy to
                    // that directory first.
                    if (File.Exists(plikLoga))
                    {
                        FileInfo fi = new FileInfo(plikLoga);
                        // 100 * 1024 is 102400 bytes; a file of exactly that size is kept.
                        if (fi.Length > 100 * 1024)//ponad 100kb
                        {
                            skasujPlik(plikLoga, true);
                        }
                    }
                    File.AppendAllText(Path.Combine(katalogPoczatkowy, plikLoga), "\r\n===================================================================\r\nVersion: " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version + "\r\n", System.Text.Encoding.Default);
                }
                catch (Exception exception)
                {
                    if (!zgloszonyBladWyjatku)
                    {
                        System.Console.Out.WriteLine(exception.ToString());
                    }
                    zgloszonyBladWyjatku = true;
                }

            }

            /// <summary>
            /// Appends raw bytes to the log with no header. A failure is reported through loguj,
            /// which itself never throws.
            /// </summary>
            public static void logujTablice(byte[] tab)
            {
                try
                {
                    BinaryWriter writer = new BinaryWriter(new FileStream(plikLoga, FileMode.Append, FileAccess.Write));
                    writer.Write(tab);
                    writer.Close();
                }
                catch (Exception exception)
                {
                    loguj(exception.ToString());
                }
            }

            /// <summary>
            /// Shared by loguj and logujNowaSesja; once true it stays true for the life of the
            /// process.
            /// </summary>
            private static bool zgloszonyBladWyjatku = false;
        }
        /// <summary>
        /// ESC starts the printer control sequences written into the report text.
        /// paragonRzeczywisty recognises the same code, followed by the parameter codes 33, 34 and
        /// 37.
        /// </summary>
        private const byte ESC = 27;
        private const byte LOGO = 32;
        private const byte BARCODE = 34;
        private const byte INSERTION = 37;
        private const byte GENERATOR = 33;

        /// <summary>
        /// Resets the attributes to Archive first, so a read-only file can still be moved or
        /// deleted. With backup, the earlier ".bak" is deleted and the file is renamed to take its
        /// place; otherwise the file is deleted. A missing file counts as success; only an
        /// exception gives false, after it has been logged.
        /// </summary>
        public static bool skasujPlik(string nTmp, bool backup)
        {
            try
            {
                if (File.Exists(nTmp))
                {
                    File.SetAttributes(nTmp, FileAttributes.Archive);
                    if (backup)
                    {
                        // The old backup goes first because File.Move fails when the target
                        // already exists.
                        skasujPlik(nTmp + ".bak", false);
                        System.IO.File.Move(nTmp, nTmp + ".bak");
                    }
                    else
                    {
                        System.IO.File.Delete(nTmp);
                    }
                }
                return true;
            }
            catch (Exception exception)
            {
                comm.loguj(exception.ToString());
                return false;
            }
        }

        /// <summary>
        /// Turns a device timestamp into a pair: the date as "dd.MM.yyyy" and the time as
        /// "HH:mm:ss". The "H" pattern takes one or two hour digits, so "T9:05:07" and "T09:05:07"
        /// both parse. null input, a bad format or any other exception gives null. raportDobowy
        /// checks for that with the sale start and end times; other callers index the array
        /// directly.
        /// </summary>
        public static string[] poprawDate(string dataCzas)
        {
            try
            {
                // Only a trailing ".000" millisecond suffix is removed; any other fraction makes
                // ParseExact fail, and the method returns null.
                if (dataCzas.EndsWith(".000"))
                {
                    dataCzas = dataCzas.Substring(0, dataCzas.Length - 4);
                }
                // A null provider makes ParseExact use the current culture.
                DateTime dt = DateTime.ParseExact(dataCzas, "yyyy-MM-ddTH:mm:ss", null);
                return new string[] { string.Format("{0:00}.{1:00}.{2:0000}", dt.Day, dt.Month, dt.Year), string.Format("{0:00}:{1:00}:{2:00}", dt.Hour, dt.Minute, dt.Second) };
            }
            catch
            {
                return null;
            }
        }



        /// <summary>
        /// Puts s1 at the left and s2 right-aligned within szerokoscLinii columns, with no trailing
        /// newline. With width 42, ("NIP", "123") gives "NIP", 36 spaces and "123". When s1 is too
        /// long to share the line, s1 stays on its own line and s2 goes right-aligned on the next.
        /// When s2 alone is wider than the line, the two are simply joined with a space.
        /// </summary>
        public static string justuj2(string s1, string s2)
        {
            // Without this guard, PadRight would get a negative width and throw.
            if (s2.Length > Program.szerokoscLinii)
            {
                return s1 + " " + s2;
            }
            string str = s1.PadRight(Program.szerokoscLinii - s2.Length) + s2;
            // PadRight never shortens, so str only overflows when s1 is longer than the space left
            // of s2. Example: an s1 of 40 characters and an s2 of 5 give 45, so the recursive call
            // with an empty s1 puts 37 spaces and s2 on the second line.
            if (str.Length > Program.szerokoscLinii)
            {
                str = s1 + "\n" + Program.justuj2("", s2);
            }
            return str;
        }

        /// <summary>
        /// Pads on the left only, by half the spare width rounded down: a 10-character text in 42
        /// columns gets 16 spaces. Text as wide as the line, or wider, comes back unchanged.
        /// </summary>
        public static string centruj(string s)
        {
            if ((Program.szerokoscLinii - s.Length) >= 0)
                return "".PadLeft((Program.szerokoscLinii - s.Length) / 2) + s;
            else
                return s;
        }

        /// <summary>
        /// Returns true as soon as any object has a "dataIntegrity" property whose value is
        /// anything but exactly "true" (case matters). Objects without the property count as
        /// intact, so an empty list gives false. The list must not be null, because the loop
        /// dereferences it.
        /// </summary>
        public static bool dokumentJestUszkodzony(List<Telnelix.Object> objects)
        {
            foreach (Object memoryObject in objects)
            {
                foreach (Property pr in memoryObject.Properies)
                {
                    if (pr.Name.Equals("dataIntegrity"))
                    {
                        if (!"true".Equals(pobierzWartosc(pr)))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Builds the fiscalization report printout. The first pass picks out the fiscalization
        /// fields, the header container lines and the signature; the second lays them out with
        /// justuj2 and centruj. nr_dokumentu and nr_kasjera must hold integers and the
        /// fiscalization timestamp must parse; otherwise int.Parse, or indexing the null result of
        /// poprawDate, throws to the caller.
        /// </summary>
        public static string raportFiskalizacji(List<Telnelix.Object> objects)
        {
            string wydruk = "";
            string opis_zmian = "";
            string stawki_ptu1 = "";
            string nr_dokumentu = "";
            string data_czas = "";
            string nr_kom = "";
            string nr_unik = "";
            string nr_kasjera = "";
            string nazwisko = "";
            string nr_fabryczny = "";
            string nr_pamieci = "";
            string nr_wyd = "";
            string mod_pam = "";
            string nazwa_kasy = "";
            string wersja = "";
            string naczelnik = "";
            string nip = "";
            string serwisowe = "";
            string serwisant = "";
            string nr_id = "";
            string waluta = "";
            string kategoria = "";
            string podpis_cart = "";
            foreach (Object obj in objects)
            {
                if (obj.Name.Equals("PMFiscalization"))
                {
                    // Only the listed property names are kept; each case replaces any earlier
                    // value, so the last matching property wins.
                    foreach (Property pr in obj.Properies)
                    {
                        switch (pr.Name)
                        {
                            case "Fiscalization.FiscalizationMain.PrintoutNumber":
                                nr_dokumentu = pobierzWartosc(pr);
                                break;
                            case "Fiscalization.FiscalizationMain.ProgramVersion":
                                wersja = pobierzWartosc(pr);
                                break;
                            case "Fiscalization.FiscalizationMain.TaxRates.m_taxLevelsTable":
                            // Both forms of the rate-table name fill stawki_ptu1.
                            case "Fiscalization.FiscalizationMain.TaxRates.taxLevelsTable":
                                stawki_ptu1 = pobierzWartosc(pr);
                                break;
                            case "Fiscalization.FiscalizationMain.dt":
                                data_czas = pobierzWartosc(pr);
                                break;
                            case "Fiscalization.FiscalizationMain.UniqueNumber":
                                nr_kom = pobierzWartosc(pr);
                                break;
                            case "Fiscalization.FiscalizationMain.ClerkNo":
                                nr_kasjera = pobierzWartosc(pr);
                                break;
                            case "Fiscalization.FiscalizationMain.ClerkName":
                                nazwisko = pobierzWartosc(pr);
                                break;
                            case "Fiscalization.FiscalizationMain.RegisterCategory":
                                kategoria = pobierzWartosc(pr);
                                break;
                            case "Fiscalization.FiscalizationMain.FactoryNumber":
                                nr_fabryczny = pobierzWartosc(pr);
                                break;
                            case "Fiscalization.FiscalizationMain.ProtectedMemoryNumber":
                                nr_pamieci = pobierzWartosc(pr);
                                break;
                            case "Fiscalization.FiscalizationMain.DevNo":
                                nr_wyd = pobierzWartosc(pr);
                                break;
                            case "Fiscalization.FiscalizationMain.TypeAndModel":
                                nazwa_kasy = pobierzWartosc(pr);
                                break;
                            case "Fiscalization.FiscalizationMain.TaxDesignations":
                                pobierzWartosc(pr);
                                break;
                            case "Fiscalization.FiscalizationMain.HeadOfTaxOffice":
                                naczelnik = pobierzWartosc(pr);
                                break;
                            case "Fiscalization.FiscalizationMain.RegistrationNumber":
                                nr_unik = pobierzWartosc(pr);
                                break;
                            case "Fiscalization.FiscalizationMain.NIP":
                                nip = pobierzWartosc(pr);
                                break;
                            case "Fiscalization.FiscalizationMain.CurrencyName":
                                waluta = pobierzWartosc(pr);
                                break;
                            case "Fiscalization.FiscalizationMain.CountersInFiscalization":
                                pobierzWartosc(pr);
                                break;
                            case "Fiscalization.FiscalizationMain.RcptNumeration":
                                mod_pam = pobierzWartosc(pr);
                                break;
                            case "Fiscalization.FiscalizationMain.ServicemanName":
                                serwisant = pobierzWartosc(pr);
                                break;
                            case "Fiscalization.FiscalizationAux.ServiceEnterprise":
                                serwisowe = pobierzWartosc(pr);
                                break;
                            case "Fiscalization.FiscalizationMain.ServiceID":
                                nr_id = pobierzWartosc(pr);
                                break;
                        }
                    }
                    continue;
                }
                if (obj.Name.Equals("PMContainerLine") || obj.Name.Equals("PMContainerAdditional"))
                {
                    foreach (Property pr in obj.Properies)
                    {
                        // Every Data property of every container object is added on its own line,
                        // in list order. These lines form the printout header above the NIP line.
                        if (pr.Name == "Data")
                        {
                            opis_zmian += pobierzWartosc(pr) + "\n";
                        }
                    }
                    continue;
                }
                if (obj.Name.Equals("PMDocumentSignaturesV1"))
                {
                    foreach (Property pr in obj.Properies)
                    {
                        // V1 and V2 signature objects name the same value differently; whichever
                        // comes later in the list supplies podpis_cart.
                        if (pr.Name == "Signatures.RsaSha256")
                        {
                            podpis_cart = pobierzWartosc(pr);
                        }

                    }
                    continue;
                }
                if (obj.Name.Equals("PMDocumentSignaturesV2"))
                {
                    foreach (Property pr in obj.Properies)
                    {
                        if (pr.Name == "RsaSha256")
                        {
                            podpis_cart = pobierzWartosc(pr);
                        }

                    }
                }
            }//for
            // A full-width row of '~', 42 characters at the default width, used as a section
            // separator.
            string kr = "".PadLeft(Program.szerokoscLinii, '~') + "\n";
            string[] tt = poprawDate(data_czas);
            



            wydruk = opis_zmian;
            wydruk += "NIP " + nip + "\n";
            // The printout number is zero-padded to nine digits and right-aligned: "123" becomes
            // "nr dok.000000123".
            wydruk += Program.justuj2("", string.Format("nr dok.{0:000000000}", int.Parse(nr_dokumentu))) + "\n";
            // After "ESC !" and its one parameter, "ESC % %" is the repeat sequence that
            // paragonRzeczywisty expands. '%' is 37, and 37 minus 32 gives 5, so five spaces
            // precede the title in the stripped text. The next line's "'" (39) gives seven.
            wydruk += (char)ESC + "!" + "!" + (char)ESC + "%" + "%" + " RAPORT FISKALNY\n";
            wydruk += (char)ESC + "!" + "!" + (char)ESC + "%" + "'" + " FISKALIZACJI\n";
            // tt[1] is "HH:mm:ss"; Substring(0, 5) keeps hours and minutes.
            wydruk += (Program.justuj2("FISKALIZACJA", tt[0] + " " + tt[1].Substring(0, 5))) + "\n";
            wydruk += "STAWKI PTU:\n";
            // The rate table is a comma list with one entry per letter, starting with 'A' at index
            // 0. Entries beginning "32768" are left out, and entries beginning "16384" print the
            // "ZW.PTU" line. Any other entry is a rate in hundredths: "2300" prints as 23.00% in
            // the current culture's number format. The letter column is 14 wide and the value
            // column 18.
            string[] ptu = stawki_ptu1.Split(new char[] { ',' });
            for (int i = 0; i < ptu.Length; i++)
            {
                string sx = ptu[i].Trim();
                if (!sx.StartsWith("32768"))
                {
                    if (sx.StartsWith("16384"))
                    {
                        // Here the letter is printed without the "PTU " prefix, padded to 14
                        // columns.
                        wydruk = wydruk + ((((char)(65 + i)).ToString()) ?? "").PadLeft(14) + "ZW.PTU".PadLeft(18) + "\n";
                        continue;
                    }
                    // double.Parse uses the current culture; a non-numeric entry throws out of the
                    // method.
                    double iptux = double.Parse(sx) / 100.0;
                    wydruk = wydruk + ("PTU " + ((char)(65 + i))).PadLeft(14) + string.Format("{0:0.00}%", iptux).PadLeft(18) + "\n";
                }
            }
            wydruk += kr;
            wydruk += "KATEGORIA KASY:\n";
            // Only these two category values print "KASA OGÓLNA"; any other value leaves the line
            // after the heading empty.
            if (kategoria == "NoSpecialFunctions" || kategoria == "GenericFunctions")
            {
                wydruk += "KASA OGÓLNA";
            }
            else
            {
                wydruk = wydruk ?? "";
            }
            wydruk = wydruk + "\n" + kr;
            string s = "";
            // Only "ClearAfterDailyRpt" prints "DOBOWY"; any other mode leaves the value column
            // blank.
            if (mod_pam == "ClearAfterDailyRpt")
            {
                s = "DOBOWY";
            }
            wydruk = wydruk + (Program.justuj2("SPOSÓB NUMERACJI PARAGONÓW FISKALNYCH:", s)) + "\n";
            wydruk = wydruk + (Program.justuj2("NUMER EWIDENCYJNY:", nr_unik)) + "\n";
            wydruk = wydruk + (Program.justuj2("NUMER FABRYCZNY:", nr_fabryczny)) + "\n";
            wydruk = wydruk + (Program.justuj2("NR PAMIĘCI: ", nr_pamieci)) + "\n";
            wydruk = wydruk + (Program.justuj2("NAZWA KASY:", nazwa_kasy)) + "\n";
            wydruk = wydruk + (Program.justuj2("NAZWA I WERSJA PROGRAMU PRACY:", wersja)) + "\n";
            wydruk = wydruk + (Program.justuj2("WŁAŚCIWY NACZELNIK URZĘDU SKARBOWEGO:", naczelnik)) + "\n";
            wydruk = wydruk + (Program.justuj2("NIP PODMIOTU PROWADZĄCEGO SERWIS:", serwisowe)) + "\n";
            wydruk = wydruk + (Program.justuj2("IMIĘ I NAZWISKO SERWISANTA:", serwisant)) + "\n";
            wydruk = wydruk + (Program.justuj2("NUMER IDENTYFIKATORA SERWISANTA:", nr_id)) + "\n";
            wydruk = wydruk + (Program.justuj2("WALUTA EWIDENCYJNA:", waluta)) + "\n";
            // The clerk number is shown with at least two digits plus a space, so "3" becomes "03
            // " before the name.
            string s2 = string.Format("{0:00}", int.Parse(nr_kasjera)) + " ";
            // A type-and-model text containing "zeta" in any case drops the clerk number, which
            // leaves "#device/name".
            if (nazwa_kasy.ToLower().Contains("zeta"))
            {
                s2 = "";
            }
            string s3 = "#" + nr_wyd + "/" + s2 + nazwisko;
            wydruk = wydruk + (Program.justuj2(s3, tt[0] + " " + tt[1].Substring(0, 5))) + "\n";
            // The hex signature loses its dashes and at most its first 40 characters are centred;
            // the limit is taken from the length before the dashes were removed.
            wydruk = wydruk + (Program.centruj(podpis_cart.Replace("-","").Substring(0,podpis_cart.Length>40?40:podpis_cart.Length))) +"\n";
            // The closing line is "PLF " followed by the UniqueNumber value.
            wydruk = wydruk + (Program.centruj("PLF " + nr_kom)) + "\n";
            
            return wydruk;
        }

        /// <summary>
        /// Chooses the printout for one document. A failed integrity check short-circuits
        /// everything with a fixed message. A list whose first object is a daily report or a
        /// fiscalization goes to the matching builder, and any other document is printed from its
        /// container lines alone.
        /// </summary>
        public static string wydrukDokumentu(List<Telnelix.Object> objects)
        {
            if (dokumentJestUszkodzony(objects))
            {
                return "Dokument jest uszkodzony";
            }
            // These checks come after dokumentJestUszkodzony, so a null list fails there first; an
            // empty list passes both and yields "".
            if (objects != null && objects.Count > 0)
            {
                if (objects[0].Name.Equals("PMDailyFiscalReport"))
                {
                    return raportDobowy(objects);
                }
                if (objects[0].Name.Equals("PMFiscalization"))
                {
                    return raportFiskalizacji(objects);
                }
            }
            string wydruk = "";
            foreach (Object obj in objects)
            {
                // Each container object contributes only its first Data property, followed by
                // "\n"; objects of other kinds add nothing. Any 'þ' in that text becomes '~'.
                if (obj.Name.Equals("PMContainerLine") || obj.Name.Equals("PMContainerAdditional"))
                {
                    foreach (Property pr in obj.Properies)
                    {
                        if (pr.Name.Equals("Data"))
                        {
                            wydruk += pobierzWartosc(pr).Replace('þ', '~') + "\n";
                            break;
                        }
                    }
                }
            }
            return wydruk;
        }

        /// <summary>
        /// Builds the daily fiscal report printout. A first pass collects strings from the daily
        /// report, the V1 or V2 signature object and the container lines that are not graphics. A
        /// second pass formats them, printing invoice rows only when dok is true and
        /// PharmacyTotalizers rows only when dok2 is true. All amounts arrive as integers in
        /// hundredths and are divided by 100, and each per-slot list needs as many entries as the
        /// rate table.
        /// </summary>
        public static string raportDobowy(List<Telnelix.Object> objects)
        {
            String wydruk = "" ;
            string zmiany = "";
            string print = "";
            string nr = "";
            string data_1s = "";
            string data_ls = "";
            string stawki = "";
            string tr_tar = "";
            string tr_tovat = "";
            string tr_tof = "";
            string tr_suma = "";
            string waluta = "";
            string awarie = "";
            string prog_llocal = "";
            string prog_online = "";
            string ustawienia = "";
            string nr_kom = "";
            string nr_anul = "";
            string rc = "";
            string device = "";
            string nr_kasjera = "";
            string name = "";
            string nr_unik = "";
            string data_czas = "";
            string data_dk = "";
            string nr_kom2 = "";
            string nip = "";
            string niefiskalne = "";
            // These four start as null rather than "", so the checks below can tell a report
            // without invoice data from one that carries it.
            string ti_tar = null;
            string ti_tovat = null;
            string liczba = null;
            string fv_anul = null;
            string fv_anul_kwota = "";
            // These zero defaults let the totals below add the invoice and pharmacy figures even
            // when the report lacks them.
            string ti_tof = "0";
            string ti_suma = "0";
            string zw_tar = "";
            string zw_tovat = "";
            string nr_2s = "";
            string liczba_12 = "0";
            string kr = "".PadLeft(Program.szerokoscLinii, '~') + "\n";
            foreach (Object obj in objects)
            {
                if (obj.Name.Equals("PMDailyFiscalReport"))
                {
                    foreach (Property pr in obj.Properies)
                    {
                        switch (pr.Name)
                        {

                            case "RcptTotalizers.TotSuma":
                                tr_suma = pobierzWartosc(pr);
                                break;
                            case "OtherReportData.DailyReportNo":
                                nr = pobierzWartosc(pr);
                                break;
                            case "RcptTotalizers.tabTax":
                                tr_tovat = pobierzWartosc(pr);
                                break;
                            case "RcptTotalizers.tabNetto":
                                tr_tar = pobierzWartosc(pr);
                                break;
                            case "InvoicesTotalizers.tabNetto":
                                ti_tar = pobierzWartosc(pr);
                                break;
                            case "OtherReportData.PrintoutNumber":
                                print = pobierzWartosc(pr);
                                break;
                            case "InvoicesTotalizers.tabTax":
                                ti_tovat = pobierzWartosc(pr);
                                break;
                            case "ObjectDateTime":
                                // Every ".000" in the value is removed, not only a trailing one.
                                data_czas = pobierzWartosc(pr).Replace(".000", "");
                                break;
                            case "OtherReportData.ReceiptNo":
                                nr_kom = pobierzWartosc(pr);
                                break;
                            case "OtherReportData.ReceiptCancelNo":
                                nr_anul = pobierzWartosc(pr);
                                break;
                            case "RcptTotalizers.TotTax":
                                tr_tof = pobierzWartosc(pr);
                                break;
                            case "PharmacyTotalizers.TotTax":
                                nr_2s = pobierzWartosc(pr);
                                break;
                            case "PharmacyTotalizers.tabNetto":
                                zw_tar = pobierzWartosc(pr);
                                break;
                            case "OtherReportData.ReceiptCancelAmount":
                                rc = pobierzWartosc(pr);
                                break;
                            case "OtherReportData.ProgrammingLocal":
                                prog_llocal = pobierzWartosc(pr);
                                break;
                            case "OtherReportData.ProgrammingOnline":
                                prog_online = pobierzWartosc(pr);
                                break;
                            case "OtherReportData.DamageSituations":
                                awarie = pobierzWartosc(pr);
                                break;
                            case "PharmacyTotalizers.tabTax":
                                zw_tovat = pobierzWartosc(pr);
                                break;
                            case "PharmacyTotalizers.TotSuma":
                                liczba_12 = pobierzWartosc(pr);
                                break;
                            case "InvoicesTotalizers.TotTax":
                                ti_tof = pobierzWartosc(pr);
                                break;
                            case "OtherReportData.InvoiceNo":
                                liczba = pobierzWartosc(pr);
                                break;
                            case "OtherReportData.InvoiceCancelNo":
                                fv_anul = pobierzWartosc(pr);
                                break;
                            case "OtherReportData.InvoiceCancelAmount":
                                fv_anul_kwota = pobierzWartosc(pr);
                                break;
                            case "InvoicesTotalizers.TotSuma":
                                ti_suma = pobierzWartosc(pr);
                                break;
                            case "OtherReportData.CurrentTaxRates.m_taxLevelsTable":
                            case "OtherReportData.CurrentTaxRates.taxLevelsTable":
                                stawki = pobierzWartosc(pr);
                                break;
                            case "OtherReportData.firstReceipt":
                                data_1s = pobierzWartosc(pr);
                                break;
                            case "OtherReportData.lastReceipt":
                                data_ls = pobierzWartosc(pr);
                                break;
                            case "OtherReportData.Currency":
                                waluta = pobierzWartosc(pr);
                                break;
                            case "OtherReportData.ChangeNo":
                                ustawienia = pobierzWartosc(pr);
                                break;
                            case "OtherReportData.NonFiscalDocumentsNo":
                                niefiskalne = pobierzWartosc(pr);
                                break;
                            case "OtherReportData.UniqueNumber":
                                nr_unik = pobierzWartosc(pr);
                                break;
                            case "OtherReportData.NIP":
                                nip = pobierzWartosc(pr);
                                break;
                            case "OtherReportData.DevNo":
                                device = pobierzWartosc(pr);
                                break;
                            case "OtherReportData.ClerkNo":
                                nr_kasjera = pobierzWartosc(pr);
                                break;
                            case "OtherReportData.ClerkName":
                                name = pobierzWartosc(pr);
                                break;
                        }
                    }
                    continue;
                }
                if (obj.Name.Equals("PMDocumentSignaturesV1"))
                {
                    foreach (Property pr2 in obj.Properies)
                    {
                        // V1 and V2 objects carry the same two values under different names.
                        // data_dk receives the RSA signature and nr_kom2 the SHA-256 digest; both
                        // are printed in the footer.
                        if (pr2.Name == "Signatures.RsaSha256")
                        {
                            data_dk = pobierzWartosc(pr2);
                        }
                        else if (pr2.Name == "Signatures.Sha256")
                        {
                            nr_kom2 = pobierzWartosc(pr2);
                        }
                    }
                    continue;
                }
                if (obj.Name.Equals("PMDocumentSignaturesV2"))
                {
                    foreach (Property pr2 in obj.Properies)
                    {
                        if (pr2.Name == "RsaSha256")
                        {
                            data_dk = pobierzWartosc(pr2);
                        }
                        else if (pr2.Name == "Sha256")
                        {
                            nr_kom2 = pobierzWartosc(pr2);
                        }
                    }
                    continue;
                }

                if (obj.Name.Equals("PMContainerLine") || obj.Name.Equals("PMContainerAdditional"))
                {
                    string data="";
                    string dataId="";
                    foreach (Property pr in obj.Properies)
                    {
                        switch (pr.Name)
                        {
                            case "Data":
                                data = pobierzWartosc(pr);
                                break;
                            case "DataID":
                                dataId = pobierzWartosc(pr);
                                break;

                        }
                    }
                    // Container lines whose DataID is "GraphicsID" are left out of the header;
                    // every other line is appended with a newline, in list order.
                    if (!dataId.Equals("GraphicsID"))
                    {
                        zmiany += data + "\n";
                    }
                }
            }
            // dok is true when the report carries a non-zero invoice count or invoice cancellation
            // count; a missing count counts as zero. It gates the rate listing and every invoice
            // row below.
            bool dok = (liczba != null && int.Parse(liczba) != 0) || (fv_anul != null && int.Parse(fv_anul) != 0);
            // dok2 follows the pharmacy total; its "0" default keeps it false when the property is
            // missing.
            bool dok2 = int.Parse(liczba_12) != 0;
            string s2 = kr;
            // tt must not be null: tt[0] below throws when ObjectDateTime is missing or does not
            // parse.
            string[] tt = Program.poprawDate(data_czas);
            wydruk = zmiany;
            wydruk = wydruk + "NIP " + nip + "\n";
            wydruk = wydruk + (Program.justuj2("", string.Format("nr dok.{0:000000000}", int.Parse(print)))) + "\n";
            // "ESC % !" expands to one space in paragonRzeczywisty, since '!' is 33 and 33 minus
            // 32 is 1.
            wydruk = wydruk + (char)ESC + "!" + "!" + (char)ESC + "%" + "!" + " RAPORT FISKALNY DOBOWY\n";
            // The report number is zero-padded to four digits and right-aligned after the date:
            // "7" prints "nr rap.0007".
            wydruk = wydruk + (Program.justuj2(tt[0], string.Format("nr rap.{0:0000}", int.Parse(nr)))) + "\n";
            string[] tt2 = Program.poprawDate(data_1s);
            // A missing or unparsable first-sale time prints "brak" instead of failing, unlike the
            // report's own timestamp.
            if (tt2 != null)
            {
                wydruk = wydruk + (Program.justuj2("Rozpoczęcie sprzedaży:", tt2[0] + " " + tt2[1].Substring(0, 5))) + "\n";
            }
            else
            {
                wydruk += "Rozpoczęcie sprzedaży:  brak\n";
            }
            string[] tt3 = Program.poprawDate(data_ls);
            if (tt3 != null)
            {
                wydruk = wydruk + Program.justuj2("Zakończenie sprzedaży:", tt3[0] + " " + tt3[1].Substring(0, 5)) + "\n";
            }
            else
            {
                wydruk += "Zakończenie sprzedaży:  brak\n";
            }

            wydruk = wydruk + s2;
            string[] ptu = stawki.Split(new char[] {','});
            // The rate table itself is printed only for reports with invoice data; the sales rows
            // below are printed either way.
            if (dok)
            {
                for (int i = 0; i < ptu.Length; i++)
                {
                    string sx = ptu[i].Trim();
                    if (!sx.StartsWith("32768"))
                    {
                        if (sx.StartsWith("16384"))
                        {
                            wydruk = wydruk + ((((char) (65 + i)).ToString()) ?? "").PadLeft(14) + "ZW.PTU".PadLeft(18) + "\n";
                            continue;
                        }
                        double iptux = double.Parse(sx)/100.0;
                        wydruk = wydruk + ("PTU " + ((char) (65 + i))).PadLeft(14) + string.Format("{0:0.00}%", iptux).PadLeft(18) +
                                 "\n";
                    }
                }
                wydruk = wydruk + s2;
            }
            // kwoty[j] pairs with the rate at slot j. With rates "2300,800" and totals
            // "10000,2500", the lines read "Sprzed. opod.PTU A" with 100.00 and "Sprzed. opod.PTU
            // B" with 25.00, in the current culture's format. kwoty needs an entry for every slot,
            // skipped ones included, because each entry is parsed before its slot is tested.
            string[] kwoty = tr_tar.Split(new char[] {','});
            for (int j = 0; j < ptu.Length; j++)
            {
                double kwota = double.Parse(kwoty[j].Trim()) / 100.0;
                string x = ptu[j].Trim();
                if (!x.StartsWith("32768"))
                {
                    if (x.StartsWith("16384"))
                    {
                        wydruk = wydruk + (Program.justuj2("Sprzed. zwol.PTU " + ((char)(65 + j)), string.Format("{0:0.00}", kwota))) + "\n";
                    }
                    else
                    {
                        wydruk = wydruk + (Program.justuj2("Sprzed. opod.PTU " + ((char)(65 + j)), string.Format("{0:0.00}", kwota))) + "\n";
                    }
                }
            }
            // The invoice sales rows mirror the receipt rows with "FV" after the letter, and they
            // also need ti_tar to be present.
            if (dok && (ti_tar != null))
            {
                kwoty = ti_tar.Split(new char[] { ',' });
                for (int j = 0; j < ptu.Length; j++)
                {
                    double kwota = double.Parse(kwoty[j].Trim()) / 100.0;
                    string x = ptu[j].Trim();
                    if (!x.StartsWith("32768"))
                    {
                        if (x.StartsWith("16384"))
                        {
                            wydruk = wydruk + (Program.justuj2("Sprzed. zwol.PTU " + ((char)(65 + j)) + "FV", string.Format("{0:0.00}", kwota))) + "\n";
                        }
                        else
                        {
                            wydruk = wydruk + (Program.justuj2("Sprzed. opod.PTU " + ((char)(65 + j)) + "FV", string.Format("{0:0.00}", kwota))) + "\n";
                        }
                    }
                }
            }
            kwoty = tr_tovat.Split(new char[] { ',' });

            for (int j = 0; j < ptu.Length; j++)
            {
                double kwota = double.Parse(kwoty[j].Trim()) / 100.0;
                string x = ptu[j].Trim();
                // Tax rows are printed only for slots with a non-zero rate; "0" slots and the two
                // special codes get no tax line. int.Parse requires every other entry to be a
                // plain integer.
                if (!x.StartsWith("32768") && !x.StartsWith("16384") && int.Parse(x) != 0)
                {
                    wydruk = wydruk + (Program.justuj2("Kwota PTU " + ((char)(65 + j)), string.Format("{0:0.00}", kwota))) + "\n";
                }
            }
            if (dok && (ti_tovat != null))
            {
                kwoty = ti_tovat.Split(new char[] { ',' });
                for (int j = 0; j < ptu.Length; j++)
                {
                    double kwota = double.Parse(kwoty[j].Trim()) / 100.0;
                    string x = ptu[j].Trim();
                    if (!x.StartsWith("32768") && !x.StartsWith("16384") && int.Parse(x) != 0)
                    {
                        wydruk = wydruk + (Program.justuj2("Kwota PTU " + ((char)(65 + j)) + "FV", string.Format("{0:0.00}", kwota))) + "\n";
                    }
                }
            }
            // The receipt and invoice tax totals are added: a tr_tof of "2300" with no invoice
            // total gives 23.00 + 0.00 = 23.00.
            wydruk = wydruk + (Program.justuj2("Łączna kwota PTU", string.Format("{0:0.00}", (double.Parse(tr_tof) / 100.0) + (double.Parse(ti_tof) / 100.0)))) + "\n";
            wydruk = wydruk + (Program.justuj2("Łączna należność", string.Format("{0:0.00}", (double.Parse(tr_suma) / 100.0) + (double.Parse(ti_suma) / 100.0)))) + "\n";
            // The PharmacyTotalizers rows mirror the sales and tax rows with "Opłata" labels,
            // followed by two totals taken from nr_2s and liczba_12.
            if (dok2)
            {
                kwoty = zw_tar.Split(new char[] { ',' });
                for (int j = 0; j < ptu.Length; j++)
                {
                    double kwota = double.Parse(kwoty[j].Trim()) / 100.0;
                    string x = ptu[j].Trim();
                    if (!x.StartsWith("32768"))
                    {
                        if (x.StartsWith("16384"))
                        {
                            wydruk = wydruk + (Program.justuj2("Opłata zwol.PTU " + ((char)(65 + j)), string.Format("{0:0.00}", kwota))) + "\n";
                        }
                        else
                        {
                            wydruk = wydruk + (Program.justuj2("Opłata opod.PTU " + ((char)(65 + j)), string.Format("{0:0.00}", kwota))) + "\n";
                        }
                    }
                }
                kwoty = zw_tovat.Split(new char[] { ',' });
                for (int j = 0; j < ptu.Length; j++)
                {
                    double kwota = double.Parse(kwoty[j].Trim()) / 100.0;
                    string x = ptu[j].Trim();
                    if (!x.StartsWith("32768") && !x.StartsWith("16384") && int.Parse(x) != 0)
                    {
                        wydruk = wydruk + (Program.justuj2("Opłata - kwota PTU " + ((char)(65 + j)), string.Format("{0:0.00}", kwota))) + "\n";
                    }
                }
                wydruk = wydruk + (Program.justuj2("Łączna kwota PTU z opłat", string.Format("{0:0.00}", double.Parse(nr_2s) / 100.0))) + "\n";
                wydruk = wydruk + (Program.justuj2("Łączna należność z opłat", string.Format("{0:0.00}", double.Parse(liczba_12) / 100.0))) + "\n";
            }
            wydruk = wydruk + (Program.justuj2("Waluta ewidencyjna", waluta)) + "\n";
            wydruk = wydruk + s2;
            wydruk = wydruk + (Program.centruj("ZDARZENIA")) + "\n";
            wydruk = wydruk + (Program.justuj2("SYTUACJE AWARYJNE", awarie)) + "\n";
            wydruk = wydruk + "PROGRAMOWANIE\n";
            wydruk = wydruk + "L - wykonywane przez użytkownika lub\n";
            wydruk = wydruk + (Program.justuj2("serwis", prog_llocal)) + "\n";
            wydruk = wydruk + "O - online zgodnie z protokołem\n";
            wydruk = wydruk + (Program.justuj2("komunikacyjnym", prog_online)) + "\n";
            wydruk = wydruk + s2;
            wydruk = wydruk + (Program.justuj2("ZMIANY W BAZIE", ustawienia)) + "\n";
            wydruk = wydruk + s2;
            wydruk = wydruk + (Program.justuj2("PARAGONY", nr_kom)) + "\n";
            // nr_anul must hold an integer; a zero count hides both the cancelled-receipt line and
            // its amount.
            if (int.Parse(nr_anul) != 0)
            {
                wydruk = wydruk + (Program.justuj2("PARAGONY ANULOWANE", nr_anul)) + "\n";
                wydruk = wydruk + (Program.justuj2("", string.Format("{0:0.00}", double.Parse(rc) / 100.0))) + "\n";
            }
            // Invoice counts appear only for reports with invoice data; the cancelled-invoice pair
            // is added when its count is non-zero.
            if (dok && (liczba != null))
            {
                wydruk = wydruk + (Program.justuj2("FAKTURY", liczba)) + "\n";
                if ((fv_anul != null) && (int.Parse(fv_anul) != 0))
                {
                    wydruk = wydruk + (Program.justuj2("FAKTURY ANULOWANE", fv_anul)) + "\n";
                    wydruk = wydruk + (Program.justuj2("", string.Format("{0:0.00}", double.Parse(fv_anul_kwota) / 100.0))) + "\n";
                }
            }
            wydruk = wydruk + (Program.justuj2("DOKUMENTY NIEFISKALNE", niefiskalne)) + "\n";
            // This parses the same value as tt. The footer shows the device number, the clerk
            // number padded to two digits, the clerk name and the report time without seconds.
            string[] dataICzas = Program.poprawDate(data_czas);
            // int.Parse(nr_kasjera) throws when the report has no ClerkNo.
            wydruk = wydruk + (Program.justuj2(string.Format("#{0}/{1:00} {2}", device, int.Parse(nr_kasjera), name), dataICzas[0] + " " + dataICzas[1].Substring(0, 5))) + "\n";
            // No newline follows the signature; the next statement starts with one.
            wydruk = wydruk + (Program.centruj(data_dk.Replace("-", "").Substring(0, data_dk.Length > 40 ? 40 : data_dk.Length)));
            // The digest loses its dashes and is centred in two halves: 64 hex digits make two
            // lines of 32, and with an odd count the first line is one character shorter.
            string x1 = nr_kom2.Replace("-", "");
            wydruk = wydruk + "\n" + (Program.centruj(x1.Substring(0, x1.Length / 2))) + "\n";
            wydruk = wydruk + (Program.centruj(x1.Substring(x1.Length / 2)));
            wydruk = wydruk + "\n" + (Program.centruj("PLF " + nr_unik)) + "\n";
            return wydruk;
        }


        /// <summary>
        /// Text properties are decoded as UTF-8; binary ones become upper-case hex pairs joined by
        /// dashes, such as "0A-FF-3C". Every field the report builders read passes through here.
        /// </summary>
        public static string pobierzWartosc(Property property)
        {
            if (!property.ValueIsBinary)
            {
                return Encoding.UTF8.GetString(property.Value);
            }
            return BitConverter.ToString(property.Value);
        }

        /// <summary>
        /// Looks for MemService.exe in the working directory and logs when it is absent; the
        /// backslash separator is written into the path directly.
        /// </summary>
        public static bool sprawdzMemService()
        {
            if (!File.Exists(Directory.GetCurrentDirectory() + "\\MemService.exe"))
            {
                comm.loguj("Brak memservice");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Strips printer control sequences so only the printed text remains. Each line is turned
        /// into ISO-8859-2 bytes, the code page of the .dat, and bytes and characters are indexed
        /// alike, which holds because it is single-byte (Encoding.Default is UTF-8 on Mono). After
        /// ESC, code 33 drops one parameter byte and 34 drops two. Code 37 expands to a run of one
        /// character. Any other code drops only itself. Every line of the result, the last
        /// included, ends with "\n". If a sequence runs past the end of a line, the exception is
        /// logged and the whole printout comes back as "".
        /// </summary>
        public static string paragonRzeczywisty(String wydruk)//usuwa kody sterujące z wydruku
        {
            try
            {
                String retVal = "";
                String[] lines = wydruk.Split('\n');
                foreach (String line in lines)
                {

                    if (line.EndsWith("\r"))
                    {
                        line.Substring(0, line.Length - 1);
                    }
                    // Each line is encoded separately; the Split above removed its '\n', and the
                    // join below puts it back.
                    byte[] lineTab = iso8859.GetBytes(line);
                    String retLine = "";
                    // subpon holds the index of the byte read last; starting at -1 lets every read
                    // use a pre-increment.
                    int subpon = -1;//pozycja szukania
                    // The loop runs while at least one unread byte remains.
                    while (subpon < lineTab.Length - 1)
                    {
                        byte b = lineTab[++subpon];
                        if (b == 27)//ESC
                        {
                            b = lineTab[++subpon];
                            switch (b)
                            {
                                // Codes 33 and 34 only advance the index, so their parameter bytes
                                // never reach retLine.
                                case 33:
                                    subpon++;
                                    break;
                                case 34://BarCode
                                    subpon += 2;
                                    break;
                                case 37:
                                    // The count byte is offset by 32: '%' (37) gives five copies
                                    // and '!' (33) gives one. A count byte below 32 wraps round in
                                    // the byte cast, so 31 gives 255 copies.
                                    byte ilosc = (byte)(lineTab[++subpon] - 32);//ile znaków
                                    byte znak = lineTab[++subpon];
                                    // The output character comes from the string, not the byte, so
                                    // characters outside ASCII are kept; only the byte value 0xFE
                                    // becomes '-'.
                                    Char c = line[subpon];
                                    if (znak == 0xFE)
                                        c = '-';
                                    // Post-decrement: an ilosc of 5 runs the body five times, and
                                    // 0 runs it none.
                                    while (ilosc-- > 0)
                                        retLine += c;
                                    break;

                            }
                        }
                        else
                            retLine += line[subpon];
                    }
                    // Every element of the split gets "\n" back, so a printout that ends with
                    // "\n", as the report builders' output does, comes back with one extra "\n".
                    retVal = retVal + retLine + "\n";
                }
                return retVal;
            }
            catch (Exception exception)
            {
                comm.loguj(exception.ToString());
                return "";
            }
        }

        /// <summary>
        /// Maps a day number to its 25-number folder name. For 30, x goes from 24 to 49, giving
        /// "0025-0049". Any number up to 24, zero and negatives included, gives "0000-0024". The
        /// loop steps once per 25 numbers.
        /// </summary>
        private static string pobierzKatalog(int numer)
        {
            int x = 24;
            while (x < numer)
            {
                x += 25;
            }
            return string.Format("{0:0000}-{1:0000}", x - 24, x);
        }

        /// <summary>
        /// Turns an integer string in hundredths into comma-decimal form: "5" is padded to "005"
        /// and becomes "0,05", "12345" becomes "123,45", and "" becomes "0,00". No sign or digit
        /// check is made.
        /// </summary>
        private static string amountChange(string amountString)
        {
            while (amountString.Length < 3)
            {
                amountString = "0" + amountString;
            }
            return amountString.Insert(amountString.Length - 2, ",");
        }

        /// <summary>
        /// Exit codes are 0 on success or when an already converted day is met, 2 for missing or
        /// bad arguments, and 1 for processing errors. The inner finally writes the last group, the
        /// index and the summary even after an error or an early return inside its try.
        /// </summary>
        private static int Main(string[] args)
        {
            // Console output uses Encoding.Default, the same encoding the log file is appended
            // with.
            Console.OutputEncoding = System.Text.Encoding.Default;

            string nazwapliku_pf = "";
            string nazwapliku_pchron = "";
            // Set by "-a". When true, existing day files are overwritten and index.xml is rebuilt
            // from this run alone. When false, the run stops at the first day whose .xml already
            // exists, and the old index text is passed on to the new index.
            bool inkrementacja_przyrostowa = false;
            // Set when that early stop happens, so the finally block does not rewrite a group that
            // already exists.
            bool epust = false;
            // Output root, "." unless "-sciezka=" is given; dziennik, historia, index.xml and
            // metryka.txt all go under it.
            String loc = ".";
            // Set by "-kw" to run MemServiceVR.exe instead of MemService.exe.
            bool gre = false;
            try
            {
                comm.katalogPoczatkowy = Directory.GetCurrentDirectory();
                comm.logujNowaSesja();
                // With no arguments, the usage text is shown and the process waits for a key
                // before exiting with 2, so it blocks an unattended run.
                if (args.Length == 0)
                {
                    Console.Out.WriteLine("Parametry:\n" +
                                          "memconv -plik=nazwa_pliku_z_pamiecią_chronioną [-a]\n" +
                                          "gdzie -a: odtwarzanie całości lub przyrostowe (bez -a)\n" +
                                          "[-pf=nazwa_pliku_z_pamięcią_fiskalną (do historii)]\n" +
                                          "[-sciezka=katalog_wyjściowy]\n"+
                                          "[-el: zapis dodatkowych linii w pliku xml]\n"+
                                          "[-text: tekst wydruku bez kodów sterujących]");
                    comm.loguj("Brak parametrów");
                    Console.ReadKey();
                    return (int)2;//błąd
                }
                comm.loguj("Odczyt parametrów...");
                // Switches may come in any order; unknown ones are ignored, and a repeated one
                // keeps its last value. Only "-plik=" is required.
                foreach (string str in args)
                {
                    if (str.StartsWith("-plik="))
                    {
                        nazwapliku_pchron = str.Substring(6);
                        continue;
                    }
                    if (str.Equals("-a"))
                    {
                        inkrementacja_przyrostowa = true;
                        continue;
                    }
                    if (str.StartsWith("-pf="))
                    {
                        nazwapliku_pf = str.Substring(4);
                        continue;
                    }
                    if (str.StartsWith("-sciezka="))
                    {
                        // The directory is created as soon as the switch is read, before the input
                        // file is checked.
                        loc = str.Substring(9);
                        if (!Directory.Exists(loc))
                        {
                            Directory.CreateDirectory(loc);
                        }
                        continue;
                    }
                    if (str.Equals("---nw"))//nie pokazuj okna
                    {
                        // Mono has no kernel32/user32 to hide the console with; the run goes on.
                        try { ShowWindow(GetConsoleWindow(), SW_HIDE); } catch (Exception) { }
                        continue;
                    }
                    if (str.Equals("-kw"))
                    {
                        gre = true;
                        continue;
                    }
                    if (str.Equals("-el"))
                    {
                        zapisujLinieDodatkowe = true;
                        continue;
                    }
                    if (str.Equals("-text"))
                    {
                        textRzeczywisty = true;
                        continue;
                    }
                    
                }
                // A missing "-plik=" and a missing file both return 2 after logging, before the
                // service is started.
                if (string.IsNullOrEmpty(nazwapliku_pchron))
                {
                    comm.loguj("Nie podano nazwy pliku pamięci chronionej!");
                    return (int)2;//błąd
                }
                comm.loguj("Plik pamięci chronionej = " + nazwapliku_pchron);
                if (!File.Exists(nazwapliku_pchron))
                {
                    comm.loguj("Plik " + nazwapliku_pchron + " nie istnieje!");
                    return (int)2;//błąd
                }

                // State of the group being built: dat holds the printout texts and xml their
                // actions, pairwise in the same order, and nazwakatalogu and nazwapliku name the
                // files the group will be written to. xml stays null until the first daily report.
                MemSerivice msr = null;
                plik_xml xml = null;
                List<String> dat = new List<string>();
                String nazwakatalogu = "";
                String nazwapliku = "";
                // One info object serves every group. Values written for one day remain for later
                // days unless that day overwrites them, and zapiszPliki copies them into each
                // index entry at save time.
                obiektInfo info = new obiektInfo();
                index_xml index = new index_xml();
                // Label base for metryka.txt; a NumberOfPM property later appends its value.
                string d3 = "online_pm";

                try
                {
                    // The tool is looked for beside memconv.exe, as Windows does for a bare name;
                    // Mono would look only in the current folder.
                    if (gre)
                        msr = new MemSerivice(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MemServiceVR.exe"));
                    else
                        msr = new MemSerivice(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MemService.exe"));
                    // The service is started before either memory file is opened; the finally
                    // block closes the file and stops the service.
                    msr.Start();
                    // The history step runs only with "-pf=" and is independent of the journal
                    // conversion that follows; a missing file returns 1 after the finally block
                    // has run.
                    if (!string.IsNullOrEmpty(nazwapliku_pf))
                    {
                        if (!File.Exists(nazwapliku_pf))
                        {
                            comm.loguj("Brak pliku pamięci fiskalnej: " + nazwapliku_pf);
                            return (int)1;//błąd
                        }
                        historia_xml hxml = new historia_xml();
                        comm.loguj("Odtwarzam historię z pamięci fiskalnej");
                        msr.OpenFMFile(nazwapliku_pf);
                        day_close dc = new day_close();
                        string data = "";
                        string serial = "";
                        long num = msr.GetNumberOfFiscalObjects();
                        // Objects are read by index from 0. FMFiscalization fills the header
                        // fields of hxml, and each FMDailyFiscalReport becomes one day_close
                        // entry.
                        for (int i = 0; i < num; i++)
                        {
                            Telnelix.Object obj = msr.GetFiscalObject(i);
                            if (obj.Name.Equals("FMFiscalization"))
                            {
                                foreach (Property pr in obj.Properies)
                                {
                                    if (pr.Name.Equals("Fiscalization.FiscalizationMain.NIP"))
                                    {
                                        hxml.nip = pobierzWartosc(pr);
                                    }
                                    else
                                    {
                                        if (pr.Name.Equals("Fiscalization.FiscalizationMain.dt"))
                                        {
                                            try
                                            {
                                                // 'T' becomes a space and ".000" is dropped before
                                                // parsing; a bad value leaves the date and time
                                                // empty instead of stopping the run.
                                                DateTime dt = DateTime.ParseExact(pobierzWartosc(pr).Replace("T", " ").Replace(".000", ""), "yyyy-MM-dd HH:mm:ss", null);
                                                // "{2:00}" only sets a minimum width, so the year
                                                // still prints all of its digits.
                                                hxml.date = string.Format("{0:00}.{1:00}.{2:00}", dt.Day, dt.Month, dt.Year);
                                                hxml.time = string.Format("{0:00}:{1:00}:{2:00}", dt.Hour, dt.Minute, dt.Second);
                                                continue;
                                            }
                                            catch
                                            {
                                                // The chained assignment sets both hxml fields to
                                                // ""; temp receives the same value.
                                                var temp = hxml.time = hxml.date = "";
                                                continue;
                                            }
                                        }
                                        if (pr.Name.Equals("Fiscalization.FiscalizationMain.UniqueNumber"))
                                        {
                                            // The serial is stored with every space removed.
                                            hxml.serial = pobierzWartosc(pr).Replace(" ", "");
                                        }
                                    }
                                }
                            }
                            else if (obj.Name.Equals("FMDailyFiscalReport"))
                            {
                                foreach (Property pr in obj.Properies)
                                {
                                    if (pr.Name.Equals("RcptTotalizers.TotSuma"))
                                    {
                                        // Hundredths to comma form: "5" pads to "005" and becomes
                                        // "0,05", and "12345" becomes "123,45".
                                        string x = pobierzWartosc(pr).PadLeft(3, '0');
                                        dc.sales = x.Substring(0, x.Length - 2) + "," + x.Substring(x.Length - 2);
                                    }
                                    else if (pr.Name.Equals("OtherReportData.DailyReportNo"))
                                    {
                                        dc.nr = pobierzWartosc(pr);
                                    }
                                    else
                                    {
                                        if (pr.Name.Equals("OtherReportData.lastReceipt"))
                                        {
                                            try
                                            {
                                                DateTime dt = DateTime.ParseExact(pobierzWartosc(pr).Replace("T", " ").Replace(".000", ""), "yyyy-MM-dd HH:mm:ss", null);
                                                dc.end_date = string.Format("{0:00}.{1:00}.{2:00}", dt.Day, dt.Month, dt.Year);
                                                dc.end_time = string.Format("{0:00}:{1:00}:{2:00}", dt.Hour, dt.Minute, dt.Second);
                                                continue;
                                            }
                                            catch
                                            {
                                                var temp = dc.end_time = dc.end_date = "";
                                                continue;
                                            }
                                        }
                                        if (pr.Name.Equals("OtherReportData.PrintoutNumber"))
                                        {
                                            // The printout number is padded with zeros to ten
                                            // characters.
                                            dc.printout = pobierzWartosc(pr).PadLeft(10, '0');
                                        }
                                        else if (pr.Name.Equals("OtherReportData.NumberOfPM"))
                                        {
                                            // The label starts with "online_PM_" and the
                                            // NumberOfPM value; the fiscalization date and time
                                            // are appended after the property loop.
                                            dc.ej_label = "online_PM_" + pobierzWartosc(pr);
                                        }
                                        else if (pr.Name.Equals("OtherReportData.UniqueNumber"))
                                        {
                                            serial = pobierzWartosc(pr).Replace(" ", "");
                                        }
                                        else if (pr.Name.Equals("ObjectDateTime"))
                                        {
                                            data = pobierzWartosc(pr);
                                        }
                                    }
                                }
                                // A report without a parsable lastReceipt takes its end date and
                                // time from ObjectDateTime instead. This parse is not guarded, so
                                // a bad value ends the run through the outer catch with 1.
                                if (string.IsNullOrEmpty(dc.end_date))
                                {
                                    DateTime dt = DateTime.ParseExact(data.Replace("T", " ").Replace(".000", ""), "yyyy-MM-dd HH:mm:ss", null);
                                    dc.end_date = string.Format("{0:00}.{1:00}.{2:00}", dt.Day, dt.Month, dt.Year);
                                    dc.end_time = string.Format("{0:00}:{1:00}:{2:00}", dt.Hour, dt.Minute, dt.Second);
                                }
                                // The label ends with the date and time from hxml with their
                                // separators removed, so it depends on the FMFiscalization object
                                // having been read earlier in the list.
                                dc.ej_label = dc.ej_label + hxml.date.Replace(".", "") + "_" + hxml.time.Replace(":", "");
                                hxml.listaDni.Add(dc);
                                // A fresh day_close for the next report keeps the entries in
                                // listaDni separate objects.
                                dc = new day_close();
                            }
                        }
                        msr.CloseFMFile();
                        // History files go to "historia" under the output root. serial comes from
                        // the last daily report read, so a file without daily reports gives a file
                        // named just ".xml".
                        string nazwa_kat2 = Path.Combine(loc, "historia") + Path.DirectorySeparatorChar;
                        if (!Directory.Exists(nazwa_kat2))
                        {
                            Directory.CreateDirectory(nazwa_kat2);
                        }
                        File.WriteAllText(nazwa_kat2 +serial+".xml", hxml.getValue());
                        hxml = null;
                    }
                    msr.OpenPMFile(nazwapliku_pchron);

                    // Documents are visited from the highest number down, so newer days come
                    // first. A daily report opens a new group, and the documents after it in this
                    // loop have lower numbers and join that group until the next report.
                    int pierwszyJpk = msr.GetFirstJpkNumber();
                    for (int numerJpk = msr.GetLastJpkNumber(); numerJpk >= pierwszyJpk; numerJpk--)
                    {
                        // objects holds every object of one document. The loop below reacts to the
                        // objects that start a document and passes the whole list to the printout
                        // builders.
                        List<Telnelix.Object> objects = msr.GetJpkDocument(numerJpk);
                        foreach (Object obj in objects)
                        {
                            if (obj.Name.Equals("PMDailyFiscalReport"))
                            {
                                // The previous group is saved before its state is replaced.
                                // Documents met before any daily report have no xml to receive
                                // their actions, and their texts are discarded when dat is
                                // replaced here.
                                if (xml != null)
                                {
                                    xml.obiektInfo = info;
                                    fileItem item = zapiszPliki(new doba() { dat = dat, xml = xml, nazwaKatalogu = nazwakatalogu, nazwaPliku = nazwapliku });
                                    index.listaFileItem.Add(item);
                                }
                                dat = new List<string>();
                                xml = new plik_xml();
                                // Each daily report gets one action named "rep.day"; its markers
                                // are filled from the properties below.
                                obiektAction action = new obiektAction();
                                action.PrintoutName.setValue("rep.day");
                                action.PrintoutDescription.setValue("Raport dobowy");
                                string unique = "";
                                string data_plik = "";
                                string godz_plik = "";
                                string numer = "";
                                foreach (Property pr in obj.Properies)
                                {
                                    if (pr.Name.Equals("OtherReportData.UniqueNumber"))
                                    {
                                        unique = pobierzWartosc(pr).Replace(" ", "");
                                        info.serial = unique;
                                    }
                                    else if (pr.Name.Equals("ObjectDateTime"))
                                    {
                                        data_plik = pobierzWartosc(pr);
                                        // After the replacements the value reads "yyyy-MM-dd
                                        // HH:mm:ss": characters 11 to 18 hold the time and 0 to 9
                                        // the date. The file name uses both with their separators
                                        // removed, as "yyyyMMdd" and "HHmmss".
                                        data_plik = data_plik.Replace("T", " ").Replace(".000", "");
                                        DateTime dt = DateTime.ParseExact(data_plik, "yyyy-MM-dd HH:mm:ss", null);
                                        godz_plik = data_plik.Substring(11, 8).Replace(":", "");
                                        data_plik = data_plik.Substring(0, 10).Replace("-", "");
                                        String czyt_data = String.Format("{0:00}.{1:00}.{2:00}", dt.Day, dt.Month, dt.Year);
                                        String czyt_czas = String.Format("{0:00}:{1:00}:{2:00}", dt.Hour, dt.Minute, dt.Second);
                                        action.listaZnacznikow.Add(new obiektZnacznik("po.date", czyt_data));
                                        action.listaZnacznikow.Add(new obiektZnacznik("po.time", czyt_czas));
                                        // begin and end take the report time only while they are
                                        // still empty; firstReceipt and lastReceipt below
                                        // overwrite them whenever those values parse.
                                        if (string.IsNullOrEmpty(info.begin_date))
                                        {
                                            info.begin_date = czyt_data;
                                            info.begin_time = czyt_czas;
                                        }
                                        if (string.IsNullOrEmpty(info.end_date))
                                        {
                                            info.end_date = czyt_data;
                                            info.end_time = czyt_czas;
                                        }
                                    }
                                    else if (pr.Name.Equals("OtherReportData.DailyReportNo"))
                                    {
                                        numer = pobierzWartosc(pr);
                                        info.daynumber = numer;
                                    }
                                    else
                                    {
                                        if (pr.Name.Equals("OtherReportData.firstReceipt"))
                                        {
                                            try
                                            {
                                                // A bad firstReceipt value is skipped, and the
                                                // earlier begin values stay.
                                                DateTime dt = DateTime.ParseExact(pobierzWartosc(pr).Replace("T", " ").Replace(".000", ""), "yyyy-MM-dd HH:mm:ss", null);
                                                info.begin_date = string.Format("{0:00}.{1:00}.{2:00}", dt.Day, dt.Month, dt.Year);
                                                info.begin_time = string.Format("{0:00}:{1:00}:{2:00}", dt.Hour, dt.Minute, dt.Second);
                                            }
                                            catch
                                            {
                                                continue;
                                            }
                                            continue;
                                        }
                                        if (pr.Name.Equals("OtherReportData.lastReceipt"))
                                        {
                                            try
                                            {
                                                DateTime dt = DateTime.ParseExact(pobierzWartosc(pr).Replace("T", " ").Replace(".000", ""), "yyyy-MM-dd HH:mm:ss", null);
                                                info.end_date = string.Format("{0:00}.{1:00}.{2:00}", dt.Day, dt.Month, dt.Year);
                                                info.end_time = string.Format("{0:00}:{1:00}:{2:00}", dt.Hour, dt.Minute, dt.Second);
                                            }
                                            catch
                                            {
                                                continue;
                                            }
                                            continue;
                                        }
                                        if (pr.Name.Equals("RcptTotalizers.tabTot"))
                                        {
                                            string[] vals = pobierzWartosc(pr).Split(',');
                                            // Only the first seven totals are kept; a list of nine
                                            // entries is cut to seven before formatting.
                                            if (vals.Length > 7)
                                            {
                                                Array.Resize(ref vals, 7);
                                            }
                                            for (int j = 0; j < vals.Length; j++)
                                            {
                                                vals[j] = longToDouble(vals[j]);
                                            }
                                            action.listaZnacznikow.Add(new obiektZnacznik("day.rcpt_tot.v", String.Join("/", vals)));
                                        }
                                        else if (pr.Name.Equals("RcptTotalizers.tabTax"))
                                        {
                                            string[] vals = pobierzWartosc(pr).Split(',');
                                            for (int j = 0; j < vals.Length; j++)
                                            {
                                                // Each entry in hundredths becomes a signed comma
                                                // value, so "2300" becomes "+23,00", and the entries
                                                // are joined with '/'.
                                                vals[j] = string.Format("+{0:0.00}", double.Parse(vals[j]) / 100.0).Replace('.', ',');
                                            }
                                            action.listaZnacznikow.Add(new obiektZnacznik("day.rcpt_vat.v", string.Join("/", vals)));
                                        }
                                        else if (pr.Name.Equals("OtherReportData.ReceiptCancelAmount"))
                                        {
                                            action.listaZnacznikow.Add(new obiektZnacznik("day.rcpt_tot_canc", longToDouble(pobierzWartosc(pr))));
                                        }
                                        else if (pr.Name.Equals("DailyReportNo"))
                                        {
                                            action.listaZnacznikow.Add(new obiektZnacznik("grn_n.day_clos", pobierzWartosc(pr)));
                                        }
                                        else if (pr.Name.Equals("OtherReportData.ReceiptNo"))
                                        {
                                            action.listaZnacznikow.Add(new obiektZnacznik("day_n.rcpt_clos", pobierzWartosc(pr)));
                                        }
                                        else if (pr.Name.Equals("OtherReportData.ReceiptCancelNo"))
                                        {
                                            action.listaZnacznikow.Add(new obiektZnacznik("day_n.rcpt_canc", pobierzWartosc(pr)));
                                        }
                                        else if (pr.Name.Equals("InvoicesTotalizers.tabNetto"))
                                        {
                                            string[] vals = pobierzWartosc(pr).Split(',');
                                            for (int j = 0; j < vals.Length; j++)
                                            {
                                                vals[j] = string.Format("+{0:0.00}", double.Parse(vals[j]) / 100.0).Replace('.', ',');
                                            }
                                            action.listaZnacznikow.Add(new obiektZnacznik("day.inv_tot.v", string.Join("/", vals)));
                                        }
                                        else if (pr.Name.Equals("InvoicesTotalizers.tabTax"))
                                        {
                                            string[] vals = pobierzWartosc(pr).Split(',');
                                            for (int j = 0; j < vals.Length; j++)
                                            {
                                                vals[j] = string.Format("+{0:0.00}", double.Parse(vals[j]) / 100.0).Replace('.', ',');
                                            }
                                            action.listaZnacznikow.Add(new obiektZnacznik("day.inv_vat.v", string.Join("/", vals)));
                                        }
                                        else if (pr.Name.Equals("OtherReportData.InvoiceNo"))
                                        {
                                            action.listaZnacznikow.Add(new obiektZnacznik("day_n.inv_clos", pobierzWartosc(pr)));
                                        }
                                        else if (pr.Name.Equals("OtherReportData.InvoiceCancelNo"))
                                        {
                                            action.listaZnacznikow.Add(new obiektZnacznik("day_n.inv_canc", pobierzWartosc(pr)));
                                        }
                                        else if (pr.Name.Equals("PharmacyTotalizers.tabNetto"))
                                        {
                                            string[] vals = pobierzWartosc(pr).Split(',');
                                            for (int j = 0; j < vals.Length; j++)
                                            {
                                                vals[j] = string.Format("+{0:0.00}", double.Parse(vals[j]) / 100.0).Replace('.', ',');
                                            }
                                            action.listaZnacznikow.Add(new obiektZnacznik("day.rfnd_tot.v", string.Join("/", vals)));
                                        }
                                        else if (pr.Name.Equals("PharmacyTotalizers.tabTax"))
                                        {
                                            string[] vals = pobierzWartosc(pr).Split(',');
                                            for (int j = 0; j < vals.Length; j++)
                                            {
                                                vals[j] = string.Format("+{0:0.00}", double.Parse(vals[j]) / 100.0).Replace('.', ',');
                                            }
                                            action.listaZnacznikow.Add(new obiektZnacznik("day.rfnd_vat.v", string.Join("/", vals)));
                                        }
                                        else if (pr.Name.Equals("PharmacyTotalizers.TotSuma"))
                                        {
                                            action.listaZnacznikow.Add(new obiektZnacznik("day.ph_tot", pobierzWartosc(pr)));
                                        }
                                        else if (pr.Name.Equals("OtherReportData.PrintoutNumber"))
                                        {
                                            action.listaZnacznikow.Add(new obiektZnacznik("day_n.printouts", pobierzWartosc(pr)));
                                            action.PrintoutNumber.setValue(pobierzWartosc(pr));
                                        }
                                        else if (pr.Name.Equals("OtherReportData.Currency"))
                                        {
                                            info.currency = pobierzWartosc(pr);
                                        }
                                        else if (pr.Name.Equals("OtherReportData.CurrentTaxRates.m_taxLevelsTable")
                                            || pr.Name.Equals("OtherReportData.CurrentTaxRates.taxLevelsTable"))
                                        {
                                            // Each rate slot becomes a letter and a four-character
                                            // code: "16384" gives "A====" at slot A, "32768" gives
                                            // "B????" at slot B, and "800" at slot C gives
                                            // "C0800". The codes are joined with '/' into
                                            // info.vat_rates.
                                            string[] vals = pobierzWartosc(pr).Split(',');
                                            for (int j = 0; j < vals.Length; j++)
                                            {
                                                string s = vals[j].Trim();
                                                if (s.Equals("16384"))
                                                {
                                                    vals[j] = ((char)(65 + j)).ToString() + "====";
                                                }
                                                else if (s.Equals("32768"))
                                                {
                                                    vals[j] = ((char)(65 + j)).ToString() + "????";
                                                }
                                                else
                                                {
                                                    vals[j] = ((char)(65 + j)).ToString() + s.PadLeft(4, '0');
                                                }
                                            }
                                            info.vat_rates = String.Join("/", vals);
                                        }
                                        else if (pr.Name.Equals("OtherReportData.NIP"))
                                        {
                                            info.nip = pobierzWartosc(pr);
                                        }
                                        else if (pr.Name.Equals("OtherReportData.DevNo"))
                                        {
                                            info.posid = pobierzWartosc(pr);
                                        }
                                        else if (pr.Name.Equals("OtherReportData.NumberOfPM"))
                                        {
                                            // The number follows "online_pm" with no separator and
                                            // replaces any earlier value of d3.
                                            d3 = "online_pm" + pobierzWartosc(pr);
                                        }
                                    }
                                }
                                // The text and the action are added in the same order; zapiszPliki
                                // pairs dat[i] with listaAction[i] by index.
                                dat.Add(raportDobowy(objects));
                                xml.listaAction.Add(action);
                                // The file name pattern is serial_yyyyMMdd_HHmmss_NNNN, so report
                                // number "7" ends the name with "_0007".
                                nazwapliku = unique.Replace(" ", "") + "_" + data_plik + "_" + godz_plik + "_" + numer.PadLeft(4, '0');
                                // Day folders group 25 report numbers under "dziennik": report 30
                                // lands in "0025-0049".
                                nazwakatalogu = Path.Combine(loc, "dziennik", pobierzKatalog(int.Parse(numer))) + Path.DirectorySeparatorChar;
                                if (!Directory.Exists(nazwakatalogu))
                                {
                                    Directory.CreateDirectory(nazwakatalogu);
                                }
                                // Without -a, a day whose .xml already exists ends the run with 0,
                                // and the older days still ahead in the loop are not converted.
                                // The return passes through the finally block, which writes the
                                // index and summary but not this group, because epust is set.
                                if (!inkrementacja_przyrostowa)
                                {
                                    if (File.Exists(nazwakatalogu + nazwapliku + ".xml"))
                                    {
                                        epust = true;
                                        return 0;
                                    }
                                    skasujPlik(nazwakatalogu + nazwapliku + "*.xml", false);
                                    skasujPlik(nazwakatalogu + nazwapliku + "*.dat", false);
                                }
                            }
                            else if (obj.Name.Equals("PMNonfiscalDocBegin") || obj.Name.Equals("PMFiscalization"))
                            {
                                // Non-fiscal documents and fiscalization reports each become one
                                // action. For a fiscalization, the printout number comes from its
                                // properties, and the model, version and currency go into the
                                // shared info.
                                obiektAction action = new obiektAction();
                                if (obj.Name.Equals("PMFiscalization"))
                                {
                                    action.PrintoutDescription.setValue("Raport fiskalizacji");
                                    foreach (Property pr in obj.Properies)
                                    {
                                        if (pr.Name.Equals("Fiscalization.FiscalizationMain.PrintoutNumber"))
                                        {
                                            action.PrintoutNumber.setValue(pobierzWartosc(pr));
                                            continue;
                                        }
                                        if (pr.Name.Equals("Fiscalization.FiscalizationMain.TypeAndModel"))
                                        {
                                            info.model = pobierzWartosc(pr);
                                            continue;
                                        }
                                        if (pr.Name.Equals("Fiscalization.FiscalizationMain.ProgramVersion"))
                                        {
                                            info.version = pobierzWartosc(pr);
                                            continue;
                                        }
                                        if (pr.Name.Equals("Fiscalization.FiscalizationMain.CurrencyName"))
                                        {
                                            info.currency = pobierzWartosc(pr);
                                            continue;
                                        }
                                    }
                                }
                                // The text is added even while xml is null; before the first daily
                                // report it is discarded together with dat.
                                dat.Add(wydrukDokumentu(objects));
                                foreach (Property pr in obj.Properies)
                                {
                                    if (pr.Name.Equals("NonFiscalBegin.NonfiscalDocumentType"))
                                    {
                                        action.PrintoutName.setValue(pobierzWartosc(pr));
                                        continue;
                                    }
                                    if (pr.Name.Equals("NonFiscalBegin.NonfiscalDocumentName"))
                                    {
                                        action.PrintoutDescription.setValue(pobierzWartosc(pr));
                                        continue;
                                    }
                                    if (pr.Name.Equals("NonFiscalBegin.PrintoutNumber"))
                                    {
                                        action.listaZnacznikow.Add(new obiektZnacznik("day_n.printouts", pobierzWartosc(pr)));
                                        action.PrintoutNumber.setValue(pobierzWartosc(pr));
                                        continue;
                                    }
                                    // Only ObjectDateTime reaches the date code below. Its parse
                                    // is not guarded, so a bad value ends the run with 1.
                                    if (!pr.Name.Equals("ObjectDateTime"))
                                    {
                                        continue;
                                    }
                                    DateTime dt = DateTime.ParseExact(pobierzWartosc(pr).Replace("T", " ").Replace(".000", ""), "yyyy-MM-dd HH:mm:ss", null);
                                    action.listaZnacznikow.Add(new obiektZnacznik("po.date", string.Format("{0:00}.{1:00}.{2:00}", dt.Day, dt.Month, dt.Year)));
                                    action.listaZnacznikow.Add(new obiektZnacznik("po.time", string.Format("{0:00}:{1:00}:{2:00}", dt.Hour, dt.Minute, dt.Second)));
                                }
                                if (xml != null)
                                {
                                    xml.listaAction.Add(action);
                                }
                            }
                            else if (obj.Name.Equals("PMRcptBegin") || obj.Name.Equals("PMInvoiceBegin") || obj.Name.Equals("PMRcptTaxiBegin"))
                            {
                                // Receipts, invoices and taxi receipts are printed from their
                                // container lines and described item by item in one action.
                                dat.Add(wydrukDokumentu(objects));
                                obiektAction action = new obiektAction();
                                if (obj.Name.Equals("PMRcptTaxiBegin"))
                                {
                                    // Thirteen slots: tariffs use their own number as the index,
                                    // and slots 10, 11 and 12 hold InitialCharge, ContractPrice
                                    // and Supplement. Slots that stay empty or zero produce no
                                    // item.
                                    taxiPayData[] tpd = new taxiPayData[13];
                                    for (int i = 0; i < tpd.Length; i++)
                                    {
                                        tpd[i] = new taxiPayData();
                                    }
                                    foreach (Property property in obj.Properies)
                                    { 
                                        if (property.Name.StartsWith("[RcptRideData].InitialCharge"))
                                        {
                                            switch (property.Name)
                                            {
                                                case "[RcptRideData].InitialCharge.number":
                                                    tpd[10].number = pobierzWartosc(property);
                                                    break;
                                                case "[RcptRideData].InitialCharge.precision":
                                                    tpd[10].precision = pobierzWartosc(property);
                                                    break;
                                                case "[RcptRideData].InitialCharge.comma":
                                                    tpd[10].comma = pobierzWartosc(property);
                                                    break;
                                            }
                                        }
                                        else if (property.Name.StartsWith("[RcptRideData].ContractPrice"))
                                        {
                                            switch (property.Name)
                                            {
                                                case "[RcptRideData].ContractPrice.number":
                                                    tpd[11].number = pobierzWartosc(property);
                                                    break;
                                                case "[RcptRideData].ContractPrice.precision":
                                                    tpd[11].precision = pobierzWartosc(property);
                                                    break;
                                                case "[RcptRideData].ContractPrice.comma":
                                                    tpd[11].comma = pobierzWartosc(property);
                                                    break;
                                            }
                                        }
                                        else if (property.Name.StartsWith("[RcptRideData].Supplement"))
                                        {
                                            switch (property.Name)
                                            {
                                                case "[RcptRideData].Supplement.number":
                                                    tpd[12].number = pobierzWartosc(property);
                                                    break;
                                                case "[RcptRideData].Supplement.precision":
                                                    tpd[12].precision = pobierzWartosc(property);
                                                    break;
                                                case "[RcptRideData].Supplement.comma":
                                                    tpd[12].comma = pobierzWartosc(property);
                                                    break;
                                            }
                                        }
                                        else if (property.Name.StartsWith("[RcptRideData].Tariffs"))
                                        {
                                            // The slot index is every digit in the property name
                                            // read as one number: "[RcptRideData].Tariffs
                                            // 3.ChargePerKm.number" gives 3. The exact-name
                                            // comparisons below then choose the field.
                                            int number = int.Parse(Regex.Replace(property.Name, "[^0-9]", ""));
                                            if (property.Name.Equals(String.Format("[RcptRideData].Tariffs {0}.ChargePerKm.number", number)))
                                            {                                                    
                                                tpd[number].number = pobierzWartosc(property);
                                            }
                                            else if (property.Name.Equals(String.Format("[RcptRideData].Tariffs {0}.ChargePerKm.precision", number)))
                                            {
                                                
                                                tpd[number].precision = pobierzWartosc(property);

                                            }
                                            else if (property.Name.Equals(String.Format("[RcptRideData].Tariffs {0}.ChargePerKm.comma", number)))
                                            {
                                                
                                                tpd[number].comma = pobierzWartosc(property);

                                            }

                                        }
                                    }
                                    for (int i = 0; i < tpd.Length; i++)
                                    {
                                        // GetDouble reads the number in any of its three cultures,
                                        // and zero values are skipped.
                                        if (!string.IsNullOrEmpty(tpd[i].number)&&GetDouble(tpd[i].number)!=0.0)
                                        {
                                            // With comma "true", the number is divided by ten to
                                            // the power of the precision as well as by 100: "1250"
                                            // with precision 1 gives 1250 / 10 / 100 = "1,25", and
                                            // without the flag it gives "12,50".
                                            double maly = 1;
                                            if ("true".Equals(tpd[i].comma))
                                            {
                                                int wsk = int.Parse(tpd[i].precision);
                                                for (int j = 0; j < wsk; j++)
                                                    maly *= 10;
                                            }
 
                                            liniaParagonowa lp = new liniaParagonowa();
                                            // The quantity is always "1" and the rate letter
                                            // always "A"; typ and cena keep whatever
                                            // liniaParagonowa starts with.
                                            lp.ilosc = 1+"";
                                            lp.wartosc = string.Format("{0:0.00}",GetDouble(tpd[i].number)/maly/100.0).Replace(".", ",");
                                            String nazwa = "";
                                            switch (i)
                                            {
                                                case 10: nazwa = "OPŁATA POCZĄTKOWA"; break;
                                                case 11: nazwa = "CENA UMOWNA"; break;
                                                case 12: nazwa = "DOPŁATA"; break;
                                                default:
                                                    // Tariff slots are named by their index, so slot 2
                                                    // prints "TARYFA 2".
                                                    nazwa = "TARYFA "+i;
                                                    break;
                                            }
                                            lp.vat = "A";
                                            lp.nazwa = nazwa;
                                            action.listaZnacznikow.Add(new obiektZnacznik("itmvat", lp.vat));
                                            action.listaZnacznikow.Add(new obiektZnacznik("itmname", lp.nazwa));
                                            action.listaZnacznikow.Add(new obiektZnacznik("itmtype", lp.typ));
                                            action.listaZnacznikow.Add(new obiektZnacznik("itmprice", lp.cena));
                                            action.listaZnacznikow.Add(new obiektZnacznik("itmquantity", lp.ilosc));
                                            action.listaZnacznikow.Add(new obiektZnacznik("itmval", lp.wartosc));
                                        }
                                    }
                                }
                                // Taxi receipts are labelled like ordinary receipts; every other
                                // kind that reaches here is an invoice.
                                if ((obj.Name.Equals("PMRcptBegin") || obj.Name.Equals("PMRcptTaxiBegin")))
                                {
                                    action.PrintoutName.setValue("rcpt");
                                    action.PrintoutDescription.setValue("Paragon");
                                }
                                else
                                {
                                    action.PrintoutName.setValue("inv");
                                    action.PrintoutDescription.setValue("Faktura");
                                }
                                foreach (Property pr in obj.Properies)
                                {
                                    // Only the first RcptInvBegin.PrintoutNumber is used.
                                    if (pr.Name.Equals("RcptInvBegin.PrintoutNumber"))
                                    {
                                        action.listaZnacznikow.Add(new obiektZnacznik("day_n.printouts", pobierzWartosc(pr)));
                                        action.PrintoutNumber.setValue(pobierzWartosc(pr));
                                        break;
                                    }
                                }
                                // Items, totals and payments come from other objects of the same
                                // document, so the whole list is scanned, and each item and
                                // payment adds its markers in list order.
                                foreach (Object obj2 in objects)
                                {
                                    if (obj2.Name.Equals("NationalBasePMRcptInvTotal"))
                                    {
                                        foreach (Property pr2 in obj2.Properies)
                                        {
                                            if (pr2.Name.Equals("ObjectDateTime"))
                                            {
                                                // The receipt date and time come from the total
                                                // object, not from the begin object.
                                                DateTime dt = DateTime.ParseExact(pobierzWartosc(pr2).Replace("T", " ").Replace(".000", ""), "yyyy-MM-dd HH:mm:ss", null);
                                                action.listaZnacznikow.Add(new obiektZnacznik("po.date", string.Format("{0:00}.{1:00}.{2:00}", dt.Day, dt.Month, dt.Year)));
                                                action.listaZnacznikow.Add(new obiektZnacznik("po.time", string.Format("{0:00}:{1:00}:{2:00}", dt.Hour, dt.Minute, dt.Second)));
                                            }
                                            else if (pr2.Name.Equals("RcptInvTotal.NationalBaseDataRcptInvTotal.Gross") || pr2.Name.Equals("RcptInvTotal.Gross"))
                                            {
                                                // Gross values in hundredths become "+x,xx" entries
                                                // joined with '/', the same form as the daily
                                                // totals.
                                                string[] vals = pobierzWartosc(pr2).Split(',');
                                                for (int i = 0; i < vals.Length; i++)
                                                {
                                                    vals[i] = string.Format("+{0:0.00}", double.Parse(vals[i]) / 100.0).Replace('.', ',');
                                                }
                                                action.listaZnacznikow.Add(new obiektZnacznik("tra.tot.v", string.Join("/", vals)));
                                            }
                                            else if (pr2.Name.Equals("RcptInvTotal.NationalBaseDataRcptInvTotal.RcptNumber") || pr2.Name.Equals("RcptInvTotal.RcptNumber"))
                                            {
                                                action.listaZnacznikow.Add(new obiektZnacznik("day_n.rcpt_clos", pobierzWartosc(pr2)));
                                            }
                                            else if (pr2.Name.Equals("RcptInvTotal.NationalBaseDataRcptInvTotal.Flags.CancelMarker") || pr2.Name.Equals("RcptInvTotal.NationalBaseDataRcptInvTotal.CancelMarker"))
                                            {
                                                // Only the exact value "true" marks the document
                                                // cancelled; anything else leaves Canceled
                                                // untouched.
                                                if ("true".Equals(pobierzWartosc(pr2)))
                                                {
                                                    action.Canceled.setValue("Y");
                                                }
                                            }
                                        }
                                    }
                                    else if (obj2.Name.Equals("PMRcptPositionArticle") || obj2.Name.Equals("PMInvPositionArticle"))
                                    {
                                        // The quantity value and its precision may come in either
                                        // order, so both are gathered before the division below.
                                        string ilosc = "";
                                        string prec = "";
                                        liniaParagonowa lp = new liniaParagonowa();
                                        foreach (Property pr2 in obj2.Properies)
                                        {
                                            if (pr2.Name.Equals("NationalBaseDataRcptPositionCommon.VatNo"))
                                            {
                                                // Only the first character of VatNo is used: "1"
                                                // gives 'A', "3" gives 'C'. An empty value throws.
                                                char vat = (char)(pobierzWartosc(pr2)[0] - '1' + 'A');

                                                lp.vat = vat.ToString();
                                            }
                                            else if (pr2.Name.Equals("NationalBaseDataRcptPositionCommon.ArticleName"))
                                            {
                                                // obiektZnacznik escapes the name when it is written.
                                                lp.nazwa = pobierzWartosc(pr2);
                                            }
                                            else if (pr2.Name.Equals("NationalBaseDataRcptPositionCommon.Flags.ReturnMarker"))
                                            {
                                                string s = pobierzWartosc(pr2);

                                                // "true" maps to "void" and any other value to
                                                // "sale".
                                                if ("true".Equals(s))
                                                {
                                                    s = "void";
                                                }
                                                else
                                                {
                                                    s = "sale";
                                                }
                                                lp.typ = s;

                                            }
                                            else if (pr2.Name.Equals("NationalBaseDataRcptPositionCommon.Brutto"))
                                            {
                                                lp.wartosc = string.Format("{0:0.00}", double.Parse(pobierzWartosc(pr2)) / 100.0).Replace(".", ",");
                                            }
                                            else if (pr2.Name.Equals("NationalBaseDataRcptPositionCommon.QuantityValue"))
                                            {
                                                ilosc = pobierzWartosc(pr2);
                                            }
                                            else if (pr2.Name.Equals("NationalBaseDataRcptPositionCommon.QuantityPrecision"))
                                            {
                                                prec = pobierzWartosc(pr2);
                                            }
                                            else if (pr2.Name.Equals("NationalBaseDataRcptPositionCommon.Price"))
                                            {
                                                lp.cena = string.Format("{0:0.00}", double.Parse(pobierzWartosc(pr2)) / 100.0).Replace(".", ",");
                                            }
                                        }
                                        // The quantity is an integer scaled by ten to the power of
                                        // the precision: "1500" with precision 3 gives 1.5.
                                        // ToString uses the current culture, so Polish settings
                                        // print "1,5". If either property is missing, lp.ilosc
                                        // keeps its default.
                                        if (!string.IsNullOrEmpty(prec) && !string.IsNullOrEmpty(ilosc))
                                        {
                                            int precyzja = int.Parse(prec);
                                            int dziel = 1;
                                            for (int i = 0; i < precyzja; i++)
                                            {
                                                dziel *= 10;
                                            }
                                            lp.ilosc = (double.Parse(ilosc) / dziel).ToString();
                                        }
                                        // Every item adds these six markers in this order, whether
                                        // or not each value was found.
                                        action.listaZnacznikow.Add(new obiektZnacznik("itmvat", lp.vat));
                                        action.listaZnacznikow.Add(new obiektZnacznik("itmname", lp.nazwa));
                                        action.listaZnacznikow.Add(new obiektZnacznik("itmtype", lp.typ));
                                        action.listaZnacznikow.Add(new obiektZnacznik("itmprice", lp.cena));
                                        action.listaZnacznikow.Add(new obiektZnacznik("itmquantity", lp.ilosc));
                                        action.listaZnacznikow.Add(new obiektZnacznik("itmval", lp.wartosc));
                                    }
                                    else if (obj2.Name.Equals("PMContainerPayment"))
                                    {
                                        // The property names of domestic, foreign and basic
                                        // payments all map onto these variables; the last matching
                                        // property wins.
                                        string amount = "";
                                        string name = "";
                                        string pName = "";
                                        string dataId = "";
                                        string equivalent = "";
                                        string ratio = "";
                                        string precision = "";


                                        foreach (Property pr2 in obj2.Properies)
                                        {
                                            if (pr2.Name.Equals("DataBasicPayment.NationalBaseRcptPMBasicPayment.Value") || pr2.Name.Equals("DataForeignPayment.NationalBaseRcptPMBasicPayment.Value") || pr2.Name.Equals("Data.BasicPayment.Value"))
                                            {
                                                amount = pobierzWartosc(pr2);
                                            }
                                            else if (pr2.Name.Equals("DataBasicPayment.NationalBaseRcptPMBasicPayment.FormName") || pr2.Name.Equals("DataForeignPayment.CurrencyConversion.CurrencyName") || pr2.Name.Equals("Data.BasicPayment.FormName"))
                                            {
                                                name = pobierzWartosc(pr2);
                                            }
                                            else if (pr2.Name.Equals("FieldID"))
                                            {
                                                pName = pobierzWartosc(pr2);
                                            }
                                            else if (pr2.Name.Equals("DataID"))
                                            {
                                                dataId = pobierzWartosc(pr2);
                                            }
                                            else if (pr2.Name.Equals("DataForeignPayment.CurrencyConversion.Equivalent"))
                                            {
                                                equivalent = pobierzWartosc(pr2);
                                            }
                                            else if (pr2.Name.Equals("DataForeignPayment.CurrencyConversion.ExchangeRate.number"))
                                            {
                                                ratio = pobierzWartosc(pr2);
                                            }
                                            else if (pr2.Name.Equals("DataForeignPayment.CurrencyConversion.ExchangeRate.precision"))
                                            {
                                                precision = pobierzWartosc(pr2);
                                            }

                                        }
                                        // Amounts are in hundredths, so "2000" becomes "20,00"; a
                                        // FieldID containing "change" turns it into "-20,00".
                                        amount = amountChange(amount);
                                        if (pName.ToLower().Contains("change"))
                                        {
                                            amount = "-" + amount;
                                        }
                                        // A DataID containing "foreign" gives a foreignPayment
                                        // marker "name;amount;ratio;equivalent"; any other gives a
                                        // payment marker "name;amount".
                                        bool foreign = dataId.ToLower().Contains("foreign");
                                        string value = "";
                                        if (foreign)
                                        {
                                            // For any precision other than "0", empty included,
                                            // the rate gets the same two-decimal comma form as the
                                            // amounts: "425" becomes "4,25".
                                            if (precision != "0")
                                            {
                                                ratio = amountChange(ratio);
                                            }
                                            value = name + ";" + amount + ";" + ratio + ";" + amountChange(equivalent);
                                        }
                                        else
                                        {
                                            value = name + ";" + amount;
                                        }
                                        action.listaZnacznikow.Add(new obiektZnacznik(foreign ? "foreignPayment" : "payment", value));
                                    }
                                }
                                if (xml != null)
                                {
                                    xml.listaAction.Add(action);
                                }
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Errors from the service or from parsing are logged and give 1; the finally
                    // block still writes the data collected so far.
                    comm.loguj(exception.ToString());
                    return (int)1;//błąd
                }
                finally
                {
                    msr.ClosePMFile();
                    if (msr != null)
                    {
                        msr.Stop();
                    }
                    // index.xml and metryka.txt sit in the output root.
                    string ijx = Path.Combine(loc, "index.xml");
                    string mf = Path.Combine(loc, "metryka.txt");
                    // The group still open when the loop ends, or when an error stops it, is saved
                    // here, unless the early stop marked it as already present.
                    if (!epust && xml != null)
                    {
                        doba ob = new doba();
                        ob.dat = dat;
                        ob.xml = xml;
                        ob.nazwaKatalogu = nazwakatalogu;
                        ob.nazwaPliku = nazwapliku;
                        xml.obiektInfo = info;
                        fileItem item = zapiszPliki(ob);
                        index.listaFileItem.Add(item);
                    }
                    // With -a the old index is deleted first, so the new one holds only this run's
                    // entries.
                    if (inkrementacja_przyrostowa)
                    {
                        skasujPlik(ijx, false);
                    }
                    String oldIndex = "";
                    // Without -a, the old index text is read, the file is removed, and the text is
                    // passed to index.getValue along with the new entries.
                    if (File.Exists(ijx))
                    {
                        oldIndex = File.ReadAllText(ijx);
                        skasujPlik(ijx, false);
                    }
                    comm.loguj("Tworzę index.xml");
                    // The index is written as UTF-8.
                    File.WriteAllText(ijx, index.getValue(oldIndex), System.Text.Encoding.UTF8);

		    // Header of metryka.txt: {0} is the label, {1} is d3, {2} and {3} are the begin and
		    // end collected from the index, and {4} is the NIP.
		    String metrykaHeader = "KOPIE DOKUMENTOW Z KAS FISKALNYCH\netykieta: {0}\nid: {1}\nod: {2}\ndo: {3}\nnip: {4}\ndata zamkniecia nosnika: DD-MM-2000 00:00:00\n\n nr unikatowy   | nr doby | od                  | do\n\n";

                    skasujPlik(mf, false);
                    // The summary is built by reading back the index just written, line by line,
                    // and taking the quoted value of each known key.
                    string[] lines = File.ReadAllLines(ijx);
		    string linia;
                    string serial = "";
                    string nip = "";
                    string dataOd = "";
                    string czasOd = "";
                    string dataDo = "";
                    string czasDo = "";
                    string dayNumber = "";
                    string dataCaloscOd = "";
                    string dataCaloscDo = "";
                    String metrykaText;
		    String metryka;
	  	    string metrykaPola = "";	
                    foreach (string l in lines)
                    {
                        linia = l.Trim();
                        if (linia.StartsWith("serial"))
                        {
                            serial = getApo(linia);
                        }
                        else if (linia.StartsWith("nip"))
                        {
                            nip = getApo(linia);
                        }
                        else if (linia.StartsWith("begin.date"))
                        {
                            dataOd = getApo(linia);
                        }
                        else if (linia.StartsWith("begin.time"))
                        {
                            czasOd = getApo(linia);
                        }
                        else if (linia.StartsWith("end.date"))
                        {
                            dataDo = getApo(linia);
                        }
                        else if (linia.StartsWith("end.time"))
                        {
                            czasDo = getApo(linia);
                        }
                        else if (linia.StartsWith("daynumber"))
                        {
                            dayNumber = getApo(linia);
                        }
                        // Once all five day fields are filled, a row is emitted and those fields
                        // are cleared for the next day; serial and nip stay. Only the first row
                        // shows the serial, later rows put 13 spaces in its place, and the day
                        // number is padded to five digits.
                        if (!(string.IsNullOrEmpty(dataOd) || string.IsNullOrEmpty(czasOd) || string.IsNullOrEmpty(czasDo) || string.IsNullOrEmpty(dataDo) || string.IsNullOrEmpty(dayNumber)))
                        {
                            // dataCaloscDo follows each completed day, so after the loop it holds
                            // the last day's end; dataCaloscOd is set only once.
                            dataCaloscDo = dataDo + " " + czasDo;
                            if (string.IsNullOrEmpty(dataCaloscOd))
                            {
                                dataCaloscOd = dataOd + " " + czasOd;
                                metrykaPola = string.Format(" {0}  |  {1}  | {2} | {3}\n", serial, dayNumber.PadLeft(5, '0'), dataCaloscOd, dataCaloscDo);
                            }
                            else
                            {
                                metrykaPola += string.Format(" {0}  |  {1}  | {2} | {3}\n", "".PadLeft(13, ' '), dayNumber.PadLeft(5, '0'), dataCaloscOd, dataCaloscDo);
                            }
			                dayNumber = czasOd = czasDo = dataOd = dataDo = "";
                        }
                    }
                    // The label joins d3 with the first begin, with '.' and ':' removed and the
                    // space turned into '_', so "dd.MM.yyyy HH:mm:ss" becomes "ddMMyyyy_HHmmss".
                    metrykaText = string.Format(metrykaHeader, string.Format("{0}_{1}", d3, dataCaloscOd.Replace(".", "").Replace(":", "").Replace(" ", "_")), d3, dataCaloscOd, dataCaloscDo, nip);

                    metryka = metrykaText + metrykaPola;
                    comm.loguj("Tworzę metrykę");
                    // WriteAllText without an encoding writes UTF-8 without a byte order mark.
                    File.WriteAllText(mf, metryka);
                }
            }
            catch (Exception exception2)
            {
                comm.loguj(exception2.ToString());
                comm.loguj("$Wystąpił błąd");
                return (int)1;//błąd
            }
            return 0;
        }

        /// <summary>
        /// Returns the text between the first and the last double quote, so `serial="ABC"` gives
        /// ABC; a line without quotes gives "".
        /// </summary>
        private static String getApo(String s)
        {
            int x1 = s.IndexOf("\"");
            int x2 = s.LastIndexOf("\"");
            if (x1 >= 0 && x2 >= 0)
            {
                return s.Substring(x1 + 1, x2 - x1 - 1);
            }
            else return "";
        }

        /// <summary>
        /// Buffer size, in characters, for GetShortPathName.
        /// </summary>
        const int MAX_PATH = 255;
        /// <summary>
        /// Win32 call that writes the short form of path into shortPath and returns its length.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public static extern int GetShortPathName(
        [MarshalAs(UnmanagedType.LPTStr)]
      string path,
        [MarshalAs(UnmanagedType.LPTStr)]
      System.Text.StringBuilder shortPath,
        int shortPathLength
   );
        /// <summary>
        /// Returns the short form of a path, or the path itself when the call left the buffer
        /// blank, as happens when it fails.
        /// </summary>
        private string GetShortPath(string path)
        {
            System.Text.StringBuilder shortPath = new System.Text.StringBuilder(MAX_PATH);
            GetShortPathName(path, shortPath, MAX_PATH);
            string res = shortPath.ToString();
            if (string.IsNullOrWhiteSpace(res))
            {
                res = path;
            }
            return res;
        }

        /// <summary>
        /// Writes one day group: the .dat holds the printouts end to end in ISO-8859-2, and the
        /// .xml holds the actions with their position markers. Old files of the same name are
        /// deleted first. The returned fileItem is a snapshot of the shared info at this moment,
        /// with a file name relative to the output root.
        /// </summary>
        private static fileItem zapiszPliki(doba daneDoby)
        {
            List<string> dat = daneDoby.dat;
            plik_xml xml = daneDoby.xml;
            string nazwakatalogu = daneDoby.nazwaKatalogu;
            string nazwapliku = daneDoby.nazwaPliku;
            string path1 = nazwapliku + ".xml";
            string path2 = nazwapliku + ".dat";
            Program.skasujPlik(nazwakatalogu + path2, false);
            Program.skasujPlik(nazwakatalogu + path1, false);
            long pos = 0L;
            string document = "";
            int count = dat.Count;
            // dat was filled newest first, so walking from the end writes the printouts oldest
            // first; count indexes dat and listaAction together.
            while(count-- > 0)
            {
                string wydruk = dat[count];
                obiektAction action = xml.listaAction[count];
                if(zapisujLinieDodatkowe)
                {
                    // Only receipts get extra lines. They are taken from the stripped text from
                    // the bottom up, skipping blank lines, until a line equal to the serial
                    // (ignoring case and spaces) is met, so the markers come in reverse line
                    // order.
                    if (action.PrintoutName.wartosc.Equals("rcpt"))
                    {
                        String rzecz = paragonRzeczywisty(wydruk);
                        String nipSerial = xml.obiektInfo.serial.ToLower();
                        String[] linieRzecz = rzecz.Split('\n');
                        for (int j = linieRzecz.Length - 1; j >= 0; j--)
                        {
                            string poprawiona = linieRzecz[j].Trim();
                            if (poprawiona != "")
                            {
                                if (poprawiona.ToLower().Replace(" ", "").Equals(nipSerial))
                                {
                                    break;
                                }
                                action.listaZnacznikow.Add(new obiektZnacznik("extraLine", poprawiona));

                            }
                        }
                    }
                }
                // The stripped text replaces the printout before positions are measured, so the
                // positions refer to the stored text.
                if (textRzeczywisty)
                {
                    wydruk = paragonRzeczywisty(wydruk);
                }
                document += wydruk;
                // Positions are inclusive character offsets into the .dat: a first printout of 100
                // characters spans 0 to 99, and the next starts at 100. ISO-8859-2 uses one byte
                // per character, so they are byte offsets too.
                action.BeginPosition.setValue(pos+"");
                pos += (long)wydruk.Length;
                action.EndPosition.setValue((pos-1) + "");

            }
            comm.loguj("Zapisuję plik " + nazwakatalogu + nazwapliku);
            // The .dat uses the single-byte code page and the .xml UTF-8.
            File.WriteAllText(nazwakatalogu + path2, document, iso8859);
            File.WriteAllText(nazwakatalogu + path1, xml.getValue(), System.Text.Encoding.UTF8);
            fileItem item = new fileItem();
            string text = nazwakatalogu + path1;
            // Trims the path so it starts at "dziennik", so the index refers to files relative to
            // the output root.
            int num = text.LastIndexOf("dziennik");
            if (num > 0)
            {
                text = text.Substring(num);
            }
            item.FileName = text;
            item.begin_date = xml.obiektInfo.begin_date;
            item.begin_time = xml.obiektInfo.begin_time;
            item.vat_rates = xml.obiektInfo.vat_rates;
            item.serial = xml.obiektInfo.serial;
            item.nip = xml.obiektInfo.nip;
            item.model = xml.obiektInfo.model;
            item.version = xml.obiektInfo.version;
            item.currency = xml.obiektInfo.currency;
            item.daynumber = xml.obiektInfo.daynumber;
            item.fiscalmode = xml.obiektInfo.fiscalmode;
            item.end_date = xml.obiektInfo.end_date;
            item.end_time = xml.obiektInfo.end_time;
            item.codepage = xml.obiektInfo.codepage;
            item.data_signen = xml.obiektInfo.data_sign;
            item.day_signen = xml.obiektInfo.day_sign;
            return item;
        }

        /// <summary>
        /// Hundredths to signed comma form: "12345" gives "+123,45". double.Parse uses the current
        /// culture.
        /// </summary>
        private static string longToDouble(string x)
        {
            return string.Format("+{0:0.00}", double.Parse(x) / 100).Replace('.', ',');
        }
    }
}
