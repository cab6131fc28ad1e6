/*
 * Shows a modal choice of which sales data to export and leaves the result in public fields
 * instead of the dialog result. The constructor sets localized texts and adapts the form to the
 * export type. The radio buttons share one CheckedChanged handler, which decides whether the month
 * split may be used. OK maps the checked radio button to one of the codes below. For the online
 * receipt buffer options it also opens a second dialog that picks a method number. The comment
 * checkbox opens an editor at once, and the text is kept only while the box stays ticked.
 */
using System;
using System.Windows.Forms;

/**
  * Klasa zapytania o plik wyjściowy. Wyświetla okno dialogowe
  * w którym użytkownik wybiera rodzaj danych jakie chce zapisać
  * w pliku wyjściowym, ewentualnie dodaje do nich opisowy komentarz
  *  i tego typu informacje oraz za pomocą zmiennych okresla wybrany wariant.
 **/
namespace AnalizaSprzedazy
{
    public partial class pytanieXLS : Form
    {
        /// <summary>
        /// Stays -1 when the user cancels, closes the window or backs out of the buffer method
        /// dialog, so -1 means nothing is to be exported.
        /// </summary>
        public int wybor = -1; //typ zapytania o plik wyjściowy
        public string komentarz; //ewentualny komentarz do pliku
        /// <summary>
        /// True only if the export is xlsx, the option was enabled for the chosen data and the box
        /// was ticked when OK was pressed.
        /// </summary>
        public bool podzialNaMiesiace;
        /// <summary>
        /// Set from the buffer method dialog's own choice; stays -1 for every other option or if
        /// that dialog is cancelled.
        /// </summary>
        public int numerMetodyBuforaOnline = -1;
        /// <summary>
        /// Follows the comment checkbox: true only after the comment editor was accepted. pOK_Click
        /// clears komentarz when it is false, so text from a rejected or unticked comment is not
        /// passed on.
        /// </summary>
        private bool komOK; //czy wybrano opcję powielenia komentarza w raporcie
        /// <summary>
        /// The control the last tooltip was shown for, kept so the next hover can hide that tip
        /// first.
        /// </summary>
        private IWin32Window r;
        //stałe dla których kodów zwracany jest wybór. Używane przy obsłudze funkcji zapisujących dane
        public const int SPRZEDAZ_WYBRANY_DZIEN = 0;
        /// <summary>
        /// Codes run consecutively from 0 to 18, one per radio button, and never overlap the -1
        /// used for no choice.
        /// </summary>
        public const int SPRZEDAZ_DZIEN_PO_DNIU = 1;
        public const int SPRZEDAZ_CAŁKOWITA = 2;
        public const int OPAKOWANIA_DZIEN_PO_DNIU = 3;
        public const int OPAKOWANIA_CAŁKOWITE = 4;
        public const int LINIE_PARAGONOWE_DZIEN = 5;
        public const int LINIE_PARAGONOWE_DZIEN_PO_DNIU = 6;
        public const int LINIE_PARAGONOWE_CAŁKOWITE = 7;
        public const int USŁUGI_CZASOWE_DZIEŃ = 8;
        public const int USŁUGI_CZASOWE_DZIEŃ_PO_DNIU = 9;
        public const int USŁUGI_CZASOWE_CAŁKOWITE = 10;
        public const int LINIE_PLATNOSCI = 11;
        public const int LINIE_ZALICZEK = 12;
        public const int BUFOR_POZYCJI_PARAGONOWYCH_ONLINE_DZIEN = 13;
        public const int BUFOR_POZYCJI_PARAGONOWYCH_ONLINE_LACZNIE = 14;
        public const int BUFOR_POZYCJI_PARAGONOWYCH_ONLINE_DZIEN_PO_DNIU = 15;
        public const int POZYCJE_ANULOWANE_LACZNIE = 16;
        public const int POZYCJE_ANULOWANE_DZIEN_PO_DNIU = 17;
        public const int POZYCJE_ANULOWANE_WYBRANY_DZIEN = 18;

        /// <summary>
        /// Decides the title suffix, whether the month split checkbox is shown, and whether the
        /// online buffer options can be used.
        /// </summary>
        private Form1.saveFileType typEksportu;

        public pytanieXLS(Form1.saveFileType typ)
        {
            InitializeComponent();
            this.typEksportu = typ;
            Text = Lang.Zapis_do_pliku;
            labelZapisDanych.Text = Lang.Zapis_danych_do;
            rWybrany.Text = Lang.Wybrany_dzien;
            rWszystkie.Text = Lang.Sprzedaz_dzien_po_dniu;
            rLaczna.Text = Lang.Sprzedaz_calkowita;
            rZwrot.Text = Lang.Opakowania_zwrotne_dzien_po_dniu;
            rOpakowania.Text = Lang.Opakowania_zwrotne_lacznie;
            this.rLinieParagonoweWWybranymDniu.Text = Lang.linieParagonoweZwrotowDziennie;
            this.rLinieParagonoweDzienPoDniu.Text = Lang.linieParagonoweZwrotowDzienPoDniu;
            this.rLinieParagonoweLacznie.Text = Lang.linieParagonoweZwrotowTotal;
            this.rUslugiCzasoweWWybanymDniu.Text = Lang.uslugiCzasoweExportDziennie;
            this.rUslugiCzasoweDzienPoDniu.Text = Lang.uslugiCzasoweExportDzienPoDniu;
            this.rUslugiCzasoweLacznie.Text = Lang.uslugiCzasoweExportTotal;
            this.rLiniePlatnosci.Text = Lang.linie_platnosci;
            this.rLinieZaliczek.Text = Lang.linie_rozliczenia_zaliczek;
            this.rPozycjeAnulowaneLacznie.Text = Lang.pozycje_anulowane_lacznie;
            this.rPozycjeAnulowaneDzienPoDniu.Text = Lang.pozycje_anulowane_dzien_po_dniu;
            this.rPozycjeAnulowaneWWybranymDniu.Text = Lang.pozycje_anulowane_wybrany_dzien;
            this.cPodzielnaMiesiace.Text = Lang.podziel_na_miesiace;
            this.rBuforPozycjiOnlineWybranyDzien.Text = Lang.buforPozycjiParagonowychOnline;
            this.cKomentarz.Text = Lang.Dodaj_komentarz_do_eksportu;
            pOK.Text = Lang.OK;
            pAnuluj.Text = Lang.___Anuluj;
            // The month split applies only to xlsx. For any other target the box is hidden, and it
            // stays disabled, so podzialNaMiesiace is always false.
            if (typEksportu != Form1.saveFileType.xlsx)
                cPodzielnaMiesiace.Visible = false;
            // For file targets the extension is appended to the localized prefixes. For example,
            // "Zapis do pliku " with csv becomes "Zapis do pliku csv".
            switch (typ)
            {
                case Form1.saveFileType.xlsx:
                    {
                        Text += "xlsx";
                        labelZapisDanych.Text += "xlsx";
                        break;
                    }
                case Form1.saveFileType.html:
                    {
                        Text += "html";
                        labelZapisDanych.Text += "html";
                        break;
                    }
                case Form1.saveFileType.txt:
                    {
                        Text += "txt";
                        labelZapisDanych.Text += "txt";
                        break;
                    }
                case Form1.saveFileType.csv:
                    {
                        Text += "csv";
                        labelZapisDanych.Text += "csv";
                        break;
                    }
                case Form1.saveFileType.pdf:
                    {
                        Text += "pdf";
                        labelZapisDanych.Text += "pdf";
                        break;
                    }
                case Form1.saveFileType.drukowanie:
                    {
                        // Printing replaces both texts outright instead of appending, and the
                        // online buffer options are turned off. Load later recomputes their state,
                        // but it keeps them off for printing as well.
                        Text = Lang._Drukowanie;
                        labelZapisDanych.Text = Lang._Drukowanie;
                        rBuforPozycjiOnlineDzienPoDniu.Enabled = rBuforPozycjiOnlineWybranyDzien.Enabled = rBuforPozycjiParagonowychLacznie.Enabled = false;
                        break;
                    }
            }
        }

        private void pAnuluj_Click(object sender, EventArgs e)
        {
            // pAnuluj is also the form's CancelButton, so pressing Esc ends here and resets the
            // choice to -1.
            wybor = -1;
            this.Close();
        }

        /**
          * Obsługa wyboru danych do eksportu.
         **/
        private void pOK_Click(object sender, EventArgs e)
        {
            // The radio buttons sit in one panel, so at most one is checked and the order of these
            // tests does not change the result.
            if (rWybrany.Checked)
                wybor = SPRZEDAZ_WYBRANY_DZIEN;
            else if (rWszystkie.Checked)
                wybor = SPRZEDAZ_DZIEN_PO_DNIU;
            else if (rZwrot.Checked)
                wybor = OPAKOWANIA_DZIEN_PO_DNIU;
            else if (rLaczna.Checked)
                wybor = SPRZEDAZ_CAŁKOWITA;
            else if (rOpakowania.Checked)
                wybor = OPAKOWANIA_CAŁKOWITE;
            else if (this.rLinieParagonoweWWybranymDniu.Checked)
                wybor = LINIE_PARAGONOWE_DZIEN;
            else if (this.rLinieParagonoweDzienPoDniu.Checked)
                wybor = LINIE_PARAGONOWE_DZIEN_PO_DNIU;
            else if (this.rLinieParagonoweLacznie.Checked)
                wybor = LINIE_PARAGONOWE_CAŁKOWITE;
            else if (this.rUslugiCzasoweWWybanymDniu.Checked)
                wybor = USŁUGI_CZASOWE_DZIEŃ;
            else if (this.rUslugiCzasoweDzienPoDniu.Checked)
                wybor = USŁUGI_CZASOWE_DZIEŃ_PO_DNIU;
            else if (this.rUslugiCzasoweLacznie.Checked)
                wybor = USŁUGI_CZASOWE_CAŁKOWITE;
            else if (this.rLiniePlatnosci.Checked)
                wybor = LINIE_PLATNOSCI;
            else if (this.rBuforPozycjiOnlineWybranyDzien.Checked || this.rBuforPozycjiOnlineDzienPoDniu.Checked
                || this.rBuforPozycjiParagonowychLacznie.Checked)
            {
                // The three buffer variants share one follow-up dialog and differ only in the code
                // stored in wybor.
                if (this.rBuforPozycjiOnlineWybranyDzien.Checked)
                    wybor = BUFOR_POZYCJI_PARAGONOWYCH_ONLINE_DZIEN;
                else if (this.rBuforPozycjiParagonowychLacznie.Checked)
                    wybor = BUFOR_POZYCJI_PARAGONOWYCH_ONLINE_LACZNIE;
                else
                    wybor = BUFOR_POZYCJI_PARAGONOWYCH_ONLINE_DZIEN_PO_DNIU;

                onlineRcptBufQuestion q = new onlineRcptBufQuestion();
                // Cancelling the method dialog discards the buffer choice by resetting wybor to
                // -1. The comment and month split steps below still run, and this form still
                // closes.
                if (q.ShowDialog(this) != DialogResult.OK)
                    wybor = -1;
                else
                    //zapisz numer metody
                    this.numerMetodyBuforaOnline = q.wybor;
            }
            else if (this.rLinieZaliczek.Checked)
                wybor = LINIE_ZALICZEK;
            else if (this.rPozycjeAnulowaneLacznie.Checked)
                wybor = POZYCJE_ANULOWANE_LACZNIE;
            else if (this.rPozycjeAnulowaneDzienPoDniu.Checked)
                wybor = POZYCJE_ANULOWANE_DZIEN_PO_DNIU;
            else if (this.rPozycjeAnulowaneWWybranymDniu.Checked)
                wybor = POZYCJE_ANULOWANE_WYBRANY_DZIEN;

            // Runs after any choice, including a cancelled buffer method, so komentarz is empty
            // unless an accepted comment is still ticked.
            if (!komOK)
                komentarz = "";

            // Reading Enabled as well as Checked ignores a tick left over from an option where the
            // split was allowed. For example, tick it with payment lines, then switch to the
            // selected day: the box becomes disabled and the result is false.
            this.podzialNaMiesiace = (cPodzielnaMiesiace.Enabled && cPodzielnaMiesiace.Checked);
            Close();
        }

        private void rWybrany_MouseHover(object sender, EventArgs e)
        {
            // Each hover handler passes its own radio button as the tip owner, because showTip
            // casts the owner to RadioButton to place the tip.
            showTip(Lang.Zapisuje_do_pliku_dane_o_sprzedazyoraz_o_zwrocie_i_sprzedazy_opakowanza_wybrany_dzien, rWybrany);
        }

        private void rWszystkie_MouseHover(object sender, EventArgs e)
        {
            showTip(Lang.Zapisuje_do_pliku_dane_o_sprzedazyza_kazdy_dzien_oraz_lacznasume_i_wartosc, rWszystkie);
        }

        private void rZwrot_MouseHover(object sender, EventArgs e)
        {
            showTip(Lang.Zapisuje_do_pliku_dane_o_sprzedazyi_zwrocie_opakowan_za_kazdy_dzienoraz_laczne_ilosci_i_wartosci, rZwrot);
        }

        private void rLaczna_MouseHover(object sender, EventArgs e)
        {
            showTip(Lang.Zapisuje_do_pliku_daneo_lacznej_sprzedazy_zacaly_odczytany_okres, rLaczna);
        }

        private void rOpakowania_MouseHover(object sender, EventArgs e)
        {
            showTip(Lang.Zapisuje_do_pliku_daneo_lacznej_sprzedazy_i_zwrocie_opakowanza_caly_odczytany_okres, rOpakowania);
        }

        private void rLinieParagonoweWWybranymDniu_MouseHover(object sender, EventArgs e)
        {
            showTip(Lang.linieParagonoweZwrotowDziennieTip, this.rLinieParagonoweWWybranymDniu);
        }

        private void rLinieParagonoweDzienPoDniu_MouseHover(object sender, EventArgs e)
        {
            showTip(Lang.linieParagonoweZwrotowDzienPoDniuTip, this.rLinieParagonoweDzienPoDniu);
        }

        private void rLinieParagonoweLacznie_MouseHover(object sender, EventArgs e)
        {
            showTip(Lang.linieParagonoweZwrotowTotalTip, this.rLinieParagonoweLacznie);
        }

        private void rUslugiCzasoweWWybanymDniu_MouseHover(object sender, EventArgs e)
        {
            showTip(Lang.uslugiCzasoweExportDziennieTip, this.rUslugiCzasoweWWybanymDniu);
        }

        private void rUslugiCzasoweDzienPoDniu_MouseHover(object sender, EventArgs e)
        {
            showTip(Lang.uslugiCzasoweExportDzienPoDniuTip, this.rUslugiCzasoweDzienPoDniu);
        }

        private void rUslugiCzasoweLacznie_MouseHover(object sender, EventArgs e)
        {
            showTip(Lang.uslugiCzasoweExportTotalTip, this.rUslugiCzasoweLacznie);
        }

        private void rBuforPozycjiOnline_MouseHover(object sender, EventArgs e)
        {
            // This handler serves the buffer option for the selected day. The other two buffer
            // options have their own tip texts below.
            showTip(Lang.buforPozycjiParagonowychOnlineTip, this.rBuforPozycjiOnlineWybranyDzien);
        }

        private void rBuforPozycjiParagonowychLacznie_MouseHover(object sender, EventArgs e)
        {
            showTip(Lang.buforPozycjiParagonowychOnlineTipSum, this.rBuforPozycjiParagonowychLacznie);
        }

        private void rBuforPozycjiOnlineDzienPoDniu_MouseHover(object sender, EventArgs e)
        {
            showTip(Lang.buforPozycjiParagonowychOnlineTipDays, this.rBuforPozycjiOnlineDzienPoDniu);
        }

        private void rLiniePlatnosci_MouseHover(object sender, EventArgs e)
        {
            showTip(Lang.linie_platnosci_tip, this.rLiniePlatnosci);
        }

        private void rLinieZaliczek_MouseHover(object sender, EventArgs e)
        {
            showTip(Lang.linie_rozliczenia_zaliczek_tip, this.rLinieZaliczek);
        }

        private void rPozycjeAnulowaneLacznie_MouseHover(object sender, EventArgs e)
        {
            showTip(Lang.pozycje_anulowane_lacznie_Tip, rPozycjeAnulowaneLacznie);
        }

        private void rPozycjeAnulowaneDzienPoDniu_MouseHover(object sender, EventArgs e)
        {
            showTip(Lang.pozycje_anulowane_dzien_po_dniu_Tip, rPozycjeAnulowaneDzienPoDniu);
        }

        private void rPozycjeAnulowaneWWybranymDniu_MouseHover(object sender, EventArgs e)
        {
            showTip(Lang.pozycje_anulowane_wybrany_dzien_Tip, rPozycjeAnulowaneWWybranymDniu);
        }

        /// <summary>
        /// Shows one short tooltip at a time. Any tip still visible for the previous control is
        /// hidden first.
        /// </summary>
        private void showTip(string s, IWin32Window wlasciciel)
        {
            if(r != null)
                toolTip.Hide(r);
            // A new plain tooltip replaces the balloon tooltip from the designer and any earlier
            // one. The one held at closing is the one disposed in FormClosing.
            toolTip = new ToolTip();
            toolTip.IsBalloon = false;
            toolTip.ToolTipIcon = ToolTipIcon.Info;
            toolTip.UseAnimation = true;
            toolTip.UseFading = true;
            r = wlasciciel;
            // The tip appears 100 pixels right of the button's Location, measured against the
            // form, and disappears after 3000 ms. For a button at (25, 56) it shows at (125, 56).
            toolTip.Show(s, this, ((RadioButton)wlasciciel).Location.X + 100, ((RadioButton)wlasciciel).Location.Y, 3000);
        }

        private void cKomentarz_CheckedChanged(object sender, EventArgs e)
        {
            if (cKomentarz.Checked)
            {
                // The editor is seeded with the current comment, so ticking the box again lets the
                // user edit the earlier text.
                oknoKomentarza oko = new oknoKomentarza(this.komentarz);
                oko.ShowDialog(this);
                // Unticking after a rejected edit fires this handler again with Checked false,
                // which sets komOK to false.
                if (oko.stan == true)
                {
                    this.komentarz = oko.komentarz;
                    this.komOK = true;
                }
                else
                    cKomentarz.Checked = false;
            }
            else
                this.komOK = false;
        }

        /// <summary>
        /// Disposes only the tooltip currently held in the toolTip field.
        /// </summary>
        private void pytanieXLS_FormClosing(object sender, FormClosingEventArgs e)
        {
            toolTip.Active = false;
            toolTip.Dispose();
        }

        private void pytanieXLS_Load(object sender, EventArgs e)
        {
            // Load runs after the constructor, so this sets the online buffer options' Enabled
            // state from Form1.daneZKasyOnline, keeping them disabled for printing.
            rBuforPozycjiOnlineWybranyDzien.Enabled = rBuforPozycjiOnlineDzienPoDniu.Enabled = rBuforPozycjiParagonowychLacznie.Enabled = Form1.daneZKasyOnline && typEksportu != Form1.saveFileType.drukowanie;
        }

        /// <summary>
        /// This handler is wired to every radio button. Each selection change unchecks one button
        /// and checks another, and both raise this event. The state is recomputed from scratch, so
        /// only the payment lines, advance payment lines, and the total receipt-line and
        /// cancelled-item options enable the month split.
        /// </summary>
        private void rWybrany_CheckedChanged(object sender, EventArgs e)
        {
            if(this.typEksportu == Form1.saveFileType.xlsx)
                this.cPodzielnaMiesiace.Enabled = (rLinieParagonoweLacznie.Checked || rLiniePlatnosci.Checked || rLinieZaliczek.Checked || rPozycjeAnulowaneLacznie.Checked);
        }
    }
}
