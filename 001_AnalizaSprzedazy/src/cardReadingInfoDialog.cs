/*
 * Downloads a fiscal device's data into a local backup folder while showing progress, a time-left
 * estimate and a coloured log. The whole job runs in the Shown handler on the UI thread, which
 * stays responsive by calling Application.DoEvents in polling loops. The comm call that lists or
 * reads data runs on a short-lived thread, and the UI loop waits for comm.opEnd or the zakoncz
 * flag. There are two paths. For file-based devices it lists files, compares them with the local
 * copy, applies the optional filter and downloads each file. For online devices it reads two
 * memory areas incrementally and appends the new bytes to the largest earlier .bin file. That
 * file's SHA-1 .sig must still match. The button sets przerwano and zakoncz to stop the loops. The
 * finally block closes the port and turns the button into a Close button.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Security.Cryptography;
using System.IO;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;

namespace AnalizaSprzedazy
{
    public partial class cardReadingInfoDialog : Form
    {
        /// <summary>
        /// Pixel-sized font used for every percentage or status text drawn over the two progress
        /// bars, both here and in the Paint handler.
        /// </summary>
        Font czcionka = new Font("Times New Roman", 18, FontStyle.Bold, GraphicsUnit.Pixel);
        /// <summary>
        /// Graphics of the overall bar, created once in Shown and reused; it stays null until then,
        /// which is why Paint checks it before drawing.
        /// </summary>
        private Graphics gr;
        /// <summary>
        /// Graphics of the per-file bar, created together with gr.
        /// </summary>
        private Graphics grPlik;

        /// <summary>
        /// Last text drawn on the overall bar; text drawn through CreateGraphics is lost when the
        /// form repaints, so Paint draws this again from here.
        /// </summary>
        private string info = "";
        /// <summary>
        /// Last text drawn on the per-file bar, kept for the same repaint reason as info.
        /// </summary>
        private string infoPlik = "";
        /// <summary>
        /// Scratch value for the integer percentage shown on either bar; recomputed before each
        /// use.
        /// </summary>
        int percent;
        /// <summary>
        /// Backup root folder; Shown creates it if needed and all output goes into subfolders of
        /// it.
        /// </summary>
        public string sciezkaKopii;
        /// <summary>
        /// Relative path numerU\etykietaKarty under sciezkaKopii; set only on the file-based path,
        /// after the card has been identified.
        /// </summary>
        public string sciezkaNumerEtykieta;
        /// <summary>
        /// Stop flag shared by the UI polling loops, the online worker threads and the button;
        /// being static, one value serves every instance, so the constructor and the finally block
        /// reset it to false.
        /// </summary>
        public static bool zakoncz;
        /// <summary>
        /// Pipe-separated filter: field 0 chooses the kind, "1" means none, "2" is a date range in
        /// fields 1-6, "3" a number range in fields 1-2, "4" a pick from a list; any value other
        /// than "1" counts as a filter.
        /// </summary>
        private string filtrOdczytu = "";
        /// <summary>
        /// Set only by the button and never cleared, so unlike zakoncz it marks the whole session
        /// as aborted; dopiszPlikDoPamieci then skips appending and signing, and the online PCHr
        /// read is skipped.
        /// </summary>
        private bool przerwano = false;
        /// <summary>
        /// Pipe-separated flags for online mode: field 0 equal to "1" selects the PF read and field
        /// 1 equal to "1" selects the PCHr read.
        /// </summary>
        private string daneDoOdczytuOnline = "";
        /// <summary>
        /// True forces a full read: every listed file is downloaded, and in online mode no earlier
        /// .bin file is reused as a starting point.
        /// </summary>
        private bool pelnyOdczyt;

        /// <summary>
        /// Relative name, so it resolves against the current directory at the time of use, which is
        /// the PF folder; it holds the virtual register's FM file length as decimal digits.
        /// </summary>
        private const string plikWskaznika = "pointer.dmp";

        /// <summary>
        /// Only stores the arguments; no device traffic happens until the dialog is shown.
        /// </summary>
        public cardReadingInfoDialog(bool typOdczytu, string sciezka, string filtr, string daneDoOdczytuOnline)
        {
            InitializeComponent();
            this.pelnyOdczyt = typOdczytu;
            this.sciezkaKopii = sciezka;
            // Clears the static flag so that a stop left over from an earlier dialog does not end
            // this read immediately.
            zakoncz = false;
            filtrOdczytu = filtr;
            this.daneDoOdczytuOnline = daneDoOdczytuOnline;
            // Title and button text come from Lang, replacing the designer's fixed texts.
            this.Text = Lang._Odczyt_danych;
            bPrzerwijOdczyt.Text = Lang.Przerwij_odczyt;
        }

        /// <summary>
        /// Load passes empty strings for both bars, which turns visual styles off for them, so the
        /// designer's light-green ForeColor and Continuous style are what gets painted.
        /// </summary>
        [DllImport("uxtheme.dll")]
        static extern int SetWindowTheme(IntPtr hwnd, string appname, string idlist);

        /// <summary>
        /// Starts from Shown rather than Load so the window is already visible while the long
        /// synchronous read runs.
        /// </summary>
        private void cardReadingInfoDialog_Shown(object sender, EventArgs e)
        {
            // If the backup root is missing and cannot be created, the error is shown and the
            // dialog closes; this return is outside the try below, so its finally block does not
            // run.
            if (!Directory.Exists(sciezkaKopii))
            {
                try
                {
                    Directory.CreateDirectory(sciezkaKopii);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, string.Format(Lang.Brak_katalogu__i_nie_mozna_go_utworzyc, sciezkaKopii) + "\n" + ex.Message, Lang.Blad, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.Close();
                    return;
                }
            }
        
            // Clears the log box before the new session's entries are appended.
            rtb.Text = "";
            // Counts files stored successfully on either path; the finally block logs it,
            // including after an error.
            int iloscOperacjiOdczytu = 0;
            
            try
            {
                // Builds the connection text for the first log line; only the ESC/POS protocol
                // adds link details: serial port and speed in b/s, or IP:port for LAN or Wi-Fi.
                string port = comm.typPodlaczonejKasy;
                if (connectDialog.opcjePolaczenia.rodzajPolaczenia_Protokol == (int)FiscalDevice.PROTOKOL_COMM_TYPE.PROTOKOL_ESCPOS)
                {
                    if (connectDialog.polaczonyZKasa)
                    {
                        port = port + "; " + connectDialog.opcjePolaczenia.portSzeregowy + "; " + connectDialog.opcjePolaczenia.predkosc.ToString() + "b/s";
                    }
                    else if (connectDialog.polaczonyZKasaPrzezLAN)
                    {
                        port = port + "; " + connectDialog.opcjePolaczenia.IPLan + ":" + connectDialog.opcjePolaczenia.portLan.ToString();
                    }
                    else if (connectDialog.polaczonyZKasaPrzezWifi)
                    {
                        port = port + "; " + connectDialog.opcjePolaczenia.IPWifi + ":" + connectDialog.opcjePolaczenia.portWifi.ToString();
                    }
                }
                // Start time for the total-duration line logged after a complete read.
                DateTime timeStart = DateTime.Now;
                loguj(Lang.Rozpoczeto_pobieranie_danych_z_kopii_elektronicznej + ": " + port, true);

                // Both Graphics are created once here and reused by the loops and by Paint.
                gr = progressBarCalosc.CreateGraphics();
                grPlik = progressBarPlik.CreateGraphics();

                // Chooses between the file-listing path and the online memory path.
                if (!comm.toJestUrzadzenieOnline())
                {
                    info = Lang.Pobieram_liste_plikow;

                    loguj(Lang.Rozpoczeto_pobieranie_listy_plikow, false);

                    // Centres the text on the bar: x is half the bar width minus half the text
                    // width, y the same with heights, shifted up 2 px; for the 705 px bar and text
                    // 200 px wide, x = 352 - 100 = 252 (705 / 2 is integer division).
                    gr.DrawString(info, czcionka, Brushes.Red,
                        new PointF(progressBarCalosc.Width / 2
                            - gr.MeasureString(info, czcionka).Width / 2.0F,
                        progressBarCalosc.Height / 2 - gr.MeasureString(info, czcionka).Height / 2.0F - 2));

                    // Forces the bar and its text to paint now, before the listing loop takes
                    // over.
                    progressBarCalosc.Update();
                    Application.DoEvents();

                    // Mera devices are ESC/POS devices whose type text contains "Mera" in any
                    // letter case; they use their own listing, download and initialisation calls.
                    Boolean czyMERA = connectDialog.opcjePolaczenia.rodzajPolaczenia_Protokol == (int)FiscalDevice.PROTOKOL_COMM_TYPE.PROTOKOL_ESCPOS &&
                                    comm.typPodlaczonejKasy.IndexOf("Mera", StringComparison.InvariantCultureIgnoreCase) >= 0;

                    List<comm.plikDanych> listaNazw = null;

                    // Resets the shared comm state the worker reports through: file counter, end
                    // flag and error text; if opEnd were still true, the wait loop below would
                    // return at once and read a list that is not filled yet.
                    comm.iloscPlikow = 0;
                    comm.opEnd = false;
                    comm.wyjscieRaportu = "";

                    // Each protocol lists on its own thread; the lambda writes listaNazw, which is
                    // read only after comm.opEnd turns true.
                    switch (connectDialog.opcjePolaczenia.rodzajPolaczenia_Protokol)
                    {
                        case (int)FiscalDevice.PROTOKOL_COMM_TYPE.PROTOKOL_DF5e:
                            new Thread(() => { listaNazw = comm.listujDF5e(); }).Start();
                            break;
                        case (int)FiscalDevice.PROTOKOL_COMM_TYPE.PROTOKOL_K10:
                            new Thread(() => { listaNazw = comm.listujK10(); }).Start();
                            break;
                        case (int)FiscalDevice.PROTOKOL_COMM_TYPE.PROTOKOL_ESCPOS:
                            {
                                if (czyMERA)
                                {
                                    new Thread(() => { listaNazw = comm.listujMeraE(); }).Start();
                                }
                                else
                                {
                                    new Thread(() => { listaNazw = comm.listujKasaE(); }).Start();
                                }
                                break;
                            }
                        default: break;
                    }

                    // Polls every 300 ms, showing how many names have arrived so far and pumping
                    // window messages so the dialog keeps repainting.
                    while (!comm.opEnd)
                    {
                        lNazwa.Text = Lang.Pobrano_nazw_plikow + ": " + comm.iloscPlikow.ToString();
                        Application.DoEvents();
                        Thread.Sleep(300);
                    }
                    // Shows the final count once the listing has ended.
                    lNazwa.Text = Lang.Pobrano_nazw_plikow + ": " + comm.iloscPlikow.ToString();

                    // No names means the listing failed; for a LAN link with no error text, the
                    // status from lann.pokazStatus is shown instead; the return still runs the
                    // finally block, which closes the port.
                    if (listaNazw == null || listaNazw.Count == 0)
                    {
                        if (connectDialog.polaczonyZKasaPrzezLAN && comm.wyjscieRaportu == "")
                        {
                            comm.wyjscieRaportu = lann.pokazStatus();
                        }
                        MessageBox.Show(this, comm.wyjscieRaportu, Lang.Blad, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        loguj(comm.wyjscieRaportu, true);
                        return;
                    }
                    loguj(Lang.Zakonczono_pobieranie_listy_plikow, false);

                    // Both values name the target folders, so an empty one stops the read before
                    // anything is written.
                    if (comm.numerU == "" || comm.etykietaKarty == "") //pusta etykieta / nieprawidlowy numer unikatowy
                    {
                        lNazwa.Text = "";
                        loguj(Lang.Karta_nie_zawiera_jeszcze_prawidlowych_danych_do_odczytu, true);
                        return;
                    }
                    else
                    {
                        loguj(Lang.Etykieta_karty + ": " + comm.etykietaKarty + "; " + Lang.__Numer_unikatowy + ": " + comm.numerU, false);
                    }

                    // Target layout is sciezkaKopii\numerU\etykietaKarty; the process-wide current
                    // directory is moved into it, and every later relative path and
                    // GetCurrentDirectory call depends on that.
                    Directory.SetCurrentDirectory(sciezkaKopii);

                    if (!Directory.Exists(comm.numerU))
                    {
                        loguj(Lang.Tworze_katalog + " " + comm.numerU, false);
                        Directory.CreateDirectory(comm.numerU);
                    }
                    Directory.SetCurrentDirectory(comm.numerU);
                    if (!Directory.Exists(comm.etykietaKarty))
                    {
                        loguj(Lang.Tworze_katalog + " " + comm.etykietaKarty, false);
                        Directory.CreateDirectory(comm.etykietaKarty);
                    }

                    // Stored relative to sciezkaKopii, with a backslash between the two folder
                    // names.
                    sciezkaNumerEtykieta = comm.numerU + "\\" + comm.etykietaKarty;

                    Directory.SetCurrentDirectory(comm.etykietaKarty);

                    // Total bytes of all listed entries versus bytes to download; z is the word
                    // between "file k" and the file count i in the bar text.
                    long comm_iloscBajtowRazem = 0;
                    long comm_iloscBajtow = 0;
                    string z = " " + Lang._z + " ";
                    List<comm.plikDanych> listaDoPobrania = new List<comm.plikDanych>();

                    // The total covers every listed entry, whether or not it will be downloaded.
                    foreach (comm.plikDanych f in listaNazw)
                        comm_iloscBajtowRazem += f.rozmiar;

                    // Number of files to download; together with k it forms the "file k of i"
                    // text.
                    int i = 0;
                    //podglądanie ile plików jest nowych lub zmodyfikowanych
                    if (pelnyOdczyt == false)
                    {
                        // Incremental read: a file is queued when no local copy exists or its date
                        // or size differs; a directory is queued only when its local folder is
                        // missing.
                        foreach (comm.plikDanych x in listaNazw)
                        {
                            if (x.typ == 0)
                            {
                                // Local path is the device name after its first backslash, so
                                // "\A\f.bin" maps to A\f.bin under the current directory.
                                string nazwaPlikuNaNosniku = Directory.GetCurrentDirectory() + "\\" +
                                    x.nazwa.Substring(x.nazwa.IndexOf('\\') + 1);
                                // A name that resolves outside the current directory falls to the
                                // else branch and is queued; the download loop then rejects it
                                // with an exception.
                                if (lezyWKatalogu(nazwaPlikuNaNosniku, Directory.GetCurrentDirectory()) && File.Exists(nazwaPlikuNaNosniku))
                                {
                                    var modificationDate = File.GetLastWriteTime(nazwaPlikuNaNosniku);
                                    // Local write time as 14 digits: four-digit year, then two
                                    // digits each for month, day, hour, minute and second, the
                                    // same shape as x.data.
                                    string dataPliku = string.Format("{0:0000}{1:00}{2:00}{3:00}{4:00}{5:00}", modificationDate.Year,
                                        modificationDate.Month, modificationDate.Day, modificationDate.Hour, modificationDate.Minute, modificationDate.Second);
                                    bool sameDates = x.data == dataPliku;
                                    //poprawka na datę różniącą się o jedną godzinę
                                    if (!sameDates && x.data.Substring(0, 8) == dataPliku.Substring(0, 8) && x.data.Substring(10) == dataPliku.Substring(10) && Math.Abs(int.Parse(x.data.Substring(8, 2)) - int.Parse(dataPliku.Substring(8, 2))) == 1)
                                    {
                                        sameDates = true;
                                        fileFunctions.loguj("data samedates=" + x.data);
                                        DateTime dataPracownika;
                                        try
                                        {
                                            // Rebuilds the device timestamp from its 14 digits;
                                            // any parse or range error falls back to the current
                                            // time.
                                            dataPracownika = new DateTime(int.Parse(x.data.Substring(0, 4)),
                                            int.Parse(x.data.Substring(4, 2)), int.Parse(x.data.Substring(6, 2)),
                                            int.Parse(x.data.Substring(8, 2)), int.Parse(x.data.Substring(10, 2)), int.Parse(x.data.Substring(12, 2)));
                                        }
                                        catch { dataPracownika = DateTime.Now; }

                                        // Resets the local copy's attributes and times to the
                                        // device time, so the next comparison matches exactly and
                                        // does not need the one-hour allowance again.
                                        File.SetAttributes(nazwaPlikuNaNosniku, FileAttributes.Archive);
                                        File.SetLastAccessTime(nazwaPlikuNaNosniku, dataPracownika);
                                        File.SetLastWriteTime(nazwaPlikuNaNosniku, dataPracownika);
                                    }
                                    // Even with matching dates, a size that differs from the
                                    // listed size queues the file again.
                                    if (!sameDates || new FileInfo(nazwaPlikuNaNosniku).Length != x.rozmiar)
                                    { //data różna albo różne rozmiary plików
                                        {
                                            listaDoPobrania.Add(x);
                                            comm_iloscBajtow += x.rozmiar;
                                            i++;
                                        }
                                    }
                                }
                                else //plik na nośniku nie istnieje
                                {
                                    listaDoPobrania.Add(x);
                                    comm_iloscBajtow += x.rozmiar;
                                    i++;
                                }
                            }
                            else //typ katalog
                            {
                                // The first two characters of a directory name are skipped when
                                // building the local path; directories add nothing to the byte
                                // total or to i.
                                if (!Directory.Exists(Directory.GetCurrentDirectory() + "\\" + x.nazwa.Substring(2)))
                                {
                                    listaDoPobrania.Add(x);
                                }
                            }
                        }
                    }
                    else //pobierz wszystko
                    {
                        // A full read takes the listing as it is, with all bytes and the listing's
                        // file count.
                        listaDoPobrania = listaNazw;
                        comm_iloscBajtow = comm_iloscBajtowRazem;
                        i = comm.iloscPlikow;                                
                    }

                    //sprawdzenie czy jest jakiś filtr odczytu danych
                    bool czyJestFiltr = false;
                    string filtrStr = "";
                    // The filter string is split once; each branch reads its own fields by
                    // position.
                    string[] filtr = filtrOdczytu.Split('|');
                    // Both limits are the concatenation of three fields and are compared as
                    // strings with the second "_"-separated part of each name; for equal-length
                    // digit strings this is numeric order, e.g. limits "123" and "129" keep part
                    // "125" and drop "130".
                    if (filtr[0] == "2") //filtr dat
                    {
                        string nrDataPlikuOd = filtr[1] + filtr[2] + filtr[3];
                        string nrDataPlikuDo = filtr[4] + filtr[5] + filtr[6];
                        filtrStr = Lang.Filtr_wedlug_dat + ": " + filtr[1] + "." + filtr[2] + "." + filtr[3] + " - " +
                            filtr[4] + "." + filtr[5] + "." + filtr[6];
                        // Walks backwards so RemoveAt does not shift entries that are still to be
                        // visited.
                        for (int j = listaDoPobrania.Count - 1; j >= 0; j--)
                        {
                            try
                            {
                                string dataPliku = listaDoPobrania[j].nazwa.Split('_')[1];
                                if (dataPliku.CompareTo(nrDataPlikuOd) < 0 || dataPliku.CompareTo(nrDataPlikuDo) > 0)
                                    listaDoPobrania.RemoveAt(j);
                            }
                            catch
                            {
                                if (listaDoPobrania[j].typ == 0) //katalogi pozostają na liście
                                    listaDoPobrania.RemoveAt(j);
                            }
                        }
                    }
                    else if (filtr[0] == "3") //filtr numerow
                    {
                        // The limits are parsed outside the inner try, so a non-numeric limit ends
                        // the read through the outer catch with its message.
                        int nrPliku1 = int.Parse(filtr[1]);
                        int nrPliku2 = int.Parse(filtr[2]);
                        filtrStr = Lang.Filtr_wedlug_numerow + ": " + nrPliku1.ToString() + " - " + nrPliku2.ToString();
                        for (int j = listaDoPobrania.Count - 1; j >= 0; j--)
                        {
                            try
                            {
                                // The number is the fourth "_"-separated part with every non-digit
                                // removed, e.g. "a_b_c_0042.bin" gives 42, which a range of 40 to
                                // 50 keeps; both limits are inclusive.
                                int nrPliku = int.Parse(Regex.Replace(listaDoPobrania[j].nazwa.Split('_')[3], "[^0-9]", ""));
                                if (nrPliku < nrPliku1 || nrPliku > nrPliku2)
                                    listaDoPobrania.RemoveAt(j);
                            }
                            catch
                            {
                                if (listaDoPobrania[j].typ == 0) //katalogi pozostają na liście
                                    listaDoPobrania.RemoveAt(j);
                            }
                        }
                    }
                    else if (filtr[0] == "4") //wskazanie plików z listy
                    {
                        // The chooser gets the list left by the incremental or full selection; an
                        // empty list raises an exception that the outer catch shows.
                        filtrStr = Lang.Filtr_pliki_z_listy;
                        
                        if (listaDoPobrania.Count == 0)
                            throw new Exception(Lang.Brak_plikow_do_wyswietlenia);
                                                                        
                        fileChooserForm p = new fileChooserForm(listaDoPobrania);
                        // Cancel logs the abort, puts the text on the bar and ends; the finally
                        // block still closes the port.
                        if (p.ShowDialog(this) == DialogResult.Cancel)
                        {
                            loguj(Lang.Anulowano_pobieranie, true);
                            info = Lang.Anulowano_pobieranie;
                            this.Refresh();
                            return;
                        }
                        // The user's selection is read back from a static field of the chooser
                        // form.
                        listaDoPobrania = fileChooserForm.listaDoPobrania;

                        //ponowne inicjowanie wybranej urządzenia w przypadku między-sesyjnego odczytu danych i zmiany karty
                        {
                            // Re-initialises the device session after the chooser, then compares
                            // unique numbers; a different number means a different device is
                            // answering, and the read stops with an exception.
                            string unikNr = comm.numerU;
                            switch (connectDialog.opcjePolaczenia.rodzajPolaczenia_Protokol)
                            {
                                case (int)FiscalDevice.PROTOKOL_COMM_TYPE.PROTOKOL_DF5e:
                                    comm.inicjowanieDF5e();
                                    break;
                                case (int)FiscalDevice.PROTOKOL_COMM_TYPE.PROTOKOL_K10:
                                    comm.inicjowanieK10();
                                    break;
                                case (int)FiscalDevice.PROTOKOL_COMM_TYPE.PROTOKOL_ESCPOS:
                                    if (czyMERA)
                                        comm.inicjowanieOdczytuMera();
                                    else
                                        comm.inicjowanieKasyE();
                                    break;
                            }
                            if (unikNr != comm.numerU)
                                throw new Exception(Lang.Nieprawidlowy_numer_unikatowy_podlaczonego_urzadzenia);
                        }
                    }

                    // Recounts files and bytes over the filtered list so the totals, the bar
                    // maximum and "file k of i" match what will really be downloaded.
                    if (filtr[0] != "1") //zostal wskazany filtr
                    {
                        czyJestFiltr = true;

                        int iloscPlikow = 0;
                        int iloscKatalogow = 0;
                        long rozmiar = 0;
                        foreach (comm.plikDanych pl in listaDoPobrania)
                        {
                            if (pl.typ == 0) //typ plik
                                iloscPlikow++;
                            else if (pl.typ == 1) //typ katalog
                                iloscKatalogow++;
                            rozmiar += pl.rozmiar;
                        }

                        // If the filter leaves only directories or nothing, the read ends here
                        // without downloading.
                        if (iloscPlikow == 0)
                        {
                            loguj(Lang.Brak_plikow_spelniajacych_podany_filtr, true);
                            info = Lang.Brak_plikow_spelniajacych_podany_filtr;
                            this.Refresh();
                            return;
                        }

                        comm_iloscBajtow = rozmiar;
                        i = iloscPlikow;
                    }

                    // Counts from 100 to 199 use Lang.ze instead of Lang._z between the current
                    // file number and the total, e.g. i = 150.
                    if (i >= 100 && i < 200)
                    {
                        z = " " + Lang.ze + " ";
                    }

                    // The format "# ### ### ##0" groups digits with spaces, so 1234567 is logged
                    // as "1 234 567".
                    loguj(string.Format(Lang.Wszystkich_plikow + ": {0}, " + Lang.rozmiar + " {1:# ### ### ##0} {2}", 
                        comm.iloscPlikow, comm_iloscBajtowRazem, bytes(comm_iloscBajtowRazem)), false);

                    // An empty list after comparison and filtering means the local copy already
                    // matches the device.
                    if (listaDoPobrania.Count == 0)
                    {
                        loguj(Lang.Kopia_danych_jest_aktualna, true);
                        info = Lang.Kopia_danych_jest_aktualna;
                        this.Refresh();
                    }
                    else
                    {
                        loguj(string.Format(Lang.Plikow_do_pobrania + ": {0}, " + Lang.rozmiar + " {1:# ### ### ##0} {2}",
                            i, comm_iloscBajtow, bytes(comm_iloscBajtow)), false);

                        if (czyJestFiltr)
                            loguj(filtrStr, true);

                        // Bar values are kept in tens of bytes to leave more room in the int
                        // range, e.g. 25 000 000 bytes gives Maximum 2 500 000.
                        progressBarCalosc.Maximum = (int)(comm_iloscBajtow / 10);
                        zakoncz = false;
                        bPrzerwijOdczyt.Text = Lang.Przerwij_odczyt;
                        Application.DoEvents();
                        // comm.iloscBajtow counts bytes of all downloaded files so far; k is the
                        // number of the file being read, m throttles the time estimate and t is
                        // the base time for it.
                        comm.iloscBajtow = 0;
                        int k = 0;
                        int m = 0;
                        DateTime t = DateTime.Now;

                        foreach (comm.plikDanych f in listaDoPobrania)
                        {
                            // The stop flag is checked only between entries; a download already
                            // running is waited out by its own loop.
                            if (zakoncz) break;
                            Application.DoEvents();
                            // Directory entries create the local folder, reject names outside the
                            // current directory and copy the device timestamp, then move to the
                            // next entry without any download.
                            if (f.typ == 1)
                            {
                                string nazwaKatalogu;
                                if (!f.nazwa.StartsWith(":")) //poprawka na dodatkowe ":" na początku nazw katalogów plików
                                {
                                    nazwaKatalogu = Directory.GetCurrentDirectory() + f.nazwa;
                                }
                                else
                                {
                                    nazwaKatalogu = Directory.GetCurrentDirectory() + f.nazwa.Substring(1);
                                }
                                if (!lezyWKatalogu(nazwaKatalogu, Directory.GetCurrentDirectory()))
                                    throw new Exception("Nieprawidłowa nazwa katalogu: " + f.nazwa);
                                if (!Directory.Exists(nazwaKatalogu))
                                {
                                    Directory.CreateDirectory(nazwaKatalogu);
                                    loguj(Lang.Tworze_katalog + " " + nazwaKatalogu, false);
                                }
                                fileFunctions.loguj("data=" + f.data);
                                DateTime dataPracownika;
                                try
                                {
                                    dataPracownika = new DateTime(int.Parse(f.data.Substring(0, 4)), 
                                    int.Parse(f.data.Substring(4, 2)), int.Parse(f.data.Substring(6, 2)), 
                                    int.Parse(f.data.Substring(8, 2)), int.Parse(f.data.Substring(10, 2)), int.Parse(f.data.Substring(12, 2)));
                                }
                                catch { dataPracownika = DateTime.Now; }
                                try
                                {
                                    Directory.SetLastAccessTime(nazwaKatalogu, dataPracownika);
                                    Directory.SetLastWriteTime(nazwaKatalogu, dataPracownika);
                                    continue;
                                }
                                catch { continue; }
                            }

                            if (f.typ == 0)
                            {
                                // The display name is the part after the last backslash; if that
                                // still contains ':', the part after the last '/' is used.
                                string nazwaPliku = f.nazwa.Substring(f.nazwa.LastIndexOf('\\') + 1);
                                if (nazwaPliku.IndexOf(':') >= 0)
                                {
                                    nazwaPliku = f.nazwa.Substring(f.nazwa.LastIndexOf('/') + 1);
                                }
                                // Per-file counter and bar start at zero; a file under 10 bytes
                                // gives Maximum 0, so the loop below draws "100 %" for it.
                                comm.odczytano1Plik = 0;
                                progressBarPlik.Value = 0;
                                progressBarPlik.Maximum = (int)(f.rozmiar / 10);
                                k++;
                                // A leading ':' drops two characters, a leading backslash one,
                                // otherwise the whole name is appended; the result must resolve
                                // inside the current directory, or the read stops with an
                                // exception.
                                string nazwaPlikuDocelowego = Directory.GetCurrentDirectory() + "\\";
                                if (f.nazwa.StartsWith(":")) //poprawka na dodatkowe ":" na początku nazw plików
                                {
                                    nazwaPlikuDocelowego += f.nazwa.Substring(2);
                                }
                                else if (f.nazwa.StartsWith("\\"))
                                {
                                    nazwaPlikuDocelowego += f.nazwa.Substring(1);
                                }
                                else
                                {
                                    nazwaPlikuDocelowego += f.nazwa;
                                }
                                if (!lezyWKatalogu(nazwaPlikuDocelowego, Directory.GetCurrentDirectory()))
                                    throw new Exception("Nieprawidłowa nazwa pliku: " + f.nazwa);

                                loguj(Lang.Rozpoczeto_pobieranie_pliku + " " + nazwaPliku + " (" +
                                    string.Format("{0:# ### ### ##0} {1})", f.rozmiar, bytes(f.rozmiar)).Trim(), false);
                                lNazwa.Text = nazwaPliku;
                                // Buffer sized to the listed length and passed by ref, so the
                                // download call may fill it or swap in another array.
                                byte[] daneDoZapisania = new byte[f.rozmiar];
                                bool odczytOK = false;
                                // opEnd must be false before the thread starts, or the wait loop
                                // would end at once and the empty buffer would be judged by a
                                // stale odczytOK.
                                comm.opEnd = false;
                                TimeSpan ts = new TimeSpan();
                                DateTime czas = DateTime.Now;

                                fileFunctions.loguj("Pobieram plik: " + f.nazwa);

                                switch (connectDialog.opcjePolaczenia.rodzajPolaczenia_Protokol)
                                {
                                    case (int)FiscalDevice.PROTOKOL_COMM_TYPE.PROTOKOL_DF5e:
                                        // The DF5e read prefixes the name with "0"; every lambda
                                        // records the elapsed time in ts once its read returns.
                                        new Thread(() => { odczytOK = comm.pobierzPlikDf5e("0" + f.nazwa, ref daneDoZapisania); ts = DateTime.Now - czas; }).Start();
                                        break;
                                    case (int)FiscalDevice.PROTOKOL_COMM_TYPE.PROTOKOL_K10:
                                        new Thread(() => { odczytOK = comm.pobierzPlikK10(f.nazwa, ref daneDoZapisania); ts = DateTime.Now - czas; }).Start();
                                        break;
                                    case (int)FiscalDevice.PROTOKOL_COMM_TYPE.PROTOKOL_ESCPOS:
                                        {
                                            if (czyMERA)
                                                new Thread(() => { odczytOK = comm.pobierzPlikMeraE(f.nazwa, ref daneDoZapisania); ts = DateTime.Now - czas; }).Start();
                                            else
                                                new Thread(() => { odczytOK = comm.pobierzPlikKasaE(f.nazwa, ref daneDoZapisania); ts = DateTime.Now - czas; }).Start();
                                            break;
                                        }
                                    default:
                                        break;
                                }

                                // Polls every 500 ms; on every third pass (m goes 0, 1, 2, then
                                // resets) the time left is estimated as elapsed time times
                                // remaining bytes over bytes done, e.g. 60 s for 1 MB with 3 MB
                                // left gives 0h 03m 00s.
                                while (!comm.opEnd)
                                {
                                    if ((m++) == 2)
                                    {
                                        m = 0;
                                        long bajtyDoKonca = comm_iloscBajtow - comm.iloscBajtow;
                                        TimeSpan tsb = DateTime.Now - t;
                                        // With no bytes yet the estimate would divide by zero, so
                                        // the label keeps its old text.
                                        if (comm.iloscBajtow > 0)
                                        {
                                            tsb = new TimeSpan(tsb.Ticks * bajtyDoKonca / comm.iloscBajtow);
                                            lDoKonca.Text = string.Format(Lang.Do_konca_ok + " {0}h {1:00}m {2:00}s", (long)tsb.Hours, tsb.Minutes, tsb.Seconds);
                                        }
                                    }

                                    // Overall value is bytes done / 10, capped at Maximum; the
                                    // percentage is integer arithmetic, e.g. 256 of 1000 gives 25,
                                    // shown as "25 % (file 3 of 10)".
                                    if (progressBarCalosc.Maximum > 0)
                                    {
                                        int b = (int)(comm.iloscBajtow / 10);
                                        if (b < progressBarCalosc.Maximum)
                                        {
                                            progressBarCalosc.Value = b;
                                            percent = 100 * progressBarCalosc.Value / progressBarCalosc.Maximum;
                                            info = percent + " % (" + Lang.plik + " " + k + z + i + ")";
                                            gr.DrawString(info, czcionka, Brushes.Red,
                                                new PointF(progressBarCalosc.Width / 2
                                                    - gr.MeasureString(info, czcionka).Width / 2.0F,
                                                progressBarCalosc.Height / 2 - gr.MeasureString(info, czcionka).Height / 2.0F - 2));
                                        }
                                        else
                                        {
                                            progressBarCalosc.Value = progressBarCalosc.Maximum;
                                            info = "100 % (" + Lang.plik + " " + k + z + i + ")";
                                            gr.DrawString(info, czcionka, Brushes.Red,
                                                new PointF(progressBarCalosc.Width / 2
                                                    - gr.MeasureString(info, czcionka).Width / 2.0F,
                                                progressBarCalosc.Height / 2 - gr.MeasureString(info, czcionka).Height / 2.0F - 2));
                                        }
                                    }
                                    else //pliki zero-bajtowe
                                    {
                                        info = "100 %";
                                        gr.DrawString(info, czcionka, Brushes.Red,
                                            new PointF(progressBarCalosc.Width / 2
                                                - gr.MeasureString(info, czcionka).Width / 2.0F,
                                            progressBarCalosc.Height / 2 - gr.MeasureString(info, czcionka).Height / 2.0F - 2));
                                        this.Refresh();
                                    }

                                    // Same steps for the per-file bar, driven by
                                    // comm.odczytano1Plik.
                                    if (progressBarPlik.Maximum > 0)
                                    {
                                        int b = (int)(comm.odczytano1Plik / 10);
                                        if (b < progressBarPlik.Maximum)
                                        {
                                            progressBarPlik.Value = b;
                                            percent = 100 * progressBarPlik.Value / progressBarPlik.Maximum;
                                            infoPlik = percent + " %";
                                            grPlik.DrawString(infoPlik, czcionka, Brushes.Red,
                                                new PointF(progressBarPlik.Width / 2
                                                    - gr.MeasureString(infoPlik, czcionka).Width / 2.0F,
                                                progressBarPlik.Height / 2 - gr.MeasureString(infoPlik, czcionka).Height / 2.0F - 2));
                                        }
                                        else
                                        {
                                            progressBarPlik.Value = progressBarPlik.Maximum;
                                            infoPlik = "100 %";
                                            grPlik.DrawString(infoPlik, czcionka, Brushes.Red,
                                                new PointF(progressBarPlik.Width / 2
                                                    - gr.MeasureString(infoPlik, czcionka).Width / 2.0F,
                                                progressBarPlik.Height / 2 - gr.MeasureString(infoPlik, czcionka).Height / 2.0F - 2));
                                        }
                                    }
                                    else
                                    {
                                        infoPlik = "100 %";
                                        grPlik.DrawString(infoPlik, czcionka, Brushes.Red,
                                            new PointF(progressBarPlik.Width / 2
                                                - gr.MeasureString(infoPlik, czcionka).Width / 2.0F,
                                            progressBarPlik.Height / 2 - gr.MeasureString(infoPlik, czcionka).Height / 2.0F - 2));
                                        this.Refresh();
                                    }

                                    Application.DoEvents();
                                    Thread.Sleep(500);
                                }

                                // On success the old local copy is removed, the new bytes are
                                // written and the device timestamp is copied onto the file, so a
                                // later incremental read sees it as current.
                                if (odczytOK)
                                {
                                    fileFunctions.skasujPlik(nazwaPlikuDocelowego, false);
                                    File.WriteAllBytes(nazwaPlikuDocelowego, daneDoZapisania);

                                    fileFunctions.loguj("data pliku=" + f.data);
                                    DateTime dataPracownika;
                                    try
                                    {
                                        dataPracownika = new DateTime(int.Parse(f.data.Substring(0, 4)), 
                                        int.Parse(f.data.Substring(4, 2)), int.Parse(f.data.Substring(6, 2)), 
                                        int.Parse(f.data.Substring(8, 2)), int.Parse(f.data.Substring(10, 2)), int.Parse(f.data.Substring(12, 2)));
                                    }
                                    catch { dataPracownika = DateTime.Now; }
                                    File.SetLastAccessTime(nazwaPlikuDocelowego, dataPracownika);
                                    File.SetLastWriteTime(nazwaPlikuDocelowego, dataPracownika);

                                    // TimeSpan.ToString gives "hh:mm:ss.fffffff", so the seconds
                                    // part keeps its fraction, e.g. "00:01:05.1234567" is logged
                                    // as 00h 01m 05.1234567s.
                                    string[] tabT = ts.ToString().Split(':');
                                    loguj(string.Format(Lang.Zakonczono_pobieranie_pliku + " {0} (" + Lang.czas_pobierania + ": {1}h {2}m {3}s)",
                                        nazwaPliku, tabT[0], tabT[1], tabT[2]), false);
                                    iloscOperacjiOdczytu++;
                                }
                                else
                                {
                                    // A failed file stops the whole read through the outer catch,
                                    // with the device error text or, on LAN, the status from lann;
                                    // later files are not tried.
                                    if (connectDialog.polaczonyZKasaPrzezLAN && comm.wyjscieRaportu == "")
                                    {
                                        comm.wyjscieRaportu = lann.pokazStatus();
                                    }
                                    throw new Exception(comm.wyjscieRaportu);
                                }

                                Application.DoEvents();
                            }
                        }
                    }
                }
                else //odczyt online 
                {
                    // Online mode takes the unique number straight from the device; the four ref
                    // strings receive the answers of each memory query.
                    comm.numerU = comm.numerUnikatowy();
                    string daneZpamieciOnline0x17 = "";
                    string daneZpamieciOnline0x18 = "";
                    string daneZpamieciOnline0x18_2 = "";
                    string daneZpamieciOnline0x18_ilosc = "1";

                    // The flags string needs at least two fields; fewer throw, and the outer catch
                    // shows the error.
                    string[] filtrDane = daneDoOdczytuOnline.Split('|');
                    bool czyPF = filtrDane[0].Equals("1");
                    bool czyPCHr = filtrDane[1].Equals("1");

                    long otwarcieFM = 0;
                    long otwarcieFM2 = 0;
                    long dlWpisOtwarciaFM = 0;
                    long wyjscieFM = 0;
                    long wyjscieFM2 = 0;
                    long dlWpisWyjsciaFM = 0;
                    long trans0 = 0;

                    long ilosc_bajtow_pobranych_ogolem = 0;
                    int ilosc_pozycji_do_odczytu_ogolem = 0;

                    string nazwaPF = "";
                    long dlPF = 0;
                    long dlPF2 = 0;
                    long zapisDlPF = 0;
                    string nazwaTymPliku1 = "";

                    string nazwaPChr = "";
                    long dlPChr = 0;
                    long dlPChr2 = 0;
                    long zapisDlPChr = 0;
                    string nazwaTymPliku2 = "";

                    // The PCHr query runs first; its first three answers are parsed as hexadecimal
                    // and the count as decimal, e.g. "1A" gives 26; wyjscieFM is the length to
                    // read and dlWpisOtwarciaFM becomes part of the folder name.
                    if (czyPCHr)
                    {
                        ilosc_pozycji_do_odczytu_ogolem++;

                        if (!comm.odczytInformacjiZPamieciOnline(2, ref daneZpamieciOnline0x17, ref daneZpamieciOnline0x18,
                ref daneZpamieciOnline0x18_2, ref daneZpamieciOnline0x18_ilosc))
                        {
                            loguj(Lang.Blad_polaczenia + "\n" + comm.wyjscieRaportu, true);
                            MessageBox.Show(this, Lang.Blad_polaczenia + "\n" + comm.wyjscieRaportu, Lang.Blad, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        trans0 = Convert.ToInt64(daneZpamieciOnline0x17, 16);
                        otwarcieFM = Convert.ToInt64(daneZpamieciOnline0x18, 16);
                        wyjscieFM = Convert.ToInt64(daneZpamieciOnline0x18_2, 16);
                        dlWpisOtwarciaFM = Convert.ToInt64(daneZpamieciOnline0x18_ilosc, 10);
                    }

                    // The PF query reuses the same ref strings, so the PCHr values above must be
                    // parsed before this call overwrites them; dlWpisWyjsciaFM is the PF length to
                    // read.
                    if (czyPF)
                    {
                        ilosc_pozycji_do_odczytu_ogolem++;

                        if (!comm.odczytInformacjiZPamieciOnline(1, ref daneZpamieciOnline0x17, ref daneZpamieciOnline0x18, ref daneZpamieciOnline0x18_2, ref daneZpamieciOnline0x18_ilosc))
                        {
                            loguj(Lang.Blad_polaczenia + "\n" + comm.wyjscieRaportu, true);
                            MessageBox.Show(this, Lang.Blad_polaczenia + "\n" + comm.wyjscieRaportu, Lang.Blad, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        otwarcieFM2 = Convert.ToInt64(daneZpamieciOnline0x17, 16);
                        wyjscieFM2 = Convert.ToInt64(daneZpamieciOnline0x18, 16);
                        dlWpisWyjsciaFM = Convert.ToInt64(daneZpamieciOnline0x18_2, 16);
                    }

                    // One timestamp names both new files and serves as the base of the time
                    // estimate.
                    DateTime timeStartOnline = DateTime.Now;
                    DateTime timeFile = DateTime.Now;

                    // Online layout is sciezkaKopii\numerU\PF and sciezkaKopii\numerU\PCHR<count>.
                    Directory.SetCurrentDirectory(sciezkaKopii);
                    if (!Directory.Exists(comm.numerU))
                    {
                        loguj(Lang.Tworze_katalog + " " + comm.numerU, false);
                        Directory.CreateDirectory(comm.numerU);
                    }
                    Directory.SetCurrentDirectory(comm.numerU);
                    int ilosc_pozycje_odczytane = 0;

                    if (czyPF)
                    {
                        if (!Directory.Exists("PF"))
                        {
                            loguj(Lang.Tworze_katalog + " " + "PF", false);
                            Directory.CreateDirectory("PF");
                        }
                        Directory.SetCurrentDirectory("PF");

                        // New name is FM_<numerU>_ plus the start time as yyyyMMdd_HHmmss.bin; the
                        // {0:00} format still prints the full year.
                        string name1 = "FM_" + comm.numerU + "_";
                        string name2 = string.Format("{0:00}{1:00}{2:00}_{3:00}{4:00}{5:00}.bin",
                            timeStartOnline.Year, timeStartOnline.Month, timeStartOnline.Day, timeStartOnline.Hour, timeStartOnline.Minute, timeStartOnline.Second);
                        nazwaPF = name1 + name2;
                        // The earlier largest file, if still valid, is renamed to the new name and
                        // its length becomes the resume offset, e.g. device length 5000 and a
                        // local 3000 bytes leave 2000 bytes to read from offset 3000.
                        dlPF2 = znajdzIZamienNajwiekszyPlik(name1, nazwaPF, out nazwaTymPliku1);
                        dlPF = dlWpisWyjsciaFM - dlPF2;
                        zapisDlPF += dlPF;
                    }

                    Directory.SetCurrentDirectory(sciezkaKopii);
                    Directory.SetCurrentDirectory(comm.numerU);

                    if (czyPCHr)
                    {
                        // The folder name depends on the count read from the device, so a new
                        // count starts a new folder and no earlier file in it to resume from.
                        string nazwaKatalogu = "PCHR" + dlWpisOtwarciaFM.ToString();
                        if (!Directory.Exists(nazwaKatalogu))
                        {
                            loguj(Lang.Tworze_katalog + " " + nazwaKatalogu, false);
                            Directory.CreateDirectory(nazwaKatalogu);
                        }

                        Directory.SetCurrentDirectory(nazwaKatalogu);
                        string name1 = "PM_" + comm.numerU + "_";
                        string name2 = string.Format("{0:00}{1:00}{2:00}_{3:00}{4:00}{5:00}.bin",
                            timeStartOnline.Year, timeStartOnline.Month, timeStartOnline.Day, timeStartOnline.Hour, timeStartOnline.Minute, timeStartOnline.Second);
                        nazwaPChr = name1 + name2;
                        dlPChr2 = znajdzIZamienNajwiekszyPlik(name1, nazwaPChr, out nazwaTymPliku2);
                        dlPChr = wyjscieFM - dlPChr2;
                        zapisDlPChr += dlPChr;
                    }

                    // Overall bar covers the remaining bytes of both areas, in tens of bytes.
                    progressBarCalosc.Maximum = (int)((zapisDlPF + zapisDlPChr) / 10);
                    progressBarCalosc.Value = 0;

                    Directory.SetCurrentDirectory(sciezkaKopii);
                    Directory.SetCurrentDirectory(comm.numerU);

                    if (czyPF)
                    {
                        long poczatekOdczytu;
                        bool bylBlad;
                        long zapisDlPFTablica;

                        // New bytes go to a temporary file first and are appended to the memory
                        // file only after the read, by dopiszPlikDoPamieci.
                        string tymPlik = Path.GetTempFileName();
                        Stream plik = new FileStream(tymPlik, FileMode.Append);
                        ilosc_pozycje_odczytane++;

                        Directory.SetCurrentDirectory("PF");
                        loguj(Lang.Rozpoczeto_pobieranie_pliku + " " + nazwaPF + " (" + dlWpisWyjsciaFM.ToString() +
                            bytes(dlWpisWyjsciaFM) + Lang.cardReadingInfoDoPobrania + dlPF.ToString() + bytes(dlPF) + ")", false);
                        progressBarPlik.Value = 0;

                        if (dlPF > 0)
                        {
                            // The old signature no longer fits once bytes are appended, so it is
                            // deleted before reading starts.
                            fileFunctions.skasujPlik(nazwaTymPliku1 + ".sig", false);

                            progressBarPlik.Maximum = (int)(dlPF / 10);
                            zapisDlPFTablica = 0;
                            poczatekOdczytu = dlPF2;
                            bylBlad = false;

                            // The worker reads from the resume offset until a read fails (error),
                            // returns no bytes (end of data), or a stop is requested; it advances
                            // the offset and the counters by each chunk's length, and the UI loop
                            // only reads those counters.
                            new Thread(delegate ()
                            {
                                while (!zakoncz)
                                {
                                    byte[] odczyt = new byte[1];
                                    if (comm.odczytDanychZPlikuOnline(1, poczatekOdczytu, ref odczyt) == false)
                                    {
                                        zakoncz = true;
                                        bylBlad = true;
                                    }
                                    else if (odczyt.Length == 0)
                                    {
                                        zakoncz = true;
                                    }
                                    else
                                    {
                                        // After a user abort the worker stops without writing the
                                        // chunk it just received.
                                        if (!plik.CanWrite || przerwano)
                                        {
                                            zakoncz = true;
                                            return;
                                        }
                                        plik.Write(odczyt, 0, odczyt.Length);
                                        zapisDlPFTablica += odczyt.Length;
                                        poczatekOdczytu += odczyt.Length;
                                        ilosc_bajtow_pobranych_ogolem += odczyt.Length;
                                    }
                                }
                            }).Start();

                            // Refreshes both bars and the time estimate once a second until the
                            // worker sets zakoncz or the button does.
                            while (!zakoncz)
                            {
                                int v = (int)(ilosc_bajtow_pobranych_ogolem / 10);
                                if (v < progressBarCalosc.Maximum)
                                {
                                    progressBarCalosc.Value = v;
                                    percent = 100 * progressBarCalosc.Value / progressBarCalosc.Maximum;
                                    info = percent + " % (" + Lang.plik + " " + ilosc_pozycje_odczytane + "/" + ilosc_pozycji_do_odczytu_ogolem + ")";
                                    gr.DrawString(info, czcionka, Brushes.Red,
                                        new PointF(progressBarCalosc.Width / 2
                                            - gr.MeasureString(info, czcionka).Width / 2.0F,
                                        progressBarCalosc.Height / 2 - gr.MeasureString(info, czcionka).Height / 2.0F - 2));
                                }
                                else
                                {
                                    progressBarCalosc.Value = progressBarCalosc.Maximum;
                                    info = "100 % (" + Lang.plik + " " + ilosc_pozycje_odczytane + "/" + ilosc_pozycji_do_odczytu_ogolem + ")";
                                    gr.DrawString(info, czcionka, Brushes.Red,
                                        new PointF(progressBarCalosc.Width / 2
                                            - gr.MeasureString(info, czcionka).Width / 2.0F,
                                        progressBarCalosc.Height / 2 - gr.MeasureString(info, czcionka).Height / 2.0F - 2));
                                }

                                v = (int)(zapisDlPFTablica / 10);
                                if (v < progressBarPlik.Maximum)
                                {
                                    progressBarPlik.Value = v;
                                    percent = 100 * progressBarPlik.Value / progressBarPlik.Maximum;
                                    info = percent + " %";
                                    grPlik.DrawString(info, czcionka, Brushes.Red,
                                        new PointF(progressBarPlik.Width / 2
                                            - gr.MeasureString(info, czcionka).Width / 2.0F,
                                        progressBarPlik.Height / 2 - gr.MeasureString(info, czcionka).Height / 2.0F - 2));
                                }
                                else
                                {
                                    progressBarPlik.Value = progressBarPlik.Maximum;
                                    info = "100 %";
                                    grPlik.DrawString(info, czcionka, Brushes.Red,
                                        new PointF(progressBarPlik.Width / 2
                                            - gr.MeasureString(info, czcionka).Width / 2.0F,
                                        progressBarPlik.Height / 2 - gr.MeasureString(info, czcionka).Height / 2.0F - 2));
                                }

                                // Time left uses the bytes of both areas, so the estimate spans
                                // the whole online session.
                                long bajtyDoKonca = zapisDlPF + zapisDlPChr - ilosc_bajtow_pobranych_ogolem;
                                TimeSpan tsb = DateTime.Now - timeStartOnline;
                                if (ilosc_bajtow_pobranych_ogolem > 0)
                                {
                                    if (bajtyDoKonca > 0)
                                    {
                                        tsb = new TimeSpan(tsb.Ticks * bajtyDoKonca / ilosc_bajtow_pobranych_ogolem);
                                        lDoKonca.Text = string.Format(Lang.Do_konca_ok + " {0}h {1:00}m {2:00}s", (long)tsb.Hours, tsb.Minutes, tsb.Seconds);
                                    }
                                    else
                                    {
                                        lDoKonca.Text = "";
                                    }
                                }

                                Thread.Sleep(1000);
                                Application.DoEvents();
                            }

                            // The temp file is closed before being appended; on abort
                            // dopiszPlikDoPamieci only deletes it.
                            plik.Close();
                            dopiszPlikDoPamieci(nazwaPF, tymPlik);

                            // A failed read still keeps the bytes received so far, since they were
                            // appended just above, and then stops the session through the outer
                            // catch.
                            if (bylBlad)
                            {
                                if (connectDialog.polaczonyZKasaPrzezLAN && comm.wyjscieRaportu == "")
                                {
                                    comm.wyjscieRaportu = lann.pokazStatus();
                                }
                                throw new Exception(comm.wyjscieRaportu);
                            }
                            else
                            {
                                if (!przerwano)
                                {
                                    TimeSpan timeDoTymi2 = DateTime.Now - timeFile;
                                    string[] tabE = timeDoTymi2.ToString().Split(':');
                                    loguj(string.Format(Lang.Zakonczono_pobieranie_pliku + " {0} (" + Lang.czas_pobierania + ": {1}h {2}m {3}s)",
                                        nazwaPF, tabE[0], tabE[1], tabE[2]), false);
                                    iloscOperacjiOdczytu++;
                                }
                            }
                        }
                        else
                        {
                            // Nothing new to read: the renamed file is unchanged, so its signature
                            // is moved to match the new name.
                            if (File.Exists(nazwaTymPliku1 + ".sig"))
                            {
                                File.Move(nazwaTymPliku1 + ".sig", nazwaPF + ".sig");
                            }
                            loguj(Lang.cardReadingInfoPlikJestAktualny, true);
                        }

                        // For a virtual register the PF file is padded and signed again after
                        // every read, whether new bytes arrived or not.
                        if(comm.toJestKasaWirtualna())
                            uzupelnijPFKW(nazwaPF);
                    }

                    Directory.SetCurrentDirectory(sciezkaKopii);
                    Directory.SetCurrentDirectory(comm.numerU);

                    // The PF worker leaves zakoncz set to true when it ends; without this reset
                    // the PCHr loops would end at once.
                    zakoncz = false;

                    // After a user abort the PCHr read is skipped.
                    if (czyPCHr && !przerwano)
                    {
                        ilosc_pozycje_odczytane++;
                        string nazwaKatalogu = "PCHR" + dlWpisOtwarciaFM.ToString();
                        Directory.SetCurrentDirectory(nazwaKatalogu);

                        timeFile = DateTime.Now;
                        loguj(Lang.Rozpoczeto_pobieranie_pliku + " " + nazwaPChr + "(" + wyjscieFM.ToString() +
                            bytes(wyjscieFM) + Lang.cardReadingInfoDoPobrania + dlPChr.ToString() + bytes(dlPChr) + ")", false);
                        progressBarPlik.Value = 0;

                        if (dlPChr > 0)
                        {
                            fileFunctions.skasujPlik(nazwaTymPliku2 + ".sig", false);

                            string tymPlik = Path.GetTempFileName();
                            Stream plik = new FileStream(tymPlik, FileMode.Append);

                            // Resumes at the length of the reused earlier file, the same way as
                            // the PF read.
                            long poczatekOdczytu = dlPChr2;
                            bool bylBlad = false;
                            long zapisDlPChrTablica = 0;
                            progressBarPlik.Maximum = (int)(dlPChr / 10);

                            new Thread(delegate ()
                            {
                                while (!zakoncz)
                                {
                                    byte[] odczyt = new byte[1];

                                    if (comm.odczytDanychZPlikuOnline(2, poczatekOdczytu, ref odczyt) == false)
                                    {
                                        zakoncz = true;
                                        bylBlad = true;
                                    }
                                    else if (odczyt.Length == 0)
                                    {
                                        zakoncz = true;
                                    }
                                    else
                                    {
                                        if (!plik.CanWrite || przerwano)
                                        {
                                            zakoncz = true;
                                            return;
                                        }
                                        plik.Write(odczyt, 0, odczyt.Length);

                                        poczatekOdczytu += odczyt.Length;
                                        zapisDlPChrTablica += odczyt.Length;

                                        ilosc_bajtow_pobranych_ogolem += odczyt.Length;
                                    }
                                }
                            }).Start();

                            while (!zakoncz)
                            {
                                int v = (int)(ilosc_bajtow_pobranych_ogolem / 10);
                                if (v < progressBarCalosc.Maximum)
                                {
                                    progressBarCalosc.Value = v;
                                    percent = 100 * progressBarCalosc.Value / progressBarCalosc.Maximum;
                                    info = percent + " % (" + Lang.plik + " " + ilosc_pozycje_odczytane + "/" + ilosc_pozycji_do_odczytu_ogolem + ")";
                                    gr.DrawString(info, czcionka, Brushes.Red,
                                        new PointF(progressBarCalosc.Width / 2
                                            - gr.MeasureString(info, czcionka).Width / 2.0F,
                                        progressBarCalosc.Height / 2 - gr.MeasureString(info, czcionka).Height / 2.0F - 2));
                                }
                                else
                                {
                                    progressBarCalosc.Value = progressBarCalosc.Maximum;
                                    info = "100 % (" + Lang.plik + " " + ilosc_pozycje_odczytane + "/" + ilosc_pozycji_do_odczytu_ogolem + ")";
                                    gr.DrawString(info, czcionka, Brushes.Red,
                                        new PointF(progressBarCalosc.Width / 2
                                            - gr.MeasureString(info, czcionka).Width / 2.0F,
                                        progressBarCalosc.Height / 2 - gr.MeasureString(info, czcionka).Height / 2.0F - 2));
                                }

                                v = (int)(zapisDlPChrTablica / 10);
                                if (v < progressBarPlik.Maximum)
                                {
                                    progressBarPlik.Value = v;
                                    percent = 100 * progressBarPlik.Value / progressBarPlik.Maximum;
                                    info = percent + " %";
                                    grPlik.DrawString(info, czcionka, Brushes.Red,
                                        new PointF(progressBarPlik.Width / 2
                                            - gr.MeasureString(info, czcionka).Width / 2.0F,
                                        progressBarPlik.Height / 2 - gr.MeasureString(info, czcionka).Height / 2.0F - 2));
                                }
                                else
                                {
                                    progressBarPlik.Value = progressBarPlik.Maximum;
                                    info = "100 %";
                                    grPlik.DrawString(info, czcionka, Brushes.Red,
                                        new PointF(progressBarPlik.Width / 2
                                            - gr.MeasureString(info, czcionka).Width / 2.0F,
                                        progressBarPlik.Height / 2 - gr.MeasureString(info, czcionka).Height / 2.0F - 2));
                                }

                                long bajtyDoKonca = zapisDlPF + zapisDlPChr - ilosc_bajtow_pobranych_ogolem;
                                TimeSpan tsb = DateTime.Now - timeStartOnline;
                                if (ilosc_bajtow_pobranych_ogolem > 0)
                                {
                                    if (bajtyDoKonca > 0)
                                    {
                                        tsb = new TimeSpan(tsb.Ticks * bajtyDoKonca / ilosc_bajtow_pobranych_ogolem);
                                        lDoKonca.Text = string.Format(Lang.Do_konca_ok + " {0}h {1:00}m {2:00}s", (long)tsb.Hours, tsb.Minutes, tsb.Seconds);
                                    }
                                    else
                                    {
                                        lDoKonca.Text = "";
                                    }
                                }

                                Thread.Sleep(1000);
                                Application.DoEvents();
                            }
                            // Same completion steps as for PF: append, sign, then fail or log the
                            // duration.
                            plik.Close();
                            dopiszPlikDoPamieci(nazwaPChr, tymPlik);

                            if (bylBlad)
                            {
                                if (connectDialog.polaczonyZKasaPrzezLAN && comm.wyjscieRaportu == "")
                                {
                                    comm.wyjscieRaportu = lann.pokazStatus();
                                }
                                throw new Exception(comm.wyjscieRaportu);
                            }
                            else
                            {
                                if (!przerwano)
                                {
                                    TimeSpan timeDoTymi2 = DateTime.Now - timeFile;
                                    string[] tabE = timeDoTymi2.ToString().Split(':');
                                    loguj(string.Format(Lang.Zakonczono_pobieranie_pliku + " {0} (" + Lang.czas_pobierania + ": {1}h {2}m {3}s)",
                                        nazwaPChr, tabE[0], tabE[1], tabE[2]), false);

                                    iloscOperacjiOdczytu++;
                                }
                            }
                        }
                        else
                        {
                            if (File.Exists(nazwaTymPliku2 + ".sig"))
                            {
                                File.Move(nazwaTymPliku2 + ".sig", nazwaPChr + ".sig");
                            }
                            loguj(Lang.cardReadingInfoPlikJestAktualny, true);
                        }
                    }
                }
                // The caller's success flag is true only when the user did not abort.
                dataBackupForm.odczytOK = !przerwano;
                if (!przerwano)
                {
                    progressBarCalosc.Value = progressBarCalosc.Maximum;
                    progressBarPlik.Value = progressBarPlik.Maximum;
                    info = Lang.Odczyt_calosci_OK;

                    TimeSpan timeDoTymi = DateTime.Now - timeStart;
                    // Total duration split on ':' for the hours, minutes and seconds text.
                    string[] tabD = timeDoTymi.ToString().Split(':');
                    loguj(string.Format(Lang.Koniec_pobierania_Calkowity_czas_operacji + ": {0}h {1}m {2}s", tabD[0], tabD[1], tabD[2]), false);

                    infoPlik = "100 %";
                    progressBarCalosc.Value = progressBarCalosc.Maximum;
                }
                // Repaints the form so Paint draws the final info text over the full bars.
                this.Refresh();
                this.Invalidate(true);
            }
            catch (Exception ex)
            {
                // The user sees only the message; the full exception with stack trace goes to the
                // file log.
                MessageBox.Show(this, ex.Message, Lang.Blad, MessageBoxButtons.OK, MessageBoxIcon.Error);
                fileFunctions.loguj(ex.ToString());
                dataBackupForm.odczytOK = false;
                return;
            }
            finally
            {
                // Runs after success, early return or error: clears the estimate, resets the stop
                // flag, closes the port and relabels the button, which its click handler then
                // reads as a Close button.
                lDoKonca.Text = "";
                zakoncz = false;
                bPrzerwijOdczyt.Text = Lang.Zamknij;
                comm.zamknijPort();
                loguj(Lang.Ilosc_pobranych_plikow + ": " + iloscOperacjiOdczytu.ToString(), false);
                loguj(Lang.KONIEC_ODCZYTU, true);
                bPrzerwijOdczyt.Focus();
                // Esc now triggers the Close button.
                this.CancelButton = bPrzerwijOdczyt; //można zamknąć okno klawiszem ESC
            }
        }

        /// <summary>
        /// Appends the temporary file to the memory file in 8192-byte chunks and signs the result;
        /// on abort the memory file stays untouched, and the temp file is deleted in every case.
        /// </summary>
        private void dopiszPlikDoPamieci(string nazwaPlikuPamieci, string nazwaPlikuTymczasowego)
        {
            if (!przerwano)
            {
                //wpisywanie pliku tymczasowego do pliku pamieci (na koniec)
                using (FileStream plikDocelowy = new FileStream(nazwaPlikuPamieci, FileMode.Append))
                {
                    byte[] bufor = new byte[8192];
                    using (FileStream uchwytTymczasowego = new FileStream(nazwaPlikuTymczasowego, FileMode.Open))
                    {
                        int odczyt;
                        while ((odczyt = uchwytTymczasowego.Read(bufor, 0, bufor.Length)) > 0)
                        {
                            plikDocelowy.Write(bufor, 0, odczyt);
                        }
                    }

                    // For a virtual register's FM file the length after appending is saved to the
                    // pointer file, so the next read can cut back the 0xFF padding added by
                    // uzupelnijPFKW.
                    if (comm.toJestKasaWirtualna() && nazwaPlikuPamieci.StartsWith("FM")) //zapisywanie wskaźnika ostatnio wczytanego bajtu
                    {
                        fileFunctions.skasujPlik(plikWskaznika, false);

                        List<byte> fileCountBytes = new List<byte>();
                        // Stores decimal digits least significant first, e.g. position 1234 is
                        // saved as the bytes 4, 3, 2, 1; position 0 gives an empty file.
                        for (long x = plikDocelowy.Position; x > 0; x /= 10)
                            fileCountBytes.Add((byte)(x % 10));

                        File.WriteAllBytes(plikWskaznika, fileCountBytes.ToArray());
                    }
                }

                podpiszPlik(nazwaPlikuPamieci);
            }

            fileFunctions.skasujPlik(nazwaPlikuTymczasowego, false);
        }

        /// <summary>
        /// The padding goes past the real data, so the true length is kept in the pointer file and
        /// restored by znajdzIZamienNajwiekszyPlik before the next resume.
        /// </summary>
        private void uzupelnijPFKW(string nazwaPlikuPamieci)
        {
            //uzupelnienie pliku PF w przypadku kasy wirtualnej danymi "FF" do długości 64M
            byte[] bufor = new byte[8192];

            for (int i = 0; i < bufor.Length; i++)
                bufor[i] = 255;           
            
            // Writes whole 8192-byte chunks of 0xFF until the length reaches 67108864 bytes, then
            // cuts back because the last chunk can overshoot, e.g. 67 108 000 bytes grows to 67
            // 116 192 and is set to 67 108 864.
            using (FileStream fs = new FileStream(nazwaPlikuPamieci, FileMode.Append))
            {
                while (fs.Position < 67108864)
                    fs.Write(bufor, 0, bufor.Length);
                fs.SetLength(67108864);
            }

            // Content changed, so the signature is written again.
            podpiszPlik(nazwaPlikuPamieci);
        }

        /// <summary>
        /// Finds &lt;prefix&gt;*.bin files in the current directory; in incremental mode the
        /// largest is kept if its .sig matches, and it is renamed with its signature to the new
        /// name; its length is returned as the resume offset. All other matches are deleted, and 0
        /// means read from the start.
        /// </summary>
        private long znajdzIZamienNajwiekszyPlik(string poczatekNazwyPliku, string nazwaZapisywanegoPliku, out string nazwaNajwiekszegoPliku)
        {
            nazwaNajwiekszegoPliku = "";

            string[] pliki = Directory.GetFiles(Directory.GetCurrentDirectory(),
                poczatekNazwyPliku + "*.bin");
            string najwiekszyPlik = "";
            long dl = 0;

            // In a full read nothing is chosen, so the loop below deletes every earlier file and
            // the method returns 0.
            if (pelnyOdczyt == false)
            {
                foreach (string pliczek in pliki)
                {
                    FileInfo fi = new FileInfo(pliczek);
                    if (fi.Length > dl)
                    {
                        dl = fi.Length;
                        najwiekszyPlik = pliczek;
                    }
                }

                // A largest file whose signature is missing or no longer matches its content is
                // deleted, so reading restarts from zero rather than appending to unverified data.
                if (File.Exists(najwiekszyPlik + ".sig"))
                {
                    string podpisWWindows = File.ReadAllText(najwiekszyPlik + ".sig");
                    if (!podpisWWindows.Equals(obliczPodpisPliku(najwiekszyPlik)))
                        fileFunctions.skasujPlik(najwiekszyPlik, false);
                }
                else
                {
                    fileFunctions.skasujPlik(najwiekszyPlik, false);
                }

                // Returns the chosen file's old full path; callers use it to find the old
                // signature.
                nazwaNajwiekszegoPliku = najwiekszyPlik;
            }

            foreach (string pliczek in pliki)
            {
                if (!pliczek.Equals(najwiekszyPlik))
                {
                    fileFunctions.skasujPlik(pliczek, false);
                    fileFunctions.skasujPlik(pliczek + ".sig", false);
                }
            }

            // The chosen file can have been deleted above, in which case nothing is renamed and 0
            // is returned.
            if (File.Exists(najwiekszyPlik)) //na podstawie pliku wskaźnika zmieniana jest długość ostatniego pliku PF wg przeglądarki
            {
                if (comm.toJestKasaWirtualna() && poczatekNazwyPliku.StartsWith("FM"))
                {
                    if (File.Exists(plikWskaznika))
                    {
                        try
                        {
                            byte[] fileCountBytes = File.ReadAllBytes(plikWskaznika);
                            dl = 0;
                            // Rebuilds the length from digits stored least significant first:
                            // bytes 4, 3, 2, 1 give 4 + 30 + 200 + 1000 = 1234.
                            for (int i = 0; i < fileCountBytes.Length; i++)
                            {
                                dl += (long)(Math.Pow(10, i) * fileCountBytes[i]);
                            }

                            // Attributes are set to Normal before the file is opened for
                            // truncation.
                            File.SetAttributes(najwiekszyPlik, FileAttributes.Normal);
                            // Only a length within the 64 MiB padded size is applied; a larger
                            // value leaves the file as it is.
                            if (dl <= 67108864)
                            {
                                using (FileStream fs = new FileStream(najwiekszyPlik, FileMode.Open))
                                {
                                    fs.SetLength(dl);
                                }
                            }
                        }
                        catch
                        {
                            // An unreadable pointer file discards the old file, so the next read
                            // starts from the beginning.
                            fileFunctions.skasujPlik(najwiekszyPlik, false);
                            return 0;
                        }
                    }
                    else
                    {
                        fileFunctions.skasujPlik(najwiekszyPlik, false);
                        return 0;
                    }
                }

                // The signature is moved too; it was checked against the padded content before any
                // truncation.
                File.Move(najwiekszyPlik, nazwaZapisywanegoPliku);
                File.Move(najwiekszyPlik + ".sig", nazwaZapisywanegoPliku + ".sig");
                return dl;
            }

            return 0;
        }

        /// <summary>
        /// One button with two roles, chosen by its current text: after the finally block has set
        /// it to Lang.Zamknij it closes the dialog, otherwise it requests a stop.
        /// </summary>
        private void bPrzerwijOdczyt_Click(object sender, EventArgs e)
        {
            if (bPrzerwijOdczyt.Text == Lang.Zamknij)
            {
                this.Close();
                return;
            }
            // przerwano marks the session as aborted and zakoncz ends the running loops; the
            // button shows a wait text until the finally block relabels it.
            przerwano = true;
            zakoncz = true;
            bPrzerwijOdczyt.Text = Lang._Czekaj;
            loguj(Lang.Przerwano_odczyt, true);
            info = "";
            dataBackupForm.odczytOK = false;
        }

        /// <summary>
        /// Draws the stored texts again on each repaint, since text drawn through CreateGraphics
        /// does not survive a repaint.
        /// </summary>
        private void cardReadingInfoDialog_Paint(object sender, PaintEventArgs e)
        {
            if (gr != null)
                gr.DrawString(info, czcionka, Brushes.Red,
                    new PointF(progressBarCalosc.Width / 2
                        - gr.MeasureString(info, czcionka).Width / 2.0F,
                    progressBarCalosc.Height / 2 - gr.MeasureString(info, czcionka).Height / 2.0F - 2));

            if (grPlik != null)
                grPlik.DrawString(infoPlik, czcionka, Brushes.Red,
                    new PointF(progressBarPlik.Width / 2
                        - gr.MeasureString(infoPlik, czcionka).Width / 2.0F,
                    progressBarPlik.Height / 2 - gr.MeasureString(infoPlik, czcionka).Height / 2.0F - 2));
        }

        /// <summary>
        /// Appends a line stamped with the local time; for red lines the just-appended text is
        /// selected and coloured.
        /// </summary>
        private void loguj(string text, bool naCzerwono)
        {
            string txt = "[" + DateTime.Now.ToString() + "] " + text + "\n";

            if (naCzerwono)
            {
                rtb.AppendText(txt);
                rtb.Select(rtb.Text.Length - txt.Length, txt.Length);
                rtb.SelectionColor = Color.Red;
            }
            else
            {
                rtb.AppendText(txt);
            }
        }

        /// <summary>
        /// In the base language the plural of the byte word follows the number: 1 gives "bajt",
        /// endings 5-19 of the last two digits give "bajtów", last digit 2-4 "bajty", else
        /// "bajtów"; e.g. 22 is "bajty", 12 and 101 are "bajtów".
        /// </summary>
        string bytes(long x)
        {
            if (Lang.jezykPodstawowy)
            {
                if (x == 1) return " bajt";
                byte xx = (byte)(x % 100);
                if (xx >= 5 && xx <= 19) return " bajtów";
                xx = (byte)(x % 10);
                if (xx == 2 || xx == 3 || xx == 4)
                    return " bajty";
                else
                    return " bajtów";
            }
            // Other languages only tell one from many.
            if (x == 1) return Lang.Byte;
            return Lang.Bytes;
        }

        /// <summary>
        /// SHA-1 of the file content as 40 uppercase hex digits without dashes; the same format is
        /// written to and compared with .sig files.
        /// </summary>
        private string obliczPodpisPliku(string nazwa)
        {
            FileStream plik = File.OpenRead(nazwa);
            string podpis = BitConverter.ToString(SHA1.Create().ComputeHash(plik)).Replace("-", "");
            plik.Close();

            return podpis;
        }

        /// <summary>
        /// Resolves both paths in full and adds a trailing separator to each, so base\dir2 is not
        /// taken as inside base\dir, and a path equal to the base still counts; the comparison
        /// ignores case, and any path error returns false.
        /// </summary>
        private static bool lezyWKatalogu(string sciezka, string katalogBazowy)
        {
            try
            {
                string baza = Path.GetFullPath(katalogBazowy).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                string pelna = Path.GetFullPath(sciezka).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                return pelna.StartsWith(baza, StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Replaces the file's .sig with the hash of its current content.
        /// </summary>
        private void podpiszPlik(string nazwa)
        {
            string nazwaSig = nazwa + ".sig";
            fileFunctions.skasujPlik(nazwaSig, false);

            File.WriteAllText(nazwaSig, obliczPodpisPliku(nazwa));
        }

        /// <summary>
        /// Runs before Shown; a failure to change the theme is only logged, and the read still goes
        /// ahead with the default bar look.
        /// </summary>
        private void cardReadingInfoDialog_Load(object sender, EventArgs e)
        {
            try
            {
                SetWindowTheme(progressBarCalosc.Handle, "", "");
                SetWindowTheme(progressBarPlik.Handle, "", "");
            }
            catch (Exception ex)
            {
                fileFunctions.loguj(ex.ToString());
            }
        }
    }
}
