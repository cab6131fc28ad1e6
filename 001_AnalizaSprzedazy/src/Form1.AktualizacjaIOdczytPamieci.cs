/*
 * Handles Form1 menu actions for four jobs: updating the program over FTP, opening fiscal-memory
 * (FM_*.bin) and protected-memory (PM_*.bin) files, reading a periodic report created on the
 * connected device, and verifying the days listed in listaDob. Updates start from
 * checkOnServerVersion, which reads the server file's modification date.
 * sprawdzAktualizacjeAutomatycznie compares that date with dataWersjiDoSprawdzenia and hands a
 * newer one to migajAktualizacja. migajAktualizacja either downloads silently in
 * pobieranieAktualizacji or asks the user and calls aktualizuj. Both download paths extract
 * matching zip entries into the startup folder, and aktualizuj then restarts through
 * resetAplikacji. Long operations show a splash form on its own thread (pokazSplash, ustawSplash,
 * zamknijSpl). comm.opEnd is the completion flag between worker threads and UI loops that poll it.
 * The static memoryViewer.listaBitmap is saved before the memory viewers open and restored after
 * they close.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;
using System.IO;
using System.Management;
using System.Net;
using System.Net.NetworkInformation;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Windows.Forms.DataVisualization.Charting;
using ZXing;
using ZXing.Common;
using System.Xml.Serialization;
using System.Reflection;
using Ionic.Zip;

namespace AnalizaSprzedazy
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Builds one daneDoWeryfikacji per listaDob row from fixed columns: day number (0), unique
        /// number (2), file (3), the DaneDoby signature (7) and the verification state (9). After
        /// verifyForm closes, it copies verifyForm.stanWeryfikacji back into column 9 by position.
        /// This relies on the dialog keeping the list order and returning at least one state per
        /// row. Without data it shows an error, and without a connection it returns without a
        /// message.
        /// </summary>
        private void weryfikacjaKartyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listaDob.RowCount == 0)
            {
                blad(Lang.Brak_danych);
                return;
            }
            if (!isConnected(false))
            {
                return;
            }
            List<daneDoWeryfikacji> daneDoWeryfikacji = new List<daneDoWeryfikacji>();
            foreach (DataGridViewRow r in listaDob.Rows)
            {
                daneDoWeryfikacji dd;
                dd = new daneDoWeryfikacji();
                dd.numerDoby = r.Cells[0].Value.ToString();
                dd.plik = r.Cells[3].Value.ToString();
                dd.podpisPliku = ((DaneDoby)r.Cells[7].Value).podpisDoby;
                dd.numerUnikatowy = r.Cells[2].Value.ToString();
                dd.stanWeryfikacji = (CheckState)r.Cells[9].Value;
                daneDoWeryfikacji.Add(dd);
            }
            using (verifyForm verifyForm = new verifyForm(daneDoWeryfikacji))
            {
                verifyForm.ShowDialog(this);
                for (int i = 0; i < listaDob.RowCount; i++)
                {
                    // Index i matches because the list was filled in row order in the loop above.
                    listaDob[9, i].Value = verifyForm.stanWeryfikacji[i];
                }
            }
        }

        /// <summary>
        /// Returns the SHA-1 of the file as 40 uppercase hex digits. BitConverter.ToString gives
        /// pairs such as "AB-CD", and the Replace drops the dashes. When comm.nowaWeryfikacja is
        /// set, only the part of the file before a trailing footer is hashed.
        /// </summary>
        public static string CalculateSHA1(string file)
        {
            using (var sha1 = new SHA1CryptoServiceProvider())
            {
                var buffer = File.ReadAllBytes(file);
                if (comm.nowaWeryfikacja)
                {//nowa weryfikacja, odcinamy stopkę
                    // Scans backwards from 35 bytes before the end for the last byte 10 (line
                    // feed) and keeps everything up to and including it. Example: a 100-byte file
                    // with line feeds at 60 and 70 starts scanning at 65, finds 60 and hashes 61
                    // bytes. With no line feed found, or a file under 35 bytes so the loop never
                    // runs, the whole file is hashed.
                    for (int i = buffer.Length - 35; i >= 0; i--)
                        if (buffer[i] == 10)
                        {
                            Array.Resize(ref buffer, i + 1);
                            break;
                        }
                }
                return BitConverter.ToString(sha1.ComputeHash(buffer)).Replace("-", "");
            }
        }

        private void sprawdźaktualizacjeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A non-empty value means an update was already downloaded and extracted, so the user
            // is offered a restart instead of a new download.
            string v = rejestr.odczytAktualizacji();
            if (!string.IsNullOrEmpty(v))
            {
                if (pytanie(Lang.zostala_pobrana_aktualizacja_uruchomic_ponownie) == DialogResult.Yes)
                    resetAplikacji();
                return;
            }
            // Clearing the flag makes aktualizuj run its own date comparison and ask before
            // downloading.
            jestAktualizacja = false;
            aktualizuj(false);
        }

        /// <summary>
        /// Manual update in three FTP requests. MDTM reads the server file date, unless an update
        /// is already known. SIZE reads the length, which sets the progress bar. RETR downloads on
        /// a worker thread while this thread pumps messages until comm.opEnd. The zip is then
        /// extracted into the startup folder and the application restarts. Returns early on any
        /// server reply other than 213, on a user "No", on a cancelled download or on an error.
        /// </summary>
        private void aktualizuj(bool czyZOknaAktualizacji = false)
        {
            // pobieranieAktualizacji sets this flag while it downloads, and both paths write the
            // same files in the startup folder.
            if (trwaAutomatycznePobieranieAktualizacji)
            {//już jest pobierania cyklicznie - uniedostępniamy stary mechanizm aktualizacji
                info(Lang.trwa_juz_automatyczne_pobieranie);
                return;
            }
            bool bladPobieraniaAktualizacji = false;
            string tmpFile = "";
            try
            {
                Stream responseStream;
                {
                    FtpWebRequest request = (FtpWebRequest)WebRequest.Create(adres);

                    request.KeepAlive = false;
                    request.Timeout = 10000;
                    request.Method = "MDTM";
                    request.Credentials = new NetworkCredential(login, haslo);
                    request.Proxy = null;

                    FtpWebResponse response = (FtpWebResponse)request.GetResponse();
                    responseStream = response.GetResponseStream();
                    StreamReader reader = new StreamReader(responseStream);

                    // Coming from the update window, sprawdzAktualizacjeAutomatycznie has already
                    // compared dates, so the comparison and the question below are skipped.
                    if (czyZOknaAktualizacji)
                    {
                        jestAktualizacja = true;
                    }
                    if (!jestAktualizacja)
                    {
                        // The MDTM status description has the form "213 YYYYMMDDHHMMSS", so the
                        // first token is the reply code and the second is the time stamp.
                        string[] odpowiedz = response.StatusDescription.Split(' ');
                        response.Close();
                        responseStream.Close();

                        int date = Int32.Parse(odpowiedz[0]);
                        // 213 is the FTP file-status reply. Any other code is shown to the user as
                        // a server error.
                        if (date != 213)
                        {
                            blad(Lang.Blad_odpowiedzi_z_serwera + " (" + date.ToString() + ")");
                            Activate();
                            return;
                        }

                        // Keeps YYYYMMDD. For digit strings of equal length, string order matches
                        // date order, so an equal or older server date means the installed version
                        // is current.
                        string value = odpowiedz[1].Trim().Substring(0, 8);

                        if (value.CompareTo(dataWersjiDoSprawdzenia) <= 0)
                        {
                            info(Lang.Posiadasz_aktualna_wersje_programu);
                            Activate();
                            return;
                        }
                        if (pytanie(Lang.Jest_dostepna_nowsza_wersja_programuCzy_chcesz_ja_pobrac) == DialogResult.No)
                        {
                            Activate();
                            return;
                        }
                    }

                    // SIZE replies with "213 <bytes>". The byte count becomes the splash maximum
                    // as downLen + 1.
                    request = (FtpWebRequest)WebRequest.Create(adres);

                    request.KeepAlive = false;
                    request.Timeout = 10000;
                    request.Method = "SIZE";
                    request.Credentials = new NetworkCredential(login, haslo);
                    request.Proxy = null;

                    response = (FtpWebResponse)request.GetResponse();

                    string[] odpowiedz2 = response.StatusDescription.Split(' ');
                    response.Close();

                    int date1 = Int32.Parse(odpowiedz2[0]);
                    if (date1 != 213)
                    {
                        blad(Lang.Blad_odpowiedzi_z_serwera + " (" + date1.ToString() + ")");
                        Activate();
                        return;
                    }

                    response.Close();
                    responseStream.Close();
                    Int64 downLen = Int64.Parse(odpowiedz2[1]);

                    // Busy-waits until the splash thread is alive and its form is Created, so
                    // ustawSplash is not called before the form exists.
                    t1 = new Thread(pokazSplash);
                    t1.Start();
                    do
                    {
                    } while (!t1.IsAlive);
                    Thread.Sleep(200);
                    do
                    {
                    } while (!splash.Created);
                    ustawSplash(Lang.Czekaj_trwa_pobieranie, 0, (int)downLen + 1);
                    Thread.Sleep(100);
                    // Cleared here. The worker sets it back to true on success, in its catch and
                    // in its finally, so the wait loop below always ends once the worker finishes.
                    comm.opEnd = false;
                    // The worker assigns the captured request, response, responseStream and
                    // tmpFile variables. The code after the wait loop reads tmpFile from them.
                    // Data is copied in 32 KB chunks, and the splash is updated with the running
                    // byte total after each chunk.
                    new Thread(() =>
                    {
                        try
                        {
                            request = (FtpWebRequest)WebRequest.Create(adres);

                            request.Timeout = 10000;
                            request.Method = "RETR";
                            request.Credentials = new NetworkCredential(login, haslo);
                            response = (FtpWebResponse)request.GetResponse();
                            responseStream = response.GetResponseStream();

                            tmpFile = Path.GetTempFileName();
                            FileStream tmpStr = File.Create(tmpFile);

                            byte[] buffer = new byte[32 * 1024];
                            int readCount;
                            long readSoFar = 0;
                            while ((readCount = responseStream.Read(buffer, 0, buffer.Length)) > 0)
                            {
                                // splash.koniec is set when the user stops the download. The
                                // partial file is then closed and left unextracted, because the
                                // check after the wait loop reports the interruption.
                                if (splash.koniec)
                                    break;
                                tmpStr.Write(buffer, 0, readCount);
                                readSoFar += readCount;
                                ustawSplash("", (int)readSoFar, 0);
                                Application.DoEvents();
                            }
                            tmpStr.Close();
                            try
                            {
                                responseStream.Close();
                            }
                            catch
                            { }
                            try
                            {
                                response.Close();
                            }
                            catch
                            { }
                            comm.opEnd = true;
                        }
                        catch (Exception ex)
                        {
                            zamknijSpl();
                            comm.opEnd = true;
                            bladPobieraniaAktualizacji = true;
                            this.BeginInvoke(new MethodInvoker(() =>
                            {
                                blad(ex.Message.Replace("zwrci", "zwróci") + "\n" + Lang.updateErrorText);
                            }));
                        }
                        finally
                        {
                            status.Text = "";
                            comm.opEnd = true;
                        }
                    }).Start();
                }
            }
            catch (Exception e)
            {
                fileFunctions.loguj(e.ToString());
                comm.opEnd = true;
                blad(Lang.Blad_polaczenia_FTP + ":\n" + e.Message.Replace("zwrci", "zwróci"));
                Activate();
                return;
            }
            // Pumps UI messages every 100 ms until the worker sets comm.opEnd.
            while (!comm.opEnd)
            {
                Application.DoEvents();
                Thread.Sleep(100);
            }
            if (bladPobieraniaAktualizacji)
                return;
            if (splash.koniec)
            {
                info(Lang.Aktualizacja_zostala_przerwana);
                return;
            }
            // The current directory is set to the startup folder so the relative names in
            // File.Exists and File.Move resolve there. Only entries whose ToString contains
            // "32bit/bez ins" are extracted, with folders flattened.
            ZipFile zip = ZipFile.Read(tmpFile);
            Directory.SetCurrentDirectory(Application.StartupPath);
            string nazwaPliku = "";
            try
            {
                int ind = 0;
                zip.FlattenFoldersOnExtract = true;
                foreach (ZipEntry e in zip)
                {
                    nazwaPliku = e.FileName.Substring(e.FileName.LastIndexOf('/') + 1);
                    if (!e.IsDirectory)
                    {
                        // An existing file with the same name is hidden and renamed to "!!!!.0",
                        // "!!!!.1" and so on. This frees the original name for Extract.
                        if (File.Exists(nazwaPliku) && e.ToString().IndexOf("32bit/bez ins") >= 0)
                        {
                            File.SetAttributes(nazwaPliku, FileAttributes.Hidden);
                            File.Move(nazwaPliku, "!!!!." + ind++);
                        }
                        if (e.ToString().IndexOf("32bit/bez ins") >= 0)
                        {
                            e.Extract(Application.StartupPath, ExtractExistingFileAction.OverwriteSilently);
                        }
                        // Runs for every non-directory entry, whether or not it was extracted, and
                        // again before the restart.
                        rejestr.zapiszAktualizacje();
                    }
                }
            }
            catch (Exception e2)
            {
                // On a failed rename or extraction, logs the error, shows the entry name and
                // deletes that entry's name with ".tmp" appended. The program is not restarted.
                fileFunctions.loguj(e2.ToString());
                blad(Lang.Blad_dekompresji + ":\n" + e2.Message + " (" + nazwaPliku + ")");
                Activate();
                fileFunctions.skasujPlik(nazwaPliku + ".tmp", false);
                return;
            }
            zamknijSpl();
            info(Lang.Program_zostanie_zresetowany);
            rejestr.zapiszAktualizacje();
            resetAplikacji();
        }

        /// <summary>
        /// The restart thread is a foreground thread, so the process stays alive after
        /// Application.Exit. A background thread would end with the main thread before it could
        /// launch the new instance.
        /// </summary>
        public void resetAplikacji()
        {
            Thread watek = new Thread(reset);
            watek.IsBackground = false;//wyjątkowo, niestety
            watek.Start();
            fileFunctions.loguj("reset1");
            Application.Exit();
        }

        /// <summary>
        /// Polls every 500 ms until koniecZamykania is set, then starts a new instance of the same
        /// executable with the argument "ASupd!!!". If the flag is never set, the process keeps
        /// waiting.
        /// </summary>
        private void reset()
        {
            while (!koniecZamykania)
            {
                Thread.Sleep(500);
            }
            Process.Start(Application.ExecutablePath, "ASupd!!!");
        }

        private void numer1_ValueChanged(object sender, EventArgs e)
        {
            // Raising numer2.Minimum keeps the range ordered. NumericUpDown lifts a smaller numer2
            // value up to the new minimum.
            numer2.Minimum = numer1.Value;
        }

        private void data1_ValueChanged(object sender, EventArgs e)
        {
            // Same rule for dates. DateTimePicker moves a data2 value below MinDate up to it.
            data2.MinDate = data1.Value;
        }

        private void numer1_Validating(object sender, CancelEventArgs e)
        {
            // Rewrites the text from Value so the box shows the number the control actually holds
            // after typing.
            numer1.Text = numer1.Value.ToString();
        }

        private void numer2_Validating(object sender, CancelEventArgs e)
        {
            numer2.Text = numer2.Value.ToString();
        }

        /// <summary>
        /// Returns true and puts the server file date as YYYYMMDD in date when the MDTM reply code
        /// is 213. Otherwise it returns false with an error text or exception message in date. The
        /// timeout is 20 s, against 10 s in aktualizuj. A successful check also calls
        /// rejestr.saveCorrectUpdateCheck.
        /// </summary>
        private bool checkOnServerVersion(ref string date)
        {
            try
            {
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(adres);

                request.KeepAlive = false;
                request.Timeout = 20000;
                request.Method = "MDTM";

                request.Credentials = new NetworkCredential(login, haslo);

                request.Proxy = null;
                FtpWebResponse response = (FtpWebResponse)request.GetResponse();
                Stream responseStream = response.GetResponseStream();
                StreamReader reader = new StreamReader(responseStream);

                string[] odpowiedz = response.StatusDescription.Split(' ');
                response.Close();
                responseStream.Close();

                int t = Int32.Parse(odpowiedz[0]);
                if (t != 213)
                {
                    date = "Błąd odpowiedzi z serwera! (" + t.ToString() + ")";
                    return false;
                }

                rejestr.saveCorrectUpdateCheck("");
                date = odpowiedz[1].Trim().Substring(0, 8);
                return true;
            }
            catch (Exception e)
            {
                date = e.Message;
                fileFunctions.loguj(e.ToString());
                return false;
            }
        }

        private void sprawdzAktualizacjeAutomatycznie()
        {
            // Runs once per instance. Later calls return at once.
            if (juzSprawdzalemAktualizacje)
                return;
            juzSprawdzalemAktualizacje = true;
            string date = "";
            if (!checkOnServerVersion(ref date))
                return;

            // Continues only when the server date is newer than this version and differs from the
            // date the user chose to skip (option 4 in migajAktualizacja).
            if (date.CompareTo(dataWersjiDoSprawdzenia) <= 0)
                return;
            string value = rejestr.odczytajPomijanaDate();

            if (value.Equals(date))
                return;

            // Setting this flag makes aktualizuj skip its own date check when it is called from
            // the dialog.
            jestAktualizacja = true;
            migajAktualizacja(date);
        }

        /// <summary>
        /// Silent download used when autoUpdate is "1". It shows no splash and no prompt, and it
        /// does not restart. trwaAutomatycznePobieranieAktualizacji blocks a second run and blocks
        /// aktualizuj. The flag is cleared in finally, right after the download and before
        /// extraction. Files extracted here replace the old ones under their original names, so the
        /// new version loads at the next start.
        /// </summary>
        private void pobieranieAktualizacji()
        {
            if (trwaAutomatycznePobieranieAktualizacji)
            {
                fileFunctions.loguj("Już pobieram");
                return;
            }
            bool bladFTP = false;
            string tmpFile;
            try
            {
                trwaAutomatycznePobieranieAktualizacji = true;
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(adres);
                request.Timeout = 10000;
                request.Method = "RETR";
                request.Credentials = new NetworkCredential(login, haslo);

                FtpWebResponse response = (FtpWebResponse)request.GetResponse();
                Stream responseStream = response.GetResponseStream();

                tmpFile = fileFunctions.plikTymczasowy();
                FileStream tmpStr = File.Create(tmpFile);

                rejestr.zapiszPlikAktualizacji(tmpFile);//pamiętamy gdzie ściągnęliśmy plik - będzie usunięty podczas restartu aplikacji

                byte[] buffer = new byte[32 * 1024];
                int readCount;
                while ((readCount = responseStream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    tmpStr.Write(buffer, 0, readCount);
                }

                tmpStr.Close();
                responseStream.Close();
                response.Close();
            }
            catch (Exception e)
            {
                // Any FTP or file error ends the method after logging. Nothing is shown to the
                // user.
                bladFTP = true;
                fileFunctions.loguj(e.ToString());
                return;
            }
            finally
            {
                trwaAutomatycznePobieranieAktualizacji = false;
            }
            if (bladFTP)
                return; 

            skasujPlikiTymczasowe();//przy uruchamianiu aplikacji po aktualizacji 
            // Same extraction rules as in aktualizuj: only "32bit/bez ins" entries are extracted,
            // and existing files are first hidden and renamed to "!!!!.<n>".
            ZipFile zip = ZipFile.Read(tmpFile);
            Directory.SetCurrentDirectory(Application.StartupPath);
            string nazwaPliku = "";
            try
            {
                int ind = 0;
                zip.FlattenFoldersOnExtract = true;
                foreach (ZipEntry e in zip)
                {
                    nazwaPliku = e.FileName.Substring(e.FileName.LastIndexOf('/') + 1);
                    if (!e.IsDirectory)
                    {
                        if (File.Exists(nazwaPliku) && e.ToString().IndexOf("32bit/bez ins") >= 0)
                        {
                            File.SetAttributes(nazwaPliku, FileAttributes.Hidden);
                            File.Move(nazwaPliku, "!!!!." + ind++);
                        }
                        if (e.ToString().IndexOf("32bit/bez ins") >= 0)
                        {
                            e.Extract(Application.StartupPath, ExtractExistingFileAction.OverwriteSilently);
                        }
                        rejestr.zapiszAktualizacje();
                    }
                }
            }
            catch (Exception e2)
            {
                fileFunctions.loguj(e2.ToString());
                blad(Lang.Blad_dekompresji + ":\n" + e2.Message + " (" + nazwaPliku + ")");
                Activate();
                fileFunctions.skasujPlik(nazwaPliku + ".tmp", false);
                return;
            }
        }

        /// <summary>
        /// With autoUpdate "1", downloads on a foreground thread, so closing the form does not end
        /// the download. Otherwise it shows updateInfo on the UI thread through BeginInvoke. The
        /// date is turned from YYYYMMDD into "DD.MM.YYYYr.".
        /// </summary>
        private void migajAktualizacja(string data)
        {
            if (opcjeProgramu.autoUpdate == "1")
            {
                Thread watek = new Thread(pobieranieAktualizacji);
                watek.IsBackground = false;//wyjątkowo, niestety
                watek.Start();
                return;
            }
            this.BeginInvoke(new MethodInvoker(() => 
            {
                string r = data.Substring(6, 2) + "." + data.Substring(4, 2) + "." + data.Substring(0, 4) + "r.";
                updateInfo g = new updateInfo(this, r);
                g.ShowDialog();
                switch (g.wyjscie)//1 - aktualizuj, 2 - zawsze automatycznie, 3 - nie teraz, 4 - nie pokazuj już
                {
                    case 1:
                        aktualizuj(true);
                        break;
                    // Saves autoUpdate = "1" in the registry so later checks take the silent path,
                    // then updates now.
                    case 2:
                        rejestr.zapisRejestru("autoUpdate", "1");
                        aktualizuj(true);
                        break;
                    case 3:
                        Activate();
                        break;
                    case 4://nie pokazuj tego okna z danymi wersji, zaczekaj aż będzie dostępna nowsza
                        // sprawdzAktualizacjeAutomatycznie compares the saved date with the server
                        // date, so the dialog returns only when a different, newer file appears.
                        rejestr.zapiszPomijanaWersje(data);
                        break;
                }
            }));
        }

        private void odczytPamięciToolStripMenuItem_Click(object sender, EventArgs e)
        {
            onlineCopyScheduler w = new onlineCopyScheduler();
            w.ShowDialog(this);
            Activate();
        }

        /// <summary>
        /// Chooses MemServiceVR.exe when KW is true and MemService.exe otherwise, both in the
        /// startup folder. Returns null after an error message if the file is missing, and every
        /// caller returns on null. The service is only created here. Callers call Start and Stop
        /// themselves.
        /// </summary>
        public Telnelix.MemSerivice sprawdzMemService(bool KW)
        {
            Telnelix.MemSerivice ms;
            string path = Application.StartupPath + (KW ? @"\MemServiceVR.exe" : @"\MemService.exe");
            if (!File.Exists(path))
            {
                blad(Lang.memServiceNieIstnieje);
                return null;
            }
            ms = new Telnelix.MemSerivice(path);
            return ms;
        }

        /// <summary>
        /// Maps the memTypeChooser result: OK gives 1, Yes gives 0, and anything else gives -1.
        /// Callers treat 0 as virtual-register data (KW = true).
        /// </summary>
        private int memoryTypeRead()
        {
            DialogResult d = new memTypeChooser().ShowDialog(this);
            if (d == DialogResult.OK)
                return 1;
            if (d == DialogResult.Yes)
                return 0;
            return -1;//rezygnacja
        }

        private void odczytPlikuPFZPliku()
        {
            int r = memoryTypeRead();
            if (r < 0)
                return;
            odczytDanychPF(r == 0);//false oznacza, że nie jest to pamięć KasyWirtualnej
        }

        /// <summary>
        /// Checks that the matching service executable exists, then opens an FM_*.bin file chosen
        /// from the backupPath folder in the registry. The file goes to memoryViewer with its
        /// second argument set to true.
        /// </summary>
        private void odczytDanychPF(bool KW)
        {
            Telnelix.MemSerivice ms = sprawdzMemService(KW);
            if (ms == null)
                return;

            OpenFileDialog oDiag = new OpenFileDialog();
            oDiag.InitialDirectory = rejestr.odczytRejestru("backupPath");

            oDiag.Title = Lang.otworzPlikTytul;
            oDiag.Filter = Lang.otworzPlikFiltrPamiecFiskalna + "|FM_*.bin";
            oDiag.CheckFileExists = true;
            oDiag.CheckPathExists = true;
            oDiag.Multiselect = false;
            if (oDiag.ShowDialog() == DialogResult.OK)
            {
                memoryViewer mV = new memoryViewer(oDiag.FileName, true, null, KW);
                mV.ShowDialog(this);
            }
        }

        /// <summary>
        /// Opens a PM_*.bin file. With podgladWydrukow set, it shows the printouts. Otherwise it
        /// opens memoryViewer, optionally with a filter. Cancelling the filter dialog aborts, and a
        /// filter with wWyborZakresuFiltra 0 is passed as null, meaning no filter.
        /// </summary>
        private void odczytPlikuPChrZPliku(bool podgladWydrukow, bool filtr, bool daneZKW)
        {
            Telnelix.MemSerivice ms = sprawdzMemService(daneZKW);
            if (ms == null)
                return;

            OpenFileDialog oDiag = new OpenFileDialog();
            oDiag.InitialDirectory = rejestr.odczytRejestru("backupPath");

            oDiag.Title = Lang.otworzPlikTytul;
            oDiag.Filter = Lang.otworzPlikFiltrPamiecChroniona + "|PM_*.bin";
            oDiag.CheckFileExists = true;
            oDiag.CheckPathExists = true;
            oDiag.Multiselect = false;
            if (oDiag.ShowDialog() == DialogResult.OK)
            {
                fileFunctions.loguj("OK " + oDiag.FileName);
                if (podgladWydrukow)
                {
                    onlinePrintOutsViewer cv = new onlinePrintOutsViewer(oDiag.FileName, daneZKW);
                    cv.ShowDialog(this);
                }
                else
                {
                    DaneFiltra daneFiltra = null;
                    if (filtr)
                    {
                        memoryViewerFilter mvf = new memoryViewerFilter(oDiag.FileName);
                        if (mvf.ShowDialog() == DialogResult.Cancel)
                            return;
                        daneFiltra = mvf.daneFiltra;
                        if (daneFiltra.wWyborZakresuFiltra == 0)
                            daneFiltra = null;
                    }
                    memoryViewer mV = new memoryViewer(oDiag.FileName, false, daneFiltra, daneZKW);
                    mV.ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// Same as odczytPlikuPChrZPliku, but the source is the disk chosen in listaDyskowForm.
        /// daneZKasyWirtualnej only chooses which service executable must exist. Both viewers
        /// receive false for the virtual-register argument.
        /// </summary>
        private void odczytPlikuPchrZKarty(bool podgladWydrukow, bool filtr)
        {
            Telnelix.MemSerivice ms = sprawdzMemService(daneZKasyWirtualnej);
            if (ms == null)
                return;
            listaDyskowForm ld = new listaDyskowForm();
            if (ld.ShowDialog(this) == DialogResult.OK)
            {
                if (podgladWydrukow)
                {
                    onlinePrintOutsViewer cv = new onlinePrintOutsViewer(ld.nazwa, false);
                    cv.ShowDialog(this);
                }
                else
                {
                    DaneFiltra daneFiltra = null;
                    if (filtr)
                    {
                        memoryViewerFilter mvf = new memoryViewerFilter(ld.nazwa);
                        if (mvf.ShowDialog() == DialogResult.Cancel)
                            return;
                        daneFiltra = mvf.daneFiltra;
                        if (daneFiltra.wWyborZakresuFiltra == 0)
                            daneFiltra = null;
                    }
                    memoryViewer mV = new memoryViewer(ld.nazwa, false, daneFiltra, false);
                    mV.ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// Asks the connected device to create a periodic report for the range chosen in
        /// zakresRaporuOkresowego. On success, stores the returned path in the registry under
        /// perReportPath, and odczytRaportu reads that path back. The splash is closed in finally,
        /// and the 300 ms pause comes before odczytRaportu opens a new one. An exception from comm
        /// still propagates after the splash closes.
        /// </summary>
        private void odczytraportuOkresowegoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!isConnected(false))
            {
                return;
            }
            string wynik = "";

            zakresRaporuOkresowego zro = new zakresRaporuOkresowego(false);
            if (zro.ShowDialog(this) == DialogResult.OK)
            {
                bool stworzony;
                try
                {
                    t1 = new Thread(pokazSplash);
                    t1.Start();
                    Thread.Sleep(100);
                    ustawSplash(Lang.Czekaj_trwa_tworzenie_raportu, 0, -1);
                    stworzony = comm.stworzenieRaportuOkresowego(zro.wybranyTypRaportu, zro.wybranyOkresRaportu, new string[] { zro.parametr1, zro.parametr2 }, ref wynik);
                }
                finally
                {
                    if (splash != null && splash.Created)
                    {
                        zamknijSpl();
                        Thread.Sleep(300);
                    }
                }
                if (stworzony)
                {
                    rejestr.zapisRejestru("perReportPath", wynik);
                    odczytRaportu();
                }
                else
                {
                    blad(comm.wyjscieRaportu);
                }
            }
        }

        private void odczytOstatniegoRaportuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            odczytRaportu();
        }

        private void wybierzDyskZKartaOnline_Click(object sender, EventArgs e)
        {
            Telnelix.MemSerivice ms = sprawdzMemService(daneZKasyWirtualnej);
            if (ms == null)
                return;
            listaDyskowForm ld = new listaDyskowForm();
            if (ld.ShowDialog(this) == DialogResult.OK)
            {
                preanaliza(ld.nazwa);
                tSciezka.Text = ld.nazwa;
            }
        }

        /// <summary>
        /// Reads the last created periodic report from the device's file system. Path from the
        /// registry, then mount, size query, threaded file read with progress, then unmount. The
        /// bytes are decoded with code page 852 and shown in wydruki. A blank report is reported as
        /// no data.
        /// </summary>
        private void odczytRaportu()
        {
            bool bylBlad = false;
            byte[] daneRaportu = null;
            string nazwa = "";
            string raport = "";

            nazwa = rejestr.odczytRejestru("perReportPath");
            if (string.IsNullOrEmpty(nazwa))
            {
                blad(Lang.raportOkresowyBladSciezki);
                return;
            }
            // Drops everything up to the first backslash. "A\raport" becomes "raport". With no
            // backslash, IndexOf gives -1, so the whole string is kept.
            nazwa = nazwa.Substring(nazwa.IndexOf('\\') + 1);
            if (!isConnected(false))
            {
                return;
            }
            try
            {
                t1 = new Thread(pokazSplash);
                t1.Start();
                Thread.Sleep(100);
                ustawSplash(Lang.Czekaj_trwa_odczyt, 0, 0);
                if (!comm.zamontowanieSystemuPlikow())
                {
                    bylBlad = true;
                    return;
                }
                try
                {
                    if (!comm.odczytInformacjiOPlikuZKasy(nazwa, ref raport))
                    {
                        bylBlad = true;
                        return;
                    }
                    // The first 8 characters of the file information are the size in hex.
                    // "00000400" gives 1024 bytes, which sizes both the buffer and the progress
                    // bar.
                    Int64 rozmiarNazwa = Convert.ToInt64(raport.Substring(0, 8), 16);
                    ustawSplash("", 0, (int)rozmiarNazwa);

                    daneRaportu = new byte[rozmiarNazwa];
                    comm.opEnd = false;
                    // The read runs on its own thread. This thread updates the splash from
                    // comm.przeslanychBajtow every 20 ms until comm.opEnd becomes true.
                    new Thread(() => { bylBlad = !comm.odczytPlikuZKartyKasy(nazwa, ref daneRaportu); }).Start();
                    while (!comm.opEnd)
                    {
                        ustawSplash("", (int)comm.przeslanychBajtow, 0);
                        Thread.Sleep(20);
                    }
                }
                finally
                {
                    // Runs once the mount has succeeded, even if the read failed. The serial port
                    // is closed only when the device is not connected over Wi-Fi.
                    comm.odmontowanieSystemuPlikow();
                    if (!connectDialog.polaczonyZKasaPrzezWifi)
                    {
                        comm.zamknijPort();
                    }
                }
            }
            finally
            {
                // Also runs on the early returns above, so the splash is closed and the error from
                // comm.wyjscieRaportu is shown in every failing case.
                Activate();
                BringToFront();
                if (splash != null && splash.Created)
                    zamknijSpl();

                if (bylBlad)
                    blad(Lang.Blad + ":\n" + comm.wyjscieRaportu);
            }
            if (!bylBlad)
            {
                String txt = System.Text.Encoding.GetEncoding("cp852").GetString(daneRaportu);
                if (string.IsNullOrEmpty(txt.Trim()))
                {
                    blad(Lang.Brak_danych);
                    return;
                }
                wydruki vS = new wydruki(true, new string[] { txt }, "", false, false, true);
                vS.ustawTytul(Lang.Raport_okresowy);
                vS.ShowDialog(this);
            }
        }

        private void odczytPlikuPChrToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The viewers opened below can replace the static bitmap list, so it is restored
            // afterwards.
            List<headerBitmap> bckp = memoryViewer.listaBitmap;

            onlinePMViewChooser oChooser = new onlinePMViewChooser(true);
            if (oChooser.ShowDialog(this) == DialogResult.OK)
            {
                if (oChooser.wyjscie == 2)//z karty
                {
                    odczytPlikuPchrZKarty(oChooser.podglad, oChooser.filtr);
                }
                else if (oChooser.wyjscie == 1)//z pliku
                {
                    odczytPlikuPChrZPliku(oChooser.podglad, oChooser.filtr, oChooser.daneZKW);
                }
            }
            memoryViewer.listaBitmap = bckp;
        }

        private void odczytPlikuPFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<headerBitmap> bckp = memoryViewer.listaBitmap;
            odczytPlikuPFZPliku();
            memoryViewer.listaBitmap = bckp;
        }

        /// <summary>
        /// Exports the protected memory of the chosen disk into a chosen folder.
        /// daneZKasyOnlineZDysku is set to true for the operation and restored in finally. The JPK
        /// documents are scanned in order, and the first property whose name contains
        /// "UniqueNumber" gives the unique number for the file name. Otherwise "NUM UNIKATOWY0" is
        /// used. The PM file is closed and the service stopped even after an error, and the error
        /// text has ';' turned into line breaks.
        /// </summary>
        private void menuZrzutPlikiPChrZKarty_Click(object sender, EventArgs e)
        {
            Telnelix.MemSerivice ms = sprawdzMemService(daneZKasyWirtualnej);
            if (ms == null)
                return;
            listaDyskowForm ld = new listaDyskowForm();
            if (ld.ShowDialog(this) == DialogResult.OK)
            {
                FolderBrowserDialog fbd = new FolderBrowserDialog();
                fbd.Description = Lang.Wybierz_folder;
                if (fbd.ShowDialog() == DialogResult.OK)
                {
                    bool bckup18061 = daneZKasyOnlineZDysku;
                    try
                    {
                        daneZKasyOnlineZDysku = true;
                        ms.Start();
                        serviceOpenPMFile(ms, ld.nazwa);
                        string numerUnikatowy = "NUM UNIKATOWY0";
                        int firstDoc = ms.GetFirstJpkNumber();
                        int lastDoc = ms.GetLastJpkNumber();
                        bool przerwij = false;
                        for (int i = firstDoc; i <= lastDoc; i++)
                        {
                            List<Telnelix.Object> objects = ms.GetJpkDocument(i);
                            foreach (Telnelix.Object o in objects)
                            {
                                foreach (Telnelix.Property p in o.Properies)
                                {
                                    if (p.Name.Contains("UniqueNumber"))
                                    {
                                        przerwij = true;
                                        numerUnikatowy = memoryViewer.pobierzWartosc(p);
                                        break;
                                    }
                                }
                                if (przerwij)
                                    break;
                            }
                            if (przerwij)
                                break;
                        }

                        DateTime d = DateTime.Now;
                        // The name has the pattern PM_<unique number>_YYYYMMDD_HHMMSS.bin, built
                        // from the current local time with zero padding.
                        string dataNazwaPliku = String.Format("PM_{0}_{1:0000}{2:00}{3:00}_{4:00}{5:00}{6:00}.bin", numerUnikatowy, d.Year, d.Month, d.Day, d.Hour, d.Minute, d.Second);
                        ms.ExportPMData(fbd.SelectedPath + "\\" + dataNazwaPliku);
                        info(Lang.Dane_zostaly_zapisane);
                    }
                    catch (Exception exc)
                    {
                        blad(exc.Message.Replace(';', '\n'));
                        return;
                    }
                    finally
                    {
                        daneZKasyOnlineZDysku = bckup18061;
                        serviceClosePMFile(ms);
                        ms.Stop();
                    }
                }
            }
        }

        private void BSigmaJPK_Click(object sender, EventArgs e)
        {
            new sigmaJPKForm(listaFakturSigma).ShowDialog(this);
        }


        /// <summary>
        /// Builds the data for a periodic report from the protected-memory files of all listaDob
        /// rows. A PM file is reopened only when the row's file (column 3) differs from the
        /// previous row's. NIP and unique number are read from each newly opened file, so the last
        /// file wins. Each row contributes its JPK document (column kolumna_kJPK) and a payment
        /// sum. The splash is closed and the service stopped in finally, so exceptions reach the
        /// caller only after cleanup.
        /// </summary>
        private void RaportOkresowyZPChrToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Telnelix.MemSerivice ms = sprawdzMemService(daneZKasyWirtualnej);
            if (ms == null)
                return;
            List<daneDoPodsumowania> daneDoPodsumowania = new List<daneDoPodsumowania>();
            t1 = new Thread(pokazSplash);
            t1.Start();
            do
            {
            } while (!t1.IsAlive);
            Thread.Sleep(200);
            ustawSplash(Lang.Czekaj_trwa_tworzenie_raportu, 0, listaDob.RowCount);

            string nip = "";
            string nrUnikatowyKasy = "";
            try
            {
                string plikBazowyPMpamCh = "";
                ms.Start();

                for (int i = 0; i < listaDob.RowCount; i++)
                {
                    ustawSplash("", i, 0);
                    string plik = listaDob.Rows[i].Cells[3].Value.ToString();
                    if (!plikBazowyPMpamCh.Equals(plik))
                    {
                        try
                        {
                            // A failed close of the previous file is ignored so the next file can
                            // still be opened. The 1 s pause comes between the close and the
                            // reopen.
                            if (!string.IsNullOrEmpty(plikBazowyPMpamCh))
                            {
                                serviceClosePMFile(ms);
                                Thread.Sleep(1000);
                            }
                        }
                        catch
                        {
                        }

                        serviceOpenPMFile(ms, plik);
                        memoryViewer.getNIP(ms, ref nip, ref nrUnikatowyKasy);
                    }
                    plikBazowyPMpamCh = plik;

                    daneDoPodsumowania dp = new daneDoPodsumowania();
                    Int64 sumaPlatnosci = 0;
                    DaneDoby dd = ((DaneDoby)listaDob.Rows[i].Cells[7].Value);
                    if (dd != null)
                    {
                        Hashtable platnosci = dd.platnosci;
                        // Adds the last element of each payment array in the day's Hashtable.
                        // Arrays ending in 500 and 250 give 750. A row without DaneDoby
                        // contributes 0.
                        foreach (Int64[] p in platnosci.Values)
                        {
                            sumaPlatnosci += p[p.Length - 1];
                        }
                    }
                    string numerJPK = listaDob.Rows[i].Cells[kolumna_kJPK].Value.ToString();
                    List<Telnelix.Object> objects = ms.GetJpkDocument(Int32.Parse(numerJPK));
                    dp.obiekty = objects;
                    dp.sumaPlatnosci = sumaPlatnosci;
                    daneDoPodsumowania.Add(dp);
                }
                serviceClosePMFile(ms);
            }
            finally
            {
                if (splash != null && splash.Created)
                {
                    zamknijSpl();
                }
                ms.Stop();
            }
            new daneRaportuOkresowego(daneDoPodsumowania, daneZKasyWirtualnej, nip, nrUnikatowyKasy).ShowDialog(this);
        }

        /// <summary>
        /// Available only with a connected printer. The existing comment names the model codes that
        /// use the ESC copy dialog instead of the online one.
        /// </summary>
        private void WydrukZKopiiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!isConnected(false))
                return;
            if (!comm.toJestDrukarka())
            {
                blad(Lang.dostepneTylkoDlaDrukarek);
                return;
            }
            if (comm.model == 128 || comm.model == 129 || comm.model == 130)//Elina III U
            {
                new wydrukiZKopiiESC().ShowDialog(this);
            }
            else
            {
                new wydrukZKopiiOnline().ShowDialog(this);
            }
        }


        private void raportZPFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int result = memoryTypeRead();
            if (result < 0)
                return;
            // result 0 comes from the Yes button of memTypeChooser and means virtual-register
            // data. 1 means a regular device. A cancelled chooser has already returned.
            raport(true, result == 0);
        }
    }
}
