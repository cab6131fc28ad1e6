/*
 * Comment editor dialog prefilled with the given text. After it closes, the caller reads stan,
 * which is true only after OK, and komentarz, which is set from the text box only on OK and
 * otherwise keeps its default.
 */
using System;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    public partial class oknoKomentarza : Form
    {
        public bool stan;
        public string komentarz;
        public oknoKomentarza(string komentarz)
        {
            InitializeComponent();
            poleKomentarza.Text = komentarz;
            this.Text = Lang.Wpisz_komentarz_do_eksportu;
            pOK.Text = Lang.OK;
            pAnuluj.Text = Lang.___Anuluj;
        }

        private void pAnuluj_Click(object sender, EventArgs e)
        {
            stan = false;
            Close();
        }

        private void pOK_Click(object sender, EventArgs e)
        {
            komentarz = poleKomentarza.Text;
            stan = true;
            Close();
        }
    }
}
