/*
 * Shows rows supplied by the caller in a read-only grid and hands back one hidden cell value. The
 * constructor localises the headers and adds each string array as a row. The grid's SortCompare
 * handler orders dates by a year-month-day key and the other columns as numbers. The "go to"
 * button, Enter (the accept button) or a double-click on a data row copy column kolumnaWiersz of
 * the current row into nrDoby and close; the close button or Escape leave it null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    /// <summary>
    /// Returns and sales of one packaging, day by day. "Go to" leaves the listaDob row of the
    /// chosen day in nrDoby; closing otherwise leaves it null.
    /// </summary>
    public class oknoZwrotow : Form
    {
        public string nrDoby;

        /// <summary>
        /// Columns in the order of the caller's entries: end of day, day number, returned quantity
        /// and value, sold quantity and value, and the hidden listaDob row.
        /// </summary>
        const int kolumnaData = 0;
        /// <summary>
        /// Also the last index of the column loop in InitializeComponent, so the grid has columns 0
        /// to 6, with column 6 hidden.
        /// </summary>
        const int kolumnaWiersz = 6;

        private DataGridView daneZwrotow;
        private Button pIdzdo;
        private Button pZamknij;

        public oknoZwrotow(string klucz, List<string[]> listaVdoby)
        {
            InitializeComponent();
            nrDoby = null;

            Text = Lang.Zwrot_i_sprzedaz_dla_opakowania + " \"" + klucz + "\"";
            daneZwrotow.Columns[0].HeaderText = Lang.Data_raportu;
            daneZwrotow.Columns[1].HeaderText = Lang.Numer_raportu;
            daneZwrotow.Columns[2].HeaderText = Lang.Ilosc_zwrocona;
            daneZwrotow.Columns[3].HeaderText = Lang._Wartosc_zwrotow;
            daneZwrotow.Columns[4].HeaderText = Lang._Ilosc_sprzedana;
            daneZwrotow.Columns[5].HeaderText = Lang.Wartosc_sprzedazy;
            pIdzdo.Text = Lang.Idz_do_raportu;
            pZamknij.Text = Lang.___Zamknij;

            // The strings fill the cells from column 0 on, so the array's seventh entry is the
            // value nrDoby returns for that row.
            foreach (string[] doba in listaVdoby)
                daneZwrotow.Rows.Add(doba);
        }

        private void pZamknij_Click(object sender, EventArgs e)
        {
            nrDoby = null;
            Close();
        }

        private void pIdzdo_Click(object sender, EventArgs e)
        {
            if (daneZwrotow.CurrentRow == null)
                return;
            nrDoby = daneZwrotow.CurrentRow.Cells[kolumnaWiersz].Value.ToString();
            Close();
        }

        private void daneZwrotow_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // RowIndex is -1 for the header.
            if (e.RowIndex >= 0)
                pIdzdo_Click(sender, null);
        }

        /// <summary>
        /// Day numbers sort as integers, dates (dd.mm.yyyy ...) by year, month and day, and the
        /// amounts as numbers with their group spaces removed.
        /// </summary>
        private void daneZwrotow_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            string s1 = e.CellValue1 == null ? "" : e.CellValue1.ToString();
            string s2 = e.CellValue2 == null ? "" : e.CellValue2.ToString();
            if (e.Column.Index == kolumnaData)
            {
                // Example: "5.3.2021 12:00" gives "2021030512:00" and "15.12.2020" gives
                // "20201215", so the 2020 day sorts first.
                e.SortResult = kluczDaty(s1).CompareTo(kluczDaty(s2));
            }
            else
            {
                double d1, d2;
                // If either text is not a number, the handler returns without setting Handled and
                // the grid uses its own comparison for this pair.
                if (!liczba(s1, out d1) || !liczba(s2, out d2))
                    return;
                e.SortResult = d1.CompareTo(d2);
            }
            e.Handled = true;
        }

        private static string kluczDaty(string s)
        {
            string[] czesci = s.Trim().Split(' ');
            string[] d = czesci[0].Split('.');
            if (d.Length != 3)
                return s;
            return d[2] + d[1].PadLeft(2, '0') + d[0].PadLeft(2, '0') + (czesci.Length > 1 ? czesci[1] : "");
        }

        private static bool liczba(string s, out double d)
        {
            // Example: "1 234,5" becomes "1234,5". When parsing fails in the current culture the
            // invariant culture is tried, so "1234.5" still parses where the decimal separator is
            // a comma.
            s = s.Replace(" ", "").Replace("\u00a0", "");
            return double.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out d)
                || double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d);
        }

        private void InitializeComponent()
        {
            this.daneZwrotow = new DataGridView();
            this.pIdzdo = new Button();
            this.pZamknij = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.daneZwrotow)).BeginInit();
            this.SuspendLayout();
            //
            // daneZwrotow
            //
            this.daneZwrotow.AllowUserToAddRows = false;
            this.daneZwrotow.AllowUserToDeleteRows = false;
            this.daneZwrotow.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.daneZwrotow.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.daneZwrotow.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            for (int i = 0; i <= kolumnaWiersz; i++)
            {
                DataGridViewTextBoxColumn k = new DataGridViewTextBoxColumn();
                k.Name = "kolumna" + i;
                k.ReadOnly = true;
                if (i >= 2 && i < kolumnaWiersz)
                    k.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                if (i == kolumnaWiersz)
                    k.Visible = false;
                this.daneZwrotow.Columns.Add(k);
            }
            this.daneZwrotow.Location = new Point(0, 0);
            this.daneZwrotow.MultiSelect = false;
            this.daneZwrotow.Name = "daneZwrotow";
            this.daneZwrotow.ReadOnly = true;
            this.daneZwrotow.RowHeadersVisible = false;
            this.daneZwrotow.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.daneZwrotow.Size = new Size(640, 260);
            this.daneZwrotow.TabIndex = 0;
            this.daneZwrotow.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(this.daneZwrotow_CellMouseDoubleClick);
            this.daneZwrotow.SortCompare += new DataGridViewSortCompareEventHandler(this.daneZwrotow_SortCompare);
            //
            // pIdzdo
            //
            this.pIdzdo.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.pIdzdo.Location = new Point(416, 268);
            this.pIdzdo.Name = "pIdzdo";
            this.pIdzdo.Size = new Size(110, 25);
            this.pIdzdo.TabIndex = 1;
            this.pIdzdo.UseVisualStyleBackColor = true;
            this.pIdzdo.Click += new EventHandler(this.pIdzdo_Click);
            //
            // pZamknij
            //
            this.pZamknij.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.pZamknij.Location = new Point(532, 268);
            this.pZamknij.Name = "pZamknij";
            this.pZamknij.Size = new Size(100, 25);
            this.pZamknij.TabIndex = 2;
            this.pZamknij.UseVisualStyleBackColor = true;
            this.pZamknij.Click += new EventHandler(this.pZamknij_Click);
            //
            // oknoZwrotow
            //
            this.AcceptButton = this.pIdzdo;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.pZamknij;
            this.ClientSize = new Size(640, 301);
            this.Controls.Add(this.daneZwrotow);
            this.Controls.Add(this.pIdzdo);
            this.Controls.Add(this.pZamknij);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(400, 200);
            this.Name = "oknoZwrotow";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.daneZwrotow)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
