using System;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Collections.Generic;
using System.Threading;
using System.Reflection;
using System.Drawing;
using System.Drawing.Printing;
using Ionic.Zip;
using Microsoft.Win32.TaskScheduler;
using Image_2 = System.Drawing.Image;
using System.Runtime.Remoting.Metadata;
using ZXing;

namespace AnalizaSprzedazy {
	public partial class Form1 : Form {

		/// <summary>
		/// Fires when the main window loses focus. If the filter window ofp is showing, it stops
		/// being TopMost so it does not float over other applications, and schowany is set so that
		/// Form1_Activated can bring it back.
		/// </summary>
		private void Form1_Deactivate(object sender, EventArgs e) {
			Refresh();
			Update();
			if (ofp != null && ofp.Visible) {
				ofp.TopMost = false;
				schowany = true;
			}
		}

		/// <summary>
		/// The splash window lives on its own thread (t1 runs pokazSplash), so raising it goes
		/// through splash.BeginInvoke to run on that thread. It is not called directly from this UI
		/// thread. After that, a filter window hidden by Form1_Deactivate is shown again. The main
		/// form then calls Activate to take focus back from it.
		/// </summary>
		private void Form1_Activated(object sender, EventArgs e) {
			if (splash != null && splash.Created) {
				MethodInvoker mi = delegate {
					splash.BringToFront();
					splash.Activate();
				};
				splash.BeginInvoke(mi);
			}
			if (schowany) {
				schowany = false;
				pokazOknoFiltra();
				Activate();
			}
		}

		/// <summary>
		/// Adds up gross sale values per VAT rate letter A–G over every row of daneTowarow and
		/// shows them in a wydruki dialog. It does nothing on any tab other than the sales tab.
		/// </summary>
		private void plusButton_Click(object sender, EventArgs e) {
			// There is one slot per rate letter, indexed from 'A'. Seven slots cover A to G.
			double[] sumy = new double[7];
			Array.Clear(sumy, 0, sumy.Length);
			bool wszystkieStawki = false;
			if (taby.SelectedTab == tabSprzedaz) {
				for (int i = 0; i < daneTowarow.RowCount; i++) {
					DataGridViewRow row = daneTowarow.Rows[i];
					string ss = (string)row.Cells[(int)NAGLOWEK.stawka].Value;
					// A rate cell longer than one character holds several rates. Only its first
					// letter is counted, and the flag adds a note about this to the report.
					if (ss.Length > 1) wszystkieStawki = true;
					// The letter becomes an index by subtracting 'A', e.g. "C" gives 67 - 65 = 2,
					// i.e. sumy[2].
					int s = ss[0] - 'A';
					// Letters past G give an index of 7 or more and are left out of the sums.
					// GetDouble falls back to 0 for the value.
					if (s < sumy.Length) sumy[s] += GetDouble((string)row.Cells[(int)NAGLOWEK.wartosc].Value, 0);
				}
				// In the custom format, the spaces are literal group separators and unused '#'
				// places still print their spaces, so 1234.5 comes out with leading blanks before
				// "1 234" plus two decimals. Trim removes those blanks.
				string dana = Lang.Suma_wartosci_sprzedazy_bruttow_poszczegolnych_stawkach + "\nA = " + string.Format("{0:# ### ### ##0.00}", sumy[0]).Trim() + "\nB = " +
					string.Format("{0:# ### ### ##0.00}", sumy[1]).Trim() + "\nC = " + string.Format("{0:# ### ### ##0.00}", sumy[2]).Trim() + "\nD = " +
					string.Format("{0:# ### ### ##0.00}", sumy[3]).Trim() + "\nE = " + string.Format("{0:# ### ### ##0.00}", sumy[4]).Trim() + "\nF = " +
					string.Format("{0:# ### ### ##0.00}", sumy[5]).Trim() + "\nG = " + string.Format("{0:# ### ### ##0.00}", sumy[6]).Trim();
				if (wszystkieStawki) dana += "\n\n" + Lang.Wystapily_towary_z_roznymi_stawkamiPoliczono_sume_dla_pierwszej_wartosci;
				// The report title is taken from the first two cells of the current row in
				// listaDob, so a row there must be selected.
				wydruki ww = new wydruki(false, new string[] { dana },
					Lang.Raport + " " + listaDob.CurrentRow.Cells[0].Value.ToString() + " (" + listaDob.CurrentRow.Cells[1].Value.ToString() + ")", false, true, false);
				ww.ShowDialog(this);
			}
		}

		/// <summary>
		/// A middle click does the same as a double click. The handler is called with null event
		/// args, so it must not read e.
		/// </summary>
		private void daneTowarow_MouseClick(object sender, MouseEventArgs e) {
			if (e.Button == MouseButtons.Middle) daneTowarow_CellDoubleClick(sender, null);
		}

		private void opakowania_MouseClick(object sender, MouseEventArgs e) {
			if (e.Button == MouseButtons.Middle) opakowania_CellDoubleClick(sender, null);
		}

		private void sprzedazLaczna_MouseClick(object sender, MouseEventArgs e) {
			if (e.Button == MouseButtons.Middle) sprzedazLaczna_CellDoubleClick(sender, null);
		}

		private void opakowaniaLacznie_MouseClick(object sender, MouseEventArgs e) {
			if (e.Button == MouseButtons.Middle) opakowaniaLacznie_CellDoubleClick(sender, null);
		}

		private void listaDob_MouseClick(object sender, MouseEventArgs e) {
			if (e.Button == MouseButtons.Middle) listaDob_CellDoubleClick(sender, null);
		}

		/// <summary>
		/// The three print entry points differ only in the two flags they pass to
		/// drukowanieZFiltrem. When vuoleBR is set, each one shows mostraBR and prints nothing.
		/// </summary>
		private void bDrukujKopie_Click(object sender, EventArgs e) {
			if (vuoleBR) {
				mostraBR();
				return;
			}
			drukowanieZFiltrem(false, false);
		}

		private void wydrukNaDrukarke_Click(object sender, EventArgs e) {
			if (vuoleBR) {
				mostraBR();
				return;
			}
			drukowanieZFiltrem(true, false);
		}

		private void wydrukDoPdfa_Click(object sender, EventArgs e) {
			if (vuoleBR) {
				mostraBR();
				return;
			}
			drukowanieZFiltrem(true, true);
		}

		#region zapis
		/// <summary>
		/// Writes every receipt line that has a client NIP, from all days in listaDob, onto a
		/// single worksheet. Each receipt's sale lines come first, then its return lines.
		/// </summary>
		private void wszystkoToolStripMenuItem_Click(object sender, EventArgs e) {
			string dk = zapiszPlik(saveFileType.xlsx);
			// zapiszPlik returns an empty string when no file was chosen, and the export is
			// skipped.
			if (dk == "") return;
			t1 = new Thread(pokazSplash);
			string bledy = "";
			try {
				t1.Start();
				// The short sleep gives the splash thread time to create its window before
				// ustawSplash reports progress to it.
				Thread.Sleep(100);
				using (OfficeOpenXml.ExcelPackage excelfile = new OfficeOpenXml.ExcelPackage(new FileInfo(dk))) {
					OfficeOpenXml.ExcelWorksheet oSheet = excelfile.Workbook.Worksheets.Add(Lang.Paragony_z_NIPem_klienta);
					// The named styles "c1" and "c5", used below to shade receipt blocks, come
					// from this styles.xml in the application folder.
					excelfile.Workbook.StylesXml.Load(Application.StartupPath+"\\styles.xml");
					excelfile.Workbook.Properties.Author = "Example Software";
					excelfile.Workbook.Properties.Company = "Example Software";
					excelfile.Workbook.Properties.Title = Lang.Analiza_sprzedazy;
					int r = 1;
					// nagłówki
					oSheet.Cells[r, 1].Value = Lang.__Nazwa_towaru.Replace("&", "");
					oSheet.Cells[r, 2].Value = Lang.__Stawka_VAT.Replace("&", "");
					oSheet.Cells[r, 3].Value = Lang.__Ilosc.Replace("&", "");
					oSheet.Cells[r, 4].Value = Lang.Cena.Replace("&", "");
					oSheet.Cells[r, 5].Value = Lang.Wartosc.Replace("&", "");
					oSheet.Cells[r, 6].Value = Lang.exportLinieParagonoweNumerParagonu;
					oSheet.Cells[r, 7].Value = Lang.exportLinieParagonoweNumerDoby;
					oSheet.Cells[r, 8].Value = Lang.exportLinieParagonoweData;
					oSheet.Cells[r, 9].Value = Lang.exportLinieParagonoweCzas;
					// The NIP and unique-number columns are placed by the fields kolumna_pJPK and
					// kolumna_kJPK. The AutoFit loop below treats kolumna_kJPK as the last column.
					oSheet.Cells[r, kolumna_pJPK].Value = Lang.nip_klienta;
					oSheet.Cells[r, kolumna_kJPK].Value = Lang.Numer_unikatowy;
					ustawSplash(Lang.Czekaj_trwa_zapis, 1, listaDob.RowCount);
					r++;
					bool color1 = true;
					for (int i = 0; i < listaDob.RowCount && bledy == ""; i++) {
						// Cell 7 of each listaDob row holds the DaneDoby object with that day's
						// receipts.
						DaneDoby dd = (DaneDoby)listaDob.Rows[i].Cells[7].Value;
						List<Paragon> listaPar = dd.listaParagonow;
						if (listaPar.Count > 0) {
							foreach (Paragon paragon in listaPar) {
								if (!string.IsNullOrEmpty(paragon.NIPKlienta)) {
									int rp = r;
									// rp marks the first row of this receipt so that the whole
									// block can be styled at once.
									foreach (LiniaParagonowa liniaPar in paragon.listaPozycji) {
										// wiersze
										oSheet.Cells[r, 1].Value = liniaPar.nazwa;
										oSheet.Cells[r, 2].Value = liniaPar.stawka;
										oSheet.Cells[r, 3].Value = liniaPar.ilosc;
										oSheet.Cells[r, 4].Value = liniaPar.cena;
										oSheet.Cells[r, 5].Value = liniaPar.wartosc;

										oSheet.Cells[r, 6].Value = paragon.getNumer();
										oSheet.Cells[r, 7].Value = dd.numerDoby;
										oSheet.Cells[r, 8].Value = paragon.data;
										oSheet.Cells[r, 9].Value = paragon.czas;
										oSheet.Cells[r, kolumna_pJPK].Value = paragon.NIPKlienta;
										oSheet.Cells[r, kolumna_kJPK].Value = dd.numerUnikatowy;
										r++;
									}
									foreach (LiniaParagonowa liniaPar in paragon.listaZwrotow) {
										oSheet.Cells[r, 1].Value = liniaPar.nazwa;
										oSheet.Cells[r, 2].Value = liniaPar.stawka;
										oSheet.Cells[r, 3].Value = liniaPar.ilosc;
										oSheet.Cells[r, 4].Value = liniaPar.cena;
										oSheet.Cells[r, 5].Value = liniaPar.wartosc;

										oSheet.Cells[r, 6].Value = paragon.getNumer();
										oSheet.Cells[r, 7].Value = dd.numerDoby;
										oSheet.Cells[r, 8].Value = paragon.data;
										oSheet.Cells[r, 9].Value = paragon.czas;
										oSheet.Cells[r, kolumna_pJPK].Value = paragon.NIPKlienta;
										oSheet.Cells[r, kolumna_kJPK].Value = dd.numerUnikatowy;
										r++;
									}
									// Each receipt block gets one style, alternating c1/c5, and
									// one empty row is skipped after it. For example, a receipt
									// with 2 sales and 1 return starting at row 2 fills rows 2–4
									// and styled as a block, and the next receipt starts at row 6.
									OfficeOpenXml.ExcelRange range = oSheet.Cells[rp, 1, r - 1, kolumna_kJPK];
									range.StyleName = color1 ? "c1" : "c5";
									color1 = !color1;
									r++;
								}
								// Closing the splash sets koniec. The rows written so far are
								// saved, and the non-empty bledy also stops the outer loop through
								// its condition.
								if (splash.koniec) { // przerwij jeżeli użytkownik zamkął okno
									bledy = Lang.Zapis_zostal_przerwany + "\n";
									excelfile.Save();
									break;
								}
							}
						}
						// DoEvents is called around the progress update so that the splash and
						// main window keep repainting during the long loop.
						Application.DoEvents();
						ustawSplash("", i, 0);
						Application.DoEvents();
					}
					for (int j = 1; j <= kolumna_kJPK; j++) oSheet.Column(j).AutoFit();
					// An aborted export has already been saved above, so the save here happens
					// only on normal completion.
					if (bledy == "") excelfile.Save();
				}
			} catch (Exception ex) {
				fileFunctions.loguj(ex.ToString());
				bledy += Lang._Blad + ": " + ex.Message + "\r\n";
			} finally {
				// The finally block restores the window and closes the splash whether the export
				// ended normally, was aborted, or threw.
				Enabled = true;
				Refresh();
				if (splash != null && splash.Created) zamknijSpl();
				BringToFront();
				Activate();
			}
			if (bledy != "") blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + bledy);
			else info(Lang.Dane_zostaly_zapisane);
		}

		/// <summary>
		/// Does the same export as the single-sheet version, but writes each day onto its own
		/// worksheet.
		/// </summary>
		private void dobaPoDobieToolStripMenuItem_Click(object sender, EventArgs e) {
			string dk = zapiszPlik(saveFileType.xlsx);
			if (dk == "") return;
			// The splash window, DoEvents progress and abort handling work as in the single-sheet
			// export.
			t1 = new Thread(pokazSplash);
			string bledy = "";
			try {
				t1.Start();
				Thread.Sleep(100);
				using (OfficeOpenXml.ExcelPackage excelfile = new OfficeOpenXml.ExcelPackage(new FileInfo(dk))) {
					excelfile.Workbook.StylesXml.Load(Application.StartupPath+"\\styles.xml");
					excelfile.Workbook.Properties.Author = "Example Software";
					excelfile.Workbook.Properties.Company = "Example Software";
					excelfile.Workbook.Properties.Title = Lang.Analiza_sprzedazy;
					int r = 1;
					ustawSplash(Lang.Czekaj_trwa_zapis, 1, listaDob.RowCount);
					bool color1 = true;
					// Sheets are named by this running counter (1, 2, 3…), not by day number, and
					// only days that get a sheet advance it.
					int sheet = 1;
					for (int i = 0; i < listaDob.RowCount && bledy == ""; i++) {
						// r never changes, so every sheet has its header in row 1 and its data
						// starting in row 2.
						int r2 = r + 1;
						OfficeOpenXml.ExcelWorksheet oSheet = null;
						bool pierwszyParagon = false;
						DaneDoby dd = (DaneDoby)listaDob.Rows[i].Cells[7].Value;
						List<Paragon> listaPar = dd.listaParagonow;
						if (listaPar.Count > 0) {
							foreach (Paragon paragon in listaPar) {
								if (!string.IsNullOrEmpty(paragon.NIPKlienta)) {
									// The worksheet is created only when the first receipt with a
									// NIP is found. A day without such receipts gets no sheet, and
									// oSheet stays null for it.
									if (!pierwszyParagon) {
										pierwszyParagon = true;
										oSheet = excelfile.Workbook.Worksheets.Add((sheet++).ToString());
										// nagłówki
										oSheet.Cells[r, 1].Value = Lang.__Nazwa_towaru.Replace("&", "");
										oSheet.Cells[r, 2].Value = Lang.__Stawka_VAT.Replace("&", "");
										oSheet.Cells[r, 3].Value = Lang.__Ilosc.Replace("&", "");
										oSheet.Cells[r, 4].Value = Lang.Cena.Replace("&", "");
										oSheet.Cells[r, 5].Value = Lang.Wartosc.Replace("&", "");
										oSheet.Cells[r, 6].Value = Lang.exportLinieParagonoweNumerParagonu;
										oSheet.Cells[r, 7].Value = Lang.exportLinieParagonoweNumerDoby;
										oSheet.Cells[r, 8].Value = Lang.exportLinieParagonoweData;
										oSheet.Cells[r, 9].Value = Lang.exportLinieParagonoweCzas;
										oSheet.Cells[r, kolumna_pJPK].Value = Lang.nip_klienta;
										oSheet.Cells[r, kolumna_kJPK].Value = Lang.Numer_unikatowy;
									}
									int rp = r2;
									foreach (LiniaParagonowa liniaPar in paragon.listaPozycji) {
										// wiersze
										oSheet.Cells[r2, 1].Value = liniaPar.nazwa;
										oSheet.Cells[r2, 2].Value = liniaPar.stawka;
										oSheet.Cells[r2, 3].Value = liniaPar.ilosc;
										oSheet.Cells[r2, 4].Value = liniaPar.cena;
										oSheet.Cells[r2, 5].Value = liniaPar.wartosc;

										oSheet.Cells[r2, 6].Value = paragon.getNumer();
										oSheet.Cells[r2, 7].Value = dd.numerDoby;
										oSheet.Cells[r2, 8].Value = paragon.data;
										oSheet.Cells[r2, 9].Value = paragon.czas;
										oSheet.Cells[r2, kolumna_pJPK].Value = paragon.NIPKlienta;
										oSheet.Cells[r2, kolumna_kJPK].Value = dd.numerUnikatowy;
										r2++;
									}
									foreach (LiniaParagonowa liniaPar in paragon.listaZwrotow) {
										// wiersze
										oSheet.Cells[r2, 1].Value = liniaPar.nazwa;
										oSheet.Cells[r2, 2].Value = liniaPar.stawka;
										oSheet.Cells[r2, 3].Value = liniaPar.ilosc;
										oSheet.Cells[r2, 4].Value = liniaPar.cena;
										oSheet.Cells[r2, 5].Value = liniaPar.wartosc;

										oSheet.Cells[r2, 6].Value = paragon.getNumer();
										oSheet.Cells[r2, 7].Value = dd.numerDoby;
										oSheet.Cells[r2, 8].Value = paragon.data;
										oSheet.Cells[r2, 9].Value = paragon.czas;
										oSheet.Cells[r2, kolumna_pJPK].Value = paragon.NIPKlienta;
										oSheet.Cells[r2, kolumna_kJPK].Value = dd.numerUnikatowy;
										r2++;
									}
									// color1 is not reset for each day, so the c1/c5 alternation
									// carries on from the previous sheet.
									OfficeOpenXml.ExcelRange range = oSheet.Cells[rp, 1, r2 - 1, kolumna_kJPK];
									range.StyleName = color1 ? "c1" : "c5";
									color1 = !color1;
									r2++;
								}
								if (splash.koniec) {	// przerwij jeżeli użytkownik zamkął okno
									bledy = Lang.Zapis_zostal_przerwany + "\n";
									excelfile.Save();
									break;
								}
							}
						}
						Application.DoEvents();
						ustawSplash("", i, 0);
						Application.DoEvents();
						// Columns are fitted per sheet, right after that day's rows are written.
						// The null check skips days that made no sheet.
						if (oSheet != null) for (int j = 1; j <= kolumna_kJPK; j++) oSheet.Column(j).AutoFit();
					}
					if (bledy == "") excelfile.Save();
				}
			} catch (Exception ex) {
				fileFunctions.loguj(ex.ToString());
				// Here the error text shown to the user is the full exception text, not only its
				// message.
				bledy += Lang._Blad + ": " + ex.ToString() + "\r\n";
			} finally {
				Enabled = true;
				Refresh();
				if (splash != null && splash.Created) zamknijSpl();
				BringToFront();
				Activate();
			}
			if (bledy != "") blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + bledy);
			else info(Lang.Dane_zostaly_zapisane);
		}
		#endregion
	}
}
