/*
 * Dialog that lists sale rows for one item, with one grid row per string array passed in: report
 * date, report number, VAT rate, quantity, value and two hidden columns. Choosing a row with the
 * button or a double-click stores its hidden sequence number in nrDoby and closes the dialog;
 * closing any other way leaves nrDoby null. Custom sorting compares numbers and dates by value,
 * and rows whose hidden cancel column is non-empty can be tinted as they are added.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    public partial class oknoSprzedazy : Form
    {
        public string nrDoby;

        private bool podswietlac;

        /// <summary>
        /// These indexes must match the column order set in the designer, and each array in dane
        /// must be laid out the same way.
        /// </summary>
        const int kolumnaData = 0;
        const int kolumnaNumer = 1;
        const int kolumnaStawka = 2;
        const int kolumnaIlosc = 3;
        const int kolumnaWartosc = 4;
        const int kolumnaKolejnyNumer = 5;
        const int kolumnaAnulowano = 6;

        private Color kolorAnulowany = Color.Yellow;
        private Color kolorPodswietlony = Color.YellowGreen;


        public oknoSprzedazy(string nazwa, List<string[]> dane, bool pods, Color kolorA, Color kolorP)
        {
            InitializeComponent();

            // These fields are set before rows are added because each Rows.Add fires RowsAdded,
            // which reads them.
            podswietlac = pods;
            kolorAnulowany = kolorA;
            kolorPodswietlony = kolorP;

            this.Text = Lang.Sprzedaz_towaru+" \""+nazwa+"\"";
            daneTowarow.Columns[0].HeaderText = Lang.Data_raportu;
            daneTowarow.Columns[1].HeaderText = Lang._Numer_raportu;
            daneTowarow.Columns[2].HeaderText = Lang.Stawka_VAT;
            daneTowarow.Columns[3].HeaderText = Lang._Ilosc;
            daneTowarow.Columns[4].HeaderText = Lang.___Wartosc;
            pIdzdo.Text = Lang.Idz_do_doby;
            pZamknij.Text = Lang.___Zamknij;

            for (int i = 0; i < dane.Count; i++)
            {
                daneTowarow.Rows.Add(dane[i]);
            }
        }

        private void pZamknij_Click(object sender, EventArgs e)
        {
            nrDoby = null;
            Close();
        }

        private void pIdzdo_Click(object sender, EventArgs e)
        {
            // Column 5 is the hidden kolejnyNumer column, not the visible report number.
            nrDoby = daneTowarow.CurrentRow.Cells[5].Value.ToString();
            Close();
        }

        private void daneTowarow_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // RowIndex is -1 for a double-click on the column header, and that case is ignored.
            if (e.RowIndex >= 0)
                pIdzdo_Click(sender, null);
        }

        private void daneTowarow_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            if (e.Column == daneTowarow.Columns[kolumnaNumer])
            {
                int a = 0, b = 0;
                // The values are parsed as integers so that 9 sorts before 10; compared as text,
                // "10" would come first.
                a = int.Parse(daneTowarow.Rows[e.RowIndex1].Cells[kolumnaNumer].Value.ToString());
                b = int.Parse(daneTowarow.Rows[e.RowIndex2].Cells[kolumnaNumer].Value.ToString());
                if (a < b)
                    e.SortResult = -1;
                else if (a == b)
                    e.SortResult = 0;
                else
                    e.SortResult = 1;
                e.Handled = true;
            }
            else if (e.Column == daneTowarow.Columns[kolumnaData])
            {
                String d1 = "", d2 = "";
                d1 = daneTowarow.Rows[e.RowIndex1].Cells[kolumnaData].Value.ToString();
                d2 = daneTowarow.Rows[e.RowIndex2].Cells[kolumnaData].Value.ToString();
                string[] s1 = d1.Split('.');
                string[] s2 = d2.Split('.');
                // This turns dd.MM.yyyy into yyyyMMdd, whose plain string order is date order.
                d1 = s1[2] + s1[1] + s1[0];
                d2 = s2[2] + s2[1] + s2[0];
                e.SortResult = d1.CompareTo(d2);
                e.Handled = true;
            }
            else if (e.Column == daneTowarow.Columns[kolumnaIlosc] || e.Column == daneTowarow.Columns[kolumnaWartosc])
            {
                // Quantity and value are compared as doubles parsed with the current culture.
                // Other columns, such as the VAT rate, keep the grid's default text comparison
                // because Handled stays false.
                double d1 = double.Parse(daneTowarow.Rows[e.RowIndex1].Cells[e.Column.Index].Value.ToString());
                double d2 = double.Parse(daneTowarow.Rows[e.RowIndex2].Cells[e.Column.Index].Value.ToString());
                e.SortResult = d1.CompareTo(d2);
                e.Handled = true;
            }
        }

        private void daneTowarow_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            if(podswietlac)
            {
                DataGridViewRow row = daneTowarow.Rows[e.RowIndex];
                // Any non-empty text marks a cancelled row. Its normal and selected backgrounds
                // get the two colors passed to the constructor.
                if ((String)row.Cells[kolumnaAnulowano].Value!="")
                {
                    row.DefaultCellStyle.BackColor = kolorAnulowany;
                    row.DefaultCellStyle.SelectionBackColor = kolorPodswietlony;
                }
            }
        }
    }
}
