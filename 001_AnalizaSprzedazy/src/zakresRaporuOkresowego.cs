/*
 * A modal dialog where the user picks a report period and a report type. The period can be the
 * whole range, one month, a date range or a number range. On Load it restores the last choice from
 * the "|"-separated string stored under "perReport" through rejestr. The radio handlers keep only
 * the matching inputs visible and keep the period and type choices consistent. When the OK button
 * is clicked, bPobierz_Click turns the controls into the public code and parameter fields and
 * writes them back in the same format Load parses.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;					//resourcemanager
using System.Windows.Forms;

namespace AnalizaSprzedazy {
	/// <summary>
	/// Description of raportOkresowyZakres.
	/// </summary>
	public class zakresRaporuOkresowego : Form {
		
		/// <summary>
		/// Period code: 0 whole, 1 month, 2 number range, 3 date range. These are the values
		/// written in bPobierz_Click and switched on in Load.
		/// </summary>
		public int wybranyOkresRaportu;
		/// <summary>
		/// Type code as written on OK: 1 szczegółowy, 2 rozliczeniowy, 3 skrócony or the default, 5
		/// zdarzeń łączny, 6 programowanie, 7 awaryjne.
		/// </summary>
		public int wybranyTypRaportu;
		/// <summary>
		/// Month mode holds "yyMM", date mode holds "yyMMdd", number mode holds the start number,
		/// and whole mode leaves it unchanged.
		/// </summary>
		public String parametr1 = "";
		/// <summary>
		/// Set only in date and number modes, to the end date or end number. Otherwise it keeps its
		/// earlier value, which starts as "".
		/// </summary>
		public String parametr2 = "";
		/// <summary>
		/// When true, the dialog offers only the period choices and the skrócony and szczegółowy
		/// types. The constructor and Load both enforce this.
		/// </summary>
		private bool generowany;
		/// <summary>
		/// This field and dataKoncowa are filled only in month and date modes. In whole and number
		/// modes they keep whatever value they already had.
		/// </summary>
		public DateTime dataPoczatkowa;
		public DateTime dataKoncowa;

		/// <summary>
		/// Replaces the designer texts with Lang strings. In generated mode it also renames the OK
		/// button and disables the three event types and the rozliczeniowy type. A saved choice of
		/// one of those types is then switched to szczegółowy in Load.
		/// </summary>
		public zakresRaporuOkresowego (bool generowany) {
			InitializeComponent ();
			this.Text = Lang.raportOkresowyTytul;
			rCalosc.Text = Lang.Calosc;
			rMiesiac.Text = Lang.raportOkresowyMiesiac;
			rDaty.Text = Lang.Daty;
			rNumery.Text = Lang.Numery;
			lOd.Text = Lang.___od;
			lDo.Text = Lang._do;
			
			grupaOkres.Text = Lang.Okres;
			
			grupaTypRaportu.Text = Lang.raportOkresowyTyp;
			rSkrocony.Text = Lang.raportOkresowyLaczny;
			rSzczegolowy.Text = Lang.raportOkresowySzczegolowy;
			rRozliczeniowy.Text = Lang.raportOkresowyRozliczeniowy;
			rZdarzenŁączny.Text = Lang.raportOkresowyZdarzenLacznie;
			rZdarzenProgramowanie.Text = Lang.raportOkresowyZdarzenProgramowanie;
			rZdarzenAwaryjne.Text = Lang.raportOkresowyZdarzenAwaryjne;
			
			bAnuluj.Text = Lang.Anuluj;
			bPobierz.Text = Lang.raportOkresowyPobierz;
			
			this.generowany = generowany;
			if(generowany) {
				bPobierz.Text = Lang.raport_z_pamieci_fiskalnej_generuj;
				rZdarzenŁączny.Enabled = rZdarzenProgramowanie.Enabled = rZdarzenAwaryjne.Enabled =
					rRozliczeniowy.Enabled = false;
			}
		}
		#region obowiązkowe
		/// <summary>
		/// Disposes the designer container, if one was created, before the base Form cleanup.
		/// </summary>
		protected override void Dispose (bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose ();
				}
			}
			base.Dispose (disposing);
		}
		
		/// <summary>
		/// Builds and places every control and wires the event handlers. Most Text values set here
		/// are overwritten in the constructor.
		/// </summary>
		void InitializeComponent () {
			this.numer2 = new System.Windows.Forms.NumericUpDown ();
			this.numer1 = new System.Windows.Forms.NumericUpDown ();
			this.rCalosc = new System.Windows.Forms.RadioButton ();
			this.lDo = new System.Windows.Forms.Label ();
			this.lOd = new System.Windows.Forms.Label ();
			this.data2 = new System.Windows.Forms.DateTimePicker ();
			this.data1 = new System.Windows.Forms.DateTimePicker ();
			this.rNumery = new System.Windows.Forms.RadioButton ();
			this.rDaty = new System.Windows.Forms.RadioButton ();
			this.rMiesiac = new System.Windows.Forms.RadioButton ();
			this.dWyborMiesiaca = new System.Windows.Forms.DateTimePicker ();
			this.bAnuluj = new System.Windows.Forms.Button ();
			this.bPobierz = new System.Windows.Forms.Button ();
			this.grupaTypRaportu = new System.Windows.Forms.GroupBox ();
			this.rZdarzenAwaryjne = new System.Windows.Forms.RadioButton ();
			this.rZdarzenProgramowanie = new System.Windows.Forms.RadioButton ();
			this.rZdarzenŁączny = new System.Windows.Forms.RadioButton ();
			this.rRozliczeniowy = new System.Windows.Forms.RadioButton ();
			this.rSzczegolowy = new System.Windows.Forms.RadioButton ();
			this.rSkrocony = new System.Windows.Forms.RadioButton ();
			this.grupaOkres = new System.Windows.Forms.GroupBox ();
			((System.ComponentModel.ISupportInitialize)(this.numer2)).BeginInit ();
			((System.ComponentModel.ISupportInitialize)(this.numer1)).BeginInit ();
			this.grupaTypRaportu.SuspendLayout ();
			this.grupaOkres.SuspendLayout ();
			this.SuspendLayout ();
			// 
			// numer2
			// 
			this.numer2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left)));
			this.numer2.Location = new System.Drawing.Point (124, 85);
			// decimal(int[]) takes low, middle and high bits plus flags, so {2100,0,0,0} is 2100.
			// Both number boxes range from 1 to 2100.
			this.numer2.Maximum = new decimal (new int[] {
						2100,
						0,
						0,
						0});
			this.numer2.Minimum = new decimal (new int[] {
						1,
						0,
						0,
						0});
			this.numer2.Name = "numer2";
			this.numer2.Size = new System.Drawing.Size (54, 20);
			this.numer2.TabIndex = 26;
			this.numer2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numer2.ThousandsSeparator = true;
			this.numer2.Value = new decimal (new int[] {
						1,
						0,
						0,
						0});
			// Hidden until rNumery is checked. ustawPola switches its visibility.
			this.numer2.Visible = false;
			// 
			// numer1
			// 
			this.numer1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left)));
			this.numer1.Location = new System.Drawing.Point (124, 59);
			this.numer1.Maximum = new decimal (new int[] {
						2100,
						0,
						0,
						0});
			this.numer1.Minimum = new decimal (new int[] {
						1,
						0,
						0,
						0});
			this.numer1.Name = "numer1";
			this.numer1.Size = new System.Drawing.Size (54, 20);
			this.numer1.TabIndex = 25;
			this.numer1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numer1.ThousandsSeparator = true;
			this.numer1.Value = new decimal (new int[] {
						1,
						0,
						0,
						0});
			this.numer1.Visible = false;
			// Raises numer2's Minimum so the end number cannot be below the start number.
			this.numer1.ValueChanged += new System.EventHandler (this.numer1_ValueChanged);
			// 
			// rCalosc
			// 
			this.rCalosc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left)));
			this.rCalosc.AutoSize = true;
			// Whole period is the starting choice when nothing is restored.
			this.rCalosc.Checked = true;
			this.rCalosc.Location = new System.Drawing.Point (6, 19);
			this.rCalosc.Name = "rCalosc";
			this.rCalosc.Size = new System.Drawing.Size (59, 17);
			this.rCalosc.TabIndex = 18;
			this.rCalosc.TabStop = true;
			this.rCalosc.Text = "&Całość";
			this.rCalosc.UseVisualStyleBackColor = true;
			// All four period buttons share this handler.
			this.rCalosc.CheckedChanged += new System.EventHandler (this.rCalosc_CheckedChanged);
			// 
			// lDo
			// 
			this.lDo.AutoSize = true;
			this.lDo.Location = new System.Drawing.Point (99, 92);
			this.lDo.Name = "lDo";
			this.lDo.Size = new System.Drawing.Size (19, 13);
			this.lDo.TabIndex = 21;
			this.lDo.Text = "do";
			this.lDo.Visible = false;
			// 
			// lOd
			// 
			this.lOd.AutoSize = true;
			this.lOd.Location = new System.Drawing.Point (99, 67);
			this.lOd.Name = "lOd";
			this.lOd.Size = new System.Drawing.Size (19, 13);
			this.lOd.TabIndex = 19;
			this.lOd.Text = "od";
			this.lOd.Visible = false;
			// 
			// data2
			// 
			this.data2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left)));
			this.data2.CustomFormat = "dd.MM.yyyy";
			this.data2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.data2.Location = new System.Drawing.Point (124, 85);
			this.data2.MaxDate = new System.DateTime (2100, 12, 31, 0, 0, 0, 0);
			// Both date pickers accept 2018-01-01 through 2100-12-31. A restored date outside this
			// range throws inside Load's try block.
			this.data2.MinDate = new System.DateTime (2018, 1, 1, 0, 0, 0, 0);
			this.data2.Name = "data2";
			this.data2.Size = new System.Drawing.Size (106, 20);
			this.data2.TabIndex = 23;
			this.data2.Visible = false;
			// 
			// data1
			// 
			this.data1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left)));
			this.data1.CustomFormat = "dd.MM.yyyy";
			this.data1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.data1.Location = new System.Drawing.Point (124, 62);
			this.data1.MaxDate = new System.DateTime (2100, 12, 31, 0, 0, 0, 0);
			this.data1.MinDate = new System.DateTime (2018, 1, 1, 0, 0, 0, 0);
			this.data1.Name = "data1";
			this.data1.Size = new System.Drawing.Size (106, 20);
			this.data1.TabIndex = 22;
			this.data1.Visible = false;
			// Raises data2's MinDate so the end date cannot be earlier than the start date.
			this.data1.ValueChanged += new System.EventHandler (this.data1_ValueChanged);
			// 
			// rNumery
			// 
			this.rNumery.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left)));
			this.rNumery.AutoSize = true;
			this.rNumery.Location = new System.Drawing.Point (6, 88);
			this.rNumery.Name = "rNumery";
			this.rNumery.Size = new System.Drawing.Size (61, 17);
			this.rNumery.TabIndex = 24;
			this.rNumery.Text = "N&umery";
			this.rNumery.UseVisualStyleBackColor = true;
			this.rNumery.CheckedChanged += new System.EventHandler (this.rCalosc_CheckedChanged);
			// 
			// rDaty
			// 
			this.rDaty.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left)));
			this.rDaty.AutoSize = true;
			this.rDaty.Location = new System.Drawing.Point (6, 65);
			this.rDaty.Name = "rDaty";
			this.rDaty.Size = new System.Drawing.Size (47, 17);
			this.rDaty.TabIndex = 20;
			this.rDaty.Text = "&Daty";
			this.rDaty.UseVisualStyleBackColor = true;
			this.rDaty.CheckedChanged += new System.EventHandler (this.rCalosc_CheckedChanged);
			// 
			// rMiesiac
			// 
			this.rMiesiac.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left)));
			this.rMiesiac.AutoSize = true;
			this.rMiesiac.Location = new System.Drawing.Point (6, 42);
			this.rMiesiac.Name = "rMiesiac";
			this.rMiesiac.Size = new System.Drawing.Size (61, 17);
			this.rMiesiac.TabIndex = 27;
			this.rMiesiac.Text = "&Miesiąc";
			this.rMiesiac.UseVisualStyleBackColor = true;
			this.rMiesiac.CheckedChanged += new System.EventHandler (this.rCalosc_CheckedChanged);
			// 
			// dWyborMiesiaca
			// 
			this.dWyborMiesiaca.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left)));
			// Only the month and year are shown and used. bPobierz_Click ignores the day part.
			this.dWyborMiesiaca.CustomFormat = "MM.yyyy";
			this.dWyborMiesiaca.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dWyborMiesiaca.Location = new System.Drawing.Point (124, 42);
			this.dWyborMiesiaca.MaxDate = new System.DateTime (2100, 12, 31, 0, 0, 0, 0);
			this.dWyborMiesiaca.MinDate = new System.DateTime (2018, 1, 1, 0, 0, 0, 0);
			this.dWyborMiesiaca.Name = "dWyborMiesiaca";
			this.dWyborMiesiaca.ShowUpDown = true;
			this.dWyborMiesiaca.Size = new System.Drawing.Size (106, 20);
			this.dWyborMiesiaca.TabIndex = 28;
			this.dWyborMiesiaca.Visible = false;
			// 
			// bAnuluj
			// 
			this.bAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bAnuluj.Location = new System.Drawing.Point (189, 243);
			this.bAnuluj.Name = "bAnuluj";
			this.bAnuluj.Size = new System.Drawing.Size (75, 23);
			this.bAnuluj.TabIndex = 29;
			this.bAnuluj.Text = "&Anuluj";
			this.bAnuluj.UseVisualStyleBackColor = true;
			// 
			// bPobierz
			// 
			this.bPobierz.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.bPobierz.Location = new System.Drawing.Point (59, 243);
			this.bPobierz.Name = "bPobierz";
			this.bPobierz.Size = new System.Drawing.Size (75, 23);
			this.bPobierz.TabIndex = 30;
			this.bPobierz.Text = "&Pobierz";
			this.bPobierz.UseVisualStyleBackColor = true;
			this.bPobierz.Click += new System.EventHandler (this.bPobierz_Click);
			// 
			// grupaTypRaportu
			// 
			this.grupaTypRaportu.Controls.Add (this.rZdarzenAwaryjne);
			this.grupaTypRaportu.Controls.Add (this.rZdarzenProgramowanie);
			this.grupaTypRaportu.Controls.Add (this.rZdarzenŁączny);
			this.grupaTypRaportu.Controls.Add (this.rRozliczeniowy);
			this.grupaTypRaportu.Controls.Add (this.rSzczegolowy);
			this.grupaTypRaportu.Controls.Add (this.rSkrocony);
			this.grupaTypRaportu.Location = new System.Drawing.Point (16, 122);
			this.grupaTypRaportu.Name = "grupaTypRaportu";
			this.grupaTypRaportu.Size = new System.Drawing.Size (272, 115);
			this.grupaTypRaportu.TabIndex = 31;
			this.grupaTypRaportu.TabStop = false;
			this.grupaTypRaportu.Text = "Typ";
			// 
			// rZdarzenAwaryjne
			// 
			this.rZdarzenAwaryjne.AutoSize = true;
			this.rZdarzenAwaryjne.Location = new System.Drawing.Point (22, 85);
			this.rZdarzenAwaryjne.Name = "rZdarzenAwaryjne";
			this.rZdarzenAwaryjne.Size = new System.Drawing.Size (109, 17);
			this.rZdarzenAwaryjne.TabIndex = 5;
			this.rZdarzenAwaryjne.Text = "Zdarzeń awaryjne";
			this.rZdarzenAwaryjne.UseVisualStyleBackColor = true;
			// The type buttons share rZdarzenŁączny_CheckedChanged, except rRozliczeniowy, which
			// is hidden and has no handler.
			this.rZdarzenAwaryjne.CheckedChanged += new System.EventHandler (this.rZdarzenŁączny_CheckedChanged);
			// 
			// rZdarzenProgramowanie
			// 
			this.rZdarzenProgramowanie.AutoSize = true;
			this.rZdarzenProgramowanie.Location = new System.Drawing.Point (22, 62);
			this.rZdarzenProgramowanie.Name = "rZdarzenProgramowanie";
			this.rZdarzenProgramowanie.Size = new System.Drawing.Size (139, 17);
			this.rZdarzenProgramowanie.TabIndex = 4;
			this.rZdarzenProgramowanie.Text = "Zdarzeń programowanie";
			this.rZdarzenProgramowanie.UseVisualStyleBackColor = true;
			this.rZdarzenProgramowanie.CheckedChanged += new System.EventHandler (this.rZdarzenŁączny_CheckedChanged);
			// 
			// rZdarzenŁączny
			// 
			this.rZdarzenŁączny.AutoSize = true;
			this.rZdarzenŁączny.Location = new System.Drawing.Point (22, 39);
			this.rZdarzenŁączny.Name = "rZdarzenŁączny";
			this.rZdarzenŁączny.Size = new System.Drawing.Size (99, 17);
			this.rZdarzenŁączny.TabIndex = 3;
			this.rZdarzenŁączny.Text = "Zdarzeń łączny";
			this.rZdarzenŁączny.UseVisualStyleBackColor = true;
			this.rZdarzenŁączny.CheckedChanged += new System.EventHandler (this.rZdarzenŁączny_CheckedChanged);
			// 
			// rRozliczeniowy
			// 
			this.rRozliczeniowy.AutoSize = true;
			this.rRozliczeniowy.Location = new System.Drawing.Point (173, 85);
			this.rRozliczeniowy.Name = "rRozliczeniowy";
			this.rRozliczeniowy.Size = new System.Drawing.Size (92, 17);
			this.rRozliczeniowy.TabIndex = 2;
			this.rRozliczeniowy.Text = "Rozliczeniowy";
			this.rRozliczeniowy.UseVisualStyleBackColor = true;
			this.rRozliczeniowy.Visible = false;
			// 
			// rSzczegolowy
			// 
			this.rSzczegolowy.AutoSize = true;
			this.rSzczegolowy.Location = new System.Drawing.Point (152, 16);
			this.rSzczegolowy.Name = "rSzczegolowy";
			this.rSzczegolowy.Size = new System.Drawing.Size (89, 17);
			this.rSzczegolowy.TabIndex = 1;
			this.rSzczegolowy.Text = "Szczegołówy";
			this.rSzczegolowy.UseVisualStyleBackColor = true;
			this.rSzczegolowy.CheckedChanged += new System.EventHandler (this.rZdarzenŁączny_CheckedChanged);
			// 
			// rSkrocony
			// 
			this.rSkrocony.AutoSize = true;
			// Skrócony is the starting type.
			this.rSkrocony.Checked = true;
			this.rSkrocony.Location = new System.Drawing.Point (22, 16);
			this.rSkrocony.Name = "rSkrocony";
			this.rSkrocony.Size = new System.Drawing.Size (70, 17);
			this.rSkrocony.TabIndex = 0;
			this.rSkrocony.TabStop = true;
			this.rSkrocony.Text = "Skrocony";
			this.rSkrocony.UseVisualStyleBackColor = true;
			this.rSkrocony.CheckedChanged += new System.EventHandler (this.rZdarzenŁączny_CheckedChanged);
			// 
			// grupaOkres
			// 
			this.grupaOkres.Controls.Add ((System.Windows.Forms.Control)this.rCalosc);
			this.grupaOkres.Controls.Add ((System.Windows.Forms.Control)this.rDaty);
			this.grupaOkres.Controls.Add ((System.Windows.Forms.Control)this.rNumery);
			this.grupaOkres.Controls.Add ((System.Windows.Forms.Control)this.data1);
			this.grupaOkres.Controls.Add ((System.Windows.Forms.Control)this.dWyborMiesiaca);
			this.grupaOkres.Controls.Add ((System.Windows.Forms.Control)this.data2);
			this.grupaOkres.Controls.Add ((System.Windows.Forms.Control)this.rMiesiac);
			this.grupaOkres.Controls.Add ((System.Windows.Forms.Control)this.lOd);
			this.grupaOkres.Controls.Add ((System.Windows.Forms.Control)this.numer2);
			this.grupaOkres.Controls.Add ((System.Windows.Forms.Control)this.lDo);
			this.grupaOkres.Controls.Add ((System.Windows.Forms.Control)this.numer1);
			this.grupaOkres.Location = new System.Drawing.Point (16, 7);
			this.grupaOkres.Name = "grupaOkres";
			this.grupaOkres.Size = new System.Drawing.Size (272, 109);
			this.grupaOkres.TabIndex = 32;
			this.grupaOkres.TabStop = false;
			// Overwritten with Lang.Okres in the constructor.
			this.grupaOkres.Text = "Ores";
			// 
			// zakresRaporuOkresowego
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.ClientSize = new System.Drawing.Size (309, 276);
			this.Controls.Add ((System.Windows.Forms.Control)this.grupaOkres);
			this.Controls.Add ((System.Windows.Forms.Control)this.grupaTypRaportu);
			this.Controls.Add ((System.Windows.Forms.Control)this.bPobierz);
			this.Controls.Add ((System.Windows.Forms.Control)this.bAnuluj);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "zakresRaporuOkresowego";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Zakres raportu okresowego";
			// Load restores the saved choice after the constructor has set the texts and the
			// generated-mode limits.
			this.Load += new System.EventHandler (this.zakresRaporuOkresowego_Load);
			((System.ComponentModel.ISupportInitialize)(this.numer2)).EndInit ();
			((System.ComponentModel.ISupportInitialize)(this.numer1)).EndInit ();
			this.grupaTypRaportu.ResumeLayout (false);
			this.grupaTypRaportu.PerformLayout ();
			this.grupaOkres.ResumeLayout (false);
			this.grupaOkres.PerformLayout ();
			this.ResumeLayout (false);
		}
		System.ComponentModel.IContainer components;
		private System.Windows.Forms.NumericUpDown numer2;
		private System.Windows.Forms.NumericUpDown numer1;
		private System.Windows.Forms.RadioButton rCalosc;
		private System.Windows.Forms.Label lDo;
		private System.Windows.Forms.Label lOd;
		private System.Windows.Forms.DateTimePicker data2;
		private System.Windows.Forms.DateTimePicker data1;
		private System.Windows.Forms.RadioButton rNumery;
		private System.Windows.Forms.RadioButton rDaty;
		private System.Windows.Forms.RadioButton rMiesiac;
		private System.Windows.Forms.DateTimePicker dWyborMiesiaca;
		private System.Windows.Forms.Button bAnuluj;
		private System.Windows.Forms.Button bPobierz;
		private System.Windows.Forms.GroupBox grupaTypRaportu;
		private System.Windows.Forms.GroupBox grupaOkres;
		private System.Windows.Forms.RadioButton rRozliczeniowy;
		private System.Windows.Forms.RadioButton rSzczegolowy;
		private System.Windows.Forms.RadioButton rSkrocony;
		private System.Windows.Forms.RadioButton rZdarzenŁączny;
		private System.Windows.Forms.RadioButton rZdarzenAwaryjne;
		private System.Windows.Forms.RadioButton rZdarzenProgramowanie;
		#endregion
		
		/// <summary>
		/// Shows only the inputs of the checked period. When none of Całość, Miesiąc or Numery is
		/// checked, it falls through to the date pickers.
		/// </summary>
		void ustawPola () {
			if(rCalosc.Checked) {
				dWyborMiesiaca.Visible = data1.Visible = data2.Visible = numer1.Visible = numer2.Visible = false;
			} else if(rMiesiac.Checked) {
				dWyborMiesiaca.Visible = true;
				data1.Visible = data2.Visible = numer1.Visible = numer2.Visible = false;
			} else if(rNumery.Checked) {
				dWyborMiesiaca.Visible = data1.Visible = data2.Visible = false;
				numer1.Visible = numer2.Visible = true;
			} else {	//daty
				dWyborMiesiaca.Visible = numer1.Visible = numer2.Visible = false;
				data1.Visible = data2.Visible = true;
			}
		}
		/// <summary>
		/// Reads all four buttons rather than the sender, so the result does not depend on which
		/// button raised the event.
		/// </summary>
		void rCalosc_CheckedChanged (object sender, EventArgs e) {
			ustawPola ();
		}
		
		/// <summary>
		/// Parses "okres|typ|p1|p2", for example "3|1|240301|240315", which restores dates
		/// 2024-03-01 to 2024-03-15 and the szczegółowy type. Fewer than four parts leaves the
		/// defaults. Any parse or range error is caught and resets the choice to whole period and
		/// skrócony.
		/// </summary>
		void zakresRaporuOkresowego_Load (object sender, EventArgs e) {
			try {
				string rc = rejestr.odczytRejestru ("perReport");
				// An empty string means no choice has been saved yet.
				if(rc != "") {
					string[] zawartosc = rc.Split ('|');
					if(zawartosc.Length >= 4) {
						wybranyOkresRaportu = int.Parse (zawartosc[0]);
						switch(wybranyOkresRaportu) {
							case 0:
								rCalosc.Checked = true;
								break;
							case 1:
								rMiesiac.Checked = true;
								// "2403" gives year 2000+24 and month 03, so the picker is set to
								// 2024-03-01.
								DateTime mc = new DateTime (2000 + int.Parse (zawartosc[2].Substring (0, 2)),
											    int.Parse (zawartosc[2].Substring (2)), 1);
								dWyborMiesiaca.Value = mc;
								break;
							case 3:
								rDaty.Checked = true;
								// d1 is assigned before d2 because setting data1 raises data2's
								// MinDate. An end date earlier than the start date then throws and
								// lands in the catch block.
								DateTime d1 = new DateTime (2000 + int.Parse (zawartosc[2].Substring (0, 2)),
											    int.Parse (zawartosc[2].Substring (2, 2)),
											    int.Parse (zawartosc[2].Substring (4)));
								DateTime d2 = new DateTime (2000 + int.Parse (zawartosc[3].Substring (0, 2)),
											    int.Parse (zawartosc[3].Substring (2, 2)),
											    int.Parse (zawartosc[3].Substring (4)));
								data1.Value = d1;
								data2.Value = d2;
								break;
							case 2:
								rNumery.Checked = true;
								// Same ordering as the dates: numer1 first raises numer2's
								// Minimum, so a lower saved end number throws into the catch
								// block.
								numer1.Value = Decimal.Parse (zawartosc[2]);
								numer2.Value = Decimal.Parse (zawartosc[3]);
								break;
						}
						// Codes 3 and 5 both restore the rSkrocony button. Unlisted codes leave
						// the designer default.
						wybranyTypRaportu = int.Parse (zawartosc[1]);
						switch(wybranyTypRaportu) {
							case 3:
							case 5:
								rSkrocony.Checked = true;
								break;
							case 1:
								rSzczegolowy.Checked = true;
								break;
							case 2:
								rRozliczeniowy.Checked = true;
								break;
							case 6:
								rZdarzenProgramowanie.Checked = true;
								break;
							case 7:
								rZdarzenAwaryjne.Checked = true;
								break;
						}
					}
				}
			} catch {
				// Resets the visible choice only. Fields assigned before the exception, such as
				// wybranyOkresRaportu, keep their parsed values.
				rCalosc.Checked = true;
				rSkrocony.Checked = true;
			}
			// Runs after the try and catch, so a restored choice of a disabled type is replaced by
			// szczegółowy in generated mode.
			if(generowany) {
				if(rZdarzenAwaryjne.Checked || rZdarzenProgramowanie.Checked || rZdarzenŁączny.Checked || rRozliczeniowy.Checked) {
					rSzczegolowy.Checked = true;
				}
			}
		}

		#region metody
		/// <summary>
		/// Keeps the end date from being set earlier than the start date.
		/// </summary>
		void data1_ValueChanged (object sender, EventArgs e) {
			data2.MinDate = data1.Value;
		}
		/// <summary>
		/// Keeps the end number from being set below the start number.
		/// </summary>
		void numer1_ValueChanged (object sender, EventArgs e) {
			numer2.Minimum = numer1.Value;
		}
		/// <summary>
		/// The three event types allow only the date or number ranges. For example, picking zdarzeń
		/// awaryjne while Miesiąc is checked disables Całość and Miesiąc and checks Daty, and
		/// ustawPola then shows the date pickers.
		/// </summary>
		void rZdarzenŁączny_CheckedChanged (object sender, EventArgs e) {
			rCalosc.Enabled = rMiesiac.Enabled = !rZdarzenProgramowanie.Checked && !rZdarzenAwaryjne.Checked &&
				!rZdarzenŁączny.Checked;
			// Moves off a disabled period so the checked period is always one that can be used.
			if(!rCalosc.Enabled && rCalosc.Checked) {
				rDaty.Checked = true;
			}
			if(!rMiesiac.Enabled && rMiesiac.Checked) {
				rDaty.Checked = true;
			}
		}
		/// <summary>
		/// Converts the controls into the public fields and saves them. For example, month 03.2024
		/// gives period 1, parametr1 "2403", a start of 2024-03-01 and an end of 2024-03-31 from
		/// DaysInMonth.
		/// </summary>
		void bPobierz_Click (object sender, EventArgs e) {
			if(rCalosc.Checked) {
				wybranyOkresRaportu = 0;
			} else if(rMiesiac.Checked) {
				wybranyOkresRaportu = 1;
				parametr1 = String.Format ("{0:00}{1:00}", dWyborMiesiaca.Value.Year % 100, dWyborMiesiaca.Value.Month);
				dataPoczatkowa = new DateTime (dWyborMiesiaca.Value.Year, dWyborMiesiaca.Value.Month, 1);
				dataKoncowa = new DateTime (dWyborMiesiaca.Value.Year, dWyborMiesiaca.Value.Month,
				                            DateTime.DaysInMonth (dWyborMiesiaca.Value.Year, dWyborMiesiaca.Value.Month));
			} else if(rDaty.Checked) {
				wybranyOkresRaportu = 3;
				// Two-digit year, month and day, for example 2024-03-05 becomes "240305". This is
				// the form Load splits back with Substring.
				parametr1 = String.Format ("{0:00}{1:00}{2:00}", data1.Value.Year % 100, data1.Value.Month, data1.Value.Day);
				parametr2 = String.Format ("{0:00}{1:00}{2:00}", data2.Value.Year % 100, data2.Value.Month, data2.Value.Day);
				dataPoczatkowa = data1.Value;
				dataKoncowa = data2.Value;
			} else {
				wybranyOkresRaportu = 2;
				parametr1 = numer1.Value.ToString ();
				parametr2 = numer2.Value.ToString ();
			}
			// 3 is kept when skrócony, or no other listed type, is checked.
			wybranyTypRaportu = 3;
			if(rSzczegolowy.Checked) {
				wybranyTypRaportu = 1;
			} else if(rRozliczeniowy.Checked) {
				wybranyTypRaportu = 2;
			} else if(rZdarzenAwaryjne.Checked) {
				wybranyTypRaportu = 7;
			} else if(rZdarzenŁączny.Checked) {
				wybranyTypRaportu = 5;
			} else if(rZdarzenProgramowanie.Checked) {
				wybranyTypRaportu = 6;
			}
			// Writes the same four-part format Load reads. The whole period with skrócony saves
			// "0|3||" when the parameters are still empty.
			rejestr.zapisRejestru ("perReport", wybranyOkresRaportu + "|" + wybranyTypRaportu + "|" + parametr1 +
			                       "|" + parametr2);
		}
		#endregion
	}
}
