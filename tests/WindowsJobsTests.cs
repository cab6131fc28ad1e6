/*
 * Tests Form1's jobs that depend on Windows, end to end. Each test first prepares outside state:
 * scheduled tasks, update settings written through rejestr, an environment variable or a copied
 * program folder. It then opens the program through Okno or as its own process, and checks both
 * what the windows show and what state they leave behind. WOknie is the shared way into a child
 * window: it swaps Okno's Odpowiedz so the named window is claimed when first shown and the test
 * body runs inside it. Pole and Kliknij reach private fields and buttons by name through
 * reflection, and the update tests clear their settings in finally.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using AnalizaSprzedazy;
using Microsoft.Win32.TaskScheduler;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The jobs that lean on Windows, run here on stand-ins: the scheduled online copy (the tasks
    /// kept by stubs/TaskScheduler), help, the update check against the FTP server .ci/run starts
    /// (vsftpd on 127.0.0.1:2121 serving tests/data/update/AnalizaSprzedazy.zip as stara.zip, dated
    /// 10.01.2024, and nowa.zip, dated 02.06.2025; the program's version is of 16.02.2024) and the
    /// list of drives to choose an online register's SD card from (WMI, stubs/Management).
    /// </summary>
    public class WindowsJobsTests
    {
        /// <summary>
        /// Base address of the FTP server the update tests point the program at; UstawSerwer
        /// appends a file name to it.
        /// </summary>
        const string Serwer = "ftp://127.0.0.1:2121/";

        /// <summary>
        /// Looks the field up on the object's runtime type, public or not. A private field declared
        /// only on a base type is not found, and GetValue on the null lookup then throws.
        /// </summary>
        static T Pole<T>(object o, string nazwa)
        {
            return (T)o.GetType().GetField(nazwa, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// Clicks at once and, unlike Okno.Kliknij, pumps no messages afterwards, so it suits code
        /// already running on the window's own message loop.
        /// </summary>
        static void Kliknij(Form f, string przycisk)
        {
            Pole<Button>(f, przycisk).PerformClick();
        }

        /// <summary>
        /// Opens the window of the menu item and does krok in it once, from its own message loop
        /// (where the windows krok opens are answered); the window is closed after it unless krok
        /// closed it.
        /// </summary>
        static void WOknie(Okno o, string menu, string okno, Action<Form> krok)
        {
            // These locals are captured by both the answer delegate and the queued action,
            // carrying the window and any failure out to the test.
            Form pokazane = null;
            Exception blad = null;
            // Okno's timer calls this for every open window past its delay. Windows of other types
            // get false and are cancelled and closed, and their texts still land in Okna.
            o.Odpowiedz = f =>
            {
                if (f.GetType().Name != okno) return false;
                // The timer keeps meeting the same window while krok runs, so later calls only
                // report it as answered and do not start krok again.
                if (pokazane != null) return true;
                pokazane = f;
                // Queued with BeginInvoke so the Tick handler returns first, which leaves the
                // timer free to answer the windows krok opens.
                f.BeginInvoke(new Action(() =>
                {
                    // An assertion failing here would reach Application.ThreadException instead of
                    // the test, so it is kept and rethrown once the window is gone.
                    try { krok(f); }
                    catch (Exception e) { blad = e; }
                    if (f.Visible) f.Close();
                }));
                return true;
            };
            o.Kliknij(menu);
            // The default answer comes back right after the click, so later windows are cancelled
            // as usual.
            o.Odpowiedz = f => false;
            Assert.True(pokazane != null, okno + " was not shown");
            // The window stays in Okno's list of seen forms, where Dispose skips it as already
            // disposed.
            pokazane.Dispose();
            // Wrapping keeps the message as the failure text and the original exception, with its
            // stack, as the inner one.
            if (blad != null) throw new Exception(blad.Message, blad);
        }

        /// <summary>
        /// Only tasks whose names start with AS##= are the program's own.
        /// </summary>
        static Task[] ZadaniaAS()
        {
            using (TaskService ts = new TaskService())
                return ts.FindAllTasks(new Regex("^AS##="), false);
        }

        [Fact]
        public void TheScheduleAddsChangesAndDeletesReadOnlineCRTasks()
        {
            string folder = ProgramRun.NewFolder();
            using (TaskService ts = new TaskService())
            {
                // Starting with no program tasks means the empty-list check and the Single calls
                // below do not depend on earlier runs.
                foreach (Task t in ZadaniaAS()) ts.RootFolder.DeleteTask(t.Name);
                // Another program's task: the window neither lists nor deletes it.
                TaskDefinition td = ts.NewTask();
                // A task without the prefix, kept to show the window only lists and deletes its
                // own tasks.
                td.Actions.Add(new ExecAction("kopia.sh"));
                ts.RootFolder.RegisterTaskDefinition("Kopia systemu", td);
            }
            using (Okno o = new Okno())
            {
                // The first add is refused because no name is given; the second, with a name,
                // lists the entry, and saving registers AS##=Sklep.
                WOknie(o, "harmonogramToolStripMenuItem", "onlineCopyScheduler", f =>
                {
                    Assert.Empty(Pole<ListBox>(f, "listaHarmonogramow").Items);
                    Pole<RadioButton>(f, "rPolaczenieLAN").Checked = true;
                    Pole<TextBox>(f, "tIPWifi").Text = "127.0.0.1";
                    Pole<TextBox>(f, "tSciezkaDanych").Text = folder;
                    Pole<CheckBox>(f, "cCzytajTylkoPChr").Checked = true;
                    Pole<NumericUpDown>(f, "nPowtarzanie").Value = 2;
                    Pole<DateTimePicker>(f, "dPoczatekHarmonogramu").Value = new DateTime(2025, 6, 1, 6, 30, 0);
                    // No name is set yet, so this click is refused; the message it shows is
                    // recorded in o.Okna and checked after the window closes.
                    Kliknij(f, "bDodajHarmonogram");
                    Pole<TextBox>(f, "tNazwaHarmonogramu").Text = "Sklep";
                    Kliknij(f, "bDodajHarmonogram");
                    Assert.Equal(new[] { "Sklep" }, Pole<ListBox>(f, "listaHarmonogramow").Items.Cast<string>());
                    Kliknij(f, "bZapiszZmiany");
                });
                Assert.Contains(o.Okna, t => t.Contains("Nie podano nazwy harmonogramu"));
                Assert.Contains(o.Okna, t => t.Contains("Zmiany zostały zapisane"));
                Task zadanie = ZadaniaAS().Single();
                Assert.Equal("AS##=Sklep", zadanie.Name);
                ExecAction a = zadanie.Definition.Actions.Single();
                Assert.Equal("\"" + Application.StartupPath + "\\ocr.exe\"", a.Path);
                // The argument line is built from the form: the LAN address with port 1001, -nofm
                // from the PChr-only box, and -path from the data folder.
                Assert.Equal("-lan=127.0.0.1;1001 -nofm -path=" + folder, a.Arguments);
                DailyTrigger d = (DailyTrigger)zadanie.Definition.Triggers.Single();
                Assert.Equal(2, d.DaysInterval);
                Assert.Equal(new DateTime(2025, 6, 1, 6, 30, 0), d.StartBoundary);

                // Selecting the saved entry reloads its fields from the task; saving a new
                // interval rewrites the trigger, while the arguments stay as they were.
                WOknie(o, "harmonogramToolStripMenuItem", "onlineCopyScheduler", f =>
                {
                    Pole<ListBox>(f, "listaHarmonogramow").SelectedIndex = 0;
                    Assert.Equal("127.0.0.1", Pole<TextBox>(f, "tIPWifi").Text);
                    Assert.True(Pole<CheckBox>(f, "cCzytajTylkoPChr").Checked);
                    Pole<NumericUpDown>(f, "nPowtarzanie").Value = 7;
                    Kliknij(f, "bZapiszZmiany");
                });
                Assert.Equal(7, ((DailyTrigger)ZadaniaAS().Single().Definition.Triggers.Single()).DaysInterval);
                Assert.Equal("-lan=127.0.0.1;1001 -nofm -path=" + folder, ZadaniaAS().Single().Definition.Actions.Single().Arguments);

                // Deleting and saving removes the only program task, while the other program's
                // task survives.
                WOknie(o, "harmonogramToolStripMenuItem", "onlineCopyScheduler", f =>
                {
                    Pole<ListBox>(f, "listaHarmonogramow").SelectedIndex = 0;
                    Kliknij(f, "bUsunHarmonogram");
                    Kliknij(f, "bZapiszZmiany");
                });
                Assert.Empty(ZadaniaAS());
                using (TaskService ts = new TaskService())
                    Assert.Single(ts.FindAllTasks(new Regex("^Kopia systemu$"), false));
            }
        }

        [Fact]
        public void ATaskOfASerialLinkIsReadBackAndSavedWithItsCommandLine()
        {
            using (TaskService ts = new TaskService())
            {
                foreach (Task t in ZadaniaAS()) ts.RootFolder.DeleteTask(t.Name);
                TaskDefinition td = ts.NewTask();
                // An interval of 5 and this start are checked again after saving, showing that an
                // unchanged entry is written back as it was read.
                td.Triggers.Add(new DailyTrigger { DaysInterval = 5, StartBoundary = new DateTime(2025, 1, 2, 22, 0, 0) });
                // The port, speed and parity of -rs, plus -nopm and -path, must each be parsed
                // back into the window's controls.
                td.Actions.Add(new ExecAction("ocr.exe", "-rs=COM3;115200;E -nopm -path=/dane"));
                ts.RootFolder.RegisterTaskDefinition("AS##=Kasa 2", td);
            }
            using (Okno o = new Okno())
            {
                WOknie(o, "harmonogramToolStripMenuItem", "onlineCopyScheduler", f =>
                {
                    ListBox lista = Pole<ListBox>(f, "listaHarmonogramow");
                    Assert.Equal(new[] { "Kasa 2" }, lista.Items.Cast<string>());
                    lista.SelectedIndex = 0;
                    Assert.True(Pole<RadioButton>(f, "rPolaczenieRS").Checked);
                    Assert.Equal("Parzyste (E)", Pole<ComboBox>(f, "cParzystosc").Text);
                    // The connection test opens the port with the parity of the chosen entry.
                    Assert.Equal(System.IO.Ports.Parity.Even, new OpcjePolaczenia { parzystosc = Pole<ComboBox>(f, "cParzystosc").SelectedIndex }.getParzystosc());
                    // -nopm maps to the PF-only box, and with it checked the PChr-only box is
                    // disabled.
                    Assert.True(Pole<CheckBox>(f, "cCzytajTylkoPF").Checked);
                    Assert.False(Pole<CheckBox>(f, "cCzytajTylkoPChr").Enabled);
                    Assert.Equal(5, Pole<NumericUpDown>(f, "nPowtarzanie").Value);
                    Assert.Equal("/dane", Pole<TextBox>(f, "tSciezkaDanych").Text);
                    Kliknij(f, "bZapiszZmiany");
                });
            }
            // Read after Okno is disposed, so this is the task as bZapiszZmiany wrote it.
            Task zadanie = ZadaniaAS().Single();
            Assert.Equal("-rs=COM3;115200;E -nopm -path=/dane", zadanie.Definition.Actions.Single().Arguments);
            Assert.Equal(new DateTime(2025, 1, 2, 22, 0, 0), ((DailyTrigger)zadanie.Definition.Triggers.Single()).StartBoundary);
        }

        [Fact]
        public void TheDaysAndMonthsPanelsRefuseAnEmptyChoice()
        {
            using (Okno o = new Okno())
            {
                // indeks is the item of cDzienMiesiacRok that opens the panel named nazwa; pole is
                // one of that panel's checkboxes, used to toggle the choice.
                foreach (var panel in new[] { new { indeks = 1, nazwa = "daysPanel", pole = "cSroda" }, new { indeks = 2, nazwa = "monthsPanel", pole = "cMarzec" } })
                {
                    WOknie(o, "harmonogramToolStripMenuItem", "onlineCopyScheduler", f =>
                    {
                        ComboBox jednostka = Pole<ComboBox>(f, "cDzienMiesiacRok");
                        bool[] ok = new bool[3];
                        // Replaces WOknie's answer while krok runs. The scheduler window must
                        // still be reported as answered, or Okno's timer would cancel and close
                        // it.
                        o.Odpowiedz = p =>
                        {
                            if (p.GetType().Name != panel.nazwa) return p.GetType().Name == "onlineCopyScheduler";
                            // ok records bOK's state with no box checked, with one box, and with
                            // none again; the expected false, true, false shows OK follows the
                            // choice.
                            ok[0] = Pole<Button>(p, "bOK").Enabled;
                            Pole<CheckBox>(p, panel.pole).Checked = true;
                            ok[1] = Pole<Button>(p, "bOK").Enabled;
                            Pole<CheckBox>(p, panel.pole).Checked = false;
                            ok[2] = Pole<Button>(p, "bOK").Enabled;
                            Kliknij(p, "bZamknij");
                            return true;
                        };
                        // ok is read as soon as this line returns, so the panel has to be opened
                        // and answered while the index changes.
                        jednostka.SelectedIndex = panel.indeks;
                        Assert.Equal(new[] { false, true, false }, ok);
                        // Closing the panel without a choice goes back to days.
                        Assert.Equal(0, jednostka.SelectedIndex);
                    });
                }
            }
        }

        [Fact]
        public void HelpWithoutItsFileSaysSo()
        {
            using (Okno o = new Okno())
            {
                // Without a help file for the language, the click shows a message box, which Okno
                // records and closes.
                o.Kliknij("pomocMenuItem");
                Assert.Contains(o.Okna, t => t.Contains("Brak pliku pomocy dla wybranego języka!"));
            }
        }

        /// <summary>
        /// Writes the four update settings through rejestr and clears the skipped version. With
        /// null, the server, login and password are emptied, leaving the program nothing to query.
        /// </summary>
        static void UstawSerwer(string plik, string autoUpdate = "0")
        {
            rejestr.zapisRejestru("updateServer", plik == null ? "" : Serwer + plik);
            rejestr.zapisRejestru("updateLogin", plik == null ? "" : "anonymous");
            rejestr.zapisRejestru("updatePassword", plik == null ? "" : "test@127.0.0.1");
            rejestr.zapisRejestru("autoUpdate", autoUpdate);
            rejestr.zapiszPomijanaWersje("");
        }

        [Fact]
        public void CheckForUpdatesComparesTheServerDateWithTheVersion()
        {
            try
            {
                UstawSerwer("stara.zip");
                using (Okno o = new Okno())
                {
                    // Waiting past start-up shows that the older file brings no offer when the
                    // window opens.
                    o.Czekaj(() => false, 1500);
                    Assert.Empty(o.Okna);
                    o.Kliknij("sprawdźaktualizacjeToolStripMenuItem");
                    o.Czekaj(() => o.Okna.Any());
                    // The server file is not newer than the program, so the manual check reports
                    // the current version.
                    Assert.Contains("Posiadasz aktualną wersję programu", o.Okna.Single());
                }
                UstawSerwer("nowa.zip");
                using (Okno o = new Okno())
                {
                    // The check at start offers the newer version.
                    o.Czekaj(() => o.Okna.Any());
                    Assert.Contains("Jest dostępna aktualizacja\nz dnia 02.06.2025r.", o.Okna.Single());
                    // Only the question window is answered No; every other window still gets the
                    // default cancel.
                    o.Odpowiedz = f => { if (f.Text != "Pytanie") return false; f.DialogResult = DialogResult.No; f.Close(); return true; };
                    o.Kliknij("sprawdźaktualizacjeToolStripMenuItem");
                    // The offer shown at start-up is Okna[0], so the manual check's question is
                    // the second entry.
                    o.Czekaj(() => o.Okna.Count > 1);
                    Assert.Contains("Czy chcesz ją pobrać?", o.Okna[1]);
                }
                UstawSerwer("brak.zip");
                using (Okno o = new Okno())
                {
                    o.Kliknij("sprawdźaktualizacjeToolStripMenuItem");
                    o.Czekaj(() => o.Okna.Any());
                    // For a missing file the FTP server replies with code 550, and the program
                    // shows that error text.
                    Assert.Contains("(550)", o.Okna.Single());
                }
            }
            finally
            {
                // Clears every update setting, so later tests open their windows with no server to
                // query.
                UstawSerwer(null, "");
            }
        }

        [Fact]
        public void ASkippedVersionIsNotOfferedAgain()
        {
            try
            {
                UstawSerwer("nowa.zip");
                // The offer comes as the window starts, so it is answered before Okno would.
                string oferta = null;
                // Ticks every 50 ms and handles only the first visible updateInfo window, ahead of
                // Okno's default answer, which would cancel it after its 400 ms delay.
                using (Timer t = new Timer { Interval = 50 })
                {
                    t.Tick += (s, e) =>
                    {
                        Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(g => g.GetType().Name == "updateInfo" && g.Visible);
                        if (f == null || oferta != null) return;
                        oferta = Pole<Label>(f, "lInfo").Text;
                        // Skipping stores the offered date, which the wait below polls the
                        // registry for.
                        Kliknij(f, "bPominWersje");
                    };
                    t.Start();
                    using (Okno o = new Okno())
                        o.Czekaj(() => rejestr.odczytajPomijanaDate() != "");
                }
                Assert.Equal("Jest dostępna aktualizacja\nz dnia 02.06.2025r.", oferta);
                // The skipped date is kept as year, month and day digits.
                Assert.Equal("20250602", rejestr.odczytajPomijanaDate());
                using (Okno o = new Okno())
                {
                    // A fresh window waits three seconds and must show nothing, since the skipped
                    // date is not offered again.
                    o.Czekaj(() => false, 3000);
                    Assert.Empty(o.Okna);
                }
            }
            finally
            {
                UstawSerwer(null, "");
            }
        }

        [Fact]
        public void TheAutomaticUpdateUnpacksIntoTheProgramFolder()
        {
            // A copy of the program folder, started as a user starts the program.
            string program = ProgramRun.NewFolder();
            // Every file of the test output folder is copied, so the copy starts like an installed
            // program.
            foreach (string plik in Directory.GetFiles(ProgramRun.Dir))
                File.Copy(plik, Path.Combine(program, Path.GetFileName(plik)));
            File.WriteAllText(Path.Combine(program, "readme.txt"), "Wersja z 16.02.2024\n");
            // An autoUpdate of 1 makes the program fetch and unpack without asking.
            UstawSerwer("nowa.zip", "1");
            // Started from the copy as its own process, so unpacking writes into the copy and not
            // into the test output folder.
            var psi = new ProcessStartInfo(Path.Combine(program, "AnalizaSprzedazy.exe")) { WorkingDirectory = program, UseShellExecute = false };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            Process p = Process.Start(psi);
            try
            {
                string readme = Path.Combine(program, "readme.txt");
                Stopwatch sw = Stopwatch.StartNew();
                // Polls for at most a minute until the new file exists and the readme has changed;
                // the half second after lets the last writes finish.
                while (sw.ElapsedMilliseconds < 60000 && !(File.Exists(Path.Combine(program, "nowosci.txt")) && File.ReadAllText(readme) != "Wersja z 16.02.2024\n"))
                    System.Threading.Thread.Sleep(200);
                System.Threading.Thread.Sleep(500);
                // The 32-bit files, without their folders; the replaced file is kept aside.
                Assert.Equal("Wersja z 02.06.2025\n", File.ReadAllText(readme));
                Assert.Equal("Nowości wersji z 02.06.2025\n", File.ReadAllText(Path.Combine(program, "nowosci.txt")));
                Assert.Equal("Wersja z 16.02.2024\n", File.ReadAllText(Path.Combine(program, "!!!!.0")));
            }
            finally
            {
                // The program is killed if it still runs, so its folder can be deleted.
                if (!p.HasExited) p.Kill();
                p.WaitForExit(10000);
                UstawSerwer(null, "");
                Directory.Delete(program, true);
            }
        }

        [Fact]
        public void TheDiskListShowsTheRemovableDrivesAndLetsOneBeChosenOnlyWhenThereIsOne()
        {
            // Form1's "card of an online register" jobs choose the card here, from WMI's removable
            // drives: the entries of the stand-in's folder KARTY_SD. The card jobs themselves are
            // in PamiecOnlineTests.
            string karty = ProgramRun.NewFolder(), karta = Path.Combine(karty, "KARTA1");
            Directory.CreateDirectory(karta);
            // Set for this process only and cleared in finally, so other tests see no cards.
            Environment.SetEnvironmentVariable("KARTY_SD", karty);
            try
            {
                using (listaDyskowForm ld = new listaDyskowForm())
                {
                    ld.Show();
                    // One pass of the message loop lets the form fill its grid as it shows.
                    Application.DoEvents();
                    DataGridView dyski = Pole<DataGridView>(ld, "dgvDyski");
                    // Litera, NazwaDysku and Model of the first row: the card's path, the first
                    // physical drive and the folder's name.
                    Assert.Equal(karta + " " + @"\\.\PHYSICALDRIVE0 KARTA1", string.Join(" ", new[] { "Litera", "NazwaDysku", "Model" }.Select(k => dyski.Rows[0].Cells[k].Value)));
                    Assert.True(Pole<Button>(ld, "bWybierz").Enabled);
                    Directory.Delete(karta);
                    // Refreshing reads the drives again; with the card folder gone the grid is
                    // empty and bWybierz is disabled.
                    Kliknij(ld, "bOdswiez");
                    Assert.Equal(0, dyski.RowCount);
                    Assert.False(Pole<Button>(ld, "bWybierz").Enabled);
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("KARTY_SD", null);
            }
        }
    }
}
