using System.Windows.Forms;
using System.ComponentModel;

namespace AnalizaSprzedazy {
    partial class dayViewer {
        private IContainer components;

        private SplitContainer splitContainer1;
        private RichTextBox poleText;
        private DataGridView listaWydrukow;
        private Button bDukuj;
        private CheckBox cRaport;
        private CheckBox cNiefiskalne;
        private CheckBox cParagony;
        private Button pPrintPDF;
        private ToolTip toolTip1;
        private Button wydrukKopii;
        private Button bWeryfikacja;
        private ContextMenuStrip menuDrukowaniaKopii;
        private ToolStripMenuItem raportDobowyToolStripMenuItem;
        private ToolStripMenuItem wszystkieWydrukiToolStripMenuItem;
        private ToolStripMenuItem zaznaczoneParagonyToolStripMenuItem;
        private ToolStripMenuItem zaznaczonyWydrukToolStripMenuItem;
        private CheckBox cKwity;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column6;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn Column5;
        private DataGridViewCheckBoxColumn anulowany;
        private DataGridViewCheckBoxColumn jestPozycjaAnulowana;
        private DataGridViewTextBoxColumn typWydruku;
        private ToolStripMenuItem zaznaczoneFakturyMenuItem;
        private TextBox tFiltr;
        private GroupBox gFiltr;
        private RadioButton rFiltrTekstu;
        private RadioButton rTylkoParagonyZPozycjamiAnulowanymi;
        private RadioButton rTylkoParagonyAnulowane;
        private RadioButton rWydruki;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dayViewer));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.listaWydrukow = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.anulowany = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.jestPozycjaAnulowana = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.typWydruku = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gFiltr = new System.Windows.Forms.GroupBox();
            this.rFiltrTekstu = new System.Windows.Forms.RadioButton();
            this.rTylkoParagonyZPozycjamiAnulowanymi = new System.Windows.Forms.RadioButton();
            this.cKwity = new System.Windows.Forms.CheckBox();
            this.tFiltr = new System.Windows.Forms.TextBox();
            this.rTylkoParagonyAnulowane = new System.Windows.Forms.RadioButton();
            this.rWydruki = new System.Windows.Forms.RadioButton();
            this.cParagony = new System.Windows.Forms.CheckBox();
            this.cNiefiskalne = new System.Windows.Forms.CheckBox();
            this.cRaport = new System.Windows.Forms.CheckBox();
            this.bWeryfikacja = new System.Windows.Forms.Button();
            this.wydrukKopii = new System.Windows.Forms.Button();
            this.pPrintPDF = new System.Windows.Forms.Button();
            this.bDukuj = new System.Windows.Forms.Button();
            this.poleText = new System.Windows.Forms.RichTextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.menuDrukowaniaKopii = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.raportDobowyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wszystkieWydrukiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zaznaczoneParagonyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zaznaczoneFakturyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zaznaczonyWydrukToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listaWydrukow)).BeginInit();
            this.gFiltr.SuspendLayout();
            this.menuDrukowaniaKopii.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.listaWydrukow);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.gFiltr);
            this.splitContainer1.Panel2.Controls.Add(this.bWeryfikacja);
            this.splitContainer1.Panel2.Controls.Add(this.wydrukKopii);
            this.splitContainer1.Panel2.Controls.Add(this.pPrintPDF);
            this.splitContainer1.Panel2.Controls.Add(this.bDukuj);
            this.splitContainer1.Panel2.Controls.Add(this.poleText);
            this.splitContainer1.Size = new System.Drawing.Size(856, 739);
            this.splitContainer1.SplitterDistance = 432;
            this.splitContainer1.TabIndex = 0;
            // 
            // listaWydrukow
            // 
            this.listaWydrukow.AllowUserToAddRows = false;
            this.listaWydrukow.AllowUserToDeleteRows = false;
            this.listaWydrukow.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listaWydrukow.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column6,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5,
            this.anulowany,
            this.jestPozycjaAnulowana,
            this.typWydruku});
            this.listaWydrukow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listaWydrukow.Location = new System.Drawing.Point(0, 0);
            this.listaWydrukow.Name = "listaWydrukow";
            this.listaWydrukow.ReadOnly = true;
            this.listaWydrukow.RowHeadersVisible = false;
            this.listaWydrukow.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.listaWydrukow.ShowEditingIcon = false;
            this.listaWydrukow.ShowRowErrors = false;
            this.listaWydrukow.Size = new System.Drawing.Size(432, 739);
            this.listaWydrukow.StandardTab = true;
            this.listaWydrukow.TabIndex = 0;
            this.listaWydrukow.SelectionChanged += new System.EventHandler(this.listaWydrukow_SelectionChanged);
            this.listaWydrukow.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.listaWydrukow_SortCompare);
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Column1.HeaderText = "Numer wydruku";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column6
            // 
            this.Column6.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Column6.HeaderText = "Numer paragonu";
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            this.Column6.Width = 60;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column2.HeaderText = "Typ wydruku";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // Column3
            // 
            this.Column3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column3.HeaderText = "Czas wydruku";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "poczatek";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Visible = false;
            // 
            // Column5
            // 
            this.Column5.HeaderText = "koniec";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.Visible = false;
            // 
            // anulowany
            // 
            this.anulowany.HeaderText = "jestAnulowany";
            this.anulowany.Name = "anulowany";
            this.anulowany.ReadOnly = true;
            this.anulowany.Visible = false;
            // 
            // jestPozycjaAnulowana
            // 
            this.jestPozycjaAnulowana.HeaderText = "jestPozycjaAnulowana";
            this.jestPozycjaAnulowana.Name = "jestPozycjaAnulowana";
            this.jestPozycjaAnulowana.ReadOnly = true;
            this.jestPozycjaAnulowana.Visible = false;
            // 
            // typWydruku
            // 
            this.typWydruku.HeaderText = "typwydruku";
            this.typWydruku.Name = "typWydruku";
            this.typWydruku.ReadOnly = true;
            this.typWydruku.Visible = false;
            // 
            // gFiltr
            // 
            this.gFiltr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.gFiltr.Controls.Add(this.rFiltrTekstu);
            this.gFiltr.Controls.Add(this.rTylkoParagonyZPozycjamiAnulowanymi);
            this.gFiltr.Controls.Add(this.cKwity);
            this.gFiltr.Controls.Add(this.tFiltr);
            this.gFiltr.Controls.Add(this.rTylkoParagonyAnulowane);
            this.gFiltr.Controls.Add(this.rWydruki);
            this.gFiltr.Controls.Add(this.cParagony);
            this.gFiltr.Controls.Add(this.cNiefiskalne);
            this.gFiltr.Controls.Add(this.cRaport);
            this.gFiltr.Location = new System.Drawing.Point(5, 560);
            this.gFiltr.Name = "gFiltr";
            this.gFiltr.Size = new System.Drawing.Size(298, 167);
            this.gFiltr.TabIndex = 18;
            this.gFiltr.TabStop = false;
            this.gFiltr.Text = "Filtr";
            // 
            // rFiltrTekstu
            // 
            this.rFiltrTekstu.AutoSize = true;
            this.rFiltrTekstu.Location = new System.Drawing.Point(17, 124);
            this.rFiltrTekstu.Name = "rFiltrTekstu";
            this.rFiltrTekstu.Size = new System.Drawing.Size(73, 17);
            this.rFiltrTekstu.TabIndex = 3;
            this.rFiltrTekstu.TabStop = true;
            this.rFiltrTekstu.Text = "Filtr tekstu";
            this.rFiltrTekstu.UseVisualStyleBackColor = true;
            this.rFiltrTekstu.CheckedChanged += new System.EventHandler(this.rWydruki_CheckedChanged);
            // 
            // rTylkoParagonyZPozycjamiAnulowanymi
            // 
            this.rTylkoParagonyZPozycjamiAnulowanymi.AutoSize = true;
            this.rTylkoParagonyZPozycjamiAnulowanymi.Location = new System.Drawing.Point(17, 101);
            this.rTylkoParagonyZPozycjamiAnulowanymi.Name = "rTylkoParagonyZPozycjamiAnulowanymi";
            this.rTylkoParagonyZPozycjamiAnulowanymi.Size = new System.Drawing.Size(219, 17);
            this.rTylkoParagonyZPozycjamiAnulowanymi.TabIndex = 2;
            this.rTylkoParagonyZPozycjamiAnulowanymi.TabStop = true;
            this.rTylkoParagonyZPozycjamiAnulowanymi.Text = "Tylko paragony z pozycjami anulowanymi";
            this.rTylkoParagonyZPozycjamiAnulowanymi.UseVisualStyleBackColor = true;
            this.rTylkoParagonyZPozycjamiAnulowanymi.CheckedChanged += new System.EventHandler(this.rWydruki_CheckedChanged);
            // 
            // cKwity
            // 
            this.cKwity.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.cKwity.AutoSize = true;
            this.cKwity.Checked = true;
            this.cKwity.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cKwity.Location = new System.Drawing.Point(139, 43);
            this.cKwity.Name = "cKwity";
            this.cKwity.Size = new System.Drawing.Size(51, 17);
            this.cKwity.TabIndex = 13;
            this.cKwity.Text = "&Kwity";
            this.cKwity.UseVisualStyleBackColor = true;
            this.cKwity.CheckedChanged += new System.EventHandler(this.rWydruki_CheckedChanged);
            // 
            // tFiltr
            // 
            this.tFiltr.Location = new System.Drawing.Point(33, 142);
            this.tFiltr.Name = "tFiltr";
            this.tFiltr.Size = new System.Drawing.Size(137, 20);
            this.tFiltr.TabIndex = 16;
            this.tFiltr.TextChanged += new System.EventHandler(this.tFiltr_TextChanged);
            // 
            // rTylkoParagonyAnulowane
            // 
            this.rTylkoParagonyAnulowane.AutoSize = true;
            this.rTylkoParagonyAnulowane.Location = new System.Drawing.Point(17, 78);
            this.rTylkoParagonyAnulowane.Name = "rTylkoParagonyAnulowane";
            this.rTylkoParagonyAnulowane.Size = new System.Drawing.Size(153, 17);
            this.rTylkoParagonyAnulowane.TabIndex = 1;
            this.rTylkoParagonyAnulowane.TabStop = true;
            this.rTylkoParagonyAnulowane.Text = "Tylko paragony anulowane";
            this.rTylkoParagonyAnulowane.UseVisualStyleBackColor = true;
            this.rTylkoParagonyAnulowane.CheckedChanged += new System.EventHandler(this.rWydruki_CheckedChanged);
            // 
            // rWydruki
            // 
            this.rWydruki.AutoSize = true;
            this.rWydruki.Checked = true;
            this.rWydruki.Location = new System.Drawing.Point(17, 20);
            this.rWydruki.Name = "rWydruki";
            this.rWydruki.Size = new System.Drawing.Size(64, 17);
            this.rWydruki.TabIndex = 0;
            this.rWydruki.TabStop = true;
            this.rWydruki.Text = "Wydruki";
            this.rWydruki.UseVisualStyleBackColor = true;
            this.rWydruki.CheckedChanged += new System.EventHandler(this.rWydruki_CheckedChanged);
            // 
            // cParagony
            // 
            this.cParagony.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.cParagony.AutoSize = true;
            this.cParagony.Checked = true;
            this.cParagony.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cParagony.Location = new System.Drawing.Point(19, 43);
            this.cParagony.Name = "cParagony";
            this.cParagony.Size = new System.Drawing.Size(71, 17);
            this.cParagony.TabIndex = 2;
            this.cParagony.Text = "&Paragony";
            this.cParagony.UseVisualStyleBackColor = true;
            this.cParagony.CheckedChanged += new System.EventHandler(this.rWydruki_CheckedChanged);
            // 
            // cNiefiskalne
            // 
            this.cNiefiskalne.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.cNiefiskalne.AutoSize = true;
            this.cNiefiskalne.Checked = true;
            this.cNiefiskalne.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cNiefiskalne.Location = new System.Drawing.Point(139, 60);
            this.cNiefiskalne.Name = "cNiefiskalne";
            this.cNiefiskalne.Size = new System.Drawing.Size(74, 17);
            this.cNiefiskalne.TabIndex = 4;
            this.cNiefiskalne.Text = "&Pozostałe";
            this.cNiefiskalne.UseVisualStyleBackColor = true;
            this.cNiefiskalne.CheckedChanged += new System.EventHandler(this.rWydruki_CheckedChanged);
            // 
            // cRaport
            // 
            this.cRaport.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.cRaport.AutoSize = true;
            this.cRaport.Checked = true;
            this.cRaport.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cRaport.Location = new System.Drawing.Point(19, 60);
            this.cRaport.Name = "cRaport";
            this.cRaport.Size = new System.Drawing.Size(98, 17);
            this.cRaport.TabIndex = 3;
            this.cRaport.Text = "&Raport dobowy";
            this.cRaport.UseVisualStyleBackColor = true;
            this.cRaport.CheckedChanged += new System.EventHandler(this.rWydruki_CheckedChanged);
            // 
            // bWeryfikacja
            // 
            this.bWeryfikacja.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bWeryfikacja.Image = ((System.Drawing.Image)(resources.GetObject("bWeryfikacja.Image")));
            this.bWeryfikacja.Location = new System.Drawing.Point(324, 609);
            this.bWeryfikacja.Name = "bWeryfikacja";
            this.bWeryfikacja.Size = new System.Drawing.Size(36, 36);
            this.bWeryfikacja.TabIndex = 5;
            this.toolTip1.SetToolTip(this.bWeryfikacja, "Weryfikacja danych z urządzeniem");
            this.bWeryfikacja.UseVisualStyleBackColor = true;
            this.bWeryfikacja.Click += new System.EventHandler(this.bWeryfikacja_Click);
            // 
            // wydrukKopii
            // 
            this.wydrukKopii.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.wydrukKopii.Image = ((System.Drawing.Image)(resources.GetObject("wydrukKopii.Image")));
            this.wydrukKopii.Location = new System.Drawing.Point(324, 653);
            this.wydrukKopii.Name = "wydrukKopii";
            this.wydrukKopii.Size = new System.Drawing.Size(36, 36);
            this.wydrukKopii.TabIndex = 6;
            this.toolTip1.SetToolTip(this.wydrukKopii, "Drukuj kopię na drukarce (Alt-E)");
            this.wydrukKopii.UseVisualStyleBackColor = true;
            this.wydrukKopii.Click += new System.EventHandler(this.wydrukKopii_Click);
            // 
            // pPrintPDF
            // 
            this.pPrintPDF.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pPrintPDF.Image = global::AnalizaSprzedazy.Properties.Resources.drukdopdf;
            this.pPrintPDF.Location = new System.Drawing.Point(366, 651);
            this.pPrintPDF.Name = "pPrintPDF";
            this.pPrintPDF.Size = new System.Drawing.Size(42, 38);
            this.pPrintPDF.TabIndex = 8;
            this.toolTip1.SetToolTip(this.pPrintPDF, "Zapisz dobę w pliku PDF (2 kolumny) (Ctrl-P)");
            this.pPrintPDF.UseVisualStyleBackColor = true;
            this.pPrintPDF.Click += new System.EventHandler(this.pPrintPDF_Click);
            // 
            // bDukuj
            // 
            this.bDukuj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bDukuj.Image = global::AnalizaSprzedazy.Properties.Resources.printer;
            this.bDukuj.Location = new System.Drawing.Point(366, 609);
            this.bDukuj.Name = "bDukuj";
            this.bDukuj.Size = new System.Drawing.Size(42, 36);
            this.bDukuj.TabIndex = 7;
            this.toolTip1.SetToolTip(this.bDukuj, "Drukuj zaznaczone dokumenty (Alt-D)");
            this.bDukuj.UseVisualStyleBackColor = true;
            this.bDukuj.Click += new System.EventHandler(this.bDukuj_Click);
            // 
            // poleText
            // 
            this.poleText.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.poleText.BackColor = System.Drawing.Color.White;
            this.poleText.DetectUrls = false;
            this.poleText.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.poleText.Location = new System.Drawing.Point(3, 3);
            this.poleText.Name = "poleText";
            this.poleText.ReadOnly = true;
            this.poleText.Size = new System.Drawing.Size(414, 551);
            this.poleText.TabIndex = 1;
            this.poleText.Text = "";
            // 
            // menuDrukowaniaKopii
            // 
            this.menuDrukowaniaKopii.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.raportDobowyToolStripMenuItem,
            this.wszystkieWydrukiToolStripMenuItem,
            this.zaznaczoneParagonyToolStripMenuItem,
            this.zaznaczoneFakturyMenuItem,
            this.zaznaczonyWydrukToolStripMenuItem});
            this.menuDrukowaniaKopii.Name = "menu";
            this.menuDrukowaniaKopii.Size = new System.Drawing.Size(190, 114);
            this.menuDrukowaniaKopii.Opening += new System.ComponentModel.CancelEventHandler(this.menuDrukowaniaKopii_Opening);
            // 
            // raportDobowyToolStripMenuItem
            // 
            this.raportDobowyToolStripMenuItem.Name = "raportDobowyToolStripMenuItem";
            this.raportDobowyToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.raportDobowyToolStripMenuItem.Text = "&Raport dobowy";
            this.raportDobowyToolStripMenuItem.Click += new System.EventHandler(this.raportDobowyToolStripMenuItem_Click);
            // 
            // wszystkieWydrukiToolStripMenuItem
            // 
            this.wszystkieWydrukiToolStripMenuItem.Name = "wszystkieWydrukiToolStripMenuItem";
            this.wszystkieWydrukiToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.wszystkieWydrukiToolStripMenuItem.Text = "&Wszystkie wydruki";
            this.wszystkieWydrukiToolStripMenuItem.Click += new System.EventHandler(this.wszystkieWydrukiToolStripMenuItem_Click);
            // 
            // zaznaczoneParagonyToolStripMenuItem
            // 
            this.zaznaczoneParagonyToolStripMenuItem.Name = "zaznaczoneParagonyToolStripMenuItem";
            this.zaznaczoneParagonyToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.zaznaczoneParagonyToolStripMenuItem.Text = "&Zaznaczone paragony";
            this.zaznaczoneParagonyToolStripMenuItem.Click += new System.EventHandler(this.zaznaczoneParagonyToolStripMenuItem_Click);
            // 
            // zaznaczoneFakturyMenuItem
            // 
            this.zaznaczoneFakturyMenuItem.Name = "zaznaczoneFakturyMenuItem";
            this.zaznaczoneFakturyMenuItem.Size = new System.Drawing.Size(189, 22);
            this.zaznaczoneFakturyMenuItem.Text = "Zaznaczone faktury";
            this.zaznaczoneFakturyMenuItem.Visible = false;
            this.zaznaczoneFakturyMenuItem.Click += new System.EventHandler(this.zaznaczoneFakturyMenuItem_Click);
            // 
            // zaznaczonyWydrukToolStripMenuItem
            // 
            this.zaznaczonyWydrukToolStripMenuItem.Name = "zaznaczonyWydrukToolStripMenuItem";
            this.zaznaczonyWydrukToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.zaznaczonyWydrukToolStripMenuItem.Text = "Zaznaczony w&ydruk";
            this.zaznaczonyWydrukToolStripMenuItem.Visible = false;
            this.zaznaczonyWydrukToolStripMenuItem.Click += new System.EventHandler(this.zaznaczonyWydrukToolStripMenuItem_Click);
            // 
            // dayViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(856, 739);
            this.Controls.Add(this.splitContainer1);
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(740, 400);
            this.Name = "dayViewer";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Podgląd wydruków";
            this.Load += new System.EventHandler(this.dayViewer_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dayViewer_KeyDown);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listaWydrukow)).EndInit();
            this.gFiltr.ResumeLayout(false);
            this.gFiltr.PerformLayout();
            this.menuDrukowaniaKopii.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
