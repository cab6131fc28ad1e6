/*
 * Edits a Form1.ustawienia in a fixed-size dialog. The constructor maps its "1"/"0" flag strings
 * to check boxes, optionPath to one of three radio buttons and "R|G|B" texts to the backgrounds of
 * four colour buttons, then sets which controls are enabled. ustawDostepnosc runs again on every
 * CheckedChanged of the radio buttons and the two marking check boxes. OK checks that a default
 * path is given, writes the controls back into ustawienia in the same string formats, passes each
 * value to rejestr.zapisRejestru and sets wynik to 1. Cancel and Escape change neither ustawienia
 * nor the stored values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    /// <summary>
    /// The settings dialog. OK writes the options it edits to the registry (the keys Form1_Load
    /// reads), sets wynik to 1 and leaves the result in ustawienia and the four colours.
    /// </summary>
    public class opcje : Form
    {
        /// <summary>
        /// 1 after OK, 0 after Cancel or close.
        /// </summary>
        public int wynik;
        /// <summary>
        /// Holds the values passed in; only bOK_Click writes to it, so the caller reads it after
        /// wynik is 1.
        /// </summary>
        public Form1.ustawienia ustawienia;
        /// <summary>
        /// Colours of cancelled lines (A, active P) and of repeated days (D, active AD).
        /// </summary>
        public Color kolorA, kolorAD, kolorD, kolorP;

        private GroupBox gSciezka;
        private RadioButton rDomyslna;
        private RadioButton rOstatnia;
        private RadioButton rPuste;
        private TextBox tSciezka;
        private Button bSciezka;
        private CheckBox cAutoAnaliza;
        private GroupBox gOkno;
        private CheckBox cPozycja;
        private CheckBox cRozmiar;
        private CheckBox cOknoFiltra;
        private GroupBox gZaznaczanie;
        private CheckBox cAnulowane;
        private Label lKolorA;
        private Button bKolorA;
        private Label lKolorP;
        private Button bKolorP;
        private CheckBox cPowtorzone;
        private Label lKolorD;
        private Button bKolorD;
        private Label lKolorAD;
        private Button bKolorAD;
        private CheckBox cSprawdzajWersje;
        private CheckBox cAutoAktualizacja;
        private Button bOK;
        private Button bAnuluj;

        public opcje(Form1.ustawienia ustawienia)
        {
            InitializeComponent();
            this.ustawienia = ustawienia;
            // Closing with the title bar runs no handler, so wynik stays 0 in that case.
            wynik = 0;

            Text = Lang.Ustawienia;
            gSciezka.Text = Lang.Sciezka_danych;
            rDomyslna.Text = Lang.Uzywaj_domyslnej_sciezki_otwarcia;
            rOstatnia.Text = Lang.Odtwarzaj_ostatnia_sciezke;
            rPuste.Text = Lang.Zostaw_puste_pole;
            // An empty translation falls back to three dots.
            bSciezka.Text = Lang.Przycisk3Kropki != "" ? Lang.Przycisk3Kropki : "...";
            cAutoAnaliza.Text = Lang.Automatycznie_analizuj_etykiety_przy_otwarciu;
            gOkno.Text = Lang.Opcje_okna;
            cPozycja.Text = Lang.Przywracaj_pozycje_okna;
            cRozmiar.Text = Lang.Przywracaj_rozmiar_okna;
            cOknoFiltra.Text = Lang.Okno_z_filtrem_podgladu_zawsze_widoczne;
            gZaznaczanie.Text = Lang.Opcje_zaznaczania;
            cAnulowane.Text = Lang.Zaznaczaj_pozycje_anulowane;
            lKolorA.Text = Lang.Kolor_linii_z_pozycjami_anulowanymi;
            lKolorP.Text = Lang.Kolor_aktywnej_linii_z_pozycjami_anulowanymi;
            cPowtorzone.Text = Lang.Zaznaczaj_powtarzajace_sie_doby;
            lKolorD.Text = Lang.Kolor_linii_z_pozycjami_powtorzonymi;
            lKolorAD.Text = Lang.Kolor_aktywnej_linii_z_pozycjami_powtorzonymi;
            cSprawdzajWersje.Text = Lang.Sprawdzaj_aktualizacje_przy_uruchomieniu_okresowo;
            cAutoAktualizacja.Text = Lang.aktualizuj_automatycznie;
            bOK.Text = Lang.OK;
            bAnuluj.Text = Lang.Anuluj;

            // optionPath: "0" the default path, "1" the last path, anything else an empty box.
            if (ustawienia.optionPath == "0")
                rDomyslna.Checked = true;
            else if (ustawienia.optionPath == "1")
                rOstatnia.Checked = true;
            else
                rPuste.Checked = true;
            tSciezka.Text = ustawienia.openPath ?? "";
            // Only the exact text "1" checks a box; "0", null or any other value leaves it clear.
            cAutoAnaliza.Checked = ustawienia.autoRead == "1";
            cPozycja.Checked = ustawienia.autoWRestore == "1";
            cRozmiar.Checked = ustawienia.autoSRestore == "1";
            cOknoFiltra.Checked = ustawienia.filterActiveWindow == "1";
            cAnulowane.Checked = ustawienia.cancelCheck == "1";
            cPowtorzone.Checked = ustawienia.repeatCheck == "1";
            cSprawdzajWersje.Checked = ustawienia.checkNewVersion == "1";
            cAutoAktualizacja.Checked = ustawienia.autoUpdate == "1";

            // The defaults are the ones Form1_Load uses for a missing value.
            kolorA = kolor(ustawienia.cancelColor, Color.Yellow);
            kolorP = kolor(ustawienia.cancelActiveColor, Color.YellowGreen);
            kolorD = kolor(ustawienia.repeatedDColor, Color.OrangeRed);
            kolorAD = kolor(ustawienia.repeatedActiveDColor, Color.IndianRed);
            // From here on the buttons' backgrounds hold the working colours. bKolor_Click changes
            // them and bOK_Click copies them back, so the kolor fields keep the loaded colours
            // until OK.
            bKolorA.BackColor = kolorA;
            bKolorP.BackColor = kolorP;
            bKolorD.BackColor = kolorD;
            bKolorAD.BackColor = kolorAD;

            // Needed because CheckedChanged fires only when a value changes; a box that stays
            // unchecked would otherwise leave its dependent controls in their default enabled
            // state.
            ustawDostepnosc();
        }

        /// <summary>
        /// A colour stored as "R|G|B", or domyslny when the text is not one.
        /// </summary>
        private static Color kolor(string s, Color domyslny)
        {
            // Example: "255|128|0" gives that RGB colour; "300|0|0" (300 is not a byte), "1|2" and
            // "" all give domyslny.
            if (string.IsNullOrEmpty(s))
                return domyslny;
            string[] a = s.Split('|');
            byte r, g, b;
            if (a.Length == 3 && byte.TryParse(a[0], out r) && byte.TryParse(a[1], out g) && byte.TryParse(a[2], out b))
                return Color.FromArgb(r, g, b);
            return domyslny;
        }

        private static string tekstKoloru(Color c)
        {
            // Inverse of kolor, dropping alpha: Color.Yellow becomes "255|255|0".
            return c.R + "|" + c.G + "|" + c.B;
        }

        private static string flaga(bool b)
        {
            // Matches the == "1" tests in the constructor.
            return b ? "1" : "0";
        }

        private void ustawDostepnosc()
        {
            // The path can be edited only with the default path option, the one option that
            // bOK_Click requires a path for.
            tSciezka.Enabled = bSciezka.Enabled = rDomyslna.Checked;
            // Each pair of colours can be edited only while its marking box is checked, yet both
            // colours are still saved when it is not.
            bKolorA.Enabled = bKolorP.Enabled = lKolorA.Enabled = lKolorP.Enabled = cAnulowane.Checked;
            bKolorD.Enabled = bKolorAD.Enabled = lKolorD.Enabled = lKolorAD.Enabled = cPowtorzone.Checked;
        }

        /// <summary>
        /// Wired to CheckedChanged of the three path radio buttons, cAnulowane and cPowtorzone.
        /// </summary>
        private void zmianaOpcji(object sender, EventArgs e)
        {
            ustawDostepnosc();
        }

        private void bSciezka_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog fbd = new FolderBrowserDialog())
            {
                // An empty box leaves the folder dialog at its own starting folder.
                if (tSciezka.Text != "")
                    fbd.SelectedPath = tSciezka.Text;
                if (fbd.ShowDialog(this) == DialogResult.OK)
                    tSciezka.Text = fbd.SelectedPath;
            }
        }

        /// <summary>
        /// Shared by the four colour buttons; the chosen colour becomes the button's background.
        /// </summary>
        private void bKolor_Click(object sender, EventArgs e)
        {
            // Only the four colour buttons use this handler, so sender is always a Button.
            Button b = (Button)sender;
            using (ColorDialog cd = new ColorDialog())
            {
                // Cancelling the colour dialog leaves the button, and so the colour, as it was.
                cd.Color = b.BackColor;
                cd.FullOpen = true;
                if (cd.ShowDialog(this) == DialogResult.OK)
                    b.BackColor = cd.Color;
            }
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            // Returning here keeps the dialog open with nothing stored.
            if (rDomyslna.Checked && tSciezka.Text.Trim() == "")
            {
                MessageBox.Show(this, Lang.Nie_wybrano_domyslnej_sciezki, Lang.Blad, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            kolorA = bKolorA.BackColor;
            kolorP = bKolorP.BackColor;
            kolorD = bKolorD.BackColor;
            kolorAD = bKolorAD.BackColor;

            // The empty-box option is stored as "2"; the constructor treats any value other than
            // "0" and "1" the same way.
            ustawienia.optionPath = rDomyslna.Checked ? "0" : (rOstatnia.Checked ? "1" : "2");
            // The trimmed path is stored even when another path option is chosen, so it reappears
            // if the default option is picked again.
            ustawienia.openPath = tSciezka.Text.Trim();
            ustawienia.autoRead = flaga(cAutoAnaliza.Checked);
            ustawienia.autoWRestore = flaga(cPozycja.Checked);
            ustawienia.autoSRestore = flaga(cRozmiar.Checked);
            ustawienia.filterActiveWindow = flaga(cOknoFiltra.Checked);
            ustawienia.cancelCheck = flaga(cAnulowane.Checked);
            ustawienia.cancelColor = tekstKoloru(kolorA);
            ustawienia.cancelActiveColor = tekstKoloru(kolorP);
            ustawienia.repeatCheck = flaga(cPowtorzone.Checked);
            ustawienia.repeatedDColor = tekstKoloru(kolorD);
            ustawienia.repeatedActiveDColor = tekstKoloru(kolorAD);
            ustawienia.checkNewVersion = flaga(cSprawdzajWersje.Checked);
            ustawienia.autoUpdate = flaga(cAutoAktualizacja.Checked);

            // Every edited option is written, changed or not, under a key named like its
            // ustawienia field.
            rejestr.zapisRejestru("optionPath", ustawienia.optionPath);
            rejestr.zapisRejestru("openPath", ustawienia.openPath);
            rejestr.zapisRejestru("autoRead", ustawienia.autoRead);
            rejestr.zapisRejestru("autoWRestore", ustawienia.autoWRestore);
            rejestr.zapisRejestru("autoSRestore", ustawienia.autoSRestore);
            rejestr.zapisRejestru("filterActiveWindow", ustawienia.filterActiveWindow);
            rejestr.zapisRejestru("cancelCheck", ustawienia.cancelCheck);
            rejestr.zapisRejestru("cancelColor", ustawienia.cancelColor);
            rejestr.zapisRejestru("cancelActiveColor", ustawienia.cancelActiveColor);
            rejestr.zapisRejestru("repeatCheck", ustawienia.repeatCheck);
            rejestr.zapisRejestru("repeatedDColor", ustawienia.repeatedDColor);
            rejestr.zapisRejestru("repeatedActiveDColor", ustawienia.repeatedActiveDColor);
            rejestr.zapisRejestru("checkNewVersion", ustawienia.checkNewVersion);
            rejestr.zapisRejestru("autoUpdate", ustawienia.autoUpdate);

            // The caller may check either wynik or DialogResult.
            wynik = 1;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void bAnuluj_Click(object sender, EventArgs e)
        {
            // Nothing is written back; the kolor fields keep the colours read in the constructor.
            wynik = 0;
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Enter clicks bOK (the accept button) and so runs its path check; Escape clicks bAnuluj.
        /// </summary>
        private void InitializeComponent()
        {
            this.gSciezka = new GroupBox();
            this.rDomyslna = new RadioButton();
            this.rOstatnia = new RadioButton();
            this.rPuste = new RadioButton();
            this.tSciezka = new TextBox();
            this.bSciezka = new Button();
            this.cAutoAnaliza = new CheckBox();
            this.gOkno = new GroupBox();
            this.cPozycja = new CheckBox();
            this.cRozmiar = new CheckBox();
            this.cOknoFiltra = new CheckBox();
            this.gZaznaczanie = new GroupBox();
            this.cAnulowane = new CheckBox();
            this.lKolorA = new Label();
            this.bKolorA = new Button();
            this.lKolorP = new Label();
            this.bKolorP = new Button();
            this.cPowtorzone = new CheckBox();
            this.lKolorD = new Label();
            this.bKolorD = new Button();
            this.lKolorAD = new Label();
            this.bKolorAD = new Button();
            this.cSprawdzajWersje = new CheckBox();
            this.cAutoAktualizacja = new CheckBox();
            this.bOK = new Button();
            this.bAnuluj = new Button();
            this.gSciezka.SuspendLayout();
            this.gOkno.SuspendLayout();
            this.gZaznaczanie.SuspendLayout();
            this.SuspendLayout();
            //
            // gSciezka
            //
            this.gSciezka.Controls.Add(this.rDomyslna);
            this.gSciezka.Controls.Add(this.tSciezka);
            this.gSciezka.Controls.Add(this.bSciezka);
            this.gSciezka.Controls.Add(this.rOstatnia);
            this.gSciezka.Controls.Add(this.rPuste);
            this.gSciezka.Controls.Add(this.cAutoAnaliza);
            this.gSciezka.Location = new Point(12, 8);
            this.gSciezka.Name = "gSciezka";
            this.gSciezka.Size = new Size(416, 142);
            this.gSciezka.TabIndex = 0;
            this.gSciezka.TabStop = false;
            this.rDomyslna.AutoSize = true;
            this.rDomyslna.Location = new Point(12, 20);
            this.rDomyslna.Name = "rDomyslna";
            this.rDomyslna.TabIndex = 0;
            this.rDomyslna.CheckedChanged += new EventHandler(this.zmianaOpcji);
            this.tSciezka.Location = new Point(30, 43);
            this.tSciezka.Name = "tSciezka";
            this.tSciezka.Size = new Size(336, 20);
            this.tSciezka.TabIndex = 1;
            this.bSciezka.Location = new Point(372, 41);
            this.bSciezka.Name = "bSciezka";
            this.bSciezka.Size = new Size(32, 23);
            this.bSciezka.TabIndex = 2;
            this.bSciezka.UseVisualStyleBackColor = true;
            this.bSciezka.Click += new EventHandler(this.bSciezka_Click);
            this.rOstatnia.AutoSize = true;
            this.rOstatnia.Location = new Point(12, 69);
            this.rOstatnia.Name = "rOstatnia";
            this.rOstatnia.TabIndex = 3;
            this.rOstatnia.CheckedChanged += new EventHandler(this.zmianaOpcji);
            this.rPuste.AutoSize = true;
            this.rPuste.Location = new Point(12, 92);
            this.rPuste.Name = "rPuste";
            this.rPuste.TabIndex = 4;
            this.rPuste.CheckedChanged += new EventHandler(this.zmianaOpcji);
            this.cAutoAnaliza.AutoSize = true;
            this.cAutoAnaliza.Location = new Point(12, 116);
            this.cAutoAnaliza.Name = "cAutoAnaliza";
            this.cAutoAnaliza.TabIndex = 5;
            //
            // gOkno
            //
            this.gOkno.Controls.Add(this.cPozycja);
            this.gOkno.Controls.Add(this.cRozmiar);
            this.gOkno.Controls.Add(this.cOknoFiltra);
            this.gOkno.Location = new Point(12, 156);
            this.gOkno.Name = "gOkno";
            this.gOkno.Size = new Size(416, 92);
            this.gOkno.TabIndex = 1;
            this.gOkno.TabStop = false;
            this.cPozycja.AutoSize = true;
            this.cPozycja.Location = new Point(12, 20);
            this.cPozycja.Name = "cPozycja";
            this.cPozycja.TabIndex = 0;
            this.cRozmiar.AutoSize = true;
            this.cRozmiar.Location = new Point(12, 43);
            this.cRozmiar.Name = "cRozmiar";
            this.cRozmiar.TabIndex = 1;
            this.cOknoFiltra.AutoSize = true;
            this.cOknoFiltra.Location = new Point(12, 66);
            this.cOknoFiltra.Name = "cOknoFiltra";
            this.cOknoFiltra.TabIndex = 2;
            //
            // gZaznaczanie
            //
            this.gZaznaczanie.Controls.Add(this.cAnulowane);
            this.gZaznaczanie.Controls.Add(this.lKolorA);
            this.gZaznaczanie.Controls.Add(this.bKolorA);
            this.gZaznaczanie.Controls.Add(this.lKolorP);
            this.gZaznaczanie.Controls.Add(this.bKolorP);
            this.gZaznaczanie.Controls.Add(this.cPowtorzone);
            this.gZaznaczanie.Controls.Add(this.lKolorD);
            this.gZaznaczanie.Controls.Add(this.bKolorD);
            this.gZaznaczanie.Controls.Add(this.lKolorAD);
            this.gZaznaczanie.Controls.Add(this.bKolorAD);
            this.gZaznaczanie.Location = new Point(12, 254);
            this.gZaznaczanie.Name = "gZaznaczanie";
            this.gZaznaczanie.Size = new Size(416, 176);
            this.gZaznaczanie.TabIndex = 2;
            this.gZaznaczanie.TabStop = false;
            this.cAnulowane.AutoSize = true;
            this.cAnulowane.Location = new Point(12, 20);
            this.cAnulowane.Name = "cAnulowane";
            this.cAnulowane.TabIndex = 0;
            this.cAnulowane.CheckedChanged += new EventHandler(this.zmianaOpcji);
            this.lKolorA.Location = new Point(30, 45);
            this.lKolorA.Name = "lKolorA";
            this.lKolorA.Size = new Size(330, 18);
            this.bKolorA.Location = new Point(368, 42);
            this.bKolorA.Name = "bKolorA";
            this.bKolorA.Size = new Size(36, 22);
            this.bKolorA.TabIndex = 1;
            this.bKolorA.Click += new EventHandler(this.bKolor_Click);
            this.lKolorP.Location = new Point(30, 70);
            this.lKolorP.Name = "lKolorP";
            this.lKolorP.Size = new Size(330, 18);
            this.bKolorP.Location = new Point(368, 67);
            this.bKolorP.Name = "bKolorP";
            this.bKolorP.Size = new Size(36, 22);
            this.bKolorP.TabIndex = 2;
            this.bKolorP.Click += new EventHandler(this.bKolor_Click);
            this.cPowtorzone.AutoSize = true;
            this.cPowtorzone.Location = new Point(12, 98);
            this.cPowtorzone.Name = "cPowtorzone";
            this.cPowtorzone.TabIndex = 3;
            this.cPowtorzone.CheckedChanged += new EventHandler(this.zmianaOpcji);
            this.lKolorD.Location = new Point(30, 123);
            this.lKolorD.Name = "lKolorD";
            this.lKolorD.Size = new Size(330, 18);
            this.bKolorD.Location = new Point(368, 120);
            this.bKolorD.Name = "bKolorD";
            this.bKolorD.Size = new Size(36, 22);
            this.bKolorD.TabIndex = 4;
            this.bKolorD.Click += new EventHandler(this.bKolor_Click);
            this.lKolorAD.Location = new Point(30, 148);
            this.lKolorAD.Name = "lKolorAD";
            this.lKolorAD.Size = new Size(330, 18);
            this.bKolorAD.Location = new Point(368, 145);
            this.bKolorAD.Name = "bKolorAD";
            this.bKolorAD.Size = new Size(36, 22);
            this.bKolorAD.TabIndex = 5;
            this.bKolorAD.Click += new EventHandler(this.bKolor_Click);
            //
            // cSprawdzajWersje, cAutoAktualizacja
            //
            this.cSprawdzajWersje.AutoSize = true;
            this.cSprawdzajWersje.Location = new Point(24, 440);
            this.cSprawdzajWersje.Name = "cSprawdzajWersje";
            this.cSprawdzajWersje.TabIndex = 3;
            this.cAutoAktualizacja.AutoSize = true;
            this.cAutoAktualizacja.Location = new Point(24, 463);
            this.cAutoAktualizacja.Name = "cAutoAktualizacja";
            this.cAutoAktualizacja.TabIndex = 4;
            //
            // bOK, bAnuluj
            //
            this.bOK.Location = new Point(252, 496);
            this.bOK.Name = "bOK";
            this.bOK.Size = new Size(85, 25);
            this.bOK.TabIndex = 5;
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new EventHandler(this.bOK_Click);
            this.bAnuluj.Location = new Point(343, 496);
            this.bAnuluj.Name = "bAnuluj";
            this.bAnuluj.Size = new Size(85, 25);
            this.bAnuluj.TabIndex = 6;
            this.bAnuluj.UseVisualStyleBackColor = true;
            this.bAnuluj.Click += new EventHandler(this.bAnuluj_Click);
            //
            // opcje
            //
            this.AcceptButton = this.bOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.bAnuluj;
            this.ClientSize = new Size(440, 533);
            this.Controls.Add(this.gSciezka);
            this.Controls.Add(this.gOkno);
            this.Controls.Add(this.gZaznaczanie);
            this.Controls.Add(this.cSprawdzajWersje);
            this.Controls.Add(this.cAutoAktualizacja);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.bAnuluj);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "opcje";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.gSciezka.ResumeLayout(false);
            this.gSciezka.PerformLayout();
            this.gOkno.ResumeLayout(false);
            this.gOkno.PerformLayout();
            this.gZaznaczanie.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
