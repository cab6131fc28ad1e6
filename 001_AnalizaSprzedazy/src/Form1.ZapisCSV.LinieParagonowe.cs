/*
 * Exports the day data loaded into the listaDob grid to semicolon-separated text files. Every
 * method follows one pattern: ask for a target path with zapiszPlik, start the splash thread, and
 * build the whole file as one string. That string starts with the optional comment and the current
 * filter description (opcjeWyboru), then gets a header and rows, and is written in one go. Day
 * data comes from the DaneDoby object in column 7 of each grid row, walked down to receipts, item,
 * return and payment lines, and time-service records. The last two methods instead read documents
 * through a Telnelix.MemSerivice, which is started before reading and stopped afterwards. Errors
 * are logged and collected, and one error or success message is shown after the form is restored
 * and the splash closed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace AnalizaSprzedazy {
	public partial class Form1 : Form {
		/// <summary>
		/// Writes receipt lines grouped by day. Each grid row gets a block with the day number,
		/// end-of-day and unique number, then its own header, then one row per sale item and one
		/// per return line of every receipt in that day.
		/// </summary>
		void zapiszCSVLPDpD(String komentarz)
		{
			// The thread is created here but started only after a path is chosen, so cancelling
			// the save dialog never shows the splash.
			t1 = new Thread(new ThreadStart(pokazSplash));
			String str = "";
			try
			{
				String filePath = zapiszPlik(saveFileType.csv);
				// An empty path means the dialog was cancelled. The return still runs the finally
				// block but skips the success or error message at the end.
				if (filePath == "")
				{
					return;
				}
				t1.Start();
				// Waits 100 ms after starting the splash thread, before the first ustawSplash
				// call.
				Thread.Sleep(100);
				String str3 = komentarz;
				if (str3 != "")
				{
					// A non-empty comment becomes its own first line, ended by ';' and CRLF; for
					// example "Sklep 1" becomes "Sklep 1;\r\n".
					str3 = str3 + ";\r\n";
				}
				// The progress range is the number of grid rows; the loop below reports the
				// current row index i.
				ustawSplash(Lang.Czekaj_trwa_zapis, 0, this.listaDob.RowCount);
				// Tabs in the filter description become spaces and each LF is rejoined as CRLF;
				// for example "A\tB\nC" becomes "A B\r\nC".
				String str4 = opcjeWyboru.Replace('\t', ' ');
				char[] separator = new char[] { '\n' };
				String[] strArray2 = str4.Split(separator);
				String str7 = String.Join("\r\n", strArray2);
				// No line break follows the filter text; each appended block starts with its own
				// "\n".
				str3 = str3 + str7;
				for (int i = 0; i < this.listaDob.RowCount; i++)
				{
					// A cell that does not hold a DaneDoby makes the cast throw, which ends in the
					// catch below.
					DaneDoby doba = (DaneDoby)listaDob.Rows[i].Cells[7].Value;
					String s2 = "\n" +
						     Lang.exportLinieParagonoweNumerDoby + ";" + doba.numerDoby + "\n" +
						     Lang.exportLinieParagonoweData + ";" + doba.koniecDoby + "\n" +
						     Lang.exportLinieParagonoweNumerUnikatowy + ";" + doba.numerUnikatowy + "\n\n";
					// The column header is repeated for every day. The registration-number column
					// is added only when daneZKasyWirtualnej is set.
					str3 = str3 + s2 +
						   "\n" + Lang.exportLinieParagonoweNazwa + ";" +
						   Lang.exportLinieParagonoweIlość + ";" +
						   Lang.exportLinieParagonoweCena + ";" +
						   Lang.exportLinieParagonoweWartość + ";" +
						   Lang.exportLinieParagonoweStawka + ";" +
						   Lang.exportLinieParagonoweNumerParagonu + ";" +
						   Lang.exportLinieParagonoweNumerDoby + ";" +
						   Lang.exportLinieParagonoweData + ";" +
						   Lang.exportLinieParagonoweCzas + ";" +
						   Lang.kasjer + (daneZKasyWirtualnej ? ";" + Lang.exportLinieParagonoweNumerRejestracyjny : "") + ";\n";
					for (int j = 0; j < doba.listaParagonow.Count; j++)
					{
						Paragon paragon = doba.listaParagonow[j];
						for (int k = 0; k < paragon.listaPozycji.Count; k++)
						{
							LiniaParagonowa linia = paragon.listaPozycji[k];
							// One row per sale item, in header order. The receipt's number, date,
							// time and cashier and the day number are repeated on every row.
							str3 = str3 + linia.nazwa + ";" + linia.ilosc + ";" + linia.cena + ";" + linia.wartosc + ";" + linia.stawka + ";" + paragon.getNumer() + ";" + doba.numerDoby + ";" + paragon.data + ";" + paragon.czas + ";" + paragon.kasjer + (daneZKasyWirtualnej ? ";" + paragon.numerRejestracyjny : "") + ";\n";						}
						for (int k = 0; k < paragon.listaZwrotow.Count; k++)
						{
							LiniaParagonowa linia2 = paragon.listaZwrotow[k];
							// Return lines use the same columns but never append the registration
							// number, even when daneZKasyWirtualnej is set.
							str3 = str3 + linia2.nazwa + ";" + linia2.ilosc + ";" + linia2.cena + ";" + linia2.wartosc + ";" + linia2.stawka + ";" + paragon.getNumer() + ";" + doba.numerDoby + ";" + paragon.data + ";" + paragon.czas + ";" + paragon.kasjer + ";\n";
						}
						// Progress is reported with the day index i once per receipt, so the value
						// stays the same within a day.
						ustawSplash("", i, 0);
					}
				}
				// The file is overwritten (append is false) with the platform default encoding,
				// and the whole content is written in one call.
				StreamWriter writer = new StreamWriter(filePath, false, Encoding.Default);
				writer.Write(str3);
				writer.Flush();
				writer.Close();
			}
			catch (Exception exception)
			{
				// The exception text is both logged and kept in str; a non-empty str later selects
				// the error message instead of the success one.
				fileFunctions.loguj(exception.ToString());
				str = str + exception.ToString() + "\r\n";
			}
			finally
			{
				// The finally block runs on success, failure and the cancel return. It re-enables
				// and reactivates the form, and closes the splash only if it exists and has been
				// created.
				this.Enabled = true;
				this.BringToFront();
				this.Refresh();
				this.Activate();
				if (this.splash != null && this.splash.Created)
					zamknijSpl();
			}
			// Exactly one message follows cleanup: the collected errors, or the saved notice.
			if (str != "")
			{
				this.blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + str);
			}
			else
			{
				info(Lang.Dane_zostaly_zapisane);
			}
		}

		/// <summary>
		/// Writes all receipt lines of all days under a single header. Instead of a per-day block,
		/// the day's unique number is repeated on each row, after the time column.
		/// </summary>
		void zapiszCSVLPTotal(String komentarz)
		{
			t1 = new Thread(new ThreadStart(pokazSplash));
			String str = "";
			try
			{
				String filePath = zapiszPlik(saveFileType.csv);
				if (filePath == "")
					return;
				t1.Start();
				Thread.Sleep(100);
				String str3 = komentarz;
				if (str3 != "")
				{
					str3 = str3 + ";\r\n";
				}
				ustawSplash(Lang.Czekaj_trwa_zapis, 0, this.listaDob.RowCount);
				String str4 = opcjeWyboru.Replace('\t', ' ');
				char[] separator = new char[] { '\n' };
				String[] strArray2 = str4.Split(separator);
				String str7 = String.Join("\r\n", strArray2);
				str3 = str3 + str7;
				// The one header for the whole file puts NumerUnikatowy between time and cashier,
				// matching the row order below.
				str3 = str3 + "\n" +
						 Lang.exportLinieParagonoweNazwa + ";" +
						 Lang.exportLinieParagonoweIlość + ";" +
						 Lang.exportLinieParagonoweCena + ";" +
						 Lang.exportLinieParagonoweWartość + ";" +
						 Lang.exportLinieParagonoweStawka + ";" +
						 Lang.exportLinieParagonoweNumerParagonu + ";" +
						 Lang.exportLinieParagonoweNumerDoby + ";" +
						 Lang.exportLinieParagonoweData + ";" +
						 Lang.exportLinieParagonoweCzas + ";" +
						 Lang.exportLinieParagonoweNumerUnikatowy + ";" +
						 Lang.kasjer + (daneZKasyWirtualnej ? ";" + Lang.exportLinieParagonoweNumerRejestracyjny : "") + ";\n";
				for (int i = 0; i < this.listaDob.RowCount; i++)
				{
					DaneDoby doba = (DaneDoby)listaDob.Rows[i].Cells[7].Value;
					for (int j = 0; j < doba.listaParagonow.Count; j++)
					{
						Paragon paragon = doba.listaParagonow[j];
						for (int k = 0; k < paragon.listaPozycji.Count; k++)
						{
							LiniaParagonowa linia = paragon.listaPozycji[k];
							// Item rows carry doba.numerUnikatowy before the cashier; the
							// registration number is appended only when daneZKasyWirtualnej is
							// set.
							str3 = str3 + linia.nazwa + ";" + linia.ilosc + ";" + linia.cena + ";" + linia.wartosc + ";" + linia.stawka + ";" + paragon.getNumer() + ";" + doba.numerDoby + ";" + paragon.data + ";" + paragon.czas + ";" + doba.numerUnikatowy + ";" + paragon.kasjer + (daneZKasyWirtualnej ? ";" + paragon.numerRejestracyjny : "") + ";\n";
						}
						for (int k = 0; k < paragon.listaZwrotow.Count; k++)
						{
							LiniaParagonowa linia2 = paragon.listaZwrotow[k];
							// Return rows carry the same columns as item rows, but without the
							// registration number.
							str3 = str3 + linia2.nazwa + ";" + linia2.ilosc + ";" + linia2.cena + ";" + linia2.wartosc + ";" + linia2.stawka + ";" + paragon.getNumer() + ";" + doba.numerDoby + ";" + paragon.data + ";" + paragon.czas + ";" + doba.numerUnikatowy + ";" + paragon.kasjer + ";\n";
						}
						ustawSplash("", i, 0);
					}
				}
				StreamWriter writer = new StreamWriter(filePath, false, Encoding.Default);
				writer.Write(str3);
				writer.Flush();
				writer.Close();
			}
			catch (Exception exception)
			{
				fileFunctions.loguj(exception.ToString());
				str = str + exception.ToString() + "\r\n";
			}
			finally
			{
				this.Enabled = true;
				this.BringToFront();
				this.Refresh();
				this.Activate();
				if (this.splash != null && this.splash.Created)
					zamknijSpl();
			}
			if (str != "")
			{
				this.blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + str);
			}
			else
			{
				info(Lang.Dane_zostaly_zapisane);
			}
		}

		/// <summary>
		/// Writes only the item lines flagged liniaRozliczeniaZaliczki, from every receipt of every
		/// day. The file has no quantity, price or registration columns, and return lines are not
		/// read.
		/// </summary>
		void zapiszCSVZaliczki(String komentarz)
		{
			t1 = new Thread(new ThreadStart(pokazSplash));
			String str = "";
			try
			{
				String filePath = zapiszPlik(saveFileType.csv);
				if (filePath == "")
				{
					return;
				}
				t1.Start();
				Thread.Sleep(100);
				String str3 = komentarz;
				if (str3 != "")
				{
					str3 = str3 + ";\r\n";
				}
				ustawSplash(Lang.Czekaj_trwa_zapis, 0, this.listaDob.RowCount);
				String str4 = opcjeWyboru.Replace('\t', ' ');
				char[] separator = new char[] { '\n' };
				String[] strArray2 = str4.Split(separator);
				String str7 = String.Join("\r\n", strArray2);
				str3 = str3 + str7;
				str3 = str3 + "\n" +
						 Lang.exportLinieParagonoweNazwa + ";" +
						 Lang.exportLinieParagonoweWartość + ";" +
						 Lang.exportLinieParagonoweStawka + ";" +
						 Lang.exportLinieParagonoweNumerParagonu + ";" +
						 Lang.exportLinieParagonoweNumerDoby + ";" +
						 Lang.exportLinieParagonoweData + ";" +
						 Lang.exportLinieParagonoweCzas + ";" +
						 Lang.exportLinieParagonoweNumerUnikatowy + ";" +
						 Lang.kasjer + ";\n";
				for (int i = 0; i < this.listaDob.RowCount; i++)
				{
					DaneDoby doba = (DaneDoby)listaDob.Rows[i].Cells[7].Value;
					for (int j = 0; j < doba.listaParagonow.Count; j++)
					{
						Paragon paragon = doba.listaParagonow[j];
						for (int k = 0; k < paragon.listaPozycji.Count; k++)
						{
							LiniaParagonowa linia = paragon.listaPozycji[k];
							// Unflagged items are skipped, so a day without such lines adds
							// nothing but still advances the progress.
							if (linia.liniaRozliczeniaZaliczki)
							{
								str3 = str3 + linia.nazwa + ";" + linia.wartosc + ";" + linia.stawka + ";" + paragon.getNumer() + ";" + doba.numerDoby + ";" + paragon.data + ";" + paragon.czas + ";" + doba.numerUnikatowy + ";" + paragon.kasjer + ";\n";
							}
						}
						ustawSplash("", i, 0);
					}
				}
				StreamWriter writer = new StreamWriter(filePath, false, Encoding.Default);
				writer.Write(str3);
				writer.Flush();
				writer.Close();
			}
			catch (Exception exception)
			{
				fileFunctions.loguj(exception.ToString());
				str = str + exception.ToString() + "\r\n";
			}
			finally
			{
				this.Enabled = true;
				this.BringToFront();
				this.Refresh();
				this.Activate();
				if (this.splash != null && this.splash.Created)
					zamknijSpl();
			}
			if (str != "")
			{
				this.blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + str);
			}
			else
			{
				info(Lang.Dane_zostaly_zapisane);
			}
		}

		/// <summary>
		/// Writes the time services of the day in the currently selected grid row, followed by
		/// counts per price list. It first checks that the day has time-service data at all.
		/// </summary>
		void zapiszCSVUC1(String komentarz)
		{
			t1 = new Thread(new ThreadStart(pokazSplash));
			String str = "";
			try
			{
				// A missing current row or a non-DaneDoby cell throws, which lands in the catch
				// and shows the error message.
				DaneDoby doba = (DaneDoby)listaDob.CurrentRow.Cells[7].Value;
				// The export is refused only when there are no service names and
				// listaUslugCzasowych is null. A non-null but empty list passes and produces a
				// file with headers only.
				if (((doba.nazwyUslugCzasowych == null || doba.nazwyUslugCzasowych.Count == 0) && (doba.listaUslugCzasowych == null)))
				{
					// Returning here happens before t1 starts, so the finally block finds no
					// created splash to close.
					info(Lang.exportBrakUslugCzasowychDlaTejDoby);
					return;
				}
				String filePath = zapiszPlik(saveFileType.csv);
				if (filePath == "")
				{
					return;
				}
				t1.Start();
				Thread.Sleep(100);
				String str3 = komentarz;
				if (str3 != "")
				{
					str3 = str3 + ";\r\n";
				}
				// The progress range is the receipt count, but the loop below reports the index of
				// each service.
				ustawSplash(Lang.Czekaj_trwa_zapis, 0, doba.listaParagonow.Count);
				String str4 = opcjeWyboru.Replace('\t', ' ');
				char[] separator = new char[] { '\n' };
				String[] strArray2 = str4.Split(separator);
				String str7 = String.Join("\r\n", strArray2);
				str7 = str7 + "\n" +
					   Lang.exportLinieParagonoweNumerDoby + ";" + doba.numerDoby + "\n" +
					   Lang.exportLinieParagonoweData + ";" + doba.koniecDoby + "\n" +
					   Lang.exportLinieParagonoweNumerUnikatowy + ";" + doba.numerUnikatowy + "\n\n";
				// The day block and a service header that ends with the day number and date
				// columns.
				str3 = str3 + str7 +
					    "\n" + Lang.exportPoczatekUslugiCzasowej + ";" +
					    Lang.exportKoniecUslugiCzasowej + ";" +
					    Lang.exportNumerUslugiCzasowej + ";" +
					    Lang.exportNumerCennikaUslugiCzasowej + ";" +
					    Lang.exportLinieParagonoweNumerParagonu + ";" +
					    Lang.exportLinieParagonoweNumerDoby + ";" +
					    Lang.exportLinieParagonoweData + "\n";

				// The counters are reset first, and the count dictionary is fetched only after the
				// day's services are listed.
				obslugaUslugCzasowych.kasujIloscKwitow();
				List<UslugaCzasowa> lista = obslugaUslugCzasowych.listaUslugCzasowychDlaDoby(doba);
				Dictionary<string, daneUslugiCzasowej> odpowiedzQ = obslugaUslugCzasowych.getIloscKwitowDlaCennika();
				for (int j = 0; j < lista.Count; j++)
				{
					UslugaCzasowa us = lista[j];
					// A receipt slip number of 0 is shown as "-".
					String nrKw = us.numerKwitu == 0 ? "-" : us.numerKwitu.ToString();
					// A price-list number of 0 shows only the name; otherwise the number comes
					// first with the name in brackets, e.g. 5 and "Parking" gives "5(Parking)".
					String nrCennika = us.numerCennika == 0 ? us.nazwaCennika : us.numerCennika.ToString()+"("+us.nazwaCennika+")";
					// The receipt number is a string here; the text "0" is shown as "-".
					String nrParagonu = us.numerParagonu.Equals("0") ? "-" : us.numerParagonu;
					// A missing receipt date becomes an empty field rather than the text of null.
					String dataParagonu = us.dataParagonu == null ? "" : us.dataParagonu;
					// Cancelled services get one extra field, "; " plus Lang.anulowany, with a
					// leading space. Rows here end with CRLF.
					str3 = str3 + us.getPoczatekUslugi() + ";" + us.getKoniecUslugi() + ";" +
							nrKw + ";" +
							nrCennika + ";" +
							nrParagonu + ";" +
							doba.numerDoby + ";" +
							dataParagonu + 
							(us.anulowana ? "; " + Lang.anulowany : "") +
							"\r\n";
						ustawSplash("", j, 0);
				}
				//liczby z kwitow
				str3 = str3 + "\n\n" + Lang.exportLinieParagonoweNazwa + ";" +
							 Lang.exportLinieParagonoweIlość + ";" +
							 Lang.UslugiCzasowe_wystawionych + ";" +
							 Lang.UslugiCzasowe_anulowanych + "\n";
				// One summary row per price-list key; the empty key is labelled Lang.Paragonow.
				// The quantity is issued plus cancelled, e.g. 7 and 2 give "9;7;2".
				foreach (string key in odpowiedzQ.Keys)
				{
					string text = key.Equals("") ? Lang.Paragonow : key;
					str3 = str3 + text + ";" +
							 (odpowiedzQ[key].liczbaWystawionych + odpowiedzQ[key].liczbaAnulowanych).ToString() + ";" +
							 (odpowiedzQ[key].liczbaWystawionych).ToString() + ";" +
							 (odpowiedzQ[key].liczbaAnulowanych).ToString() + "\n";
				}

				StreamWriter writer = new StreamWriter(filePath, false, Encoding.Default);
				writer.Write(str3);
				writer.Flush();
				writer.Close();
			}
			catch (Exception exception)
			{
				fileFunctions.loguj(exception.ToString());
				str = str + exception.ToString() + "\r\n";
			}
			finally
			{
				this.Enabled = true;
				this.BringToFront();
				this.Refresh();
				this.Activate();
				if (this.splash != null && this.splash.Created)
					zamknijSpl();
			}
			if (str != "")
			{
				this.blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + str);
			}
			else
			{
				info(Lang.Dane_zostaly_zapisane);
			}
		}

		/// <summary>
		/// Writes time services for every day in the grid, each in its own block with per-day
		/// counts, then grand totals across all days. Unlike zapiszCSVUC1, there is no check for
		/// days without services.
		/// </summary>
		void zapiszCSVUCDpD(String komentarz){
			t1 = new Thread(new ThreadStart(pokazSplash));
			String str = "";
			try
			{

				String filePath = zapiszPlik(saveFileType.csv);
				if (filePath == "")
				{
					return;
				}
				t1.Start();
				Thread.Sleep(100);
				String str3 = komentarz;
				if (str3 != "")
				{
					str3 = str3 + ";\r\n";
				}
				ustawSplash(Lang.Czekaj_trwa_zapis, 0, this.listaDob.RowCount);
				String str4 = opcjeWyboru.Replace('\t', ' ');
				char[] separator = new char[] { '\n' };
				String[] strArray2 = str4.Split(separator);
				String str7 = String.Join("\r\n", strArray2);
				str3 = str3 + str7;

				// The counters are reset once for the whole export, before the day loop, not per
				// day.
				obslugaUslugCzasowych.kasujIloscKwitow();
				for (int i = 0; i < this.listaDob.RowCount; i++)
				{
					DaneDoby doba = (DaneDoby)listaDob.Rows[i].Cells[7].Value;
					// A line of tildes separates the day blocks from each other and from the
					// totals.
					str3 = str3 + "\n~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~\r\n\n";
					str3 = str3 + Lang.exportLinieParagonoweNumerDoby + ";" + doba.numerDoby + "\n";
					str3 = str3 + Lang.exportLinieParagonoweData + ";" + doba.koniecDoby + "\n";
					str3 = str3 + Lang.exportLinieParagonoweNumerUnikatowy + ";" + doba.numerUnikatowy + "\n\n";
					str3 = str3 + "\n" + Lang.exportPoczatekUslugiCzasowej + ";" +
							    Lang.exportKoniecUslugiCzasowej + ";" +
							    Lang.exportNumerUslugiCzasowej + ";" +
 							    Lang.exportNumerCennikaUslugiCzasowej + ";" +
							    Lang.exportLinieParagonoweNumerParagonu + ";" +
							    Lang.exportLinieParagonoweNumerDoby + ";" +
							    Lang.exportLinieParagonoweData + "\n";
					List<UslugaCzasowa> lista = obslugaUslugCzasowych.listaUslugCzasowychDlaDoby(doba);
					// The count dictionary is fetched again after each day's listing, and the
					// summary below prints its contents for that day.
					Dictionary<string, daneUslugiCzasowej> odpowiedzQ = obslugaUslugCzasowych.getIloscKwitowDlaCennika();
					for (int j = 0; j < lista.Count; j++)
					{
						UslugaCzasowa us = lista[j];
						String nrKw = us.numerKwitu == 0 ? "-" : us.numerKwitu.ToString();
						String nrCennika = us.numerCennika == 0 ? us.nazwaCennika : us.numerCennika.ToString() + "(" + us.nazwaCennika + ")";
						String nrParagonu = us.numerParagonu.Equals("0") ? "-" : us.numerParagonu;
						String dataParagonu = us.dataParagonu == null ? "" : us.dataParagonu;
						str3 = str3 + us.getPoczatekUslugi() + ";" + us.getKoniecUslugi() + ";" +
								nrKw + ";" +
								nrCennika + ";" +
								nrParagonu + ";" +
								doba.numerDoby + ";" +
								dataParagonu +
								(us.anulowana ? ";" + Lang.anulowany : "") + "\n";
					}
					str3 = str3 + "\n" + "\n" + Lang.exportLinieParagonoweNazwa + ";" +
								 Lang.exportLinieParagonoweIlość + ";" +
								 Lang.UslugiCzasowe_wystawionych + ";" +
								 Lang.UslugiCzasowe_anulowanych + "\n";
					foreach (string key in odpowiedzQ.Keys)
					{
						string text = key.Equals("") ? Lang.Paragonow : key;
						str3 = str3 + text + ";" +
								 (odpowiedzQ[key].liczbaWystawionych + odpowiedzQ[key].liczbaAnulowanych).ToString() + ";" +
								 (odpowiedzQ[key].liczbaWystawionych).ToString() + ";" +
								 (odpowiedzQ[key].liczbaAnulowanych).ToString() + "\n";
					}
					ustawSplash("", i, 0);
				}


				// The totals are read once after all days are listed, from the separate
				// getIloscKwitowDlaCennikaCalosc result.
				Dictionary<string, daneUslugiCzasowej> odpowiedzQCalosc = obslugaUslugCzasowych.getIloscKwitowDlaCennikaCalosc();
				str3 = str3 + "\n~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~\r\n\n";
				str3 = str3 + Lang.exportLinieParagonoweNazwa + ";" +
							     Lang.exportLinieParagonoweIlość + ";" +
							     Lang.UslugiCzasowe_wystawionych + ";" +
							     Lang.UslugiCzasowe_anulowanych + "\n";
				foreach (string key in odpowiedzQCalosc.Keys)
				{
					// As in the per-day summary, the empty key is labelled Lang.Paragonow, and the
					// quantity is issued plus cancelled.
					string text = key.Equals("") ? Lang.Paragonow : key;
					str3 = str3 + text + ";" +
							 (odpowiedzQCalosc[key].liczbaWystawionych + odpowiedzQCalosc[key].liczbaAnulowanych).ToString() + ";" +
							 (odpowiedzQCalosc[key].liczbaWystawionych).ToString() + ";" +
							 (odpowiedzQCalosc[key].liczbaAnulowanych).ToString() + "\n";
				}
				StreamWriter writer = new StreamWriter(filePath, false, Encoding.Default);
				writer.Write(str3);
				writer.Flush();
				writer.Close();
			}
			catch (Exception exception)
			{
				fileFunctions.loguj(exception.ToString());
				str = str + exception.ToString() + "\r\n";
			}
			finally
			{
				this.Enabled = true;
				this.BringToFront();
				this.Refresh();
				this.Activate();
				if (this.splash != null && this.splash.Created)
					zamknijSpl();
			}
			if (str != "")
			{
				this.blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + str);
			}
			else
			{
				info(Lang.Dane_zostaly_zapisane);
			}
		}

		/// <summary>
		/// Writes one flat list of time services from listaUslugCzasowychCalosc, followed by total
		/// counts per price list. There is no per-day block or day-number column.
		/// </summary>
		void zapiszCSVUCTotal(String komentarz)
		{
			t1 = new Thread(new ThreadStart(pokazSplash));
			String str = "";
			try
			{
				String filePath = zapiszPlik(saveFileType.csv);
				if (filePath == "")
					return;
				t1.Start();
				Thread.Sleep(100);
				String str3 = komentarz;
				if (str3 != "")
				{
					str3 = str3 + ";\r\n";
				}
				ustawSplash(Lang.Czekaj_trwa_zapis, 0, this.listaDob.RowCount);
				String str4 = opcjeWyboru.Replace('\t', ' ');
				char[] separator = new char[] { '\n' };
				String[] strArray2 = str4.Split(separator);
				String str7 = String.Join("\r\n", strArray2);
				str3 = str3 + str7;
				// Date and time share one header cell, joined by ", ", because each row has only
				// the receipt date field at that position.
				str3 = str3 + "\n" + Lang.exportPoczatekUslugiCzasowej + ";" +
						 Lang.exportKoniecUslugiCzasowej + ";" +
						 Lang.exportNumerUslugiCzasowej + ";" +
						 Lang.exportNumerCennikaUslugiCzasowej + ";" +
						 Lang.exportLinieParagonoweNumerParagonu + ";" +
						 Lang.exportLinieParagonoweData + ", " + Lang.exportLinieParagonoweCzas + "\n";

				// The counters are reset before the full list is built, and the totals are fetched
				// only after it.
				obslugaUslugCzasowych.kasujIloscKwitow();			
				List<UslugaCzasowa> lista = listaUslugCzasowychCalosc();
				for (int j = 0; j < lista.Count; j++)
				{
					UslugaCzasowa us = lista[j];
					String nrKw = us.numerKwitu == 0 ? "-" : us.numerKwitu.ToString();
					String nrCennika = us.numerCennika == 0 ? us.nazwaCennika : us.numerCennika.ToString() + "(" + us.nazwaCennika + ")";
					String nrParagonu = us.numerParagonu.Equals("0") ? "-" : us.numerParagonu;
					String dataParagonu = us.dataParagonu == null ? "" : us.dataParagonu;
					str3 = str3 + us.getPoczatekUslugi() + ";" +  us.getKoniecUslugi() + ";" +
							nrKw + ";" +
							nrCennika + ";" +
							nrParagonu + ";" +
							dataParagonu +
							(us.anulowana ? ";" + Lang.anulowany : "") + "\n";
						// Progress uses the service index j against a range set from the grid row
						// count.
						ustawSplash("", j, 0);
				}
				// The tilde line separates the service list from the totals table.
				str3 = str3 + "\n~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~\r\n\n"; 
				str3 = str3 + Lang.exportLinieParagonoweNazwa + ";" +
							 Lang.exportLinieParagonoweIlość + ";" +
							 Lang.UslugiCzasowe_wystawionych + ";" +
							 Lang.UslugiCzasowe_anulowanych + "\n";
				Dictionary<string, daneUslugiCzasowej> odpowiedzQCalosc = obslugaUslugCzasowych.getIloscKwitowDlaCennikaCalosc();
				foreach (string key in odpowiedzQCalosc.Keys)
				{
					string text = key.Equals("") ? Lang.Paragonow : key;
					str3 = str3 + text + ";" +
							 (odpowiedzQCalosc[key].liczbaWystawionych + odpowiedzQCalosc[key].liczbaAnulowanych).ToString() + ";" +
							 (odpowiedzQCalosc[key].liczbaWystawionych).ToString() + ";" +
							 (odpowiedzQCalosc[key].liczbaAnulowanych).ToString() + "\n";
				}

				StreamWriter writer = new StreamWriter(filePath, false, Encoding.Default);
				writer.Write(str3);
				writer.Flush();
				writer.Close();
			}
			catch (Exception exception)
			{
				fileFunctions.loguj(exception.ToString());
				str = str + exception.ToString() + "\r\n";
			}
			finally
			{
				this.Enabled = true;
				this.BringToFront();
				this.Refresh();
				this.Activate();
				if (this.splash != null && this.splash.Created)
					zamknijSpl();
			}
			if (str != "")
			{
				this.blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + str);
			}
			else
			{
				info(Lang.Dane_zostaly_zapisane);
			}
		}

		/// <summary>
		/// Writes every payment line of every receipt in every day, with date, time, amount, name,
		/// receipt number and cashier.
		/// </summary>
		void zapiszCSVLiniePlatnosci(String komentarz)
		{
			t1 = new Thread(new ThreadStart(pokazSplash));
			String str = "";
			try
			{
				String filePath = zapiszPlik(saveFileType.csv);
				if (filePath == "")
					return;
				t1.Start();
				Thread.Sleep(100);
				String str3 = komentarz;
				if (str3 != "")
				{
					str3 = str3 + ";\r\n";
				}
				ustawSplash(Lang.Czekaj_trwa_zapis, 0, this.listaDob.RowCount);
				String str4 = opcjeWyboru.Replace('\t', ' ');
				char[] separator = new char[] { '\n' };
				String[] strArray2 = str4.Split(separator);
				String str7 = String.Join("\r\n", strArray2);
				str3 = str3 + str7;
				str3 = str3 + "\n" + Lang.data.ToUpper() + ";" +
						 Lang.czas.ToUpper() + ";" +
						 Lang.kwota.ToUpper() + ";" +
						 Lang.nazwa.ToUpper() + ";" +
						 Lang.Numer_paragonu.ToUpper() + ":" + Lang.kasjer + "\n";
				for (int i = 0; i < this.listaDob.RowCount; i++)
				{
					DaneDoby doba = (DaneDoby)listaDob.Rows[i].Cells[7].Value;
					foreach (Paragon paragon in doba.listaParagonow)
					{
						foreach (LiniaPlatnosci platnosc in paragon.listaPlatnosci)
						{
							// The receipt number is written as "receipt/day". For a numeric
							// receipt number 12 and day "7", this gives "0012/0007"; the day
							// string is left-padded with '0' to four characters.
							str3 = str3 + platnosc.data + ";" +
								platnosc.czas + ";" +
								platnosc.getKwota() + ";" +
								platnosc.nazwa + ";" +
								String.Format("{0:0000}/{1}", paragon.numerParagonu,doba.numerDoby.PadLeft(4, '0')) + ";" + 
								paragon.kasjer + "\n";
						}
					}
					// Progress is reported once per day, after all of its receipts.
					ustawSplash("", i, 0);
				}
				StreamWriter writer = new StreamWriter(filePath, false, Encoding.Default);
				writer.Write(str3);
				writer.Flush();
				writer.Close();
			}
			catch (Exception exception)
			{
				fileFunctions.loguj(exception.ToString());
				str = str + exception.ToString() + "\r\n";
			}
			finally
			{
				this.Enabled = true;
				this.BringToFront();
				this.Refresh();
				this.Activate();
				if (this.splash != null && this.splash.Created)
					zamknijSpl();
			}
			if (str != "")
			{
				this.blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + str);
			}
			else
			{
				info(Lang.Dane_zostaly_zapisane);
			}
		}

		/// <summary>
		/// Reads documents for the currently selected day through the memory service and writes
		/// each converted line. numerMetody is passed to memoryViewer.pozycjaBuforaParagonowego
		/// unchanged.
		/// </summary>
		void zapiszCSVBufPPOnline(String komentarz, int numerMetody)
		{
			// A null service ends the method at once, before the splash thread exists or any
			// message is shown.
			Telnelix.MemSerivice service = sprawdzMemService(this.daneZKasyWirtualnej);
			if (service == null)
				return;

			// With an empty grid there is no current row to read, so this reports that nothing was
			// loaded and stops.
			if (listaDob.RowCount == 0)
			{
				blad(Lang.Nie_odczytano_zadnych_danych);
				return;
			}

			t1 = new Thread(new ThreadStart(pokazSplash));
			String str = "";
			try
			{
				String filePath = zapiszPlik(saveFileType.csv);
				if (filePath == "")
					return;
				t1.Start();
				Thread.Sleep(100);
				String str3 = komentarz;
				if (str3 != "")
				{
					str3 = str3 + ";\r\n";
				}
				String str4 = opcjeWyboru.Replace('\t', ' ');
				char[] separator = new char[] { '\n' };
				String[] strArray2 = str4.Split(separator);
				String str7 = String.Join("\r\n", strArray2);
				str3 = str3 + str7;

				try
				{
					// The inner try makes sure Stop runs after Start whether reading and writing
					// succeed or throw. Its exceptions still reach the outer catch.
					service.Start();
					// Column 3 of the row supplies the value handed to serviceOpenPMFile before
					// any document is read.
					serviceOpenPMFile(service, this.listaDob.CurrentRow.Cells[3].Value.ToString());
					// The document range comes from the kolumna_pJPK and kolumna_kJPK cells;
					// non-numeric text makes Int32.Parse throw into the catch.
					int firstNumber = Int32.Parse(this.listaDob.CurrentRow.Cells[kolumna_pJPK].Value.ToString());
					int lastNumber = Int32.Parse(this.listaDob.CurrentRow.Cells[kolumna_kJPK].Value.ToString());
					ustawSplash(Lang.Czekaj_trwa_zapis, 0, lastNumber - firstNumber);
					// The range is inclusive: 100 to 104 reads five documents, while the progress
					// range set above is 4.
					for (int i = firstNumber; i <= lastNumber; i++)
					{
						List<Telnelix.Object> lista = service.GetJpkDocument(i);
						foreach (Telnelix.Object p in lista)
						{
							// Each object is converted to a tab-separated line; a null result
							// means the object is left out.
							String linia = memoryViewer.pozycjaBuforaParagonowego(p, numerMetody);
							if (linia != null)
							{
								// Tabs become ';' so the converted line matches the file's
								// separator.
								str3 = str3 + linia.Replace('\t', ';') + "\r\n";
							}
							ustawSplash("", i - firstNumber, 0);
						}
					}
					serviceClosePMFile(service);

					// The file is written while the service is still running; Stop comes
					// afterwards in the finally block.
					StreamWriter writer = new StreamWriter(filePath, false, Encoding.Default);
					writer.Write(str3);
					writer.Flush();
					writer.Close();
				}
				finally
				{
					service.Stop();
				}
			}
			catch (Exception exception)
			{
				fileFunctions.loguj(exception.ToString());
				str = str + exception.ToString() + "\r\n";
			}
			finally
			{
				this.Enabled = true;
				this.BringToFront();
				this.Refresh();
				this.Activate();
				if (this.splash != null && this.splash.Created)
					zamknijSpl();
			}
			if (str != "")
			{
				this.blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + str);
			}
			else
			{
				info(Lang.Dane_zostaly_zapisane);
			}
		}

		/// <summary>
		/// Like zapiszCSVBufPPOnline, but walks every grid row in turn and writes all their
		/// documents into one file.
		/// </summary>
		void zapiszCSVBufPPOnlineLacznie(String komentarz, int numerMetody)
		{
			Telnelix.MemSerivice service = sprawdzMemService(this.daneZKasyWirtualnej);
			if (service == null)
				return;

			if (listaDob.RowCount == 0)
			{
				blad(Lang.Nie_odczytano_zadnych_danych);
				return;
			}

			t1 = new Thread(new ThreadStart(pokazSplash));
			String str = "";
			try
			{
				String filePath = zapiszPlik(saveFileType.csv);
				if (filePath == "")
					return;
				t1.Start();
				Thread.Sleep(100);
				String str3 = komentarz;
				if (str3 != "")
				{
					str3 = str3 + ";\r\n";
				}
				String str4 = opcjeWyboru.Replace('\t', ' ');
				char[] separator = new char[] { '\n' };
				String[] strArray2 = str4.Split(separator);
				String str7 = String.Join("\r\n", strArray2);
				str3 = str3 + str7;

				try
				{
					// One Start covers all rows, and the matching Stop is in the finally block
					// below.
					service.Start();

					// The progress range is the row count, reported once per finished row.
					ustawSplash(Lang.Czekaj_trwa_zapis, 0, this.listaDob.RowCount);

					for (int z = 0; z < this.listaDob.RowCount; z++)
					{
						// Each row opens the file named in its column 3 and closes it before the
						// next row opens its own.
						serviceOpenPMFile(service, this.listaDob.Rows[z].Cells[3].Value.ToString());
						int firstNumber = Int32.Parse(this.listaDob.Rows[z].Cells[kolumna_pJPK].Value.ToString());
						int lastNumber = Int32.Parse(this.listaDob.Rows[z].Cells[kolumna_kJPK].Value.ToString());
						// The range is inclusive of both ends, read separately from each row's
						// kolumna_pJPK and kolumna_kJPK cells.
						for (int i = firstNumber; i <= lastNumber; i++)
						{
							List<Telnelix.Object> lista = service.GetJpkDocument(i);
							foreach (Telnelix.Object p in lista)
							{
								String linia = memoryViewer.pozycjaBuforaParagonowego(p, numerMetody);
								if (linia != null)
								{
									str3 = str3 + linia.Replace('\t', ';') + "\r\n";
								}
							}
						}
						ustawSplash("", z, 0);
						// If a row throws before reaching this call, its file is left open and
						// control goes to the inner finally, which stops the service.
						serviceClosePMFile(service);
					}

					StreamWriter writer = new StreamWriter(filePath, false, Encoding.Default);
					writer.Write(str3);
					writer.Flush();
					writer.Close();
				}
				finally
				{
					service.Stop();
				}
			}
			catch (Exception exception)
			{
				fileFunctions.loguj(exception.ToString());
				str = str + exception.ToString() + "\r\n";
			}
			finally
			{
				this.Enabled = true;
				this.BringToFront();
				this.Refresh();
				this.Activate();
				if (this.splash != null && this.splash.Created)
					zamknijSpl();
			}
			if (str != "")
			{
				this.blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + str);
			}
			else
			{
				info(Lang.Dane_zostaly_zapisane);
			}
		}

	}
}
