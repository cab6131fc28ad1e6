/*
 * Connects to a device over a serial port or a TCP socket through the static comm helpers, then
 * either restarts it, prints a daily or monthly report, or copies its data into a local backup
 * folder. Main reads one job from each non-empty line of ocr_params.ini, or builds a single job
 * from the command line when that file is absent, and parses the job's switches into static flags
 * before connecting and dispatching. Online devices get two memory files appended incrementally,
 * resuming from the largest earlier copy that carries a valid SHA-1 .sig, and each result is
 * re-signed. Other devices have their card file list compared with the local copies, and new or
 * changed entries are fetched whole. Main returns 2 for usage or switch errors, 1 for connection,
 * transfer or thrown errors, and 0 otherwise.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace ReadOnlineCR
{
    /// <summary>
    /// Switch state lives in static fields shared by every job of one run; some are reset at the
    /// start of each job and others keep their value.
    /// </summary>
    class Program
    {

        /// <summary>
        /// These window imports are used only by -nowindow to hide the console; SW_HIDE is the show
        /// command passed for that.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern IntPtr GetConsoleWindow();
        [DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
        const int SW_HIDE = 0;
        const int SW_SHOW = 5;

        /// <summary>
        /// The file is looked up in the current directory at start-up, before any job changes it.
        /// When present, its lines replace the command line completely, and each non-empty line is
        /// one job in the same switch syntax.
        /// </summary>
        private const string nazwaPlikuOpcji = "ocr_params.ini";

        /// <summary>
        /// Once -nowindow sets it, it stays set for the rest of the run, so the window is hidden
        /// only once even when several lines carry the switch.
        /// </summary>
        private static bool chowajOkno = false;
        /// <summary>
        /// Set by -info and never cleared within a run.
        /// </summary>
        public static bool infoWKonsoli = false;
        /// <summary>
        /// When true, znajdzIZamienNajwiekszyPlik picks no largest copy, so every earlier copy is
        /// deleted and the download starts at offset 0.
        /// </summary>
        private static bool pelnyOdczyt = false;
        /// <summary>
        /// Reset to polaczenieBezposrednie and channel 0 at the start of each job; only a valid
        /// -mux switch changes them.
        /// </summary>
        public static int typPolaczenia = polaczenieBezposrednie;
        public static int kanalMultipleksera = 0;
        /// <summary>
        /// Both memory flags start true and are set true again at the start of each job, so -nopm
        /// or -nofm affects only the line it appears on.
        /// </summary>
        private static bool czytajPamiecFiskalna = true;
        private static bool czytajPamiecChroniona = true;
        /// <summary>
        /// The report and restart flags are not reset between jobs. Each of their paths returns
        /// from Main once the device is connected, so no later line runs after one of them.
        /// </summary>
        private static bool wykonajRaportDobowy = false;
        private static bool wymusRaportDobowy = false;
        private static bool wykonajRaportMiesieczny = false;
        private static bool restartDrukarki = false;
        /// <summary>
        /// Holds one entry per job: the lines of the options file, or a single entry holding all
        /// command-line arguments joined by spaces.
        /// </summary>
        private static string[] daneParametrow;

        /// <summary>
        /// Possible values of typPolaczenia: direct, or a route chosen by -mux4:n or -mux8:n.
        /// </summary>
        public const int polaczenieBezposrednie = 0;
        public const int polaczenieMux4 = 1;
        public const int polaczenieMux8 = 2;

        /// <summary>
        /// Every job runs inside one try block. Any exception from parsing, connecting or file
        /// access is logged, returns 1 and ends the whole run, so jobs not yet started are not run.
        /// </summary>
        static int Main(string[] args)
        {
            try
            {
                // Captured before any job changes the current directory; relative -path values are
                // resolved against it.
                comm.katalogPoczatkowy = Directory.GetCurrentDirectory();
                comm.logujNowaSesja();

                comm.loguj("Starting...");
                // The options file takes precedence: when it exists, the command-line arguments
                // are not read at all.
                if (File.Exists(nazwaPlikuOpcji))
                {
                    comm.loguj("Reading options file...");
                    daneParametrow = File.ReadAllLines(nazwaPlikuOpcji);
                }
                else
                {
                    // With neither an options file nor arguments, Main prints the usage text and
                    // returns 2, the same code it uses for malformed switches.
                    if(args.Length==0)
                    {
                        comm.loguj("File ocr.ini is absent, no command line parameters :(");
                        Console.Out.WriteLine("TELNELIX ECR copy reader\n"+
                            "Parametrs:\n" +
                            "-rs=COMPort;BaudRate [-path=Path] [-nopm | -nofm] | [-dr | dr_force | -mr] [-reset]\n"+
                            "-lan=IP;Port [-path=Path]\n"+
                            "e.g.\n"+
                            "ocr.exe -rs=COM2;115200 -path=c:\\backup\n"+
                            "ocr.exe -lan=192.168.1.120;1001 -path=c:\\ ");
                        Console.Out.WriteLine("-dr - print daily report (when sale occured)\n-dr_force - force print daily report\n-mr - print mothly report for the previous month\n-reset - restart printer\n-dr, -dr_force, -reset and -mr overwrite backup parameters");
                        return 2;
                    }
                    comm.loguj("Reading command line parameters...");
                    // The arguments are joined into one line and split again on spaces below, so
                    // an argument that contained spaces, such as a quoted path, ends up as
                    // separate tokens.
                    daneParametrow = new string[]{ String.Join(" ", args)};
                }
                
                // Jobs run one after another and share the static flags and the current directory.
                // A successful job leaves the process inside the backup tree, which is why
                // relative paths are resolved against katalogPoczatkowy.
                foreach(string parametr in daneParametrow)
                {
                    czytajPamiecFiskalna = czytajPamiecChroniona = true;
                    // Blank lines of the options file are skipped without a message.
                    if(!String.IsNullOrEmpty(parametr))
                    {
                        // These locals hold the connection target, the backup path and two markers
                        // that decide, after parsing, whether the line is a real job.
                        bool polaczenieRS232 = true;
                        string nazwaPortu = "";
                        string szybkoscRS = "";
                        string adres = "";
                        string port = "";
                        string sciezka = "";
                        bool podanoTypPolaczenia = false;
                        bool wyswietlInformacje = false;
                        
                        // Tokens are split on single spaces, so two spaces in a row produce an
                        // empty token. That token matches no switch and is logged as unknown.
                        args = parametr.Split(' ');
                        sciezka = "";

                        // Connection state left by the previous job is cleared here, so a line
                        // gets serial mode only from its own -rs and parity only from its own
                        // third -rs field.
                        polaczenieRS232 = false;
                        comm.polaczonyZKasaPrzezWifi = false;
                        comm.typParzystosci = "";
                        typPolaczenia = polaczenieBezposrednie;
                        kanalMultipleksera = 0;

                        // Switches are matched without regard to case and in this order, and the
                        // first matching branch takes the token. A later -rs or -lan on the same
                        // line overrides an earlier one.
                        foreach (string znacznik in args)
                        {
                            comm.loguj(znacznik);
                            if (znacznik.ToLower().Equals("-nopm"))
                            {
                                // Turns off only the protected memory download for this line; the
                                // fiscal memory is still read.
                                czytajPamiecChroniona = false;
                                comm.loguj("Argument -nopm: protected memory won't be downloaded");
                            }
                            else
                            if (znacznik.ToLower().Equals("-nofm"))
                            {
                                // Turns off only the fiscal memory download for this line.
                                czytajPamiecFiskalna = false;
                                comm.loguj("Argument -nofm: fiscal memory won't be downloaded");
                            }
                            else
                            if (znacznik.ToLower().Equals("-info"))
                            {
                                if (!infoWKonsoli)
                                {
                                    infoWKonsoli = true;
                                    comm.loguj("Argument -info: log information will be visible on console");
                                }
                                // Both -info and -nowindow mark the line as informational. A line
                                // with only such switches and no connection switch is skipped
                                // silently below, instead of being reported as missing a
                                // connection type.
                                wyswietlInformacje = true;
                            }
                            else
                            if (znacznik.ToLower().Equals("-nowindow"))
                            {
                                if (!chowajOkno)
                                {
                                    chowajOkno = true;
                                    comm.loguj("Argument -nowindow: program window will be hidden");
                                    // The window is hidden once, at the first -nowindow. Later
                                    // lines don't show it again. Mono has no kernel32/user32
                                    // to hide the console with; the run goes on.
                                    try { ShowWindow(GetConsoleWindow(), SW_HIDE); } catch (Exception) { }
                                }
                                // Same marker as -info, so a line holding only -nowindow hides the
                                // window and then ends quietly.
                                wyswietlInformacje = true;
                            }
                            else
                            if (znacznik.ToLower().StartsWith("-rs="))
                            {
                                podanoTypPolaczenia = true;
                                // The form is -rs=PORT;SPEED with an optional third field. Two or
                                // three semicolon-separated fields are accepted, and any other
                                // count returns 2. The port name is upper-cased and the speed is
                                // passed on as text.
                                string[] parametry = znacznik.Substring(4).Split(';');
                                polaczenieRS232 = true;
                                if (parametry.Length != 2 && parametry.Length != 3)
                                {
                                    comm.loguj("Error in parameter: " + znacznik);
                                    return 2;
                                }
                                nazwaPortu = parametry[0].ToUpper();
                                szybkoscRS = parametry[1];
                                if (parametry.Length == 3)
                                {
                                    // The optional third field goes to comm.typParzystosci, which
                                    // is cleared at the start of each job.
                                    comm.typParzystosci = parametry[2];
                                }
                            }
                            else
                            if (znacznik.ToLower().StartsWith("-lan="))
                            {
                                podanoTypPolaczenia = true;
                                // The form -lan=ADDRESS;PORT needs exactly two fields. The port is
                                // parsed only when connecting, where a non-number throws and ends
                                // the run with 1.
                                string[] parametry = znacznik.Substring(5).Split(';');
                                polaczenieRS232 = false;
                                if (parametry.Length != 2)
                                {
                                    comm.loguj("Error in parameter: " + znacznik);
                                    return 2;
                                }
                                // The address is upper-cased just like a serial port name before
                                // it is passed to openSocket.
                                adres = parametry[0].ToUpper();
                                port = parametry[1];    
                            }
                            else
                            if (znacznik.ToLower().StartsWith("-path="))
                            {
                                // The path is taken verbatim after -path=. Because the line was
                                // split on spaces, it cannot contain one, and a later -path token
                                // replaces an earlier one.
                                sciezka = znacznik.Substring(6);
                            }
                            else
                            if (znacznik.ToLower().StartsWith("-mux"))
                            {
                                // Example: -MUX4:3 is lowered to -mux4:3, loses its dash and
                                // splits into mux4 and 3, giving route polaczenieMux4 and channel
                                // 3. A missing colon, an unknown route name, a non-numeric channel
                                // or a channel outside 1-4 or 1-8 returns 2.
                                string[] typKanal = znacznik.ToLower().Substring(1).Split(':');
                                if(typKanal.Length!=2)
                                {
                                    comm.loguj("Error in parameter: " + znacznik);
                                    return 2;
                                }
                                if (typKanal[0].Equals("mux4"))
                                {
                                    typPolaczenia = polaczenieMux4;
                                }
                                else
                                if (typKanal[0].Equals("mux8"))
                                {
                                    typPolaczenia = polaczenieMux8;
                                }
                                else
                                {
                                    comm.loguj("Error in parameter: " + znacznik +"/"+typKanal[0]);
                                    return 2;
                                }
                                // The channel range depends on the route chosen just above, so the
                                // route must be decided before the number is checked.
                                int channel = 0;
                                if(!Int32.TryParse(typKanal[1], out channel))
                                {
                                    comm.loguj("Error in parameter: " + znacznik + "/" + typKanal[1]);
                                    return 2;
                                }
                                if(typPolaczenia==polaczenieMux4)
                                {
                                    if(channel<1 || channel>4)
                                    {
                                        comm.loguj("Error in parameter: " + znacznik + "/" + typKanal[1]);
                                        return 2;
                                    }
                                }
                                if(typPolaczenia==polaczenieMux8)
                                {
                                    if(channel<1 || channel>8)
                                    {
                                        comm.loguj("Error in parameter: " + znacznik + "/" + typKanal[1]);
                                        return 2;
                                    }
                                }
                                kanalMultipleksera = channel;
                            }
                            else
                            if (znacznik.ToLower().StartsWith("-dr"))
                            {
                                // This is a prefix match, so -dr_force also lands here and
                                // additionally sets the force flag; plain -dr leaves force false.
                                wykonajRaportDobowy = true;
                                wymusRaportDobowy = znacznik.ToLower().StartsWith("-dr_force");
                            }
                            else
                            if (znacznik.ToLower().Equals("-mr"))
                            {
                                // Only the exact token -mr matches here, unlike the prefix match
                                // used for -dr.
                                wykonajRaportMiesieczny = true;
                            }
                            else
                            if (znacznik.ToLower().Equals("-reset"))
                            {                            
                                restartDrukarki = true;
                            }
                            else
                            {
                                // An unrecognised token is only logged, and the job still runs.
                                comm.loguj("Unknown parameter: "+znacznik);
                            }

                        }
                        {
                            // Decides whether the line is a job. A line with a connection switch
                            // goes on to the checks below. A line without one is reported only
                            // when it carried neither -info nor -nowindow, and is skipped silently
                            // otherwise.
                            if (!wyswietlInformacje || podanoTypPolaczenia)
                            {
                                if (!podanoTypPolaczenia)
                                {
                                    comm.loguj("No connection type specified! (arguments: " + parametr + ")");
                                }
                                else if (!czytajPamiecChroniona && !czytajPamiecFiskalna)
                                {
                                    // The job is skipped with a log line and the run moves to the
                                    // next line. Because this check comes before connecting, it
                                    // also blocks -dr, -mr and -reset on that line.
                                    comm.loguj("Parameters \"-nofm\" and \"-nopm\" cannot be specified at the same time");
                                }
                                else
                                {
                                    if (polaczenieRS232)
                                    {
                                        // Only the part after the first slash is kept, and only
                                        // when the slash is not the first character: ABC/COM2
                                        // becomes COM2, while a name starting with a slash is kept
                                        // as is.
                                        if (nazwaPortu.IndexOf('/') > 0)
                                        {
                                            nazwaPortu = nazwaPortu.Substring(nazwaPortu.IndexOf('/') + 1);
                                        }
                                        comm.polaczZkasa(nazwaPortu, szybkoscRS);
                                    }
                                    else
                                    {
                                        comm.openSocket(adres, Int32.Parse(port));
                                        comm.polaczPrzezWifi();
                                    }
                                    // An empty device type after either connection path signals
                                    // failure. bladPolaczenia holds the reason, and the run ends
                                    // with 1 without trying later lines.
                                    if (comm.typPodlaczonejKasy == "")
                                    {
                                        comm.loguj("Connecting error: " + comm.bladPolaczenia);
                                        comm.loguj("$Finished with error");
                                        return 1;
                                    }
                                    else
                                    {
                                        comm.loguj("Connected to: " + comm.typPodlaczonejKasy + " (" + comm.numerUnikatowyUrzadzenia + ")");
                                    }

                                    // Restart, daily report and monthly report are checked in that
                                    // order. Each ends the whole run with 0 or 1, so at most one
                                    // of them runs and no backup follows, on this line or any
                                    // later one.
                                    if (restartDrukarki)
                                    {
                                        comm.loguj("Restarting printer...");
                                        if (comm.resetDrukarki())
                                        {
                                            comm.loguj("Printer will restart.");
                                        }
                                        else
                                        {
                                            comm.loguj("Error restarting printer: " + comm.bladPolaczenia);
                                            return 1;
                                        }
                                        return 0;
                                    }

                                    if (wykonajRaportDobowy)
                                    {
                                        if (wymusRaportDobowy)
                                        {
                                            comm.loguj("Force printing daily report...");
                                        }
                                        else
                                        {
                                            comm.loguj("Printing daily report...");
                                        }
                                        // The force flag from -dr_force is passed through. A false
                                        // result ends the run with 1 and logs the reason from
                                        // bladPolaczenia.
                                        if (comm.wykonajRaportDobowy(wymusRaportDobowy))
                                        {
                                            comm.loguj("Daily report has been printed.");
                                        }
                                        else
                                        {
                                            comm.loguj("Error printing report: " + comm.bladPolaczenia);
                                            return 1;
                                        }
                                        return 0;
                                    }

                                    if (wykonajRaportMiesieczny)
                                    {
                                        comm.loguj("Printing monthly report...");
                                        // The monthly report call takes no arguments; the log text
                                        // treats it as covering the previous month.
                                        if (comm.wykonajRaportMiesieczny())
                                        {
                                            comm.loguj("Monthly report for the previous month has been printed.");
                                        }
                                        else
                                        {
                                            comm.loguj("Error printing report: " + comm.bladPolaczenia);
                                            return 1;
                                        }
                                        return 0;
                                    }

                                    comm.loguj("Start of the backup at " + DateTime.Now.ToString());

                                    // Without -path, the backup goes into the executable's folder
                                    // rather than the current directory.
                                    if (String.IsNullOrEmpty(sciezka))
                                    {
                                        sciezka = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
                                    }
                                    // A relative path resolves against the starting directory,
                                    // also for the later lines of the options file.
                                    sciezka = Path.GetFullPath(Path.Combine(comm.katalogPoczatkowy, sciezka));
                                    if (!Directory.Exists(sciezka))
                                    {
                                        Directory.CreateDirectory(sciezka);
                                    }
                                    // From here on, relative paths, including the device folders
                                    // below, are resolved inside the backup folder.
                                    Directory.SetCurrentDirectory(sciezka);

                                    // bajtyPobrane counts the bytes actually received in either
                                    // branch and is the total logged when the job finishes.
                                    long wszystkieBajty = 0;
                                    long bajtyPobrane = 0;
                                    // Online devices expose two memory files that are read by
                                    // offset. Other devices are handled through a card file list
                                    // in the else branch.
                                    if (comm.toJestUrzadzenieOnline())
                                    {
                                        // Both queries return hex strings through ref. dlugoscChr
                                        // starts at 1, and the protected memory query overwrites
                                        // it with the number used in the PCHR folder name.
                                        string z1 = "", z2 = "", dlugoscPliku = "", dlugoscChr = "1";
                                        Int64 rozmiarFM = 0, rozmiarPCHR = 0, nrPCHR = 0;
                                        // Query 2 describes the protected memory and supplies both
                                        // its size and the folder number; a length of 1A0 parses
                                        // to 416 bytes. If either query fails, the run ends with
                                        // 1.
                                        if (!comm.odczytInformacjiZPamieciOnline(2, ref z1, ref z2, ref dlugoscPliku, ref dlugoscChr))
                                        {
                                            comm.loguj("Connection error:\n" + comm.bladPolaczenia);
                                            comm.loguj("$Finished with error");
                                            return 1;
                                        }
                                        Convert.ToInt64(z1, 16);
                                        Convert.ToInt64(z2, 16);
                                        rozmiarPCHR = Convert.ToInt64(dlugoscPliku, 16);
                                        nrPCHR = Convert.ToInt64(dlugoscChr, 16);   

                                        // Query 1 describes the fiscal memory, and only its length
                                        // is kept, as rozmiarFM.
                                        if (!comm.odczytInformacjiZPamieciOnline(1, ref z1, ref z2, ref dlugoscPliku, ref dlugoscChr))
                                        {
                                            comm.loguj("Connection error:\r\n" + comm.bladPolaczenia);
                                            comm.loguj("$Finished with error");
                                            return 1;
                                        }
                                        Convert.ToInt64(z1, 16);
                                        Convert.ToInt64(z2, 16);
                                        rozmiarFM = Convert.ToInt64(dlugoscPliku, 16);
                                        
                                        // dtData is shared by both memory files, so they carry the
                                        // same time stamp in their names. dtData2 times each
                                        // download and is reset before the protected one.
                                        DateTime dtData = DateTime.Now;
                                        DateTime dtData2 = DateTime.Now;

                                        Directory.SetCurrentDirectory(sciezka);
                                        // The layout is <backup>/<unique number>/PF for the fiscal
                                        // memory and <backup>/<unique number>/PCHR<n> for the
                                        // protected memory. A new protected memory number
                                        // therefore starts a fresh folder and a fresh download
                                        // from offset 0.
                                        if (!Directory.Exists(comm.numerUnikatowyUrzadzenia))
                                        {
                                            comm.loguj("Creating folder: " + comm.numerUnikatowyUrzadzenia);
                                            Directory.CreateDirectory(comm.numerUnikatowyUrzadzenia);
                                        }

                                        if (czytajPamiecFiskalna)
                                        {
                                            // The current directory is reset to the backup folder
                                            // before each memory block, because the previous block
                                            // left it inside its own subfolder.
                                            Directory.SetCurrentDirectory(sciezka);
                                            Directory.SetCurrentDirectory(comm.numerUnikatowyUrzadzenia);
                                            if (!Directory.Exists("PF"))
                                            {
                                                comm.loguj("Creating folder PF");
                                                Directory.CreateDirectory("PF");
                                            }
                                            Directory.SetCurrentDirectory("PF");

                                            string fnprefix = "FM_" + comm.numerUnikatowyUrzadzenia + "_";
                                            // Each field is padded to at least two digits, so a
                                            // time of 9 h 5 min 7 s ends the name in _090507.bin,
                                            // while the year keeps all its digits.
                                            string fndate = String.Format("{0:00}{1:00}{2:00}_{3:00}{4:00}{5:00}.bin", dtData.Year, dtData.Month, dtData.Day, dtData.Hour, dtData.Minute, dtData.Second);
                                            string fn = fnprefix + fndate;
                                            // Keeps the largest earlier FM file whose signature
                                            // still matches, renames it and its .sig to fn, and
                                            // returns its length as the resume offset. Example: a
                                            // device size of 5000 and a verified 4096-byte copy
                                            // leave 904 bytes to fetch.
                                            Int64 offset = znajdzIZamienNajwiekszyPlik(fnprefix, fn);
                                            Int64 razem = rozmiarFM - offset;
                                            wszystkieBajty += razem;
                                            comm.loguj("Downloading file " + fn + " (filesize: " + rozmiarFM.ToString()+"; bytes to download: "+razem.ToString()+")");
                                            // A zero or negative remainder means the local copy
                                            // already holds at least the device's length. Nothing
                                            // is fetched, and the renamed copy stays as it is.
                                            if (razem>0)
                                            {
                                                // Data goes to a temporary file first and is
                                                // appended to fn only after the loop, so fn grows in
                                                // a single step.
                                                string fpath = System.IO.Path.GetTempFileName();
                                                Stream sw = new FileStream(fpath, FileMode.Append);

                                                Int64 curOffset = offset;
                                                Int64 totalRead = 0;
                                                bool koniec = false;
                                                bool blad = false;
                                                while (!koniec)
                                                {
                                                    // The read call takes the array by reference, and
                                                    // the array's returned length drives the loop: zero
                                                    // ends it, and false marks an error. Each chunk
                                                    // advances the offset by its own length.
                                                    byte[] dane = new byte[1];
                                                    if (!comm.odczytDanychZPlikuOnline(1, curOffset, ref dane))
                                                    {
                                                        koniec = true;
                                                        blad = true;
                                                    }
                                                    else
                                                    {
                                                        if (dane.Length == 0)
                                                        {
                                                            koniec = true;
                                                        }
                                                        else
                                                        {
                                                            sw.Write(dane, 0, dane.Length);
                                                            totalRead += dane.Length;
                                                            curOffset += dane.Length;
                                                            bajtyPobrane += dane.Length;
                                                        }
                                                    }
                                                }
                                                // Even after an error, the bytes already received
                                                // are appended and signed before returning 1, so the
                                                // next run resumes from the longer copy.
                                                sw.Close();
                                                dopiszPlikDoPamieci(fn, fpath);
                                                podpiszPlik(fn);
                                                if (blad)
                                                {
                                                    comm.loguj("Error: " + comm.wyjscieRaportu);
                                                    comm.loguj("$Finished with error");
                                                    return 1;
                                                }
                                                else
                                                {
                                                    // TimeSpan text is hh:mm:ss with a fraction when the
                                                    // value isn't whole, so 00:01:05.1234567 logs as 00h
                                                    // 01m 05.1234567s. A span of a day or more puts the
                                                    // days in front of the hours part.
                                                    TimeSpan dtCzas = DateTime.Now - dtData2;
                                                    string[] t = dtCzas.ToString().Split(':');
                                                    comm.loguj(String.Format("File downloaded: {0} (Downloading time: {1}h {2}m {3}s)", fn, t[0], t[1], t[2]));
                                                }
                                            }
                                            else
                                            {
                                                // The existing copy has already been renamed to fn
                                                // with its .sig, so the folder still holds exactly
                                                // one signed file.
                                                comm.loguj("The fiscal memory file is up-to-date, nothing to append.");
                                            }
                                        }
                                    
                                        if (czytajPamiecChroniona)
                                        {
                                            Directory.SetCurrentDirectory(sciezka);
                                            Directory.SetCurrentDirectory(comm.numerUnikatowyUrzadzenia);
                                            
                                            
                                            // The number from the protected memory query names the
                                            // folder; for example, 3 gives PCHR3.
                                            string v="PCHR"+nrPCHR.ToString();
                                            if (!Directory.Exists(v))
                                            {
                                                comm.loguj("Creating folder "+v);
                                                Directory.CreateDirectory(v);
                                            }
                                            Directory.SetCurrentDirectory(v);

                                            string fnprefix = "PM_" + comm.numerUnikatowyUrzadzenia + "_";
                                            string fndate = String.Format("{0:00}{1:00}{2:00}_{3:00}{4:00}{5:00}.bin", dtData.Year, dtData.Month, dtData.Day, dtData.Hour, dtData.Minute, dtData.Second);
                                            string fn = fnprefix + fndate;
                                            
                                            // Resumes the same way as the fiscal file, but looks
                                            // only inside the current PCHR folder with the PM
                                            // prefix.
                                            Int64 offset = znajdzIZamienNajwiekszyPlik(fnprefix, fn);
                                            Int64 razem = rozmiarPCHR - offset;
                                            wszystkieBajty += razem;
                                            dtData2 = DateTime.Now;
                                            comm.loguj("Downloading " + fn + "(filesize: " + rozmiarPCHR.ToString() + "; bytes to download: " + razem.ToString() + ")");
                                            if (razem>0)
                                            {
                                                string fpath = System.IO.Path.GetTempFileName();
                                                Stream sw = new FileStream(fpath, FileMode.Append);

                                                Int64 curOffset = offset;
                                                bool blad = false;
                                                Int64 totalRead = 0;
                                                bool koniec = false;
                                                while (!koniec)
                                                {
                                                    byte[] dane = new byte[1];
                                                    // Same loop as for the fiscal memory, but it reads
                                                    // file 2 instead of file 1.
                                                    if (!comm.odczytDanychZPlikuOnline(2, curOffset, ref dane))
                                                    {
                                                        koniec = true;
                                                        blad = true;
                                                    }
                                                    else
                                                    {
                                                        if (dane.Length == 0)
                                                        {
                                                            koniec = true;
                                                        }
                                                        else
                                                        {
                                                            sw.Write(dane, 0, dane.Length);
                                                            curOffset += dane.Length;
                                                            totalRead += dane.Length;
                                                            bajtyPobrane += dane.Length;
                                                        }
                                                    }
                                                }
                                                // As above, partial data is appended and signed
                                                // before an error return.
                                                sw.Close();
                                                dopiszPlikDoPamieci(fn, fpath);
                                                podpiszPlik(fn);
                                                if (blad)
                                                {
                                                    comm.loguj("Error:" + comm.wyjscieRaportu);
                                                    comm.loguj("$Finished with error");
                                                    return 1;
                                                }
                                                else
                                                {
                                                    TimeSpan dtCzas = DateTime.Now - dtData2;
                                                    string[] t = dtCzas.ToString().Split(':');
                                                    comm.loguj(String.Format("File downloaded: {0} (Downloading time:  {1}h {2}m {3}s)", fn, t[0], t[1], t[2]));
                                                }
                                            }
                                            else
                                            {
                                                comm.loguj("The protected memory file is up-to-date, nothing to append.");
                                            }
                                        }
                                    }
                                    else//jeżeli nie jest to e-kasa online
                                    {
                                        // For devices that are not online, the card's whole file
                                        // list is fetched and compared with the local tree, and
                                        // only new or changed entries are downloaded in full. A
                                        // failed file is logged and skipped without failing the
                                        // run.
                                        int liczbaPobranychPlikow = 0; 
                                        comm.loguj("Downloading file list...");
                                        List<comm.plikDanych> listaPlikow = null;
                                        comm.iloscPlikow = 0;
                                        comm.opEnd = false;
                                        comm.wyjscieRaportu = "";
                                        listaPlikow = comm.listujK10();

                                        comm.loguj("File list count: " + listaPlikow.Count.ToString());
                                        if (listaPlikow != null && listaPlikow.Count > 0)
                                        {
                                            // An empty unique number or card label counts as an
                                            // empty card: nothing is downloaded, but the job still
                                            // ends as successful.
                                            if (comm.numerU == "" || comm.etykietaKarty == "")
                                            {
                                                comm.loguj("The SD card is empty");
                                            }
                                            else
                                            {

                                                comm.loguj("Card label: " + comm.etykietaKarty + "; Unique number: " + comm.numerU);
                                                // The local layout is <backup>/<unique number>/<card
                                                // label>/..., and the current directory stays at the
                                                // label folder for the comparison and download
                                                // below.
                                                if (!Directory.Exists(comm.numerU))
                                                {
                                                    comm.loguj("Creating dir " + comm.numerU);
                                                    Directory.CreateDirectory(comm.numerU);
                                                }
                                                Directory.SetCurrentDirectory(comm.numerU);
                                                if (!Directory.Exists(comm.etykietaKarty))
                                                {
                                                    comm.loguj("Creating dir " + comm.etykietaKarty);
                                                    Directory.CreateDirectory(comm.etykietaKarty);
                                                }
                                                Directory.SetCurrentDirectory(comm.etykietaKarty);

                                                List<comm.plikDanych> doPobrania = new List<comm.plikDanych>();
        
                                                Int64 licznikPlikow=0;
                                                {
                                                    // Sums only the sizes of files chosen for download;
                                                    // directories add nothing.
                                                    Int64 inLicznikPlikow = 0;
                                                    foreach (comm.plikDanych p in listaPlikow)
                                                    {
                                                        // In this filter any typ other than 0 is treated as
                                                        // a directory, while the download loop acts only on
                                                        // 1 (directory) and 0 (file).
                                                        if (p.typ == 0)
                                                        {
                                                            // The local path keeps the part of the card name
                                                            // after its first backslash, so a\b\c.bin maps to
                                                            // <label folder>\b\c.bin.
                                                            string nazwaPliku = Directory.GetCurrentDirectory() + "\\" + p.nazwa.Substring(p.nazwa.IndexOf('\\') + 1);
                                                            // Names that resolve outside the label folder, such
                                                            // as ones with .. segments, are skipped rather than
                                                            // written.
                                                            if (!lezyWKatalogu(Directory.GetCurrentDirectory(), nazwaPliku))
                                                            {
                                                                comm.loguj("Skipping file outside the backup folder: " + p.nazwa);
                                                                continue;
                                                            }
                                                            if (File.Exists(nazwaPliku))
                                                            {
                                                                DateTime dt = File.GetLastWriteTime(nazwaPliku);
                                                                // The local time is formatted like the card's
                                                                // yyyyMMddHHmmss text, which is the layout the
                                                                // parses below read, so the two can be compared as
                                                                // strings.
                                                                string data = String.Format("{0:0000}{1:00}{2:00}{3:00}{4:00}{5:00}", dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second);
                                                                bool czyData = (p.data == data);
                                                                // A difference of exactly one in the hour digits is
                                                                // accepted when the date, minutes and seconds agree,
                                                                // for example 10 against 11. The local file's times
                                                                // are then rewritten to the card's time so the next
                                                                // comparison matches exactly. A shift across
                                                                // midnight changes the date digits and is not
                                                                // accepted.
                                                                if (!czyData && p.data.Substring(0, 8) == data.Substring(0, 8) && p.data.Substring(10) == data.Substring(10) && (Math.Abs((int.Parse(p.data.Substring(8, 2)) - int.Parse(data.Substring(8, 2)))) == 1))
                                                                {
                                                                    czyData = true;

                                                                    System.DateTime czasPliku = new DateTime(int.Parse(p.data.Substring(0, 4)), int.Parse(p.data.Substring(4, 2)), int.Parse(p.data.Substring(6, 2)), int.Parse(p.data.Substring(8, 2)), int.Parse(p.data.Substring(10, 2)), int.Parse(p.data.Substring(12, 2)));
                                                                    // Setting the attributes to Archive alone clears a
                                                                    // read-only flag, so the time setters that follow
                                                                    // can write.
                                                                    File.SetAttributes(nazwaPliku, FileAttributes.Archive);
                                                                    File.SetLastAccessTime(nazwaPliku, czasPliku);
                                                                    File.SetLastWriteTime(nazwaPliku, czasPliku);
                                                                }
                                                                // A file is fetched when its time differs beyond
                                                                // that tolerance or its local length differs from
                                                                // the listed size.
                                                                if (!czyData || ((new FileInfo(nazwaPliku).Length != p.rozmiar)))
                                                                {
                                                                    doPobrania.Add(p);
                                                                    inLicznikPlikow += p.rozmiar;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // A file with no local copy is queued whenever it
                                                                // passed the folder check above.
                                                                doPobrania.Add(p);
                                                                inLicznikPlikow += p.rozmiar;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // A directory entry is queued only when its local
                                                            // counterpart, the card name without its first two
                                                            // characters, doesn't exist yet.
                                                            if (!Directory.Exists(Directory.GetCurrentDirectory() + "\\" + p.nazwa.Substring(2)))
                                                            {
                                                                doPobrania.Add(p);
                                                            }
                                                        }
                                                    }
                                                    licznikPlikow = inLicznikPlikow;
                                                }
                                                // The total counts listed file sizes only and is
                                                // logged before any transfer starts.
                                                comm.loguj("Number of files to download: " + doPobrania.Count + "; total size=" + licznikPlikow.ToString() + " bytes");

                                                comm.inicjowanieK10();
                                                comm.loguj("Download started at " + DateTime.Now.ToString());
                                                
                                                // Entries are processed in list order, so a
                                                // directory appears locally before any file inside
                                                // it only if the card listed it first.
                                                foreach(comm.plikDanych p in doPobrania)
                                                {
                                                    // A directory entry creates the local folder and
                                                    // copies the card time onto it; errors while setting
                                                    // the times are ignored, and the next entry follows.
                                                    if (p.typ == 1)//katalog
                                                    {
                                                        string sciezkaKatalogu;
                                                        // A leading ':' is dropped before the name is
                                                        // appended to the current directory; other names are
                                                        // appended as they are, with no separator added.
                                                        if (!p.nazwa.StartsWith(":"))
                                                        {
                                                            sciezkaKatalogu = Directory.GetCurrentDirectory() + p.nazwa;
                                                        }
                                                        else
                                                        {
                                                            sciezkaKatalogu = Directory.GetCurrentDirectory() + p.nazwa.Substring(1);
                                                        }
                                                        if (!lezyWKatalogu(Directory.GetCurrentDirectory(), sciezkaKatalogu))
                                                        {
                                                            comm.loguj("Skipping dir outside the backup folder: " + p.nazwa);
                                                            continue;
                                                        }
                                                        if (!Directory.Exists(sciezkaKatalogu))
                                                        {
                                                            Directory.CreateDirectory(sciezkaKatalogu);
                                                            comm.loguj("Creating dir " + sciezkaKatalogu);
                                                        }
                                                        System.DateTime czasPliku = new DateTime(int.Parse(p.data.Substring(0, 4)), int.Parse(p.data.Substring(4, 2)), int.Parse(p.data.Substring(6, 2)), int.Parse(p.data.Substring(8, 2)), int.Parse(p.data.Substring(10, 2)), int.Parse(p.data.Substring(12, 2)));

                                                        try
                                                        {
                                                            Directory.SetLastAccessTime(sciezkaKatalogu, czasPliku);
                                                            Directory.SetLastWriteTime(sciezkaKatalogu, czasPliku);
                                                        }
                                                        catch
                                                        {
                                                        }
                                                        continue;
                                                    }
                                                    else
                                                    if (p.typ == 0)//plik
                                                    {
                                                        // This is the name used in log messages only: the
                                                        // part after the last backslash, or after the last
                                                        // slash when that part still contains a colon.
                                                        string nazwaPliku = p.nazwa.Substring(p.nazwa.LastIndexOf('\\') + 1);
                                                        if (nazwaPliku.IndexOf(':') >= 0)
                                                        {
                                                            nazwaPliku = p.nazwa.Substring(p.nazwa.LastIndexOf('/') + 1);
                                                        }
                                                        comm.odczytano1Plik = 0L;
                                                        // Builds the target path: names starting with ':'
                                                        // lose two characters, names starting with a
                                                        // backslash lose one, and others are appended whole
                                                        // after a backslash; :\A.BIN becomes
                                                        // <current>\A.BIN.
                                                        string nazwaPlikuTemp = Directory.GetCurrentDirectory() + "\\";
                                                        if(p.nazwa.StartsWith(":"))
                                                        {
                                                            nazwaPlikuTemp += p.nazwa.Substring(2);
                                                        }
                                                        else if(p.nazwa.StartsWith("\\"))
                                                        {
                                                            nazwaPlikuTemp += p.nazwa.Substring(1);
                                                        }
                                                        else
                                                        {
                                                            nazwaPlikuTemp += p.nazwa;
                                                        }
                                                        if (!lezyWKatalogu(Directory.GetCurrentDirectory(), nazwaPlikuTemp))
                                                        {
                                                            comm.loguj("Skipping file outside the backup folder: " + p.nazwa);
                                                            continue;
                                                        }
                                                        // The size format groups digits with spaces, so
                                                        // 1234567 prints as 1 234 567. The leading spaces
                                                        // left for small values are trimmed off.
                                                        comm.loguj("Downloading file " + nazwaPliku + " (" + String.Format("{0:# ### ### ##0} bytes)", p.rozmiar).Trim());
                                                        // The buffer is sized from the listed size and
                                                        // handed to pobierzPlikK10 by reference.
                                                        byte[] zawartoscPliku = new byte[p.rozmiar];
                                                        comm.opEnd = false;
                                                        TimeSpan dtCzas = new TimeSpan();
                                                        DateTime dtTime = DateTime.Now;
                                                        bool bRet = comm.pobierzPlikK10(p.nazwa, ref zawartoscPliku);
                                                        dtCzas = DateTime.Now - dtTime;
                                                        // On success, the existing local file is removed
                                                        // first and the new bytes are written. Its times are
                                                        // then set to the card's time, which the next run's
                                                        // comparison reads.
                                                        if(bRet==true)
                                                        {
                                                            comm.skasujPlik(nazwaPlikuTemp, false);
                                                            File.WriteAllBytes(nazwaPlikuTemp, zawartoscPliku);
                                                            System.DateTime czasPliku = new DateTime(int.Parse(p.data.Substring(0,4)), int.Parse(p.data.Substring(4,2)), int.Parse(p.data.Substring(6,2)), int.Parse(p.data.Substring(8,2)), int.Parse(p.data.Substring(10,2)), int.Parse(p.data.Substring(12, 2)));
                                                            File.SetLastAccessTime(nazwaPlikuTemp, czasPliku);
                                                            File.SetLastWriteTime(nazwaPlikuTemp, czasPliku);
                                                            string[] t = dtCzas.ToString().Split(':');
                                                            comm.loguj(String.Format("File download finished: {0} (time: {1}h {2}m {3}s)", nazwaPliku, t[0], t[1], t[2]));
                                                            liczbaPobranychPlikow++;
                                                            // The listed size, not a measured count, is added to
                                                            // the byte total.
                                                            bajtyPobrane += p.rozmiar;
                                                        }
                                                        else
                                                        {
                                                            // A failed file is only logged, and the loop
                                                            // continues. Its local state is left as it was, so
                                                            // the next run's comparison queues it again.
                                                            comm.loguj("Error: " + comm.wyjscieRaportu);
                                                        }
                                                        
                                                    }

                                                }
                                                

                                            }
                                            // Counts only files written successfully; directory
                                            // entries and failed files are not included.
                                            comm.loguj("Total files downloaded: " + liczbaPobranychPlikow.ToString());
                                        }
                                        else
                                        {
                                            comm.loguj("Nothing to download");
                                        }

                                    }
                                    // The job ends here and the port is closed, and the next line
                                    // of the options file follows with the current directory still
                                    // inside the backup tree.
                                    comm.loguj("Download finished at " + DateTime.Now.ToString() + "\r\nTotal bytes downloaded: " + bajtyPobrane.ToString()+"\r\n\r\n");
                                    comm.loguj("$Finished successfully");
                                    comm.zamknijPort();
                                }
                            }
                        }


                        
                    }
                }
                }
                catch (Exception e)
                {
                    // Catches anything thrown by any job and logs the full exception text. The
                    // remaining lines of the options file are not run.
                    comm.loguj(e.ToString());
                    comm.loguj("$Finished with error");
                    return 1;
                }
            return 0;
        }

        /// <summary>
        /// Tests whether sciezka resolves inside katalogBazowy. Both are made absolute, and the
        /// base gets exactly one trailing separator so a sibling with a longer name fails: base
        /// C:\bk accepts C:\bk\a.bin, but not C:\bk2\a.bin or C:\bk\..\x, which resolves to C:\x.
        /// The comparison ignores case. The base itself, without a trailing separator, is not
        /// accepted, and a path GetFullPath rejects returns false.
        /// </summary>
        private static bool lezyWKatalogu(string katalogBazowy, string sciezka)
        {
            try
            {
                string baza = Path.GetFullPath(katalogBazowy).TrimEnd('\\', Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar; // Path.DirectorySeparatorChar: under Mono GetFullPath gives '/'
                string pelna = Path.GetFullPath(sciezka);
                return pelna.StartsWith(baza, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Appends the temporary file's bytes to nazwaPlikuPamieci in 8192-byte blocks, creating
        /// the target if it doesn't exist. Both streams are closed when the using blocks end,
        /// before the temporary file is deleted.
        /// </summary>
        private static void dopiszPlikDoPamieci(string nazwaPlikuPamieci, string nazwaPlikuTymczasowego)
        {
            using (FileStream pamiec = new FileStream(nazwaPlikuPamieci, FileMode.Append))
            {
                using (FileStream tymczasowy = new FileStream(nazwaPlikuTymczasowego,FileMode.Open))
                {
                    byte[] buffer = new byte[8192];
                    int nodczytanych;
                    while ((nodczytanych = tymczasowy.Read(buffer,0,buffer.Length))>0)
                    {
                        pamiec.Write(buffer, 0, nodczytanych);
                    }
                }
            }

            // The temporary file is removed only after both streams are closed; otherwise the
            // delete could fail on an open handle and be logged.
            skasujPlik(nazwaPlikuTymczasowego, false);


        }

        /// <summary>
        /// Removes nTmp, or, when backup is true, renames it to nTmp.bak after deleting any older
        /// .bak. A missing file counts as success. Any exception is logged and returns false
        /// instead of being thrown.
        /// </summary>
        public static bool skasujPlik(string nTmp, bool backup)
        {
            try
            {
                if (File.Exists(nTmp))
                {
                    // Setting the attributes to Archive alone clears a read-only flag before the
                    // Delete or Move.
                    File.SetAttributes(nTmp, FileAttributes.Archive);
                    if(backup)
                    {
                        skasujPlik(nTmp+".bak", false);
                        File.Move(nTmp, nTmp + ".bak");
                    }
                    else
                    {
                        File.Delete(nTmp);
                    }
                }
                return(true);
            }
            catch (Exception x)
            {
                comm.loguj(x.ToString());
                return(false);
            }
        }

        /// <summary>
        /// Hashes the whole file with SHA-1 and returns 40 upper-case hex digits with no
        /// separators, since BitConverter gives AB-CD style text and the dashes are removed. The
        /// .sig check compares this text exactly.
        /// </summary>
        private static string obliczPodpisPliku(string nazwa)
        {
            FileStream fs = System.IO.File.OpenRead(nazwa);
            var hashValue = SHA1.Create().ComputeHash(fs);
            string snazwa = BitConverter.ToString(hashValue).Replace("-", "");
            fs.Close();
            return snazwa;
        }

        /// <summary>
        /// Writes the hash of nazwa to nazwa.sig, replacing any old one.
        /// znajdzIZamienNajwiekszyPlik later keeps a copy only when this text still matches a fresh
        /// hash.
        /// </summary>
        private static void podpiszPlik(string nazwa)
        {
            string nazwaPlikuPodpisu = nazwa + ".sig";
            skasujPlik(nazwaPlikuPodpisu, false);

            File.WriteAllText(nazwaPlikuPodpisu, obliczPodpisPliku(nazwa));
            
        }

        /// <summary>
        /// Picks the resume copy among the files matching prefix*.bin in the current directory. The
        /// largest non-empty file wins, the first one on ties. If its .sig is missing or no longer
        /// matches, it is deleted, so the return is 0 and the download starts over. Every other
        /// matching file and its .sig are deleted. The survivor and its .sig are renamed to the new
        /// name, and its length is returned. With no files, or only empty ones, nothing is kept and
        /// 0 is returned.
        /// </summary>
        private static Int64 znajdzIZamienNajwiekszyPlik(string poczatekNazwyPliku, string nazwaZapisywanegoPliku)
        {
            string[] pliki = Directory.GetFiles(Directory.GetCurrentDirectory(), poczatekNazwyPliku + "*.bin");
            string najDluzszaNazwa="";
            Int64 nDlugosc = 0;
            if (!pelnyOdczyt)
            {
                foreach (string s in pliki)
                {
                    FileInfo fi = new FileInfo(s);
                    // A strict greater-than comparison, so a zero-length file is never chosen and
                    // the first of several equal sizes stays.
                    if (fi.Length > nDlugosc)
                    {
                        nDlugosc = fi.Length;
                        najDluzszaNazwa = s;
                    }
                }
                // A copy without a signature file is not trusted and is removed just like one
                // whose hash changed.
                if (File.Exists(najDluzszaNazwa + ".sig"))
                {
                    if (!File.ReadAllText(najDluzszaNazwa + ".sig").Equals(obliczPodpisPliku(najDluzszaNazwa)))
                    {
                        skasujPlik(najDluzszaNazwa, false);
                    }
                }
                else
                {
                    skasujPlik(najDluzszaNazwa, false);
                }
            }

            // This pass also removes the .sig of every other copy, leaving at most one data file
            // and its signature in the folder.
            foreach (string s in pliki)
            {
                if (!s.Equals(najDluzszaNazwa))
                {
                    skasujPlik(s, false);
                    skasujPlik(s+".sig", false);
                }
                
            }

            // The check fails when nothing was chosen or the chosen copy was just deleted, and
            // both cases give offset 0.
            if (File.Exists(najDluzszaNazwa))
            {
                // Moving the .sig together with the data keeps the pair under the new name for the
                // append and re-signing that follow.
                File.Move(najDluzszaNazwa, nazwaZapisywanegoPliku);
                File.Move(najDluzszaNazwa + ".sig", nazwaZapisywanegoPliku+".sig");
                return nDlugosc;
            }

            return 0;
        }



        
        
        
    }
}
