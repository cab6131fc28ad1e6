/*
 * Reads printout documents from a memory image, either a device path or a file, through the
 * service returned by Form1.tenObiekt.sprawdzMemService. It lists the documents in a grid and
 * shows the rendered text of the selected rows. The read handler opens the source, walks every
 * document number from first to last, and keeps only receipts, invoices, non-fiscal documents,
 * daily reports and fiscalization reports that pass the period filter. It collects them into
 * listaWydrukowOnline and binds the grid to that list. The selection handler then uses grid row
 * indexes to look up the same list and sends each selected text to the rich text box.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Telnelix;
using System.Drawing;
using System.ComponentModel;

namespace AnalizaSprzedazy
{
	public partial class onlinePrintOutsViewer : Form
	{
		/// <summary>
		/// Error and information boxes are owned by this form; blad is how the read handler reports
		/// a failed read.
		/// </summary>
		public void blad(string s)
		{
			MessageBox.Show(this, s, Lang.Blad, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
		public void info(string s)
		{
			MessageBox.Show(this, s, Lang.Informacja, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// These indexes follow the declaration order of the three browsable ObiektWydruku
		/// properties, because the grid generates its columns from the bound objects.
		/// </summary>
		private const int KOLUMNA_NUMER_WYDRUKU = 0;
		private const int KOLUMNA_TYP_WYDRUKU = 1;
		private const int KOLUMNA_CZAS_WYDRUKU = 2;
		private const int KOLUMNA_JPK = 3;

		string nazwaPlikuPChr = "";
		/// <summary>
		/// Appended after each selected printout's text so that several selected printouts stay
		/// visually apart in the text box.
		/// </summary>
		private String separator = "\n############################################\n\n";

		/// <summary>
		/// One grid row. Browsable(false) keeps the text, graphics number and document number out
		/// of the generated columns, so only number, name and date are shown.
		/// </summary>
		class ObiektWydruku
		{
			public ObiektWydruku()
			{

			}
			public ObiektWydruku(ObiektWydruku obiekt)
			{
				numerWydruku = obiekt.numerWydruku;
				nazwaWydruku = obiekt.nazwaWydruku;
				dataWydruku = obiekt.dataWydruku;
			}
			public string numerWydruku { set; get; }
			public string nazwaWydruku { set; get; }
			public string dataWydruku { set; get; }
			[Browsable(false)]
			public string tekstWydruku { set; get; }
			[Browsable(false)]
			public int numerGrafiki { set; get; }
			[Browsable(false)]
			public int JPK { set; get; }
		}
		/// <summary>
		/// Grid row i maps to item i here, because the grid is bound to a BindingList that wraps
		/// this list.
		/// </summary>
		List<ObiektWydruku> listaWydrukowOnline = new List<ObiektWydruku>();
		bool daneZKW;
		/// <summary>
		/// Clears memoryViewer.listaBitmap so that bitmaps added by dodajBitmape during a read
		/// start empty. grupaOkres.Text is assigned twice, and the later Lang.Okres value is the
		/// one shown.
		/// </summary>
		public onlinePrintOutsViewer(string nazwaPliku, bool KW)
		{
			InitializeComponent();
			nazwaPlikuPChr = nazwaPliku;
			daneZKW = KW;
			memoryViewer.listaBitmap.Clear();

			Text = Lang.Podglad_wydrukow.Replace("&", "");
			grupaOkres.Text = Lang.Parametry_filtrowania;
			bOdczytDanych.Text = Lang.Odczyt_danych;
			grupaOkres.Text = Lang.Okres;
			rCalosc.Text = Lang.Calosc;
			rDaty.Text = Lang.Czas_wydruku;
			rNumery.Text = Lang.Numery;
			lOd.Text = Lang.___od;
			lDo.Text = Lang._do;
		}

		/// <summary>
		/// CheckedChanged fires for both the button losing the check and the one gaining it, so
		/// each handler acts only when its own button becomes checked.
		/// </summary>
		private void rCalosc_CheckedChanged(object sender, EventArgs e)
		{

			if (rCalosc.Checked)
			{
				numer1.Visible = false;
				numer2.Visible = false;
				data1.Visible = false;
				data2.Visible = false;

				lOd.Visible = false;
				lDo.Visible = false;
			}
		}

		private void rDaty_CheckedChanged(object sender, EventArgs e)
		{
			if (rDaty.Checked)
			{
				numer1.Visible = false;
				numer2.Visible = false;
				data1.Visible = true;
				data2.Visible = true;

				lOd.Visible = true;
				lDo.Visible = true;
			}
		}

		/// <summary>
		/// The number boxes sit where the date pickers do, so each mode shows just one pair of
		/// range controls.
		/// </summary>
		private void rNumery_CheckedChanged(object sender, EventArgs e)
		{
			if (rNumery.Checked)
			{
				numer1.Visible = true;
				numer2.Visible = true;
				data1.Visible = false;
				data2.Visible = false;

				lOd.Visible = true;
				lDo.Visible = true;
			}
		}

		private void bOdczytDanych_Click(object sender, EventArgs e)
		{
			poleText.Text = "";
			listaWydrukow.Rows.Clear();
			listaWydrukowOnline.Clear();
			
			// The range bounds are read once before the loop, so the closure below compares every
			// document against the same values.
			DateTime dataPoczatkowa = data1.Value;
			DateTime dataKoncowa = data2.Value;
			int numerPoczatkowy = (int) numer1.Value;
			int numerKoncowy = (int) numer2.Value;

			// Returns true when a document must be skipped. In whole-period mode neither branch
			// runs, so nothing is skipped. Example: with numbers 5 to 9, printout "12" gives 12 >
			// 9 and is skipped. Dates are parsed in the ISO-like form left after ".000" is
			// stripped.
			Func<ObiektWydruku, bool> nieSpelniaFiltra = delegate(ObiektWydruku oW)
			{
				if (rDaty.Checked)
				{
					DateTime dl = DateTime.ParseExact(oW.dataWydruku, "yyyy-MM-ddTHH:mm:ss", null);
					if (dl < dataPoczatkowa || dl > dataKoncowa)
						return true;
				}
				else if (rNumery.Checked)
				{
					int dl = int.Parse(oW.numerWydruku);
					if (dl < numerPoczatkowy || dl > numerKoncowy)
						return true;
				}
				return false;
			};
			
			string nrKlienta = "";
			string nip = "";
			MemSerivice prntSrv = Form1.tenObiekt.sprawdzMemService(daneZKW);
			// A path starting with \\.\ is a Windows device path and is opened as an SD card; any
			// other path is opened as a file through its short path.
			bool czyToDysk = nazwaPlikuPChr.StartsWith(@"\\.\");

			try
			{
				prntSrv.Start();
				if (czyToDysk)
				{
					prntSrv.OpenSDCard(nazwaPlikuPChr);
				}
				else
				{
					prntSrv.OpenPMFile(fileFunctions.GetShortPath(nazwaPlikuPChr));
				}
				memoryViewer.getNIP(prntSrv, ref  nrKlienta, ref nip);

				int pierwszyJPK = prntSrv.GetFirstJpkNumber();
				int ostatniJPK = prntSrv.GetLastJpkNumber();
				// Starts at 1 and changes when a memory-change document is met, so each later
				// document is rendered with the number in force at its position.
				int numerPamiecChr = 1;

				for (int jpk = pierwszyJPK; jpk <= ostatniJPK; jpk++)
				{
					List<Telnelix.Object> doc = prntSrv.GetJpkDocument(jpk);
					bool czyUszkodzony = false;
					// A damaged document stays in the list: its text is set to the
					// damaged-document message and is not rendered later.
					if (memoryViewer.dokumentJestUszkodzony(doc))
					{
						czyUszkodzony = true;
					}
					// A graphics-change document adds its bitmap, then falls through to the final
					// else and is not listed.
					if (doc.Count > 0 && "PMGraphicsChangeBegin".Equals(doc[0].Name))
					{
						memoryViewer.dodajBitmape(doc, jpk, numerPamiecChr);
					}

					if (doc.Count > 0)
					{
						Telnelix.Object obiekt = doc[0];
						ObiektWydruku obiektWydruku = new ObiektWydruku();
						obiektWydruku.JPK = jpk;
						if (obiekt.Name.Equals("PMRcptBegin") || obiekt.Name.Equals("PMInvoiceBegin"))
						{
							if(obiekt.Name.Equals("PMRcptBegin"))
							{
								obiektWydruku.nazwaWydruku = dayViewer.printDictionary["rcpt"];
							}
							else
							{
								obiektWydruku.nazwaWydruku = dayViewer.printDictionary["inv"];
							}
							if (czyUszkodzony)
							{
								obiektWydruku.tekstWydruku = Lang.memViewerDokumentJestUszkodzony;
							}
							foreach(Property w in obiekt.Properies)
							{
								switch (w.Name)
								{
									case "RcptInvBegin.PrintoutNumber" :
										obiektWydruku.numerWydruku = memoryViewer.pobierzWartosc(w);
										break;
									case "ObjectDateTime" :
										obiektWydruku.dataWydruku = memoryViewer.pobierzWartosc(w).Replace(".000", "");
										break;

								}
							}
							// The filter needs the number and date read above. It runs before
							// rendering so that rejected documents cost no render. ParseExact or
							// int.Parse throwing here ends the whole read through the outer catch.
							if (nieSpelniaFiltra(obiektWydruku))
								continue;
							if (!czyUszkodzony)
							{
								// The rendered text is appended with +=, so on an undamaged
								// document it builds on a null property and gives just the
								// rendered text.
								obiektWydruku.tekstWydruku += memoryViewer.wydrukDokumentu(doc, daneZKW, numerPamiecChr, nrKlienta, nip);
							}
						}
						else if (obiekt.Name.Equals("PMNonfiscalDocBegin"))
						{
							if (czyUszkodzony)
							{
								obiektWydruku.tekstWydruku = Lang.memViewerDokumentJestUszkodzony;
							}
							foreach (Property w in obiekt.Properies)
							{
								switch (w.Name)
								{
									case "NonFiscalBegin.PrintoutNumber" :
										obiektWydruku.numerWydruku = memoryViewer.pobierzWartosc(w);
										break;
									case "NonFiscalBegin.NonfiscalDocumentName":
										obiektWydruku.nazwaWydruku = memoryViewer.pobierzWartosc(w);
										break;
									case "ObjectDateTime":
										obiektWydruku.dataWydruku = memoryViewer.pobierzWartosc(w).Replace(".000", "");
										break;
								}
							}
							if (nieSpelniaFiltra(obiektWydruku))
								continue;
							if (!czyUszkodzony)
							{
								obiektWydruku.tekstWydruku += memoryViewer.wydrukDokumentu(doc, daneZKW, numerPamiecChr, nrKlienta, nip);
							}
						}
						else if (obiekt.Name.Equals("PMDailyFiscalReport"))
						{
							if (czyUszkodzony)
							{
								obiektWydruku.tekstWydruku = Lang.memViewerDokumentJestUszkodzony;
							}
							obiektWydruku.nazwaWydruku = dayViewer.printDictionary["rep.day"];
							foreach (Property w in obiekt.Properies)
							{
								switch (w.Name)
								{
									case "OtherReportData.PrintoutNumber":
										obiektWydruku.numerWydruku = memoryViewer.pobierzWartosc(w);
										break;
									case "ObjectDateTime":
										obiektWydruku.dataWydruku = memoryViewer.pobierzWartosc(w).Replace(".000", "");
										break;
								}
							}
							if (nieSpelniaFiltra(obiektWydruku))
								continue;
							if (!czyUszkodzony)
							{
								obiektWydruku.tekstWydruku += memoryViewer.wydrukDokumentu(doc, daneZKW, numerPamiecChr, nrKlienta, nip);
							}
						}
						else if (obiekt.Name.Equals("PMFiscalization"))
						{
							if (czyUszkodzony)
							{
								obiektWydruku.tekstWydruku = Lang.memViewerDokumentJestUszkodzony;
							}
							obiektWydruku.nazwaWydruku = "Raport fiskalizacji";
							foreach (Property w in obiekt.Properies)
							{
								switch (w.Name)
								{
									case "Fiscalization.FiscalizationMain.PrintoutNumber":
										obiektWydruku.numerWydruku = memoryViewer.pobierzWartosc(w);
										break;
									case "ObjectDateTime":
										obiektWydruku.dataWydruku = memoryViewer.pobierzWartosc(w).Replace(".000", "");
										break;
								}
							}
							if (nieSpelniaFiltra(obiektWydruku))
								continue;
							if (!czyUszkodzony)
							{
								obiektWydruku.tekstWydruku += memoryViewer.wydrukDokumentu(doc, daneZKW, numerPamiecChr, nrKlienta, nip);
							}
						}
						else if (obiekt.Name.Equals("PMProtectedMemoryChange"))
						{
							// Updates the memory number from the first matching property, then
							// skips listing this document.
							foreach (Property w in obiekt.Properies)
							{
								if (w.Name.Equals("DataProtectedMemoryChange.ProtectedMemoryNumber"))
								{
									numerPamiecChr = int.Parse(memoryViewer.pobierzWartosc(w));
									break;
								}
							}
							continue;
						}
						else
						{
							continue;
						}

						// If poprawDate returns null, the date column is left empty; otherwise the
						// first two parts are joined with a space.
						string[] x = memoryViewer.poprawDate(obiektWydruku.dataWydruku);
						if (x != null)
						{
							obiektWydruku.dataWydruku = x[0] + " " + x[1];
						}
						else
						{
							obiektWydruku.dataWydruku = "";
						}
						listaWydrukowOnline.Add(obiektWydruku);
					}
				}
				// The source is closed only on the success path; the finally block stops the
				// service either way.
				if (czyToDysk)
				{
					prntSrv.CloseSDCard();
				}
				else
				{
					prntSrv.ClosePMFile();
				}

				// Column headers can only be renamed after binding, because the columns are
				// created from the DataSource.
				BindingList<ObiektWydruku> blLista = new BindingList<ObiektWydruku>(listaWydrukowOnline);
				listaWydrukow.DataSource = blLista;
				listaWydrukow.Columns[KOLUMNA_NUMER_WYDRUKU].HeaderText = Lang.Numer_wydruku;
				listaWydrukow.Columns[KOLUMNA_TYP_WYDRUKU].HeaderText = Lang.Typ_wydruku;
				listaWydrukow.Columns[KOLUMNA_CZAS_WYDRUKU].HeaderText = Lang.Czas_wydruku;

			}
			catch (Exception ex)
			{
				blad(ex.Message);
			}
			finally
			{
				prntSrv.Stop();
			}
		}

		/// <summary>
		/// Keeps the upper bound from going below the lower one; NumericUpDown raises numer2.Value
		/// when the new Minimum exceeds it.
		/// </summary>
		private void numer1_ValueChanged(object sender, EventArgs e)
		{
			numer2.Minimum = numer1.Value;
		}

		/// <summary>
		/// Same rule for dates; DateTimePicker moves data2.Value up to the new MinDate when needed.
		/// </summary>
		private void data1_ValueChanged(object sender, EventArgs e)
		{
			data2.MinDate = data1.Value;
		}

		/// <summary>
		/// Rebuilds the text pane from scratch on every selection change. It clears
		/// prints.printOuts, then passes each selected, visible row's text plus separator to
		/// prints.wydrukTekstu in row order. Exceptions are only logged, and the wait cursor is
		/// reset in finally.
		/// </summary>
		private void listaWydrukow_SelectionChanged(object sender, EventArgs e)
		{
			poleText.Text = "";
			try
			{
				string tekst = "";
				prints.printOuts.Clear();
				
				Application.UseWaitCursor = true;
				Application.DoEvents();
				for (int i = 0; i < listaWydrukow.RowCount; i++)
				{
					DataGridViewRow row = listaWydrukow.Rows[i];
					if (row.Selected && row.Visible)
					{
						tekst = listaWydrukowOnline[i].tekstWydruku + separator;
						Bitmap bitmap=null;
						prints.wydrukTekstu(tekst, poleText, false, ref bitmap);
					}
				}
			}
			catch (Exception ex)
			{
				fileFunctions.loguj(ex.ToString());
				return;
			}
			finally
			{
				Application.UseWaitCursor = false;
			}
		}

		/// <summary>
		/// Wired to Load in the designer but empty; all setup happens in the constructor.
		/// </summary>
		private void onlinePrintOutsViewer_Load(object sender, EventArgs e)
		{

		}

	}
}
