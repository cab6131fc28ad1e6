/*
 * Read-only grid of one product's `Form1.zmianaCeny` records. `Load` adds a row per record and
 * sorts by date, which runs `SortCompare` to order dates and numbers by value. The chart buttons
 * read the rows in their current display order and pass them to `Wykres`. The copy button puts
 * title, headers and rows on the clipboard as tab-separated text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    public partial class historySaleForm : Form
    {
        List<Form1.zmianaCeny> zmianyCen;
        string towar;

        /// <summary>
        /// Indices must match the designer's column order: `Column1`, `Stawka`, `Column3`,
        /// `Column2`.
        /// </summary>
        const int KOLUMNA_DATA = 0;
        const int KOLUMNA_STAWKA = 1;
        const int KOLUMNA_ILOSC = 2;
        const int KOLUMNA_CENA = 3;

        public historySaleForm(List<Form1.zmianaCeny> zmianyCen, string towar, string data)
        {
            InitializeComponent();
            this.zmianyCen = zmianyCen;
            this.towar = towar;
            // When `data` is null the title has no day suffix, only the product name.
            Text = Lang._Historia_sprzedazy_towaru + " " + towar + (data != null ? " " + Lang.w_dniu + " " + data : "");
            linieSprzedazy.Columns[KOLUMNA_DATA].HeaderText = Lang.Data;
            linieSprzedazy.Columns[KOLUMNA_STAWKA].HeaderText = Lang.Stawka;
            linieSprzedazy.Columns[KOLUMNA_ILOSC].HeaderText = Lang.____Ilosc;
            linieSprzedazy.Columns[KOLUMNA_CENA].HeaderText = Lang.Cena;
            pZamknij.Text = Lang.____Zamknij;
            pHistoriaIlosci.Text = Lang.Wykres_historii_ilosci;
            pHistoriaCeny.Text = Lang.Wykres_historii_ceny;
            toolTip1.SetToolTip(bKopiuj, Lang.kopiuj_do_schowka);
        }

        private void pZamknij_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void historySaleForm_Load(object sender, EventArgs e)
        {
            foreach (Form1.zmianaCeny l in zmianyCen)
            {
                // The date cell joins `data` and `czas` with ", ". `SortCompare` parses that text
                // back with the `dd.MM.yyyy, HH:mm:ss` pattern, for example "05.03.2013,
                // 14:02:10".
                linieSprzedazy.Rows.Add(new object[] { l.data+", "+l.czas, l.stawkaVat, l.ilosc, l.cena });
            }
            // Sorting here raises `SortCompare`, so rows start in date order. The charts depend on
            // this, as they read rows in display order.
            linieSprzedazy.Sort(linieSprzedazy.Columns[KOLUMNA_DATA], System.ComponentModel.ListSortDirection.Ascending);
            // An empty list leaves no cell to select, so the first cell is only set when rows
            // exist.
            if(linieSprzedazy.RowCount>0)
            linieSprzedazy.CurrentCell = linieSprzedazy[0, 0];
        }

        private void linieSprzedazy_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            // The `Stawka` column is left with `Handled` false and falls back to the grid's
            // default comparison of cell values.
            if (e.Column == linieSprzedazy.Columns[KOLUMNA_DATA])
            {
                // `ParseExact` throws `FormatException` if a cell's text does not follow the
                // pattern built in `Load`.
                DateTime first = DateTime.ParseExact(linieSprzedazy.Rows[e.RowIndex1].Cells[e.Column.Index].Value.ToString(), "dd.MM.yyyy, HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
                DateTime second = DateTime.ParseExact(linieSprzedazy.Rows[e.RowIndex2].Cells[e.Column.Index].Value.ToString(), "dd.MM.yyyy, HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
                e.SortResult = first.CompareTo(second);
                e.Handled = true;
            }
            else if (e.Column == linieSprzedazy.Columns[KOLUMNA_ILOSC] || e.Column == linieSprzedazy.Columns[KOLUMNA_CENA])
            {
                Double first = 0;
                Double second = 0;
                // Compares numerically rather than as text, so "10" sorts after "9".
                // `NumberStyles.Any` with the current culture accepts what `ToString` produced.
                first = Double.Parse(linieSprzedazy.Rows[e.RowIndex1].Cells[e.Column.Index].Value.ToString(), System.Globalization.NumberStyles.Any);
                second = Double.Parse(linieSprzedazy.Rows[e.RowIndex2].Cells[e.Column.Index].Value.ToString(), System.Globalization.NumberStyles.Any);
                if (first < second)
                    e.SortResult = -1;
                else if (first == second)
                    e.SortResult = 0;
                else
                    e.SortResult = 1;
                e.Handled = true;
            }
        }

        private void pHistoriaIlosci_Click(object sender, EventArgs e)
        {
            // Rows are taken in their current display order, so after a user sorts by another
            // column the chart's x-axis follows that order, not dates.
            string[] d = new string[linieSprzedazy.RowCount];
            Double[] v = new Double[linieSprzedazy.RowCount];
            for (int i = 0; i < linieSprzedazy.RowCount; ++i) {
                d[i] = linieSprzedazy[KOLUMNA_DATA, i].Value.ToString();
                v[i] = Double.Parse(linieSprzedazy[KOLUMNA_ILOSC, i].Value.ToString());
            }
            new Wykres(d, v, Lang.Historia_ilosci_towaru + " "+towar).ShowDialog(this);
        }

        private void pHistoriaCeny_Click(object sender, EventArgs e)
        {
            string[] d = new string[linieSprzedazy.RowCount];
            Double[] v = new Double[linieSprzedazy.RowCount];
            for (int i = 0; i < linieSprzedazy.RowCount; ++i)
            {
                d[i] = linieSprzedazy[KOLUMNA_DATA, i].Value.ToString();
                v[i] = Double.Parse(linieSprzedazy[KOLUMNA_CENA, i].Value.ToString());
            }
            new Wykres(d, v, Lang.Historia_ceny_towaru + " " + towar).ShowDialog(this);
        }

        private void bKopiuj_Click(object sender, EventArgs e)
        {
            // Builds a title line, a header line, then one line per row, with cells separated by
            // tabs. `TrimEnd` drops each line's trailing tab before "\r\n" is added.
            string s = Text + "\r\n";
            foreach (DataGridViewColumn c in this.linieSprzedazy.Columns)
            {
                s += c.HeaderText+"\t";
            }
            s = s.TrimEnd()+"\r\n";
            foreach(DataGridViewRow r in linieSprzedazy.Rows){
                string l = "";
                foreach(DataGridViewCell c in r.Cells){
                    l+=c.Value.ToString()+"\t";
                }
                s+=l.TrimEnd()+"\r\n";
            }
            Clipboard.SetText(s);
            info(Lang.skopiowano_do_schowka);
        }

        public void info(string s)
        {
            MessageBox.Show(this, s, Lang.Informacja, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
    }
}
