/*
 * A dialog for choosing which stored document types to reprint, and with which filters, before the
 * caller prints them to PDF or to a printer. The constructor replaces the designer texts with
 * localized ones and refills the checklist, and the order of its rows must match the index switch
 * in drukuj. Both print buttons set wydrukDoPDFa and then call drukuj. drukuj copies the checkbox
 * and radio states into public fields, turns the text box into a lowercase search list, and maps
 * the checked rows to key strings in dane and captions in nazwy. The caller reads these fields
 * once the dialog returns Yes (everything) or OK (selection).
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AnalizaSprzedazy.Properties;

namespace AnalizaSprzedazy
{
    /// <summary>
    /// The results are exposed as public fields rather than properties, and they are only
    /// meaningful after ShowDialog returns Yes or OK.
    /// </summary>
    public class dataPrintForm : Form
    {
        /// <summary>
        /// Designer container that InitializeComponent never assigns, so it stays null and Dispose
        /// skips it.
        /// </summary>
        private IContainer components;

        #region labels
        private Label labelWybierzDane;
        private Button pZaznacz;
        private Button pOdznacz;
        private Button pAnuluj;
        private Button pDrukuj;
        private CheckBox cWszystko;
        /// <summary>
        /// drukuj matches rows by index, not by caption, so adding or reordering a row means
        /// changing both the constructor list and the switch.
        /// </summary>
        private CheckedListBox cLista;
        /// <summary>
        /// Filled from cDrukujTylkoNiepusteDoby by drukuj; the checkbox starts checked in the
        /// designer, so this ends up true unless the user clears it.
        /// </summary>
        public bool drukujTylkoNiepusteDoby = false;
        private CheckBox cDrukujTylkoNiepusteDoby;
        private CheckBox cTylkoWydrukiAnulowane;
        /// <summary>
        /// Filled from cTylkoWydrukiAnulowane by drukuj, whichever print button was used.
        /// </summary>
        public bool drukujTylkoDokumentyAnulowane = false;
        /// <summary>
        /// Becomes true only when the last checklist row (index 28) is checked; that row adds no
        /// key to dane.
        /// </summary>
        public bool drukujParagonyZNIPem = false;
        /// <summary>
        /// The PDF button sets this to true and the printer button sets it to false, each before
        /// calling drukuj.
        /// </summary>
        public bool wydrukDoPDFa = false;
        private Button bWydrukNaDrukarke;
        private GroupBox gTekstyDoZnalezienia;
        private RadioButton rOR;
        private RadioButton rAND;
        private GroupBox gWystepowanie;
        private TextBox tTekstyDoZnalezienia;
        /// <summary>
        /// Lowercased search phrases, one per non-empty line of the text box, rebuilt on every
        /// drukuj call.
        /// </summary>
        public List<string> listaTekstowDoZnalezienia = new List<string>();
        /// <summary>
        /// True when the "and" radio is checked and false for "or"; the form only records the
        /// choice and does no matching itself.
        /// </summary>
        public bool wyszukiwanieAND = true;
        #endregion
        /// <summary>
        /// Record keys for the checked rows, in row order; one row can add several keys, e.g. index
        /// 25 adds five. It is not touched when "all" is checked.
        /// </summary>
        public List<string> dane = new List<string>();
        /// <summary>
        /// One caption per checked row, in the same row order as dane.
        /// </summary>
        public List<string> nazwy = new List<string>();

        public dataPrintForm()
        {
            // This must run first, because the Lang assignments below need the controls it
            // creates.
            InitializeComponent();

            //labels
            Text = Lang.Wydruk_kopii;
            labelWybierzDane.Text = Lang.Wybierz_dane_do_wydruku;
            pZaznacz.Text = Lang._Zaznacz_wszystkie;
            pOdznacz.Text = Lang.Odznacz_wszystkie;
            pAnuluj.Text = Lang._Anuluj;
            bWydrukNaDrukarke.Text = Lang.Wydruk_na_drukarke;
            pDrukuj.Text = Lang.Wydruk_do_pliku_pdf;
            gTekstyDoZnalezienia.Text = Lang.zawierajacy_tekst;
            gWystepowanie.Text = Lang.występowanie;
            rAND.Text = Lang.zawierajacy_tekst_i;
            rOR.Text = Lang.zawierajacy_tekst_lub;
            
            cWszystko.Text = Lang.Wszystko;
            cDrukujTylkoNiepusteDoby.Text = Lang.Drukuj_tylko_niepuste_doby;
            cTylkoWydrukiAnulowane.Text = Lang.Drukuj_tylko_dokumenty_anulowane;
            // Clear drops the designer's hard-coded captions so the localized ones take the same
            // positions; the trailing numbers are one-based, while the switch in drukuj is
            // zero-based (//1 is case 0).
            cLista.Items.Clear();
            cLista.Items.Add(Lang._Paragon);                                                       //1
            cLista.Items.Add(Lang.Faktura_VAT);                                                    //2
            cLista.Items.Add(Lang.____Raport_dobowy);                                              //3
            cLista.Items.Add(Lang.Raport_finansowy_podatkowy);                                     //4
            cLista.Items.Add(Lang.__Sprzedazzwrot_opakowan);                                       //5
            cLista.Items.Add(Lang.Ustawienie_stawek);                                              //6
            cLista.Items.Add(Lang.Raport_stanu_modulu);                                            //7
            cLista.Items.Add(Lang.Ustawienie_daty_i_czasu);                                        //8
            cLista.Items.Add(Lang.Test_pamieci_PROM);                                              //9
            cLista.Items.Add(Lang.Raport_konfiguracji);                                            //10
            cLista.Items.Add(Lang.__Raport_danych_o_towarach);                                     //11
            cLista.Items.Add(Lang.Wplata_do_kasy);                                                 //12
            cLista.Items.Add(Lang.Wyplata_z_kasy);                                                 //13
            cLista.Items.Add(Lang.__Raport_zwrotow_opakowan);                                      //14
            cLista.Items.Add(Lang._Raport_szczegolowy_sprzedazy);                                  //15
            cLista.Items.Add(Lang._Raport_godzinowy);                                              //16
            cLista.Items.Add(Lang.Otwarcie_zmiany);                                                //17
            cLista.Items.Add(Lang._Stan_kasy);                                                     //18
            cLista.Items.Add(Lang._Zamkniecie_zmiany);                                             //19
            cLista.Items.Add(Lang.__Raport_sprzedazy_wg_grup);                                     //20
            cLista.Items.Add(Lang.Serwisowe_kasowanie_licznikow);                                  //21
            cLista.Items.Add(Lang.Wprowadzenie_naglowka);                                          //22
            cLista.Items.Add(Lang.Kontrolny_wydruk_naglowka);                                      //23
            cLista.Items.Add(Lang._Raport_zmian_towarow);                                          //24
            cLista.Items.Add(Lang._Potwierdzenie_zapisu_na_karte);                                 //25
            cLista.Items.Add(Lang.Kwit_parkingowy);                                                //26
            cLista.Items.Add(Lang.Raport_inwentaryzacyjny);                                        //27
            cLista.Items.Add(Lang.Raport_edycji_karty);                                            //28
            cLista.Items.Add(Lang.Paragony_z_NIPem_klienta);                                        //29
        }

        /// <summary>
        /// Marks the output as PDF before drukuj reads the form state.
        /// </summary>
        private void pDrukuj_Click(object sender, EventArgs e)
        {
            wydrukDoPDFa = true;
            drukuj();
        }

        /// <summary>
        /// Shared by both print buttons. The filter fields are copied first, so they are set even
        /// when "all" is checked and the method returns early. When no row is selected it returns
        /// without setting DialogResult, so the dialog stays open.
        /// </summary>
        private void drukuj()
        {
            drukujTylkoNiepusteDoby = cDrukujTylkoNiepusteDoby.Checked;
            drukujTylkoDokumentyAnulowane = cTylkoWydrukiAnulowane.Checked;

            wyszukiwanieAND = rAND.Checked;

            string napis = tTekstyDoZnalezienia.Text;
            listaTekstowDoZnalezienia.Clear();

            // Splitting on '\n' alone and then trimming a trailing '\r' handles Windows line ends:
            // "Abc\r\nDEF\r\n" splits into "Abc\r", "DEF\r" and "", which gives "abc" and "def".
            string[] napisK = napis.Split('\n');

            foreach (string s in napisK)
            {
                // The empty piece after a final newline is dropped here.
                if (!string.IsNullOrEmpty(s))
                {
                    string s2 = s;

                    if(s2.EndsWith("\r"))
                    {
                        s2 = s2.Substring(0, s2.Length - 1);
                    }

                    // A line holding only '\r' passes the first check but is empty once trimmed,
                    // so it is skipped here; spaces are kept as typed.
                    if (s2.Length > 0)
                        listaTekstowDoZnalezienia.Add(s2.ToLower());
                }
            }

            // Yes means everything: dane, nazwy and the checklist are skipped, so the caller must
            // branch on DialogResult rather than on dane.
            if (cWszystko.Checked)
            {
                DialogResult = DialogResult.Yes;
                return;
            }

            // This first pass only checks that some row is ticked, so an empty selection shows an
            // error instead of returning OK with an empty dane.
            bool czyZaznaczono = false;
            for (int i = 0; i < cLista.Items.Count; i++)
            {
                if (cLista.GetItemChecked(i)) czyZaznaczono = true;
            }
            if (!czyZaznaczono)
            {
                MessageBox.Show(this, Lang.Zaznacz_dane_do_wydruku, Lang.Blad, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Emptied here, after validation, so a failed attempt leaves dane as it was.
            dane.Clear();

            for (int i = 0; i < cLista.Items.Count; i++)
            {
                if (cLista.GetItemChecked(i))
                {
                    // The case numbers are checklist indexes. Several rows add more than one key
                    // for the same document type, e.g. index 7 adds rep.set_ram and
                    // rep.set_datetim.
                    switch (i)
                    {
                        case 0:
                            dane.Add("rcpt");
                            dane.Add("rcpt.orig");
                            nazwy.Add(Lang._Paragon);
                            break;
                        case 1:
                            dane.Add("inv");
                            nazwy.Add(Lang.Faktura_VAT);
                            break;
                        case 2:
                            dane.Add("rep.day");
                            nazwy.Add(Lang.____Raport_dobowy);
                            break;
                        case 3:
                            dane.Add("rep.x");
                            nazwy.Add(Lang.Raport_finansowy_podatkowy);
                            break;
                        case 4:
                            dane.Add("package");
                            nazwy.Add(Lang.__Sprzedazzwrot_opakowan);
                            break;
                        case 5:
                            dane.Add("rep.set_vat");
                            nazwy.Add(Lang.Ustawienie_stawek);
                            break;
                        case 6:
                            dane.Add("rep.serv.fmstat");
                            nazwy.Add(Lang.Raport_stanu_modulu);
                            break;
                        case 7:
                            dane.Add("rep.set_ram");
                            dane.Add("rep.set_datetim");
                            nazwy.Add(Lang.Ustawienie_daty_i_czasu);
                            break;
                        case 8:
                            dane.Add("rep.test_fiscal_memory");
                            dane.Add("rep.test_fiscal_mem");
                            nazwy.Add(Lang.Test_pamieci_PROM);
                            break;
                        case 9:
                            dane.Add("rep.konfig");
                            nazwy.Add(Lang.Raport_konfiguracji);
                            break;
                        case 10:
                            dane.Add("rep.item");
                            nazwy.Add(Lang.__Raport_danych_o_towarach);
                            break;
                        case 11:
                            dane.Add("pay.in");
                            nazwy.Add(Lang.Wplata_do_kasy);
                            break;
                        case 12:
                            dane.Add("pay.out");
                            nazwy.Add(Lang.Wyplata_z_kasy);
                            break;
                        case 13:
                            dane.Add("rep.package.x");
                            dane.Add("rep.package.z");
                            nazwy.Add(Lang.__Raport_zwrotow_opakowan);
                            break;
                        case 14:
                            dane.Add("rep.sales_item.x");
                            dane.Add("rep.sales_item.z");
                            nazwy.Add(Lang._Raport_szczegolowy_sprzedazy);
                            break;
                        case 15:
                            dane.Add("rep.sales_hour");
                            nazwy.Add(Lang._Raport_godzinowy);
                            break;
                        case 16:
                            dane.Add("pay.in_first");
                            nazwy.Add(Lang.Otwarcie_zmiany);
                            break;
                        case 17:
                            dane.Add("rep.clerk.x");
                            nazwy.Add(Lang._Stan_kasy);
                            break;
                        case 18:
                            dane.Add("rep.clerk.z");
                            nazwy.Add(Lang._Zamkniecie_zmiany);
                            break;
                        case 19:
                            dane.Add("rep.group.x");
                            dane.Add("rep.group.z");
                            nazwy.Add(Lang.__Raport_sprzedazy_wg_grup);
                            break;
                        case 20:
                            dane.Add("serv.clear_counters");
                            nazwy.Add(Lang.Serwisowe_kasowanie_licznikow);
                            break;
                        case 21:
                            dane.Add("serv.set_header");
                            dane.Add("set_header");
                            nazwy.Add(Lang.Wprowadzenie_naglowka);
                            break;
                        case 22:
                            dane.Add("rep.set_header");
                            nazwy.Add(Lang.Kontrolny_wydruk_naglowka);
                            break;
                        case 23:
                            dane.Add("rep.change_item");
                            nazwy.Add(Lang._Raport_zmian_towarow);
                            break;
                        case 24:
                            dane.Add("rep.ej_ack");
                            dane.Add("ej_ack_nak");
                            nazwy.Add(Lang._Potwierdzenie_zapisu_na_karte);
                            break;
                        case 25:
                            dane.Add("parking.entry");
                            dane.Add("time_service.entry");
                            dane.Add("time_service.entry_cancel");
                            dane.Add("time_service.entry_c");
                            dane.Add("all_time_service.ent");
                            nazwy.Add(Lang.Kwit_parkingowy);
                            break;
                        case 26:
                            dane.Add("rep.inventory");
                            nazwy.Add(Lang.Raport_inwentaryzacyjny);
                            break;
                        case 27:
                            dane.Add("rep.edit_card");
                            nazwy.Add(Lang.Raport_edycji_karty);
                            break;
                        case 28:
                            // This row adds no key, so choosing only it gives OK with dane empty
                            // and this flag set.
                            drukujParagonyZNIPem = true;
                            nazwy.Add(Lang.Paragony_z_NIPem_klienta);
                            break;
                    }
                }
            }
            // OK tells the caller to use dane and nazwy; setting DialogResult on a modal form
            // closes it.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// While "all" is ticked, the row list and its select buttons are disabled; the designer
        /// starts them disabled to match the initial checked state.
        /// </summary>
        private void cWszystko_CheckedChanged(object sender, EventArgs e)
        {
            pZaznacz.Enabled = pOdznacz.Enabled = cLista.Enabled = !cWszystko.Checked;
        }

        private void pZaznacz_Click(object sender, EventArgs e)
        {
            // Each SetItemChecked call updates the checked state of one row; the list is only
            // reachable while "all" is unticked.
            for (int i = 0; i < cLista.Items.Count; i++)
            {
                cLista.SetItemChecked(i, true);
            }
        }

        private void pOdznacz_Click(object sender, EventArgs e)
        {
            // This clears every row, which leaves drukuj showing its "select data" error until a
            // row is ticked again.
            for (int i = 0; i < cLista.Items.Count; i++)
            {
                cLista.SetItemChecked(i, false);
            }
        }

        /// <summary>
        /// The caller sees No from this handler; Escape ends up here too, because the form's
        /// CancelButton is this button.
        /// </summary>
        private void pAnuluj_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
        }

        /// <summary>
        /// Marks the output as printer rather than PDF before drukuj reads the form state.
        /// </summary>
        private void bWydrukNaDrukarke_Click(object sender, EventArgs e)
        {
            wydrukDoPDFa = false;
            drukuj();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose call, not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            labelWybierzDane = new Label();
            pZaznacz = new Button();
            pOdznacz = new Button();
            pAnuluj = new Button();
            cWszystko = new CheckBox();
            cLista = new CheckedListBox();
            cDrukujTylkoNiepusteDoby = new CheckBox();
            cTylkoWydrukiAnulowane = new CheckBox();
            bWydrukNaDrukarke = new Button();
            pDrukuj = new Button();
            gTekstyDoZnalezienia = new GroupBox();
            gWystepowanie = new GroupBox();
            rOR = new RadioButton();
            rAND = new RadioButton();
            tTekstyDoZnalezienia = new TextBox();
            gTekstyDoZnalezienia.SuspendLayout();
            gWystepowanie.SuspendLayout();
            SuspendLayout();
            // 
            // labelWybierzDane
            // 
            labelWybierzDane.AutoSize = true;
            labelWybierzDane.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            labelWybierzDane.Location = new Point(140, 24);
            labelWybierzDane.Name = "labelWybierzDane";
            labelWybierzDane.Size = new Size(201, 18);
            labelWybierzDane.TabIndex = 0;
            labelWybierzDane.Text = "Wybierz dane do wydruku";
            // 
            // pZaznacz
            // 
            pZaznacz.Enabled = false;
            pZaznacz.Location = new Point(285, 193);
            pZaznacz.Name = "pZaznacz";
            pZaznacz.Size = new Size(116, 23);
            pZaznacz.TabIndex = 4;
            pZaznacz.Text = "&Zaznacz wszystkie";
            pZaznacz.UseVisualStyleBackColor = true;
            pZaznacz.Click += pZaznacz_Click;
            // 
            // pOdznacz
            // 
            pOdznacz.Enabled = false;
            pOdznacz.Location = new Point(285, 234);
            pOdznacz.Name = "pOdznacz";
            pOdznacz.Size = new Size(116, 23);
            pOdznacz.TabIndex = 5;
            pOdznacz.Text = "&Odznacz wszystkie";
            pOdznacz.UseVisualStyleBackColor = true;
            pOdznacz.Click += pOdznacz_Click;
            // 
            // pAnuluj
            // 
            pAnuluj.DialogResult = DialogResult.Cancel;
            pAnuluj.Location = new Point(356, 513);
            pAnuluj.Name = "pAnuluj";
            pAnuluj.Size = new Size(116, 23);
            pAnuluj.TabIndex = 7;
            pAnuluj.Text = "&Anuluj";
            pAnuluj.UseVisualStyleBackColor = true;
            pAnuluj.Click += pAnuluj_Click;
            // 
            // cWszystko
            // 
            cWszystko.AutoSize = true;
            cWszystko.Checked = true;
            cWszystko.CheckState = CheckState.Checked;
            cWszystko.Location = new Point(29, 78);
            cWszystko.Name = "cWszystko";
            cWszystko.Size = new Size(72, 17);
            cWszystko.TabIndex = 1;
            cWszystko.Text = "&Wszystko";
            cWszystko.UseVisualStyleBackColor = true;
            cWszystko.CheckedChanged += cWszystko_CheckedChanged;
            // 
            // cLista
            // 
            cLista.BorderStyle = BorderStyle.None;
            cLista.CheckOnClick = true;
            cLista.Enabled = false;
            cLista.FormattingEnabled = true;
            cLista.Items.AddRange(new object[] { "Paragon", "Faktura VAT", "Raport dobowy", "Raport finansowy podatkowy", "Sprzedaż/zwrot opakowań", "Ustawienie stawek", "Raport stanu modułu", "Ustawienie daty i czasu", "Test pamięci PROM", "Raport konfiguracji", "Raport danych o towarach", "Wpłata do kasy", "Wypłata z kasy", "Raport zwrotów opakowań", "Raport szczegółowy sprzedaży", "Raport godzinowy", "Otwarcie zmiany", "Stan kasy", "Zamknięcie zmiany", "Raport sprzedaży wg grup", "Serwisowe kasowanie liczników", "Wprowadzenie nagłówka", "Kontrolny wydruk nagłówka", "Raport zmian towarów", "Potwierdzenie zapisu na kartę", "Kwity", "Raport inwentaryzacyjny", "Raport edycji karty", "Paragony z NIPem klienta" });
            cLista.Location = new Point(29, 111);
            cLista.Name = "cLista";
            cLista.Size = new Size(239, 450);
            cLista.TabIndex = 3;
            // 
            // cDrukujTylkoNiepusteDoby
            // 
            cDrukujTylkoNiepusteDoby.AutoSize = true;
            cDrukujTylkoNiepusteDoby.Checked = true;
            cDrukujTylkoNiepusteDoby.CheckState = CheckState.Checked;
            cDrukujTylkoNiepusteDoby.Location = new Point(235, 78);
            cDrukujTylkoNiepusteDoby.Name = "cDrukujTylkoNiepusteDoby";
            cDrukujTylkoNiepusteDoby.Size = new Size(151, 17);
            cDrukujTylkoNiepusteDoby.TabIndex = 2;
            cDrukujTylkoNiepusteDoby.Text = "Drukuj &tylko niepuste doby";
            cDrukujTylkoNiepusteDoby.UseVisualStyleBackColor = true;
            // 
            // cTylkoWydrukiAnulowane
            // 
            cTylkoWydrukiAnulowane.AutoSize = true;
            cTylkoWydrukiAnulowane.Location = new Point(285, 120);
            cTylkoWydrukiAnulowane.Name = "cTylkoWydrukiAnulowane";
            cTylkoWydrukiAnulowane.Size = new Size(146, 17);
            cTylkoWydrukiAnulowane.TabIndex = 8;
            cTylkoWydrukiAnulowane.Text = "Tylko wydruki an&ulowane";
            cTylkoWydrukiAnulowane.UseVisualStyleBackColor = true;
            // 
            // bWydrukNaDrukarke
            // 
            bWydrukNaDrukarke.Image = Resources.print_button_x;
            bWydrukNaDrukarke.ImageAlign = ContentAlignment.MiddleLeft;
            bWydrukNaDrukarke.Location = new Point(285, 434);
            bWydrukNaDrukarke.Name = "bWydrukNaDrukarke";
            bWydrukNaDrukarke.Size = new Size(187, 42);
            bWydrukNaDrukarke.TabIndex = 9;
            bWydrukNaDrukarke.Text = "&Wydruk na drukarkę";
            bWydrukNaDrukarke.UseVisualStyleBackColor = true;
            bWydrukNaDrukarke.Click += bWydrukNaDrukarke_Click;
            // 
            // pDrukuj
            // 
            pDrukuj.Image = Resources.drukdopdf;
            pDrukuj.ImageAlign = ContentAlignment.MiddleLeft;
            pDrukuj.Location = new Point(285, 384);
            pDrukuj.Name = "pDrukuj";
            pDrukuj.Size = new Size(187, 44);
            pDrukuj.TabIndex = 6;
            pDrukuj.Text = "&Drukuj do pliku";
            pDrukuj.UseVisualStyleBackColor = true;
            pDrukuj.Click += pDrukuj_Click;
            // 
            // gTekstyDoZnalezienia
            // 
            gTekstyDoZnalezienia.Controls.Add(tTekstyDoZnalezienia);
            gTekstyDoZnalezienia.Controls.Add(gWystepowanie);
            gTekstyDoZnalezienia.Location = new Point(29, 567);
            gTekstyDoZnalezienia.Name = "gTekstyDoZnalezienia";
            gTekstyDoZnalezienia.Size = new Size(448, 100);
            gTekstyDoZnalezienia.TabIndex = 12;
            gTekstyDoZnalezienia.TabStop = false;
            gTekstyDoZnalezienia.Text = "zawierający tekst";
            // 
            // gWystepowanie
            // 
            gWystepowanie.Controls.Add(rOR);
            gWystepowanie.Controls.Add(rAND);
            gWystepowanie.Location = new Point(300, 18);
            gWystepowanie.Name = "gWystepowanie";
            gWystepowanie.Size = new Size(142, 68);
            gWystepowanie.TabIndex = 16;
            gWystepowanie.TabStop = false;
            gWystepowanie.Text = "występowanie";
            // 
            // rOR
            // 
            rOR.AutoSize = true;
            rOR.Location = new Point(6, 42);
            rOR.Name = "rOR";
            rOR.Size = new Size(39, 17);
            rOR.TabIndex = 14;
            rOR.Text = "lub";
            rOR.UseVisualStyleBackColor = true;
            // 
            // rAND
            // 
            rAND.AutoSize = true;
            rAND.Checked = true;
            rAND.Location = new Point(6, 19);
            rAND.Name = "rAND";
            rAND.Size = new Size(27, 17);
            rAND.TabIndex = 13;
            rAND.TabStop = true;
            rAND.Text = "i";
            rAND.UseVisualStyleBackColor = true;
            // 
            // tTekstyDoZnalezienia
            // 
            tTekstyDoZnalezienia.Location = new Point(6, 19);
            tTekstyDoZnalezienia.Multiline = true;
            tTekstyDoZnalezienia.Name = "tTekstyDoZnalezienia";
            tTekstyDoZnalezienia.ScrollBars = ScrollBars.Vertical;
            tTekstyDoZnalezienia.Size = new Size(271, 67);
            tTekstyDoZnalezienia.TabIndex = 17;
            // 
            // dataPrintForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            CancelButton = pAnuluj;
            ClientSize = new Size(485, 661);
            ControlBox = false;
            Controls.Add(gTekstyDoZnalezienia);
            Controls.Add(bWydrukNaDrukarke);
            Controls.Add(cTylkoWydrukiAnulowane);
            Controls.Add(cDrukujTylkoNiepusteDoby);
            Controls.Add(cLista);
            Controls.Add(cWszystko);
            Controls.Add(pDrukuj);
            Controls.Add(pAnuluj);
            Controls.Add(pOdznacz);
            Controls.Add(pZaznacz);
            Controls.Add(labelWybierzDane);
            FormBorderStyle = FormBorderStyle.Fixed3D;
            Name = "dataPrintForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Wydruk kopii";
            gTekstyDoZnalezienia.ResumeLayout(false);
            gTekstyDoZnalezienia.PerformLayout();
            gWystepowanie.ResumeLayout(false);
            gWystepowanie.PerformLayout();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion
    }
}
