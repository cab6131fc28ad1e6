/*
 * Modal dialog that shows the entries of the caller's download list whose typ is Pobranie.WERSJA
 * and lets the user untick the ones to skip. Each row holds the file name, a check box ticked by
 * default and, in a hidden column, the entry's index in the list. On confirm, unticked entries are
 * removed from that same list and the dialog ends with OK. Cancel leaves the list unchanged, and
 * entries of other types are never shown or removed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using static AnalizaSprzedazy.comm;
using System.Drawing;
using System.IO;

namespace AnalizaSprzedazy {
    public class fileChooserForm : Form {
        System.ComponentModel.IContainer components;

        public fileChooserForm(List<plikDanych> lista) {
            InitializeComponent();
            // The caller's list object is stored, not copied, so removals in
            // bPobierzZaznaczone_Click change the list the caller holds.
            listaDoPobrania = lista;
            Text = Lang.Wybierz_pliki_do_pobrania;
            listaPlikow.Columns[KOLUMNA_NAZWAPLIKU].HeaderText = Lang.Nazwa_pliku;
            listaPlikow.Columns[KOLUMNA_POBIERZ].HeaderText = Lang.Pobierz;
            bZaznaczWszystkie.Text = Lang.Zaznacz_wszystkie;
            bOdznaczWszystko.Text = Lang._Odznacz_wszystkie;
            bPobierzZaznaczone.Text = Lang.Pobierz_zaznaczone;
            bAnulujPobieranie.Text = Lang.Anuluj_pobieranie;
        }

        const int KOLUMNA_NAZWAPLIKU = 0;
        const int KOLUMNA_POBIERZ = 1;
        /// <summary>
        /// The hidden column keeps the list index, because skipped non-WERSJA entries make row
        /// numbers differ from list positions.
        /// </summary>
        const int KOLUMNA_NUMERNALISCIE = 2;
        public static List<plikDanych> listaDoPobrania;
        DataGridView listaPlikow;
        DataGridViewTextBoxColumn Column1;
        DataGridViewCheckBoxColumn Column2;
        DataGridViewTextBoxColumn numernaliście;
        Button bZaznaczWszystkie;
        Button bOdznaczWszystko;
        Button bPobierzZaznaczone;
        Button bAnulujPobieranie;

        void fileChooserForm_Load(object sender, EventArgs e) {
            for (int i=0; i<listaDoPobrania.Count; i++) {
                // Example: for the list [X(other), A(WERSJA), B(WERSJA)], rows are A with "1" and
                // B with "2".
                if (listaDoPobrania[i].typ == Pobranie.WERSJA) listaPlikow.Rows.Add(Path.GetFileName(listaDoPobrania[i].nazwa), true,  i.ToString());
            }
            Owner.Activate();
            Activate();
        }

        void bAnulujPobieranie_Click(object sender, EventArgs e) {
            // Setting DialogResult closes the modal dialog without touching the list.
            DialogResult = DialogResult.Cancel;
        }

        void bZaznaczWszystkie_Click(object sender, EventArgs e) {
            for (int i = 0; i < listaPlikow.RowCount; i++) listaPlikow[KOLUMNA_POBIERZ, i].Value = true;
        }

        void bOdznaczWszystko_Click(object sender, EventArgs e) {
            for (int i = 0; i < listaPlikow.RowCount; i++) listaPlikow[KOLUMNA_POBIERZ, i].Value = false;
        }

        void bPobierzZaznaczone_Click(object sender, EventArgs e) {
            int i = 0;
            for (; i < listaPlikow.RowCount; i++) {
                // Finds the first ticked row; if the loop reaches RowCount, nothing is ticked, an
                // error is shown and the list stays unchanged.
                if ((bool)listaPlikow[KOLUMNA_POBIERZ, i].Value) break;
            }
            if (i == listaPlikow.RowCount) {
                MessageBox.Show(this, Lang.Nie_zaznaczono_zadnego_pliku, Lang.Blad, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            //from end to start
            for (i = listaPlikow.RowCount - 1; i >= 0; i--) {
                // Rows hold ascending indices, so removing from the last row down keeps the
                // earlier stored indices valid: with A at 1 and B at 2 both unticked, 2 goes
                // first, then 1; in the other order B would shift to 1 and RemoveAt(2) would fail.
                if (!(bool)listaPlikow[KOLUMNA_POBIERZ, i].Value) listaDoPobrania.RemoveAt(int.Parse(listaPlikow[KOLUMNA_NUMERNALISCIE, i].Value.ToString()));
            }

            // Only reached when at least one row is ticked; the caller then reads the trimmed
            // list.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.listaPlikow = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.numernaliście = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bZaznaczWszystkie = new System.Windows.Forms.Button();
            this.bOdznaczWszystko = new System.Windows.Forms.Button();
            this.bPobierzZaznaczone = new System.Windows.Forms.Button();
            this.bAnulujPobieranie = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.listaPlikow)).BeginInit();
            this.SuspendLayout();
            // 
            // listaPlikow
            // 
            this.listaPlikow.AllowUserToAddRows = false;
            this.listaPlikow.AllowUserToDeleteRows = false;
            this.listaPlikow.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.listaPlikow.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listaPlikow.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.numernaliście});
            this.listaPlikow.Dock = System.Windows.Forms.DockStyle.Top;
            this.listaPlikow.Location = new System.Drawing.Point(0, 0);
            this.listaPlikow.MultiSelect = false;
            this.listaPlikow.Name = "listaPlikow";
            this.listaPlikow.RowHeadersVisible = false;
            this.listaPlikow.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.listaPlikow.Size = new System.Drawing.Size(543, 338);
            this.listaPlikow.TabIndex = 0;
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column1.FillWeight = 90F;
            this.Column1.HeaderText = "Nazwa pliku";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column2.FillWeight = 10F;
            this.Column2.HeaderText = "Pobierz";
            this.Column2.Name = "Column2";
            // 
            // numernaliście
            // 
            this.numernaliście.HeaderText = "Column3";
            this.numernaliście.Name = "numernaliście";
            this.numernaliście.Visible = false;
            // 
            // bZaznaczWszystkie
            // 
            this.bZaznaczWszystkie.Location = new System.Drawing.Point(27, 355);
            this.bZaznaczWszystkie.Name = "bZaznaczWszystkie";
            this.bZaznaczWszystkie.Size = new System.Drawing.Size(118, 23);
            this.bZaznaczWszystkie.TabIndex = 1;
            this.bZaznaczWszystkie.Text = "&Zaznacz wszystkie";
            this.bZaznaczWszystkie.UseVisualStyleBackColor = true;
            this.bZaznaczWszystkie.Click += new System.EventHandler(this.bZaznaczWszystkie_Click);
            // 
            // bOdznaczWszystko
            // 
            this.bOdznaczWszystko.Location = new System.Drawing.Point(27, 384);
            this.bOdznaczWszystko.Name = "bOdznaczWszystko";
            this.bOdznaczWszystko.Size = new System.Drawing.Size(118, 23);
            this.bOdznaczWszystko.TabIndex = 2;
            this.bOdznaczWszystko.Text = "&Odznacz wszystkie";
            this.bOdznaczWszystko.UseVisualStyleBackColor = true;
            this.bOdznaczWszystko.Click += new System.EventHandler(this.bOdznaczWszystko_Click);
            // 
            // bPobierzZaznaczone
            // 
            this.bPobierzZaznaczone.Location = new System.Drawing.Point(208, 355);
            this.bPobierzZaznaczone.Name = "bPobierzZaznaczone";
            this.bPobierzZaznaczone.Size = new System.Drawing.Size(118, 23);
            this.bPobierzZaznaczone.TabIndex = 3;
            this.bPobierzZaznaczone.Text = "&Pobierz zaznaczone";
            this.bPobierzZaznaczone.UseVisualStyleBackColor = true;
            this.bPobierzZaznaczone.Click += new System.EventHandler(this.bPobierzZaznaczone_Click);
            // 
            // bAnulujPobieranie
            // 
            this.bAnulujPobieranie.Location = new System.Drawing.Point(393, 355);
            this.bAnulujPobieranie.Name = "bAnulujPobieranie";
            this.bAnulujPobieranie.Size = new System.Drawing.Size(118, 23);
            this.bAnulujPobieranie.TabIndex = 4;
            this.bAnulujPobieranie.Text = "&Anuluj pobieranie";
            this.bAnulujPobieranie.UseVisualStyleBackColor = true;
            this.bAnulujPobieranie.Click += new System.EventHandler(this.bAnulujPobieranie_Click);
            // 
            // fileChooserForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(543, 416);
            this.Controls.Add(this.bAnulujPobieranie);
            this.Controls.Add(this.bPobierzZaznaczone);
            this.Controls.Add(this.bOdznaczWszystko);
            this.Controls.Add(this.bZaznaczWszystkie);
            this.Controls.Add(this.listaPlikow);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fileChooserForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "fileChooserForm";
            this.Load += new System.EventHandler(this.fileChooserForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.listaPlikow)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
