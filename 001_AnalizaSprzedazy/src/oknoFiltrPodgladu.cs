/*
 * Read-only two-column grid that shows filter text with one line per row, in a topmost window that
 * does not take focus when shown. Its position and size are restored on Load from two stored
 * strings and written back on closing, so each opening reappears where the last one was closed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    public partial class oknoFiltrPodgladu : Form
    {
        public oknoFiltrPodgladu(string s)
        {
            InitializeComponent();
            this.Text = Lang._Filtr_podgladu;
            poleInfo.Rows.Clear();
            string[] sep={ "\n" };
            // Empty lines are dropped. A remaining line becomes a row only if it contains a tab,
            // so a line holding a name, a tab and a value gives one row, while a line with no tab
            // is skipped.
            string[] wiersze = s.Split(sep, StringSplitOptions.RemoveEmptyEntries);
            foreach (string wiersz in wiersze)
            {
                string[] kolumny = wiersz.Split('\t');
                if (kolumny.Length > 1) poleInfo.Rows.Add(kolumny);
            }
        }
        private void oknoFiltrPodgladu_KeyDown(object sender, KeyEventArgs e)
        {
        }

        protected override bool ShowWithoutActivation
        {
            get
            {
                return true;
            }
        }

        private void oknoFiltrPodgladu_Load(object sender, EventArgs e)
        {
            string p=rejestr.odczytRejestru("filterWindowLocation");
            string r=rejestr.odczytRejestru("filterWindowSize");
            Int32 x, y;

            if (p != null)
            {
                string[] xy= p.Split('|');
                // Both parts must parse as integers in an x|y pair, for example "120|45". Anything
                // else keeps the designer placement.
                if (xy.Length == 2 && Int32.TryParse(xy[0], out x) && Int32.TryParse(xy[1], out y))
                    this.Location = new Point(x, y);
            }
            if (r != null)
            {
                string[] xy = r.Split('|');
                if (xy.Length == 2 && Int32.TryParse(xy[0], out x) && Int32.TryParse(xy[1], out y))
                    this.Size = new Size(x, y);
            }
        }

        private void oknoFiltrPodgladu_FormClosing(object sender, FormClosingEventArgs e)
        {
            string p = this.Location.X.ToString() + "|" + this.Location.Y.ToString();
            rejestr.zapisRejestru("filterWindowLocation", p);
            string s = this.Size.Width.ToString() + "|" + this.Size.Height.ToString();
            rejestr.zapisRejestru("filterWindowSize", s);
        }

        private void oknoFiltrPodgladu_Activated(object sender, EventArgs e)
        {
        }
    }

}
