/*
 * Shows a dialog for backup settings: full or incremental copy, a target folder, and either a
 * download filter or, for an online device, which memories to read. When the user confirms, the
 * settings are saved through rejestr.zapisRejestru and cardReadingInfoDialog runs the read. On
 * load, dataBackupForm_Load restores the same keys, and the first line of backup_path.ini
 * overrides the stored folder. The filter is stored as a pipe-separated string whose first field
 * is one of the FILTR_ codes, so the load parser and the OK writer must change together. The form
 * closes with Yes only if odczytOK is true after the read dialog returns.
 */
using System.Windows.Forms;
using System.IO;

namespace AnalizaSprzedazy
{
    public class dataBackupForm : Form
    {
        /// <summary>
        /// Results for the caller: sciezkaKopii is the chosen folder, and sciezkaKarty is copied
        /// from the read dialog after it closes, whether or not the read succeeded.
        /// </summary>
        public string sciezkaKopii, sciezkaKarty;
        /// <summary>
        /// Static, so it is shared by every instance; this form only resets it to false and reads
        /// it afterwards.
        /// </summary>
        public static bool odczytOK;
        
        /// <summary>
        /// Codes that form the first field of the backupPostActivity value; on load, an unknown
        /// code falls back to no filtering.
        /// </summary>
        public const string FILTR_BEZFILTRA = "1";
        public const string FILTR_WGDAT = "2";
        public const string FILTR_WGNUMEROW = "3";
        public const string FILTR_LISTA = "4";

        private System.ComponentModel.IContainer components = null;
        private GroupBox grupaTypKopii;
        private RadioButton rKopiaPelna;
        private RadioButton rKopiaPrzyrostowa;
        private TextBox tSciezkaKopii;
        private Label labelSciezka;
        private Button bWybierzKatalog;
        private Button bOK;
        private Button bAnuluj;
        private Button bZmianaParametrow;
        private GroupBox grupFiltrPobierania;
        private RadioButton rFiltrCalosc;
        private RadioButton rFiltrWgDat;
        private RadioButton rFiltrPokazListe;
        private RadioButton rFiltrWgNumerow;
        private Label labelDo;
        private Label labelOd;
        private NumericUpDown numerDo;
        private NumericUpDown numerOd;
        private DateTimePicker dataDo;
        private DateTimePicker dataOd;
        private GroupBox grupaDaneOdczytKasyOnline;
        private CheckBox cPamiecChroniona;
        private CheckBox cPamiecFiskalna;
        
        /// <summary>
        /// The owner must be a Form1, because bOK_Click and button1_Click cast Owner to it.
        /// </summary>
        public dataBackupForm(Form owner)
        {
            InitializeComponent();
            Owner = owner;
            Text = Lang._Kopia_danych;
            grupaTypKopii.Text = Lang.Typ_kopii;
            rKopiaPrzyrostowa.Text = Lang.Przyrostowy;
            rKopiaPelna.Text = Lang.Pelny;
            labelSciezka.Text = Lang.Sciezka;
            bWybierzKatalog.Text = Lang.Przycisk3Kropki;
            bOK.Text = Lang.Wykonaj;
            bAnuluj.Text = Lang.__Zamknij;
            bZmianaParametrow.Text = Lang.Zmiana_parametrow_polaczenia;
            grupFiltrPobierania.Text = Lang.Filtr_pobierania;
            grupaDaneOdczytKasyOnline.Text = Lang.Filtr_pobierania;
            rFiltrCalosc.Text = Lang.Bez_filtrowania;
            rFiltrWgDat.Text = Lang.Wedlug_dat_raportow;
            rFiltrWgNumerow.Text = Lang.Wedlug_numerow_raportow;
            rFiltrPokazListe.Text = Lang.Pokaz_liste_plikow_do_pobrania;
            labelOd.Text = Lang.od;
            labelDo.Text = Lang._____do;
            cPamiecFiskalna.Text = Lang.dataBackupFormPamiecFiskalna;
            cPamiecChroniona.Text = Lang.dataBackupFormPamiecChroniona;
        }

        private void bWybierzKatalog_Click(object sender, System.EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();

            // Opens the picker at the current path, so the choice starts from the stored folder.
            dialog.SelectedPath = tSciezkaKopii.Text;
            dialog.ShowNewFolderButton = true;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                tSciezkaKopii.Text = dialog.SelectedPath;
            }
        }

        private void bOK_Click(object sender, System.EventArgs e)
        {
            // The text box is read-only, so it is filled only by the picker or by stored settings.
            if (tSciezkaKopii.Text == "") 
            {
                MessageBox.Show(this, Lang.Wybierz_katalog, Lang.Blad, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            ((Form1)Owner).isConnected(false);
            rejestr.zapisRejestru("backupPath", tSciezkaKopii.Text);
            // "0" means incremental and "1" means full; on load, only "1" changes the designer
            // default, which is incremental.
            rejestr.zapisRejestru("backupType", rKopiaPrzyrostowa.Checked ? "0" : "1");

            string postActivity = FILTR_BEZFILTRA;
            if (rFiltrWgDat.Checked) 
            {
            	// Writes seven fields, code|yyyy|MM|dd|yyyy|MM|dd, which the load method reads
            	// back as parts[1] to parts[6].
            	postActivity = string.Format("{0}|{1:0000}|{2:00}|{3:00}|{4:0000}|{5:00}|{6:00}", FILTR_WGDAT, dataOd.Value.Year, dataOd.Value.Month, dataOd.Value.Day, dataDo.Value.Year, dataDo.Value.Month, dataDo.Value.Day);
            } 
            else if (rFiltrWgNumerow.Checked) 
            {
            	// Example: from 5 to 12 gives "3|0005|0012"; decimal.Parse on load turns "0005"
            	// back into 5.
            	postActivity = string.Format("{0}|{1:0000}|{2:0000}", FILTR_WGNUMEROW, numerOd.Value, numerDo.Value);
            } 
            else if (rFiltrPokazListe.Checked) 
            {
            	postActivity = FILTR_LISTA;
            }
            rejestr.zapisRejestru("backupPostActivity", postActivity);
            // Fiscal flag first, then protected flag; for example "1|0" means fiscal memory only.
            // Both the filter and this value are saved whichever group is visible.
            string backupOnlineData = (cPamiecFiskalna.Checked ? "1" : "0")+"|"+(cPamiecChroniona.Checked ? "1" : "0");
            rejestr.zapisRejestru("backupOnlineData", backupOnlineData);

            sciezkaKopii = tSciezkaKopii.Text;
            // Reset before the read dialog opens, so a value left over from an earlier run cannot
            // count as success.
            odczytOK = false;
            cardReadingInfoDialog ok = new cardReadingInfoDialog(rKopiaPelna.Checked, tSciezkaKopii.Text, postActivity, backupOnlineData);
            ok.ShowDialog(this);
            sciezkaKarty = ok.sciezkaNumerEtykieta;
            if (odczytOK) 
            {
            	DialogResult = DialogResult.Yes;
            }
        }

        private void dataBackupForm_Load(object sender, System.EventArgs e)
        {
        	// An online device gets the memory checkboxes in place of the filter group; the two
        	// groups share almost the same spot.
        	if (comm.toJestUrzadzenieOnline()) {
        		grupaDaneOdczytKasyOnline.Visible = true;
        		grupFiltrPobierania.Visible = false;
        	} else {
        		grupaDaneOdczytKasyOnline.Visible = false;
        		grupFiltrPobierania.Visible = true;
        	}
            string path = rejestr.odczytRejestru("backupPath");
            if (path != "") 
            {
                tSciezkaKopii.Text = path;
            }

            // Read after the stored path, so a non-empty first line of this file wins over it.
            string spath = Application.StartupPath+"\\backup_path.ini";
            if (File.Exists(spath))
            {
                string[] lines = File.ReadAllLines(spath);
                if (lines.Length > 0) 
                {
                    tSciezkaKopii.Text = lines[0]; 
                }
            }
            path = rejestr.odczytRejestru("backupType");
            if (path == "1") 
            {
                rKopiaPelna.Checked = true;
            }
            
            path = rejestr.odczytRejestru("backupPostActivity");
            if (!string.IsNullOrEmpty(path)) 
            {
                // Fields after parts[0] are taken as present for the chosen code; a shorter value
                // makes the indexing or parsing throw.
                string[] parts = path.Split(new char[]{'|'});
                if (parts[0] == FILTR_LISTA) 
                {
                	rFiltrPokazListe.Checked = true;
                }
                else if (parts[0] == FILTR_WGDAT) 
                {
                	rFiltrWgDat.Checked = true;
                	// dataOd is set first because its ValueChanged handler raises dataDo.MinDate,
                	// which bounds the value assigned next.
                	dataOd.Value = new System.DateTime(int.Parse(parts[1]), int.Parse(parts[2]), int.Parse(parts[3]));
                	dataDo.Value = new System.DateTime(int.Parse(parts[4]), int.Parse(parts[5]), int.Parse(parts[6]));
                }
                else if (parts[0] == FILTR_WGNUMEROW) 
                {
                	rFiltrWgNumerow.Checked = true;
                	// Same order as the dates: setting numerOd raises numerDo.Minimum through
                	// numerOd_ValueChanged.
                	numerOd.Value = decimal.Parse(parts[1]);
                	numerDo.Value = decimal.Parse(parts[2]);
                }
                else
                {
                	rFiltrCalosc.Checked = true;
                }
            } 
            
            path = rejestr.odczytRejestru("backupOnlineData");
            // With nothing stored, both memories are selected.
            if (string.IsNullOrEmpty(path)) {
                cPamiecChroniona.Checked = cPamiecFiskalna.Checked = true;
            } else {
				string[] parts = path.Split(new char[]{'|'});
				// A value without exactly two fields leaves the checkboxes as the designer set
				// them, which is both checked.
				if(parts.Length == 2) {
					cPamiecFiskalna.Checked = !parts[0].Equals("0");
					cPamiecChroniona.Checked = !parts[1].Equals("0");
				}
            }
        }

        /// <summary>
        /// Wired to bZmianaParametrow; it calls the owner's isConnected with true, while bOK_Click
        /// calls it with false.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            ((Form1)Owner).isConnected(true);   
        }
        
		/// <summary>
		/// Shared by all four filter radio buttons and run for both the one being unchecked and the
		/// one being checked, so it reads the current state and not the sender.
		/// </summary>
		void rFiltrCalosc_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rFiltrCalosc.Checked || rFiltrPokazListe.Checked) {
				dataOd.Visible = dataDo.Visible = labelOd.Visible = labelDo.Visible = numerOd.Visible = numerDo.Visible = false;
			} else if (rFiltrWgDat.Checked) {
				dataOd.Visible = dataDo.Visible = labelOd.Visible = labelDo.Visible = true;
				numerOd.Visible = numerDo.Visible = false;
			} else if (rFiltrWgNumerow.Checked) {
				numerOd.Visible = numerDo.Visible = labelOd.Visible = labelDo.Visible = true;
				dataOd.Visible = dataDo.Visible = false;
			}
		}
		
		void dataOd_ValueChanged(object sender, System.EventArgs e)
		{
			// Keeps the end date from being earlier than the start date.
			dataDo.MinDate = dataOd.Value;
		}
		
		void numerOd_ValueChanged(object sender, System.EventArgs e)
		{
			// Keeps the end number from being lower than the start number.
			numerDo.Minimum = numerOd.Value;
		}
        
		void sprawdzZaznaczenie()
		{
			// Disables OK when neither memory is selected, so an online read always asks for at
			// least one.
			bOK.Enabled = cPamiecChroniona.Checked || cPamiecFiskalna.Checked;
		}
		
		void cPamiecFiskalna_CheckedChanged(object sender, System.EventArgs e)
		{
			sprawdzZaznaczenie();
		}
		
		void cPamiecChroniona_CheckedChanged(object sender, System.EventArgs e)
		{
			sprawdzZaznaczenie();
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; the constructor overwrites its texts with Lang strings. Report numbers
        /// are limited to 1–2100, and both date pickers share one fixed range.
        /// </summary>
        private void InitializeComponent()
        {
            this.grupaTypKopii = new GroupBox();
            this.rKopiaPelna = new RadioButton();
            this.rKopiaPrzyrostowa = new RadioButton();
            this.tSciezkaKopii = new TextBox();
            this.labelSciezka = new Label();
            this.bWybierzKatalog = new Button();
            this.bOK = new Button();
            this.bAnuluj = new Button();
            this.bZmianaParametrow = new Button();
            this.grupFiltrPobierania = new GroupBox();
            this.numerDo = new NumericUpDown();
            this.numerOd = new NumericUpDown();
            this.dataDo = new DateTimePicker();
            this.dataOd = new DateTimePicker();
            this.labelDo = new Label();
            this.labelOd = new Label();
            this.rFiltrPokazListe = new RadioButton();
            this.rFiltrWgNumerow = new RadioButton();
            this.rFiltrWgDat = new RadioButton();
            this.rFiltrCalosc = new RadioButton();
            this.grupaDaneOdczytKasyOnline = new GroupBox();
            this.cPamiecChroniona = new CheckBox();
            this.cPamiecFiskalna = new CheckBox();
            this.grupaTypKopii.SuspendLayout();
            this.grupFiltrPobierania.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numerDo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numerOd)).BeginInit();
            this.grupaDaneOdczytKasyOnline.SuspendLayout();
            this.SuspendLayout();
            // 
            // grupaTypKopii
            // 
            this.grupaTypKopii.Controls.Add(this.rKopiaPelna);
            this.grupaTypKopii.Controls.Add(this.rKopiaPrzyrostowa);
            this.grupaTypKopii.Location = new System.Drawing.Point(12, 12);
            this.grupaTypKopii.Name = "grupaTypKopii";
            this.grupaTypKopii.Size = new System.Drawing.Size(302, 70);
            this.grupaTypKopii.TabIndex = 0;
            this.grupaTypKopii.TabStop = false;
            this.grupaTypKopii.Text = "Typ kopii";
            // 
            // rKopiaPelna
            // 
            this.rKopiaPelna.AutoSize = true;
            this.rKopiaPelna.Location = new System.Drawing.Point(190, 31);
            this.rKopiaPelna.Name = "rKopiaPelna";
            this.rKopiaPelna.Size = new System.Drawing.Size(53, 17);
            this.rKopiaPelna.TabIndex = 1;
            this.rKopiaPelna.Text = "P&ełny";
            this.rKopiaPelna.UseVisualStyleBackColor = true;
            // 
            // rKopiaPrzyrostowa
            // 
            this.rKopiaPrzyrostowa.AutoSize = true;
            this.rKopiaPrzyrostowa.Checked = true;
            this.rKopiaPrzyrostowa.Location = new System.Drawing.Point(37, 31);
            this.rKopiaPrzyrostowa.Name = "rKopiaPrzyrostowa";
            this.rKopiaPrzyrostowa.Size = new System.Drawing.Size(81, 17);
            this.rKopiaPrzyrostowa.TabIndex = 0;
            this.rKopiaPrzyrostowa.TabStop = true;
            this.rKopiaPrzyrostowa.Text = "&Przyrostowy";
            this.rKopiaPrzyrostowa.UseVisualStyleBackColor = true;
            // 
            // tSciezkaKopii
            // 
            this.tSciezkaKopii.Location = new System.Drawing.Point(12, 105);
            this.tSciezkaKopii.Name = "tSciezkaKopii";
            this.tSciezkaKopii.ReadOnly = true;
            this.tSciezkaKopii.Size = new System.Drawing.Size(250, 20);
            this.tSciezkaKopii.TabIndex = 1;
            // 
            // labelSciezka
            // 
            this.labelSciezka.AutoSize = true;
            this.labelSciezka.Location = new System.Drawing.Point(40, 87);
            this.labelSciezka.Name = "labelSciezka";
            this.labelSciezka.Size = new System.Drawing.Size(45, 13);
            this.labelSciezka.TabIndex = 2;
            this.labelSciezka.Text = "Ścieżka";
            // 
            // bWybierzKatalog
            // 
            this.bWybierzKatalog.Location = new System.Drawing.Point(268, 103);
            this.bWybierzKatalog.Name = "bWybierzKatalog";
            this.bWybierzKatalog.Size = new System.Drawing.Size(48, 23);
            this.bWybierzKatalog.TabIndex = 3;
            this.bWybierzKatalog.Text = "...";
            this.bWybierzKatalog.UseVisualStyleBackColor = true;
            this.bWybierzKatalog.Click += new System.EventHandler(this.bWybierzKatalog_Click);
            // 
            // bOK
            // 
            this.bOK.Location = new System.Drawing.Point(22, 153);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(75, 23);
            this.bOK.TabIndex = 4;
            this.bOK.Text = "&Wykonaj";
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // bAnuluj
            // 
            this.bAnuluj.DialogResult = DialogResult.Cancel;
            this.bAnuluj.Location = new System.Drawing.Point(129, 153);
            this.bAnuluj.Name = "bAnuluj";
            this.bAnuluj.Size = new System.Drawing.Size(75, 23);
            this.bAnuluj.TabIndex = 5;
            this.bAnuluj.Text = "&Zamknij";
            this.bAnuluj.UseVisualStyleBackColor = true;
            // 
            // bZmianaParametrow
            // 
            this.bZmianaParametrow.Location = new System.Drawing.Point(225, 132);
            this.bZmianaParametrow.Name = "bZmianaParametrow";
            this.bZmianaParametrow.Size = new System.Drawing.Size(91, 51);
            this.bZmianaParametrow.TabIndex = 8;
            this.bZmianaParametrow.Text = "Z&miana parametrów połączenia";
            this.bZmianaParametrow.UseVisualStyleBackColor = true;
            this.bZmianaParametrow.Click += new System.EventHandler(this.button1_Click);
            // 
            // grupFiltrPobierania
            // 
            this.grupFiltrPobierania.Controls.Add(this.numerDo);
            this.grupFiltrPobierania.Controls.Add(this.numerOd);
            this.grupFiltrPobierania.Controls.Add(this.dataDo);
            this.grupFiltrPobierania.Controls.Add(this.dataOd);
            this.grupFiltrPobierania.Controls.Add(this.labelDo);
            this.grupFiltrPobierania.Controls.Add(this.labelOd);
            this.grupFiltrPobierania.Controls.Add(this.rFiltrPokazListe);
            this.grupFiltrPobierania.Controls.Add(this.rFiltrWgNumerow);
            this.grupFiltrPobierania.Controls.Add(this.rFiltrWgDat);
            this.grupFiltrPobierania.Controls.Add(this.rFiltrCalosc);
            this.grupFiltrPobierania.Location = new System.Drawing.Point(322, 12);
            this.grupFiltrPobierania.Name = "grupFiltrPobierania";
            this.grupFiltrPobierania.Size = new System.Drawing.Size(178, 164);
            this.grupFiltrPobierania.TabIndex = 9;
            this.grupFiltrPobierania.TabStop = false;
            this.grupFiltrPobierania.Text = "Filtr pobierania";
            // 
            // numerDo
            // 
            this.numerDo.Location = new System.Drawing.Point(52, 139);
            this.numerDo.Maximum = new decimal(new int[] { 2100, 0, 0, 0 });
            this.numerDo.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numerDo.Name = "numerDo";
            this.numerDo.Size = new System.Drawing.Size(84, 20);
            this.numerDo.TabIndex = 9;
            this.numerDo.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numerDo.Visible = false;
            // 
            // numerOd
            // 
            this.numerOd.Location = new System.Drawing.Point(52, 118);
            this.numerOd.Maximum = new decimal(new int[] { 2100, 0, 0, 0 });
            this.numerOd.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numerOd.Name = "numerOd";
            this.numerOd.Size = new System.Drawing.Size(84, 20);
            this.numerOd.TabIndex = 8;
            this.numerOd.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numerOd.Visible = false;
            this.numerOd.ValueChanged += new System.EventHandler(this.numerOd_ValueChanged);
            // 
            // dataDo
            // 
            this.dataDo.Format = DateTimePickerFormat.Short;
            this.dataDo.Location = new System.Drawing.Point(50, 139);
            this.dataDo.MaxDate = new System.DateTime(2050, 12, 31, 0, 0, 0, 0);
            this.dataDo.MinDate = new System.DateTime(2008, 1, 1, 0, 0, 0, 0);
            this.dataDo.Name = "dataDo";
            this.dataDo.Size = new System.Drawing.Size(100, 20);
            this.dataDo.TabIndex = 7;
            this.dataDo.Visible = false;
            // 
            // dataOd
            // 
            this.dataOd.Format = DateTimePickerFormat.Short;
            this.dataOd.Location = new System.Drawing.Point(50, 120);
            this.dataOd.MaxDate = new System.DateTime(2050, 12, 31, 0, 0, 0, 0);
            this.dataOd.MinDate = new System.DateTime(2008, 1, 1, 0, 0, 0, 0);
            this.dataOd.Name = "dataOd";
            this.dataOd.Size = new System.Drawing.Size(100, 20);
            this.dataOd.TabIndex = 6;
            this.dataOd.Visible = false;
            this.dataOd.ValueChanged += new System.EventHandler(this.dataOd_ValueChanged);
            // 
            // labelDo
            // 
            this.labelDo.AutoSize = true;
            this.labelDo.Location = new System.Drawing.Point(13, 139);
            this.labelDo.Name = "labelDo";
            this.labelDo.Size = new System.Drawing.Size(19, 13);
            this.labelDo.TabIndex = 5;
            this.labelDo.Text = "od";
            this.labelDo.Visible = false;
            // 
            // labelOd
            // 
            this.labelOd.AutoSize = true;
            this.labelOd.Location = new System.Drawing.Point(13, 120);
            this.labelOd.Name = "labelOd";
            this.labelOd.Size = new System.Drawing.Size(19, 13);
            this.labelOd.TabIndex = 4;
            this.labelOd.Text = "od";
            this.labelOd.Visible = false;
            // 
            // rFiltrPokazListe
            // 
            this.rFiltrPokazListe.AutoSize = true;
            this.rFiltrPokazListe.Location = new System.Drawing.Point(10, 88);
            this.rFiltrPokazListe.Name = "rFiltrPokazListe";
            this.rFiltrPokazListe.Size = new System.Drawing.Size(168, 17);
            this.rFiltrPokazListe.TabIndex = 3;
            this.rFiltrPokazListe.Text = "Pokaż &listę plików do pobrania";
            this.rFiltrPokazListe.UseVisualStyleBackColor = true;
            this.rFiltrPokazListe.CheckedChanged += new System.EventHandler(this.rFiltrCalosc_CheckedChanged);
            // 
            // rFiltrWgNumerow
            // 
            this.rFiltrWgNumerow.AutoSize = true;
            this.rFiltrWgNumerow.Location = new System.Drawing.Point(10, 65);
            this.rFiltrWgNumerow.Name = "rFiltrWgNumerow";
            this.rFiltrWgNumerow.Size = new System.Drawing.Size(154, 17);
            this.rFiltrWgNumerow.TabIndex = 2;
            this.rFiltrWgNumerow.Text = "Według &numerów raportów";
            this.rFiltrWgNumerow.UseVisualStyleBackColor = true;
            this.rFiltrWgNumerow.CheckedChanged += new System.EventHandler(this.rFiltrCalosc_CheckedChanged);
            // 
            // rFiltrWgDat
            // 
            this.rFiltrWgDat.AutoSize = true;
            this.rFiltrWgDat.Location = new System.Drawing.Point(10, 42);
            this.rFiltrWgDat.Name = "rFiltrWgDat";
            this.rFiltrWgDat.Size = new System.Drawing.Size(126, 17);
            this.rFiltrWgDat.TabIndex = 1;
            this.rFiltrWgDat.Text = "Według &dat raportów";
            this.rFiltrWgDat.UseVisualStyleBackColor = true;
            this.rFiltrWgDat.CheckedChanged += new System.EventHandler(this.rFiltrCalosc_CheckedChanged);
            // 
            // rFiltrCalosc
            // 
            this.rFiltrCalosc.AutoSize = true;
            this.rFiltrCalosc.Checked = true;
            this.rFiltrCalosc.Location = new System.Drawing.Point(10, 19);
            this.rFiltrCalosc.Name = "rFiltrCalosc";
            this.rFiltrCalosc.Size = new System.Drawing.Size(93, 17);
            this.rFiltrCalosc.TabIndex = 0;
            this.rFiltrCalosc.TabStop = true;
            this.rFiltrCalosc.Text = "&Bez filtrowania";
            this.rFiltrCalosc.UseVisualStyleBackColor = true;
            this.rFiltrCalosc.CheckedChanged += new System.EventHandler(this.rFiltrCalosc_CheckedChanged);
            // 
            // grupaDaneOdczytKasyOnline
            // 
            this.grupaDaneOdczytKasyOnline.Controls.Add(this.cPamiecChroniona);
            this.grupaDaneOdczytKasyOnline.Controls.Add(this.cPamiecFiskalna);
            this.grupaDaneOdczytKasyOnline.Location = new System.Drawing.Point(319, 6);
            this.grupaDaneOdczytKasyOnline.Name = "grupaDaneOdczytKasyOnline";
            this.grupaDaneOdczytKasyOnline.Size = new System.Drawing.Size(181, 174);
            this.grupaDaneOdczytKasyOnline.TabIndex = 10;
            this.grupaDaneOdczytKasyOnline.TabStop = false;
            this.grupaDaneOdczytKasyOnline.Text = "groupBox1";
            // 
            // cPamiecChroniona
            // 
            this.cPamiecChroniona.AutoSize = true;
            this.cPamiecChroniona.Checked = true;
            this.cPamiecChroniona.CheckState = CheckState.Checked;
            this.cPamiecChroniona.Location = new System.Drawing.Point(22, 73);
            this.cPamiecChroniona.Name = "cPamiecChroniona";
            this.cPamiecChroniona.Size = new System.Drawing.Size(111, 17);
            this.cPamiecChroniona.TabIndex = 1;
            this.cPamiecChroniona.Text = "Pamięć chroniona";
            this.cPamiecChroniona.UseVisualStyleBackColor = true;
            this.cPamiecChroniona.CheckedChanged += new System.EventHandler(this.cPamiecChroniona_CheckedChanged);
            // 
            // cPamiecFiskalna
            // 
            this.cPamiecFiskalna.AutoSize = true;
            this.cPamiecFiskalna.Checked = true;
            this.cPamiecFiskalna.CheckState = CheckState.Checked;
            this.cPamiecFiskalna.Location = new System.Drawing.Point(21, 33);
            this.cPamiecFiskalna.Name = "cPamiecFiskalna";
            this.cPamiecFiskalna.Size = new System.Drawing.Size(100, 17);
            this.cPamiecFiskalna.TabIndex = 0;
            this.cPamiecFiskalna.Text = "Pamięć fiskalna";
            this.cPamiecFiskalna.UseVisualStyleBackColor = true;
            this.cPamiecFiskalna.CheckedChanged += new System.EventHandler(this.cPamiecFiskalna_CheckedChanged);
            // 
            // dataBackupForm
            // 
            this.AcceptButton = this.bOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this.bAnuluj;
            this.ClientSize = new System.Drawing.Size(502, 201);
            this.ControlBox = false;
            this.Controls.Add(this.grupaDaneOdczytKasyOnline);
            this.Controls.Add(this.grupFiltrPobierania);
            this.Controls.Add(this.bZmianaParametrow);
            this.Controls.Add(this.bAnuluj);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.bWybierzKatalog);
            this.Controls.Add(this.labelSciezka);
            this.Controls.Add(this.tSciezkaKopii);
            this.Controls.Add(this.grupaTypKopii);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Name = "dataBackupForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Kopia danych";
            this.Load += new System.EventHandler(this.dataBackupForm_Load);
            this.grupaTypKopii.ResumeLayout(false);
            this.grupaTypKopii.PerformLayout();
            this.grupFiltrPobierania.ResumeLayout(false);
            this.grupFiltrPobierania.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numerDo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numerOd)).EndInit();
            this.grupaDaneOdczytKasyOnline.ResumeLayout(false);
            this.grupaDaneOdczytKasyOnline.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
	}
}
