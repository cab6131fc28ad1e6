/*
 * Tests of the main window's reading of an online register's protected memory (PM) and fiscal
 * memory (FM) files, driven through Okno, which answers each window the program opens with its
 * Odpowiedz function. A test first installs answers with Odpowiadaj, then clicks a control with
 * Okno.Kliknij. Steps inside an opened window are deferred with Potem. The results are read back
 * from private grids and controls by reflection. Kopia and KopiaFm write altered copies of the
 * memory files into fresh folders, so the files in tests/data/pm are not changed. ZKarta and the
 * converter test change process-wide state (the KARTY_SD variable,
 * Control.CheckForIllegalCrossThreadCalls) and set it back afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AnalizaSprzedazy;
using OfficeOpenXml;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The main window's jobs on an online register's memory, tests/data/pm, through the
    /// MemService stand-in: register ABC12345678, day 1 on 11.03.2024 (fiscalization with the
    /// register's certificate, three receipts, one of them cancelled, an invoice, the daily
    /// report) and day 2 on 12.03.2024 (a receipt with its receipt-line buffer, a receipt, the
    /// daily report signed with the certificate's key), then a logo (graphics) change.
    /// </summary>
    public class PamiecOnlineTests
    {
        static string Dane => Path.Combine(ProgramRun.Dir, "data", "pm");
        /// <summary>
        /// The card dump test expects the file it writes to follow this same name pattern: PM_, the
        /// register number, then eight and six digits.
        /// </summary>
        static string Pm => Path.Combine(Dane, "PM_ABC12345678_20240312_201500.bin");
        static string Fm => Path.Combine(Dane, "FM_ABC12345678_20240312_201500.bin");
        /// <summary>
        /// Used with DeclaredOnly in Pole, so that each class in an inheritance chain is searched
        /// for its own public and private instance fields.
        /// </summary>
        const BindingFlags Prywatne = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        /// <summary>
        /// Walks from the runtime type up through its base types, because GetField on a derived
        /// type does not return a private field declared in a base class. A name that no class in
        /// the chain declares throws MissingFieldException, so a renamed control fails the test at
        /// that line instead of with a later null reference.
        /// </summary>
        static T Pole<T>(object o, string nazwa)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(nazwa, Prywatne | BindingFlags.DeclaredOnly);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(nazwa);
        }

        /// <summary>
        /// Does a user's steps in a window on a timer of its own, outside the answering timer's
        /// tick, so that the windows they open get answered too.
        /// </summary>
        static void Potem(Action kroki)
        {
            // The timer disposes itself before it runs kroki, so the steps run once even when they
            // pump messages with DoEvents or take longer than the 50 ms interval.
            var zegar = new Timer { Interval = 50 };
            zegar.Tick += (s, e) => { zegar.Dispose(); kroki(); };
            zegar.Start();
        }

        static void Kliknij(Form f, string przycisk) => Pole<Button>(f, przycisk).PerformClick();

        /// <summary>
        /// Answers Mono's open (or, with zapis, save) file dialog as a user does: types the path
        /// and presses its button.
        /// </summary>
        static bool Plik(Form f, string sciezka, bool zapis = false)
        {
            // Mono shows its file dialogs as a form of this type, whose owner field holds the
            // FileDialog; testing the type name first keeps Pole from throwing
            // MissingFieldException on every other window.
            if (f.GetType().Name != "DialogForm") return false;
            object d = Pole<object>(f, "owner");
            // The is test binds tighter than the inequality, so this reads (d is SaveFileDialog)
            // != zapis: an open dialog is refused when zapis is true and a save dialog when it is
            // false, so one answer cannot fill the wrong kind of dialog.
            if (!(d is FileDialog) || d is SaveFileDialog != zapis) return false;
            Pole<ComboBox>(d, "fileNameComboBox").Text = sciezka;
            Pole<Button>(d, "openSaveButton").PerformClick();
            // True marks the dialog as handled, so Okno does not also close it with Cancel.
            return true;
        }

        /// <summary>
        /// Answers each window once: odpowiedz gets it while it is open and tells whether it was
        /// handled; the others are closed.
        /// </summary>
        static void Odpowiadaj(Okno o, Func<Form, bool> odpowiedz)
        {
            // Each call makes a new set and replaces the previous answer function, so windows
            // handled under an earlier answer are not remembered.
            var obsluzone = new HashSet<Form>();
            // Once a window is in the set, later ticks return true without calling odpowiedz
            // again, so its steps are not repeated and Okno leaves it open. HashSet.Add returns
            // true for a new window, so the first successful answer both records the window and
            // returns true. A window answered false is closed by Okno with Cancel.
            o.Odpowiedz = f => obsluzone.Contains(f) || (odpowiedz(f) && obsluzone.Add(f));
        }

        /// <summary>
        /// A copy of the protected memory in a folder of its own, its records changed by zmiana.
        /// </summary>
        static string Kopia(Func<List<string>, IEnumerable<string>> zmiana)
        {
            // Only the PM file is copied, under the same file name it has in tests/data/pm, into a
            // folder of its own, so the read sees the changed memory alone.
            string plik = Path.Combine(ProgramRun.NewFolder(), Path.GetFileName(Pm));
            // zmiana gets the whole list of record lines, so it can drop, alter or append records;
            // the file is written back one record a line.
            File.WriteAllLines(plik, zmiana(File.ReadAllLines(Pm).ToList()));
            return plik;
        }

        /// <summary>
        /// The folder is passed as the window's command line, with the data folder as the default.
        /// cAnulowane is unchecked before filtry run, so cancelled receipts are left out unless a
        /// filter turns it back on.
        /// </summary>
        static Okno Odczyt(string folder = null, Action<Okno> filtry = null)
        {
            Okno o = new Okno(folder ?? Dane);
            o.Czekaj(() => o.Pole<Button>("pOdczyt").Enabled);
            o.Pole<CheckBox>("cAnulowane").Checked = false;
            filtry?.Invoke(o);
            o.Kliknij("pOdczyt");
            // Ends on the read's message: "Odczytano" on success, "Nie znaleziono", or any text
            // containing "ąd", which matches "Błąd". Czekaj returns after 20 s even if none
            // appears, so a silent read fails at the test's assertions instead of hanging.
            o.Czekaj(() => o.Okna.Any(t => t.Contains("Odczytano") || t.Contains("Nie znaleziono") || t.Contains("ąd")));
            return o;
        }

        static Dictionary<string, string> Wiersze(Okno o, string siatka)
        {
            // Only visible rows are taken, keyed by the first cell, with the third and fourth
            // cells joined by a slash; for example, "Kawa ziarnista" maps to "3/98,97" in
            // sprzedazLaczna. ToDictionary throws if a name is listed twice.
            return o.Pole<DataGridView>(siatka).Rows.Cast<DataGridViewRow>().Where(r => r.Visible)
                .ToDictionary(r => (string)r.Cells[0].Value, r => r.Cells[2].Value + "/" + r.Cells[3].Value);
        }

        static void Doba(Okno o, int wiersz)
        {
            DataGridView dni = o.Pole<DataGridView>("listaDob");
            // Setting CurrentCell selects the day; the 300 ms of message pumping that follows lets
            // the window's selection handlers run before a menu item acts on that day.
            dni.CurrentCell = dni.Rows[wiersz].Cells[0];
            o.Czekaj(() => false, 300);
        }

        /// <summary>Each day's number, end date, report total and range of documents.</summary>
        static IEnumerable<string> Doby(Okno o) => o.Pole<DataGridView>("listaDob").Rows.Cast<DataGridViewRow>()
            .Select(r => $"{r.Cells[0].Value} {r.Cells[1].Value} {r.Cells[5].Value} {r.Cells[10].Value}-{r.Cells[11].Value}");

        /// <summary>
        /// The days of the unchanged PM file. "1 11.03.2024 184,59 1-6" is day 1, ending
        /// 11.03.2024, with a report total of 184,59 and documents 1 to 6. The card read and the
        /// dump test expect the same list, so every way of reading this memory must give these
        /// days.
        /// </summary>
        static readonly string[] DobyPm = { "1 11.03.2024 184,59 1-6", "2 12.03.2024 75,07 7-9" };

        [Fact]
        public void OdczytOfPmFilesListsTheDaysWithTheirGoodsPaymentsAndPrintouts()
        {
            using (Okno o = Odczyt())
            {
                // Two entries read: one for each day.
                Assert.Contains(o.Okna, t => t.Contains("Odczytano 2 poz."));
                var dni = o.Pole<DataGridView>("listaDob").Rows.Cast<DataGridViewRow>().ToList();
                Assert.Equal(DobyPm, Doby(o));
                Assert.Contains("Ostatni paragon:\t3/0001 (11.03.2024, g. 11:40:00)", (string)dni[0].Cells[4].Value);
                Assert.Contains("NIP\t1234563218", (string)dni[0].Cells[4].Value);
                // The cancelled receipt of Ser żółty is left out of day 1.
                Assert.Equal(new Dictionary<string, string> {
                    { "Chleb żytni", "1/4,50" }, { "Masło śmietankowe", "2/14,00" }, { "Woda gazowana", "1/2,50" }, { "Kawa ziarnista", "1/32,99" },
                    { "Cukier biały", "2/7,60" }, { "Naprawa chłodziarki", "1/123,00" } }, Wiersze(o, "daneTowarow"));
                // VatNo 1 is rate A (23%), 2 is B.
                Assert.Equal("A B", string.Join(" ", new[] { "Kawa ziarnista", "Masło śmietankowe" }.Select(n =>
                    o.Pole<DataGridView>("daneTowarow").Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == n).Cells[1].Value)));
                // sprzedazLaczna sums over both days. Kawa ziarnista is 1 × 32,99 on day 1 plus 2
                // on day 2 (65,98), giving 3/98,97; Bułka kajzerka is sold only on day 2.
                Assert.Equal("3/98,97", Wiersze(o, "sprzedazLaczna")["Kawa ziarnista"]);
                Assert.Equal("6/3,60", Wiersze(o, "sprzedazLaczna")["Bułka kajzerka"]);
                // The eighth cell holds the day's DaneDoby object. Its payments checked here add
                // up to the day's total: 5000 − 2900 + 16359 = 18459, which is 184,59.
                DaneDoby doba = (DaneDoby)dni[0].Cells[7].Value;
                Assert.Equal(new long[] { 5000, -2900, 16359 }, new[] { "Gotówka PLN", "Reszta PLN", "Karta PLN" }.Select(n => ((long[])doba.platnosci[n])[24]));

                // The day viewer shows day 2's printouts from the protected memory.
                Doba(o, 1);
                // Cleared so that the assertions below see only the windows opened from here on.
                o.Okna.Clear();
                string wydruk = null;
                Odpowiadaj(o, f =>
                {
                    if (!(f is dayViewer)) return false;
                    // The printout is selected and read on a later tick, after the viewer has
                    // opened and filled its list; returning true keeps Okno from closing the
                    // viewer meanwhile.
                    Potem(() =>
                    {
                        DataGridView lista = Pole<DataGridView>(f, "listaWydrukow");
                        lista.CurrentCell = lista.Rows[0].Cells[0];
                        Application.DoEvents();
                        wydruk = Pole<RichTextBox>(f, "poleText").Text;
                        f.Close();
                    });
                    return true;
                });
                o.Kliknij("menuDobyPokazWydruki");
                o.Czekaj(() => wydruk != null, 10000);
                // Okno's text of the viewer joins its list's cells with spaces. The daily report
                // has an empty second cell, hence the double space in "9  Raport dobowy".
                Assert.Contains(o.Okna, t => t.Contains("7 1 Paragon 12.03.2024 08:30:00") && t.Contains("8 2 Paragon 12.03.2024 10:10:00") && t.Contains("9  Raport dobowy"));
                Assert.Contains("Bułka kajzerka          6 x 0,60    3,60 B\n", wydruk);
                Assert.Contains("PLF ABC12345678", wydruk);
            }
        }

        /// <summary>
        /// Each case sets one filter and gives the expected day numbers and goods, joined by
        /// semicolons. For example, "godziny" (11:00 to 12:30) keeps day 1's receipts of 11:40 and
        /// 12:05, that is Cukier biały and one Kawa ziarnista. "nazwa" with "kawa" matches "Kawa
        /// ziarnista" on both days.
        /// </summary>
        [Theory]
        [InlineData("daty", "2", "Bułka kajzerka 6/3,60;Kawa ziarnista 2/65,98;Sok jabłkowy 1l 1/5,49")]
        [InlineData("raporty", "1", "Chleb żytni 1/4,50;Cukier biały 2/7,60;Kawa ziarnista 1/32,99;Masło śmietankowe 2/14,00;Naprawa chłodziarki 1/123,00;Woda gazowana 1/2,50")]
        [InlineData("dokumenty", "1;2", "Bułka kajzerka 6/3,60;Cukier biały 2/7,60;Kawa ziarnista 1/32,99;Naprawa chłodziarki 1/123,00;Sok jabłkowy 1l 1/5,49")]
        [InlineData("nazwa", "1;2", "Kawa ziarnista 3/98,97")]
        [InlineData("godziny", "1", "Cukier biały 2/7,60;Kawa ziarnista 1/32,99")]
        [InlineData("anulowane", "1;2", "Bułka kajzerka 6/3,60;Chleb żytni 1/4,50;Cukier biały 2/7,60;Kawa ziarnista 3/98,97;Masło śmietankowe 2/14,00;" +
            "Naprawa chłodziarki 1/123,00;Ser żółty 0/0,00 anulowany;Sok jabłkowy 1l 1/5,49;Woda gazowana 1/2,50")]
        public void EachReadFilterNarrowsThePmDays(string filtr, string doby, string towary)
        {
            using (Okno o = Odczyt(filtry: f =>
            {
                switch (filtr)
                {
                    case "daty":
                        f.Pole<RadioButton>("rDaty").Checked = true;
                        // The chained assignment sets both pickers to 12.03.2024, a one-day range
                        // that keeps day 2 only.
                        f.Pole<DateTimePicker>("data1").Value = f.Pole<DateTimePicker>("data2").Value = new DateTime(2024, 3, 12);
                        break;
                    case "raporty":
                        f.Pole<RadioButton>("rNumery").Checked = true;
                        // numer1 and numer2 serve both the report-number range here and the
                        // document-number range below.
                        f.Pole<NumericUpDown>("numer1").Value = 1;
                        f.Pole<NumericUpDown>("numer2").Value = 1;
                        break;
                    case "dokumenty":
                        // Printouts 3 to 7: two receipts and the invoice of day 1, a receipt of day 2.
                        f.Pole<RadioButton>("rNumeryDokumentow").Checked = true;
                        f.Pole<NumericUpDown>("numer1").Value = 3;
                        f.Pole<NumericUpDown>("numer2").Value = 7;
                        break;
                    case "nazwa":
                        f.Pole<TextBox>("tNazwa").Text = "kawa";
                        break;
                    case "godziny":
                        f.Pole<CheckBox>("cSprzedazWGodzinach").Checked = true;
                        f.Pole<godzmin>("godzminOd").ustaw("od", 11, 0);
                        f.Pole<godzmin>("godzminDo").ustaw("do", 12, 30);
                        break;
                    case "anulowane":
                        f.Pole<CheckBox>("cAnulowane").Checked = true;
                        break;
                }
            }))
            {
                // The first cell of each listed day, that is, the day numbers left by the filter.
                Assert.Equal(doby, string.Join(";", o.Pole<DataGridView>("listaDob").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value)));
                // Goods of the days and documents left out stay listed with nothing sold.
                Assert.Equal(towary, string.Join(";", o.Pole<DataGridView>("sprzedazLaczna").Rows.Cast<DataGridViewRow>()
                    .Where(r => (string)r.Cells[2].Value != "0" || true.Equals(r.Cells[4].Value))
                    .Select(r => $"{r.Cells[0].Value} {r.Cells[2].Value}/{r.Cells[3].Value}" + (true.Equals(r.Cells[4].Value) ? " anulowany" : ""))));
            }
        }

        [Fact]
        public void ADayWithoutItsReportIsListedOpenAndDamagedRecordsAreReported()
        {
            // Day 2 lost its daily report; a record of the memory is damaged.
            string pm = Kopia(l => l.Where(r => !r.StartsWith("JPK=9|") && !r.StartsWith("JPK=10|"))
                .Concat(new[] { "JPK=9|PMCorruptedJPKID,ObjectDateTime:2024-03-12T11:00:00" }));
            using (Okno o = Odczyt(Path.GetDirectoryName(pm)))
            {
                var dni = o.Pole<DataGridView>("listaDob").Rows.Cast<DataGridViewRow>().ToList();
                // Without its report, day 2 shows an asterisk after its date and a total of 0, yet
                // still spans documents 7 to 9.
                Assert.Equal(new[] { "1 11.03.2024 184,59 1-6", "2 12.03.2024* 0 7-9" },
                    dni.Select(r => $"{r.Cells[0].Value} {r.Cells[1].Value} {r.Cells[5].Value} {r.Cells[10].Value}-{r.Cells[11].Value}"));
                Assert.Contains("Ostatni paragon:\t2/0002 (12.03.2024, g. 10:10:00)", (string)dni[1].Cells[4].Value);
                Assert.Contains(o.Okna, t => t.Contains(Lang.wystapily_uszkodzone_rekordy + "12.03.2024"));
            }
        }

        [Fact]
        public void PmDaysPastTheValidityDateShowTheExpiryDialogInPlaceOfTheTotals()
        {
            // Every date of day 2 is moved from 2024-03-12 to 2026-01-12 in each record; the read
            // then shows the expiry message and fills no totals.
            string pm = Kopia(l => l.Select(r => r.Replace("2024-03-12T", "2026-01-12T")));
            using (Okno o = Odczyt(Path.GetDirectoryName(pm)))
            {
                Assert.Contains(o.Okna, t => t.Contains("Termin ważności programu minął"));
                Assert.Equal(0, o.Pole<DataGridView>("sprzedazLaczna").RowCount);
            }
        }

        [Fact]
        public void ADamagedMemoryFileGivesTheToolsError()
        {
            // Appends a second record numbered 3. The parser rejects the whole file, so no day is
            // listed, not even the days before the repeated number.
            string pm = Kopia(l => l.Concat(new[] { "JPK=3|PMRcptBegin,ObjectDateTime:2024-03-12T21:00:00" }));
            using (Okno o = Odczyt(Path.GetDirectoryName(pm)))
            {
                Assert.Contains(o.Okna, t => t.Contains("Protected memory is damaged: no JPK number or a repeated one: JPK=3|"));
                Assert.Equal(0, o.Pole<DataGridView>("listaDob").RowCount);
            }
        }

        /// <summary>
        /// Each case pairs a range option of the export question with a method option of the buffer
        /// question. The expected rows are separated by semicolons, and each row's cells are joined
        /// by "|".
        /// </summary>
        [Theory]
        [InlineData("rBuforPozycjiOnlineWybranyDzien", "rMetoda4", "$1|2|1|1|0|0012|6|360|24.03.12|08:30|1|01|360|360|00|5900000000123|0|0|0|0|0|0|0|0;" +
            "$1|2|1|2|0|0007|1.000|549|24.03.12|08:30|0|01|549|549|00|5900000000246|0|0|0|0|0|0|0|0;$4|2|1|0|0|0|1000|1000;$4|2|1|0|0|1|91|91")]
        [InlineData("rBuforPozycjiParagonowychLacznie", "rMetodaPodstawowa", "$2|1|1|0|0012|6|360;$2|1|2|0|0007|1.000|549")]
        [InlineData("rBuforPozycjiOnlineDzienPoDniu", "rMetoda5", "$1|2|1|1|0|0012|6|3,60|240312|083000|1|01|3,60|3,60|00|5900000000123|00000000|7;" +
            "$1|2|1|2|0|0007|1,000|5,49|240312|083000|0|01|5,49|5,49|00|5900000000246|00000000|7;$4|2|1|0|0|0|10,00|10,00|7;$4|2|1|0|0|1|0,91|0,91|7")]
        public void TheReceiptLineBufferExportsWriteTheirXlsx(string zakres, string metoda, string wiersze)
        {
            string xlsx = Path.Combine(ProgramRun.NewFolder(), "bufor.xlsx");
            using (Okno o = Odczyt())
            {
                // Selects day 2, the day that holds the receipt-line buffer.
                Doba(o, 1);
                o.Okna.Clear();
                Odpowiadaj(o, f =>
                {
                    // The range is set at once, but OK is pressed on a later tick, after this
                    // answer has returned; the method question is confirmed at once.
                    if (f is pytanieXLS) { Pole<RadioButton>(f, zakres).Checked = true; Potem(() => Kliknij(f, "pOK")); return true; }
                    if (f is onlineRcptBufQuestion) { Pole<RadioButton>(f, metoda).Checked = true; Kliknij(f, "bOK"); return true; }
                    // Any other window is offered to Plik as a save dialog; windows it refuses are
                    // closed with Cancel by Okno.
                    return Plik(f, xlsx, true);
                });
                o.Kliknij("doxlsxToolStripMenuItem1");
                // Okno's texts start with the window's title, so this waits for the information or
                // error box that ends the export.
                o.Czekaj(() => o.Okna.Any(t => t.StartsWith("Informacja") || t.StartsWith("Błąd")), 15000);
                Assert.Contains(o.Okna, t => t.Contains(Lang.Dane_zostaly_zapisane));
            }
            using (var x = new ExcelPackage(new FileInfo(xlsx)))
            {
                var w = x.Workbook.Worksheets[1];
                // The lines start below the read options, one tab-separated field a cell.
                var linie = Enumerable.Range(1, w.Dimension.End.Row).Select(r => string.Join("|", Enumerable.Range(1, w.Dimension.End.Column)
                    .Select(c => "" + w.Cells[r, c].Value)).TrimEnd('|')).Where(l => l.StartsWith("$"));
                Assert.Equal(wiersze.Split(';'), linie);
            }
        }

        /// <summary>
        /// Runs a report from a memory file as a user does: the kind of register, the range, then
        /// the file; gives back the windows' texts from the report on.
        /// </summary>
        static List<string> Raport(Okno o, string menu, string plik, Action<Form> zakres)
        {
            // The report's texts are taken from here on.
            o.Okna.Clear();
            Odpowiadaj(o, f =>
            {
                // bDaneZKasyOnline picks the online register's data in the chooser.
                if (f is memTypeChooser) { Kliknij(f, "bDaneZKasyOnline"); return true; }
                if (f is zakresRaporuOkresowego) { zakres(f); Kliknij(f, "bPobierz"); return true; }
                return Plik(f, plik);
            });
            o.Kliknij(menu);
            // Waits until some window has been recorded and the last one is not a window whose
            // title starts with "Otw"; the report is then the last text.
            o.Czekaj(() => o.Okna.Count > 0 && !o.Okna.Last().StartsWith("Otw"), 15000);
            // A copy, so that a later Clear of Okna does not empty the returned list.
            return o.Okna.ToList();
        }

        [Fact]
        public void ReportsFromFmAndPmFilesSumTheirDailyReports()
        {
            using (Okno o = new Okno())
            {
                // The whole fiscal memory: both days, receipts and the invoice.
                string caly = Raport(o, "raportOkresowyToolStripMenuItem", Fm, f => Pole<RadioButton>(f, "rCalosc").Checked = true).Last();
                // The total over both days: 184,59 + 75,07 = 259,66.
                Assert.Contains("Łączna należność                    259,66", caly);
                // Three receipts on day 1, one of them cancelled, plus two on day 2, which gives
                // five receipts and one cancelled.
                Assert.Contains("PARAGONY                                 5", caly);
                Assert.Contains("PARAGONY ANULOWANE                       1", caly);
                // A month of the protected memory gives the same days.
                string miesiac = Raport(o, "raportOkresowyToolStripMenuItem1", Pm, f =>
                {
                    Pole<RadioButton>(f, "rMiesiac").Checked = true;
                    Pole<DateTimePicker>(f, "dWyborMiesiaca").Value = new DateTime(2024, 3, 1);
                }).Last();
                Assert.Contains("Łączna należność                    259,66", miesiac);
                // The second report by its number, in detail.
                string drugi = Raport(o, "raportOkresowyToolStripMenuItem", Fm, f =>
                {
                    Pole<RadioButton>(f, "rNumery").Checked = true;
                    Pole<NumericUpDown>(f, "numer2").Value = 2;
                    Pole<NumericUpDown>(f, "numer1").Value = 2;
                    Pole<RadioButton>(f, "rSzczegolowy").Checked = true;
                }).Last();
                // Report 2 alone carries day 2's total, 75,07, and not the total over both days.
                Assert.Contains("75,07", drugi);
                Assert.DoesNotContain("259,66", drugi);

                o.Okna.Clear();
                // Wybierz returns true after its click, so the chooser is answered by the button
                // and every other window goes to Plik.
                Odpowiadaj(o, f => f is memTypeChooser ? Wybierz(f, "bDaneZKasyOnline") : Plik(f, Fm));
                o.Kliknij("statystykaPamięciToolStripMenuItem");
                o.Czekaj(() => o.Okna.Count > 0 && !o.Okna.Last().StartsWith("Otw"), 15000);
                Assert.Contains("Data fiskalizacji: 11.03.2024, 08:00:00\nNIP: 1234563218", o.Okna.Last());
                Assert.Contains("Stawki podatku: 23,00%, 8,00%, 5,00%, 0,00%, Zw., Rez., Rez.", o.Okna.Last());

                // A value that doesn't parse shows the error and no report of what was read before it.
                string zly = KopiaFm(l => l.Replace("OtherReportData.ReceiptNo:2,", "OtherReportData.ReceiptNo:x,"));
                Raport(o, "raportOkresowyToolStripMenuItem", zly, f => Pole<RadioButton>(f, "rCalosc").Checked = true);
                // Waits either for the "no data" message or for a report, so the next check can
                // show that no total appeared after the error.
                o.Czekaj(() => o.Okna.Any(t => t.Contains("Brak danych") || t.Contains("Łączna należność")), 15000);
                Assert.Contains(o.Okna, t => t.StartsWith("Błąd: Input string"));
                Assert.DoesNotContain(o.Okna, t => t.Contains("Łączna należność"));
                o.Okna.Clear();
                // Spoils the tax-rate table of a fresh FM copy; the statistics then show an error
                // instead of the fiscalization data.
                Odpowiadaj(o, f => f is memTypeChooser ? Wybierz(f, "bDaneZKasyOnline") : Plik(f, KopiaFm(l => l.Replace("m_TaxLevelsTable:2300", "m_TaxLevelsTable:abc"))));
                o.Kliknij("statystykaPamięciToolStripMenuItem");
                // The awaited text does not come, so this runs out after 5 s, and the last window
                // must be the error.
                o.Czekaj(() => o.Okna.Any(t => t.Contains("Data fiskalizacji")), 5000);
                Assert.StartsWith("Błąd", o.Okna.Last());
            }
        }

        static string KopiaFm(Func<string, string> zmiana)
        {
            string plik = Path.Combine(ProgramRun.NewFolder(), Path.GetFileName(Fm));
            // The change is applied line by line, so it can alter records but cannot drop or add
            // any.
            File.WriteAllLines(plik, File.ReadAllLines(Fm).Select(zmiana));
            return plik;
        }

        [Fact]
        public void ThePeriodicReportFromTheLoadedDaysListsTheirReportsAndTheirSummary()
        {
            using (Okno o = Odczyt())
            {
                o.Okna.Clear();
                List<string> raporty = null;
                Odpowiadaj(o, f =>
                {
                    // Only the periodic report window is answered; the others are closed.
                    if (!(f is daneRaportuOkresowego)) return false;
                    DataGridView siatka = Pole<DataGridView>(f, "dgvDaneRaportow");
                    raporty = siatka.Rows.Cast<DataGridViewRow>().Select(r => string.Join(" ",
                        new[] { "NumerRD", "Paragony", "ParagonyAnulowane", "PASuma", "ŁącznaNależność", "SumaPlatnosci", "SpA", "PTUAFV" }.Select(k => r.Cells[k].Value))).ToList();
                    Potem(() =>
                    {
                        // The summary opens first, then the click on the eye column of row 1, that
                        // is, report 2.
                        Kliknij(f, "bPodsumowanie");
                        // The eye column shows the day's report.
                        typeof(daneRaportuOkresowego).GetMethod("dgvDaneRaportow_CellClick", Prywatne).Invoke(f, new object[] { siatka, new DataGridViewCellEventArgs(0, 1) });
                        f.Close();
                    });
                    return true;
                });
                o.Kliknij("raportOkresowyZPChrToolStripMenuItem");
                // Waits for at least three recorded texts: the report window, the summary and the
                // day's report.
                o.Czekaj(() => o.Okna.Count >= 3, 15000);
                // Day 1 has report 1, three receipts, one cancelled worth 13,97, and a total of
                // 184,59, which also equals its payments.
                Assert.Equal(new[] { "1 3 1 13,97 184,59 184,59 28,85 23,00", "2 2 0 0,00 75,07 75,07 58,10 0,00" }, raporty);
                string podsumowanie = o.Okna.Single(t => t.StartsWith(Lang.podsumowanie));
                Assert.Contains("Od 1 / 2024-03-11T20:00:00 Do 2 / 2024-03-12T20:00:00 Liczba paragonów 5 Liczba anulowanych paragonów 1 Wartość anulowanych paragonów 13,97 Liczba faktur 1", podsumowanie);
                // Net plus tax gives the total: 214,45 + 45,21 = 259,66.
                Assert.Contains("Łączna sprzedaż PTU 214,45 Łączna wysokość PTU 45,21 Łączna należność 259,66 Suma płatności 259,66", podsumowanie);
                // Per rate: receipts' net, tax and gross, then the invoices'.
                Assert.Contains("2300 86,95 20,01 106,96 100,00 23,00 123,00 800 27,50 2,20 29,70 0,00", podsumowanie);
                // The last window is the day's report opened by the eye click, report 0002 of
                // 12.03.2024.
                Assert.Contains("RAPORT FISKALNY DOBOWY\n12.03.2024                     nr rap.0002", o.Okna.Last());
            }
        }

        /// <summary>
        /// Returning true lets a chooser be answered inside a condition, as in f is memTypeChooser
        /// &amp;&amp; Wybierz(f, ...).
        /// </summary>
        static bool Wybierz(Form f, string przycisk) { Kliknij(f, przycisk); return true; }

        /// <summary>
        /// Opens the memory viewer on a file as a user does from the menu, answering the choosers
        /// with wybor, and does kroki in it once it is loaded.
        /// </summary>
        static void Podglad(Okno o, string menu, string plik, Func<Form, bool> wybor, Action<memoryViewer> kroki)
        {
            // Set only after kroki has run and the viewer has been closed, so the assertion below
            // fails when the viewer never opened within 20 s.
            bool zamkniety = false;
            Odpowiadaj(o, f =>
            {
                if (f is memoryViewer v) { Potem(() => { kroki(v); f.Close(); zamkniety = true; }); return true; }
                // A window that is neither the viewer nor a chooser wybor handles goes to Plik as
                // an open dialog.
                return wybor(f) || Plik(f, plik);
            });
            o.Kliknij(menu);
            o.Czekaj(() => zamkniety, 20000);
            Assert.True(zamkniety);
        }

        static DataGridView Obiekty(Form v) => Pole<DataGridView>(v, "dgvListaGlowna");

        static void Zaznacz(Form v, Func<DataGridViewRow, bool> ktory)
        {
            DataGridView g = Obiekty(v);
            // First throws if no row matches. The cell is taken in the Klasa column, and the
            // message pumping that follows lets the viewer's selection handlers run.
            g.CurrentCell = g.Rows.Cast<DataGridViewRow>().First(ktory).Cells["Klasa"];
            Application.DoEvents();
        }

        [Fact]
        public void TheMemoryViewerListsFiscalMemoryObjectsAndSumsADaysGross()
        {
            using (Okno o = new Okno())
            {
                List<string> klasy = null;
                Podglad(o, "odczytPlikuPFToolStripMenuItem", Fm, f => f is memTypeChooser && Wybierz(f, "bDaneZKasyOnline"), v =>
                {
                    klasy = Obiekty(v).Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Klasa"].Value + " " + r.Cells["Adres"].Value).ToList();
                    Zaznacz(v, r => (string)r.Cells["Klasa"].Value == "FMRcptInvoice");
                    Kliknij(v, "bSumaBrutto");
                });
                // Each object's address is shown in decimal and hex; the objects here lie 256
                // bytes apart.
                Assert.Equal(new[] { "FMUniqueNumber 0/0x0", "FMFactoryNumber 256/0x100", "FMFiscalization 512/0x200", "FMDailyFiscalReport 768/0x300",
                    "FMRcptInvoice 1024/0x400", "FMDailyFiscalReport 1280/0x500" }, klasy);
                Assert.Contains(o.Okna, t => t.Contains(Lang.suma_brutto_dla_doby + "123,00."));
            }
        }

        [Fact]
        public void TheMemoryViewerOnProtectedMemoryChecksSignaturesShowsGraphicsAndExportsTheBuffer()
        {
            string bufor = Path.Combine(ProgramRun.NewFolder(), "bufor.txt");
            using (Okno o = new Okno())
            {
                List<string> dokumenty = null;
                // The && binds tighter than ||, so each clause answers only its own window type; a
                // save dialog gets the buffer file's path.
                Podglad(o, "odczytPlikuPChrToolStripMenuItem", Pm, f => f is onlinePMViewChooser && Wybierz(f, "bZPliku")
                    || f is onlineRcptBufQuestion && Wybierz(f, "bOK") || Plik(f, bufor, true), v =>
                {
                    // Objects are grouped by their JPK number, giving each document's first class
                    // and its count of objects.
                    dokumenty = Obiekty(v).Rows.Cast<DataGridViewRow>().GroupBy(r => r.Cells["JPK"].Value)
                        .Select(d => d.Key + " " + d.First().Cells["Klasa"].Value + " " + d.Count()).ToList();
                    // Document 9 is day 2's daily report, whose signature is checked.
                    Zaznacz(v, r => (int)r.Cells["JPK"].Value == 9);
                    Kliknij(v, "bWeryfikuj");
                    // The logo is shown at its size.
                    Zaznacz(v, r => (string)r.Cells["Klasa"].Value == "PMGraphicsChangeBegin");
                    // The double-click handler is private, so it is invoked by reflection on the
                    // current row.
                    typeof(memoryViewer).GetMethod("dgvListaGlowna_CellDoubleClick", Prywatne).Invoke(v, new object[] { Obiekty(v), new DataGridViewCellEventArgs(0, Obiekty(v).CurrentRow.Index) });
                    Kliknij(v, "bExportBufora");
                });
                // Each document's objects; those of the receipt-line buffer are not listed.
                Assert.Equal(new[] { "1 PMFiscalization 7", "2 PMRcptBegin 28", "3 PMRcptBegin 25", "4 PMRcptBegin 15", "5 PMInvoiceBegin 26", "6 PMDailyFiscalReport 6",
                    "7 PMRcptBegin 26", "8 PMRcptBegin 20", "9 PMDailyFiscalReport 6", "10 PMGraphicsChangeBegin 3" }, dokumenty);
                Assert.Contains(o.Okna, t => t.Contains(Lang.memViewerWeryfikacjaOK));
                Assert.Contains(o.Okna, t => t.StartsWith("16 x 8"));
                // The export writes CRLF lines with tab-separated fields.
                Assert.Equal("#1\r\n#\r\n#\r\n$2\t1\t1\t0\t0012\t6\t360\r\n$2\t1\t2\t0\t0007\t1.000\t549\r\n", File.ReadAllText(bufor));
            }
        }

        [Fact]
        public void AChangedDataSumFailsTheSignatureCheckOfTheFilteredDocuments()
        {
            // Changes the value in every record that has it; the filter below keeps documents 9
            // and 10 only.
            string pm = Kopia(l => l.Select(r => r.Replace("dataSum:777", "dataSum:778")));
            using (Okno o = new Okno())
            {
                List<int> jpk = null;
                Podglad(o, "odczytPlikuPChrToolStripMenuItem", pm, f =>
                {
                    if (f is onlinePMViewChooser) { Pole<CheckBox>(f, "cFiltrDanych").Checked = true; return Wybierz(f, "bZPliku"); }
                    if (!(f is memoryViewerFilter)) return false;
                    Pole<RadioButton>(f, "rWgNumerow").Checked = true;
                    Pole<NumericUpDown>(f, "nDo").Value = 10;
                    Pole<NumericUpDown>(f, "nOd").Value = 9;
                    return Wybierz(f, "bOK");
                }, v =>
                {
                    jpk = Obiekty(v).Rows.Cast<DataGridViewRow>().Select(r => (int)r.Cells["JPK"].Value).Distinct().ToList();
                    Zaznacz(v, r => (int)r.Cells["JPK"].Value == 9);
                    Kliknij(v, "bWeryfikuj");
                });
                // The viewer lists only the filtered documents.
                Assert.Equal(new[] { 9, 10 }, jpk);
                Assert.Contains(o.Okna, t => t.Contains(Lang.memViewerWeryfikacjaBlad));
            }
        }

        [Fact]
        public void ThePrintoutsViewerListsThePrintoutsOfTheChosenNumbers()
        {
            using (Okno o = new Okno())
            {
                List<string> wydruki = new List<string>();
                string tekst = null;
                Odpowiadaj(o, f =>
                {
                    if (f is onlinePMViewChooser) { Pole<CheckBox>(f, "cPodgladWydrukow").Checked = true; return Wybierz(f, "bZPliku"); }
                    if (!(f is onlinePrintOutsViewer)) return Plik(f, Pm);
                    Potem(() =>
                    {
                        DataGridView lista = Pole<DataGridView>(f, "listaWydrukow");
                        // The list is read twice, first without the number filter and then with
                        // printouts 7 to 8.
                        foreach (bool numery in new[] { false, true })
                        {
                            Pole<RadioButton>(f, "rNumery").Checked = numery;
                            Pole<NumericUpDown>(f, "numer2").Value = 8;
                            Pole<NumericUpDown>(f, "numer1").Value = 7;
                            Kliknij(f, "bOdczytDanych");
                            wydruki.Add(string.Join(";", lista.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + " " + r.Cells[1].Value + " " + r.Cells[2].Value)));
                        }
                        // Row 1 of the filtered list is printout 8, the receipt with 2 × 32,99 =
                        // 65,98.
                        lista.CurrentCell = lista.Rows[1].Cells[0];
                        Application.DoEvents();
                        tekst = Pole<RichTextBox>(f, "poleText").Text;
                        f.Close();
                    });
                    return true;
                });
                o.Kliknij("odczytPlikuPChrToolStripMenuItem");
                o.Czekaj(() => tekst != null, 20000);
                Assert.Equal(new[] {
                    "1 Raport fiskalizacji 11.03.2024 08:00:00;2 Paragon 11.03.2024 09:15:00;3 Paragon 11.03.2024 11:40:00;4 Paragon 11.03.2024 12:05:00;" +
                    "5 Faktura VAT 11.03.2024 13:30:00;6 Raport dobowy 11.03.2024 20:00:00;7 Paragon 12.03.2024 08:30:00;8 Paragon 12.03.2024 10:10:00;9 Raport dobowy 12.03.2024 20:00:00",
                    "7 Paragon 12.03.2024 08:30:00;8 Paragon 12.03.2024 10:10:00" }, wydruki);
                Assert.Contains("Kawa ziarnista         2 x 32,99   65,98 A\n", tekst);
            }
        }

        /// <summary>
        /// Does kroki in the window while the removable drives (the setting KARTY_SD) are one
        /// card holding the protected memory, which the drive list names \\.\PHYSICALDRIVE0.
        /// </summary>
        static void ZKarta(Action<Okno> kroki)
        {
            // The card is a folder named KARTA1 inside a fresh folder, holding a copy of the PM
            // file; KARTY_SD is set to the folder that holds it.
            string karta = Path.Combine(ProgramRun.NewFolder(), "KARTA1");
            Directory.CreateDirectory(karta);
            File.Copy(Pm, Path.Combine(karta, Path.GetFileName(Pm)));
            Environment.SetEnvironmentVariable("KARTY_SD", Path.GetDirectoryName(karta));
            try
            {
                using (Okno o = new Okno()) kroki(o);
            }
            finally
            {
                // The variable is process-wide, so it is cleared even when kroki or Okno's Dispose
                // throws, and later tests see no card.
                Environment.SetEnvironmentVariable("KARTY_SD", null);
            }
        }

        /// <summary>
        /// bWybierz takes the drive the list shows.
        /// </summary>
        static bool Dysk(Form f) => f is listaDyskowForm && Wybierz(f, "bWybierz");

        [Fact]
        public void OdczytOfTheCardOfAnOnlineRegisterGivesItsTotals()
        {
            ZKarta(o =>
            {
                Odpowiadaj(o, Dysk);
                o.Kliknij("wybierzDyskZKartaOnline");
                o.Czekaj(() => o.Pole<Button>("pOdczyt").Enabled);
                // The path field shows the drive's name, not the card folder.
                Assert.Equal(@"\\.\PHYSICALDRIVE0", o.Pole<TextBox>("tSciezka").Text);
                o.Pole<CheckBox>("cAnulowane").Checked = false;
                o.Kliknij("pOdczyt");
                o.Czekaj(() => o.Okna.Any(t => t.Contains("Odczytano") || t.Contains("ąd")));
                Assert.Contains(o.Okna, t => t.Contains("Odczytano 2 poz."));
                Assert.Equal(DobyPm, Doby(o));
            });
        }

        [Fact]
        public void TheMemoryViewerFromTheCardListsItsDocuments()
        {
            ZKarta(o =>
            {
                List<int> jpk = null;
                Podglad(o, "odczytPlikuPChrToolStripMenuItem", null, f =>
                {
                    if (f is onlinePMViewChooser) { Pole<CheckBox>(f, "cFiltrDanych").Checked = true; return Wybierz(f, "bZKarty"); }
                    if (!(f is memoryViewerFilter)) return Dysk(f);
                    Pole<RadioButton>(f, "rWgNumerow").Checked = true;
                    Pole<NumericUpDown>(f, "nDo").Value = 9;
                    Pole<NumericUpDown>(f, "nOd").Value = 7;
                    return Wybierz(f, "bOK");
                }, v => jpk = Obiekty(v).Rows.Cast<DataGridViewRow>().Select(r => (int)r.Cells["JPK"].Value).Distinct().ToList());
                // The card filter of documents 7 to 9 gives day 2's documents.
                Assert.Equal(new[] { 7, 8, 9 }, jpk);
            });
        }

        [Fact]
        public void TheDumpOfTheCardWritesAPmFileThatOdczytReads()
        {
            string folder = ProgramRun.NewFolder();
            ZKarta(o =>
            {
                // Mono's folder dialog: the folder is chosen and OK pressed.
                Odpowiadaj(o, f =>
                {
                    if (Dysk(f)) return true;
                    if (f.GetType().Name != "DialogForm" || !(Pole<object>(f, "owner") is FolderBrowserDialog d)) return false;
                    // The folder dialog is answered by setting its SelectedPath and pressing its
                    // OK button, which is a private field of the dialog.
                    d.SelectedPath = folder;
                    Pole<Button>(d, "okButton").PerformClick();
                    return true;
                });
                o.Kliknij("menuZrzutPlikiPChrZKarty");
                o.Czekaj(() => o.Okna.Any(t => t.Contains(Lang.Dane_zostaly_zapisane) || t.Contains("ąd")));
            });
            // Single throws unless the dump wrote exactly one file.
            Assert.Matches(@"PM_ABC12345678_\d{8}_\d{6}\.bin$", Directory.GetFiles(folder).Single());
            using (Okno o = Odczyt(folder))
                Assert.Equal(DobyPm, Doby(o));
        }

        [Fact]
        public void ExportToDatXmlRunsMemconvAndItsDaysAreRead()
        {
            string wynik = Path.Combine(ProgramRun.NewFolder(), "wynik");
            // The end of the converter re-enables the buttons on the window's thread.
            Control.CheckForIllegalCrossThreadCalls = true;
            using (Okno o = new Okno())
            {
                string przebieg = null;
                Odpowiadaj(o, f =>
                {
                    if (!(f is ExportDoDatXML)) return false;
                    Pole<TextBox>(f, "tPchr").Text = Pm;
                    Pole<TextBox>(f, "tPF").Text = Fm;
                    Pole<TextBox>(f, "tSciezka").Text = wynik;
                    Potem(() =>
                    {
                        Kliknij(f, "bUruchomKonwersje");
                        RichTextBox rtb = Pole<RichTextBox>(f, "rtb");
                        System.Diagnostics.Stopwatch sw = System.Diagnostics.Stopwatch.StartNew();
                        // Pumps messages on this thread while the converter runs, until "Koniec"
                        // appears in its log or 60 s pass; the outer wait of 70 s outlasts this
                        // loop.
                        while (!rtb.Text.Contains("Koniec") && sw.ElapsedMilliseconds < 60000)
                        {
                            Application.DoEvents();
                            System.Threading.Thread.Sleep(20);
                        }
                        przebieg = rtb.Text;
                        f.Close();
                    });
                    return true;
                });
                o.Kliknij("eksportdodatxmlToolStripMenuItem");
                o.Czekaj(() => przebieg != null, 70000);
                // Set back before the assertions, since the setting is static and would affect the
                // tests that follow.
                Control.CheckForIllegalCrossThreadCalls = false;
                Assert.Contains("Koniec konwersji", przebieg);
            }
            // One .dat file for each day, searched in every folder below dziennik.
            Assert.Equal(2, Directory.GetFiles(Path.Combine(wynik, "dziennik"), "*.dat", SearchOption.AllDirectories).Length);
            using (Okno o = Odczyt(wynik))
            {
                Assert.Contains(o.Okna, t => t.Contains("Odczytano 2 poz."));
                // The converted files give the same two-day total for Kawa ziarnista as the PM
                // file.
                Assert.Equal("3/98,97", Wiersze(o, "sprzedazLaczna")["Kawa ziarnista"]);
            }
        }
    }
}
