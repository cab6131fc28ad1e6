/*
 * Fills two read-only grids once, in the constructor, from totals passed in by the caller: dgvSumy
 * gets name/value rows for the period, and dgvStawki gets one row per entry of the tax-rate
 * dictionary. Amounts arrive as integer hundredths and kwota turns each into two-decimal text.
 * InitializeComponent has to run before anything else, because the constructor writes headers and
 * rows into columns that nowaSiatka creates. The copy button walks both grids into tab-separated
 * text for the clipboard, and the close button or Escape (through CancelButton) closes the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    /// <summary>
    /// Read-only summary of the daily reports shown by daneRaportuOkresowego: the period totals
    /// in one grid and the totals per tax rate in another. Amounts arrive in hundredths.
    /// </summary>
    public class podsumowanieDlaOnline : Form
    {
        private DataGridView dgvSumy;
        private DataGridView dgvStawki;
        private Button bKopiuj;
        private Button bZamknij;
        private SplitContainer podzial;

        public podsumowanieDlaOnline(string pierwszy, string ostatni, Dictionary<string, daneRaportuOkresowego.daneDlaStawki> sumyDlaStawek,
            ulong sumaParagonow, ulong ogolnaSumaAnulowanychParagonow, ulong wartoscAnulowanychParagonow,
            ulong sumaFaktur, ulong ogolnaSumaAnulowanychFaktur, ulong wartoscAnulowanychFaktur,
            ulong sumaVat, ulong sumaNetto, ulong lacznaNaleznosc, List<string> numeryUnikatowe, long sumaPlatnosci)
        {
            // This creates both grids and their columns, which the lines below index by position;
            // calling it any later would make Columns[0] fail.
            InitializeComponent();

            Text = Lang.podsumowanie;
            bKopiuj.Text = Lang.kopiuj_do_schowka;
            bZamknij.Text = Lang.Zamknij;
            dgvSumy.Columns[0].HeaderText = Lang.nazwa;
            dgvSumy.Columns[1].HeaderText = Lang.wartosc;

            // A null list leaves the cell empty; a list of "A1" and "B2" shows as "A1, B2".
            dodaj(Lang.Numer_unikatowy, numeryUnikatowe == null ? "" : string.Join(", ", numeryUnikatowe));
            dodaj(Lang.Od, pierwszy);
            dodaj(Lang.Do, ostatni);
            dodaj(Lang.liczba_paragonow, sumaParagonow.ToString());
            dodaj(Lang.liczba_anulowanych_paragonow, ogolnaSumaAnulowanychParagonow.ToString());
            dodaj(Lang.wartosc_anulowanych_paragonow, kwota(wartoscAnulowanychParagonow));
            dodaj(Lang.liczba_faktur, sumaFaktur.ToString());
            dodaj(Lang.liczba_anulowanych_faktur, ogolnaSumaAnulowanychFaktur.ToString());
            dodaj(Lang.wartosc_anulowanych_faktur, kwota(wartoscAnulowanychFaktur));
            // sumaNetto holds the net sales of receipts and invoices together.
            dodaj(Lang.laczna_sprzedaz_PTU, kwota(sumaNetto));
            dodaj(Lang.laczna_wysokosc_PTU, kwota(sumaVat));
            dodaj(Lang.laczna_naleznosc, kwota(lacznaNaleznosc));
            // sumaPlatnosci is a signed long, so it cannot go through kwota; it is formatted the
            // same way, and -150 shows as -1.50.
            dodaj(Lang.suma_płatności, String.Format("{0:0.00}", sumaPlatnosci / 100.0));

            // Per rate: net, tax and gross of receipts, then of invoices.
            string paragony = Lang.Paragony.Replace("&", "");
            // WinForms uses '&' to mark an access key in these texts, so it is stripped here to
            // keep it out of the headers.
            string faktury = Lang.Faktury.Replace("&", "");
            dgvStawki.Columns[0].HeaderText = Lang.Stawka;
            // The header order must match the argument order of Rows.Add below: net, tax and gross
            // for receipts, then the same three for invoices.
            dgvStawki.Columns[1].HeaderText = Lang.SpKropka + " " + paragony;
            dgvStawki.Columns[2].HeaderText = Lang.PTU + " " + paragony;
            dgvStawki.Columns[3].HeaderText = paragony + " brutto";
            dgvStawki.Columns[4].HeaderText = Lang.SpKropka + " " + faktury;
            dgvStawki.Columns[5].HeaderText = Lang.PTU + " " + faktury;
            dgvStawki.Columns[6].HeaderText = faktury + " brutto";
            // When the dictionary is null, the rate grid keeps its headers and has no rows.
            if (sumyDlaStawek != null)
            {
                // Rows follow the dictionary's enumeration order, and nothing sorts them later
                // because every column is NotSortable.
                foreach (KeyValuePair<string, daneRaportuOkresowego.daneDlaStawki> s in sumyDlaStawek)
                {
                    daneRaportuOkresowego.daneDlaStawki d = s.Value;
                    // A key of "A" with waluta "EUR" gives "A EUR"; a null or empty waluta gives
                    // the key alone.
                    string stawka = s.Key + (string.IsNullOrEmpty(d.waluta) ? "" : " " + d.waluta);
                    dgvStawki.Rows.Add(stawka, kwota(d.nettoParagon), kwota(d.vatParagon), kwota(d.bruttoParagon),
                        kwota(d.nettoFaktura), kwota(d.vatFaktura), kwota(d.bruttoFaktura));
                }
            }
        }

        private void dodaj(string nazwa, string wartosc)
        {
            dgvSumy.Rows.Add(nazwa, wartosc);
        }

        /// <summary>
        /// An amount in hundredths with two decimals, e.g. 705 gives 7.05.
        /// </summary>
        private static string kwota(ulong x)
        {
            // The '.' in the format is the current culture's decimal separator, so under a Polish
            // culture 705 shows as 7,05.
            return String.Format("{0:0.00}", x / 100.0);
        }

        /// <summary>
        /// Copies both grids as tab-separated lines, ready to paste into a spreadsheet.
        /// </summary>
        private void bKopiuj_Click(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder();
            // The form title comes first, and a blank line separates the two grids.
            sb.Append(Text).Append("\r\n");
            dopiszSiatke(sb, dgvSumy);
            sb.Append("\r\n");
            dopiszSiatke(sb, dgvStawki);
            try
            {
                // A failure such as a clipboard held by another program is logged and shown to the
                // user, not thrown.
                Clipboard.SetText(sb.ToString());
            }
            catch (Exception ex)
            {
                fileFunctions.loguj(ex.ToString());
                MessageBox.Show(this, ex.Message, Lang.Blad, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private static void dopiszSiatke(StringBuilder sb, DataGridView dgv)
        {
            // The header line comes first, with tabs only between cells and none at either end.
            for (int k = 0; k < dgv.ColumnCount; k++)
                sb.Append(k > 0 ? "\t" : "").Append(dgv.Columns[k].HeaderText);
            sb.Append("\r\n");
            // AllowUserToAddRows is false, so no empty new-row line is copied at the end.
            foreach (DataGridViewRow r in dgv.Rows)
            {
                for (int k = 0; k < dgv.ColumnCount; k++)
                    sb.Append(k > 0 ? "\t" : "").Append(r.Cells[k].Value);
                sb.Append("\r\n");
            }
        }

        private void bZamknij_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Each column is named nazwa plus its index, for example "dgvSumy0"; column 0 is
        /// left-aligned and the remaining columns, which hold amounts, are right-aligned.
        /// </summary>
        private static DataGridView nowaSiatka(string nazwa, int kolumny)
        {
            DataGridView dgv = new DataGridView();
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToResizeRows = false;
            dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgv.BackgroundColor = SystemColors.Window;
            dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgv.Dock = DockStyle.Fill;
            dgv.Name = nazwa;
            dgv.ReadOnly = true;
            dgv.RowHeadersVisible = false;
            dgv.SelectionMode = DataGridViewSelectionMode.CellSelect;
            for (int i = 0; i < kolumny; i++)
            {
                DataGridViewTextBoxColumn k = new DataGridViewTextBoxColumn();
                k.Name = nazwa + i;
                k.ReadOnly = true;
                k.SortMode = DataGridViewColumnSortMode.NotSortable;
                if (i > 0)
                    k.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgv.Columns.Add(k);
            }
            return dgv;
        }

        /// <summary>
        /// The splitter stacks the totals above the rates, 300 px from the top; dgvSumy's name
        /// column has FillWeight 200 against the default 100, so it takes two thirds of the width.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgvSumy = nowaSiatka("dgvSumy", 2);
            this.dgvStawki = nowaSiatka("dgvStawki", 7);
            this.podzial = new SplitContainer();
            this.bKopiuj = new Button();
            this.bZamknij = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSumy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStawki)).BeginInit();
            this.podzial.Panel1.SuspendLayout();
            this.podzial.Panel2.SuspendLayout();
            this.podzial.SuspendLayout();
            this.SuspendLayout();
            //
            // podzial
            //
            this.podzial.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.podzial.Location = new Point(8, 8);
            this.podzial.Name = "podzial";
            this.podzial.Orientation = Orientation.Horizontal;
            this.podzial.Panel1.Controls.Add(this.dgvSumy);
            this.podzial.Panel2.Controls.Add(this.dgvStawki);
            this.podzial.Size = new Size(624, 452);
            this.podzial.SplitterDistance = 300;
            this.podzial.TabIndex = 0;
            this.dgvSumy.Columns[0].FillWeight = 200;
            //
            // bKopiuj
            //
            this.bKopiuj.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.bKopiuj.Location = new Point(8, 468);
            this.bKopiuj.Name = "bKopiuj";
            this.bKopiuj.Size = new Size(140, 25);
            this.bKopiuj.TabIndex = 1;
            this.bKopiuj.UseVisualStyleBackColor = true;
            this.bKopiuj.Click += new EventHandler(this.bKopiuj_Click);
            //
            // bZamknij
            //
            this.bZamknij.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.bZamknij.Location = new Point(532, 468);
            this.bZamknij.Name = "bZamknij";
            this.bZamknij.Size = new Size(100, 25);
            this.bZamknij.TabIndex = 2;
            this.bZamknij.UseVisualStyleBackColor = true;
            this.bZamknij.Click += new EventHandler(this.bZamknij_Click);
            //
            // podsumowanieDlaOnline
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.bZamknij;
            this.ClientSize = new Size(640, 501);
            this.Controls.Add(this.podzial);
            this.Controls.Add(this.bKopiuj);
            this.Controls.Add(this.bZamknij);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(400, 300);
            this.Name = "podsumowanieDlaOnline";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.dgvSumy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStawki)).EndInit();
            this.podzial.Panel1.ResumeLayout(false);
            this.podzial.Panel2.ResumeLayout(false);
            this.podzial.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
