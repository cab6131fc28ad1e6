/*
 * Reads a sample folder in the main window, runs its exports and prints from menu items and
 * toolbar buttons, and checks the files they write. Odczyt opens the window and reads. Uruchom
 * installs the answers of an Odpowiedzi through Odpowiadaj, then clicks. The callback it sets
 * answers each window the job opens: the xlsx option dialog, the comment box, the save and print
 * dialogs and the Pytanie question, with Inne for the rest. Kroki spreads a window's steps over
 * successive callbacks. The written files are read back with EPPlus, pdftotext and Ghostscript.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using AnalizaSprzedazy;
using OfficeOpenXml;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The exports and prints of the main window after a read: tests/data/dat (two days, see
    /// AnalizaDatTests) and tests/data/export (a SIGMA day of 17.01.2024 with a receipt carrying a
    /// buyer's NIP, an invoice, a receipt with a time service and a parking ticket). The save
    /// dialog is answered with a file name, the print dialog prints to a PostScript file on the
    /// PDF printer of .ci/run.
    /// </summary>
    public class ExportTests
    {
        static string Dane => Path.Combine(ProgramRun.Dir, "data", "dat");
        static string DaneSigmy => Path.Combine(ProgramRun.Dir, "data", "export");

        /// <summary>
        /// The variants pytanieXLS offers for .dat/.xml data (the online buffer ones are disabled).
        /// </summary>
        static readonly string[] Warianty = { "rWybrany", "rWszystkie", "rLaczna", "rZwrot", "rOpakowania",
            "rLinieParagonoweWWybranymDniu", "rLinieParagonoweDzienPoDniu", "rLinieParagonoweLacznie", "rUslugiCzasoweWWybanymDniu",
            "rUslugiCzasoweDzienPoDniu", "rUslugiCzasoweLacznie", "rLiniePlatnosci", "rLinieZaliczek", "rPozycjeAnulowaneWWybranymDniu",
            "rPozycjeAnulowaneDzienPoDniu", "rPozycjeAnulowaneLacznie" };

        /// <summary>
        /// The same read as in AnalizaDatTests, but it waits only for the success message, then
        /// clears the messages so that a test sees only those of its own job.
        /// </summary>
        static Okno Odczyt(string folder)
        {
            // The exports load styles.xml from beside the running exe: the test runner, which may
            // run from elsewhere than the build output.
            if (!File.Exists(Path.Combine(Application.StartupPath, "styles.xml")))
                File.Copy(Path.Combine(ProgramRun.Dir, "styles.xml"), Path.Combine(Application.StartupPath, "styles.xml"));
            Okno o = new Okno(folder);
            o.Czekaj(() => o.Pole<Button>("pOdczyt").Enabled);
            o.Pole<CheckBox>("cAnulowane").Checked = false;
            o.Kliknij("pOdczyt");
            o.Czekaj(() => o.Okna.Any(t => t.Contains("Odczytano")));
            o.Okna.Clear();
            return o;
        }

        /// <summary>
        /// A field of a window, declared in its class or in a base class.
        /// </summary>
        static object Pole(object f, string nazwa)
        {
            // Walks from the form's own type up through its base types, checking only the fields
            // declared on each, until one has the name. Form controls are private fields, hence
            // the reflection.
            for (Type t = f.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo p = t.GetField(nazwa, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (p != null) return p.GetValue(f);
            }
            // Thrown with the outermost type's name when no type in the chain declares the field.
            throw new MissingFieldException(f.GetType().Name, nazwa);
        }

        static void Klik(object f, string nazwa) => ((Button)Pole(f, nazwa)).PerformClick();

        /// <summary>
        /// Steps a user takes in a window that opens windows of its own: each runs once the window
        /// is on top again and the step before it has finished; then the window is closed.
        /// </summary>
        class Kroki
        {
            /// <summary>
            /// Steps run in queue order, one per callback.
            /// </summary>
            readonly Queue<Action> kroki;
            /// <summary>
            /// Set while a posted step runs, so a callback that arrives meanwhile starts no second
            /// step.
            /// </summary>
            bool trwa;
            public Kroki(params Action[] a) { kroki = new Queue<Action>(a); }

            /// <summary>
            /// Runs at most one step per call and returns the value the answer callback hands back
            /// for f: true while steps remain or one is running, and after the last step, whether f
            /// has closed. A step starts only when f is the last visible form of the UI thread in
            /// Application.OpenForms, so any dialog it opened has to close first.
            /// </summary>
            public bool Wykonaj(Form f)
            {
                if (trwa) return true;
                if (kroki.Count == 0) return !f.Visible;
                if (Application.OpenForms.Cast<Form>().Last(x => x.Visible && !x.InvokeRequired) != f) return true;
                Action a = kroki.Dequeue();
                trwa = true;
                // BeginInvoke posts the step to f's thread and returns at once, so a step that
                // opens a modal dialog does not block this callback. The finally clears trwa even
                // when the step throws.
                f.BeginInvoke((Action)(() => { try { a(); } finally { trwa = false; } }));
                return true;
            }
        }

        /// <summary>
        /// What the user answers in the windows a job opens.
        /// </summary>
        class Odpowiedzi
        {
            /// <summary>The option picked in pytanieXLS.</summary>
            public string Wariant;
            /// <summary>
            /// Text for the comment box; when not null it also ticks cKomentarz in pytanieXLS.
            /// </summary>
            public string Komentarz;
            /// <summary>The name typed in the save dialog; null cancels it.</summary>
            public string Plik;
            /// <summary>
            /// Answer given to a Pytanie question; No unless a test sets another.
            /// </summary>
            public DialogResult Pytanie = DialogResult.No;
            /// <summary>The file the print dialog prints to, "" for the printer itself; null cancels it.</summary>
            public string Wydruk;
            /// <summary>
            /// Handler for any other form; by default it answers nothing.
            /// </summary>
            public Func<Form, bool> Inne = f => false;
        }

        static void Odpowiadaj(Okno o, Odpowiedzi x)
        {
            // Kept across callbacks, so each option dialog resumes its own queue where it stopped.
            Dictionary<Form, Kroki> kroki = new Dictionary<Form, Kroki>();
            o.Odpowiedz = f =>
            {
                // Forms without a private owner field give null. For the others, the value is
                // tested below against PrintDialog and FileDialog, and the form is answered as
                // that dialog.
                object okno = f.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(f);
                // With no variant, the option dialog falls through to Inne, which lets a test
                // inspect it.
                if (f is pytanieXLS && x.Wariant != null)
                {
                    if (!kroki.ContainsKey(f))
                        kroki[f] = new Kroki(() => ((RadioButton)Pole(f, x.Wariant)).Checked = true,
                            () => ((CheckBox)Pole(f, "cKomentarz")).Checked = x.Komentarz != null,
                            () => ((CheckBox)Pole(f, "cPodzielnaMiesiace")).Checked = true,
                            () => Klik(f, "pOK"));
                    return kroki[f].Wykonaj(f);
                }
                if (f is oknoKomentarza)
                {
                    ((RichTextBox)Pole(f, "poleKomentarza")).Text = x.Komentarz;
                    Klik(f, "pOK");
                    return true;
                }
                // An empty Wydruk unticks print-to-file so the job goes to the printer; the file
                // name is set on the dialog's settings before OK.
                if (okno is PrintDialog druk && x.Wydruk != null)
                {
                    druk.PrinterSettings.PrintFileName = x.Wydruk;
                    Okno.Wszystkie<CheckBox>(f).Single(c => c.Text == "Print to fil&e").Checked = x.Wydruk != "";
                    Okno.Wszystkie<Button>(f).Single(b => b.Text == "OK").PerformClick();
                    return true;
                }
                // The name is typed into the dialog's private combo box and its save button is
                // clicked. With Plik null, the form falls through and the save is not answered.
                if (okno is FileDialog && x.Plik != null)
                {
                    ((ComboBox)Pole(okno, "fileNameComboBox")).Text = x.Plik;
                    ((Button)Pole(okno, "openSaveButton")).PerformClick();
                    return true;
                }
                // The page progress window of printing closes by itself.
                if (f.Text == "Printing") return true;
                // The question is closed with the chosen DialogResult.
                if (f.Text == "Pytanie")
                {
                    f.DialogResult = x.Pytanie;
                    f.Close();
                    return true;
                }
                return x.Inne(f);
            };
        }

        /// <summary>
        /// Runs an export or print from its menu item or button with the given answers.
        /// </summary>
        static void Uruchom(Okno o, string menu, Odpowiedzi x)
        {
            // Messages from earlier jobs are cleared first, so each run's assertions see only its
            // own.
            o.Okna.Clear();
            Odpowiadaj(o, x);
            o.Kliknij(menu);
        }

        static string Plik(string folder, string nazwa) => Path.Combine(folder, nazwa);

        static string Program(string exe, string args)
        {
            var psi = new ProcessStartInfo(exe, args) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process p = Process.Start(psi))
            {
                string s = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return s;
            }
        }

        /// <summary>
        /// -layout keeps columns on their lines, which the space-matching regexes below rely on;
        /// "-" sends the text to standard output.
        /// </summary>
        static string TekstPdf(string plik) => Program("pdftotext", "-layout \"" + plik + "\" -");

        /// <summary>
        /// The text of a printed PostScript file and its number of pages.
        /// </summary>
        static string TekstWydruku(string plik, out int strony)
        {
            // Pages are counted from the %%Page: comments of the PostScript file; Ghostscript's
            // txtwrite device then extracts the text to standard output.
            strony = File.ReadLines(plik).Count(l => l.StartsWith("%%Page:"));
            return Program("gs", "-q -dNOPAUSE -dBATCH -sDEVICE=txtwrite -sOutputFile=- \"" + plik + "\"");
        }

        /// <summary>
        /// Joins a row's cells, up to the sheet's last used column, with "|". Numbers are written
        /// in invariant culture, so 4.5 keeps a dot. Trailing separators are trimmed: name, rate, 1
        /// and 4.5 followed by empty cells give "Chleb żytni|A|1|4.5". Empty cells inside a row
        /// stay as "||".
        /// </summary>
        static string Wiersz(ExcelWorksheet ws, int r) =>
            string.Join("|", Enumerable.Range(1, ws.Dimension.End.Column).Select(c => Convert.ToString(ws.Cells[r, c].Value, System.Globalization.CultureInfo.InvariantCulture))).TrimEnd('|');

        /// <summary>
        /// Every row from 1 to the last used one; blank rows become empty strings.
        /// </summary>
        static IEnumerable<string> Wiersze(ExcelWorksheet ws) =>
            Enumerable.Range(1, ws.Dimension.End.Row).Select(r => Wiersz(ws, r));

        [Fact]
        public void XlsxWritesEveryVariantOfTheDialogWithItsRowsAndSums()
        {
            string folder = ProgramRun.NewFolder();
            using (Okno o = Odczyt(Dane))
            {
                // Only rWybrany gets a comment, which its sheet shows in the first cell.
                foreach (string w in Warianty)
                    Uruchom(o, "exportDoXLSXToolButton", new Odpowiedzi { Wariant = w, Plik = Plik(folder, w + ".xlsx"), Komentarz = w == "rWybrany" ? "Uwaga: kontrola" : null });
                // The dialog offers the online buffer only for online data.
                bool bufor = true;
                // No variant is given, so the dialog reaches Inne, which reads whether the buffer
                // option is enabled and leaves the dialog unanswered.
                Uruchom(o, "doxlsxToolStripMenuItem1", new Odpowiedzi { Inne = f => { bufor = ((RadioButton)Pole(f, "rBuforPozycjiOnlineWybranyDzien")).Enabled; return false; } });
                Assert.False(bufor);
                // Cancelling the save dialog writes nothing and says nothing.
                Uruchom(o, "doxlsxToolStripMenuItem1", new Odpowiedzi { Wariant = "rLaczna" });
                Assert.DoesNotContain(o.Okna, t => t.StartsWith("Informacja") || t.StartsWith("Błąd"));
            }
            // The day has no time services, so that variant writes no file.
            Assert.Equal(Warianty.Where(w => w != "rUslugiCzasoweWWybanymDniu").Select(w => w + ".xlsx").OrderBy(n => n),
                Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n));

            using (ExcelPackage p = new ExcelPackage(new FileInfo(Plik(folder, "rWybrany.xlsx"))))
            {
                ExcelWorksheet ws = p.Workbook.Worksheets[1];
                Assert.Equal("Uwaga: kontrola", ws.Cells[1, 1].Value);
                // Rows 3 to 7 hold the header and the four goods of the first day, each cut to its
                // first four cells; water stays at 0 and 0 after its cancelled line.
                Assert.Equal(new[] { "Nazwa towaru|Stawka VAT|Ilość|Wartość", "Chleb żytni|A|1|4.5", "Masło śmietankowe|B|2|14", "Piwo jasne|A|2|7", "Woda|A|0|0" },
                    Enumerable.Range(3, 5).Select(r => Wiersz(ws, r).Split('|').Take(4)).Select(c => string.Join("|", c)));
                // The day's styles come from styles.xml: receipts alternate c1 and c3.
                Assert.Equal("c3", ws.Cells[5, 1].StyleName);
                Assert.Equal("OPAK.ZWROTNE #1 BUTELKA|2|1|0|0", Wiersz(p.Workbook.Worksheets["Opakowania"], 2));
            }
            using (ExcelPackage p = new ExcelPackage(new FileInfo(Plik(folder, "rWszystkie.xlsx"))))
            {
                ExcelWorksheet ws = p.Workbook.Worksheets[1];
                // For each day the rate, quantity and value, then the period sum: 1 + 2 = 3 and
                // 4.5 + 8.1 = 12.6.
                Assert.Contains("Chleb żytni|A|1|4.5|A|2|8.1|||||3||12.6", Wiersze(ws));
                // The sum row: 25,50 + 40,10 = 65.6.
                Assert.Contains("|Łączna suma: 25,50|||Łączna suma: 40,10|||||||Łączna suma||65.6", Wiersze(ws));
            }
            using (ExcelPackage p = new ExcelPackage(new FileInfo(Plik(folder, "rLaczna.xlsx"))))
            {
                // Every goods row of the period is written, the last one too.
                ExcelWorksheet ws = p.Workbook.Worksheets[1];
                Assert.Equal(new[] { "Chleb żytni", "Kawa mielona", "Masło śmietankowe", "Piwo jasne", "Woda" }, Enumerable.Range(2, 5).Select(r => ws.Cells[r, 1].Value));
                // Row 4 is butter: 5 units worth 35 over both days.
                Assert.Equal(35.0, ws.Cells[4, 4].Value);
                // Row 12 of the first label's sheet carries the total of its daily reports, the
                // first day's 25,50.
                Assert.Equal("Łączna należność raportów dobowych|25,50", Wiersz(p.Workbook.Worksheets["EJ_0001"], 12));
            }
            using (ExcelPackage p = new ExcelPackage(new FileInfo(Plik(folder, "rZwrot.xlsx"))))
            {
                // The options keep their rows above the packaging caption.
                ExcelWorksheet ws = p.Workbook.Worksheets[1];
                Assert.StartsWith("Filtr godzinowy", (string)ws.Cells[7, 1].Value);
                Assert.Equal("Nazwa opakowania", ws.Cells[9, 1].Value);
                // Row 11 is the bottle: each day's four values, then the sums.
                Assert.Equal("OPAK.ZWROTNE #1 BUTELKA|2|1|0|0|0|0|2|1|2|1|2|1", Wiersz(ws, 11));
            }
            using (ExcelPackage p = new ExcelPackage(new FileInfo(Plik(folder, "rLinieParagonoweLacznie.xlsx"))))
            {
                // Split by month: one sheet for January 2024.
                Assert.Single(p.Workbook.Worksheets);
                // The discount line of the second day has quantity 0 and value -0.9, which takes
                // bread from 2 × 4,50 = 9,00 down to the 8,10 listed for that day.
                Assert.Contains(Wiersze(p.Workbook.Worksheets[1]), w => w.StartsWith("Chleb żytni|0|0|-0.9|A|1|2|16.01.2024"));
            }
            using (ExcelPackage p = new ExcelPackage(new FileInfo(Plik(folder, "rPozycjeAnulowaneLacznie.xlsx"))))
                Assert.Contains(Wiersze(p.Workbook.Worksheets[1]), w => w.StartsWith("Woda|-1|2|-2|A|1|1|15.01.2024|10:15:00|ABC12345678|Anna"));
            using (ExcelPackage p = new ExcelPackage(new FileInfo(Plik(folder, "rLiniePlatnosci.xlsx"))))
                Assert.Contains(Wiersze(p.Workbook.Worksheets[1]), w => w.StartsWith("16.01.2024|14:00:00|21|Przelew"));
        }

        [Theory]
        [InlineData("dotxtToolStripMenuItem2", "txt")]
        [InlineData("exportDoCsvToolButton", "csv")]
        [InlineData("dohtmlToolStripMenuItem", "html")]
        public void TxtCsvAndHtmlHoldTheGridsRowsAndSumsOfEveryVariant(string menu, string typ)
        {
            string folder = ProgramRun.NewFolder();
            using (Okno o = Odczyt(Dane))
            {
                foreach (string w in Warianty)
                    Uruchom(o, menu, new Odpowiedzi { Wariant = w, Plik = Plik(folder, w + "." + typ) });
                // A last run without a file name leaves the save dialog unanswered, so 15 files
                // remain.
                Uruchom(o, menu, new Odpowiedzi { Wariant = "rWybrany" });
            }
            Assert.Equal(Warianty.Length - 1, Directory.GetFiles(folder).Length);
            // TXT and CSV are written in the system's code page (UTF-8 here), HTML in the one its
            // page names.
            Encoding kodowanie = typ == "html" ? Encoding.GetEncoding("windows-1250") : Encoding.UTF8;
            Func<string, string> tekst = w => File.ReadAllText(Plik(folder, w + "." + typ), kodowanie);
            // Numbers are padded with spaces inside their cells.
            Func<string, string> zwarty = w => Regex.Replace(tekst(w), "(>|;) +", "$1");
            if (typ == "html")
            {
                Assert.Contains("charset=windows-1250", tekst("rWybrany"));
                Assert.Contains("<td align=left>Masło śmietankowe</td><td align=right>B</td><td align=right>2</td><td align=right>14,00</td>", tekst("rWybrany"));
                Assert.Contains("<td>Chleb żytni</td><td align=center>A</td><td align=right>1</td><td align=right>4,5</td><td align=center>A</td><td align=right>2</td><td align=right>8,1</td><td align=right>3</td><td align=right>12,6</td>", zwarty("rWszystkie"));
                Assert.Contains("<td align=left>Woda</td><td>-1</td><td>2</td><td>-2</td><td>A</td><td>1</td><td>1</td><td>15.01.2024</td><td>10:15:00</td><td>ABC12345678</td>", tekst("rPozycjeAnulowaneLacznie"));
            }
            else if (typ == "csv")
            {
                Assert.Contains("Masło śmietankowe;B;2;14,00;", tekst("rWybrany"));
                // For each day the rate, quantity and value, then an empty field, then the period
                // quantity and value.
                Assert.Contains("Chleb żytni;A;1;4,50;A;2;8,10;;3;12,60", zwarty("rWszystkie"));
                // The packaging row keeps one field per value: each day's four, then the sums.
                Assert.Contains("OPAK.ZWROTNE #1 BUTELKA;2;1;0,00;0,00;0;0;2,00;1,00;;2;1,00;2;1,00", zwarty("rZwrot"));
                Assert.Contains("16.01.2024;14:00:00;21,00;Przelew;", tekst("rLiniePlatnosci"));
            }
            else
            {
                // TXT pads cells to fixed widths, with "|" between them.
                Assert.Contains("Masło śmietankowe                       |     B |          2 |      14,00 |", tekst("rWybrany"));
                Assert.Contains("Woda                                    |               1  |            2,00  |", tekst("rLaczna"));
                Assert.Contains("Usługi czasowe łącznie", tekst("rUslugiCzasoweLacznie"));
            }
            // Checks shared by all three types.
            Assert.Contains("Chleb żytni", tekst("rLinieParagonoweLacznie"));
            Assert.Contains("Gotówka", tekst("rLiniePlatnosci"));
        }

        [Fact]
        public void PdfWritesEveryVariantWithPolishLettersAndPageNumbers()
        {
            string folder = ProgramRun.NewFolder();
            using (Okno o = Odczyt(Dane))
            {
                // A payment-lines export before it leaves the amounts as they were.
                Uruchom(o, "dotxtToolStripMenuItem2", new Odpowiedzi { Wariant = "rLiniePlatnosci", Plik = Plik(folder, "platnosci.txt") });
                // The txt file is deleted so that the folder holds only the PDFs.
                File.Delete(Plik(folder, "platnosci.txt"));
                foreach (string w in Warianty)
                    Uruchom(o, "exportDoPdfToolButton", new Odpowiedzi { Wariant = w, Plik = Plik(folder, w + ".pdf") });
                // No file name is given, so the save is not answered and this run writes nothing.
                Uruchom(o, "dopdfToolStripMenuItem2", new Odpowiedzi { Wariant = "rPozycjeAnulowaneLacznie" });
            }
            Assert.Equal(Warianty.Length - 1, Directory.GetFiles(folder).Length);
            string dzien = TekstPdf(Plik(folder, "rWybrany.pdf"));
            Assert.Contains("ODCZYT SPRZEDAŻY Z DANYCH POCHODZĄCYCH", dzien);
            Assert.Matches(@"Masło śmietankowe\s+B\s+2\s+14,00", dzien);
            Assert.Matches(@"OPAK.ZWROTNE #1 BUTELKA\s+2\s+1,00\s+0\s+0,00", dzien);
            // The first day's total: 4,50 + 14,00 + 7,00 + 0,00 = 25,50.
            Assert.Contains("Należność: 25,50", dzien);
            // The day's report runs onto a second numbered page.
            Assert.Contains("Strona 2", dzien);
            string doby = TekstPdf(Plik(folder, "rWszystkie.pdf"));
            Assert.Matches(@"ABC12345678; doba numer 2 z dnia 16.01.2024\s+Nazwa towaru[\s\S]*Chleb żytni\s+A\s+2\s+8,10", doby);
            Assert.Contains("Łączna suma: 65,60", doby);
            string anulowane = TekstPdf(Plik(folder, "rPozycjeAnulowaneLacznie.pdf"));
            Assert.Contains("Pozycje anulowane łącznie", anulowane);
            Assert.Matches(@"Woda\s+-1\s+2\s+-2\s+A\s+1\s+1", anulowane);
            // The bread discount is listed among the cancelled items, with quantity 0 and value
            // -0,9.
            Assert.Matches(@"Chleb żytni\s+0\s+0\s+-0,9\s+A\s+1\s+2", anulowane);
            Assert.Matches(@"Chleb żytni\s+3\s+12,60", TekstPdf(Plik(folder, "rLaczna.pdf")));
            // The change given on the first day's payment; this report writes it with a dot.
            Assert.Matches(@"10:15:00\s+-1\.50\s+Reszta", TekstPdf(Plik(folder, "rLiniePlatnosci.pdf")));
        }

        [Fact]
        public void PdfDayByDaySkipsTheDaysWithoutSalesWhenAskedTo()
        {
            string folder = ProgramRun.NewFolder();
            using (Okno o = Odczyt(DaneSigmy))
            {
                // Answering Yes keeps only the days with sales; the second run keeps the default
                // No.
                Uruchom(o, "dopdfToolStripMenuItem2", new Odpowiedzi { Wariant = "rWszystkie", Plik = Plik(folder, "tak.pdf"), Pytanie = DialogResult.Yes });
                Assert.Contains(o.Okna, t => t.Contains("Zapisać tylko doby, w których była sprzedaż?"));
                Uruchom(o, "dopdfToolStripMenuItem2", new Odpowiedzi { Wariant = "rWszystkie", Plik = Plik(folder, "nie.pdf") });
            }
            // Day 4 has only its daily report.
            string tak = TekstPdf(Plik(folder, "tak.pdf"));
            Assert.Contains("doba numer 3 z dnia 17.01.2024", tak);
            Assert.DoesNotContain("doba numer 4", tak);
            Assert.Contains("doba numer 4 z dnia 18.01.2024", TekstPdf(Plik(folder, "nie.pdf")));
        }

        [Fact]
        public void TheReportPrintsItsPages()
        {
            string folder = ProgramRun.NewFolder();
            using (Okno o = Odczyt(Dane))
            {
                // Both the toolbar button and the menu item lead to the print dialog, which Wydruk
                // sends to a file.
                Uruchom(o, "drukowanieToolButton", new Odpowiedzi { Wariant = "rWybrany", Wydruk = Plik(folder, "dzien.ps") });
                Uruchom(o, "drukowanieToolStripMenuItem", new Odpowiedzi { Wariant = "rWszystkie", Wydruk = Plik(folder, "doby.ps"), Komentarz = "Kontrola" });
                Uruchom(o, "drukowanieToolStripMenuItem", new Odpowiedzi { Wariant = "rPozycjeAnulowaneLacznie", Wydruk = Plik(folder, "anulowane.ps") });
                // A cancelled print dialog prints nothing.
                Uruchom(o, "drukowanieToolStripMenuItem", new Odpowiedzi { Wariant = "rWybrany" });
            }
            // The cancelled print dialog writes no file.
            Assert.Equal(3, Directory.GetFiles(folder).Length);
            int strony;
            string dzien = TekstWydruku(Plik(folder, "dzien.ps"), out strony);
            // One page per job here, counted from the PostScript page comments.
            Assert.Equal(1, strony);
            Assert.Matches(@"Masło śmietankowe\s+\|\s+B\s+\|\s+2\s+\|\s+14,00", dzien);
            Assert.Contains("Strona 1", dzien);
            string doby = TekstWydruku(Plik(folder, "doby.ps"), out strony);
            Assert.Equal(1, strony);
            // The comment typed into the comment box is printed with the day-by-day report.
            Assert.Contains("Kontrola", doby);
            Assert.Contains("doba numer 2 z dnia 16.01.2024", doby);
            Assert.Matches(@"Woda\s+\|\s+-1\s+\|\s+2\s+\|\s+-2", TekstWydruku(Plik(folder, "anulowane.ps"), out strony));
        }

        /// <summary>
        /// The copy dialog's choices: document kinds or all, search texts and how they combine,
        /// non-empty days, cancelled only, and printer or PDF.
        /// </summary>
        static Func<Form, bool> Kopie(string teksty, bool lub = false, bool wszystko = true, bool niepuste = false, bool anulowane = false, bool pdf = true)
        {
            // Returns an Inne handler that answers only the copy dialog. It enters the search
            // texts one per line and picks AND or OR. It ticks either every document kind or only
            // the first in cLista, then sets the two tick boxes. Finally it clicks pDrukuj for PDF
            // or bWydrukNaDrukarke for the printer. The tests pair the PDF button with a file name
            // and the printer button with Wydruk.
            return f =>
            {
                if (!(f is dataPrintForm)) return false;
                ((TextBox)Pole(f, "tTekstyDoZnalezienia")).Text = teksty;
                ((RadioButton)Pole(f, lub ? "rOR" : "rAND")).Checked = true;
                ((CheckBox)Pole(f, "cWszystko")).Checked = wszystko;
                if (!wszystko) ((CheckedListBox)Pole(f, "cLista")).SetItemChecked(0, true);
                ((CheckBox)Pole(f, "cDrukujTylkoNiepusteDoby")).Checked = niepuste;
                ((CheckBox)Pole(f, "cTylkoWydrukiAnulowane")).Checked = anulowane;
                Klik(f, pdf ? "pDrukuj" : "bWydrukNaDrukarke");
                return true;
            };
        }

        [Fact]
        public void FilteredCopiesOfThePrintoutsGoToPdfAndToThePrinter()
        {
            string folder = ProgramRun.NewFolder();
            using (Okno o = Odczyt(Dane))
            {
                Uruchom(o, "bDrukujKopie", new Odpowiedzi { Plik = Plik(folder, "i.pdf"), Inne = Kopie("kawa\npiwo") });
                // OR over only the first document kind; the upper-case KAWA still finds the coffee
                // printout.
                Uruchom(o, "bDrukujKopie", new Odpowiedzi { Plik = Plik(folder, "lub.pdf"), Inne = Kopie("KAWA\npiwo", lub: true, wszystko: false) });
                // Only days with a beer printout are kept, which leaves the first day.
                Uruchom(o, "bDrukujKopie", new Odpowiedzi { Plik = Plik(folder, "niepuste.pdf"), Inne = Kopie("piwo", niepuste: true) });
                Uruchom(o, "bDrukujKopie", new Odpowiedzi { Plik = Plik(folder, "anulowane.pdf"), Inne = Kopie("", wszystko: false, anulowane: true) });
                // The printer copy brings up a reminder to check the printout first.
                Uruchom(o, "bDrukujKopie", new Odpowiedzi { Wydruk = Plik(folder, "kopie.ps"), Inne = Kopie("chleb", pdf: false) });
                Assert.Contains(o.Okna, t => t.Contains("przed wydrukiem zweryfikować"));
                // Cancelling the copy dialog prints nothing.
                Uruchom(o, "bDrukujKopie", new Odpowiedzi { Plik = Plik(folder, "nic.pdf"), Inne = f => { if (!(f is dataPrintForm)) return false; Klik(f, "pAnuluj"); return true; } });
            }
            // With AND both texts must be in one printout, so no day had any; the day pages with
            // only their "no printouts" line stay in the file.
            Assert.DoesNotContain("PARAGON", TekstPdf(Plik(folder, "i.pdf")));
            Assert.Contains("Brak wydruków spełniających wybrane filtry", TekstPdf(Plik(folder, "i.pdf")));
            string lub = TekstPdf(Plik(folder, "lub.pdf"));
            Assert.Contains("Kawa mielona", lub);
            Assert.Contains("Piwo jasne", lub);
            Assert.DoesNotContain("Masło", lub);
            Assert.Contains("Strona 2", lub);
            string niepuste = TekstPdf(Plik(folder, "niepuste.pdf"));
            Assert.Contains("15.01.2024", niepuste);
            Assert.DoesNotContain("16.01.2024", niepuste);
            string anulowane = TekstPdf(Plik(folder, "anulowane.pdf"));
            Assert.Contains("PARAGON ANULOWANY", anulowane);
            Assert.DoesNotContain("Piwo jasne", anulowane);
            int strony;
            string kopie = TekstWydruku(Plik(folder, "kopie.ps"), out strony);
            Assert.True(strony >= 2);
            Assert.Contains("Chleb żytni", kopie);
            Assert.DoesNotContain("Piwo jasne", kopie);
            Assert.False(File.Exists(Plik(folder, "nic.pdf")));
        }

        [Fact]
        public void TheDayViewerPrintsTheDaysPrintouts()
        {
            string folder = ProgramRun.NewFolder();
            using (Okno o = Odczyt(Dane))
            {
                // Printing to a file, Mono's print progress asks for the file's name.
                Kroki kroki = null;
                Uruchom(o, "menuDobyPokazWydruki", new Odpowiedzi
                {
                    Wydruk = Plik(folder, "doba.ps"),
                    Plik = Plik(folder, "doba.ps"),
                    Inne = f => f is dayViewer && (kroki = kroki ?? new Kroki(() => Klik(f, "bDukuj"))).Wykonaj(f)
                });
            }
            string tekst = TekstWydruku(Plik(folder, "doba.ps"), out int strony);
            Assert.Contains("PARAGON FISKALNY", tekst);
            Assert.Contains("Chleb żytni", tekst);
            Assert.Contains("Masło śmietankowe", tekst);
            Assert.DoesNotContain("Kawa", tekst);
        }

        [Fact]
        public void ReceiptsWithABuyersNipGoToThePrinterPdfAndXlsx()
        {
            string folder = ProgramRun.NewFolder();
            using (Okno o = Odczyt(DaneSigmy))
            {
                // Only the receipt with a buyer NIP is written; the invoice and the parking ticket
                // are left out.
                Uruchom(o, "wydrukDoPdfa", new Odpowiedzi { Plik = Plik(folder, "nip.pdf") });
                Assert.Contains(o.Okna, t => t.Contains("Dane zostały zapisane w pliku pdf"));
                Uruchom(o, "wydrukNaDrukarke", new Odpowiedzi { Wydruk = Plik(folder, "nip.ps") });
                // The period and day-by-day xlsx exports of the same receipts.
                Uruchom(o, "wszystkoToolStripMenuItem", new Odpowiedzi { Plik = Plik(folder, "nip.xlsx") });
                Uruchom(o, "dobaPoDobieToolStripMenuItem", new Odpowiedzi { Plik = Plik(folder, "doby.xlsx") });
            }
            string pdf = TekstPdf(Plik(folder, "nip.pdf"));
            Assert.Contains("NIP NABYWCY: 526-000-12-46", pdf);
            Assert.Contains("Chleb żytni", pdf);
            Assert.DoesNotContain("Parking", pdf);
            Assert.DoesNotContain("FAKTURA", pdf);
            int strony;
            string druk = TekstWydruku(Plik(folder, "nip.ps"), out strony);
            Assert.Equal(1, strony);
            Assert.Contains("NIP NABYWCY", druk);
            Assert.DoesNotContain("Parking", druk);
            using (ExcelPackage p = new ExcelPackage(new FileInfo(Plik(folder, "nip.xlsx"))))
            {
                ExcelWorksheet ws = p.Workbook.Worksheets[1];
                Assert.Equal("Paragony z NIPem klienta", ws.Name);
                // One item row: bread 2 × 4,50 = 9, followed by the receipt's details.
                Assert.Equal(new[] { "Chleb żytni|A|2|4.5|9|1|3|17.01.2024|09:30:00|5260001246|ABC12345678" }, Wiersze(ws).Skip(1).Where(w => w != ""));
                Assert.Equal("c1", ws.Cells[2, 1].StyleName);
            }
            using (ExcelPackage p = new ExcelPackage(new FileInfo(Plik(folder, "doby.xlsx"))))
                Assert.Equal("Chleb żytni|A|2|4.5|9|1|3|17.01.2024|09:30:00|5260001246|ABC12345678", Wiersz(p.Workbook.Worksheets["1"], 2));
        }

        [Fact]
        public void TimeServicesAreExportedForTheDayAndThePeriod()
        {
            string folder = ProgramRun.NewFolder();
            using (Okno o = Odczyt(DaneSigmy))
            {
                Uruchom(o, "doxlsxToolStripMenuItem1", new Odpowiedzi { Wariant = "rUslugiCzasoweWWybanymDniu", Plik = Plik(folder, "dzien.xlsx") });
                Uruchom(o, "dotxtToolStripMenuItem2", new Odpowiedzi { Wariant = "rUslugiCzasoweLacznie", Plik = Plik(folder, "okres.txt") });
                Uruchom(o, "dopdfToolStripMenuItem2", new Odpowiedzi { Wariant = "rUslugiCzasoweDzienPoDniu", Plik = Plik(folder, "doby.pdf") });
            }
            using (ExcelPackage p = new ExcelPackage(new FileInfo(Plik(folder, "dzien.xlsx"))))
            {
                string[] w = Wiersze(p.Workbook.Worksheets[1]).ToArray();
                // A service sold on a receipt shows its price list by number, a parking ticket by
                // the name on its printout.
                Assert.Contains(w, l => l.StartsWith("17.01.2024 09:00:00|17.01.2024 10:30:00|7|1()|2/0003|3|17.01.2024 10:30:00|ABC12345678|"));
                Assert.Contains(w, l => l.StartsWith("17.01.2024 11:00:00|-|8|1 Parking||3||ABC12345678|"));
                // The summary row gives name, quantity, issued and cancelled, as the txt header
                // below names them.
                Assert.Contains("1 Parking|1|1|0", w);
            }
            string okres = File.ReadAllText(Plik(folder, "okres.txt"));
            // The txt summary has a receipts row and a parking row, each with 1 issued and 0
            // cancelled.
            Assert.Matches(@"Usługi czasowe łącznie\r\nNazwa\s+\|\s+Ilość\|\s+wystawionych\|\s+anulowanych\r\nParagonów\s+\|\s+1\|\s+1\|\s+0\r\n1 Parking\s+\|\s+1\|\s+1\|\s+0", okres);
            string doby = TekstPdf(Plik(folder, "doby.pdf"));
            Assert.Matches(@"17.01.2024 09:00:00\s+17.01.2024 10:30:00\s+7\s+1\(\)\s+2/0003", doby);
            // The day-by-day PDF includes the next day as well.
            Assert.Contains("18.01.2024", doby);
        }

        [Fact]
        public void GoodsAreExportedInTheRegistersFormatInCp852()
        {
            string folder = ProgramRun.NewFolder();
            using (Okno o = Odczyt(Dane))
            {
                Uruchom(o, "eksportTowarówToolStripMenuItem", new Odpowiedzi
                {
                    Plik = Plik(folder, "towary.txt"),
                    Inne = f =>
                    {
                        if (!(f is itemPriceForm)) return false;
                        ((RadioButton)Pole(f, "rCenaOstatnia")).Checked = true;
                        Klik(f, "bZapisz");
                        return true;
                    }
                });
                // Six lines are saved: the five goods and the bottle.
                Assert.Contains(o.Okna, t => t.Contains("Zapisanych pozycji: 6"));
                // Without choosing the last price, prices are written as 0; the third run has no
                // file name and writes nothing.
                Uruchom(o, "eksportTowarówToolStripMenuItem", new Odpowiedzi { Plik = Plik(folder, "zera.txt"), Inne = f => { if (!(f is itemPriceForm)) return false; Klik(f, "bZapisz"); return true; } });
                Uruchom(o, "eksportTowarówToolStripMenuItem", new Odpowiedzi { Inne = f => { if (!(f is itemPriceForm)) return false; Klik(f, "bZapisz"); return true; } });
            }
            Assert.Equal(2, Directory.GetFiles(folder).Length);
            byte[] bajty = File.ReadAllBytes(Plik(folder, "towary.txt"));
            // "ż" is 0xBE in code page 852.
            Assert.Contains((byte)0xBE, bajty);
            string[] linie = Encoding.GetEncoding("cp852").GetString(bajty).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            // Three header lines, then one line per goods item numbered from $00001, with its last
            // price in hundredths: 450 for bread at 4,50.
            Assert.Equal(new[] { "#1", "#", "#",
                "$00001\tChleb żytni\tA\t1\t3\t1\t0\t0000000000000\t450\t0\t0\t0\t0\t1\t0\t0",
                "$00002\tKawa mielona\tB\t1\t3\t1\t0\t0000000000000\t900\t0\t0\t0\t0\t1\t0\t0",
                "$00003\tMasło śmietankowe\tB\t1\t3\t1\t0\t0000000000000\t700\t0\t0\t0\t0\t1\t0\t0",
                "$00004\tPiwo jasne\tA\t1\t3\t1\t0\t0000000000000\t350\t0\t0\t0\t0\t1\t0\t0",
                "$00005\tWoda\tA\t1\t3\t1\t0\t0000000000000\t200\t0\t0\t0\t0\t1\t0\t0",
                "$00006\tOPAK.ZWROTNE #1 BUTELKA\t7\t1\t3\t1\t0\t0000000000000\t1\t1\t0\t0\t0\t0\t0\t0" }, linie);
            Assert.Contains("$00003\tMasło śmietankowe\tB\t1\t3\t1\t0\t0000000000000\t0\t", File.ReadAllText(Plik(folder, "zera.txt"), Encoding.GetEncoding("cp852")));
        }

        [Fact]
        public void JpkFaKeepsItsHeaderAndWritesTheInvoicesToXml()
        {
            string folder = ProgramRun.NewFolder();
            string xml = Plik(folder, "jpk.xml");
            using (Okno o = Odczyt(DaneSigmy))
            {
                // The header file n_jpk is kept in the current folder.
                Directory.SetCurrentDirectory(folder);
                Assert.True(o.Pole<ToolStripButton>("bSigmaJPK").Enabled);
                string[] pola = { "tNazwaFirmy", "tNIP", "tRegon", "tUlica", "tNumer", "tKodPocztowy", "tMiasto", "tPoczta", "tGmina", "tPowiat", "tWojewodztwo" };
                string[] wartosci = { "Kowalski & Syn", "5260001246", "012345678", "Polna", "1", "00-001", "Warszawa", "Warszawa", "Warszawa", "Warszawa", "mazowieckie" };
                Kroki kroki = null;
                List<string> pozycje = new List<string>();
                Uruchom(o, "bSigmaJPK", new Odpowiedzi
                {
                    Plik = xml,
                    Inne = f =>
                    {
                        if (f is taxOfficeChooser)
                        {
                            // The filter leaves the one office; the user clicks it and Wybierz.
                            ((TextBox)Pole(f, "tFiltr")).Text = "Pierwszy Urząd Skarbowy Warszawa-Śródmieście";
                            DataGridView kody = (DataGridView)Pole(f, "dgvKody");
                            kody.CurrentCell = kody.Rows.Cast<DataGridViewRow>().Single(r => r.Visible).Cells[0];
                            Klik(f, "bWybierz");
                            return true;
                        }
                        if (!(f is sigmaJPKForm)) return false;
                        // The steps run one per callback once the form is on top: an empty save,
                        // filling the header, choosing the office, editing the first invoice, then
                        // the real save.
                        kroki = kroki ?? new Kroki(
                            // A required field left empty stops the save.
                            () => Klik(f, "bZapisz"),
                            () => { for (int i = 0; i < pola.Length; i++) ((Control)Pole(f, pola[i])).Text = wartosci[i]; },
                            () => Klik(f, "bWybierzUS"),
                            () =>
                            {
                                DataGridView faktury = (DataGridView)Pole(f, "dgvFaktury");
                                // Selecting the first invoice fills the line grid, whose name and
                                // net value are recorded.
                                faktury.CurrentCell = faktury.Rows[0].Cells[1];
                                pozycje.AddRange(((DataGridView)Pole(f, "dgvPozycjeFaktur")).Rows.Cast<DataGridViewRow>().Select(r => r.Cells["P7"].Value + "/" + r.Cells["P11"].Value));
                                // A ticked field and a line edited just before the save.
                                faktury.Rows[0].Cells["P16"].Value = true;
                                ((DataGridView)Pole(f, "dgvPozycjeFaktur")).Rows[0].Cells["P7"].Value = "Masło extra";
                            },
                            () => Klik(f, "bZapisz"));
                        return kroki.Wykonaj(f);
                    }
                });
                // The first save was stopped by the required-field message; the last one
                // succeeded.
                Assert.Contains(o.Okna, t => t.Contains("To pole jest wymagane"));
                Assert.Contains(o.Okna, t => t.Contains("Plik został zapisany prawidłowo"));
                Assert.Equal(new[] { "Masło śmietankowe/12,96" }, pozycje);
                Assert.True(File.Exists(Plik(folder, "n_jpk")));
                // The header is read back the next time.
                string[] odczytane = null;
                Uruchom(o, "bSigmaJPK", new Odpowiedzi
                {
                    Inne = f =>
                    {
                        if (!(f is sigmaJPKForm)) return false;
                        odczytane = pola.Concat(new[] { "tUS" }).Select(p => ((Control)Pole(f, p)).Text).ToArray();
                        return false;
                    }
                });
                // The office chosen in the first run comes back in tUS as 1435.
                Assert.Equal(wartosci.Concat(new[] { "1435" }), odczytane);
            }
            string jpk = File.ReadAllText(xml, Encoding.UTF8);
            // The file is written without a UTF-8 byte order mark, which would start with 0xEF.
            Assert.False(File.ReadAllBytes(xml)[0] == 0xEF);
            System.Xml.XmlDocument d = new System.Xml.XmlDocument();
            d.LoadXml(jpk);
            var ns = new System.Xml.XmlNamespaceManager(d.NameTable);
            ns.AddNamespace("j", "http://jpk.mf.gov.pl/wzor/2019/03/21/03211/");
            ns.AddNamespace("etd", "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2018/08/24/eD/DefinicjeTypy/");
            // Returns the text of the first node matching the path, or null when none matches.
            Func<string, string> w = x => d.SelectSingleNode(x, ns)?.InnerText;
            Assert.Equal("1435", w("//j:KodUrzedu"));
            Assert.Equal("Kowalski & Syn", w("//etd:PelnaNazwa"));
            Assert.Equal("2024-01-17", w("//j:DataOd"));
            Assert.Equal("2/2024", w("//j:Faktura/j:P_2A"));
            Assert.Equal("Firma Przykładowa Sp. z o.o.", w("//j:Faktura/j:P_3A"));
            // At rate 8, net 12.96 gives tax 12.96 × 0.08 = 1.0368, rounded to 1.04, and gross
            // 12.96 + 1.04 = 14.00.
            Assert.Equal("12.96", w("//j:Faktura/j:P_13_2"));
            Assert.Equal("1.04", w("//j:Faktura/j:P_14_2"));
            Assert.Equal("14.00", w("//j:Faktura/j:P_15"));
            Assert.Equal("1", w("//j:FakturaCtrl/j:LiczbaFaktur"));
            // The ticked P16 and the edited line name, both changed right before the save, reach
            // the file.
            Assert.Equal("true", w("//j:Faktura/j:P_16"));
            Assert.Equal("Masło extra", w("//j:FakturaWiersz/j:P_7"));
            Assert.Equal("8", w("//j:FakturaWiersz/j:P_12"));
            Assert.Equal("12.96", w("//j:FakturaWierszCtrl/j:WartoscWierszyFaktur"));
        }
    }
}
