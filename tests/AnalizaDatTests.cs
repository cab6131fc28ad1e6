/*
 * Drives the main window of AnalizaSprzedazy through an Okno wrapper against the sample data
 * folders, and checks its grids, its messages and the windows it opens. Most tests start from
 * Odczyt, which opens the window, applies an option setup, starts the read and waits for its
 * closing message. Wiersze then turns a grid into name-to-quantity/value pairs so results can be
 * compared compactly. Private handlers and the receipt parser of Form1 are reached by reflection.
 * Some tests first store settings through rejestr.zapisRejestru, before a window is created, so
 * the window picks them up when it opens.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AnalizaSprzedazy;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The analysis of tests/data/dat from the main window: day 1 (15.01.2024) has a receipt with
    /// a cancelled line, a cancelled receipt and a receipt with a packaging deposit; day 2 has a
    /// receipt with a discount, an invoice and a receipt taking the packaging back.
    /// </summary>
    public class AnalizaDatTests
    {
        static string Dane => Path.Combine(ProgramRun.Dir, "data", "dat");

        /// <summary>
        /// Opens the window on folder, or on the shared sample data when folder is null, and
        /// returns it with the read finished; the caller owns the window and disposes it.
        /// cAnulowane is cleared before filtry runs, so cancelled documents are left out unless the
        /// option setup ticks the box again, as the anulowane case does.
        /// </summary>
        static Okno Odczyt(Action<Okno> filtry = null, string folder = null)
        {
            Okno o = new Okno(folder ?? Dane);
            // Options are set only after the read button is enabled, the same point the history
            // test uses to see the labels listed.
            o.Czekaj(() => o.Pole<Button>("pOdczyt").Enabled);
            o.Pole<CheckBox>("cAnulowane").Checked = false;
            filtry?.Invoke(o);
            o.Kliknij("pOdczyt");
            // The read counts as over once a message contains a success text or a not-found text,
            // or any text with "ąd". Both "Błąd" and "błąd" contain it, so an error also ends the
            // wait.
            o.Czekaj(() => o.Okna.Any(t => t.Contains("Odczytano") || t.Contains("Nie znaleziono")) || o.Okna.Any(t => t.Contains("ąd")));
            return o;
        }

        /// <summary>
        /// Maps the first cell of each visible row to "quantity/value", taken from the cell before
        /// kolumnaWartosci and from kolumnaWartosci itself; with 3, cells 2 and 3 give "3/12,60"
        /// for the bread row. Rows hidden by the view filter are skipped. ToDictionary throws if
        /// two visible rows share a name, so each grid is expected to list a name once.
        /// </summary>
        static Dictionary<string, string> Wiersze(Okno o, string siatka, int kolumnaWartosci)
        {
            return o.Pole<DataGridView>(siatka).Rows.Cast<DataGridViewRow>().Where(r => r.Visible)
                .ToDictionary(r => (string)r.Cells[0].Value, r => r.Cells[kolumnaWartosci - 1].Value + "/" + r.Cells[kolumnaWartosci].Value);
        }

        [Fact]
        public void TheFolderFromTheCommandLineOrTheHistoryIsPreAnalysed()
        {
            // Opening on a folder analyses it before any read: the label list is filled by the
            // time the read button is enabled.
            using (Okno o = new Okno(Dane))
            {
                o.Czekaj(() => o.Pole<Button>("pOdczyt").Enabled);
                Assert.Equal(new[] { "EJ_0001", "EJ_0002" }, o.Pole<ComboBox>("etykiety").Items.Cast<string>().OrderBy(e => e));
                o.Kliknij("pOdczyt");
            }
            // The history value is stored as the folder followed by the "|" separator, before the
            // next window opens, so its File menu lists the folder as the first history entry.
            rejestr.zapisRejestru("folder_history", Dane + "|");
            using (Okno o = new Okno())
            {
                ToolStripMenuItem plik = o.Pole<ToolStripMenuItem>("plikToolStripMenuItem");
                // The menu is opened first, as a user would, before the first item of the history
                // submenu is read.
                plik.ShowDropDown();
                ToolStripItem historia = o.Pole<ToolStripMenuItem>("historiaWczytywanychFolderowMenuItem").DropDownItems[0];
                Assert.Equal(Dane, historia.Text);
                // Picking the entry both fills the path box and analyses that folder, as the label
                // assertion below shows.
                historia.PerformClick();
                o.Czekaj(() => o.Pole<Button>("pOdczyt").Enabled);
                Assert.Equal(Dane, o.Pole<TextBox>("tSciezka").Text);
                Assert.Contains("EJ_0001", o.Pole<ComboBox>("etykiety").Items.Cast<string>());
            }
        }

        [Fact]
        public void OdczytFillsTheDaysGoodsPackagingAndTotals()
        {
            using (Okno o = Odczyt())
            {
                Assert.Contains(o.Okna, t => t.Contains("Odczytano"));
                // One grid row for each daily report in the sample.
                Assert.Equal(2, o.Pole<DataGridView>("listaDob").RowCount);
                // Period totals add up both days. Bread is 1/4,50 on the first day and 2/8,10 on
                // the second, giving 3/12,60. Butter is 2/14,00 plus 3/21,00, giving 5/35,00.
                Assert.Equal(new Dictionary<string, string> {
                    { "Chleb żytni", "3/12,60" }, { "Masło śmietankowe", "5/35,00" }, { "Woda", "1/2,00" },
                    { "Piwo jasne", "2/7,00" }, { "Kawa mielona", "1/9,00" } }, Wiersze(o, "sprzedazLaczna", 3));
                // In the packaging grids, quantity and value sit in cells 3 and 4.
                Assert.Equal("2/1,00", Wiersze(o, "opakowaniaLacznie", 4)["OPAK.ZWROTNE #1 BUTELKA"]);
                // The first day: the cancelled line of Woda nets to zero and marks it cancelled.
                DataGridView dzien = o.Pole<DataGridView>("daneTowarow");
                Assert.Equal(new Dictionary<string, string> {
                    { "Chleb żytni", "1/4,50" }, { "Masło śmietankowe", "2/14,00" }, { "Woda", "0/0,00" }, { "Piwo jasne", "2/7,00" } }, Wiersze(o, "daneTowarow", 3));
                // Cell 4 of a goods row holds the cancelled flag as a bool; cell 1 holds the VAT
                // rate letter.
                Assert.True((bool)dzien.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "Woda").Cells[4].Value);
                Assert.Equal("A", dzien.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "Piwo jasne").Cells[1].Value);
                // Choosing the second day shows its goods.
                DataGridView dni = o.Pole<DataGridView>("listaDob");
                // Moving the current cell is what selects a day; the goods and packaging grids are
                // then refilled for it.
                dni.CurrentCell = dni.Rows[1].Cells[0];
                // A condition that never holds turns the wait into a pause bounded by its second
                // argument, giving the refresh time to finish.
                o.Czekaj(() => false, 300);
                Assert.Equal("2/8,10", Wiersze(o, "daneTowarow", 3)["Chleb żytni"]);
                Assert.Equal("2/1,00", Wiersze(o, "opakowania", 4)["OPAK.ZWROTNE #1 BUTELKA"]);
                // Cell 7 of a day row carries the DaneDoby object itself. Payment amounts are in
                // hundredths and are read from element 24 of each payment's array: 100, 1710 and
                // 2100 are 1,00 in cash, 17,10 by card and 21,00 by transfer.
                DaneDoby doba = (DaneDoby)dni.Rows[1].Cells[7].Value;
                Assert.Equal(new long[] { 100, 1710, 2100 }, new[] { "Gotówka", "Karta", "Przelew" }.Select(n => ((long[])doba.platnosci[n])[24]).ToArray());
                // Cell 5 shows the day total. For the second day it is 8,10 + 21,00 + 2,00 + 9,00
                // = 40,10, from bread, butter, water and coffee.
                Assert.Contains("40,1", dni.Rows[1].Cells[5].Value.ToString());
            }
        }

        /// <summary>
        /// Each case sets one read filter through the option setup passed to Odczyt, then compares
        /// the sorted goods names of the period grid. Report number 1 gives the first day's names.
        /// The date range, label EJ_0002 and printouts 2 to 3 give the second day's. Rate B keeps
        /// coffee and butter, and "chleb" finds "Chleb żytni" despite the case.
        /// </summary>
        [Theory]
        [InlineData("daty", "Chleb żytni;Kawa mielona;Masło śmietankowe;Woda")]
        [InlineData("numery", "Chleb żytni;Masło śmietankowe;Piwo jasne;Woda")]
        [InlineData("dokumenty", "Chleb żytni;Kawa mielona;Masło śmietankowe;Woda")]
        [InlineData("etykieta", "Chleb żytni;Kawa mielona;Masło śmietankowe;Woda")]
        [InlineData("stawka", "Kawa mielona;Masło śmietankowe")]
        [InlineData("nazwa", "Chleb żytni")]
        [InlineData("godziny", "Chleb żytni;Kawa mielona")]
        [InlineData("anulowane", "Chleb żytni;Kawa mielona;Masło śmietankowe;Piwo jasne;Woda")]
        public void EachReadFilterNarrowsTheGoods(string filtr, string towary)
        {
            using (Okno o = Odczyt(f =>
            {
                switch (filtr)
                {
                    case "daty":
                        f.Pole<RadioButton>("rDaty").Checked = true;
                        // One chained assignment sets both ends of the range to the second day.
                        f.Pole<DateTimePicker>("data1").Value = f.Pole<DateTimePicker>("data2").Value = new DateTime(2024, 1, 16);
                        break;
                    case "numery":
                        f.Pole<RadioButton>("rNumery").Checked = true;
                        f.Pole<NumericUpDown>("numer1").Value = 1;
                        f.Pole<NumericUpDown>("numer2").Value = 1;
                        break;
                    case "dokumenty":
                        // Printouts 2 and 3: a receipt of day 1 (3 is its cancelled one), a receipt and the invoice of day 2.
                        f.Pole<RadioButton>("rNumeryDokumentow").Checked = true;
                        f.Pole<NumericUpDown>("numer1").Value = 2;
                        f.Pole<NumericUpDown>("numer2").Value = 3;
                        break;
                    case "etykieta":
                        f.Pole<CheckBox>("cEtykieta").Checked = true;
                        f.Pole<ComboBox>("etykiety").SelectedItem = "EJ_0002";
                        break;
                    case "stawka":
                        f.Pole<CheckBox>("cStawka").Checked = true;
                        f.Pole<ComboBox>("wStawka").SelectedItem = "B";
                        break;
                    case "nazwa":
                        f.Pole<TextBox>("tNazwa").Text = "chleb";
                        break;
                    case "godziny":
                        f.Pole<CheckBox>("cSprzedazWGodzinach").Checked = true;
                        // From 9:00 to 10:00, only bread and coffee were sold within the range.
                        f.Pole<godzmin>("godzminOd").ustaw("od", 9, 0);
                        f.Pole<godzmin>("godzminDo").ustaw("do", 10, 0);
                        break;
                    case "anulowane":
                        // Ticking the box again brings in the cancelled receipt, but its goods are
                        // already listed from other receipts, so the names match an unfiltered
                        // read.
                        f.Pole<CheckBox>("cAnulowane").Checked = true;
                        break;
                }
            }))
            {
                Assert.Equal(towary, string.Join(";", Wiersze(o, "sprzedazLaczna", 3).Keys.OrderBy(k => k)));
                if (filtr == "anulowane")
                {
                    // The cancelled receipt nets to zero and marks Kawa as cancelled.
                    DataGridViewRow kawa = o.Pole<DataGridView>("sprzedazLaczna").Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "Kawa mielona");
                    // The cancelled flag is filled after the rows appear, so reading it has to
                    // wait, up to 2000.
                    o.Czekaj(() => kawa.Cells[4].Value != null, 2000);
                    // 1/9,00 is the coffee sold on the second day, left as it was by the cancelled
                    // receipt.
                    Assert.Equal("1/9,00", kawa.Cells[2].Value + "/" + kawa.Cells[3].Value);
                    Assert.True((bool)kawa.Cells[4].Value);
                }
            }
        }

        /// <summary>
        /// A start after the end is refused before any reading: the message appears and no day is
        /// listed.
        /// </summary>
        [Fact]
        public void AnHourRangeEndingBeforeItStartsIsRefused()
        {
            using (Okno o = Odczyt(f =>
            {
                f.Pole<CheckBox>("cSprzedazWGodzinach").Checked = true;
                f.Pole<godzmin>("godzminOd").ustaw("od", 12, 0);
                f.Pole<godzmin>("godzminDo").ustaw("do", 9, 0);
            }))
            {
                Assert.Contains(o.Okna, t => t.Contains("Nieprawidłowo ustawiony filtr godzinowy!"));
                Assert.Equal(0, o.Pole<DataGridView>("listaDob").RowCount);
            }
        }

        [Fact]
        public void TheViewFilterHidesRowsAndShowsItsSummary()
        {
            // Stored before the window exists, so the window opens with this view-filter setting.
            rejestr.zapisRejestru("filterActiveWindow", "1");
            using (Okno o = Odczyt())
            {
                // Cleared so the assertions below see only the messages raised by the filter
                // steps.
                o.Okna.Clear();
                o.Pole<TabControl>("taby").SelectedTab = o.Pole<TabPage>("tabFiltr");
                o.Pole<CheckBox>("cFiltAktywny").Checked = true;
                o.Kliknij("pFiltruj");
                // Filtering with the filter active but no option chosen is refused with a prompt.
                Assert.Contains(o.Okna, t => t.Contains("Wybierz opcje filtrowania"));
                o.Pole<TextBox>("fNazwa").Text = "Ma";
                // With the name text and the first comparison mode, only butter remains, in both
                // the period grid and the day grid.
                o.Pole<ComboBox>("cFiltr").SelectedIndex = 0;
                o.Kliknij("pFiltruj");
                Assert.Equal(new[] { "Masło śmietankowe" }, Wiersze(o, "sprzedazLaczna", 3).Keys);
                Assert.Equal(new[] { "Masło śmietankowe" }, Wiersze(o, "daneTowarow", 3).Keys);
                Assert.Contains(o.Okna, t => t.Contains("Filtr podglądu") && t.Contains("Ma"));
                // A quantity that is not a number is rejected with a message and not applied.
                o.Pole<TextBox>("fIlosc1").Text = "x";
                o.Kliknij("pFiltruj");
                Assert.Contains(o.Okna, t => t.Contains("Błędna wartość"));
            }
        }

        [Fact]
        public void TheDaysPrintoutsReportSumsAndDrillDownsOpen()
        {
            using (Okno o = Odczyt())
            {
                o.Okna.Clear();
                o.Kliknij("menuDobyPokazWydruki");
                Assert.Contains(o.Okna, t => t.Contains("Masło śmietankowe") && t.Contains("Piwo jasne"));
                o.Kliknij("menuDobyPokazRaport");
                Assert.Contains(o.Okna, t => t.Contains("RAPORT FISKALNY DOBOWY"));
                o.Kliknij("plusButton");
                // VAT summary of the first day: rate A is bread 4,50 + beer 7,00 + water 0,00 =
                // 11,50, and rate B is butter at 14,00.
                Assert.Contains(o.Okna, t => t.Contains("A = 11,50") && t.Contains("B = 14,00"));
                o.Okna.Clear();
                DataGridView towary = o.Pole<DataGridView>("daneTowarow");
                towary.CurrentCell = towary.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "Piwo jasne").Cells[0];
                // The double-click handlers are private, so they are invoked by reflection with
                // the grid as sender and null event args; the row they act on comes from the
                // CurrentCell set just above.
                typeof(AnalizaSprzedazy.Form1).GetMethod("daneTowarow_CellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o.Form, new object[] { towary, null });
                // The drill-down window can open after the call returns, hence the wait for a
                // message.
                o.Czekaj(() => o.Okna.Count > 0, 3000);
                Assert.Contains(o.Okna, t => t.Contains("Piwo jasne") && !t.Contains("Masło"));
                o.Okna.Clear();
                o.Pole<TabControl>("taby").SelectedTab = o.Pole<TabPage>("tabLaczna");
                DataGridView laczna = o.Pole<DataGridView>("sprzedazLaczna");
                laczna.CurrentCell = laczna.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "Chleb żytni").Cells[0];
                typeof(AnalizaSprzedazy.Form1).GetMethod("sprzedazLaczna_CellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o.Form, new object[] { laczna, null });
                o.Czekaj(() => o.Okna.Count > 0, 3000);
                // The bread drill-down spans both days and lists the second day's 8,10.
                Assert.Contains(o.Okna, t => t.Contains("15.01.2024") && t.Contains("16.01.2024") && t.Contains("8,10"));
                o.Okna.Clear();
                o.Pole<TabControl>("taby").SelectedTab = o.Pole<TabPage>("tabOpakowaniaLacznie");
                DataGridView opak = o.Pole<DataGridView>("opakowaniaLacznie");
                opak.CurrentCell = opak.Rows[0].Cells[0];
                Form zwroty = null;
                // The first form opened is kept for the row check; returning false leaves that
                // form unanswered.
                o.Odpowiedz = f => { zwroty = zwroty ?? f; return false; };
                typeof(AnalizaSprzedazy.Form1).GetMethod("opakowaniaLacznie_CellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o.Form, new object[] { opak, null });
                o.Czekaj(() => o.Okna.Count > 0, 3000);
                Assert.Contains(o.Okna, t => t.Contains("OPAK.ZWROTNE #1 BUTELKA") && t.Contains("16.01.2024"));
                // Day 1 issued the two bottles and day 2 took them back: returned, then issued.
                Assert.Equal(new[] { "15.01.2024 0 0,00 2 1,00", "16.01.2024 2 1,00 0 0,00" }, Okno.Wszystkie<DataGridView>(zwroty).Single().Rows.Cast<DataGridViewRow>()
                    .Select(r => string.Join(" ", Enumerable.Range(0, 6).Where(i => i != 1).Select(i => ("" + r.Cells[i].Value).Trim()))));
            }
        }

        [Fact]
        public void ChartsAndThePriceHistoryOpen()
        {
            using (Okno o = Odczyt())
            {
                o.Okna.Clear();
                // Every form opened is recorded in order, so the chart types and the last form can
                // be checked.
                List<Form> okna = new List<Form>();
                o.Odpowiedz = f => { okna.Add(f); return false; };
                o.Kliknij("godzinowyDlaWybranejDobyToolStripMenuItem");
                o.Kliknij("dobowyDlaCałegoOkresuToolStripMenuItem");
                o.Kliknij("ilośćParagonówToolStripMenuItem");
                o.Kliknij("bestselleryZaCałyOkresToolStripMenuItem");
                // Each of the four chart items opens one Wykres form.
                Assert.Equal(new[] { "Wykres", "Wykres", "Wykres", "Wykres" }, okna.Select(f => f.GetType().Name));
                DataGridView towary = o.Pole<DataGridView>("daneTowarow");
                towary.CurrentCell = towary.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "Masło śmietankowe").Cells[0];
                o.Kliknij("historiaCenySprzedażyProduktuWCałymOkresieToolStripMenuItem");
                // The price history follows the selected goods row; its text lists butter's two
                // sale times, both at 7,00.
                Assert.Equal("historySaleForm", okna.Last().GetType().Name);
                Assert.Contains(o.Okna, t => t.Contains("15.01.2024, 10:15:00") && t.Contains("16.01.2024, 14:00:00") && t.Contains("7,00"));
            }
        }

        [Fact]
        public void DeletingADaysFileRemovesItAndOffersARead()
        {
            // The deletion works on a copy in a fresh folder, so the shared sample stays intact
            // for the other tests.
            string folder = Path.Combine(ProgramRun.NewFolder(), "dane");
            foreach (string plik in Directory.GetFiles(Dane, "*", SearchOption.AllDirectories))
            {
                // The substring keeps the path below the sample folder, leading separator
                // included, so the copy has the same tree.
                string cel = folder + plik.Substring(Dane.Length);
                Directory.CreateDirectory(Path.GetDirectoryName(cel));
                File.Copy(plik, cel);
            }
            using (Okno o = Odczyt(folder: folder))
            {
                o.Okna.Clear();
                // The confirmation titled Pytanie is answered Yes and closed; every other form
                // gets false.
                o.Odpowiedz = f => { if (f.Text == "Pytanie") { f.DialogResult = DialogResult.Yes; f.Close(); return true; } return false; };
                o.Kliknij("menuDobyUsunPlikZDysku");
                // The job raises at least two messages; the file set is checked after them.
                o.Czekaj(() => o.Okna.Count >= 2, 5000);
                // The first day's files, all with 0001 before the extension, are gone, and one
                // .dat file is left.
                Assert.Empty(Directory.GetFiles(folder, "*0001.*", SearchOption.AllDirectories));
                Assert.Single(Directory.GetFiles(folder, "*.dat", SearchOption.AllDirectories));
                // The day list is reloaded after the deletion, so its row count drops to the one
                // remaining day.
                o.Czekaj(() => o.Pole<DataGridView>("listaDob").RowCount == 1, 10000);
                Assert.Equal(1, o.Pole<DataGridView>("listaDob").RowCount);
            }
        }

        [Fact]
        public void SettingsAboutAndExit()
        {
            using (Okno o = new Okno())
            {
                List<Form> okna = new List<Form>();
                o.Odpowiedz = f => { okna.Add(f); return false; };
                o.Kliknij("oprogramieToolStripMenuItem");
                // The text of the about box carries the validity date and the version string.
                Assert.Contains(o.Okna, t => t.Contains("31.12.2025") && t.Contains("4.00m"));
                o.Kliknij("ustawieniaToolStripMenuItem");
                Assert.Equal("opcje", okna.Last().GetType().Name);
                o.Kliknij("koniecToolStripMenuItem");
                o.Czekaj(() => !o.Form.Visible, 3000);
                Assert.False(o.Form.Visible);
            }
        }

        [Fact]
        public void DataPastTheValidityDateShowTheExpiryDialogInPlaceOfTheJob()
        {
            // This folder holds data dated after the program's validity limit.
            using (Okno o = Odczyt(folder: Path.Combine(ProgramRun.Dir, "data", "dat_po_terminie")))
            {
                Assert.Contains(o.Okna, t => t.Contains("Termin ważności programu minął"));
                Assert.Equal(0, o.Pole<DataGridView>("sprzedazLaczna").RowCount);
                o.Okna.Clear();
                // The txt export of the same data is stopped by the same dialog.
                o.Kliknij("dotxtToolStripMenuItem2");
                Assert.Contains(o.Okna, t => t.Contains("Termin ważności programu minął"));
            }
        }

        [Fact]
        public void ThePrintoutParserReadsNamesOnTheirOwnLineSurchargesBuyerAndPaymentlessTotals()
        {
            // An empty argument list gives a window with no folder; no Okno wraps it, so it is
            // disposed at the end.
            Form1 f = new Form1(new string[0]);
            string tekst = "PARAGON FISKALNY\nSer żółty dojrzewający plastry\n   0,25 x 40,00   10,00B\nNARZUT 5%   0,50B\n" +
                "Chleb   1 x 4,50   4,50A\nSUMA PLN   15,00\nNIP NABYWCY: 526-000-12-46\nKasjer: Ewa\n";
            // The parser is private. Its arguments are the printout text, the known goods written
            // as name, NUL and VAT rate, a flag passed as false, and the document's date and time
            // strings.
            Paragon p = (Paragon)typeof(Form1).GetMethod("analizaParagonu", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(f, new object[] { tekst, new List<string> { "Ser żółty dojrzewający plastry\0B", "Chleb\0A" }, false, "15.01.2024", "10:00:00" });
            // A goods name on its own line joins the quantity line below it. The 5% surcharge
            // becomes an item of its own, with quantity 0 and value 0,50, carrying the name and
            // rate of the item before it.
            Assert.Equal(new[] { "Ser żółty dojrzewający plastry 0,25 10 B", "Ser żółty dojrzewający plastry 0 0,5 B", "Chleb 1 4,5 A" },
                p.listaPozycji.Select(l => l.nazwa + " " + l.ilosc + " " + l.wartosc + " " + l.stawka));
            // The buyer NIP is stored without its dashes.
            Assert.Equal("5260001246", p.NIPKlienta);
            Assert.Equal("Ewa", p.kasjer);
            // 10,00 + 0,50 + 4,50 = 15,00.
            Assert.Equal(15.0, p.suma);
            // With no payment line, the total becomes a single payment of 1500 hundredths, named
            // by Lang.bez_formy_platnosci.
            LiniaPlatnosci bez = p.listaPlatnosci.Single();
            Assert.Equal(1500, bez.kwota);
            Assert.Equal(Lang.bez_formy_platnosci, bez.nazwa);
            f.Dispose();
        }
    }
}
