/*
 * Turns a list of parsed sales documents into a JPK_FA XML file, inside a two-tab Windows Forms
 * dialog. The constructor sets the captions and calls wczytajDane. That method adds one dgvFaktury
 * row per document, holding its date, buyer text scraped from the printout and per-rate sums, and
 * flattens the receipt lines into danePozycjiFaktur, each tagged with its row index. Changing the
 * selected row writes edits from the lower item grid back into that list, then shows the selected
 * invoice's items. Saving checks the header tab, stores it in a local file that Load reads back,
 * and concatenates the header, invoice, rate and item sections into one UTF-8 string. A separate
 * copy file saves and restores the invoice rows and the item list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Text;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.Serialization;

namespace AnalizaSprzedazy
{
	/// <summary>
	/// State is shared across the event handlers through the fields below: the item list and its
	/// row mapping, the source documents, and the rate table left by loading.
	/// </summary>
	public class sigmaJPKForm : Form
	{
		/// <summary>
		/// Choices put into each row's RodzajFaktury combo cell. Loading selects the first one, and
		/// DgvFaktury_DataError adds all three again when a combo cell reports an error.
		/// </summary>
		private String[] kolumnyFaktury = new String[] { "VAT", "KOREKTA", "ZAL" };

		/// <summary>
		/// Header and taxpayer data typed on the first tab. BZapisz_Click writes it to the n_jpk
		/// file with DataContractSerializer, and SigmaJPKForm_Load reads it back. Because the type
		/// is only [Serializable], its fields are stored under their own names, so renaming a field
		/// changes the element it is stored under.
		/// </summary>
		[Serializable]
		private class daneNaglowka
		{
			/// <summary>
			/// Decimal, so it can be copied directly to and from the NumericUpDown's Value, whose
			/// range is 1 to 1000.
			/// </summary>
			public Decimal celZlozenia = 1;
			public String waluta = "PLN";
			public String kodUS = "";
			public String nazwaFirmy = "";
			public String NIP = "";
			public String REGON = "";
			public String ulica = "";
			public String numer = "";
			public String lokal = "";
			public String kodPocztowy = "";
			public String miasto = "";
			public String poczta = "";
			public String gmina = "";
			public String powiat = "";
			public String wojewodztwo = "";

			/// <summary>
			/// Returns the Naglowek and Podmiot1 fragments as text. The caller passes dataOd and
			/// dataDo already formatted as yyyy-MM-dd and wraps the result in the JPK root. Only
			/// nazwaFirmy goes through SecurityElement.Escape; the other values are inserted as
			/// typed.
			/// </summary>
			public String zwrocDane(String dataOd, String dataDo)
			{
				String wynik = "<Naglowek>\r\n";
				wynik += "<KodFormularza kodSystemowy=\"JPK_FA (2)\" wersjaSchemy=\"1-0\">JPK_FA</KodFormularza>\r\n";
				wynik += "<WariantFormularza>2</WariantFormularza>\r\n";
				wynik += "<CelZlozenia>" + celZlozenia.ToString() + "</CelZlozenia>\r\n";
				System.DateTime teraz = System.DateTime.Now;
				// The local clock is formatted field by field as yyyy-MM-ddTHH:mm:ss with no
				// offset, so the result does not depend on the culture's date pattern.
				wynik += "<DataWytworzeniaJPK>" + String.Format("{0:0000}-{1:00}-{2:00}T{3:00}:{4:00}:{5:00}", teraz.Year, teraz.Month, teraz.Day, teraz.Hour, teraz.Minute, teraz.Second) + "</DataWytworzeniaJPK>\r\n";
				wynik += "<DataOd>" + dataOd + "</DataOd>\r\n";
				wynik += "<DataDo>" + dataDo + "</DataDo>\r\n";
				wynik += "<DomyslnyKodWaluty>" + waluta + "</DomyslnyKodWaluty>\r\n";
				wynik += "<KodUrzedu>" + kodUS + "</KodUrzedu>\r\n";
				wynik += "</Naglowek>\r\n";

				wynik += "<Podmiot1>\r\n";
				wynik += "<IdentyfikatorPodmiotu>\r\n";
				wynik += "<etd:NIP>" + NIP + "</etd:NIP>\r\n";
				wynik += "<etd:PelnaNazwa>" + System.Security.SecurityElement.Escape(nazwaFirmy) + "</etd:PelnaNazwa>\r\n";
				wynik += "<etd:REGON>" + REGON + "</etd:REGON>\r\n";
				wynik += "</IdentyfikatorPodmiotu>\r\n";
				wynik += "<AdresPodmiotu>\r\n";
				// The country code is a constant; no field feeds it.
				wynik += "<etd:KodKraju>PL</etd:KodKraju>\r\n";
				wynik += "<etd:Wojewodztwo>" + wojewodztwo + "</etd:Wojewodztwo>\r\n";
				wynik += "<etd:Powiat>" + powiat + "</etd:Powiat>\r\n";
				wynik += "<etd:Gmina>" + gmina + "</etd:Gmina>\r\n";
				wynik += "<etd:Ulica>" + ulica + "</etd:Ulica>\r\n";
				wynik += "<etd:NrDomu>" + numer + "</etd:NrDomu>\r\n";
				// NrLokalu is the one optional address element. It is left out when lokal is empty
				// or whitespace, which BZapisz_Click allows because it never checks tLokal.
				if (!String.IsNullOrWhiteSpace(lokal))
					wynik += "<etd:NrLokalu>" + lokal + "</etd:NrLokalu>\r\n";
				wynik += "<etd:Miejscowosc>" + miasto + "</etd:Miejscowosc>\r\n";
				wynik += "<etd:KodPocztowy>" + kodPocztowy + "</etd:KodPocztowy>\r\n";
				wynik += "<etd:Poczta>" + poczta + "</etd:Poczta>\r\n";
				wynik += "</AdresPodmiotu>\r\n";
				wynik += "</Podmiot1>\r\n";
				return wynik;
			}
		}

		/// <summary>
		/// One invoice line item. wczytajDane creates these, DgvFaktury_SelectionChanged copies
		/// grid edits into them, BZapiszKopie_Click serializes the whole list, and daneFaktury
		/// renders one as a FakturaWiersz element.
		/// </summary>
		[Serializable]
		private class daneLiniiFaktury
		{
			/// <summary>
			/// Index of the owning row in dgvFaktury, which is the document's position in
			/// listaFaktur at load time. DgvFaktury_SelectionChanged picks an invoice's items by
			/// comparing this value with the selected row's Index.
			/// </summary>
			public int numerLiniiNaLiscieFaktur;
			public String numerFaktury = "";
			public String nazwaTowaru = "";
			public String miara = "";
			public double ilosc;
			public double cenaNetto;
			public double cenaBrutto;
			/// <summary>
			/// Discount stored as a positive amount. wczytajDane sets it by negating the value of a
			/// following line whose price and quantity are both zero.
			/// </summary>
			public double rabat;
			public double wartoscNetto;
			public double wartoscBrutto;
			public String stawkaVAT = "";

			/// <summary>
			/// Formats to two decimals in the current culture, then replaces a comma with a dot.
			/// For example, 12.5 becomes "12,50" under a comma culture and is then written as
			/// "12.50".
			/// </summary>
			private String cena(double kwota)
			{
				return String.Format("{0:0.00}", kwota).Replace(',', '.');
			}

			/// <summary>
			/// Maps the stored rate text to the P_12 value. Text starting with ZW in any case
			/// becomes "zw". A number is cut to its integer part. Text that fails to parse, such as
			/// the REZ. marker, is returned unchanged.
			/// </summary>
			private String getStawka()
			{
				if (stawkaVAT.ToUpper().StartsWith("ZW"))
					return "zw";
				double s = 0;
				try
				{
					s = Double.Parse(stawkaVAT, System.Globalization.NumberStyles.Any);
					// The cast truncates toward zero, so a parsed 8.5 would be written as "8".
					int s2 = (int)s;
					return s2.ToString();
				}
				catch
				{
					return stawkaVAT;
				}
			}

			/// <summary>
			/// Renders the item as a FakturaWiersz element and escapes its text fields. P_8A is
			/// left out when miara is blank, and P_10 when rabat is exactly zero. ilosc uses its
			/// default ToString with a comma turned into a dot, so it keeps all its digits instead
			/// of two decimals.
			/// </summary>
			public String daneFaktury()
			{
				return "<FakturaWiersz typ=\"G\">\r\n" +
					"<P_2B>" + System.Security.SecurityElement.Escape(numerFaktury) + "</P_2B>\r\n" +
					"<P_7>" + System.Security.SecurityElement.Escape(nazwaTowaru) + "</P_7>\r\n" +
					(String.IsNullOrWhiteSpace(miara) ? "" : "<P_8A>" + System.Security.SecurityElement.Escape(miara) + "</P_8A>\r\n") +
					"<P_8B>" + ilosc.ToString().Replace(',', '.') + "</P_8B>\r\n" +
					"<P_9A>" + cena(cenaNetto) + "</P_9A>\r\n" +
					"<P_9B>" + cena(cenaBrutto) + "</P_9B>\r\n" +
					(rabat == 0 ? "" : "<P_10>" + cena(rabat) + "</P_10>\r\n") +
					"<P_11>" + cena(wartoscNetto) + "</P_11>\r\n" +
					"<P_11A>" + cena(wartoscBrutto) + "</P_11A>\r\n" +
					"<P_12>" + getStawka() + "</P_12>\r\n" +
					"</FakturaWiersz>\r\n";
			}
		}

		/// <summary>
		/// Every line item of every invoice, in load order. dgvPozycjeFaktur shows a subset of it,
		/// and numeryPozycji maps those rows back to this list.
		/// </summary>
		private List<daneLiniiFaktury> danePozycjiFaktur = new List<daneLiniiFaktury>();
		/// <summary>
		/// For each row now in dgvPozycjeFaktur, the index in danePozycjiFaktur the row was filled
		/// from. DgvFaktury_SelectionChanged writes edits back through it before rebuilding the
		/// grid, so it must match the grid's rows in count and order.
		/// </summary>
		private List<int> numeryPozycji = new List<int>();
		/// <summary>
		/// Source documents in grid row order; pokazFakture indexes this list by row to preview a
		/// printout.
		/// </summary>
		private List<daneFakturySigma> faktury;
		/// <summary>
		/// Rate texts for the letters A..G, at indices 0..6. wczytajDane rebuilds the table for
		/// each document, so after loading it holds the last document's table. Item rates and the
		/// StawkiPodatku section both read from it.
		/// </summary>
		private String[] aktualneStawkiVAT;

		/// <summary>
		/// The period bounds written as DataOd and DataDo: the first document's date and the latest
		/// date found.
		/// </summary>
		private DateTime dataOd;
		private DateTime dataDo;

		/// <summary>
		/// A relative path, so the header file is created in the process's current working
		/// directory.
		/// </summary>
		private const String nazwaPlikuZDanymiNaglowka = "n_jpk";
		/// <summary>
		/// Markers stored in aktualneStawkiVAT for rates that are not numbers. They fail Double
		/// parsing, which is how later code tells them apart from percentages.
		/// </summary>
		private const String stawkaRezerwowa = "REZ.";
		private const String stawkaZwolniona = "ZW.";

		/// <summary>
		/// listaFaktur must hold at least one document, because wczytajDane reads its first element
		/// for the period start.
		/// </summary>
		public sigmaJPKForm(List<daneFakturySigma> listaFaktur)
		{
			// Must run first: the caption assignments and wczytajDane look up controls and columns
			// that InitializeComponent creates.
			InitializeComponent();
			this.Text = Lang.sigmaJPKTytul;

			//zakladki
			taby.TabPages[0].Name = Lang.Nagłówek;
			taby.TabPages[1].Name = Lang.Faktury;

			//strona z danymi ogolnymi
			lCelZlozenia.Text = Lang.Cel_złożenia;
			lKodWaluty.Text = Lang.Kod_waluty;

			//strona z danymi podatnika
			lUrzadSkarbowy.Text = Lang.Urząd_Skarbowy;
			bWybierzUS.Text = Lang.Wybierz;
			lNazwaFirmy.Text = Lang.Nazwa_firmy;
			lNIP.Text = Lang.NIPJPK;
			lRegon.Text = Lang.REGON;
			lUlica.Text = Lang.ulica;
			lNumer.Text = Lang.numerJPK;
			lLokal.Text = Lang.lokal;
			lKod.Text = Lang.kod;
			lMiasto.Text = Lang.miasto;
			lPoczta.Text = Lang.poczta;
			lPowiat.Text = Lang.powiat;
			lGmina.Text = Lang.gmina;
			lWojewodztwo.Text = Lang.województwo;

			//przyciski
			bZapisz.Text = Lang.Zapisz_do_JPK;
			bAnuluj.Text = Lang.Anuluj;
			bZapiszKopie.Text = Lang.Zapisz_kopię;
			bOdczytZKopii.Text = Lang.Odczyt_z_kopii;

			//faktury
			dgvFaktury.Columns["P1"			].HeaderText = Lang.DataJPK;
			dgvFaktury.Columns["P2A"		].HeaderText = Lang.NumerJPK;
			dgvFaktury.Columns["P3A"		].HeaderText = Lang.NazwaJPK;
			dgvFaktury.Columns["P3B"		].HeaderText = Lang.AdresJPK;
			dgvFaktury.Columns["P5A"		].HeaderText = Lang.Kod_nabywcyJPK;
			dgvFaktury.Columns["P5B"		].HeaderText = Lang.Numer_podatkowyJPK;
			dgvFaktury.Columns["P6"			].HeaderText = Lang.Data_zakończeniaJPK;
			dgvFaktury.Columns["P13_1"		].HeaderText = Lang.Suma_netto_podstJPK;
			dgvFaktury.Columns["P14_1"		].HeaderText = Lang.Kwota_netto_podstJPK;
			dgvFaktury.Columns["P13_2"		].HeaderText = Lang.Suma_st_BJPK;
			dgvFaktury.Columns["P14_2"		].HeaderText = Lang.Kwota_st_BJPK;
			dgvFaktury.Columns["P13_3"		].HeaderText = Lang.Suma_stCJPK;
			dgvFaktury.Columns["P14_3"		].HeaderText = Lang.Kwota_stCJPK;
			dgvFaktury.Columns["P13_6"		].HeaderText = Lang.Suma_sp0JPK;
			dgvFaktury.Columns["P13_7"		].HeaderText = Lang.Suma_sp_zwJPK;
			dgvFaktury.Columns["P15"		].HeaderText = Lang.NależnośćJPK;
			dgvFaktury.Columns["RodzajFaktury"].HeaderText = Lang.Rodzaj_fakturyJPK;
			dgvFaktury.Columns["PrzyczynaKorekty"].HeaderText = Lang.Przyczyna_korektyJPK;
			dgvFaktury.Columns["NrFaKorygowanej"].HeaderText = Lang.NrFaKorygowanejJPK;
			dgvFaktury.Columns["OkresFaKorygowanej"].HeaderText = Lang.Okres_fakturyJPK;
			dgvFaktury.Columns["ZALZaplata"].HeaderText = Lang.Zal_zapłataJPK;
			dgvFaktury.Columns["ZALPodatek"].HeaderText = Lang.Zal_podatekJPK;

			dgvPozycjeFaktur.Columns["P7"	].HeaderText = Lang.Nazwa_towaru_usługiJPK;
			dgvPozycjeFaktur.Columns["P2B"	].HeaderText = Lang.NumerJPK;
			dgvPozycjeFaktur.Columns["P8A"	].HeaderText = Lang.MiaraJPK;
			dgvPozycjeFaktur.Columns["P8B"	].HeaderText = Lang.IlośćJPK;
			dgvPozycjeFaktur.Columns["P9A"	].HeaderText = Lang.Cena_nettoJPK;
			dgvPozycjeFaktur.Columns["P9B"	].HeaderText = Lang.Cena_bruttoJPK;
			dgvPozycjeFaktur.Columns["P10"	].HeaderText = Lang.RabatyJPK;
			dgvPozycjeFaktur.Columns["P11"	].HeaderText = Lang.Wartość_nettoJPK;
			dgvPozycjeFaktur.Columns["P11A"	].HeaderText = Lang.Wartość_bruttoJPK;
			dgvPozycjeFaktur.Columns["P12"	].HeaderText = Lang.Stawka_podatkuJPK;

			// Data is loaded in the constructor, before Load fires, so the grids are already full
			// when SigmaJPKForm_Load fills the header tab.
			wczytajDane(listaFaktur);
		}

		/// <summary>
		/// Runs in two passes over the documents. The first pass adds one dgvFaktury row per
		/// document, with fields scraped from the printout and sums per rate letter. The second
		/// pass builds danePozycjiFaktur from the receipt lines. Both look up rates through
		/// aktualneStawkiVAT, and the second pass uses the table left by the last document of the
		/// first pass.
		/// </summary>
		private void wczytajDane(List<daneFakturySigma> listaFaktur)
		{
			faktury = listaFaktur;
			// Starting floor for the search for the latest date; an earlier date never replaces
			// it.
			DateTime najpozniejsza = new DateTime(2000, 1, 1);
			foreach (daneFakturySigma d in listaFaktur)
			{
				dgvFaktury.Rows.Add();

				// Builds the rate table. Text containing REZ or ZW becomes a marker constant. Any
				// other text is parsed from its second character on, divided by 100 and formatted
				// to two decimals; a tail that parses to 2300 gives 23 with two decimals.
				// Double.Parse throws on text that is none of these.
				aktualneStawkiVAT = new string[d.stawkiVAT.Length];
				for (int i = 0; i < aktualneStawkiVAT.Length; i++)
				{
					if (d.stawkiVAT[i].Contains("REZ"))
						aktualneStawkiVAT[i] = stawkaRezerwowa;
					else if (d.stawkiVAT[i].Contains("ZW"))
						aktualneStawkiVAT[i] = stawkaZwolniona;
					else
						aktualneStawkiVAT[i] = String.Format("{0:0.00}", Double.Parse(d.stawkiVAT[i].Substring(1), System.Globalization.NumberStyles.Any) / 100);
				}

				DataGridViewRow r = dgvFaktury.Rows[dgvFaktury.RowCount - 1];
				((DataGridViewComboBoxCell)r.Cells["RodzajFaktury"]).Items.AddRange(kolumnyFaktury);
				((DataGridViewComboBoxCell)r.Cells["RodzajFaktury"]).Value = ((DataGridViewComboBoxCell)r.Cells["RodzajFaktury"]).Items[0];

				r.Cells["P1"].Value = d.data;

				// The date must be in d.M.yyyy form, with a one- or two-digit day and month. Any
				// other text throws FormatException and stops loading.
				DateTime dataFaktury = DateTime.ParseExact(d.data, "d.M.yyyy", System.Globalization.CultureInfo.InvariantCulture);
				if (dataFaktury > najpozniejsza)
					najpozniejsza = dataFaktury;

				String ulica = "", powiat = "", info = "", numFaktury = "";
				// stan stays -1 until a line starting "Nabywca:" appears. The next lines then go,
				// in order, to ulica, to powiat, and then into info for all the rest. A blank line
				// ends the block.
				int stan = -1;
				foreach (String l in d.wydruk.Split(new char[]{'\n'}))
				{
					// A line containing both "FAKTURA " and " NR " gives the invoice number as its
					// last space-separated word, which is also written back into the document.
					// This check runs before the buyer state, so such a line is never taken as
					// buyer text.
					if (l.Contains("FAKTURA ") && l.Contains(" NR "))
					{
						String[] pl = l.TrimEnd().Split(' ');
						if (pl.Length > 0)
							d.numerFaktury = numFaktury = pl[pl.Length - 1];
						continue;
					}
					if (stan >= 0)
					{
						// A blank line ends the whole scan, so later lines are ignored, including
						// any later FAKTURA line.
						if (String.IsNullOrWhiteSpace(l))
						{
							break;
						}
						if (stan == 0)
						{
							ulica = l;
							stan++;
						}
						else if (stan == 1)
						{
							powiat = l;
							stan++;
						}
						else
						{
							info += l + " ";
							stan++;
						}
						continue;
					}
					if (l.StartsWith("Nabywca:"))
						stan = 0;
				}

				// Scraped values are placed by their position in the buyer block. The first line
				// goes to P5B, the second to P3A, and the rest, joined by spaces and trimmed, to
				// P3B. P6 gets the same date as P1.
				r.Cells["P2A"].Value = numFaktury;
				r.Cells["P3A"].Value = powiat;
				r.Cells["P3B"].Value = info.Trim();
				r.Cells["P5B"].Value = ulica;
				r.Cells["P6"].Value = d.data;

				// Seven slots, one per rate letter A..G: gross sums and the net and VAT amounts
				// derived from them.
				double[] brutto = new double[7];
				double[] netto = new double[7];
				double[] vat = new double[7];

				double bruttoPozycji = 0;

				foreach (LiniaParagonowa l in d.linieParagonowe)
				{
					// Lines with a blank stawka are skipped. The first letter minus 'A' picks the
					// slot, so a letter outside A..G throws IndexOutOfRangeException.
					// bruttoPozycji adds up every counted line and becomes P15.
					if (string.IsNullOrWhiteSpace(l.stawka))
						continue;
					brutto[l.stawka[0] - 'A'] += l.wartosc;
					bruttoPozycji += l.wartosc;
				}

				for (int i = 0; i < 7; i++)
				{
					double s;
					if (Double.TryParse(aktualneStawkiVAT[i], System.Globalization.NumberStyles.Any, null, out s))
					{
						// VAT is taken out of a gross amount as gross*s/(100+s), rounded to cents,
						// and the rest is net. Example: gross 123.00 with s = 23 gives vat
						// 123*23/123 = 23.00 and net 100.00.
						vat[i] = Math.Round(brutto[i] * s / (100 + s), 2);
						netto[i] = brutto[i] - vat[i];
					}
					else
					{
						// A marker rate produces no VAT. The gross amount of a ZW. slot is
						// assigned to net slot 4, shown as P13_7. Any other marker's gross goes to
						// slot 5, which no cell shows. These are assignments, so a later slot with
						// the same marker replaces the earlier value.
						if (aktualneStawkiVAT[i].Equals(stawkaZwolniona))
							netto[4] = brutto[i];
						else
							netto[5] = brutto[i];
					}
				}

				// A zero sum leaves the cell empty, and danePola then leaves the element out.
				// Slots 0..2 fill P13_1 through P14_3, the net of slot 3 fills P13_6 and the net
				// of slot 4 fills P13_7. P13_4 through P14_5 are left for the user to type.
				r.Cells["P13_1"].Value = netto[0] != 0 ? wartoscLiczby(netto[0]) : "";
				r.Cells["P14_1"].Value = vat[0] != 0 ? wartoscLiczby(vat[0]) : "";
				r.Cells["P13_2"].Value = netto[1] != 0 ? wartoscLiczby(netto[1]) : "";
				r.Cells["P14_2"].Value = vat[1] != 0 ? wartoscLiczby(vat[1]) : "";
				r.Cells["P13_3"].Value = netto[2] != 0 ? wartoscLiczby(netto[2]) : "";
				r.Cells["P14_3"].Value = vat[2] != 0 ? wartoscLiczby(vat[2]) : "";
				r.Cells["P13_6"].Value = netto[3] != 0 ? wartoscLiczby(netto[3]) : "";
				r.Cells["P13_7"].Value = netto[4] != 0 ? wartoscLiczby(netto[4]) : "";

				r.Cells["P15"].Value = wartoscLiczby(bruttoPozycji);
			}

			// The start label shows the first document's date as given. The end label shows the
			// latest date, reformatted as dd.MM.yyyy.
			lDataOd.Text = Lang.Data_od + listaFaktur[0].data;
			lDataDo.Text = Lang.Data_do + String.Format("{0:00}.{1:00}.{2:0000}", najpozniejsza.Day, najpozniejsza.Month, najpozniejsza.Year);
			// This parse uses the stricter dd.MM.yyyy pattern, so the first document's date must
			// have a two-digit day and month.
			dataOd = DateTime.ParseExact(listaFaktur[0].data, "dd.MM.yyyy", System.Globalization.CultureInfo.InvariantCulture);
			dataDo = najpozniejsza;

			// Counts the items added so far. A discount line edits the item at wierszDanePozycji -
			// 1, the last one added, which can belong to an earlier document. With no item added
			// yet the index is -1 and the call throws.
			int wierszDanePozycji = 0;
			for (int fn = 0; fn < listaFaktur.Count; fn++)
			{
				daneFakturySigma f = listaFaktur[fn];

				foreach (LiniaParagonowa l in f.linieParagonowe)
				{
					// A line with zero price and zero quantity is a discount on the item before
					// it. Its value is negated and stored as that item's rabat, and it gets no
					// item of its own.
					if (l.cena == 0 && l.ilosc == 0)
					{
						danePozycjiFaktur[wierszDanePozycji - 1].rabat = -l.wartosc;
						continue;
					}

					daneLiniiFaktury lf = new daneLiniiFaktury();

					// fn is both the document index and the dgvFaktury row index, because the
					// first pass added rows in the same order.
					lf.numerLiniiNaLiscieFaktur = fn;
					lf.numerFaktury = f.numerFaktury;
					lf.nazwaTowaru = l.nazwa;
					lf.miara = "";
					lf.ilosc = l.ilosc;

					double cena = 0;
					String stawkaVAT = "";
					// The letters A..G pick the rate text. Any other stawka leaves it empty, which
					// parseStawke turns into 0, so the item gets no VAT.
					switch (l.stawka)
					{
						case "A": stawkaVAT = aktualneStawkiVAT[0]; break;
						case "B": stawkaVAT = aktualneStawkiVAT[1]; break;
						case "C": stawkaVAT = aktualneStawkiVAT[2]; break;
						case "D": stawkaVAT = aktualneStawkiVAT[3]; break;
						case "E": stawkaVAT = aktualneStawkiVAT[4]; break;
						case "F": stawkaVAT = aktualneStawkiVAT[5]; break;
						case "G": stawkaVAT = aktualneStawkiVAT[6]; break;
					}
					double stawka = parseStawke(stawkaVAT);

					// Unit price and line total are split separately with the same formula, each
					// rounded to cents, so cenaNetto times ilosc need not equal wartoscNetto.
					// Example: a price of 10.00 at 23 gives vat 1.87 and net 8.13.
					double vat = Math.Round(l.cena * stawka / (100 + stawka), 2);
					cena = l.cena - vat;

					lf.cenaNetto = cena;
					lf.cenaBrutto = l.cena;
					lf.rabat = 0;

					vat = Math.Round(l.wartosc * stawka / (100 + stawka), 2);
					double wartosc = l.wartosc - vat;

					lf.wartoscNetto = wartosc;
					lf.wartoscBrutto = l.wartosc;

					lf.stawkaVAT = stawkaVAT;
					danePozycjiFaktur.Add(lf);
					wierszDanePozycji++;
				}
			}
		}

		private void BAnuluj_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Focuses the required control that is empty and turns it red while the modal error box is
		/// open. After the box closes, it waits 300 ms on the UI thread and restores the original
		/// colour.
		/// </summary>
		private void bladPoleWymagane(Control tb)
		{
			tb.Focus();
			Color kolor = tb.BackColor;
			tb.BackColor = Color.Red;
			MessageBox.Show(this, Lang.toPoleJestWymagane, Lang.Blad, MessageBoxButtons.OK, MessageBoxIcon.Error);
			Thread.Sleep(300);
			tb.BackColor = kolor;
		}

		/// <summary>
		/// Checks the header fields in tab order and stops at the first blank one; only tLokal may
		/// be empty. The header is written to n_jpk before the save dialog opens, so it is kept
		/// even if the user cancels. The XML is built as one string: root and header, a Faktura per
		/// row, FakturaCtrl, StawkiPodatku, every item, then FakturaWierszCtrl.
		/// </summary>
		private void BZapisz_Click(object sender, EventArgs e)
		{
			daneNaglowka n = new daneNaglowka();

			n.celZlozenia = nCelZlozenia.Value;
			if (string.IsNullOrWhiteSpace(tKodWaluty.Text))
			{
				bladPoleWymagane(tKodWaluty);
				return;
			}
			n.waluta = tKodWaluty.Text;
			if (string.IsNullOrWhiteSpace(tUS.Text))
			{
				bladPoleWymagane(tUS);
				return;
			}
			n.kodUS = tUS.Text;
			if (string.IsNullOrWhiteSpace(tNazwaFirmy.Text))
			{
				bladPoleWymagane(tNazwaFirmy);
				return;
			}
			n.nazwaFirmy = tNazwaFirmy.Text;
			if (string.IsNullOrWhiteSpace(tNIP.Text))
			{
				bladPoleWymagane(tNIP);
				return;
			}
			n.NIP = tNIP.Text;
			if (string.IsNullOrWhiteSpace(tRegon.Text))
			{
				bladPoleWymagane(tRegon);
				return;
			}
			n.REGON = tRegon.Text;
			if (string.IsNullOrWhiteSpace(tUlica.Text))
			{
				bladPoleWymagane(tUlica);
				return;
			}
			n.ulica = tUlica.Text;
			if (string.IsNullOrWhiteSpace(tNumer.Text))
			{
				bladPoleWymagane(tNumer);
				return;
			}
			n.numer = tNumer.Text;
			n.lokal = tLokal.Text;
			if (string.IsNullOrWhiteSpace(tKodPocztowy.Text))
			{
				bladPoleWymagane(tKodPocztowy);
				return;
			}
			n.kodPocztowy = tKodPocztowy.Text;
			if (string.IsNullOrWhiteSpace(tMiasto.Text))
			{
				bladPoleWymagane(tMiasto);
				return;
			}
			n.miasto = tMiasto.Text;
			if (string.IsNullOrWhiteSpace(tPoczta.Text))
			{
				bladPoleWymagane(tPoczta);
				return;
			}
			n.poczta = tPoczta.Text;
			if (string.IsNullOrWhiteSpace(tGmina.Text))
			{
				bladPoleWymagane(tGmina);
				return;
			}
			n.gmina = tGmina.Text;
			if (string.IsNullOrWhiteSpace(tPowiat.Text))
			{
				bladPoleWymagane(tPowiat);
				return;
			}
			n.powiat = tPowiat.Text;
			if (string.IsNullOrWhiteSpace(tWojewodztwo.Text))
			{
				bladPoleWymagane(tWojewodztwo);
				return;
			}
			n.wojewodztwo = tWojewodztwo.Text;

			// Sets the attributes to Archive only. This clears ReadOnly or Hidden, either of which
			// would make FileMode.Create throw.
			if (File.Exists(nazwaPlikuZDanymiNaglowka))
				File.SetAttributes(nazwaPlikuZDanymiNaglowka, FileAttributes.Archive);

			using (Stream nf = new FileStream(nazwaPlikuZDanymiNaglowka, FileMode.Create))
			{
				DataContractSerializer bf = new DataContractSerializer(typeof(daneNaglowka));
				bf.WriteObject(nf, n);
			}

			SaveFileDialog dialogSave = new SaveFileDialog();
			dialogSave.Title = Lang.Zapisz_plik;
			dialogSave.FileName = "";
			dialogSave.Filter = Lang.sigmaJPKXMLFile + "|*.xml";

			if (dialogSave.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
				return;

			// Null cells become empty strings, so danePola and the direct Value.ToString() calls
			// below do not throw on cells nobody touched.
			for (int i = 0; i < dgvFaktury.RowCount; i++)
			{
				for (int j = 0; j < dgvFaktury.ColumnCount; j++)
				{
					if (dgvFaktury[j, i].Value == null)
						dgvFaktury[j, i].Value = "";
				}
			}

			// Root element with the default, etd and xsi namespaces. The etd prefix declared here
			// is the one used by the etd: elements from zwrocDane.
			String t = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n" +
				"<JPK xmlns=\"http://jpk.mf.gov.pl/wzor/2019/03/21/03211/\" xmlns:etd=\"http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2018/08/24/eD/DefinicjeTypy/\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" " +
				"xsi:schemaLocation=\"http://jpk.mf.gov.pl/wzor/2019/03/21/03211/ " +
				"https://www.gov.pl/documents/2034621/2182793/Schemat_JPK_FA%282%29_v1-0.xsd\">\r\n";
			t += n.zwrocDane(String.Format("{0:0000}-{1:00}-{2:00}", dataOd.Year, dataOd.Month, dataOd.Day), String.Format("{0:0000}-{1:00}-{2:00}", dataDo.Year, dataDo.Month, dataDo.Day));

			// Sum of the rows' P15 values, written as WartoscFaktur.
			double podsumaBrutto = 0;

			foreach (DataGridViewRow row in dgvFaktury.Rows)
			{
				// Local function over the current row. It returns the element holding the escaped
				// cell text with commas turned into dots, or nothing when the cell is blank, so
				// optional columns drop out. The comma swap applies to any text, not only amounts.
				String danePola(String nazwaKolumny, String znacznik)
				{
					String wartosc = row.Cells[nazwaKolumny].Value.ToString();
					if (!String.IsNullOrWhiteSpace(wartosc))
					{
						return "<" + znacznik + ">" + System.Security.SecurityElement.Escape(wartosc).Replace(',', '.') + "</" + znacznik + ">\r\n";
					}
					else
					{
						return "";
					}
				}
				
				// A check box cell always produces an element. Only a value whose text is True, in
				// any case, gives true, so unset or blank cells give false.
				String danePolaLogicznego(String nazwaKolumny, String znacznik)
				{
					DataGridViewCheckBoxCell dgcb = row.Cells[nazwaKolumny] as DataGridViewCheckBoxCell;
					bool wart = dgcb.Value != null && dgcb.Value.ToString().Equals(Boolean.TrueString, StringComparison.OrdinalIgnoreCase);
					return "<" + znacznik + ">" + (wart ? "true" : "false") + "</" + znacznik + ">\r\n";
				}

				t += "<Faktura typ=\"G\">\r\n";

				String d = row.Cells["P1"].Value.ToString();
				// Date cells hold d.M.yyyy text and are rewritten here as yyyy-MM-dd. A P1 or P6
				// cell left empty makes ParseExact throw and stops the save.
				DateTime dt = DateTime.ParseExact(d, "d.M.yyyy", System.Globalization.CultureInfo.InvariantCulture);
				t += String.Format("<P_1>{0:0000}-{1:00}-{2:00}</P_1>\r\n", dt.Year, dt.Month, dt.Day);
				t += "<P_2A>" + System.Security.SecurityElement.Escape(row.Cells["P2A"].Value.ToString()) + "</P_2A>\r\n";
				t += danePola("P3A", "P_3A");
				t += danePola("P3B", "P_3B");
				// The seller's name, address and NIP come from the header for every invoice. P_3D
				// joins postal code, city, street and house number, without the flat number.
				t += "<P_3C>" + System.Security.SecurityElement.Escape(n.nazwaFirmy) + "</P_3C>\r\n";
				t += "<P_3D>" + n.kodPocztowy + " " + n.miasto + ", " + n.ulica + " " + n.numer + "</P_3D>\r\n";
				t += "<P_4B>" + n.NIP + "</P_4B>\r\n";
				d = row.Cells["P6"].Value.ToString();
				dt = DateTime.ParseExact(d, "d.M.yyyy", System.Globalization.CultureInfo.InvariantCulture);
				t += String.Format("<P_6>{0:0000}-{1:00}-{2:00}</P_6>\r\n", dt.Year, dt.Month, dt.Day);
				t += danePola("P13_1", "P_13_1");
				t += danePola("P14_1", "P_14_1");
				t += danePola("P13_2", "P_13_2");
				t += danePola("P14_2", "P_14_2");
				t += danePola("P13_3", "P_13_3");
				t += danePola("P14_3", "P_14_3");
				t += danePola("P13_4", "P_13_4");
				t += danePola("P14_4", "P_14_4");
				t += danePola("P13_5", "P_13_5");
				t += danePola("P14_5", "P_14_5");
				t += danePola("P13_6", "P_13_6");
				t += danePola("P13_7", "P_13_7");

				// P15 is parsed in the current culture with NumberStyles.Any for the control sum.
				// A blank or non-numeric cell throws here.
				podsumaBrutto += double.Parse(row.Cells["P15"].Value.ToString(), System.Globalization.NumberStyles.Any);
				// The argument is the cell's text, so it is written as stored with commas replaced
				// by dots; "246,00" becomes "246.00".
				t += String.Format("<P_15>{0:0.00}</P_15>\r\n", row.Cells["P15"].Value.ToString()).Replace(',', '.');
				t += danePolaLogicznego("P16", "P_16");
				t += danePolaLogicznego("P17", "P_17");
				t += danePolaLogicznego("P18", "P_18");
				t += danePolaLogicznego("P19", "P_19");
				t += danePola("P19A", "P_19A");
				t += danePola("P19B", "P_19B");
				t += danePola("P19C", "P_19C");
				t += danePolaLogicznego("P20", "P_20");
				t += danePola("P20A", "P_20A");
				t += danePola("P20B", "P_20B");
				t += danePolaLogicznego("P21", "P_21");
				t += danePola("P21A", "P_21A");
				t += danePola("P21B", "P_21B");
				t += danePola("P21C", "P_21C");
				d = row.Cells["P22A"].Value.ToString();
				// P_22A is optional. A blank cell is skipped; otherwise it is reformatted like the
				// other dates.
				if (!String.IsNullOrWhiteSpace(d))
				{
					dt = DateTime.ParseExact(d, "d.M.yyyy", System.Globalization.CultureInfo.InvariantCulture);
					t += String.Format("<P_22A>{0:0000}-{1:00}-{2:00}</P_22A>\r\n", dt.Year, dt.Month, dt.Day);
				}
					
				t += danePola("P22B", "P_22B");
				t += danePola("P22C", "P_22C");
				t += danePolaLogicznego("P23", "P_23");
				t += danePolaLogicznego("P106E2", "P_106E_2");
				t += danePolaLogicznego("P106E3", "P_106E_3");
				t += danePola("P106E3A", "P_106E_3A");
				t += danePola("RodzajFaktury", "RodzajFaktury");
				t += danePola("PrzyczynaKorekty", "PrzyczynaKorekty");
				t += danePola("NrFaKorygowanej", "NrFaKorygowanej");
				t += danePola("OkresFaKorygowanej", "OkresFaKorygowanej");
				t += danePola("ZALZaplata", "ZALZaplata");
				t += danePola("ZALPodatek", "ZALPodatek");

				t += "</Faktura>\r\n";
			}

			t += "<FakturaCtrl>\r\n";
			// LiczbaFaktur counts all grid rows, the same number as the Faktura elements written
			// above.
			t += "<LiczbaFaktur>" + dgvFaktury.RowCount.ToString() + "</LiczbaFaktur>\r\n";
			t += "<WartoscFaktur>" + String.Format("{0:0.00}", podsumaBrutto).Replace(',', '.') + "</WartoscFaktur>\r\n";
			t += "</FakturaCtrl>\r\n";
			t += "<StawkiPodatku>\r\n";
			// StawkiPodatku takes the first five entries of aktualneStawkiVAT. Each is parsed with
			// parseStawke, where a marker gives 0, divided by 100 and written with two decimals
			// and a dot, so a stored 23 gives 0.23.
			t += String.Format("<Stawka1>{0:0.00}</Stawka1>\r\n", parseStawke(aktualneStawkiVAT[0]) / 100).Replace(',', '.');
			t += String.Format("<Stawka2>{0:0.00}</Stawka2>\r\n", parseStawke(aktualneStawkiVAT[1]) / 100).Replace(',', '.');
			t += String.Format("<Stawka3>{0:0.00}</Stawka3>\r\n", parseStawke(aktualneStawkiVAT[2]) / 100).Replace(',', '.');
			t += String.Format("<Stawka4>{0:0.00}</Stawka4>\r\n", parseStawke(aktualneStawkiVAT[3]) / 100).Replace(',', '.');
			t += String.Format("<Stawka5>{0:0.00}</Stawka5>\r\n", parseStawke(aktualneStawkiVAT[4]) / 100).Replace(',', '.');

			t += "</StawkiPodatku>\r\n";

			// Called directly so that edits still in dgvPozycjeFaktur are copied into
			// danePozycjiFaktur before the items are written. It also rebuilds the lower grid for
			// the current selection.
			DgvFaktury_SelectionChanged(this, EventArgs.Empty);
			double pozycjeNetto = 0;
			// Every item is written, whichever row is selected. WartoscWierszyFaktur is the sum of
			// their wartoscNetto.
			foreach (daneLiniiFaktury lf in danePozycjiFaktur)
			{
				pozycjeNetto += lf.wartoscNetto;
				t += lf.daneFaktury();
			}

			t += "<FakturaWierszCtrl>\r\n";
			t += "<LiczbaWierszyFaktur>" + danePozycjiFaktur.Count.ToString() + "</LiczbaWierszyFaktur>\r\n";
			t += "<WartoscWierszyFaktur>" + String.Format("{0:0.00}", pozycjeNetto).Replace(',', '.') + "</WartoscWierszyFaktur>\r\n";
			t += "</FakturaWierszCtrl>\r\n";
			t += "</JPK>";
			// UTF8Encoding(false) writes no byte-order mark, so the file starts directly with the
			// XML declaration.
			File.WriteAllText(dialogSave.FileName, t, new UTF8Encoding(false));
			MessageBox.Show(this, Lang.Plik_zostal_zapisany_prawidlowo, Lang.Informacja, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// Fills the header tab from n_jpk when that file exists; a file that does not deserialize
		/// falls back to the defaults. Other errors, such as a locked file, are not caught here.
		/// </summary>
		private void SigmaJPKForm_Load(object sender, EventArgs e)
		{
			daneNaglowka n = new daneNaglowka();
			if (File.Exists(nazwaPlikuZDanymiNaglowka))
			{
				File.SetAttributes(nazwaPlikuZDanymiNaglowka, FileAttributes.Archive);
				using (Stream zf = new FileStream(nazwaPlikuZDanymiNaglowka, FileMode.Open))
				{
					DataContractSerializer bf = new DataContractSerializer(typeof(daneNaglowka));
					try
					{
						n = (daneNaglowka)bf.ReadObject(zf);
					}
					catch (SerializationException)
					{
						n = new daneNaglowka();
					}
				}
			}

			// celZlozenia must be within 1..1000, or setting the NumericUpDown throws.
			nCelZlozenia.Value = n.celZlozenia;
			tKodWaluty.Text = n.waluta;
			tUS.Text = n.kodUS;
			tNazwaFirmy.Text = n.nazwaFirmy;
			tNIP.Text = n.NIP;
			tRegon.Text = n.REGON;
			tUlica.Text = n.ulica;
			tNumer.Text = n.numer;
			tLokal.Text = n.lokal;
			tKodPocztowy.Text = n.kodPocztowy;
			tMiasto.Text = n.miasto;
			tPoczta.Text = n.poczta;
			tGmina.Text = n.gmina;
			tPowiat.Text = n.powiat;
			tWojewodztwo.Text = n.wojewodztwo;
			lNazwaUrzedu.Text = taxOfficeChooser.nazwaUS(n.kodUS);
		}

		private void BWybierzUS_Click(object sender, EventArgs e)
		{
			taxOfficeChooser tcf = new taxOfficeChooser();
			// Only an OK result changes the office code and the name label.
			if (tcf.ShowDialog(this) == DialogResult.OK)
			{
				tUS.Text = tcf.wybranyKod;
				lNazwaUrzedu.Text = taxOfficeChooser.nazwaUS(tcf.wybranyKod);
			}
		}

		/// <summary>
		/// Row index -1 comes from header clicks and is ignored. Otherwise the document's printout
		/// opens in a modal wydruki window.
		/// </summary>
		private void pokazFakture(int numerFaktury)
		{
			if (numerFaktury < 0)
				return;
			wydruki pwf = new wydruki(true, new String[] { faktury[numerFaktury].wydruk }, "", false, false, false);
			pwf.ustawTytul("Podgląd");
			pwf.ShowDialog(this);
		}

		private void DgvFaktury_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
		}

		private void DgvFaktury_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			// Only clicks in column 0, the image column, open the preview.
			if (e.ColumnIndex == 0)
				pokazFakture(e.RowIndex);
		}

		/// <summary>
		/// Two-decimal text in the current culture. Values written with it are read back with
		/// parseStawke or Double.Parse under the same culture.
		/// </summary>
		private String wartoscLiczby(double x)
		{
			return String.Format("{0:0.00}", x);
		}

		/// <summary>
		/// Writes every lower-grid row back into danePozycjiFaktur through numeryPozycji, then
		/// clears both and refills them with the items whose numerLiniiNaLiscieFaktur equals a
		/// selected row's Index. MultiSelect is off, so at most one row is selected.
		/// </summary>
		private void DgvFaktury_SelectionChanged(object sender, EventArgs e)
		{
			for (int i = 0; i < dgvPozycjeFaktur.RowCount; i++)
			{
				int wn = numeryPozycji[i];
				DataGridViewRow wiersz = dgvPozycjeFaktur.Rows[i];
				// Numeric cells are parsed again through parseStawke, so text that does not parse
				// becomes 0. Every cell read here is filled when its row is added below, so Value
				// is never null.
				danePozycjiFaktur[wn].nazwaTowaru = wiersz.Cells["P7"].Value.ToString();
				danePozycjiFaktur[wn].miara = wiersz.Cells["P8A"].Value.ToString();
				danePozycjiFaktur[wn].ilosc = parseStawke(wiersz.Cells["P8B"].Value.ToString());
				danePozycjiFaktur[wn].cenaNetto = parseStawke(wiersz.Cells["P9A"].Value.ToString());
				danePozycjiFaktur[wn].cenaBrutto = parseStawke(wiersz.Cells["P9B"].Value.ToString());
				danePozycjiFaktur[wn].rabat = parseStawke(wiersz.Cells["P10"].Value.ToString());
				danePozycjiFaktur[wn].wartoscNetto = parseStawke(wiersz.Cells["P11"].Value.ToString());
				danePozycjiFaktur[wn].wartoscBrutto = parseStawke(wiersz.Cells["P11A"].Value.ToString());
				danePozycjiFaktur[wn].stawkaVAT = wiersz.Cells["P12"].Value.ToString();
			}
			// The mapping is cleared together with the rows; otherwise the next write-back would
			// use indices from an earlier selection.
			numeryPozycji.Clear();
			dgvPozycjeFaktur.Rows.Clear();

			foreach (DataGridViewRow dgvr in dgvFaktury.Rows)
			{
				if (!dgvr.Selected)
					continue;

				int nrAktualny = dgvr.Index;
				int nrWPozycjach = -1;

				for (int i = 0; i < danePozycjiFaktur.Count; i++)
				{
					if (danePozycjiFaktur[i].numerLiniiNaLiscieFaktur != nrAktualny)
						continue;

					numeryPozycji.Add(i);
					dgvPozycjeFaktur.Rows.Add();
					nrWPozycjach++;

					daneLiniiFaktury dlf = danePozycjiFaktur[i];
					// P2B repeats the selected row's invoice number and is never read back into
					// the item.
					dgvPozycjeFaktur.Rows[nrWPozycjach].Cells["P2B"].Value = dgvr.Cells["P2A"].Value;
					dgvPozycjeFaktur.Rows[nrWPozycjach].Cells["P7"].Value = dlf.nazwaTowaru;
					dgvPozycjeFaktur.Rows[nrWPozycjach].Cells["P8A"].Value = dlf.miara;
					dgvPozycjeFaktur.Rows[nrWPozycjach].Cells["P8B"].Value = dlf.ilosc;
					dgvPozycjeFaktur.Rows[nrWPozycjach].Cells["P9A"].Value = wartoscLiczby(dlf.cenaNetto);
					dgvPozycjeFaktur.Rows[nrWPozycjach].Cells["P9B"].Value = wartoscLiczby(dlf.cenaBrutto);
					dgvPozycjeFaktur.Rows[nrWPozycjach].Cells["P10"].Value = wartoscLiczby(dlf.rabat);
					dgvPozycjeFaktur.Rows[nrWPozycjach].Cells["P11"].Value = wartoscLiczby(dlf.wartoscNetto);
					dgvPozycjeFaktur.Rows[nrWPozycjach].Cells["P11A"].Value = wartoscLiczby(dlf.wartoscBrutto);
					dgvPozycjeFaktur.Rows[nrWPozycjach].Cells["P12"].Value = dlf.stawkaVAT;
				}
			}
		}

		/// <summary>
		/// Parses any number, not only rates, in the current culture with NumberStyles.Any. Null,
		/// empty or unparseable text returns 0 instead of throwing.
		/// </summary>
		private double parseStawke(String stawka)
		{
			try
			{
				return Double.Parse(stawka, System.Globalization.NumberStyles.Any);
			}
			catch
			{
				return 0;
			}
		}

		private void DgvPozycjeFaktur_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
		}

		/// <summary>
		/// Content of a copy file: the cell texts of each invoice row and the full item list.
		/// String[] is declared as a known type so the object[] entries are written and read back
		/// as String[].
		/// </summary>
		[Serializable]
		private class daneZapamietane
		{
			public List<object[]> faktury;
			public List<daneLiniiFaktury> danePozycjiFaktur;
		}

		/// <summary>
		/// The item list is stored by reference with its current values. Edits still sitting in the
		/// lower grid are included only if a selection change has already written them back.
		/// </summary>
		private void BZapiszKopie_Click(object sender, EventArgs e)
		{
			daneZapamietane dz = new daneZapamietane();
			dz.faktury = new List<object[]>();
			dz.danePozycjiFaktur = danePozycjiFaktur;
			foreach (DataGridViewRow rf in dgvFaktury.Rows)
			{
				// Column 0 is the image column and is skipped, leaving t[0] null. The array is a
				// String[], so every cell value is stored as its text, or null when empty.
				object[] t = new String[rf.Cells.Count];
				for (int i = 1; i < t.Length; i++)
					t[i] = rf.Cells[i].Value?.ToString();
				dz.faktury.Add(t);
			}

			SaveFileDialog dialogSave = new SaveFileDialog();
			dialogSave.Title = Lang.Zapisz_plik;
			dialogSave.FileName = "";
			dialogSave.Filter = Lang.Filtr_Wszystkie_Pliki + "|*.*";

			if (dialogSave.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
				return;

			// FileMode.Create replaces any existing file of that name.
			using (Stream df = new FileStream(dialogSave.FileName, FileMode.Create))
			{
				DataContractSerializer bf = new DataContractSerializer(typeof(daneZapamietane), new Type[] { typeof(String[]) });
				bf.WriteObject(df, dz);
			}

			MessageBox.Show(this, Lang.Plik_zostal_zapisany_prawidlowo, Lang.Informacja, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// Replaces both grids and danePozycjiFaktur with the contents of the copy file; faktury
		/// and aktualneStawkiVAT keep their loaded values. A file that fails to deserialize throws
		/// out of the handler.
		/// </summary>
		private void BOdczytZKopii_Click(object sender, EventArgs e)
		{
			OpenFileDialog dialogOtworz = new OpenFileDialog();
			dialogOtworz.Title = Lang.otworzPlikTytul;
			dialogOtworz.CheckFileExists = true;
			if (dialogOtworz.ShowDialog() != System.Windows.Forms.DialogResult.OK)
				return;

			daneZapamietane dz = null;
			if (File.Exists(dialogOtworz.FileName))
			{
				File.SetAttributes(dialogOtworz.FileName, FileAttributes.Archive);
				using (Stream df = new FileStream(dialogOtworz.FileName, FileMode.Open))
				{
					DataContractSerializer bf = new DataContractSerializer(typeof(daneZapamietane), new Type[] { typeof(String[]) });
					dz = (daneZapamietane)bf.ReadObject(df);
				}
			}

			dgvFaktury.Rows.Clear();
			dgvPozycjeFaktur.Rows.Clear();

			danePozycjiFaktur = dz.danePozycjiFaktur;
			foreach (object[] a in dz.faktury)
			{
				String[] tstr = (String[])a;
				dgvFaktury.Rows.Add();
				// Column 0 is skipped, as when saving. Values are restored by position, so the
				// column order must match the one used when the file was written.
				for (int i = 1; i < tstr.Length; i++)
					dgvFaktury.Rows[dgvFaktury.RowCount - 1].Cells[i].Value = tstr[i];
			}

			// Moves the current cell to the first row so the item grid follows that row. An empty
			// file has no row 0, and this line throws.
			dgvFaktury.CurrentCell = dgvFaktury[0, 0];
			MessageBox.Show(this, Lang.Plik_zostal_wczytany, Lang.Informacja, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private void Taby_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The copy buttons are shown only on the invoices tab, index 1.
			bZapiszKopie.Visible = bOdczytZKopii.Visible = taby.SelectedIndex == 1;
		}

		/// <summary>
		/// Editing P2A copies the new number into every shown item's P2B, while the stored items
		/// keep their numerFaktury. Editing P22A or P6 turns dashes and slashes into dots, requires
		/// d.M.yyyy, and rewrites the value with a two-digit day and month. A rejected date empties
		/// the cell.
		/// </summary>
		private void DgvFaktury_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			String kolumna = dgvFaktury.Columns[e.ColumnIndex].Name;

			if (kolumna.Equals("P2A"))
			{
				for (int i = 0; i < dgvPozycjeFaktur.RowCount; i++)
				{
					dgvPozycjeFaktur.Rows[i].Cells["P2B"].Value = dgvFaktury.CurrentRow.Cells["P2A"].Value;
				}
				return;
			}

			if (kolumna.Equals("P22A") || kolumna.Equals("P6"))
			{
				Object o = dgvFaktury[e.ColumnIndex, e.RowIndex].Value;
				if (o != null)
				{
					String s = o.ToString().Replace('-', '.').Replace('/', '.');
					DateTime data;
					if (!DateTime.TryParseExact(s, "d.M.yyyy", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AssumeLocal, out data))
					{
						MessageBox.Show(this, Lang.W_tej_kolumnie_musi_byc_data, Lang.Informacja, MessageBoxButtons.OK, MessageBoxIcon.Information);
						dgvFaktury[e.ColumnIndex, e.RowIndex].Value = "";
						return;
					}
					dgvFaktury[e.ColumnIndex, e.RowIndex].Value = String.Format("{0:00}.{1:00}.{2:0000}", data.Day, data.Month, data.Year);
				}
			}
		}

		private void tUS_Leave(object sender, EventArgs e)
		{
			// Looks up the office name again whenever the code box loses focus, so typed codes
			// update the label as well as chosen ones.
			lNazwaUrzedu.Text = taxOfficeChooser.nazwaUS(tUS.Text);
		}

		private void DgvFaktury_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			// Only combo cells are handled: the three choices are added to the cell again and the
			// event is cancelled. Errors in other cells get the grid's default handling.
			if (dgvFaktury[e.ColumnIndex, e.RowIndex] is DataGridViewComboBoxCell)
			{
				((DataGridViewComboBoxCell)dgvFaktury[e.ColumnIndex, e.RowIndex]).Items.AddRange(kolumnyFaktury);
				e.Cancel = true;
			}
		}

		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: two tabs, header fields with input masks (a four-digit office code,
		/// ten-digit NIP, nine-digit REGON and a 00-000 postal code), and two grids. The code above
		/// looks up the column Names set here. The invoice grid's column order also fixes the
		/// layout of copy files, which store cells by position.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(sigmaJPKForm));
			this.lCelZlozenia = new System.Windows.Forms.Label();
			this.nCelZlozenia = new System.Windows.Forms.NumericUpDown();
			this.lDataOd = new System.Windows.Forms.Label();
			this.lDataDo = new System.Windows.Forms.Label();
			this.lKodWaluty = new System.Windows.Forms.Label();
			this.tKodWaluty = new System.Windows.Forms.TextBox();
			this.taby = new System.Windows.Forms.TabControl();
			this.tabNaglowek = new System.Windows.Forms.TabPage();
			this.tPoczta = new System.Windows.Forms.TextBox();
			this.lPoczta = new System.Windows.Forms.Label();
			this.tWojewodztwo = new System.Windows.Forms.TextBox();
			this.lWojewodztwo = new System.Windows.Forms.Label();
			this.tPowiat = new System.Windows.Forms.TextBox();
			this.lPowiat = new System.Windows.Forms.Label();
			this.tGmina = new System.Windows.Forms.TextBox();
			this.lGmina = new System.Windows.Forms.Label();
			this.tMiasto = new System.Windows.Forms.TextBox();
			this.lMiasto = new System.Windows.Forms.Label();
			this.tKodPocztowy = new System.Windows.Forms.MaskedTextBox();
			this.lKod = new System.Windows.Forms.Label();
			this.tLokal = new System.Windows.Forms.TextBox();
			this.lLokal = new System.Windows.Forms.Label();
			this.tNumer = new System.Windows.Forms.TextBox();
			this.lNumer = new System.Windows.Forms.Label();
			this.tUlica = new System.Windows.Forms.TextBox();
			this.lUlica = new System.Windows.Forms.Label();
			this.tRegon = new System.Windows.Forms.MaskedTextBox();
			this.lRegon = new System.Windows.Forms.Label();
			this.tNIP = new System.Windows.Forms.MaskedTextBox();
			this.lNIP = new System.Windows.Forms.Label();
			this.tNazwaFirmy = new System.Windows.Forms.TextBox();
			this.lNazwaFirmy = new System.Windows.Forms.Label();
			this.tUS = new System.Windows.Forms.MaskedTextBox();
			this.bWybierzUS = new System.Windows.Forms.Button();
			this.lUrzadSkarbowy = new System.Windows.Forms.Label();
			this.tabFaktury = new System.Windows.Forms.TabPage();
			this.dgvPozycjeFaktur = new System.Windows.Forms.DataGridView();
			this.P2B = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.P7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.P8A = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.P8B = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.P9A = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.P9B = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.P10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.P11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.P11A = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.P12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dgvFaktury = new System.Windows.Forms.DataGridView();
			this.Wydruk = new System.Windows.Forms.DataGridViewImageColumn();
			this.POZYCJE = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.P1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.P2A = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.P3A = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.P3B = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.P5A = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.P5B = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.P6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.P13_1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.P14_1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.P13_2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.P14_2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.P13_3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.P14_3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.P13_4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.P14_4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.P13_5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.P14_5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.P13_6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.P13_7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.P15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.P16 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.P17 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.P18 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.P19 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.P19A = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.P19B = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.P19C = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.P20 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.P20A = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.P20B = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.P21 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.P21A = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.P21B = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.P21C = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.P22A = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.P22B = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.P22C = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.P23 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.P106E2 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.P106E3 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.P106E3A = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.RodzajFaktury = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.PrzyczynaKorekty = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.NrFaKorygowanej = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.OkresFaKorygowanej = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ZALZaplata = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ZALPodatek = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.bZapisz = new System.Windows.Forms.Button();
			this.bAnuluj = new System.Windows.Forms.Button();
			this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
			this.bZapiszKopie = new System.Windows.Forms.Button();
			this.bOdczytZKopii = new System.Windows.Forms.Button();
			this.lNazwaUrzedu = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.nCelZlozenia)).BeginInit();
			this.taby.SuspendLayout();
			this.tabNaglowek.SuspendLayout();
			this.tabFaktury.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvPozycjeFaktur)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvFaktury)).BeginInit();
			this.SuspendLayout();
			// 
			// lCelZlozenia
			// 
			this.lCelZlozenia.AutoSize = true;
			this.lCelZlozenia.Location = new System.Drawing.Point(15, 19);
			this.lCelZlozenia.Name = "lCelZlozenia";
			this.lCelZlozenia.Size = new System.Drawing.Size(65, 13);
			this.lCelZlozenia.TabIndex = 0;
			this.lCelZlozenia.Text = "Cel złożenia";
			// 
			// nCelZlozenia
			// 
			this.nCelZlozenia.Location = new System.Drawing.Point(86, 13);
			this.nCelZlozenia.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
			this.nCelZlozenia.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.nCelZlozenia.Name = "nCelZlozenia";
			this.nCelZlozenia.Size = new System.Drawing.Size(48, 20);
			this.nCelZlozenia.TabIndex = 1;
			this.nCelZlozenia.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.nCelZlozenia.Value = new decimal(new int[] { 1, 0, 0, 0 });
			// 
			// lDataOd
			// 
			this.lDataOd.AutoSize = true;
			this.lDataOd.Location = new System.Drawing.Point(20, 42);
			this.lDataOd.Name = "lDataOd";
			this.lDataOd.Size = new System.Drawing.Size(85, 13);
			this.lDataOd.TabIndex = 2;
			this.lDataOd.Text = "Data od: rrmmdd";
			// 
			// lDataDo
			// 
			this.lDataDo.AutoSize = true;
			this.lDataDo.Location = new System.Drawing.Point(20, 65);
			this.lDataDo.Name = "lDataDo";
			this.lDataDo.Size = new System.Drawing.Size(85, 13);
			this.lDataDo.TabIndex = 3;
			this.lDataDo.Text = "Data do: rrmmdd";
			// 
			// lKodWaluty
			// 
			this.lKodWaluty.AutoSize = true;
			this.lKodWaluty.Location = new System.Drawing.Point(22, 95);
			this.lKodWaluty.Name = "lKodWaluty";
			this.lKodWaluty.Size = new System.Drawing.Size(59, 13);
			this.lKodWaluty.TabIndex = 4;
			this.lKodWaluty.Text = "Kod waluty";
			// 
			// tKodWaluty
			// 
			this.tKodWaluty.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.tKodWaluty.Location = new System.Drawing.Point(87, 92);
			this.tKodWaluty.MaxLength = 3;
			this.tKodWaluty.Name = "tKodWaluty";
			this.tKodWaluty.Size = new System.Drawing.Size(62, 20);
			this.tKodWaluty.TabIndex = 5;
			this.tKodWaluty.Text = "PLN";
			// 
			// taby
			// 
			this.taby.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.taby.Controls.Add(this.tabNaglowek);
			this.taby.Controls.Add(this.tabFaktury);
			this.taby.Location = new System.Drawing.Point(0, 0);
			this.taby.Name = "taby";
			this.taby.SelectedIndex = 0;
			this.taby.Size = new System.Drawing.Size(976, 482);
			this.taby.TabIndex = 6;
			this.taby.SelectedIndexChanged += new System.EventHandler(this.Taby_SelectedIndexChanged);
			// 
			// tabNaglowek
			// 
			this.tabNaglowek.AutoScroll = true;
			this.tabNaglowek.Controls.Add(this.lNazwaUrzedu);
			this.tabNaglowek.Controls.Add(this.tPoczta);
			this.tabNaglowek.Controls.Add(this.lPoczta);
			this.tabNaglowek.Controls.Add(this.tWojewodztwo);
			this.tabNaglowek.Controls.Add(this.lWojewodztwo);
			this.tabNaglowek.Controls.Add(this.tPowiat);
			this.tabNaglowek.Controls.Add(this.lPowiat);
			this.tabNaglowek.Controls.Add(this.tGmina);
			this.tabNaglowek.Controls.Add(this.lGmina);
			this.tabNaglowek.Controls.Add(this.tMiasto);
			this.tabNaglowek.Controls.Add(this.lMiasto);
			this.tabNaglowek.Controls.Add(this.tKodPocztowy);
			this.tabNaglowek.Controls.Add(this.lKod);
			this.tabNaglowek.Controls.Add(this.tLokal);
			this.tabNaglowek.Controls.Add(this.lLokal);
			this.tabNaglowek.Controls.Add(this.tNumer);
			this.tabNaglowek.Controls.Add(this.lNumer);
			this.tabNaglowek.Controls.Add(this.tUlica);
			this.tabNaglowek.Controls.Add(this.lUlica);
			this.tabNaglowek.Controls.Add(this.tRegon);
			this.tabNaglowek.Controls.Add(this.lRegon);
			this.tabNaglowek.Controls.Add(this.tNIP);
			this.tabNaglowek.Controls.Add(this.lNIP);
			this.tabNaglowek.Controls.Add(this.tNazwaFirmy);
			this.tabNaglowek.Controls.Add(this.lNazwaFirmy);
			this.tabNaglowek.Controls.Add(this.tUS);
			this.tabNaglowek.Controls.Add(this.bWybierzUS);
			this.tabNaglowek.Controls.Add(this.lUrzadSkarbowy);
			this.tabNaglowek.Controls.Add(this.lDataOd);
			this.tabNaglowek.Controls.Add(this.tKodWaluty);
			this.tabNaglowek.Controls.Add(this.lCelZlozenia);
			this.tabNaglowek.Controls.Add(this.lKodWaluty);
			this.tabNaglowek.Controls.Add(this.nCelZlozenia);
			this.tabNaglowek.Controls.Add(this.lDataDo);
			this.tabNaglowek.Location = new System.Drawing.Point(4, 22);
			this.tabNaglowek.Name = "tabNaglowek";
			this.tabNaglowek.Padding = new System.Windows.Forms.Padding(3);
			this.tabNaglowek.Size = new System.Drawing.Size(968, 456);
			this.tabNaglowek.TabIndex = 0;
			this.tabNaglowek.Text = "Nagłówek";
			this.tabNaglowek.UseVisualStyleBackColor = true;
			// 
			// tPoczta
			// 
			this.tPoczta.Location = new System.Drawing.Point(113, 331);
			this.tPoczta.MaxLength = 250;
			this.tPoczta.Name = "tPoczta";
			this.tPoczta.Size = new System.Drawing.Size(414, 20);
			this.tPoczta.TabIndex = 26;
			// 
			// lPoczta
			// 
			this.lPoczta.AutoSize = true;
			this.lPoczta.Location = new System.Drawing.Point(36, 336);
			this.lPoczta.Name = "lPoczta";
			this.lPoczta.Size = new System.Drawing.Size(39, 13);
			this.lPoczta.TabIndex = 32;
			this.lPoczta.Text = "poczta";
			// 
			// tWojewodztwo
			// 
			this.tWojewodztwo.Location = new System.Drawing.Point(113, 418);
			this.tWojewodztwo.MaxLength = 250;
			this.tWojewodztwo.Name = "tWojewodztwo";
			this.tWojewodztwo.Size = new System.Drawing.Size(414, 20);
			this.tWojewodztwo.TabIndex = 31;
			// 
			// lWojewodztwo
			// 
			this.lWojewodztwo.AutoSize = true;
			this.lWojewodztwo.Location = new System.Drawing.Point(36, 422);
			this.lWojewodztwo.Name = "lWojewodztwo";
			this.lWojewodztwo.Size = new System.Drawing.Size(71, 13);
			this.lWojewodztwo.TabIndex = 30;
			this.lWojewodztwo.Text = "województwo";
			// 
			// tPowiat
			// 
			this.tPowiat.Location = new System.Drawing.Point(113, 386);
			this.tPowiat.MaxLength = 250;
			this.tPowiat.Name = "tPowiat";
			this.tPowiat.Size = new System.Drawing.Size(414, 20);
			this.tPowiat.TabIndex = 28;
			// 
			// lPowiat
			// 
			this.lPowiat.AutoSize = true;
			this.lPowiat.Location = new System.Drawing.Point(36, 390);
			this.lPowiat.Name = "lPowiat";
			this.lPowiat.Size = new System.Drawing.Size(38, 13);
			this.lPowiat.TabIndex = 28;
			this.lPowiat.Text = "powiat";
			// 
			// tGmina
			// 
			this.tGmina.Location = new System.Drawing.Point(113, 360);
			this.tGmina.MaxLength = 250;
			this.tGmina.Name = "tGmina";
			this.tGmina.Size = new System.Drawing.Size(414, 20);
			this.tGmina.TabIndex = 27;
			// 
			// lGmina
			// 
			this.lGmina.AutoSize = true;
			this.lGmina.Location = new System.Drawing.Point(36, 364);
			this.lGmina.Name = "lGmina";
			this.lGmina.Size = new System.Drawing.Size(35, 13);
			this.lGmina.TabIndex = 26;
			this.lGmina.Text = "gmina";
			// 
			// tMiasto
			// 
			this.tMiasto.Location = new System.Drawing.Point(113, 305);
			this.tMiasto.MaxLength = 250;
			this.tMiasto.Name = "tMiasto";
			this.tMiasto.Size = new System.Drawing.Size(414, 20);
			this.tMiasto.TabIndex = 25;
			// 
			// lMiasto
			// 
			this.lMiasto.AutoSize = true;
			this.lMiasto.Location = new System.Drawing.Point(36, 309);
			this.lMiasto.Name = "lMiasto";
			this.lMiasto.Size = new System.Drawing.Size(37, 13);
			this.lMiasto.TabIndex = 24;
			this.lMiasto.Text = "miasto";
			// 
			// tKodPocztowy
			// 
			this.tKodPocztowy.Location = new System.Drawing.Point(113, 275);
			this.tKodPocztowy.Mask = "00-000";
			this.tKodPocztowy.Name = "tKodPocztowy";
			this.tKodPocztowy.ShortcutsEnabled = false;
			this.tKodPocztowy.Size = new System.Drawing.Size(126, 20);
			this.tKodPocztowy.TabIndex = 23;
			// 
			// lKod
			// 
			this.lKod.AutoSize = true;
			this.lKod.Location = new System.Drawing.Point(36, 275);
			this.lKod.Name = "lKod";
			this.lKod.Size = new System.Drawing.Size(25, 13);
			this.lKod.TabIndex = 22;
			this.lKod.Text = "kod";
			// 
			// tLokal
			// 
			this.tLokal.Location = new System.Drawing.Point(355, 245);
			this.tLokal.MaxLength = 20;
			this.tLokal.Name = "tLokal";
			this.tLokal.Size = new System.Drawing.Size(91, 20);
			this.tLokal.TabIndex = 21;
			// 
			// lLokal
			// 
			this.lLokal.AutoSize = true;
			this.lLokal.Location = new System.Drawing.Point(278, 249);
			this.lLokal.Name = "lLokal";
			this.lLokal.Size = new System.Drawing.Size(29, 13);
			this.lLokal.TabIndex = 20;
			this.lLokal.Text = "lokal";
			// 
			// tNumer
			// 
			this.tNumer.Location = new System.Drawing.Point(113, 245);
			this.tNumer.MaxLength = 20;
			this.tNumer.Name = "tNumer";
			this.tNumer.Size = new System.Drawing.Size(91, 20);
			this.tNumer.TabIndex = 19;
			// 
			// lNumer
			// 
			this.lNumer.AutoSize = true;
			this.lNumer.Location = new System.Drawing.Point(36, 249);
			this.lNumer.Name = "lNumer";
			this.lNumer.Size = new System.Drawing.Size(36, 13);
			this.lNumer.TabIndex = 18;
			this.lNumer.Text = "numer";
			// 
			// tUlica
			// 
			this.tUlica.Location = new System.Drawing.Point(113, 219);
			this.tUlica.MaxLength = 250;
			this.tUlica.Name = "tUlica";
			this.tUlica.Size = new System.Drawing.Size(391, 20);
			this.tUlica.TabIndex = 17;
			// 
			// lUlica
			// 
			this.lUlica.AutoSize = true;
			this.lUlica.Location = new System.Drawing.Point(36, 223);
			this.lUlica.Name = "lUlica";
			this.lUlica.Size = new System.Drawing.Size(29, 13);
			this.lUlica.TabIndex = 16;
			this.lUlica.Text = "ulica";
			// 
			// tRegon
			// 
			this.tRegon.Location = new System.Drawing.Point(378, 193);
			this.tRegon.Mask = "000000000";
			this.tRegon.Name = "tRegon";
			this.tRegon.ShortcutsEnabled = false;
			this.tRegon.Size = new System.Drawing.Size(126, 20);
			this.tRegon.TabIndex = 15;
			// 
			// lRegon
			// 
			this.lRegon.AutoSize = true;
			this.lRegon.Location = new System.Drawing.Point(306, 200);
			this.lRegon.Name = "lRegon";
			this.lRegon.Size = new System.Drawing.Size(46, 13);
			this.lRegon.TabIndex = 14;
			this.lRegon.Text = "REGON";
			// 
			// tNIP
			// 
			this.tNIP.Location = new System.Drawing.Point(113, 193);
			this.tNIP.Mask = "0000000000";
			this.tNIP.Name = "tNIP";
			this.tNIP.ShortcutsEnabled = false;
			this.tNIP.Size = new System.Drawing.Size(126, 20);
			this.tNIP.TabIndex = 13;
			// 
			// lNIP
			// 
			this.lNIP.AutoSize = true;
			this.lNIP.Location = new System.Drawing.Point(36, 196);
			this.lNIP.Name = "lNIP";
			this.lNIP.Size = new System.Drawing.Size(25, 13);
			this.lNIP.TabIndex = 12;
			this.lNIP.Text = "NIP";
			// 
			// tNazwaFirmy
			// 
			this.tNazwaFirmy.Location = new System.Drawing.Point(113, 166);
			this.tNazwaFirmy.MaxLength = 1000;
			this.tNazwaFirmy.Name = "tNazwaFirmy";
			this.tNazwaFirmy.Size = new System.Drawing.Size(607, 20);
			this.tNazwaFirmy.TabIndex = 11;
			// 
			// lNazwaFirmy
			// 
			this.lNazwaFirmy.AutoSize = true;
			this.lNazwaFirmy.Location = new System.Drawing.Point(36, 170);
			this.lNazwaFirmy.Name = "lNazwaFirmy";
			this.lNazwaFirmy.Size = new System.Drawing.Size(64, 13);
			this.lNazwaFirmy.TabIndex = 10;
			this.lNazwaFirmy.Text = "Nazwa firmy";
			// 
			// tUS
			// 
			this.tUS.Location = new System.Drawing.Point(113, 123);
			this.tUS.Mask = "0000";
			this.tUS.Name = "tUS";
			this.tUS.ShortcutsEnabled = false;
			this.tUS.Size = new System.Drawing.Size(67, 20);
			this.tUS.TabIndex = 9;
			this.tUS.Leave += new System.EventHandler(this.tUS_Leave);
			// 
			// bWybierzUS
			// 
			this.bWybierzUS.Location = new System.Drawing.Point(214, 121);
			this.bWybierzUS.Name = "bWybierzUS";
			this.bWybierzUS.Size = new System.Drawing.Size(75, 23);
			this.bWybierzUS.TabIndex = 8;
			this.bWybierzUS.Text = "&Wybierz";
			this.bWybierzUS.UseVisualStyleBackColor = true;
			this.bWybierzUS.Click += new System.EventHandler(this.BWybierzUS_Click);
			// 
			// lUrzadSkarbowy
			// 
			this.lUrzadSkarbowy.AutoSize = true;
			this.lUrzadSkarbowy.Location = new System.Drawing.Point(22, 127);
			this.lUrzadSkarbowy.Name = "lUrzadSkarbowy";
			this.lUrzadSkarbowy.Size = new System.Drawing.Size(85, 13);
			this.lUrzadSkarbowy.TabIndex = 6;
			this.lUrzadSkarbowy.Text = "Urząd Skarbowy";
			// 
			// tabFaktury
			// 
			this.tabFaktury.Controls.Add(this.dgvPozycjeFaktur);
			this.tabFaktury.Controls.Add(this.dgvFaktury);
			this.tabFaktury.Location = new System.Drawing.Point(4, 22);
			this.tabFaktury.Name = "tabFaktury";
			this.tabFaktury.Padding = new System.Windows.Forms.Padding(3);
			this.tabFaktury.Size = new System.Drawing.Size(968, 435);
			this.tabFaktury.TabIndex = 1;
			this.tabFaktury.Text = "Faktury";
			this.tabFaktury.UseVisualStyleBackColor = true;
			// 
			// dgvPozycjeFaktur
			// 
			this.dgvPozycjeFaktur.AllowUserToAddRows = false;
			this.dgvPozycjeFaktur.AllowUserToDeleteRows = false;
			this.dgvPozycjeFaktur.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.dgvPozycjeFaktur.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dgvPozycjeFaktur.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvPozycjeFaktur.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.P2B,
			this.P7,
			this.P8A,
			this.P8B,
			this.P9A,
			this.P9B,
			this.P10,
			this.P11,
			this.P11A,
			this.P12});
			this.dgvPozycjeFaktur.Location = new System.Drawing.Point(3, 218);
			this.dgvPozycjeFaktur.MultiSelect = false;
			this.dgvPozycjeFaktur.Name = "dgvPozycjeFaktur";
			this.dgvPozycjeFaktur.RowHeadersVisible = false;
			this.dgvPozycjeFaktur.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvPozycjeFaktur.ShowEditingIcon = false;
			this.dgvPozycjeFaktur.Size = new System.Drawing.Size(962, 214);
			this.dgvPozycjeFaktur.TabIndex = 1;
			this.dgvPozycjeFaktur.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvPozycjeFaktur_CellEndEdit);
			// 
			// P2B
			// 
			this.P2B.FillWeight = 127.7139F;
			this.P2B.HeaderText = "Numer";
			this.P2B.Name = "P2B";
			this.P2B.ReadOnly = true;
			this.P2B.ToolTipText = "Kolejny numer faktury, nadany w ramach jednej lub więcej serii,\r\nktóry w sposób jednoznaczny identyfikuje fakturę";
			// 
			// P7
			// 
			this.P7.FillWeight = 119.2197F;
			this.P7.HeaderText = "Nazwa towaru/usługi";
			this.P7.Name = "P7";
			this.P7.ToolTipText = "Nazwa (rodzaj) towaru lub usługi. Pole opcjonalne wyłącznie dla\r\nprzypadku określonego w art 106j ust.3 pkt 2 ustawy (faktura\r\nkorekta) (pole opcjonalne)";
			// 
			// P8A
			// 
			this.P8A.FillWeight = 111.8102F;
			this.P8A.HeaderText = "Miara";
			this.P8A.Name = "P8A";
			this.P8A.ToolTipText = "Miara dostarczonych towarów lub zakres wykonanych usług. Pole\r\nopcjonalne dla przypadku określonego w art 106e ust. 5 pkt 3\r\nustawy (pole opcjonalne)";
			// 
			// P8B
			// 
			this.P8B.FillWeight = 105.3471F;
			this.P8B.HeaderText = "Ilość";
			this.P8B.Name = "P8B";
			this.P8B.ToolTipText = "Ilość (liczba) dostarczonych towarów lub zakres wykonanych usług.\r\nPole opcjonalne dla przypadku określonego w art 106e ust. 5 pkt 3\r\nustawy (pole opcjonalne)";
			// 
			// P9A
			// 
			this.P9A.FillWeight = 99.7094F;
			this.P9A.HeaderText = "Cena netto";
			this.P9A.Name = "P9A";
			this.P9A.ToolTipText = resources.GetString("P9A.ToolTipText");
			// 
			// P9B
			// 
			this.P9B.FillWeight = 94.79169F;
			this.P9B.HeaderText = "Cena brutto";
			this.P9B.Name = "P9B";
			this.P9B.ToolTipText = "W przypadku zastosowania art.106e ustawy, cena wraz z kwotą\r\npodatku (cena jednostkowa brutto) (pole opcjonalne)";
			// 
			// P10
			// 
			this.P10.FillWeight = 90.50207F;
			this.P10.HeaderText = "Rabaty";
			this.P10.Name = "P10";
			this.P10.ToolTipText = resources.GetString("P10.ToolTipText");
			// 
			// P11
			// 
			this.P11.FillWeight = 86.76028F;
			this.P11.HeaderText = "Wartość netto";
			this.P11.Name = "P11";
			this.P11.ToolTipText = resources.GetString("P11.ToolTipText");
			// 
			// P11A
			// 
			this.P11A.FillWeight = 83.49636F;
			this.P11A.HeaderText = "Wartość brutto";
			this.P11A.Name = "P11A";
			this.P11A.ToolTipText = "W przypadku zastosowania art. 106e ust.7 i 8 ustawy, wartość\r\nsprzedaży brutto (pole opcjonalne)";
			// 
			// P12
			// 
			this.P12.FillWeight = 80.6493F;
			this.P12.HeaderText = "Stawka podatku";
			this.P12.Name = "P12";
			this.P12.ToolTipText = resources.GetString("P12.ToolTipText");
			// 
			// dgvFaktury
			// 
			this.dgvFaktury.AllowUserToAddRows = false;
			this.dgvFaktury.AllowUserToDeleteRows = false;
			this.dgvFaktury.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.dgvFaktury.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.Wydruk,
			this.POZYCJE,
			this.P1,
			this.P2A,
			this.P3A,
			this.P3B,
			this.P5A,
			this.P5B,
			this.P6,
			this.P13_1,
			this.P14_1,
			this.P13_2,
			this.P14_2,
			this.P13_3,
			this.P14_3,
			this.P13_4,
			this.P14_4,
			this.P13_5,
			this.P14_5,
			this.P13_6,
			this.P13_7,
			this.P15,
			this.P16,
			this.P17,
			this.P18,
			this.P19,
			this.P19A,
			this.P19B,
			this.P19C,
			this.P20,
			this.P20A,
			this.P20B,
			this.P21,
			this.P21A,
			this.P21B,
			this.P21C,
			this.P22A,
			this.P22B,
			this.P22C,
			this.P23,
			this.P106E2,
			this.P106E3,
			this.P106E3A,
			this.RodzajFaktury,
			this.PrzyczynaKorekty,
			this.NrFaKorygowanej,
			this.OkresFaKorygowanej,
			this.ZALZaplata,
			this.ZALPodatek});
			this.dgvFaktury.Location = new System.Drawing.Point(3, 3);
			this.dgvFaktury.MultiSelect = false;
			this.dgvFaktury.Name = "dgvFaktury";
			this.dgvFaktury.RowHeadersVisible = false;
			this.dgvFaktury.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvFaktury.ShowEditingIcon = false;
			this.dgvFaktury.Size = new System.Drawing.Size(962, 209);
			this.dgvFaktury.TabIndex = 0;
			this.dgvFaktury.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvFaktury_CellClick);
			this.dgvFaktury.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvFaktury_CellDoubleClick);
			this.dgvFaktury.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvFaktury_CellEndEdit);
			this.dgvFaktury.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.DgvFaktury_DataError);
			this.dgvFaktury.SelectionChanged += new System.EventHandler(this.DgvFaktury_SelectionChanged);
			// 
			// Wydruk
			// 
			this.Wydruk.HeaderText = "";
			this.Wydruk.Image = global::AnalizaSprzedazy.Properties.Resources.oko;
			this.Wydruk.Name = "Wydruk";
			this.Wydruk.ReadOnly = true;
			this.Wydruk.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.Wydruk.Width = 20;
			// 
			// POZYCJE
			// 
			this.POZYCJE.HeaderText = "Column1";
			this.POZYCJE.Name = "POZYCJE";
			this.POZYCJE.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.POZYCJE.Visible = false;
			// 
			// P1
			// 
			this.P1.HeaderText = "Data";
			this.P1.Name = "P1";
			this.P1.ReadOnly = true;
			this.P1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// P2A
			// 
			this.P2A.FillWeight = 521.1213F;
			this.P2A.HeaderText = "Numer faktury";
			this.P2A.Name = "P2A";
			this.P2A.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.P2A.ToolTipText = "Kolejny numer faktury, nadany w ramach jednej lub więcej serii,\nktóry w sposób jednoznaczny identyfikuje fakturę";
			this.P2A.Width = 74;
			// 
			// P3A
			// 
			this.P3A.HeaderText = "Nazwa";
			this.P3A.Name = "P3A";
			this.P3A.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.P3A.ToolTipText = "Imię i nazwisko lub nazwa nabywcy towarów lub usług. Pole\nopcjonalne dla przypadku określonego w art. 106e ust. 5 pkt 3\nustawy (pole opcjonalne)";
			// 
			// P3B
			// 
			this.P3B.HeaderText = "Adres";
			this.P3B.Name = "P3B";
			this.P3B.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.P3B.ToolTipText = resources.GetString("P3B.ToolTipText");
			// 
			// P5A
			// 
			this.P5A.HeaderText = "Kod nabywcy";
			this.P5A.Name = "P5A";
			this.P5A.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.P5A.ToolTipText = "Kod (prefiks) nabywcy - podatnika VAT UE dla przypadków\nokreślonych w art. 97 ust. 10 ustawy (pole opcjonalne)";
			// 
			// P5B
			// 
			this.P5B.HeaderText = "Numer podatkowy";
			this.P5B.Name = "P5B";
			this.P5B.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.P5B.ToolTipText = resources.GetString("P5B.ToolTipText");
			// 
			// P6
			// 
			this.P6.HeaderText = "Data zakończenia";
			this.P6.Name = "P6";
			this.P6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.P6.ToolTipText = resources.GetString("P6.ToolTipText");
			// 
			// P13_1
			// 
			this.P13_1.HeaderText = "Suma netto pods.";
			this.P13_1.Name = "P13_1";
			this.P13_1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.P13_1.ToolTipText = resources.GetString("P13_1.ToolTipText");
			// 
			// P14_1
			// 
			this.P14_1.HeaderText = "Kwota netto podst.";
			this.P14_1.Name = "P14_1";
			this.P14_1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.P14_1.ToolTipText = resources.GetString("P14_1.ToolTipText");
			// 
			// P13_2
			// 
			this.P13_2.HeaderText = "Suma st. B";
			this.P13_2.Name = "P13_2";
			this.P13_2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.P13_2.ToolTipText = resources.GetString("P13_2.ToolTipText");
			// 
			// P14_2
			// 
			this.P14_2.HeaderText = "Kwota st. B";
			this.P14_2.Name = "P14_2";
			this.P14_2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.P14_2.ToolTipText = resources.GetString("P14_2.ToolTipText");
			// 
			// P13_3
			// 
			this.P13_3.HeaderText = "Suma st. C";
			this.P13_3.Name = "P13_3";
			this.P13_3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.P13_3.ToolTipText = resources.GetString("P13_3.ToolTipText");
			// 
			// P14_3
			// 
			this.P14_3.HeaderText = "Kwota st. C";
			this.P14_3.Name = "P14_3";
			this.P14_3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.P14_3.ToolTipText = resources.GetString("P14_3.ToolTipText");
			// 
			// P13_4
			// 
			this.P13_4.HeaderText = "P13_4";
			this.P13_4.Name = "P13_4";
			this.P13_4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.P13_4.ToolTipText = resources.GetString("P13_4.ToolTipText");
			// 
			// P14_4
			// 
			this.P14_4.HeaderText = "P14_4";
			this.P14_4.Name = "P14_4";
			this.P14_4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.P14_4.ToolTipText = resources.GetString("P14_4.ToolTipText");
			// 
			// P13_5
			// 
			this.P13_5.HeaderText = "P13_5";
			this.P13_5.Name = "P13_5";
			this.P13_5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.P13_5.ToolTipText = resources.GetString("P13_5.ToolTipText");
			// 
			// P14_5
			// 
			this.P14_5.HeaderText = "P14_5";
			this.P14_5.Name = "P14_5";
			this.P14_5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.P14_5.ToolTipText = resources.GetString("P14_5.ToolTipText");
			// 
			// P13_6
			// 
			this.P13_6.HeaderText = "Suma sp. 0%";
			this.P13_6.Name = "P13_6";
			this.P13_6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.P13_6.ToolTipText = resources.GetString("P13_6.ToolTipText");
			// 
			// P13_7
			// 
			this.P13_7.HeaderText = "Suma sp. zw.";
			this.P13_7.Name = "P13_7";
			this.P13_7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.P13_7.ToolTipText = resources.GetString("P13_7.ToolTipText");
			// 
			// P15
			// 
			this.P15.HeaderText = "Należność";
			this.P15.Name = "P15";
			this.P15.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.P15.ToolTipText = "Kwota należności ogółem";
			// 
			// P16
			// 
			this.P16.HeaderText = "P16";
			this.P16.Name = "P16";
			this.P16.ToolTipText = resources.GetString("P16.ToolTipText");
			// 
			// P17
			// 
			this.P17.HeaderText = "P17";
			this.P17.Name = "P17";
			this.P17.ToolTipText = "W przypadku faktur, o których mowa w art. 106d ust. 1 - wyraz\n„samofakturowanie”, należy podać wartość „true”; w przeciwnym\nprzypadku - wartość - „false”";
			// 
			// P18
			// 
			this.P18.HeaderText = "P18";
			this.P18.Name = "P18";
			this.P18.ToolTipText = resources.GetString("P18.ToolTipText");
			// 
			// P19
			// 
			this.P19.HeaderText = "P19";
			this.P19.Name = "P19";
			this.P19.ToolTipText = resources.GetString("P19.ToolTipText");
			// 
			// P19A
			// 
			this.P19A.HeaderText = "P19A";
			this.P19A.Name = "P19A";
			this.P19A.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.P19A.ToolTipText = "Jeśli pole P_19 równa się „true” - należy wskazać przepis ustawy\nalbo aktu wydanego na podstawie ustawy, na podstawie którego\npodatnik stosuje zwolnienie od podatku (pole opcjonalne)";
			// 
			// P19B
			// 
			this.P19B.HeaderText = "P19B";
			this.P19B.Name = "P19B";
			this.P19B.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.P19B.ToolTipText = "Jeśli pole P_19 równa się „true” - należy wskazać przepis dyrektywy\n2006/112/WE, który zwalnia od podatku taką dostawę towarów lub\ntakie świadczenie usług (pole opcjonalne)";
			// 
			// P19C
			// 
			this.P19C.HeaderText = "P19C";
			this.P19C.Name = "P19C";
			this.P19C.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.P19C.ToolTipText = "Jeśli pole P_19 równa się „true” - należy wskazać inną podstawę\nprawną wskazującą na to, że dostawa towarów lub świadczenie\nusług korzysta ze zwolnienia (pole opcjonalne)";
			// 
			// P20
			// 
			this.P20.HeaderText = "P20";
			this.P20.Name = "P20";
			this.P20.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.P20.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.P20.ToolTipText = "W przypadku, o którym mowa w art. 106c ustawy należy podać\nwartość „true”; w przeciwnym przypadku - wartość - „false”";
			// 
			// P20A
			// 
			this.P20A.HeaderText = "P20A";
			this.P20A.Name = "P20A";
			this.P20A.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.P20A.ToolTipText = "Jeśli pole P_20 równa się „true” - należy podać nazwę organu\negzekucyjnego lub imię i nazwisko komornika sądowego";
			// 
			// P20B
			// 
			this.P20B.HeaderText = "P20B";
			this.P20B.Name = "P20B";
			this.P20B.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.P20B.ToolTipText = "Jeśli pole P_20 równa się „true” - należy podać adres organu\negzekucyjnego lub komornika sądowego";
			// 
			// P21
			// 
			this.P21.HeaderText = "P21";
			this.P21.Name = "P21";
			this.P21.ToolTipText = "W przypadku faktur wystawianych w imieniu i na rzecz podatnika\nprzez jego przedstawiciela podatkowego należy podać wartość\n„true”; w przeciwnym przypadku - wartość - „false”";
			// 
			// P21A
			// 
			this.P21A.HeaderText = "P21A";
			this.P21A.Name = "P21A";
			this.P21A.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.P21A.ToolTipText = "Jeśli pole P_21 równa się „true” - należy podać nazwę lub imię\ni nazwisko przedstawiciela podatkowego";
			// 
			// P21B
			// 
			this.P21B.HeaderText = "P21B";
			this.P21B.Name = "P21B";
			this.P21B.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.P21B.ToolTipText = "Jeśli pole P_21 równa się „true” - należy podać adres przedstawiciela podatkowego";
			// 
			// P21C
			// 
			this.P21C.HeaderText = "P21C";
			this.P21C.Name = "P21C";
			this.P21C.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.P21C.ToolTipText = "Jeśli pole P_21 równa się „true” - należy podać numer\nprzedstawiciela podatkowego, za pomocą którego jest on\nzidentyfikowany na potrzeby podatku";
			// 
			// P22A
			// 
			this.P22A.HeaderText = "P22A";
			this.P22A.Name = "P22A";
			this.P22A.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.P22A.ToolTipText = "W przypadku gdy przedmiotem wewnątrzwspólnotowej dostawy są\nnowe środki transportu należy podać datę dopuszczenia nowego\nśrodka transportu do użytku";
			// 
			// P22B
			// 
			this.P22B.HeaderText = "P22B";
			this.P22B.Name = "P22B";
			this.P22B.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.P22B.ToolTipText = resources.GetString("P22B.ToolTipText");
			// 
			// P22C
			// 
			this.P22C.HeaderText = "P22C";
			this.P22C.Name = "P22C";
			this.P22C.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.P22C.ToolTipText = resources.GetString("P22C.ToolTipText");
			// 
			// P23
			// 
			this.P23.HeaderText = "P23";
			this.P23.Name = "P23";
			this.P23.ToolTipText = resources.GetString("P23.ToolTipText");
			// 
			// P106E2
			// 
			this.P106E2.HeaderText = "P106E2";
			this.P106E2.Name = "P106E2";
			this.P106E2.ToolTipText = resources.GetString("P106E2.ToolTipText");
			// 
			// P106E3
			// 
			this.P106E3.HeaderText = "P106E3";
			this.P106E3.Name = "P106E3";
			this.P106E3.ToolTipText = resources.GetString("P106E3.ToolTipText");
			// 
			// P106E3A
			// 
			this.P106E3A.HeaderText = "P106E3A";
			this.P106E3A.Name = "P106E3A";
			this.P106E3A.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.P106E3A.ToolTipText = resources.GetString("P106E3A.ToolTipText");
			// 
			// RodzajFaktury
			// 
			this.RodzajFaktury.HeaderText = "Rodzaj faktury";
			this.RodzajFaktury.Name = "RodzajFaktury";
			this.RodzajFaktury.ToolTipText = "Rodzaj faktury: VAT - podstawowa; KOREKTA - korygująca; ZAL - faktura\ndokumentująca otrzymanie zapłaty lub jej części przed dokonaniem\nczynności oraz faktura końcowa (art.106b ust. 1 pkt 4 ustawy)";
			// 
			// PrzyczynaKorekty
			// 
			this.PrzyczynaKorekty.HeaderText = "Przyczyna korekty";
			this.PrzyczynaKorekty.Name = "PrzyczynaKorekty";
			this.PrzyczynaKorekty.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.PrzyczynaKorekty.ToolTipText = "Przyczyna korekty dla faktur korygujących";
			// 
			// NrFaKorygowanej
			// 
			this.NrFaKorygowanej.HeaderText = "NrFaKorygowanej";
			this.NrFaKorygowanej.Name = "NrFaKorygowanej";
			this.NrFaKorygowanej.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.NrFaKorygowanej.ToolTipText = "Numer faktury korygowanej";
			// 
			// OkresFaKorygowanej
			// 
			this.OkresFaKorygowanej.HeaderText = "Okres faktury korygowanej";
			this.OkresFaKorygowanej.Name = "OkresFaKorygowanej";
			this.OkresFaKorygowanej.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.OkresFaKorygowanej.ToolTipText = resources.GetString("OkresFaKorygowanej.ToolTipText");
			// 
			// ZALZaplata
			// 
			this.ZALZaplata.HeaderText = "Zal. zapłata";
			this.ZALZaplata.Name = "ZALZaplata";
			this.ZALZaplata.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.ZALZaplata.ToolTipText = "Dla faktury zaliczkowej - otrzymana kwota zapłaty";
			// 
			// ZALPodatek
			// 
			this.ZALPodatek.HeaderText = "Zal. podatek";
			this.ZALPodatek.Name = "ZALPodatek";
			this.ZALPodatek.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.ZALPodatek.ToolTipText = "Dla faktury zaliczkowej - kwota podatku wyliczona według wzoru z\nart.106f ust. 1 pkt 3 ustawy";
			// 
			// bZapisz
			// 
			this.bZapisz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.bZapisz.Location = new System.Drawing.Point(121, 492);
			this.bZapisz.Name = "bZapisz";
			this.bZapisz.Size = new System.Drawing.Size(103, 23);
			this.bZapisz.TabIndex = 7;
			this.bZapisz.Text = "&Zapisz do JPK";
			this.bZapisz.UseVisualStyleBackColor = true;
			this.bZapisz.Click += new System.EventHandler(this.BZapisz_Click);
			// 
			// bAnuluj
			// 
			this.bAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.bAnuluj.Location = new System.Drawing.Point(320, 492);
			this.bAnuluj.Name = "bAnuluj";
			this.bAnuluj.Size = new System.Drawing.Size(75, 23);
			this.bAnuluj.TabIndex = 8;
			this.bAnuluj.Text = "&Anuluj";
			this.bAnuluj.UseVisualStyleBackColor = true;
			this.bAnuluj.Click += new System.EventHandler(this.BAnuluj_Click);
			// 
			// dataGridViewImageColumn1
			// 
			this.dataGridViewImageColumn1.HeaderText = "";
			this.dataGridViewImageColumn1.Image = global::AnalizaSprzedazy.Properties.Resources.oko;
			this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
			this.dataGridViewImageColumn1.ReadOnly = true;
			this.dataGridViewImageColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridViewImageColumn1.Width = 20;
			// 
			// bZapiszKopie
			// 
			this.bZapiszKopie.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.bZapiszKopie.Location = new System.Drawing.Point(663, 492);
			this.bZapiszKopie.Name = "bZapiszKopie";
			this.bZapiszKopie.Size = new System.Drawing.Size(87, 23);
			this.bZapiszKopie.TabIndex = 9;
			this.bZapiszKopie.Text = "Zapisz &kopię";
			this.bZapiszKopie.UseVisualStyleBackColor = true;
			this.bZapiszKopie.Visible = false;
			this.bZapiszKopie.Click += new System.EventHandler(this.BZapiszKopie_Click);
			// 
			// bOdczytZKopii
			// 
			this.bOdczytZKopii.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.bOdczytZKopii.Location = new System.Drawing.Point(816, 492);
			this.bOdczytZKopii.Name = "bOdczytZKopii";
			this.bOdczytZKopii.Size = new System.Drawing.Size(99, 23);
			this.bOdczytZKopii.TabIndex = 10;
			this.bOdczytZKopii.Text = "&Odczyt z kopii";
			this.bOdczytZKopii.UseVisualStyleBackColor = true;
			this.bOdczytZKopii.Visible = false;
			this.bOdczytZKopii.Click += new System.EventHandler(this.BOdczytZKopii_Click);
			// 
			// lNazwaUrzedu
			// 
			this.lNazwaUrzedu.AutoSize = true;
			this.lNazwaUrzedu.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.lNazwaUrzedu.Location = new System.Drawing.Point(112, 146);
			this.lNazwaUrzedu.Name = "lNazwaUrzedu";
			this.lNazwaUrzedu.Size = new System.Drawing.Size(0, 12);
			this.lNazwaUrzedu.TabIndex = 33;
			// 
			// sigmaJPKForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(976, 527);
			this.Controls.Add(this.bOdczytZKopii);
			this.Controls.Add(this.bZapiszKopie);
			this.Controls.Add(this.bAnuluj);
			this.Controls.Add(this.bZapisz);
			this.Controls.Add(this.taby);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(800, 400);
			this.Name = "sigmaJPKForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "sigmaJPKForm";
			this.Load += new System.EventHandler(this.SigmaJPKForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.nCelZlozenia)).EndInit();
			this.taby.ResumeLayout(false);
			this.tabNaglowek.ResumeLayout(false);
			this.tabNaglowek.PerformLayout();
			this.tabFaktury.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgvPozycjeFaktur)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvFaktury)).EndInit();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Label lCelZlozenia;
		private System.Windows.Forms.NumericUpDown nCelZlozenia;
		private System.Windows.Forms.Label lDataOd;
		private System.Windows.Forms.Label lDataDo;
		private System.Windows.Forms.Label lKodWaluty;
		private System.Windows.Forms.TextBox tKodWaluty;
		private System.Windows.Forms.TabControl taby;
		private System.Windows.Forms.TabPage tabNaglowek;
		private System.Windows.Forms.TabPage tabFaktury;
		private System.Windows.Forms.TextBox tWojewodztwo;
		private System.Windows.Forms.Label lWojewodztwo;
		private System.Windows.Forms.TextBox tPowiat;
		private System.Windows.Forms.Label lPowiat;
		private System.Windows.Forms.TextBox tGmina;
		private System.Windows.Forms.Label lGmina;
		private System.Windows.Forms.TextBox tMiasto;
		private System.Windows.Forms.Label lMiasto;
		private System.Windows.Forms.MaskedTextBox tKodPocztowy;
		private System.Windows.Forms.Label lKod;
		private System.Windows.Forms.TextBox tLokal;
		private System.Windows.Forms.Label lLokal;
		private System.Windows.Forms.TextBox tNumer;
		private System.Windows.Forms.Label lNumer;
		private System.Windows.Forms.TextBox tUlica;
		private System.Windows.Forms.Label lUlica;
		private System.Windows.Forms.MaskedTextBox tRegon;
		private System.Windows.Forms.Label lRegon;
		private System.Windows.Forms.MaskedTextBox tNIP;
		private System.Windows.Forms.Label lNIP;
		private System.Windows.Forms.TextBox tNazwaFirmy;
		private System.Windows.Forms.Label lNazwaFirmy;
		private System.Windows.Forms.MaskedTextBox tUS;
		private System.Windows.Forms.Button bWybierzUS;
		private System.Windows.Forms.Label lUrzadSkarbowy;
		private System.Windows.Forms.Button bZapisz;
		private System.Windows.Forms.Button bAnuluj;
		/// <summary>
		/// Upper grid with one row per document in load order; a row's Index is the key the items
		/// use to find their invoice.
		/// </summary>
		private System.Windows.Forms.DataGridView dgvFaktury;
		/// <summary>
		/// Lower grid holding the selected invoice's items. Its edits reach danePozycjiFaktur only
		/// when the selection changes or the JPK file is saved.
		/// </summary>
		private System.Windows.Forms.DataGridView dgvPozycjeFaktur;
		private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
		private System.Windows.Forms.DataGridViewTextBoxColumn P2B;
		private System.Windows.Forms.DataGridViewTextBoxColumn P7;
		private System.Windows.Forms.DataGridViewTextBoxColumn P8A;
		private System.Windows.Forms.DataGridViewTextBoxColumn P8B;
		private System.Windows.Forms.DataGridViewTextBoxColumn P9A;
		private System.Windows.Forms.DataGridViewTextBoxColumn P9B;
		private System.Windows.Forms.DataGridViewTextBoxColumn P10;
		private System.Windows.Forms.DataGridViewTextBoxColumn P11;
		private System.Windows.Forms.DataGridViewTextBoxColumn P11A;
		private System.Windows.Forms.DataGridViewTextBoxColumn P12;
		private System.Windows.Forms.Button bZapiszKopie;
		private System.Windows.Forms.Button bOdczytZKopii;
		private System.Windows.Forms.TextBox tPoczta;
		private System.Windows.Forms.Label lPoczta;
		/// <summary>
		/// Image column at index 0; clicking it previews the printout, and copy files skip it.
		/// </summary>
		private System.Windows.Forms.DataGridViewImageColumn Wydruk;
		private System.Windows.Forms.DataGridViewTextBoxColumn POZYCJE;
		private System.Windows.Forms.DataGridViewTextBoxColumn P1;
		private System.Windows.Forms.DataGridViewTextBoxColumn P2A;
		private System.Windows.Forms.DataGridViewTextBoxColumn P3A;
		private System.Windows.Forms.DataGridViewTextBoxColumn P3B;
		private System.Windows.Forms.DataGridViewTextBoxColumn P5A;
		private System.Windows.Forms.DataGridViewTextBoxColumn P5B;
		private System.Windows.Forms.DataGridViewTextBoxColumn P6;
		private System.Windows.Forms.DataGridViewTextBoxColumn P13_1;
		private System.Windows.Forms.DataGridViewTextBoxColumn P14_1;
		private System.Windows.Forms.DataGridViewTextBoxColumn P13_2;
		private System.Windows.Forms.DataGridViewTextBoxColumn P14_2;
		private System.Windows.Forms.DataGridViewTextBoxColumn P13_3;
		private System.Windows.Forms.DataGridViewTextBoxColumn P14_3;
		private System.Windows.Forms.DataGridViewTextBoxColumn P13_4;
		private System.Windows.Forms.DataGridViewTextBoxColumn P14_4;
		private System.Windows.Forms.DataGridViewTextBoxColumn P13_5;
		private System.Windows.Forms.DataGridViewTextBoxColumn P14_5;
		private System.Windows.Forms.DataGridViewTextBoxColumn P13_6;
		private System.Windows.Forms.DataGridViewTextBoxColumn P13_7;
		private System.Windows.Forms.DataGridViewTextBoxColumn P15;
		private System.Windows.Forms.DataGridViewCheckBoxColumn P16;
		private System.Windows.Forms.DataGridViewCheckBoxColumn P17;
		private System.Windows.Forms.DataGridViewCheckBoxColumn P18;
		private System.Windows.Forms.DataGridViewCheckBoxColumn P19;
		private System.Windows.Forms.DataGridViewTextBoxColumn P19A;
		private System.Windows.Forms.DataGridViewTextBoxColumn P19B;
		private System.Windows.Forms.DataGridViewTextBoxColumn P19C;
		private System.Windows.Forms.DataGridViewCheckBoxColumn P20;
		private System.Windows.Forms.DataGridViewTextBoxColumn P20A;
		private System.Windows.Forms.DataGridViewTextBoxColumn P20B;
		private System.Windows.Forms.DataGridViewCheckBoxColumn P21;
		private System.Windows.Forms.DataGridViewTextBoxColumn P21A;
		private System.Windows.Forms.DataGridViewTextBoxColumn P21B;
		private System.Windows.Forms.DataGridViewTextBoxColumn P21C;
		private System.Windows.Forms.DataGridViewTextBoxColumn P22A;
		private System.Windows.Forms.DataGridViewTextBoxColumn P22B;
		private System.Windows.Forms.DataGridViewTextBoxColumn P22C;
		private System.Windows.Forms.DataGridViewCheckBoxColumn P23;
		private System.Windows.Forms.DataGridViewCheckBoxColumn P106E2;
		private System.Windows.Forms.DataGridViewCheckBoxColumn P106E3;
		private System.Windows.Forms.DataGridViewTextBoxColumn P106E3A;
		/// <summary>
		/// Combo column whose items are added per cell while loading and again by
		/// DgvFaktury_DataError.
		/// </summary>
		private System.Windows.Forms.DataGridViewComboBoxColumn RodzajFaktury;
		private System.Windows.Forms.DataGridViewTextBoxColumn PrzyczynaKorekty;
		private System.Windows.Forms.DataGridViewTextBoxColumn NrFaKorygowanej;
		private System.Windows.Forms.DataGridViewTextBoxColumn OkresFaKorygowanej;
		private System.Windows.Forms.DataGridViewTextBoxColumn ZALZaplata;
		private System.Windows.Forms.DataGridViewTextBoxColumn ZALPodatek;
		private System.Windows.Forms.Label lNazwaUrzedu;
	}
}
