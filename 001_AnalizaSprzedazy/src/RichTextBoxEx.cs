using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    /// <summary>
    /// A RichTextBox that can print its text. The text is printed plain, in one font, with long
    /// lines wrapped and as many pages as needed.
    /// </summary>
    public class RichTextBoxEx : RichTextBox
    {
        private string[] linieWydruku;
        private int nastepnaLinia;
        private Font czcionkaWydruku;

        /// <summary>
        /// Mono writes a character above 0xFF as \' and its code in three or four hex digits ("ł" as
        /// \'142), and its own reader takes two of them: such a code is read here as \uN? instead.
        /// </summary>
        public new string Rtf
        {
            get { return base.Rtf; }
            set { base.Rtf = System.Text.RegularExpressions.Regex.Replace(value, @"\\'(2[0-9A-F]{3}|[1-7][0-9A-F]{2})", m => "\\u" + Convert.ToInt32(m.Groups[1].Value, 16) + "?"); }
        }

        /// <summary>
        /// Asks for the printer and prints. The font is the one of the selection when the whole
        /// selection has one font, otherwise a monospaced one, so padded columns stay aligned.
        /// </summary>
        public void Print()
        {
            Font f = null;
            try
            {
                f = SelectionFont;
            }
            catch (Exception ex)
            {
                fileFunctions.loguj(ex.ToString());
            }
            czcionkaWydruku = f != null ? (Font)f.Clone() : new Font(FontFamily.GenericMonospace, 9F);
            linieWydruku = Text.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
            nastepnaLinia = 0;

            using (PrintDocument pdoc = new PrintDocument())
            using (PrintDialog dlg = new PrintDialog())
            {
                pdoc.DocumentName = Lang.Wydruk_z_programu_TELNELIX_Analiza_Sprzedazy;
                pdoc.BeginPrint += new PrintEventHandler(pdoc_BeginPrint);
                pdoc.PrintPage += new PrintPageEventHandler(pdoc_PrintPage);
                dlg.Document = pdoc;
                dlg.UseEXDialog = true;
                if (dlg.ShowDialog() != DialogResult.OK)
                    return;
                try
                {
                    pdoc.Print();
                }
                catch (Exception ex)
                {
                    fileFunctions.loguj(ex.ToString());
                    MessageBox.Show(ex.Message, Lang.Blad, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void pdoc_BeginPrint(object sender, PrintEventArgs e)
        {
            nastepnaLinia = 0;
        }

        /// <summary>
        /// Fills the page within its margins. A wrapped line is kept on one page; one taller than a
        /// whole page runs past its bottom.
        /// </summary>
        private void pdoc_PrintPage(object sender, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            // Mono's printer graphics take a page unit for a point, not for 1/100 inch.
            if (Type.GetType("Mono.Runtime") != null) g.ScaleTransform(0.72f, 0.72f);
            RectangleF obszar = e.MarginBounds;
            float wysokoscLinii = czcionkaWydruku.GetHeight(g);
            float y = obszar.Top;
            bool cosNaStronie = false;

            while (nastepnaLinia < linieWydruku.Length)
            {
                string linia = linieWydruku[nastepnaLinia];
                float wysokosc = linia.Length == 0 ? wysokoscLinii
                    : Math.Max(wysokoscLinii, g.MeasureString(linia, czcionkaWydruku, (int)obszar.Width).Height);
                if (y + wysokosc > obszar.Bottom && cosNaStronie)
                    break;
                if (linia.Length > 0)
                    // Unclipped: Mono's printer graphics clip away all text drawn in a rectangle.
                    g.DrawString(linia, czcionkaWydruku, Brushes.Black, new RectangleF(obszar.Left, y, obszar.Width, wysokosc), new StringFormat(StringFormatFlags.NoClip));
                y += wysokosc;
                cosNaStronie = true;
                nastepnaLinia++;
            }
            e.HasMorePages = nastepnaLinia < linieWydruku.Length;
        }
    }
}
