/*
 * Drives the main window through Okno against a Register.exe process that requires the Haslo
 * password, as a user clicking menus and filling dialogs would. After each step it checks the
 * status bar, the collected window texts in o.Okna, the settings read back through
 * rejestr.odczytRejestru and the commands the register logged. Kasa starts that process on a free
 * loopback port. Uzytkownik answers each dialog a click opens: it sets the dialog's private
 * controls through Pole, by reflection, and presses its buttons. A test sets o.Odpowiedz to a new
 * Uzytkownik's Odpowiedz before each click, and calls Polacz before any job that talks to the
 * register.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using AnalizaSprzedazy;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The main window's register jobs (connect, back up, verify, periodic report, print from the
    /// copy) as a user does them, against the register stand-in (stubs/Register) on 127.0.0.1 over
    /// Wi-Fi (STX) or LAN (lann, with the multiplexer password).
    /// </summary>
    public class RegisterJobsTests
    {
        /// <summary>
        /// This fixture folder serves both as the register's card (-card) and as a local copy that
        /// the window reads.
        /// </summary>
        static string Dane => Path.Combine(ProgramRun.Dir, "data", "dat");
        /// <summary>
        /// The register process is always started with this password. Polacz types it on the LAN
        /// tab, and connectLAN must then store it.
        /// </summary>
        const string Haslo = "TAJNE123";

        /// <summary>The stand-in on a free port, with its command log.</summary>
        sealed class Kasa : IDisposable
        {
            public readonly int Port;
            /// <summary>
            /// The log goes into a temp folder of its own because these tests have no work folder.
            /// </summary>
            readonly string log = Path.Combine(ProgramRun.NewFolder(), "register_log.txt");
            readonly Process process;

            public Kasa(string opcje)
            {
                // A free port is found as in ReadOnlineCRTests: port 0 is bound, its number is
                // read and the listener is stopped before the register binds it.
                var l = new TcpListener(IPAddress.Loopback, 0);
                l.Start();
                Port = ((IPEndPoint)l.LocalEndpoint).Port;
                l.Stop();
                process = Process.Start(new ProcessStartInfo(Path.Combine(ProgramRun.Dir, "Register.exe"),
                    Port + " -password=" + Haslo + " -log=" + log + " " + opcje) { UseShellExecute = false, RedirectStandardOutput = true });
                // Waiting for the Listening line keeps the first connect from racing the
                // register's start.
                Assert.StartsWith("Listening", process.StandardOutput.ReadLine());
            }

            /// <summary>
            /// The file is read on each access and is missing until the first command is logged.
            /// </summary>
            public string[] Komendy => File.Exists(log) ? File.ReadAllLines(log) : new string[0];

            public void Dispose()
            {
                // An already exited process makes Kill throw; the Process object is still
                // disposed.
                try { process.Kill(); } catch (InvalidOperationException) { }
                process.Dispose();
            }
        }

        /// <summary>
        /// Reads a private instance field by its name. If the form has no such field, GetField
        /// returns null and the call throws NullReferenceException, so the names used here must
        /// match the forms' field names.
        /// </summary>
        static T Pole<T>(Form f, string nazwa) =>
            (T)f.GetType().GetField(nazwa, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);

        /// <summary>
        /// Answers the windows of the listed types (or titles) once, as a user's clicks posted after
        /// the timer's tick, and keeps them open while that runs or while Czekaj holds; Okno
        /// closes every other window and keeps its text.
        /// </summary>
        sealed class Uzytkownik
        {
            /// <summary>
            /// Keys are window type names or window titles, and each maps to the action that
            /// answers that window.
            /// </summary>
            readonly Dictionary<string, Action<Form>> akcje = new Dictionary<string, Action<Form>>();
            /// <summary>
            /// zaczete holds the forms whose action has been posted and skonczone the forms whose
            /// action has returned. Together they keep a form from being answered twice while
            /// Odpowiedz is called for it again and again.
            /// </summary>
            readonly HashSet<Form> zaczete = new HashSet<Form>(), skonczone = new HashSet<Form>();
            /// <summary>
            /// By default a cardReadingInfoDialog stays held until its bPrzerwijOdczyt button shows
            /// the Lang.Zamknij text.
            /// </summary>
            public Func<Form, bool> Czekaj = f => f is cardReadingInfoDialog && Pole<Button>(f, "bPrzerwijOdczyt").Text != Lang.Zamknij;

            /// <summary>
            /// Registering the same key again replaces its action. Returning this lets the calls be
            /// chained.
            /// </summary>
            public Uzytkownik Gdy(string okno, Action<Form> akcja)
            {
                akcje[okno] = akcja;
                return this;
            }

            public bool Odpowiedz(Form f)
            {
                // Czekaj is checked first, so a held form is kept open and is never answered.
                if (Czekaj(f))
                    return true;
                // The type name is tried first, then the title. A key such as Lang.Pytanie
                // therefore matches any window with that title, whatever its type. With no match,
                // false is returned.
                if (!akcje.TryGetValue(f.GetType().Name, out Action<Form> a) && !akcje.TryGetValue(f.Text, out a))
                    return false;
                // Add is true only on the first call for a form, so the action is posted once.
                // BeginInvoke queues it on the form's thread instead of running it inside this
                // call.
                if (zaczete.Add(f))
                {
                    f.BeginInvoke((Action)(() => { a(f); skonczone.Add(f); }));
                    return true;
                }
                // Later calls keep the form open until its action has returned. After that they
                // return false.
                return !skonczone.Contains(f);
            }
        }

        static readonly Action<Form> Tak = f => { f.DialogResult = DialogResult.Yes; f.Close(); };

        /// <summary>Połącz: the Wi-Fi tab, or the LAN tab with a password; nothing typed keeps the saved settings.</summary>
        static void Polacz(Okno o, Kasa k, string haslo = null, bool wpisz = true)
        {
            // With wpisz false, only bPolacz is clicked, so the dialog connects with whatever
            // settings it opened with.
            o.Odpowiedz = new Uzytkownik().Gdy("connectDialog", f =>
            {
                if (wpisz)
                {
                    // A null password picks the Wi-Fi tab at index 2 and its controls. A password
                    // picks the LAN tab at index 1 and its controls.
                    Pole<TabControl>(f, "taby").SelectedIndex = haslo == null ? 2 : 1;
                    Pole<TextBox>(f, haslo == null ? "tIPWifi" : "tIP").Text = "127.0.0.1";
                    Pole<NumericUpDown>(f, haslo == null ? "nPortwifi" : "nPort").Value = k.Port;
                    if (haslo != null)
                        Pole<TextBox>(f, "tHaslo").Text = haslo;
                }
                Pole<Button>(f, "bPolacz").PerformClick();
            }).Odpowiedz;
            // o.Odpowiedz is set before the click so that the connect dialog this menu item opens
            // is answered.
            o.Kliknij("połaczToolStripMenuItem");
        }

        /// <summary>
        /// Copies a folder tree into a new temp folder with the same relative paths, so that a test
        /// can change files without touching the fixtures.
        /// </summary>
        static string Kopiuj(string folder)
        {
            string cel = ProgramRun.NewFolder();
            foreach (string f in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
            {
                // File.Copy needs the target folder to exist, so each file's folder is created
                // first. Substring keeps the leading separator: for folder C:\a, the file
                // C:\a\x\y.dat becomes cel\x\y.dat.
                Directory.CreateDirectory(Path.GetDirectoryName(cel + f.Substring(folder.Length)));
                File.Copy(f, cel + f.Substring(folder.Length));
            }
            return cel;
        }

        /// <summary>
        /// An empty text means that no connection was made.
        /// </summary>
        static string Status(Okno o) => o.Pole<ToolStripStatusLabel>("statusPolaczenie").Text;

        [Fact]
        public void PolaczOverWifiAndLanShowsTheRegisterInTheStatusBarAndKeepsTheSettings()
        {
            using (var k = new Kasa("-model=266 -type=Online"))
            using (var o = new Okno())
            {
                Polacz(o, k);
                // A Wi-Fi connection shows the register type, wifi, then the address and port.
                Assert.Equal("Online/wifi/127.0.0.1:" + k.Port, Status(o));
                Assert.Contains(o.Okna, t => t.Contains("Online") && t.Contains("ABC12345678"));
                // The Wi-Fi settings are saved as address|port.
                Assert.Equal("127.0.0.1|" + k.Port, rejestr.odczytRejestru("connectWifi"));
                // A Wi-Fi connect sends exactly XTR and then FNR, and nothing else.
                Assert.Equal(new[] { "XTR", "FNR" }, k.Komendy);
                // The next time the dialog comes back with the saved settings, also a channel 5-8
                // picked on MUX8 and saved with a direct link.
                o.Pole<ToolStripStatusLabel>("statusPolaczenie").Text = "";
                // An entry for another link kind is saved. The second connect must still come back
                // with the saved Wi-Fi settings.
                rejestr.zapisRejestru("connect", "A1|BCOM1|C9600|D0|E5|F0");
                Polacz(o, k, wpisz: false);
                Assert.Equal("Online/wifi/127.0.0.1:" + k.Port, Status(o));
            }
            using (var k = new Kasa("-model=141"))
            using (var o = new Okno())
            {
                Polacz(o, k, Haslo);
                // Over LAN the status shows the register's model name in front of the address and
                // port.
                Assert.Equal("Delta Max E 40959 PLU/127.0.0.1:" + k.Port, Status(o));
                // connectLAN holds the address, the port and the password, followed by two more
                // fields.
                Assert.Equal("127.0.0.1|" + k.Port + "|" + Haslo + "|1|9600", rejestr.odczytRejestru("connectLAN"));
                // Equal compares position by position, so the LAN connect sequence must arrive in
                // exactly this order.
                Assert.Equal(new[] { "LAN 09 A8 00", "LAN 03", "LAN 04 05 00", "LAN 05 05 00", "LAN 09 28 00", "LAN 1B 94", "LAN 1B FE", "LAN 1B 71" }, k.Komendy);
            }
            // From the letter C on, the unique number comes in two parts.
            using (var k = new Kasa("-model=141 -unique=XYZ98765432"))
            using (var o = new Okno())
            {
                Polacz(o, k, Haslo);
                Assert.Equal("Delta Max E 40959 PLU/127.0.0.1:" + k.Port, Status(o));
                Assert.Contains(o.Okna, t => t.Contains("XYZ98765432"));
                // With this unique number, the connect sequence ends with LAN 1B 65 instead of LAN
                // 1B 71.
                Assert.Equal("LAN 1B 65", k.Komendy.Last());
            }
        }

        [Fact]
        public void AWrongPasswordARefusedConnectionAndAShortPasswordAreShownAndNothingIsConnected()
        {
            using (var k = new Kasa("-model=141"))
            using (var o = new Okno())
            {
                // A password of full length that the register rejects shows the autoryzacji
                // message. No LAN 1B command reaches the register.
                Polacz(o, k, "INNE1234");
                Assert.Equal("", Status(o));
                Assert.Contains(o.Okna, t => t.Contains("autoryzacji"));
                Assert.DoesNotContain(k.Komendy, c => c.StartsWith("LAN 1B"));

                // A password that is too short is rejected with Lang.Haslo_musi_miec__znakow, and
                // it is not saved into connectLAN.
                Polacz(o, k, "KROTKIE");
                Assert.Equal("", Status(o));
                Assert.Contains(o.Okna, t => t.Contains(Lang.Haslo_musi_miec__znakow));
                Assert.DoesNotContain("KROTKIE", rejestr.odczytRejestru("connectLAN"));
            }
            using (var o = new Okno())
            {
                // The register is disposed at once, so nothing listens on its port and the Wi-Fi
                // connect is refused.
                var k = new Kasa("");
                k.Dispose();
                Polacz(o, k);
                Assert.Equal("", Status(o));
                Assert.Contains(o.Okna, t => t.StartsWith(Lang.Blad));
            }
        }

        /// <summary>Kopia danych into the folder: the whole card, or the files wybierz picks from the list; then answers whether to read it.</summary>
        static void Kopia(Okno o, string kopia, bool odczytaj, Func<string, bool> wybierz = null)
        {
            // Clearing the texts first means the wait below can only be satisfied by this run's
            // windows.
            o.Okna.Clear();
            o.Odpowiedz = new Uzytkownik()
                .Gdy("dataBackupForm", f =>
                {
                    Pole<TextBox>(f, "tSciezkaKopii").Text = kopia;
                    // rFiltrCalosc copies the whole card. rFiltrPokazListe opens fileChooserForm,
                    // which the next action answers.
                    Pole<RadioButton>(f, wybierz == null ? "rFiltrCalosc" : "rFiltrPokazListe").Checked = true;
                    Pole<Button>(f, "bOK").PerformClick();
                })
                .Gdy("fileChooserForm", f =>
                {
                    foreach (DataGridViewRow r in Pole<DataGridView>(f, "listaPlikow").Rows)
                        r.Cells[1].Value = wybierz((string)r.Cells[0].Value);
                    Pole<Button>(f, "bPobierzZaznaczone").PerformClick();
                })
                .Gdy(Lang.Pytanie, f => { f.DialogResult = odczytaj ? DialogResult.Yes : DialogResult.No; f.Close(); }).Odpowiedz;
            o.Kliknij("kopiaDanychToolStripMenuItem");
            // With odczytaj the wait lasts until a window mentions Odczytano. Without it, the wait
            // lasts until the question window has appeared.
            o.Czekaj(() => o.Okna.Any(t => odczytaj ? t.Contains("Odczytano") : t.StartsWith(Lang.Pytanie)));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void KopiaDanychCopiesTheCardIntoTheChosenFolderAndOdczytReadsIt(bool lan)
        {
            string karta = Path.Combine(Dane, "EJ_0001"), kopia = ProgramRun.NewFolder();
            // The LAN row uses -model=141 with the password. The Wi-Fi row uses -model=257 with no
            // password.
            using (var k = new Kasa((lan ? "-model=141" : "-model=257") + " -label=EJ_0001 -card=" + karta))
            using (var o = new Okno())
            {
                Polacz(o, k, lan ? Haslo : null);
                Kopia(o, kopia, true);
                string kopiaKarty = Path.Combine(kopia, "ABC12345678", "EJ_0001");
                string[] pliki = Directory.GetFiles(karta, "*", SearchOption.AllDirectories);
                // The fixture card holds three files, and each copied file must match its original
                // byte for byte.
                Assert.Equal(3, pliki.Length);
                foreach (string f in pliki)
                    Assert.Equal(File.ReadAllBytes(f), File.ReadAllBytes(kopiaKarty + f.Substring(karta.Length)));
                Assert.Contains(o.Okna, t => t.Contains("Odczytano"));
                // After the copy is read, the day list holds exactly one row.
                Assert.Equal(1, o.Pole<DataGridView>("listaDob").RowCount);
            }
        }

        [Fact]
        public void ARegisterThatStopsAnsweringEndsTheReportAndTheCopyWithATimeout()
        {
            // -mute=rPR makes the register stop answering the periodic report request. The wait
            // allows 15000 ms for the timeout message.
            using (var k = new Kasa("-model=266 -mute=rPR"))
            using (var o = new Okno())
            {
                Polacz(o, k);
                o.Odpowiedz = new Uzytkownik().Gdy("zakresRaporuOkresowego", Raport("rSkrocony")).Odpowiedz;
                o.Kliknij("odczytToolStripMenuItem");
                o.Czekaj(() => o.Okna.Any(t => t.Contains(Lang.Timeout_odbierania)), 15000);
                Assert.Contains(o.Okna, t => t.StartsWith(Lang.Blad) && t.Contains(Lang.Timeout_odbierania));
            }
            string kopia = ProgramRun.NewFolder();
            // Here the register stops answering DFR, so reading the chosen .xml file times out.
            using (var k = new Kasa("-model=257 -label=EJ_0001 -mute=DFR -card=" + Path.Combine(Dane, "EJ_0001")))
            using (var o = new Okno())
            {
                Polacz(o, k);
                Kopia(o, kopia, false, nazwa => nazwa.EndsWith(".xml"));
                Assert.Contains(o.Okna, t => t.StartsWith(Lang.Blad) && t.Contains(Lang.Timeout_odbierania));
                // After that timeout, nothing at all is written into the copy folder.
                Assert.Empty(Directory.GetFiles(kopia, "*", SearchOption.AllDirectories));
            }
        }

        [Fact]
        public void ASecondCopyTakesOnlyWhatChangedAndTheListTakesOnlyTheChosenFiles()
        {
            // The card is a copy, so that its files can be changed below.
            string karta = Kopiuj(Path.Combine(Dane, "EJ_0001")), kopia = ProgramRun.NewFolder();
            using (var k = new Kasa("-model=257 -label=EJ_0001 -card=" + karta))
            using (var o = new Okno())
            {
                Polacz(o, k);
                Kopia(o, kopia, false);
                // The first copy reads each of the three files with one DFR D1 command.
                Assert.Equal(3, k.Komendy.Count(c => c.StartsWith("DFR D1")));
                Kopia(o, kopia, false);
                // With nothing changed, the second copy sends no DFR D1 and reports
                // Lang.Kopia_danych_jest_aktualna.
                Assert.Equal(3, k.Komendy.Count(c => c.StartsWith("DFR D1")));
                Assert.Contains(o.Okna, t => t.Contains(Lang.Kopia_danych_jest_aktualna));

                string metryka = Path.Combine(karta, "metryka.txt"), xml = Directory.GetFiles(karta, "*.xml", SearchOption.AllDirectories).Single();
                // Both files change, but only the .xml is ticked in the list. The count rises by
                // exactly one, from 3 to 4.
                File.AppendAllText(metryka, "\n");
                File.AppendAllText(xml, "\n");
                Kopia(o, kopia, false, nazwa => nazwa.EndsWith(".xml"));
                Assert.Equal(4, k.Komendy.Count(c => c.StartsWith("DFR D1")));
                Assert.Equal(File.ReadAllBytes(xml), File.ReadAllBytes(Path.Combine(kopia, "ABC12345678", "EJ_0001") + xml.Substring(karta.Length)));
                // metryka.txt changed on the card but was not ticked, so the copy keeps its old
                // bytes.
                Assert.NotEqual(File.ReadAllBytes(metryka), File.ReadAllBytes(Path.Combine(kopia, "ABC12345678", "EJ_0001", "metryka.txt")));
            }
        }

        [Fact]
        public void KopiaDanychOfAnOnlineRegisterWritesItsMemoriesWithTheirSignatures()
        {
            string mem = Path.Combine(ProgramRun.Dir, "data", "register", "mem"), kopia = ProgramRun.NewFolder();
            using (var k = new Kasa("-model=266 -mem=" + mem))
            using (var o = new Okno())
            {
                Polacz(o, k);
                Kopia(o, kopia, false);
                // Each tuple gives the copy's folder, the .bin prefix and the register's source
                // file.
                foreach (var (folder, prefiks, plik) in new[] { ("PF", "FM", "FM.txt"), ("PCHR1", "PM", "PM1.txt") })
                {
                    string bin = Directory.GetFiles(Path.Combine(kopia, "ABC12345678", folder), prefiks + "_ABC12345678_*.bin").Single();
                    Assert.Equal(File.ReadAllBytes(Path.Combine(mem, plik)), File.ReadAllBytes(bin));
                    // The .sig must hold the .bin's SHA-1 as uppercase hex with no separators.
                    Assert.Equal(BitConverter.ToString(System.Security.Cryptography.SHA1.Create().ComputeHash(File.ReadAllBytes(bin))).Replace("-", ""),
                        File.ReadAllText(bin + ".sig"));
                }
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void WeryfikujPassesAMatchingDayAndTheCardCheckFailsAChangedOne(bool lan)
        {
            // The copy read here has day 2 changed ("Kasjer: Jan" becomes "Kan"); the register's card has not.
            string folder = Kopiuj(Dane), dzien2 = Directory.GetFiles(folder, "*_0002.dat", SearchOption.AllDirectories).Single();
            // Every J byte of the day 2 file becomes K. The register's card, which is Dane itself,
            // is left unchanged.
            File.WriteAllBytes(dzien2, File.ReadAllBytes(dzien2).Select(b => b == (byte)'J' ? (byte)'K' : b).ToArray());
            using (var k = new Kasa((lan ? "-model=141" : "-model=257") + " -card=" + Dane))
            using (var o = new Okno(folder))
            {
                // pOdczyt is clicked only once it is enabled, and the test then waits until the
                // copy has been read.
                o.Czekaj(() => o.Pole<Button>("pOdczyt").Enabled);
                o.Kliknij("pOdczyt");
                o.Czekaj(() => o.Okna.Any(t => t.Contains("Odczytano")));
                Polacz(o, k, lan ? Haslo : null);
                DataGridView dni = o.Pole<DataGridView>("listaDob");
                // Selecting the row whose first cell is 1 makes menuDobyWeryfikuj check day 1
                // alone, and day 1 matches the card.
                dni.CurrentCell = dni.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[0].Value.ToString() == "1").Cells[0];
                o.Kliknij("menuDobyWeryfikuj");
                Assert.Contains(o.Okna, t => t.StartsWith(Lang.Informacja) && t.Contains(Lang.Zweryfikowano_prawidlowo));

                o.Odpowiedz = new Uzytkownik().Gdy("verifyForm", f => Pole<Button>(f, "bWeryfikuj").PerformClick()).Odpowiedz;
                o.Kliknij("weryfikacjaKartyToolStripMenuItem");
                o.Czekaj(() => o.Okna.Any(t => t.Contains(Lang.Zweryfikowanych_prawidlowo)), 5000);
                // The card check must count day 1 as passed and the changed day 2 as failed.
                Assert.Contains(o.Okna, t => t.Contains(Lang.Zweryfikowanych_prawidlowo + ": 1") && t.Contains(Lang.Zweryfikowanych_nieprawidlowo + ": 1"));
                // Sorting by the day's text puts day 1 before day 2. Column 9 must then read
                // Checked for day 1 and Unchecked for day 2.
                Assert.Equal(new[] { "Checked", "Unchecked" }, dni.Rows.Cast<DataGridViewRow>().OrderBy(r => r.Cells[0].Value.ToString()).Select(r => r.Cells[9].Value.ToString()));
                // Three verify commands are expected: one from the single-day check and one for
                // each of the two days in the card check.
                Assert.Equal(3, k.Komendy.Count(c => c.StartsWith(lan ? "LAN 1B F6" : "FDC")));
            }
        }

        /// <summary>
        /// Fills zakresRaporuOkresowego for reports 1 to 2 by number, ticks the report type named
        /// by typ, then presses bPobierz.
        /// </summary>
        static Action<Form> Raport(string typ) => f =>
        {
            Pole<RadioButton>(f, "rNumery").Checked = true;
            Pole<NumericUpDown>(f, "numer1").Value = 1;
            Pole<NumericUpDown>(f, "numer2").Value = 2;
            Pole<RadioButton>(f, typ).Checked = true;
            Pole<Button>(f, "bPobierz").PerformClick();
        };

        [Fact]
        public void ThePeriodicReportIsMadeInTheRegisterAndReadBackAndSoIsTheLastReport()
        {
            // -fail=rPR=735 makes the register answer the first report request with 735.
            using (var k = new Kasa("-model=266 -card=" + Dane + " -fail=rPR=735"))
            using (var o = new Okno())
            {
                Polacz(o, k);
                o.Odpowiedz = new Uzytkownik().Gdy("zakresRaporuOkresowego", Raport("rSzczegolowy")).Odpowiedz;
                o.Kliknij("odczytToolStripMenuItem");
                o.Czekaj(() => o.Okna.Any(t => t.Contains("RAPORT OKRESOWY")));
                Assert.Contains(o.Okna, t => t.Contains("rodzaj: 1") && t.Contains("okres: C1 D2") && t.Contains("Liczba raportów dobowych: 2"));
                // The register was busy (735) once: the request was sent again.
                Assert.Equal(2, k.Komendy.Count(c => c == "rPR E1 FC1|D2"));
                // The path of the report file made in the register is saved for the later read of
                // the last report.
                Assert.Equal("0:\\RAPORT1.TXT", rejestr.odczytRejestru("perReportPath"));
                // The choices made in the dialog are saved under perReport.
                Assert.Equal("2|1|1|2", rejestr.odczytRejestru("perReport"));

                // The texts are cleared so that the first report's window cannot satisfy the wait
                // below.
                o.Okna.Clear();
                o.Kliknij("odczytOstatniegoRaportuToolStripMenuItem");
                o.Czekaj(() => o.Okna.Any(t => t.Contains("RAPORT OKRESOWY")));
                Assert.Contains(o.Okna, t => t.Contains("okres: C1 D2"));
                // Reading the last report sends no report request. The last six commands, in this
                // order, read the RAPORT1.TXT file.
                Assert.Equal(new[] { "fMO", "fST CRAPORT1.TXT", "fOP CRAPORT1.TXT D01", "fRE E1 F450", "fCL E1", "fUM" }, k.Komendy.Skip(k.Komendy.Length - 6));
            }
        }

        /// <summary>
        /// Each pair names a control field. A RadioButton is ticked and its value is ignored, a
        /// NumericUpDown takes the value as an int, and any other control is cast to DateTimePicker
        /// and takes a DateTime. A value of another type throws InvalidCastException.
        /// </summary>
        static Action<Form> Drukuj(params (string pole, object wartosc)[] pola) => f =>
        {
            foreach (var (pole, wartosc) in pola)
            {
                object c = Pole<object>(f, pole);
                // Pairs are applied in order, so a later radio button in the same group replaces
                // an earlier one.
                if (c is RadioButton r) r.Checked = true;
                else if (c is NumericUpDown n) n.Value = (int)wartosc;
                else ((DateTimePicker)c).Value = (DateTime)wartosc;
            }
            Pole<Button>(f, "bDrukuj").PerformClick();
        };

        [Fact]
        public void WydrukZKopiiSendsTheRangesAskedForToTheRegister()
        {
            using (var k = new Kasa("-model=172"))
            using (var o = new Okno())
            {
                Polacz(o, k);
                o.Odpowiedz = new Uzytkownik().Gdy("wydrukZKopiiOnline", Drukuj(("rWydrukZNumerow", null), ("nNumerOd", 1), ("nNumerDo", 2),
                    ("rParagonyZZakresu", null), ("nZZakresuOd", 3), ("nZZakresuDo", 7))).Odpowiedz;
                o.Kliknij("wydrukZKopiiToolStripMenuItem");
                // Numbers 1 to 2 give C1|D2, and receipts 3 to 7 give F3|G7, in one dPC command.
                Assert.Equal("dPC YC1|D2 ZF3|G7", k.Komendy.Last());
                Assert.Contains(o.Okna, t => t.Contains(Lang.Drukarka_przyjęła_zlecenie_wydruku));
                // The form's choices are saved under pfc for the next time it opens.
                Assert.Equal("A2|B1|C2|F5|G3|H7", rejestr.odczytRejestru("pfc"));

                o.Odpowiedz = new Uzytkownik().Gdy("wydrukZKopiiOnline", Drukuj(("rWydrukZDat", null), ("dataOd", new DateTime(2024, 1, 15)),
                    ("dataDo", new DateTime(2024, 1, 16)), ("rWszystkieWydruki", null))).Odpowiedz;
                o.Kliknij("wydrukZKopiiToolStripMenuItem");
                // Dates go out as yyMMdd after A and B. rWszystkieWydruki adds nothing after the
                // trailing space.
                Assert.Equal("dPC YA240115|B240116 ", k.Komendy.Last());
            }
            using (var k = new Kasa("-model=128"))
            using (var o = new Okno())
            {
                Polacz(o, k);
                // With -model=128 the menu item opens wydrukiZKopiiESC. One receipt is sent as
                // one-item ranges: day 15 as C15|D15 and receipt 7 as F7|G7, in a DPC command.
                o.Odpowiedz = new Uzytkownik().Gdy("wydrukiZKopiiESC", Drukuj(("rParagon", null), ("nNumerDoby", 15), ("nNumerParagonu", 7))).Odpowiedz;
                o.Kliknij("wydrukZKopiiToolStripMenuItem");
                Assert.Equal("DPC YC15|D15 ZF7|G7", k.Komendy.Last());
                Assert.Contains(o.Okna, t => t.Contains(Lang.Drukarka_przyjęła_zlecenie_wydruku));
            }
        }

        [Fact]
        public void ARefusedPrintARefusedReportAndARegisterThatIsNoPrinterAreShown()
        {
            // The register refuses dPC with error 5 and rPR with error 2.
            using (var k = new Kasa("-model=172 -fail=dPC=5,rPR=2"))
            using (var o = new Okno())
            {
                Polacz(o, k);
                o.Odpowiedz = new Uzytkownik().Gdy("wydrukZKopiiOnline", Drukuj(("rOstatniParagon", null))).Odpowiedz;
                o.Kliknij("wydrukZKopiiToolStripMenuItem");
                // After the two commands sent on connecting, rOstatniParagon sends dPC YE. The
                // error reply is followed by YER T5, and the error window shows the register's
                // text.
                Assert.Equal(new[] { "dPC YE", "YER T5" }, k.Komendy.Skip(2));
                Assert.Contains(o.Okna, t => t.StartsWith(Lang.Blad) && t.Contains("no paper"));

                o.Odpowiedz = new Uzytkownik().Gdy("zakresRaporuOkresowego", Raport("rSkrocony")).Odpowiedz;
                o.Kliknij("odczytToolStripMenuItem");
                o.Czekaj(() => o.Okna.Any(t => t.Contains("no data for")), 5000);
                Assert.Contains(o.Okna, t => t.StartsWith(Lang.Blad) && t.Contains("no data for rPR"));
                // Because the report request was refused, no file read with fMO begins.
                Assert.DoesNotContain(k.Komendy, c => c == "fMO");
            }
            using (var k = new Kasa("-model=266"))
            using (var o = new Okno())
            {
                Polacz(o, k);
                // No dialog is answered: for this register the menu item only shows the
                // dostepneTylkoDlaDrukarek message.
                o.Kliknij("wydrukZKopiiToolStripMenuItem");
                Assert.Contains(o.Okna, t => t.Contains(Lang.dostepneTylkoDlaDrukarek));
            }
        }
    }
}
