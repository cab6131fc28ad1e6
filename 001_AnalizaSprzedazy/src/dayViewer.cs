/*
 * Loads the printouts of one fiscal day into a grid, previews the selected ones as text, and lets
 * the user filter them, save them to PDF, print the preview, ask a connected device to reprint
 * copies, or verify the day. There are two load paths. In the file path, a companion XML index
 * gives each printout's character range in a text file. In the online path, documents are read one
 * by one through a memory service and their rendered text is kept in listaWydrukowOnline. After
 * loading, the preview, the text filter and the PDF export check whether listaWydrukowOnline is
 * empty to decide which path was used. They then read hidden columns 4 and 5 as either text
 * offsets or a list index. Filtering only hides or shows grid rows. Selection changes rebuild the
 * preview from the selected visible rows.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using System.IO;
using System.Xml;
using System.ComponentModel;
using Resources = AnalizaSprzedazy.Properties.Resources;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Ionic.Zip;

namespace AnalizaSprzedazy {
    public partial class dayViewer : Form {
        /// <summary>
        /// Path of the day's data. In the file path it is the printout text file. In the online
        /// path it is passed to the memory service, either as a device path or as a memory file.
        /// </summary>
        string plik;
        /// <summary>
        /// Whole text of the day file, read as ISO-8859-2 at load. The file-path preview and the
        /// text filter cut each printout out of it by the offsets kept in hidden columns.
        /// </summary>
        string danePliku;
        /// <summary>
        /// Maps printout type codes (XML PrintoutName or document type) to display names. The empty
        /// code maps to an empty name, so a nonfiscal document with no type gets a blank name
        /// rather than a lookup failure. Any code not listed throws KeyNotFoundException, and the
        /// callers catch it and show the unknown-printout text instead.
        /// </summary>
        public static Dictionary<string, string> printDictionary = new Dictionary<string, string>() {
            { "", "" },
            { "rcpt","Paragon" },
            { "rep.day","Raport dobowy" },
            { "rep.x","Raport finansowy podatkowy" },
            { "package","Sprzedaż/zwrot opakowań" },
            { "rep.set_vat","Ustawienie stawek" },
            { "rep.serv.fmstat","Raport stanu modułu" },
            { "rep.set_ram","Ustawienie daty i czasu" },
            { "rep.test_fiscal_memory","Test pamięci PROM" },
            { "rep.konfig","Raport konfiguracji" },
            { "rep.dealer_sales.x","Raport sprzedawców" },
            { "rep.dealer_sales.z","Raport sprzedawców" },
            { "rep.item","Raport danych o towarach" },
            { "pay.in","Wpłata do kasy" },
            { "pay.out","Wypłata z kasy" },
            { "rep.edit_card","Raport edycji karty" },
            { "rep.item_stat","Raport statystyczny towarów" },
            { "rep.item_used","Raport towarów nieużywanych" },
            { "rep.package.x","Raport zwrotów opakowań" },
            { "rep.package.z","Raport zwrotów opakowań" },
            { "rep.sales_item.x","Raport szczegółowy sprzedaży" },
            { "rep.sales_item.z","Raport szczegółowy sprzedaży" },
            { "rep.sales_hour","Raport godzinowy" },
            { "pay.in_first","Otwarcie zmiany" },
            { "rep.clerk.x","Stan kasy" },
            { "rep.clerk.z","Zamkniecie zmiany" },
            { "rep.group.x","Raport sprzedaży wg grup" },
            { "rep.group.z","Raport sprzedaży wg grup" },
            { "rep.set_datetim","Zmiana daty i czasu" },
            { "rep.set_datetime","Zmiana daty i czasu" },
            { "rep.next_maintenance","Przegląd serwisowy" },
            { "rep.change_currency","Zmiana waluty" },
            { "rep.change_currency_warning","Zmiana waluty" },
            { "rep.const_text","Raport opisów stałych" },
            { "rep.day_warning","Zapełnianie pamięci fiskalnej" },
            { "serv.clear_counters","Serwisowe kasowanie liczników" },
            { "serv_test_printer","Test drukarki" },
            { "serv.long_test","Test długotrwały" },
            { "serv.end_long_test","Test długotrwały" },
            { "serv.set_header","Wprowadzenie nagłówka" },
            { "rep.set_header","Kontrolny wydruk nagłówka" },
            { "rep.change_item","Raport zmian towarów" },
            { "rep.ej_ack","Potwierdzenie zapisu na kartę" },
            { "rep.ej_carrier","Zamknięcie karty" },
            { "rep.verify","Weryfikacja numeru kontrolnego" },
            { "inv","Faktura VAT" },
            { "rep.power_on","Włączenie zasilania" },
            { "sysmessage","Komunikat systemowy" },
            { "error","Komunikat błędu" },
            { "callservice","Rap.serw. 'wezwij serwis'" },
            { "rep.set_posid","Rap. zmiany terminala/operatora" },
            { "ej_close_carrier","Zamknięcie karty" },
            { "ej_ack_nak","Potwierdzenie zapisu na kartę" },
            { "ej_fill","Test zapełn. pamięci flash EJ" },
            { "cable_disconnect","Status połączenia" },
            { "pay.transfer","Rap. transferu środków" },
            { "pay.inout","Rap. wpłat i wypłat" },
            { "rep.payments","Raport płatności" },
            { "rep.categories","Raport kategorii" },
            { "rep.departments","Raport departamentów" },
            { "rep.operators","Raport kasjerów" },
            { "form","Formatka" },
            { "serv.codepage","Rap. serw. stron kodowych" },
            { "serv.version","Rap. serw. wersji" },
            { "serv.block","Raport towarów zablokowanych" },
            { "serv.recs","Rap. serw. rekordów" },
            { "serv.fmstat","Rap. pamięci fiskalnej" },
            { "serv.stat","Raport statystyczny" },
            { "serv.long","Test długotrwały" },
            { "serv.info","Raport modułu fiskalnego" },
            { "cap","Raport opisów stałych" },
            { "login","Logowanie serwisanta" },
            { "menu","Menu" },
            { "rep.mnt","Raport miesięczny" },
            { "rep.tot","Raport totalizerów" },
            { "rep.current_vat","Raport aktualnych stawek VAT" },
            { "rep.all_vat","Raport stawek VAT" },
            { "rep.period","Raport okresowy" },
            { "rep.items","Raport towarów" },
            { "rep.init_unblock_ram","Odblokowanie pamięci RAM" },
            { "rep.init_unblock_fm","Odblokowanie pamięci fiskalnej" },
            { "rep.init_euro_mode","Zmiana waluty ewidencyjnej" },
            { "rep.init_serial","Serializacja" },
            { "rep.init_fiscal","Fiskalizacja" },
            { "inv.verify","Weryfikacja faktury" },
            { "rcpt.verify","Weryfikacja paragonu" },
            { "rcpt_training_copy","Kopia paragonu w trybie treningowym" },
            { "rcpt_training","Paragon w trybie treningowym" },
            { "rcpt_copy","Kopia paragonu" },
            { "rep.inventory","Raport inwentaryzacyjny" },
            { "rep.app","Raport z aplikacji" },
            { "set_header","Wprowadzanie nagłówka" },
            { "rep.ej_sum","Raport sum kontrolnych" },
            { "rep.ej_history","Raport historii kopii" },
            { "rep.copy","Wydruk z kopii elektronicznej" },
            { "card_charge","Karta płatnicza" },
            { "card_not_charge","Karta płatnicza" },
            { "rcpt_of_payment","Pokwitowanie wpłaty" },
            { "rcpt_of_payment_reg","Pokw. wpłaty - klient zarejestrowany" },
            { "item_received_reg","Pokw. wyd. tow. - klient zarejestrowany" },
            { "doc_received","Potwierdzenie wydania dokumentu" },
            { "doc_turnon","Załączenie" },
            { "doc_transtart","Rozpoczęcie transakcji" },
            { "doc_posts","Numery stanowisk" },
            { "doc_overdue_day","Potwierdzenie wydr. zaległych rap.dob." },
            { "doc_set_params","Parametry kasy" },
            { "rcpt.orig","Paragon - oryginał" },
            { "rcpt.cancel","Paragon anulowany - oryginał" },
            { "doc_articles","Raport danych o towarach" },
            { "doc_template","Komunikat" },
            { "doc_overdue_tran","Transakcje przeterminowane" },
            { "doc_time_shift","Zmiana czasu letni/zimowy" },
            { "serv.change_datetime","Zmiana daty i czasu" },
            { "serv.access_codes","Kod odblokowania" },
            { "parking.entry","Kwit" },
            { "time_service.entry","Kwit" },
            { "rep.test","Weryfikacja programu" },
            { "doc_superform","Wydruk niefiskalny" }
        };

        /// <summary>
        /// Inclusive range of document numbers that the online load requests one by one from the
        /// memory service. It is set only by the online constructor.
        /// </summary>
        private int poczatkowyJPK, koncowyJPK;
        /// <summary>
        /// True only when the online constructor was used. It selects the memory-service load path
        /// and changes the checks made before copies are printed.
        /// </summary>
        private bool toJestKasaOnline=false;
        /// <summary>
        /// Set when plik is a device path starting with \\.\. In that case the file-existence check
        /// at load is skipped, and the memory service opens it as an SD card rather than a memory
        /// file.
        /// </summary>
        private bool toSaDaneZKartyOnline = false;
        private bool daneZkasyWirtualnej;
        /// <summary>
        /// Set to true by the cancelled-receipt filter modes and to false by the printouts mode.
        /// </summary>
        private bool wyswietlAnulowane = false;

        /// <summary>
        /// Column indexes into listaWydrukow. They must match the order of the AddRange call in
        /// InitializeComponent. Columns 4 to 8 are hidden and carry data for filtering and preview,
        /// not for display.
        /// </summary>
        private const int KOLUMNA_NUMER_WYDRUKU = 0;
        private const int KOLUMNA_NUMER_PARAGONU = 1;
        private const int KOLUMNA_TYP_WYDRUKU = 2;
        private const int KOLUMNA_CZAS_WYDRUKU = 3;
        private const int KOLUMNA_POCZATEK_WYDRUKU = 4;
        private const int KOLUMNA_KONIEC_WYDRUKU = 5;
        private const int KOLUMNA_ANULOWANE = 6;
        private const int KOLUMNA_JEST_POZYCJA_ANULOWANA = 7;
        private const int KOLUMNA_RODZAJ_WYDRUKU = 8;

        /// <summary>
        /// Hour bounds compared against each printout's po.time in the file path, used only when
        /// jestFiltrGodzinowy is set.
        /// </summary>
        private string godzOd, godzDo;
        /// <summary>
        /// Item names used to keep only receipts and invoices that contain at least one listed
        /// item. When this is null, no item filtering is done.
        /// </summary>
        private List<string> listaTowarowZFiltra;
        private bool jestFiltrGodzinowy;
        /// <summary>
        /// Inclusive print-number range applied in the online path. A start value of 0 or less
        /// turns the range check off.
        /// </summary>
        private int poczatkowyNumerWydruku, koncowyNumerWydruku;
        /// <summary>
        /// Stores the load parameters for dayViewer_Load and localizes every caption, column header
        /// and tooltip. No data is read here. All reading happens in the Load handler, which needs
        /// plik and the filters stored by this constructor.
        /// </summary>
        public dayViewer(Form owner, string plik, string gOd, string gDo, List<string> listaTowarowZFiltra, bool jestFiltrGodzinowy, string numerUnikatowy, int poczatkowyNumerWydruku, int koncowyNumerWydruku, bool daneZVR) {
            InitializeComponent();
            this.Owner = owner;
            this.plik = plik;
            godzOd = gOd;
            godzDo = gDo;
            this.listaTowarowZFiltra = listaTowarowZFiltra;
            this.jestFiltrGodzinowy = jestFiltrGodzinowy;
            this.daneZkasyWirtualnej = daneZVR;
            // The copy button starts enabled only for device serials that Form1.toJestDrukarka
            // accepts. The online constructor later enables it anyway.
            wydrukKopii.Enabled = Form1.toJestDrukarka(numerUnikatowy);
            this.poczatkowyNumerWydruku = poczatkowyNumerWydruku;
            this.koncowyNumerWydruku = koncowyNumerWydruku;
            this.Text = Lang.Podglad_wydrukow;
            listaWydrukow.Columns[KOLUMNA_NUMER_WYDRUKU].HeaderText = Lang.Numer_wydruku;
            listaWydrukow.Columns[KOLUMNA_NUMER_PARAGONU].HeaderText = Lang.Numer_paragonu;
            listaWydrukow.Columns[KOLUMNA_TYP_WYDRUKU].HeaderText = Lang.Typ_wydruku;
            listaWydrukow.Columns[KOLUMNA_CZAS_WYDRUKU].HeaderText = Lang.Czas_wydruku;
            cParagony.Text = Lang.Paragony;
            cNiefiskalne.Text = Lang.Pozostale;
            cRaport.Text = Lang.Raport_dobowy;
            rWydruki.Text = Lang.wydruki;
            rTylkoParagonyAnulowane.Text = Lang.Pokaz_tylko_paragony_anulowane;
            rTylkoParagonyZPozycjamiAnulowanymi.Text = Lang.Pokaz_tylko_paragony_z_pozycjami_anulowanymi;
            rFiltrTekstu.Text = Lang.filtr_tekstu;
            cKwity.Text = Lang.dayViewerNazwaChackboxaKwity;
            toolTip1.SetToolTip(bWeryfikacja, Lang.Weryfikacja_danych_z_urzadzeniem);
            toolTip1.SetToolTip(bDukuj, Lang.Drukuj_zaznaczone_dokumenty_AltD);
            toolTip1.SetToolTip(wydrukKopii, Lang.Drukuj_kopie_na_drukarce_AltE);
            toolTip1.SetToolTip(pPrintPDF, Lang.Zapisz_dobe_w_pliku_PDF__kolumny_CtrlP);
            raportDobowyToolStripMenuItem.Text = Lang._Raport_dobowy;
            wszystkieWydrukiToolStripMenuItem.Text = Lang.Wszystkie_wydruki;
            zaznaczonyWydrukToolStripMenuItem.Text = Lang.Zaznaczony_wydruk;
            zaznaczoneParagonyToolStripMenuItem.Text = Lang.Zaznaczone_paragony;
            gFiltr.Text = Lang.Filtr;
        }
        /// <summary>
        /// Online variant. It runs the file constructor first, then switches the form to the
        /// memory-service path. It overrides the copy-button state set by the first constructor and
        /// turns off day verification.
        /// </summary>
        public dayViewer(Form owner, string plik, string gOd, string gDo, List<string> listaTowarowZFiltra, bool jestFiltrGodzinowy, string numerUnikatowy, int pJPK, int kJPK, int poczatkowyNumerWydruku, int koncowyNumerWydruku, bool daneZKW) : this(
            owner, plik, gOd, gDo, listaTowarowZFiltra, jestFiltrGodzinowy, numerUnikatowy, poczatkowyNumerWydruku, koncowyNumerWydruku, daneZKW) {
                poczatkowyJPK = pJPK;
                koncowyJPK = kJPK;
                toJestKasaOnline = true;
                // Verification hashes the file at plik and sends it to the device, so it is
                // disabled for the online path.
                bWeryfikacja.Enabled = false;
                wydrukKopii.Enabled = true;
                // A path in the Windows device namespace form \\.\ is treated as an SD card. Any
                // other path is opened as a memory file.
                toSaDaneZKartyOnline = plik.StartsWith(@"\\.\");
        }

        public void blad(string s) {
            MessageBox.Show(this, s, Lang.Blad, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        public void info(string s) {
            MessageBox.Show(this, s, Lang.Informacja, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        /// <summary>
        /// Yes/No question box with No as the default button. pPrintPDF_Click uses it before
        /// deleting an existing file.
        /// </summary>
        public DialogResult pytanie(string s) {
            return MessageBox.Show(this, s, Lang.Pytanie, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
        }

        /// <summary>
        /// Prints the current preview through a separate rich text box, so the on-screen control is
        /// not changed. The RTF is copied first, then all text is selected and forced to black
        /// before printing.
        /// </summary>
        private void bDukuj_Click(object sender, EventArgs e) {
            RichTextBoxEx rt = new RichTextBoxEx();
            // Copying Rtf rather than Text keeps the font and layout that prints.wydrukTekstu
            // produced in poleText.
            rt.Rtf = poleText.Rtf;
            rt.SelectionStart = 0;
            rt.SelectionLength = rt.Text.Length;
            rt.SelectionColor = Color.Black;
            rt.DetectUrls = false;
            rt.Print();
        }

        /// <summary>
        /// Day header values. The file path fills them from the XML Info element. The online path
        /// overwrites numerUnikatowy and numerRaportu as documents are read, so the last document
        /// seen wins. The PDF header, verification and copy printing all read them.
        /// </summary>
        string model = "";
        string numerUnikatowy = "";
        string numerRaportu = "";
        string dataRaportu = "";
        string podpis = "";

        /// <summary>
        /// Documents read in the online path, in the order they came from the memory service. Grid
        /// rows refer to them by index through hidden column 4. An empty list means the file path
        /// is in use.
        /// </summary>
        List<obiektWydruku> listaWydrukowOnline = new List<obiektWydruku>();

        string NIP = "";
        /// <summary>
        /// Fills the grid, in one of two ways. In the file path it walks the XML Action elements,
        /// applies the hour and item filters, and adds one row per printout, with its text offsets
        /// in columns 4 and 5. In the online path it reads each document in the requested number
        /// range, renders it to text, then adds rows for those in the print-number range, with the
        /// list index in columns 4 and 5.
        /// </summary>
        private void dayViewer_Load(object sender, EventArgs e) {
            // A missing file closes the form at once, unless plik names an SD card, which is not a
            // file on disk.
            if (!toSaDaneZKartyOnline && !System.IO.File.Exists(plik)) {
                blad(String.Format(Lang.Plik__nie_istnieje, plik));
                this.Close();
                return;
            }

            if (!toJestKasaOnline) {
                model = "";
                try {
                    // The index sits next to the text file under the same name with an .xml
                    // extension. For example, day.txt is read together with day.xml.
                    string xmlPlik = Path.ChangeExtension(plik, "xml");
                    XmlDocument doc = new XmlDocument();
                    doc.Load(xmlPlik);
                    XmlNodeList n = doc.GetElementsByTagName("Info");
                    // All header attributes come from the first Info element. If the element or an
                    // attribute is missing, the resulting exception is caught below, which logs
                    // it, reports it and closes the form.
                    model = n.Item(0).Attributes.GetNamedItem("model").InnerText;
                    numerUnikatowy = n.Item(0).Attributes.GetNamedItem("serial").InnerText;
                    numerRaportu = n.Item(0).Attributes.GetNamedItem("daynumber").InnerText;
                    dataRaportu = n.Item(0).Attributes.GetNamedItem("end.date").InnerText;
                    XmlNodeList xmlActionNodesList = doc.GetElementsByTagName("Action");
                    // The stored signature drops its first character before it is sent to the
                    // device in bWeryfikacja_Click.
                    podpis = n.Item(0).Attributes.GetNamedItem("data.sign").InnerText.Substring(1);
                    foreach (XmlNode xml in xmlActionNodesList) {
                        string nameOfPrintout = xml.Attributes.GetNamedItem("PrintoutName").InnerText;
                        string descriptionOfPrintout = "";
                        XmlNode atr = xml.Attributes.GetNamedItem("PrintoutDescription");
                        if (atr != null) {
                            descriptionOfPrintout = atr.InnerText;
                        }
                        // jestTemu marks a printout to skip. It is reused by both the hour filter
                        // and the item filter.
                        bool jestTemu = false;
                        // The hour filter looks only at the first po.time child. A printout that
                        // has no po.time is kept.
                        if (jestFiltrGodzinowy) {
                            foreach (XmlNode xml2 in xml) {
                                if (xml2.Name == "po.time") {
                                    string zczyta = xml2.InnerText;
                                    int porownajOd = Form1.porownaj(godzOd, zczyta);
                                    int porownajDo = Form1.porownaj(godzDo, zczyta);
                                    // The time is in range when porownaj(godzOd, time) <= 0 and
                                    // porownaj(godzDo, time) >= 0. In that case the loop ends
                                    // without marking the printout, and any other result marks it
                                    // for skipping.
                                    if (porownajOd <= 0 && porownajDo >= 0) {
                                        break;
                                    }
                                    jestTemu = true;
                                    break;
                                }
                            }
                            if (jestTemu) {
                                continue;
                            }
                        }
                        // The item filter applies only to rcpt and inv printouts. Every other type
                        // passes through unfiltered.
                        if (listaTowarowZFiltra != null) {
                            if (nameOfPrintout == "rcpt" || nameOfPrintout == "inv") {
                                jestTemu = true;
                                foreach (XmlNode xml2 in xml) {
                                    if (xml2.Name == "itmname") {
                                        // Item names are passed through Form1.bezCydzyslowu before
                                        // the lookup, so the list must hold names in that same
                                        // form. A single matching item keeps the whole document.
                                        if (listaTowarowZFiltra.IndexOf(Form1.bezCydzyslowu(xml2.InnerText)) >= 0) {
                                            jestTemu = false;
                                            break;
                                        }
                                    }
                                }
                                if (jestTemu) {
                                    continue;
                                }
                            }
                        }
                        // BeginPosition and EndPosition are character offsets into danePliku. They
                        // are stored as strings in the hidden columns and parsed again by the
                        // preview, the text filter and the PDF export.
                        string poczP = xml.Attributes.GetNamedItem("BeginPosition").InnerText;
                        string konP = xml.Attributes.GetNamedItem("EndPosition").InnerText;
                        bool anulowany = false;
                        // When the Canceled attribute is missing, GetNamedItem returns null. The
                        // resulting exception is swallowed, so the printout counts as not
                        // cancelled.
                        try {
                            anulowany = xml.Attributes.GetNamedItem("Canceled").InnerText == "Y";
                        } catch { }
                        bool jestPozycjaAnulowana = false;
                        // The printout number is the sum of every grn_n.printouts and
                        // day_n.printouts child. For example, children holding 3 and 2 give 5. It
                        // must be an integer, because listaWydrukow_SortCompare and
                        // zaznaczonyWydrukToolStripMenuItem_Click parse it.
                        int liczbaWydrukow = 0;
                        string numerDokumentu = "";
                        string zegarek = "";
                        XmlNodeList planszeWydruku = xml.ChildNodes;
                        foreach (XmlNode xml2 in planszeWydruku) {
                            if (xml2.Name == "day_n.rcpt_clos") {
                                zegarek = xml2.InnerText;
                            }
                            // int.Parse throws on a non-numeric value. That exception reaches the
                            // outer catch, which closes the form.
                            if (xml2.Name == "grn_n.printouts" || xml2.Name == "day_n.printouts") {
                                liczbaWydrukow += int.Parse(xml2.InnerText);
                            }
                            // The date is always put in front, whichever child comes first. For
                            // time T followed by date D, the text goes from ", g.T" to "D, g.T".
                            // For date first, it goes from "D" to "D, g.T".
                            if (xml2.Name == "po.date") {
                                if (numerDokumentu != "") {
                                    numerDokumentu = xml2.InnerText + numerDokumentu;
                                } else {
                                    numerDokumentu += xml2.InnerText;
                                }
                            }
                            if (xml2.Name == "po.time") {
                                numerDokumentu += ", g." + xml2.InnerText;
                            }
                            // One voided item is enough to flag the whole printout. The
                            // cancelled-position filter mode reads this flag.
                            if (xml2.Name == "itmtype") {
                                if (xml2.InnerText == "void") {
                                    jestPozycjaAnulowana = true;
                                }
                            }
                        }
                        // The receipt-number column is blanked for daily reports. For cancelled
                        // printouts it shows the cancelled label in place of a receipt number.
                        if (nameOfPrintout == "rep.day") {
                            zegarek = "";
                        }
                        if (anulowany) {
                            zegarek = Lang.anulowany;
                        }
                        // A non-empty PrintoutDescription wins over the dictionary name. An
                        // unknown type code falls into the catch and gets the unknown-printout
                        // label.
                        string nazwa;
                        try {
                            if (!string.IsNullOrEmpty(descriptionOfPrintout)) {
                                nazwa = descriptionOfPrintout;
                            } else {
                                nazwa = printDictionary[nameOfPrintout];
                            }
                        } catch {
                            nazwa = Lang._Wydruk_nieznany_;
                        }
                        // The values go in column order. Column 8 keeps the raw type code, which
                        // the type checkboxes and chkRow compare against.
                        listaWydrukow.Rows.Add(new object[] {
                            liczbaWydrukow.ToString(),
                            zegarek,
                            nazwa, numerDokumentu, poczP, konP, anulowany, jestPozycjaAnulowana, nameOfPrintout
                        });
                    }
                } catch (Exception ex) {
                    // The error is logged and shown, and the form is asked to close.
                    fileFunctions.loguj(ex.ToString());
                    blad(Lang.Blad_ladowania_danych + ":\n" + ex);
                    Close();
                }

                // The whole text file is loaded once. Every preview and text-filter call then
                // takes substrings from this string, so the offsets in the index must be character
                // offsets for this encoding.
                danePliku = File.ReadAllText(plik, Encoding.GetEncoding("ISO-8859-2"));

                // Shows the first grid row in the preview before any selection event occurs.
                dodajDane(0);
            } else {
                // The memory service is obtained from the main form, according to whether the data
                // is from a virtual register. It is started here and always stopped in the finally
                // block below, even when reading fails.
                Telnelix.MemSerivice memSerivice = Form1.tenObiekt.sprawdzMemService(daneZkasyWirtualnej);
                try {
                    memSerivice.Start();
                    // An SD card is opened by its device path, and a memory file by its short path
                    // form.
                    if (toSaDaneZKartyOnline) {
                        memSerivice.OpenSDCard(plik);
                    } else {
                        memSerivice.OpenPMFile(fileFunctions.GetShortPath(plik));
                    }

                    // NIP and numerUnikatowy are filled by reference before any document is
                    // rendered, because wydrukDokumentu needs both.
                    memoryViewer.getNIP(memSerivice, ref NIP, ref numerUnikatowy);
                    // Number of the protected memory in use. It starts at 1, and each
                    // PMProtectedMemoryChange document changes it for the documents read after it.
                    // Reading in ascending document order therefore matters.
                    int ktoryDostep = 1;
                    // Both ends of the range are inclusive. For example, 5 to 7 requests documents
                    // 5, 6 and 7.
                    for (int i = poczatkowyJPK; i <= koncowyJPK; i++) {
                        List<Telnelix.Object> lista = memSerivice.GetJpkDocument(i);
                        bool uszkodzony = false;
                        // A damaged document still gets a row, but its text is replaced by the
                        // damaged-document message instead of being rendered.
                        if (memoryViewer.dokumentJestUszkodzony(lista)) {
                            uszkodzony = true;
                        }
                        // Only the first object of a document decides its kind. Empty documents
                        // and documents of other kinds add no row.
                        if (lista.Count > 0) {
                            Telnelix.Object obiekt = lista[0];
                            // Receipts, taxi receipts and invoices share one parser. Taxi receipts
                            // are given the rcpt type, so the receipt checkbox and receipt filters
                            // treat them as receipts.
                            if (obiekt.Name.Equals("PMRcptBegin") || obiekt.Name.Equals("PMInvoiceBegin") || (obiekt.Name.Equals("PMRcptTaxiBegin"))) {
                                var wydruk = new obiektWydruku();
                                wydruk.typWydruku = "rcpt";
                                if (obiekt.Name.Equals("PMInvoiceBegin")) {
                                    wydruk.typWydruku = "inv";
                                }
                                if (uszkodzony) {
                                    wydruk.tekstWydruku = Lang.memViewerDokumentJestUszkodzony;
                                } else {
                                    // The text is appended to the default field value. Only this
                                    // text is kept for preview, filtering and PDF; the raw objects
                                    // are not stored.
                                    wydruk.tekstWydruku += memoryViewer.wydrukDokumentu(lista, daneZkasyWirtualnej, ktoryDostep, NIP, numerUnikatowy);
                                }
                                foreach (Telnelix.Property prop in obiekt.Properies) {
                                    switch (prop.Name) {
                                        case "RcptInvBegin.PrintoutNumber":
                                            wydruk.numerWydruku = memoryViewer.pobierzWartosc(prop);
                                            break;
                                        case "RcptInvBegin.UniqueNumber":
                                            // The serial number and the report number taken from a
                                            // document overwrite the form's day-level values, so
                                            // the last document read supplies them.
                                            numerUnikatowy = memoryViewer.pobierzWartosc(prop);
                                            break;
                                        case "DailyReportNo":
                                            numerRaportu = memoryViewer.pobierzWartosc(prop);
                                            break;
                                    }
                                }
                                // Scans the remaining objects of the document. PMDocumentEnd gives
                                // the date. Article positions give the storno flag. The total
                                // object gives the cancel flag and the receipt number, and two
                                // alternative property names are accepted for each.
                                for (int x = 1; x < lista.Count; x++) {
                                    Telnelix.Object obj = lista[x];
                                    if (obj.Name.Equals("PMDocumentEnd")) {
                                        foreach (Telnelix.Property prop in obj.Properies) {
                                            if (prop.Name.Equals("ObjectDateTime")) {
                                                // poprawDate returns a date part and a time part,
                                                // which are joined with a space. When it returns
                                                // null, the date is left empty.
                                                string[] d = memoryViewer.poprawDate(memoryViewer.pobierzWartosc(prop));
                                                if (d != null) {
                                                    wydruk.dataWydruku = d[0] + " " + d[1];
                                                } else {
                                                    wydruk.dataWydruku = "";
                                                }
                                                break;
                                            }
                                        }
                                    } else if (obj.Name.Equals("PMRcptPositionArticle") || obj.Name.Equals("PMInvPositionArticle")) {
                                        foreach (Telnelix.Property prop in obj.Properies) {
                                            // Only the first storno-marker property of each
                                            // article is checked, and any article flagged "true"
                                            // marks the whole document.
                                            if (prop.Name.Equals("RcptInvPositionCommon.Flags.StornoMarker")) {
                                                if ("true".Equals(memoryViewer.pobierzWartosc(prop))) {
                                                    wydruk.jestPozycjaAnulowana = true;
                                                }
                                                break;
                                            }
                                        }
                                    } else if (obj.Name.Equals("NationalBasePMRcptInvTotal")) {
                                        foreach (Telnelix.Property prop in obj.Properies) {
                                            // Both the national-base name and the plain name of
                                            // the cancel marker are accepted. The grid marks the
                                            // document cancelled when the value is the exact text
                                            // "true".
                                            if (prop.Name.Equals("RcptInvTotal.NationalBaseDataRcptInvTotal.Flags.CancelMarker") 
                                                || prop.Name.Equals("RcptInvTotal.Flags.CancelMarker")) {
                                                if ("true".Equals(memoryViewer.pobierzWartosc(prop))) {
                                                    wydruk.anulowany = true;
                                                }
                                            } else if (prop.Name.Equals("RcptInvTotal.NationalBaseDataRcptInvTotal.RcptNumber")
                                                || prop.Name.Equals("RcptInvTotal.RcptNumber")) {
                                                // The receipt number fills the second grid column.
                                                // The receipt and invoice copy handlers read that
                                                // column as the range to reprint.
                                                wydruk.numerParagonu = memoryViewer.pobierzWartosc(prop);
                                            }
                                        }
                                    }
                                }
                                listaWydrukowOnline.Add(wydruk);
                            } else if (obiekt.Name.Equals("PMNonfiscalDocBegin")) {
                                var wydruk = new obiektWydruku();
                                // The type starts empty, which maps to an empty name in
                                // printDictionary, unless the document reports its own
                                // NonfiscalDocumentType below.
                                wydruk.typWydruku = "";
                                if (uszkodzony) {
                                    wydruk.tekstWydruku = Lang.memViewerDokumentJestUszkodzony;
                                } else {
                                    wydruk.tekstWydruku += memoryViewer.wydrukDokumentu(lista, daneZkasyWirtualnej, ktoryDostep, NIP, numerUnikatowy);
                                }
                                foreach (Telnelix.Property prop in obiekt.Properies) {
                                    switch (prop.Name) {
                                        case "NonFiscalBegin.PrintoutNumber":
                                            wydruk.numerWydruku = memoryViewer.pobierzWartosc(prop);
                                            break;
                                        case "NonFiscalBegin.NonfiscalDocumentType":
                                            // The device-reported type code is used as it comes.
                                            // If printDictionary does not know it and no name is
                                            // given, the row is labelled unknown.
                                            wydruk.typWydruku = memoryViewer.pobierzWartosc(prop);
                                            break;
                                        case "NonFiscalBegin.NonfiscalDocumentName":
                                            wydruk.nazwaWydruku = memoryViewer.pobierzWartosc(prop);
                                            break;
                                    }
                                }
                                for (int x = 1; x < lista.Count; x++) {
                                    Telnelix.Object obj = lista[x];
                                    if (obj.Name.Equals("PMDocumentEnd")) {
                                        foreach (Telnelix.Property prop in obj.Properies) {
                                            if (prop.Name.Equals("ObjectDateTime")) {
                                                string[] d = memoryViewer.poprawDate(memoryViewer.pobierzWartosc(prop));
                                                if (d != null) {
                                                    wydruk.dataWydruku = d[0] + " " + d[1];
                                                } else {
                                                    wydruk.dataWydruku = "";
                                                }
                                                break;
                                            }
                                        }
                                    }
                                }
                                listaWydrukowOnline.Add(wydruk);
                            } else if (obiekt.Name.Equals("PMDailyFiscalReport")) {
                                var wydruk = new obiektWydruku();
                                wydruk.typWydruku = "rep.day";
                                if (uszkodzony) {
                                    wydruk.tekstWydruku = Lang.memViewerDokumentJestUszkodzony;
                                } else {
                                    wydruk.tekstWydruku += memoryViewer.wydrukDokumentu(lista, daneZkasyWirtualnej, ktoryDostep, NIP, numerUnikatowy);
                                }
                                foreach (Telnelix.Property prop in obiekt.Properies) {
                                    switch (prop.Name) {
                                        case "OtherReportData.PrintoutNumber":
                                            wydruk.numerWydruku = memoryViewer.pobierzWartosc(prop);
                                            break;
                                        case "OtherReportData.UniqueNumber":
                                            numerUnikatowy = memoryViewer.pobierzWartosc(prop);
                                            break;
                                        case "ObjectDateTime":
                                            string[] d = memoryViewer.poprawDate(memoryViewer.pobierzWartosc(prop));
                                            if (d != null) {
                                                // Only the date part becomes the report date, and a
                                                // null parse leaves the earlier value.
                                                dataRaportu = d[0];
                                            }
                                            break;
                                        case "OtherReportData.DailyReportNo":
                                            numerRaportu = memoryViewer.pobierzWartosc(prop);
                                            break;
                                    }
                                }
                                for (int x = 1; x < lista.Count; x++) {
                                    Telnelix.Object obj = lista[x];
                                    if (obj.Name.Equals("PMDocumentEnd")) {
                                        foreach (Telnelix.Property prop in obj.Properies) {
                                            if (prop.Name.Equals("ObjectDateTime")) {
                                                string[] d = memoryViewer.poprawDate(memoryViewer.pobierzWartosc(prop));
                                                if (d != null) {
                                                    wydruk.dataWydruku = d[0] + " " + d[1];
                                                } else {
                                                    wydruk.dataWydruku = "";
                                                }
                                                break;
                                            }
                                        }
                                    }
                                }
                                listaWydrukowOnline.Add(wydruk);
                            } else if (obiekt.Name.Equals("PMFiscalization")) {
                                var wydruk = new obiektWydruku();
                                if (uszkodzony) {
                                    wydruk.tekstWydruku = Lang.memViewerDokumentJestUszkodzony;
                                } else {
                                    wydruk.tekstWydruku += memoryViewer.wydrukDokumentu(lista, daneZkasyWirtualnej, ktoryDostep, NIP, numerUnikatowy);
                                }
                                wydruk.nazwaWydruku = "Raport fiskalizacji";
                                foreach (Telnelix.Property prop in obiekt.Properies) {
                                    switch (prop.Name) {
                                        case "Fiscalization.FiscalizationMain.PrintoutNumber":
                                            wydruk.numerWydruku = memoryViewer.pobierzWartosc(prop);
                                            break;
                                        case "ObjectDateTime":
                                            string[] d = memoryViewer.poprawDate(memoryViewer.pobierzWartosc(prop));
                                            if (d != null) {
                                                wydruk.dataWydruku = d[0] + " " + d[1];
                                            } else {
                                                wydruk.dataWydruku = "";
                                            }
                                            break;
                                    }
                                }
                                listaWydrukowOnline.Add(wydruk);
                            } else if (obiekt.Name.Equals("PMProtectedMemoryChange")) {
                                foreach (Telnelix.Property prop in obiekt.Properies) {
                                    if (prop.Name.Equals("DataProtectedMemoryChange.ProtectedMemoryNumber")) {
                                        // int.Parse throws on a non-numeric value. The outer catch
                                        // shows the message and stops the rest of the load.
                                        ktoryDostep = int.Parse(memoryViewer.pobierzWartosc(prop));
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // The source is closed after all documents are read and before the rows are
                    // built, because the rows need only the stored text.
                    if (toSaDaneZKartyOnline) {
                        memSerivice.CloseSDCard();
                    } else {
                        memSerivice.ClosePMFile();
                    }
                    // Rows are built from the list in read order. The list index i is stored in
                    // both hidden offset columns, so the preview and the PDF export can find the
                    // document again after the grid is sorted.
                    for (int i = 0; i < listaWydrukowOnline.Count; i++) {
                        obiektWydruku wydruk = listaWydrukowOnline[i];
                        // For example, with a range of 10 to 20, a document numbered 25 is
                        // skipped. With a start of 0 every document is listed.
                        if (poczatkowyNumerWydruku > 0) {
                            int numer = int.Parse(wydruk.numerWydruku);
                            if (numer < poczatkowyNumerWydruku || numer > koncowyNumerWydruku) {
                                continue;
                            }
                        }
                        // A device-supplied name wins over the dictionary. Cancelled invoices get
                        // the feminine cancelled suffix, and other cancelled documents get the
                        // masculine one.
                        string typ;
                        try {
                            if (!String.IsNullOrEmpty(wydruk.nazwaWydruku)) {
                                typ = wydruk.nazwaWydruku;
                            } else {
                                typ = printDictionary[wydruk.typWydruku];
                            }
                            if (wydruk.anulowany) {
                                if (wydruk.typWydruku=="inv") {
                                    typ=typ+" "+Lang.anulowana;
                                } else {
                                typ=typ+" "+Lang.anulowany;
                                }
                            }
                        } catch {
                            typ = Lang._Wydruk_nieznany_;
                        }
                        // The column order matches the file path. Column 8 holds the raw type
                        // code, which is empty for typeless nonfiscal documents.
                        listaWydrukow.Rows.Add(new object[] {
                            wydruk.numerWydruku,
                            wydruk.numerParagonu,
                            typ, wydruk.dataWydruku, i, i, wydruk.anulowany, wydruk.jestPozycjaAnulowana, wydruk.typWydruku
                        });
                    }
                } catch (Exception ex) {
                    // Any read or parse failure shows only the message, and the rows added before
                    // it stay.
                    blad(ex.Message);
                } finally {
                    memSerivice.Stop();
                }
            }
        }

        /// <summary>
        /// Rebuilds the preview from every row that is both selected and visible, in grid order.
        /// Rows hidden by a filter are left out even if they are still selected. A divider is
        /// appended after each printout only when more than one is shown.
        /// </summary>
        private void listaWydrukow_SelectionChanged(object sender, EventArgs e) {
            poleText.Text = "";
            try {
                // Clears the printout list kept by prints before new text is rendered. Failures
                // are logged, and the wait cursor is reset in finally.
                prints.printOuts.Clear();
                // DoEvents lets the wait cursor show before a possibly long render of many
                // printouts.
                Application.UseWaitCursor = true;
                Application.DoEvents();
                List<int> zaznaczoneWiersze = new List<int>();
                for (int i = 0; i < listaWydrukow.RowCount; i++) {
                    DataGridViewRow wiersz = listaWydrukow.Rows[i];
                    if (wiersz.Selected && wiersz.Visible) {
                        zaznaczoneWiersze.Add(i);
                    }
                }
                poleText.Clear();
                // dodajDane appends to poleText, so the order of selected rows becomes the order
                // of the preview.
                foreach (int w in zaznaczoneWiersze) {
                    dodajDane(w);
                    if (zaznaczoneWiersze.Count > 1) {
                        poleText.AppendText(prints.getDividerLine());
                    }
                }
            } catch (Exception ex) {
                fileFunctions.loguj(ex.ToString());
            } finally {
                Application.UseWaitCursor = false;
            }
        }
        /// <summary>
        /// Renders one grid row into poleText and widens the form when the text is wider than the
        /// preview box. An index past the last row is ignored, which covers dodajDane(0) on an
        /// empty grid.
        /// </summary>
        private void dodajDane(int wiersz) {
            if (wiersz >= listaWydrukow.RowCount) {
                return;
            }
            // An empty online list means the file path, where columns 4 and 5 are character
            // offsets into danePliku.
            if (listaWydrukowOnline.Count == 0) {
                int poczatekWydruku = int.Parse(listaWydrukow.Rows[wiersz].Cells[KOLUMNA_POCZATEK_WYDRUKU].Value.ToString());
                int koniecWydruku = int.Parse(listaWydrukow.Rows[wiersz].Cells[KOLUMNA_KONIEC_WYDRUKU].Value.ToString());
                Bitmap b = null;
                // EndPosition is treated as inclusive. For offsets 100 and 149, the substring is
                // 50 characters long and covers positions 100 through 149.
                prints.wydrukTekstu(danePliku.Substring(poczatekWydruku, koniecWydruku - poczatekWydruku + 1), poleText, false, ref b);
            } else {
                // In the online path, column 4 holds the index into listaWydrukowOnline that was
                // written at load.
                int poczatekWydruku = int.Parse(listaWydrukow.Rows[wiersz].Cells[KOLUMNA_POCZATEK_WYDRUKU].Value.ToString());
                obiektWydruku wydruk = null;
                if (listaWydrukowOnline.Count > poczatekWydruku) {
                    wydruk = listaWydrukowOnline[poczatekWydruku];
                }
                Bitmap b = null;
                prints.wydrukTekstu(wydruk.tekstWydruku, poleText, false, ref b);
            }
            // The width is the grid width plus two borders, two scrollbar widths, the text width
            // and 80. For example, 432 + 2×1 + 2×17 + 500 + 80 = 1048.
            if (poleText.Width < prints.szerokoscTekstu) {
                Width = listaWydrukow.Width + SystemInformation.BorderSize.Width * 2 + SystemInformation.VerticalScrollBarWidth * 2 + prints.szerokoscTekstu + 80;
            }
        }

        /// <summary>
        /// These shortcuts work even when the grid or the text box has focus, because KeyPreview is
        /// set on the form. Escape closes the form, Alt+D prints the preview and Ctrl+P saves the
        /// PDF.
        /// </summary>
        private void dayViewer_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Escape) {
                Close();
            }
            if (e.KeyCode == Keys.D && e.Alt) {
                bDukuj.PerformClick();
            }
            if (e.Control && e.KeyCode == Keys.P) {
                pPrintPDF.PerformClick();
            }
        }

        /// <summary>
        /// Set when a filter hides a row that was selected. show1stRow clears it after moving the
        /// selection to the first visible row.
        /// </summary>
        bool selHidden;
        /// <summary>
        /// Selects only the first visible row. Changing Selected raises SelectionChanged, which
        /// redraws the preview. With no visible rows nothing is selected.
        /// </summary>
        void show1stRow() {
            for (int i = 0; i < listaWydrukow.RowCount; i++) {
                if (listaWydrukow.Rows[i].Visible) {
                    listaWydrukow.Rows[i].Selected = true;
                    break;
                }
            }
            selHidden = false;
        }
        /// <summary>
        /// Shows or hides every row whose type code, from column 8, is in typy, comparing without
        /// regard to case. Shown rows are deselected too. Hiding a selected row sets selHidden, and
        /// the selection then falls back to the first visible row.
        /// </summary>
        void chkRow(CheckBox c, string[] typy) {
            if (c.Checked) {
                foreach (string typ in typy) {
                    foreach (DataGridViewRow row in listaWydrukow.Rows) {
                        // Column 8 must be non-null in every row. Both load paths always write a
                        // string there.
                        if (row.Cells[KOLUMNA_RODZAJ_WYDRUKU].Value.ToString().Equals(typ, StringComparison.InvariantCultureIgnoreCase)) {
                            row.Selected = false;
                            row.Visible = true;
                        }
                    }
                }
            } else {
                foreach (string typ in typy) {
                    foreach (DataGridViewRow row in listaWydrukow.Rows) {
                        if (row.Cells[KOLUMNA_RODZAJ_WYDRUKU].Value.ToString().Equals(typ, StringComparison.InvariantCultureIgnoreCase)) {
                            if (row.Selected) { selHidden = true; }
                            row.Selected = false;
                            row.Visible = false;
                        }
                    }
                }
            }
            // selHidden is a field, so a value left over from an earlier call also moves the
            // selection.
            if (selHidden) { show1stRow(); }
        }
        /// <summary>
        /// Sorts the printout-number column by its integer value, so 9 comes before 10, where text
        /// order would put "10" first. Other columns keep the default comparison, and a non-numeric
        /// value there would throw from int.Parse.
        /// </summary>
        private void listaWydrukow_SortCompare(object sender, DataGridViewSortCompareEventArgs e) {
            if (e.Column.Index == KOLUMNA_NUMER_WYDRUKU) {
                int v1 = int.Parse(e.CellValue1.ToString());
                int v2 = int.Parse(e.CellValue2.ToString());
                if (v1 < v2) {
                    e.SortResult = -1;
                } else if (v1 == v2) {
                    e.SortResult = 0;
                } else {
                    e.SortResult = 1;
                }
                e.Handled = true;
            }
        }

        /// <summary>
        /// Writes the selected visible printouts to a PDF file. It adds a title, then a line with
        /// the serial, report date and report number, then the printout texts joined by divider
        /// lines. Errors are logged and gathered into one message. The success message is shown
        /// only when nothing failed.
        /// </summary>
        private void pPrintPDF_Click(object sender, EventArgs e) {
            string bledy = "";
            try {
                SaveFileDialog saveFile = new SaveFileDialog();
                saveFile.Filter = Lang.Adobe_Acrobat_PDF + " (*.pdf)|*.pdf";
                saveFile.FileName = "";
                saveFile.CreatePrompt = false;
                // The dialog's own overwrite prompt is turned off because an existing file is
                // handled below with a question box.
                saveFile.OverwritePrompt = false;
                saveFile.CheckFileExists = false;
                saveFile.CheckPathExists = false;
                if (saveFile.ShowDialog(this) != DialogResult.OK) {
                    return;
                }

                string filePdf = saveFile.FileName;
                try {
                    if (System.IO.File.Exists(filePdf)) {
                        if (pytanie(String.Format(Lang.Plik__juz_istniejeSkasowac, filePdf)) == DialogResult.Yes) {
                            // The attributes are reset to Normal first, so a read-only file can
                            // still be deleted.
                            System.IO.File.SetAttributes(filePdf, FileAttributes.Normal);
                            System.IO.File.Delete(filePdf);
                        } else {
                            return;
                        }
                    }
                } catch (Exception ex) {
                    fileFunctions.loguj(ex.ToString());
                    blad(Lang.Brak_dostepu_do_pliku);
                    return;
                }
                // FileMode.Create truncates or creates the file. The Document writes through this
                // stream until Close.
                FileStream fs = new FileStream(filePdf, FileMode.Create);
                Document document = new Document();
                PdfWriter writer = PdfWriter.GetInstance(document, fs);
                writer.SetPdfVersion(PdfName.Version);
                writer.PageEvent = new peh();
                document.AddAuthor("Northwind Software");
                document.AddSubject(Lang.Analiza_sprzedazy);
                document.AddTitle(Lang.Kopie_wydrukow);
                document.AddCreationDate();
                document.Open();
                iTextSharp.text.Font bigFont = FontFactory.GetFont("Times New Roman", iTextSharp.text.pdf.BaseFont.CP1250, true, 14f, iTextSharp.text.Font.BOLD, BaseColor.Black);
                iTextSharp.text.Font smallFont = FontFactory.GetFont("Courier New", iTextSharp.text.pdf.BaseFont.CP1250, true, 9f, iTextSharp.text.Font.NORMAL, BaseColor.Black);
                iTextSharp.text.Font cFont = FontFactory.GetFont("Courier", iTextSharp.text.pdf.BaseFont.CP1250, true, 9f, iTextSharp.text.Font.NORMAL, BaseColor.Black);
                iTextSharp.text.Font fontLogo = FontFactory.GetFont("Courier", iTextSharp.text.pdf.BaseFont.CP1250, true, 12.1f, iTextSharp.text.Font.BOLD, BaseColor.Black);
                iTextSharp.text.Font fontPogrubiona = FontFactory.GetFont("Courier", iTextSharp.text.pdf.BaseFont.CP1250, true, 9.9f, iTextSharp.text.Font.BOLD, BaseColor.Black);
                iTextSharp.text.Font fontNaglowek = FontFactory.GetFont("Courier", iTextSharp.text.pdf.BaseFont.CP1250, true, 15.15f, iTextSharp.text.Font.BOLD, BaseColor.Black);
                // The title is centred and upper-cased. The header line below reads
                // numerUnikatowy, dataRaportu and numerRaportu as the load left them.
                Paragraph mojParagraph = new Paragraph(Lang.Kopie_wydrukow.ToUpper() + "\n", bigFont);
                mojParagraph.Alignment = Element.ALIGN_CENTER;
                document.Add(mojParagraph);

                Encoding kodowanie = Encoding.GetEncoding("ISO8859-2");
                mojParagraph = new Paragraph(Lang.Numer_unikatowy + ": " + this.numerUnikatowy + "; " + Lang.data_raportu + ": " + this.dataRaportu + "; " + Lang.numer_raportu + ": " + numerRaportu + "\n\n", bigFont);
                document.Add(mojParagraph);

                mojParagraph = new Paragraph();
                mojParagraph.Alignment = Element.ALIGN_LEFT;
                // A fixed leading of 0.1 plus 1 times the font size keeps receipt lines close
                // together.
                mojParagraph.SetLeading(0.1f, 1f);
                string zawartosc = "";
                bool coSztukijuz = false;
                // Both branches that read the file take text from a fresh read of plik rather than
                // from danePliku. The online branch takes the stored document text by the index in
                // column 4.
                if (!Form1.kopiaSTX(model)) {
                    mojParagraph.Font = smallFont;
                    string tekstPliku = File.ReadAllText(plik, kodowanie);
                    foreach (DataGridViewRow row in listaWydrukow.Rows) {
                        if (row.Selected && row.Visible) {
                            // A divider is put only between printouts, never before the first one,
                            // and coSztukijuz tracks whether any text has been added yet.
                            if (coSztukijuz) {
                                zawartosc += prints.getDividerLine();
                            }
                            int poczatek = int.Parse(row.Cells[KOLUMNA_POCZATEK_WYDRUKU].Value.ToString());
                            int koniec = int.Parse(row.Cells[KOLUMNA_KONIEC_WYDRUKU].Value.ToString());
                            // Here the length is koniec - poczatek. For offsets 100 and 149 the
                            // substring is 49 characters long and covers positions 100 through
                            // 148.
                            zawartosc += tekstPliku.Substring(poczatek, koniec - poczatek);
                            coSztukijuz = true;
                        }
                    }
                    mojParagraph.Add(zawartosc);
                } else {
                    if (!this.toJestKasaOnline) {
                        string tekstPliku = File.ReadAllText(plik, kodowanie);
                        foreach (DataGridViewRow row in listaWydrukow.Rows) {
                            if (row.Selected && row.Visible) {
                                if (coSztukijuz) {
                                    zawartosc += prints.getDividerLine();
                                }
                                int poczatek = int.Parse(row.Cells[KOLUMNA_POCZATEK_WYDRUKU].Value.ToString());
                                int koniec = int.Parse(row.Cells[KOLUMNA_KONIEC_WYDRUKU].Value.ToString());
                                zawartosc += tekstPliku.Substring(poczatek, koniec - poczatek);
                                coSztukijuz = true;
                            }
                        }
                    } else {
                        foreach (DataGridViewRow row in listaWydrukow.Rows) {
                            if (row.Selected && row.Visible) {
                                if (coSztukijuz) {
                                    zawartosc += prints.getDividerLine();
                                }
                                // Column 4 holds the listaWydrukowOnline index written at load, so
                                // sorting the grid does not change which document is exported.
                                zawartosc += listaWydrukowOnline[int.Parse(row.Cells[KOLUMNA_POCZATEK_WYDRUKU].Value.ToString())].tekstWydruku;
                                coSztukijuz = true;
                            }
                        }
                    }
                }
                // The collected text is converted by prints.printPDFParagraph, and that is what
                // goes into the body.
                document.Add(prints.printPDFParagraph(zawartosc));
                document.Close();
            } catch (Exception ex) {
                fileFunctions.loguj(ex.ToString());
                // The full exception text goes into the message shown below, not only ex.Message.
                bledy = bledy + ex.ToString() + "\r\n";
            }

            if (bledy != "") {
                blad(Lang.Podczas_wydruku_pojawily_sie_bledy + ":\r\n" + bledy);
            } else {
                info(Lang.Dane_zostaly_zapisane_w_pliku_pdf);
            }
        }

        /// <summary>
        /// Opens the copy menu only after several checks pass: a connection exists, the device
        /// answers with its serial, it is a fiscal printer or this is the online path, and its
        /// serial matches the day's serial. Any failed check returns with or without a message.
        /// </summary>
        private void wydrukKopii_Click(object sender, EventArgs e) {
            if (!Form1.tenObiekt.isConnected(false)) {
                return;
            }
            // A null serial means the device did not answer in time.
            string numerUnikatowyPodlaczonego = comm.numerUnikatowy();
            if (numerUnikatowyPodlaczonego == null) {
                blad(Lang.Timeout_odbierania);
                return;
            }
            if (!Form1.toJestDrukarka(numerUnikatowyPodlaczonego) && !toJestKasaOnline) {
                blad(Lang.Podlaczone_urzadzenie_nie_jest_drukarka_fiskalna);
                return;
            }
            // Spaces are removed from both serials before comparing, so "AB 123" and "AB123"
            // match.
            if (numerUnikatowyPodlaczonego.Replace(" ", "") != this.numerUnikatowy.Replace(" ", "")) {
                blad(Lang.Podlaczono_inne_urzadzenie);
                return;
            }
            // The menu opens 10 pixels right of and below the button's top-left corner, and its
            // Opening handler adjusts which items are visible.
            menuDrukowaniaKopii.Show(wydrukKopii, 10, 10);
        }

        /// <summary>
        /// Sends the SHA-1 of the day file together with the stored signature and report number to
        /// the device. A false return, or a failed check, shows the device output as an error. When
        /// the check fails and the connected serial differs from this day's, a mismatch message is
        /// shown instead.
        /// </summary>
        private void bWeryfikacja_Click(object sender, EventArgs e) {
            if (!((Form1)Owner).isConnected(false)) {
                return;
            }
            if (comm.weryfikacjaDoby(Form1.CalculateSHA1(plik), podpis, numerRaportu, true)) {
                if (comm.verOK) {
                    info(comm.wyjscieRaportu);
                } else {
                    if (connectDialog.numerUnikatowy != this.numerUnikatowy) {
                        blad(Lang.Blad_weryfikacjiNiezgodny_numer_unikatowy);
                    } else {
                        blad(comm.wyjscieRaportu);
                    }
                }
            } else {
                blad(comm.wyjscieRaportu);
            }
        }

        /// <summary>
        /// Asks the device to print a copy with mode 0 and a zero range for this report number. The
        /// device's output text is shown as info or as an error, depending on the result.
        /// </summary>
        private void raportDobowyToolStripMenuItem_Click(object sender, EventArgs e) {
            if (comm.drukujKopie(0, 0, 0, numerRaportu)) {
                info(comm.wyjscieRaportu);
            } else {
                blad(comm.wyjscieRaportu);
            }
        }

        /// <summary>
        /// Same as the daily-report copy, but with mode 1.
        /// </summary>
        private void wszystkieWydrukiToolStripMenuItem_Click(object sender, EventArgs e) {
            if (comm.drukujKopie(1, 0, 0, numerRaportu)) {
                info(comm.wyjscieRaportu);
            } else {
                blad(comm.wyjscieRaportu);
            }
        }

        /// <summary>
        /// Sends mode 2 with a receipt-number range made from the selected rows. The first number
        /// comes from the first selected row in grid order and the last from the last one. For rows
        /// numbered 5, 7 and 9 it sends 5 to 9, and sorting the grid changes this order. Rows with
        /// an empty receipt number are skipped.
        /// </summary>
        private void zaznaczoneParagonyToolStripMenuItem_Click(object sender, EventArgs e) {
            int pierwszyNumer = 0;
            int ostatniNumer = 0;
            foreach (DataGridViewRow row in listaWydrukow.Rows) {
                // Selection alone is checked here, not visibility, so rows that are selected but
                // hidden also count.
                if (row.Selected && row.Cells[KOLUMNA_NUMER_PARAGONU].Value.ToString() != "") {
                    int wartosc = 0;
                    // A non-numeric receipt number, such as the cancelled label, gives up on the
                    // receipt range and runs the print-number range handler instead.
                    if (int.TryParse(row.Cells[KOLUMNA_NUMER_PARAGONU].Value.ToString(), out wartosc)) {
                        if (pierwszyNumer == 0) {
                            pierwszyNumer = wartosc;
                        }
                        ostatniNumer = wartosc;
                    } else {
                        // PerformClick raises Click even while the item is hidden.
                        zaznaczonyWydrukToolStripMenuItem.PerformClick();
                        return;
                    }
                }
            }
            // Zero means no numbered receipt was selected, and the request is not sent.
            if (ostatniNumer == 0) {
                blad(Lang.Nie_wybrano_paragonow);
                return;
            }
            if (comm.drukujKopie(2, pierwszyNumer, ostatniNumer, numerRaportu)) {
                info(comm.wyjscieRaportu);
            } else {
                blad(comm.wyjscieRaportu);
            }
        }

        /// <summary>
        /// Adjusts the copy menu each time it opens, according to the connection protocol and the
        /// connected device. Items made visible here are never hidden again while the form is open.
        /// </summary>
        private void menuDrukowaniaKopii_Opening(object sender, System.ComponentModel.CancelEventArgs e) {
            // With protocol 2, the print-number item is shown and the receipts item gets its
            // single-receipt caption.
            if (connectDialog.opcjePolaczenia.rodzajPolaczenia_Protokol == 2) {
                zaznaczonyWydrukToolStripMenuItem.Visible = true;
                zaznaczoneParagonyToolStripMenuItem.Text = Lang.Zaznaczony_paragon;
            } else {
                // For the listed model numbers, or for an online device, the print-number item is
                // shown with its range caption. For an online device the invoice-range item is
                // shown as well.
                if (comm.model == 149 ||
                    comm.model == 150 ||
                    comm.model == 160 ||
                    comm.model == 4000 ||
                    comm.model == 4001 ||
                    comm.toJestUrzadzenieOnline()) {
                    zaznaczonyWydrukToolStripMenuItem.Visible = true;
                    zaznaczonyWydrukToolStripMenuItem.Text = Lang.Zakres_zaznaczonych_wydrukow;
                    if (comm.toJestUrzadzenieOnline()) {
                        zaznaczoneFakturyMenuItem.Visible = true;
                        zaznaczoneFakturyMenuItem.Text = Lang.Zakres_zaznaczonych_faktur;
                    }
                } else {
                    zaznaczoneParagonyToolStripMenuItem.Text = Lang.Zaznaczone_paragony;
                }
            }
        }

        /// <summary>
        /// Sends mode 3 with the printout numbers of the first and last selected rows in grid
        /// order, ignoring whether they are visible. With no selection it sends 0 and 0. A
        /// non-numeric printout number makes int.Parse throw.
        /// </summary>
        private void zaznaczonyWydrukToolStripMenuItem_Click(object sender, EventArgs e) {
            int pierwszyNumer = 0;
            int ostatniNumer = 0;
            foreach (DataGridViewRow row in listaWydrukow.Rows) {
                if (row.Selected) {
                    if (pierwszyNumer == 0) {
                        pierwszyNumer = int.Parse(row.Cells[KOLUMNA_NUMER_WYDRUKU].Value.ToString());
                    }
                    ostatniNumer = int.Parse(row.Cells[KOLUMNA_NUMER_WYDRUKU].Value.ToString());
                }
            }
            if (comm.drukujKopie(3, pierwszyNumer, ostatniNumer, numerRaportu)) {
                info(comm.wyjscieRaportu);
            } else {
                blad(comm.wyjscieRaportu);
            }
        }

        /// <summary>
        /// Typing filters the rows only while the text-filter mode is selected. Otherwise the text
        /// waits until that mode is chosen.
        /// </summary>
        private void tFiltr_TextChanged(object sender, EventArgs e) {
            if (rFiltrTekstu.Checked) {
                ustawFiltrTekstu();
            }
        }

        /// <summary>
        /// Hides every row whose printout text, after Form1.paragonRzeczywisty, does not contain
        /// the filter text, comparing in lower case. An empty filter shows all rows, because every
        /// string contains "".
        /// </summary>
        private void ustawFiltrTekstu() {
            string t = tFiltr.Text.ToLower();
            foreach (DataGridViewRow row in listaWydrukow.Rows) {
                string wydruk;
                // The printout text is found the same way as in dodajDane: by inclusive offsets
                // into danePliku, or by the list index in the online path.
                if (listaWydrukowOnline.Count == 0) {
                    int poczatekWydruku = int.Parse(row.Cells[KOLUMNA_POCZATEK_WYDRUKU].Value.ToString());
                    int koniecWydruku = int.Parse(row.Cells[KOLUMNA_KONIEC_WYDRUKU].Value.ToString());
                    wydruk = danePliku.Substring(poczatekWydruku, koniecWydruku - poczatekWydruku + 1);
                } else {
                    int poczatekWydruku = int.Parse(row.Cells[KOLUMNA_POCZATEK_WYDRUKU].Value.ToString());
                    obiektWydruku w = null;
                    if (listaWydrukowOnline.Count > poczatekWydruku) {
                        w = listaWydrukowOnline[poczatekWydruku];
                    }
                    wydruk = w.tekstWydruku;
                }
                // The match is made on the text returned by Form1.paragonRzeczywisty, not on the
                // raw printout data.
                wydruk = Form1.paragonRzeczywisty(wydruk);
                row.Visible = wydruk.ToLower().Contains(t);
            }
        }

        /// <summary>
        /// Shared handler for all four mode radios and all four type checkboxes. Switching radios
        /// raises it twice, once for the button turning off and once for the one turning on, and
        /// the second run decides the final rows. Each run clears the selection first and ends by
        /// selecting the first visible row.
        /// </summary>
        private void rWydruki_CheckedChanged(object sender, EventArgs e) {
            // Clearing the selection first means chkRow below never sees a selected row that it is
            // hiding.
            for (int i = 0; i < listaWydrukow.RowCount; i++) {
                listaWydrukow.Rows[i].Selected = false;
            }
            // In printouts mode, each type checkbox shows or hides its type codes. A row shown
            // earlier by another mode stays visible unless its own checkbox hides it.
            if (rWydruki.Checked) {
                wyswietlAnulowane = false;
                // Kwity covers two codes, parking.entry and time_service.entry. All four codes
                // handled by checkboxes are excluded from the Pozostałe group below.
                chkRow(cParagony, new string[] { "rcpt" });
                chkRow(cKwity, new string[] { "parking.entry", "time_service.entry" });
                chkRow(cRaport, new string[] { "rep.day" });
                // Pozostałe covers every row whose type code is not one of the four above, using
                // an exact, case-sensitive match here, unlike chkRow.
                if (cNiefiskalne.Checked) {
                    foreach (DataGridViewRow row in listaWydrukow.Rows) {
                        if (!row.Cells[KOLUMNA_RODZAJ_WYDRUKU].Value.ToString().Equals("rcpt") &&
                            !row.Cells[KOLUMNA_RODZAJ_WYDRUKU].Value.ToString().Equals("rep.day") &&
                            !row.Cells[KOLUMNA_RODZAJ_WYDRUKU].Value.ToString().Equals("parking.entry") &&
                            !row.Cells[KOLUMNA_RODZAJ_WYDRUKU].Value.ToString().Equals("time_service.entry")) {
                            row.Visible = true;
                        }
                    }
                } else {
                    foreach (DataGridViewRow row in listaWydrukow.Rows) {
                        if (!row.Cells[KOLUMNA_RODZAJ_WYDRUKU].Value.ToString().Equals("rcpt") &&
                            !row.Cells[KOLUMNA_RODZAJ_WYDRUKU].Value.ToString().Equals("rep.day") &&
                            !row.Cells[KOLUMNA_RODZAJ_WYDRUKU].Value.ToString().Equals("parking.entry") &&
                            !row.Cells[KOLUMNA_RODZAJ_WYDRUKU].Value.ToString().Equals("time_service.entry")) {
                            if (row.Selected) { selHidden = true; }
                            row.Visible = false;
                        }
                    }
                }
                if (selHidden) { show1stRow(); }
            } else {
                // Each cancelled mode sets every row's visibility from its hidden flag column,
                // whatever its type and whatever the checkboxes say.
                if (rTylkoParagonyAnulowane.Checked) {
                    foreach (DataGridViewRow row in listaWydrukow.Rows) {
                        if (Convert.ToBoolean(row.Cells[KOLUMNA_ANULOWANE].Value)) {
                            row.Visible = true;
                        } else {
                            row.Visible = false;
                        }
                    }
                    wyswietlAnulowane = true;
                } else if (rTylkoParagonyZPozycjamiAnulowanymi.Checked) {
                    foreach (DataGridViewRow row in listaWydrukow.Rows) {
                        if (Convert.ToBoolean(row.Cells[KOLUMNA_JEST_POZYCJA_ANULOWANA].Value)) {
                            row.Visible = true;
                        } else {
                            row.Visible = false;
                        }
                    }
                    wyswietlAnulowane = true;
                } else {
                    // The fourth mode applies the current text in tFiltr at once.
                    ustawFiltrTekstu();
                }
                show1stRow();
            }
            // With nothing selected, the preview is cleared and cell (0,0) is selected, which
            // raises SelectionChanged even when row 0 is hidden.
            if (listaWydrukow.SelectedRows.Count == 0) {
                poleText.Clear();
                if (listaWydrukow.RowCount > 0) {
                    listaWydrukow[0, 0].Selected = true;
                }
            }
            // Runs in every mode, so the final selection is always the first visible row.
            show1stRow();
        }

        /// <summary>
        /// Same as the receipt-range handler but uses mode 4. When no invoice number is selected,
        /// it shows the no-invoices message, and a non-numeric number falls back to the
        /// print-number handler.
        /// </summary>
        private void zaznaczoneFakturyMenuItem_Click(object sender, EventArgs e) {
            int pierwszyNumer = 0;
            int ostatniNumer = 0;
            foreach (DataGridViewRow row in listaWydrukow.Rows) {
                // The invoice numbers are read from column 1, the same column that holds receipt
                // numbers.
                if (row.Selected && row.Cells[KOLUMNA_NUMER_PARAGONU].Value.ToString() != "") {
                    int wartosc = 0;
                    if (int.TryParse(row.Cells[KOLUMNA_NUMER_PARAGONU].Value.ToString(), out wartosc)) {
                        if (pierwszyNumer == 0) {
                            pierwszyNumer = wartosc;
                        }
                        ostatniNumer = wartosc;
                    } else {
                        zaznaczonyWydrukToolStripMenuItem.PerformClick();
                        return;
                    }
                }
            }
            if (ostatniNumer == 0) {
                blad(Lang.Nie_wybrano_faktur);
                return;
            }
            // Only numeric receipt-number values reach this call. The first and last come from
            // grid order, not from the smallest and largest values.
            if (comm.drukujKopie(4, pierwszyNumer, ostatniNumer, numerRaportu)) {
                info(comm.wyjscieRaportu);
            } else {
                blad(comm.wyjscieRaportu);
            }
        }
    }
}
