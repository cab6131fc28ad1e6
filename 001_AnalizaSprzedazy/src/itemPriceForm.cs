/*
 * Dialog that picks the price option for the `towary.txt` export and reports it through the public
 * `cena` field.
 */
using System;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    public partial class itemPriceForm : Form
    {
        public int cena;

        public itemPriceForm()
        {
            InitializeComponent();
            Text = Lang.Eksport_do_pliku_towarytxt;
            rCena0.Text = Lang.Cena_;
            rCenaOstatnia.Text = Lang.Cena_ostatnia;
            bAnuluj.Text = Lang.__Anuluj;
            bZapisz.Text = Lang.Zapisz;
        }

        private void bZapisz_Click(object sender, EventArgs e)
        {
            // 0 means the "Cena 0,00" choice and 1 the last price. Cancelling skips this, leaving
            // `cena` unchanged.
            if (rCena0.Checked)
            {
                cena = 0;
            }else{
                cena=1;
            }
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }
    }
}
