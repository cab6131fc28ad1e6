/*
 * Shows a list of print texts one at a time in a read-only rich text box, rendering each through
 * prints.wydrukTekstu and keeping the shown one's zero-based index in numerWydruku. The
 * constructor sets up one of three modes: a sales summary, a daily report, or a list of prints
 * that can be stepped through. The navigation buttons and the arrow keys (the form previews keys)
 * go through the same handlers: they render the text at the new index, reset the enabled state of
 * the four navigation buttons, refresh the "n of m" title and then call zaznacz to highlight nazwa
 * again. The context menu copies, prints, selects all or saves the current text to PDF through
 * iTextSharp. The constructor empties the shared prints.printOuts list, and the Shown handler
 * reads prints.szerokoscTekstu.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;

namespace AnalizaSprzedazy
{
    /// <summary>
    /// Viewer for one or more print texts, stepped through by index; it also shows a sales summary
    /// or a daily report, where navigation is hidden.
    /// </summary>
    public class wydruki : Form
    {
        /// <summary>
        /// The print texts in display order; numerWydruku indexes into this array, and the PDF
        /// export reads the same element.
        /// </summary>
        private string[] tekstyWydrukow;
        /// <summary>
        /// Zero-based index of the print on screen; it starts at 0 by default and is changed only
        /// by the four navigation handlers.
        /// </summary>
        private int numerWydruku;
        /// <summary>
        /// When set, the title keeps the daily-report text and is never rewritten with the "n of m"
        /// counter.
        /// </summary>
        private bool raport;
        /// <summary>
        /// Makes every title refresh append the cancelled-items note.
        /// </summary>
        private bool anulowane;
        private System.ComponentModel.IContainer components;
        private Label labelTytul;
        private Button pwLewo;
        private Button pwPrawo;
        private RichTextBox poleText;
        private Button pOK;
        private ContextMenuStrip menu;
        private ToolStripMenuItem mKopiujParagon;
        private ToolStripMenuItem mKopiujZaznaczenie;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem zapiszDoPDFToolStripMenuItem;
        /// <summary>
        /// The designer instance is replaced by a new dialog on each PDF save.
        /// </summary>
        private SaveFileDialog sfd;
        private Button pPierwszy;
        private Button pOstatni;
        private ToolTip tip;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem zaznaczWszystkoToolStripMenuItem;
        private ToolStripMenuItem drukujMenuItem;
        private Button bMenu;
        /// <summary>
        /// Text that zaznacz highlights at line starts; in summary mode it is also the text
        /// rendered first and the title label.
        /// </summary>
        private string nazwa = "";

        /// <summary>
        /// Parameter order is raport, texts, name, cancelled flag, summary flag, then the optional
        /// periodic-report flag. The summary flag wins over raport for the layout, because the
        /// navigation and title logic for raport runs only when podsumowanie is false.
        /// </summary>
        public wydruki(bool raport, string[] tesktWydruku, string nazwa, bool anul, bool podsumowanie, bool raportOkresowy = false)
        {
            // Clears the shared prints.printOuts list each time a window is built, before any text
            // is rendered into it.
            prints.printOuts.Clear();
            InitializeComponent();

            // The Lang strings replace the designer's fixed texts, so the labels follow the
            // current language.
            this.Text = Lang.Wydruk;
            this.labelTytul.Text = Lang._Wydruk;
            tip.SetToolTip(pPierwszy, Lang.Pierwszy_wydruk);
            tip.SetToolTip(pwLewo, Lang.Poprzedni_wydruk);
            tip.SetToolTip(pwPrawo, Lang.Nastepny_wydruk);
            tip.SetToolTip(pOstatni, Lang.Ostatni_wydruk);
            mKopiujParagon.Text = Lang.Kopiuj_do_schowka_caly_wydruk;
            mKopiujZaznaczenie.Text = Lang.Kopiuj_do_schowka_zaznaczony_tekst;
            drukujMenuItem.Text = Lang.Drukuj;
            zapiszDoPDFToolStripMenuItem.Text = Lang.Zapisz_wydruk_do_pliku_PDF;
            zaznaczWszystkoToolStripMenuItem.Text = Lang.Zaznacz_wszystko;

            tekstyWydrukow = tesktWydruku;
            this.nazwa = nazwa;
            this.raport = raport;
            anulowane = anul;
            if (podsumowanie)
            {
                Bitmap podgladpodsumowania = null;
                prints.wydrukTekstu(nazwa, poleText, true, ref podgladpodsumowania);
            }
            // A periodic report goes straight into the box as plain text, bypassing wydrukTekstu.
            // Element 0 is read in every mode, so an empty array throws here.
            if (raportOkresowy)
            {
                // No highlighting or RTF rendering happens on this path, and later navigation
                // switches back to wydrukTekstu.
                poleText.Text = tekstyWydrukow[0];
            }
            else
            {
                poleText.Clear();
                Bitmap podglad4 = null;
                prints.wydrukTekstu(tekstyWydrukow[0], poleText, false, ref podglad4);
            }

            // ReadOnly is set after the text is loaded. The colours are set again at the end of
            // the constructor, because a read-only RichTextBox otherwise shows a grey background.
            poleText.ReadOnly = true;
            if (!podsumowanie)
            {
                // The form starts at index 0, so only the forward buttons can be enabled; the back
                // buttons keep their designer state, disabled.
                if (tekstyWydrukow.Length > 1)
                {
                    // For a single text both forward buttons stay disabled, so the arrow keys do
                    // nothing either.
                    pwPrawo.Enabled = true;
                    pOstatni.Enabled = true;
                }
                // A daily report hides all navigation, and its title never gets the "n of m"
                // counter.
                if (raport)
                {
                    // Hiding the buttons leaves their Enabled state as set above.
                    pwLewo.Visible = false;
                    pwPrawo.Visible = false;
                    pPierwszy.Visible = false;
                    pOstatni.Visible = false;
                    labelTytul.Text = Lang.__Raport_dobowy;
                }
                else
                {
                    // numerWydruku is zero-based, so with three texts the first one shows as 1 of
                    // 3.
                    this.Text = Lang.Wydruk + " " + (numerWydruku + 1).ToString() + " " + Lang.z + " " + tekstyWydrukow.Length.ToString();
                    if (anulowane) this.Text += " (" + Lang.pozycje_anulowane + ")";
                    // Only this mode gets the initial highlight; the summary and daily-report
                    // paths skip zaznacz.
                    zaznacz();
                }
            }
            else
            {
                this.pwLewo.Visible = false;
                this.pwPrawo.Visible = false;
                this.pPierwszy.Visible = false;
                this.pOstatni.Visible = false;
                this.labelTytul.Text = nazwa;
                // Moves the title 30 px left of its designer position, for example from X = 135 to
                // X = 105.
                this.labelTytul.Location = new Point(this.labelTytul.Location.X - 30, this.labelTytul.Location.Y);
                this.Text = Lang.Podsumowanie_sprzedazy;
            }
            // Forces white on black after ReadOnly, which would otherwise leave the read-only
            // colours.
            poleText.BackColor = Color.White;
            poleText.ForeColor = Color.Black;
        }

        /// <summary>
        /// The designer also gives this button DialogResult.Cancel and makes it both the accept and
        /// cancel button, so Enter and Esc close the form too.
        /// </summary>
        private void pOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Public, so callers can replace the title after construction. The width comes from
        /// TextRenderer in the label's font, and centring uses Size.Width, the outer width of the
        /// window.
        /// </summary>
        public void ustawTytul(string tytul)
        {
            labelTytul.Text = tytul;
            int ret = TextRenderer.MeasureText(tytul,
                      labelTytul.Font).Width;
            // Centres the title within the form width; for a 382 px form and 100 px of text, X =
            // (382 - 100) / 2 - 5 = 136.
            labelTytul.Location = new Point((Size.Width - ret) / 2 - 5, labelTytul.Location.Y);
        }

        private void pwLewo_Click(object sender, EventArgs e)
        {
            // The keyboard handler calls this directly, so the Enabled check is what stops
            // stepping past the ends or stepping while the buttons are hidden.
            if (pwLewo.Enabled)
            {
                // Pre-decrement moves the index before the array is read, so index 2 shows text 1.
                if (numerWydruku > 0)
                {
                    poleText.Clear();
                    Bitmap podglad2 = null; prints.wydrukTekstu(tekstyWydrukow[--numerWydruku], poleText, false, ref podglad2);
                }
                // Back buttons turn off once the first print is reached, for example after
                // stepping from index 1 to 0.
                if (numerWydruku == 0)
                {
                    pwLewo.Enabled = false;
                    pPierwszy.Enabled = false;
                }
                // After a step back a later print always exists, so forward is re-enabled.
                if (numerWydruku < tekstyWydrukow.Length)
                {
                    pwPrawo.Enabled = true;
                    pOstatni.Enabled = true;
                }
                // In daily-report mode the title is left as set by the constructor.
                if (!raport)
                {
                    this.Text = Lang.Wydruk + " " + (numerWydruku + 1).ToString() + " " + Lang.z + " " + tekstyWydrukow.Length.ToString();
                    if (anulowane) this.Text += " (" + Lang.pozycje_anulowane + ")";
                }
                // Clear dropped the previous highlight, so the name is searched for again in the
                // new text.
                zaznacz();
            }
        }

        private void pwPrawo_Click(object sender, EventArgs e)
        {
            // Same guard as stepping back: arrow keys reach here even when the button is disabled.
            if (pwPrawo.Enabled)
            {
                // Pre-increment moves the index first, so with three texts a step from index 1
                // shows tekstyWydrukow[2].
                if (numerWydruku < tekstyWydrukow.Length - 1)
                {
                    poleText.Clear();
                    Bitmap podglad2 = null; prints.wydrukTekstu(tekstyWydrukow[++numerWydruku], poleText, false, ref podglad2);
                }
                // Reaching the last index (Length - 1) disables the forward buttons, so the next
                // Right arrow is ignored by the Enabled guard.
                if (numerWydruku == tekstyWydrukow.Length - 1)
                {
                    pwPrawo.Enabled = false;
                    pOstatni.Enabled = false;
                }
                // Any step forward leaves an earlier print, so the back buttons are re-enabled.
                if (numerWydruku > 0)
                {
                    pwLewo.Enabled = true;
                    pPierwszy.Enabled = true;
                }
                if (!raport)
                {
                    this.Text = Lang.Wydruk + " " + (numerWydruku + 1).ToString() + " " + Lang.z + " " + tekstyWydrukow.Length.ToString();
                    if (anulowane) this.Text += " (" + Lang.pozycje_anulowane + ")";
                }
                zaznacz();
            }
        }

        /// <summary>
        /// Colours every line-start occurrence of nazwa yellow, then moves the caret back to the
        /// top. It relies on the caller having cleared and re-rendered the box first, because it
        /// never removes old highlighting.
        /// </summary>
        private void zaznacz()
        {
            int start = 0;

            int i = 0;
            while (true)
            {
                // Matches the name only right after a line break, so it is found at the start of a
                // line and not inside other text.
                i = poleText.Find("\r" + nazwa, start, RichTextBoxFinds.None);
                if (i < 0) i = poleText.Find("\r" + nazwa + " ", start, RichTextBoxFinds.None);
                if (i < 0) break;
                // Resumes one character past the last hit so the loop advances and ends once Find
                // returns -1.
                start = i + 1;
                // Each hit is selected and coloured in turn, so the box's selection changes once
                // per match.
                poleText.Select(i, nazwa.Length);
                poleText.SelectionBackColor = Color.Yellow;
            }
            // Collapses the selection to the top, which also disables the copy-selection item
            // through SelectionChanged.
            poleText.SelectionStart = 0;
            poleText.SelectionLength = 0;
        }

        /// <summary>
        /// Plain arrows step one print, Ctrl plus an arrow jumps to an end, and keypad * selects
        /// all. Every handled key has SuppressKeyPress set, so the focused text box does not also
        /// act on it.
        /// </summary>
        private void wydruki_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Left)
            {
                // Ctrl with an arrow jumps to the first or last print. SuppressKeyPress keeps the
                // key from also moving the caret, since KeyPreview routes keys here first.
                if (e.Control == true)
                {
                    pPierwszy_Click(sender, e);
                    e.SuppressKeyPress = true;
                }
                else
                {
                    this.pwLewo_Click(sender, e);
                    e.SuppressKeyPress = true;
                }
            }
            // Mirrors the Left branch, with the last-print jump under Ctrl.
            if (e.KeyCode == Keys.Right)
            {
                if (e.Control == true)
                {
                    pOstatni_Click(sender, e);
                    e.SuppressKeyPress = true;
                }
                else
                {
                    this.pwPrawo_Click(sender, e);
                    e.SuppressKeyPress = true;
                }
            }
            // Keys.Multiply is the numeric-keypad * key, shown in the menu as "Szara *".
            if (e.KeyCode == Keys.Multiply)
            {
                zaznaczWszystko();
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Bound to Ctrl+W in the designer.
        /// </summary>
        private void mKopiujParagon_Click(object sender, EventArgs e)
        {
            // Copies RTF rather than plain text so fonts and highlighting go to the clipboard too.
            Clipboard.SetData(DataFormats.Rtf, this.poleText.Rtf);
        }

        /// <summary>
        /// Bound to Ctrl+T; the item is enabled only while poleText_SelectionChanged finds selected
        /// text.
        /// </summary>
        private void mKopiujZaznaczenie_Click(object sender, EventArgs e)
        {
            poleText.Copy();
        }

        /// <summary>
        /// Error box owned by this form, used by the PDF save for both failure paths.
        /// </summary>
        private void blad(string s)
        {
            MessageBox.Show(this, s, Lang.Blad, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void info(string s)
        {
            MessageBox.Show(this, s, Lang.Informacja, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// The default button is the second one, No, so pressing Enter at the overwrite question
        /// keeps the existing file.
        /// </summary>
        public DialogResult pytanie(string s)
        {
            return MessageBox.Show(this, s, Lang.Pytanie, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
        }

        private void zapiszDoPDFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            zapiszPdf();
        }

        /// <summary>
        /// Asks for a file name, deletes an existing file only after a Yes to the overwrite
        /// question, then writes the current print as a single paragraph to a new PDF. Cancelling
        /// the dialog, answering No or failing to delete ends without writing.
        /// </summary>
        private void zapiszPdf()
        {
            // A fresh dialog replaces the designer one. OverwritePrompt is off because an existing
            // file is handled below with this form's own question.
            this.sfd = new SaveFileDialog();
            this.sfd.Filter = Lang.Adobe_Acrobat_PDF + " (*.pdf)|*.pdf";
            this.sfd.CheckFileExists = false;
            this.sfd.OverwritePrompt = false;
            string nazwa = "";
            string s = "";
            // Any result other than OK, such as Cancel, returns before any file work.
            if (DialogResult.OK == this.sfd.ShowDialog(this))
            {
                nazwa = this.sfd.FileName;
                try
                {
                    if (File.Exists(nazwa))
                    {
                        if (this.pytanie(string.Format(Lang.Plik__juz_istniejeSkasowac, nazwa))
                            == DialogResult.Yes)
                        {
                            // Clearing attributes lets a read-only file be deleted.
                            File.SetAttributes(nazwa, FileAttributes.Normal);
                            File.Delete(nazwa);
                        }
                        else
                        {
                            return;
                        }
                    }
                }
                catch (Exception ieks)
                {
                    fileFunctions.loguj(ieks.ToString());
                    this.blad(Lang.Brak_dostepu_do_pliku);
                    return;
                }
            }
            else
            {
                return;
            }

            try
            {
                // Saves the text at the current index, which is the print being shown while
                // navigating.
                s = tekstyWydrukow[numerWydruku];
                // FileMode.Create makes a new file, or truncates one that is still there.
                FileStream fs = new FileStream(nazwa, FileMode.Create);
                iTextSharp.text.Document document = new iTextSharp.text.Document();
                iTextSharp.text.pdf.PdfWriter writer = iTextSharp.text.pdf.PdfWriter.GetInstance(document, fs);
                writer.SetPdfVersion(iTextSharp.text.pdf.PdfName.Version);
                document.AddAuthor("Example Corp");
                document.AddSubject(Lang.Analiza_sprzedazy);
                document.AddTitle(Lang.Wydruk_z_kopii);
                document.AddCreationDate();
                document.Open();
                // prints.printPDFParagraph turns the raw print text into the one element added to
                // the document.
                document.Add(prints.printPDFParagraph(s));
                document.Close();
            }
            catch (Exception ieks)
            {
                fileFunctions.loguj(ieks.ToString());
                // The message shows the full exception text after the localized error line, and
                // the same text is logged first.
                this.blad(Lang.Podczas_zapisu_pojawily_sie_bledy + @":" + "\n" + ieks.ToString());
                return;
            }

            // Reached only when both try blocks finished without an exception.
            this.info(Lang.Dane_zostaly_zapisane);
        }

        private void poleText_SelectionChanged(object sender, EventArgs e)
        {
            // The copy-selection item is enabled only while some text is selected.
            if (poleText.SelectedText.Length == 0)
            {
                this.mKopiujZaznaczenie.Enabled = false;
                return;
            }
            else
            {
                this.mKopiujZaznaczenie.Enabled = true;
            }
        }

        /// <summary>
        /// Unlike the single-step handlers it has no Enabled check, so Ctrl+Left re-renders the
        /// first print even when it is already shown or the buttons are hidden.
        /// </summary>
        private void pPierwszy_Click(object sender, EventArgs e)
        {
            poleText.Clear();
            numerWydruku = 0;
            Bitmap podglad2 = null; prints.wydrukTekstu(tekstyWydrukow[0], poleText, false, ref podglad2);
            pwLewo.Enabled = false;
            pPierwszy.Enabled = false;
            // With one text the forward buttons stay disabled, since the first print is also the
            // last.
            if (tekstyWydrukow.Length > 1)
            {
                pwPrawo.Enabled = true;
                pOstatni.Enabled = true;
            }
            if (!raport)
            {
                // Index 0 is fixed here, so the literal 1 is the displayed position.
                this.Text = Lang.Wydruk + " 1 " + Lang.z + " " + tekstyWydrukow.Length.ToString();
                if (anulowane) this.Text += " (" + Lang.pozycje_anulowane + ")";
            }
            zaznacz();
        }

        /// <summary>
        /// Jumps to index Length - 1; with five texts the index becomes 4 and the title reads 5 of
        /// 5. Like pPierwszy_Click it has no Enabled check.
        /// </summary>
        private void pOstatni_Click(object sender, EventArgs e)
        {
            poleText.Clear();
            numerWydruku = tekstyWydrukow.Length - 1;
            Bitmap podglad2 = null; prints.wydrukTekstu(tekstyWydrukow[numerWydruku], poleText, false, ref podglad2);
            pwPrawo.Enabled = false;
            pOstatni.Enabled = false;
            // Only a list of more than one text leaves earlier prints to step back to.
            if (numerWydruku > 0)
            {
                pwLewo.Enabled = true;
                pPierwszy.Enabled = true;
            }
            if (!raport)
            {
                this.Text = Lang.Wydruk + " " + (numerWydruku + 1).ToString() + " " + Lang.z + " " + tekstyWydrukow.Length.ToString();
                if (anulowane) this.Text += " (" + Lang.pozycje_anulowane + ")";
            }
            zaznacz();
        }

        private void poleText_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shared by the menu item and the keypad * key in wydruki_KeyDown.
        /// </summary>
        private void zaznaczWszystko()
        {
            poleText.SelectAll();
        }

        private void zaznaczWszystkoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            zaznaczWszystko();
        }

        private void drukujMenuItem_Click(object sender, EventArgs e)
        {
            // Printing goes through a copy, so the on-screen selection and colours stay untouched;
            // the forced black text colour applies to the copy only.
            RichTextBoxEx r = new RichTextBoxEx();
            r.Rtf = poleText.Rtf;
            r.SelectionStart = 0;
            r.SelectionLength = r.Text.Length;
            r.SelectionColor = Color.Black;
            // The copy gets its own settings before Print, so the on-screen box is never changed
            // by printing.
            r.DetectUrls = false;
            r.Print();
        }

        private void wydruki_Shown(object sender, EventArgs e)
        {
            // Widens the form when the box is narrower than the rendered text. With a 400 px text
            // width, a 1 px border and a 17 px scrollbar, Width = 400 + 2 + 20 + 17 = 439.
            if (poleText.Width < prints.szerokoscTekstu)
            {
                Width = prints.szerokoscTekstu + SystemInformation.BorderSize.Width * 2 + 20 + SystemInformation.VerticalScrollBarWidth;
            }
        }

        private void bMenu_Click(object sender, EventArgs e)
        {
            // Opens the same context menu as a right-click in the text box, placed at the cursor.
            menu.Show(Control.MousePosition);
        }

        /// <summary>
        /// components owns the context menu and the tooltip, which were created with it, so they
        /// are disposed here with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. All four navigation buttons and the copy-selection item start disabled,
        /// KeyPreview sends keys to wydruki_KeyDown before the text box, and the texts set here are
        /// replaced by Lang strings in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(wydruki));
            this.labelTytul = new Label();
            this.menu = new ContextMenuStrip(this.components);
            this.mKopiujParagon = new ToolStripMenuItem();
            this.mKopiujZaznaczenie = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.drukujMenuItem = new ToolStripMenuItem();
            this.zapiszDoPDFToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem2 = new ToolStripSeparator();
            this.zaznaczWszystkoToolStripMenuItem = new ToolStripMenuItem();
            this.pOK = new Button();
            this.sfd = new SaveFileDialog();
            this.pwPrawo = new Button();
            this.pwLewo = new Button();
            this.pPierwszy = new Button();
            this.pOstatni = new Button();
            this.tip = new ToolTip(this.components);
            this.poleText = new RichTextBox();
            this.bMenu = new Button();
            this.menu.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelTytul
            // 
            this.labelTytul.Anchor = AnchorStyles.Top;
            this.labelTytul.AutoSize = true;
            this.labelTytul.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.labelTytul.Location = new Point(135, 15);
            this.labelTytul.Name = "labelTytul";
            this.labelTytul.Size = new Size(64, 16);
            this.labelTytul.TabIndex = 0;
            this.labelTytul.Text = "Wydruki";
            // 
            // menu
            // 
            this.menu.Items.AddRange(new ToolStripItem[] {
            this.mKopiujParagon,
            this.mKopiujZaznaczenie,
            this.toolStripMenuItem1,
            this.drukujMenuItem,
            this.zapiszDoPDFToolStripMenuItem,
            this.toolStripMenuItem2,
            this.zaznaczWszystkoToolStripMenuItem});
            this.menu.Name = "menu";
            this.menu.Size = new Size(306, 126);
            // 
            // mKopiujParagon
            // 
            this.mKopiujParagon.Name = "mKopiujParagon";
            this.mKopiujParagon.ShortcutKeyDisplayString = "";
            this.mKopiujParagon.ShortcutKeys = ((Keys)((Keys.Control | Keys.W)));
            this.mKopiujParagon.Size = new Size(305, 22);
            this.mKopiujParagon.Text = "Kopiuj do schowka cały wydruk";
            this.mKopiujParagon.Click += new EventHandler(this.mKopiujParagon_Click);
            // 
            // mKopiujZaznaczenie
            // 
            this.mKopiujZaznaczenie.Enabled = false;
            this.mKopiujZaznaczenie.Name = "mKopiujZaznaczenie";
            this.mKopiujZaznaczenie.ShortcutKeys = ((Keys)((Keys.Control | Keys.T)));
            this.mKopiujZaznaczenie.Size = new Size(305, 22);
            this.mKopiujZaznaczenie.Text = "Kopiuj do schowka zaznaczony tekst";
            this.mKopiujZaznaczenie.Click += new EventHandler(this.mKopiujZaznaczenie_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new Size(302, 6);
            // 
            // drukujMenuItem
            // 
            this.drukujMenuItem.Name = "drukujMenuItem";
            this.drukujMenuItem.ShortcutKeys = ((Keys)(((Keys.Control | Keys.Shift) | Keys.P)));
            this.drukujMenuItem.Size = new Size(305, 22);
            this.drukujMenuItem.Text = "Drukuj";
            this.drukujMenuItem.Click += new EventHandler(this.drukujMenuItem_Click);
            // 
            // zapiszDoPDFToolStripMenuItem
            // 
            this.zapiszDoPDFToolStripMenuItem.Name = "zapiszDoPDFToolStripMenuItem";
            this.zapiszDoPDFToolStripMenuItem.ShortcutKeys = ((Keys)((Keys.Control | Keys.P)));
            this.zapiszDoPDFToolStripMenuItem.Size = new Size(305, 22);
            this.zapiszDoPDFToolStripMenuItem.Text = "Zapisz wydruk do pliku PDF";
            this.zapiszDoPDFToolStripMenuItem.Click += new EventHandler(this.zapiszDoPDFToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new Size(302, 6);
            // 
            // zaznaczWszystkoToolStripMenuItem
            // 
            this.zaznaczWszystkoToolStripMenuItem.Name = "zaznaczWszystkoToolStripMenuItem";
            this.zaznaczWszystkoToolStripMenuItem.ShortcutKeyDisplayString = "Szara *";
            this.zaznaczWszystkoToolStripMenuItem.Size = new Size(305, 22);
            this.zaznaczWszystkoToolStripMenuItem.Text = "Zaznacz wszystko";
            this.zaznaczWszystkoToolStripMenuItem.Click += new EventHandler(this.zaznaczWszystkoToolStripMenuItem_Click);
            // 
            // pOK
            // 
            this.pOK.Anchor = AnchorStyles.Bottom;
            this.pOK.DialogResult = DialogResult.Cancel;
            this.pOK.Location = new Point(138, 426);
            this.pOK.Name = "pOK";
            this.pOK.Size = new Size(75, 23);
            this.pOK.TabIndex = 4;
            this.pOK.Text = "&OK";
            this.pOK.UseVisualStyleBackColor = true;
            this.pOK.Click += new EventHandler(this.pOK_Click);
            // 
            // sfd
            // 
            this.sfd.Filter = "\"Adobe Acrobat PDF (*.pdf)|*.pdf\"";
            // 
            // pwPrawo
            // 
            this.pwPrawo.Anchor = AnchorStyles.Top;
            this.pwPrawo.BackgroundImage = global::AnalizaSprzedazy.Properties.Resources.strzalka_w_prawo;
            this.pwPrawo.BackgroundImageLayout = ImageLayout.Stretch;
            this.pwPrawo.Enabled = false;
            this.pwPrawo.FlatAppearance.BorderSize = 0;
            this.pwPrawo.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.pwPrawo.Location = new Point(258, 12);
            this.pwPrawo.Name = "pwPrawo";
            this.pwPrawo.Size = new Size(30, 23);
            this.pwPrawo.TabIndex = 2;
            this.pwPrawo.UseVisualStyleBackColor = true;
            this.pwPrawo.Click += new EventHandler(this.pwPrawo_Click);
            // 
            // pwLewo
            // 
            this.pwLewo.Anchor = AnchorStyles.Top;
            this.pwLewo.BackgroundImage = global::AnalizaSprzedazy.Properties.Resources.strzalka_w_lewo;
            this.pwLewo.BackgroundImageLayout = ImageLayout.Stretch;
            this.pwLewo.Enabled = false;
            this.pwLewo.FlatAppearance.BorderSize = 0;
            this.pwLewo.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.pwLewo.Location = new Point(72, 12);
            this.pwLewo.Name = "pwLewo";
            this.pwLewo.Size = new Size(30, 23);
            this.pwLewo.TabIndex = 1;
            this.pwLewo.UseVisualStyleBackColor = true;
            this.pwLewo.Click += new EventHandler(this.pwLewo_Click);
            // 
            // pPierwszy
            // 
            this.pPierwszy.Anchor = AnchorStyles.Top;
            this.pPierwszy.BackgroundImage = global::AnalizaSprzedazy.Properties.Resources.strzalkap;
            this.pPierwszy.BackgroundImageLayout = ImageLayout.Stretch;
            this.pPierwszy.Enabled = false;
            this.pPierwszy.FlatAppearance.BorderSize = 0;
            this.pPierwszy.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.pPierwszy.Location = new Point(12, 12);
            this.pPierwszy.Name = "pPierwszy";
            this.pPierwszy.Size = new Size(30, 23);
            this.pPierwszy.TabIndex = 5;
            this.pPierwszy.UseVisualStyleBackColor = true;
            this.pPierwszy.Click += new EventHandler(this.pPierwszy_Click);
            // 
            // pOstatni
            // 
            this.pOstatni.Anchor = AnchorStyles.Top;
            this.pOstatni.BackgroundImage = global::AnalizaSprzedazy.Properties.Resources.strzalkak;
            this.pOstatni.BackgroundImageLayout = ImageLayout.Stretch;
            this.pOstatni.Enabled = false;
            this.pOstatni.FlatAppearance.BorderSize = 0;
            this.pOstatni.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.pOstatni.Location = new Point(315, 12);
            this.pOstatni.Name = "pOstatni";
            this.pOstatni.Size = new Size(30, 23);
            this.pOstatni.TabIndex = 6;
            this.pOstatni.UseVisualStyleBackColor = true;
            this.pOstatni.Click += new EventHandler(this.pOstatni_Click);
            // 
            // poleText
            // 
            this.poleText.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.poleText.ContextMenuStrip = this.menu;
            this.poleText.DetectUrls = false;
            this.poleText.Font = new Font("Courier New", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.poleText.Location = new Point(1, 41);
            this.poleText.Name = "poleText";
            this.poleText.Size = new Size(364, 365);
            this.poleText.TabIndex = 3;
            this.poleText.Text = "";
            this.poleText.WordWrap = false;
            this.poleText.SelectionChanged += new EventHandler(this.poleText_SelectionChanged);
            this.poleText.TextChanged += new EventHandler(this.poleText_TextChanged);
            // 
            // bMenu
            // 
            this.bMenu.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.bMenu.FlatStyle = FlatStyle.Flat;
            this.bMenu.Image = global::AnalizaSprzedazy.Properties.Resources.print_button_x;
            this.bMenu.Location = new Point(323, 420);
            this.bMenu.Name = "bMenu";
            this.bMenu.Size = new Size(31, 34);
            this.bMenu.TabIndex = 7;
            this.bMenu.UseVisualStyleBackColor = true;
            this.bMenu.Click += new EventHandler(this.bMenu_Click);
            // 
            // wydruki
            // 
            this.AcceptButton = this.pOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this.pOK;
            this.ClientSize = new Size(366, 461);
            this.Controls.Add(this.bMenu);
            this.Controls.Add(this.pOstatni);
            this.Controls.Add(this.pPierwszy);
            this.Controls.Add(this.pOK);
            this.Controls.Add(this.poleText);
            this.Controls.Add(this.pwPrawo);
            this.Controls.Add(this.labelTytul);
            this.Controls.Add(this.pwLewo);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(300, 300);
            this.Name = "wydruki";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Wydruk";
            this.Shown += new EventHandler(this.wydruki_Shown);
            this.KeyDown += new KeyEventHandler(this.wydruki_KeyDown);
            this.menu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
