/*
 * Exports the sales analysis on the form to semicolon-separated CSV files, with one method per
 * report: cancelled or zero-quantity receipt lines, per-product sales by day, container sales and
 * returns, cumulative sales with header data, container totals, and all receipt lines of one day.
 * Each method asks for a file name with zapiszPlik, starts a thread running pokazSplash, builds
 * the whole file in one string while feeding progress to ustawSplash, and then, unless a filter
 * found nothing, overwrites the file using Encoding.Default. Per-day data is read from the
 * DaneDoby object held in column 7 of the listaDob rows, and the filter description opcjeWyboru is
 * copied into every file. Exceptions are logged through fileFunctions.loguj and collected, and the
 * finally block re-enables the form and closes the splash before one result message is shown,
 * except after cancellation.
 */
using System;
using System.Collections;
using System.IO;
using System.Management;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Security;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Xml.Serialization;
using Ionic.Zip;

namespace AnalizaSprzedazy
{
    public partial class Form1 : Form
    {        
		/// <summary>
		/// Writes the lines with zero or negative quantity from the day in the current row of
		/// listaDob; komentarz, when not empty, becomes the first line. The file is written only if
		/// at least one such line exists, and the closing message then distinguishes error, success
		/// and nothing found.
		/// </summary>
		private void zapiszCSVAnul1(string komentarz)
		{
            // The splash thread is created on every call but started only after a file name has
            // been chosen, so cancelling the dialog never shows the splash.
            t1 = new Thread(new ThreadStart(pokazSplash));
            string bledy = "";
			bool zapisano = false;
			try
			{
                string fname = zapiszPlik(saveFileType.csv);
                // An empty name means the dialog was cancelled; returning here still runs the
                // finally block, which re-enables the form, but no message is shown afterwards.
                if (fname == "")
					return;
				// A null current row or a cell holding another type throws here, before the splash
				// starts, and is reported as a save error.
				DaneDoby tabdoby = (DaneDoby)listaDob.CurrentRow.Cells[7].Value;
				t1.Start();
				// Short pause so the splash thread can start before progress updates are sent to
				// it.
				Thread.Sleep(100);
				string tresc = komentarz;
				// The trailing semicolon keeps the comment in its own cell of the first row.
				if (tresc != "")
					tresc += ";\r\n";
				// Progress runs from 0 to the number of receipts of the day and is advanced once
				// per receipt below.
				ustawSplash(Lang.Czekaj_trwa_zapis, 0, tabdoby.listaParagonow.Count);
				// Tabs in the filter description become spaces so each description line stays in
				// one cell; the split and join turn its line breaks into CRLF.
				string tmp = opcjeWyboru.Replace('\t', ' ');
			
				string[] innerTab = tmp.Split(new char[] {'\n'});
				string innerStr = string.Join("\r\n", innerTab);
				// Below the description come three label;value rows with the day number, the end
				// of the day and the numerUnikatowy value, then a blank line.
				innerStr += "\n" + Lang.exportLinieParagonoweNumerDoby + ";" + tabdoby.numerDoby + "\n" + Lang.exportLinieParagonoweData + ";" + tabdoby.koniecDoby + "\n" + Lang.exportLinieParagonoweNumerUnikatowy + ";" + tabdoby.numerUnikatowy + "\n\n";	

				// Ten header cells, matching the ten fields written for each exported line below.
				tresc += innerStr + "\n" +  Lang.exportLinieParagonoweNazwa + ";" + Lang.exportLinieParagonoweIlość + ";" + Lang.exportLinieParagonoweCena + ";" + Lang.exportLinieParagonoweWartość + ";" +  Lang.exportLinieParagonoweStawka + ";" + Lang.exportLinieParagonoweNumerParagonu + ";" + Lang.exportLinieParagonoweNumerDoby + ";" + Lang.exportLinieParagonoweData + ";" + Lang.exportLinieParagonoweCzas + ";" + Lang.kasjer + ";\n";
				for (int i=0; i<tabdoby.listaParagonow.Count; i++)
				{
					Paragon p = tabdoby.listaParagonow[i];
					for (int j=0; j<p.listaPozycji.Count; j++)
					{
						LiniaParagonowa lp = p.listaPozycji[j];
						
						// Only lines with a quantity of zero or less are exported; zapisano
						// records that one was found, which decides both whether the file is
						// written and which message is shown.
						if (lp.ilosc<=0)
						{
							zapisano = true;
							// Numbers are written with plain ToString, so their decimal separator
							// follows the current culture.
							tresc += lp.nazwa + ";" + lp.ilosc.ToString() + ";" +  lp.cena.ToString() + ";" + lp.wartosc.ToString() + ";" + lp.stawka + ";" + p.getNumer() + ";" +
								tabdoby.numerDoby+ ";" + p.data + ";" + p.czas + ";" + p.kasjer + ";\n";	
						}
					}
					ustawSplash("", i, 0);
				}
				// With nothing found, no file is created or overwritten.
				if (zapisano)
				{
					StreamWriter myFile = new StreamWriter(fname, false, Encoding.Default);
					myFile.Write(tresc);
					myFile.Flush();
					myFile.Close();
				}
			}
			catch(Exception ex)
			{
				fileFunctions.loguj(ex.ToString());
				bledy += ex.ToString() + "\r\n";				
			}
			finally
			{		
				// Runs after cancellation and errors too: the form is re-enabled and brought
				// forward, and the splash is closed only if its window was created.
				this.Enabled = true;
	            this.BringToFront();
	            this.Refresh();
	            Activate();
	            if (splash != null && splash.Created)
					zamknijSpl();
			}
			// Errors take priority over the success message; each exception text was appended to
			// bledy in the catch block.
			if (bledy != "")
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + bledy);
			else
			if (zapisano)
                info(Lang.Dane_zostaly_zapisane);
			else
                info(Lang.Nie_znaleziono_pozycji_spelniajacych_podane_wymagania);
		}
		/// <summary>
		/// Applies the same quantity filter as zapiszCSVAnul1 to every day in listaDob, with a
		/// header block and column header per day, so days without matching lines still get their
		/// headers. The file is written only if some day had a matching line.
		/// </summary>
		private void zapiszCSVAnulDpD(string komentarz)
		{
            t1 = new Thread(new ThreadStart(pokazSplash));
            string bledy = "";
			bool zapisano = false;
			try
			{
                string fname = zapiszPlik(saveFileType.csv);
                if (fname == "")
					return;
				t1.Start();
				Thread.Sleep(100);
				string tresc = komentarz;
				if (tresc != "")
					tresc += ";\r\n";
				// Here progress is counted in days, up to the row count of listaDob.
				ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);
				string tmp = opcjeWyboru.Replace('\t', ' ');
                string[] innerTab = tmp.Split(new char[] {'\n'});
				string innerStr = string.Join("\r\n", innerTab);
				// The description is appended once, before the first day's block.
				tresc += innerStr;
				for (int n=0; n<listaDob.RowCount; n++)
				{
					// A row whose column 7 holds something other than DaneDoby throws and aborts
					// the whole export.
					DaneDoby tabdoby = (DaneDoby)listaDob.Rows[n].Cells[7].Value;	
					string napis = "\n" + Lang.exportLinieParagonoweNumerDoby + ";" + tabdoby.numerDoby + "\n" + Lang.exportLinieParagonoweData + ";" + tabdoby.koniecDoby + "\n"  + Lang.exportLinieParagonoweNumerUnikatowy + ";" + tabdoby.numerUnikatowy + "\n\n";
					tresc += napis + "\n" +  Lang.exportLinieParagonoweNazwa + ";" + Lang.exportLinieParagonoweIlość + ";" + Lang.exportLinieParagonoweCena + ";" + Lang.exportLinieParagonoweWartość + ";" +  Lang.exportLinieParagonoweStawka + ";" + Lang.exportLinieParagonoweNumerParagonu + ";" + Lang.exportLinieParagonoweNumerDoby + ";" + Lang.exportLinieParagonoweData + ";" + Lang.exportLinieParagonoweCzas + ";" + Lang.kasjer + ";\n";
					
					for (int i=0; i<tabdoby.listaParagonow.Count; i++)
					{
						Paragon p = tabdoby.listaParagonow[i];
						for (int j=0; j<p.listaPozycji.Count; j++)
						{
							LiniaParagonowa lp = p.listaPozycji[j];
							if (lp.ilosc<=0)
							{
								zapisano = true;
								tresc += lp.nazwa + ";" + lp.ilosc.ToString() + ";" +  lp.cena.ToString() + ";" + lp.wartosc.ToString() + ";" + lp.stawka + ";" + p.getNumer() + ";" +
									tabdoby.numerDoby+ ";" + p.data + ";" + p.czas + ";" + p.kasjer + ";\n";	
							}
						}
						// The day index n is passed for every receipt, so the bar moves once per
						// day although the call repeats per receipt.
						ustawSplash("", n, 0);
					}
				}
				if (zapisano)
				{
					StreamWriter myFile = new StreamWriter(fname, false, Encoding.Default);
					myFile.Write(tresc);
					myFile.Flush();
					myFile.Close();
				}
			}
			catch(Exception ex)
			{
				fileFunctions.loguj(ex.ToString());
				bledy += ex.ToString() + "\r\n";				
			}
			finally
			{		
				this.Enabled = true;
	            this.BringToFront();
	            this.Refresh();
	            Activate();
	            if (splash != null && splash.Created)
					zamknijSpl();
			}
			if (bledy != "")
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + bledy);
			else
			if (zapisano)
                info(Lang.Dane_zostaly_zapisane);
			else
                info(Lang.Nie_znaleziono_pozycji_spelniajacych_podane_wymagania);
		}
		/// <summary>
		/// Exports the zero or negative quantity lines of all days as one continuous table under a
		/// single header, so each row carries its day number and the day's numerUnikatowy value in
		/// its own columns. Nothing is written when no line matches.
		/// </summary>
		private void zapiszCSVAnulTotal(string komentarz)
		{
            t1 = new Thread(new ThreadStart(pokazSplash));
            string bledy = "";
			bool zapisano = false;
			try
			{
                string fname = zapiszPlik(saveFileType.csv);
                if (fname == "")
					return;
				t1.Start();
				Thread.Sleep(100);
				string tresc = komentarz;
				if (tresc != "")
					tresc += ";\r\n";
				ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);
				string tmp = opcjeWyboru.Replace('\t', ' ');
                string[] innerTab = tmp.Split(new char[] {'\n'});
				string innerStr = string.Join("\r\n", innerTab);
				tresc += innerStr;
				
				// Eleven header cells: the unique number column sits between time and cashier, and
				// the rows below keep that order.
				tresc += "\n" +  Lang.exportLinieParagonoweNazwa + ";" + Lang.exportLinieParagonoweIlość + ";" + Lang.exportLinieParagonoweCena + ";" + Lang.exportLinieParagonoweWartość + ";" +  Lang.exportLinieParagonoweStawka + ";" + Lang.exportLinieParagonoweNumerParagonu + ";" + Lang.exportLinieParagonoweNumerDoby + ";" + Lang.exportLinieParagonoweData + ";" + Lang.exportLinieParagonoweCzas + ";" + Lang.exportLinieParagonoweNumerUnikatowy + ";"+ Lang.kasjer + ";\n";
				
				for (int n=0; n<listaDob.RowCount; n++)
				{
					DaneDoby tabdoby = (DaneDoby)listaDob.Rows[n].Cells[7].Value;			
					for (int i=0; i<tabdoby.listaParagonow.Count; i++)
					{
						Paragon p = tabdoby.listaParagonow[i];
						for (int j=0; j<p.listaPozycji.Count; j++)
						{
							LiniaParagonowa lp = p.listaPozycji[j];
							if (lp.ilosc<=0)
							{
								zapisano = true;
								tresc += lp.nazwa + ";" + lp.ilosc.ToString() + ";" +  lp.cena.ToString() + ";" + lp.wartosc.ToString() + ";" + lp.stawka + ";" + p.getNumer() + ";" + 
									tabdoby.numerDoby+ ";" + p.data + ";" + p.czas + ";" + tabdoby.numerUnikatowy+ ";" + p.kasjer + ";\n";	
							}
						}
						ustawSplash("", n, 0);
					}
				}
				if (zapisano)
				{
					StreamWriter myFile = new StreamWriter(fname, false, Encoding.Default);
					myFile.Write(tresc);
					myFile.Flush();
					myFile.Close();
				}
			}
			catch(Exception ex)
			{
				fileFunctions.loguj(ex.ToString());
				bledy += ex.ToString() + "\r\n";				
			}
			finally
			{		
				this.Enabled = true;
	            this.BringToFront();
	            this.Refresh();
	            Activate();
	            if (splash != null && splash.Created)
					zamknijSpl();
			}
			if (bledy != "")
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + bledy);
			else
			if (zapisano)
                info(Lang.Dane_zostaly_zapisane);
			else
                info(Lang.Nie_znaleziono_pozycji_spelniajacych_podane_wymagania);
		}
		
		/// <summary>
		/// Exports the daneTowarow grid for the selected day: the text from column 4 of that day,
		/// the filter description, a header and then the grid rows. The file is written even when
		/// the grid is empty.
		/// </summary>
		private void zapiszCSV1(string komentarz)
		{
            // Stops early when no day is loaded or the current day has no sales table; the ||
            // keeps CurrentRow from being read when the list is empty.
            if (listaDob.RowCount == 0 || ((DaneDoby)(listaDob.CurrentRow.Cells[7].Value)).sprzedaz == null)
			{
                blad(Lang.Nie_odczytano_zadnych_danych);
				return;
			}
            t1 = new Thread(new ThreadStart(pokazSplash));
			string bledy="";
			string fname = "";
			try
			{
                fname = zapiszPlik(saveFileType.csv);
				if (fname == "")
					return;
				t1.Start();
				Thread.Sleep(100);
				string tresc = komentarz;
				if (tresc != "")
					tresc += ";\r\n";
				// Progress is counted in rows of daneTowarow.
				ustawSplash(Lang.Czekaj_trwa_zapis, 0, daneTowarow.RowCount);
				System.IO.FileInfo f = new System.IO.FileInfo(fname);
				// The first row of the file comes from the first entry of SelectedRows, not from
				// CurrentRow used in the check above.
				int indeks = listaDob.SelectedRows[0].Index;
				// Here tabs become semicolons, so tab-separated parts of the description land in
				// separate cells.
				string tmp = opcjeWyboru.Replace('\t', ';');
				string[] innerTab = tmp.Split(new char[] {'\n'});
				string innerStr = string.Join("\r\n", innerTab);
				// Column 4 holds tab-separated text; each part becomes its own cell in the first
				// row of the file.
				string[] tab = listaDob.Rows[indeks].Cells[4].Value.ToString().Split(new char[]{'\t'});
				tresc += String.Join(";", tab) + "\r\n\r\n" + innerStr + "\r\n\r\n";
				// Four header cells, while each row below gets ColumnCount minus two cells,
				// leaving out the last two grid columns.
				tresc += Lang.__Nazwa_towaru.Replace("&","") + ";" + Lang.__Stawka_VAT.Replace("&","") + ";" + Lang.__Ilosc + ";" + Lang.Wartosc + "\r\n";
				for (int i=0; i<daneTowarow.RowCount; i++)
				{
					for (int j=0; j<daneTowarow.ColumnCount-2; j++)
					{
						DataGridViewCell dgvc = daneTowarow[j, i];
						// Each value is trimmed and followed by a semicolon, so every row ends
						// with an empty cell; a null cell value throws and is reported as an
						// error.
						tresc += dgvc.Value.ToString().Trim() + ";";
					}
					tresc += "\r\n";
					ustawSplash("", i, 0);
				}
				StreamWriter myFile = new StreamWriter(fname, false, Encoding.Default);
				myFile.Write(tresc);
				
				myFile.Flush();
				myFile.Close();
			}
			catch(Exception ex)
			{
				fileFunctions.loguj(ex.ToString());
				bledy += ex.ToString() + "\r\n";				
			}
			finally
			{		
				this.Enabled = true;
	            this.BringToFront();
	            this.Refresh();
	            Activate();
	            if (splash != null && splash.Created)
					zamknijSpl();
			}
			if (bledy != "")
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + bledy);
			else
                info(Lang.Dane_zostaly_zapisane);
		}
		
		/// <summary>
		/// Builds a pivot table with one row per name from wszystkieNazwy, holding a VAT, quantity
		/// and value triple for each day in listaDob, followed by the quantity and value summed
		/// across days.
		/// </summary>
		private void zapiszCSVW(string komentarz)
		{
            if (listaDob.RowCount == 0)
			{
                blad(Lang.Nie_odczytano_zadnych_danych);
				return;
			}
            t1 = new Thread(new ThreadStart(pokazSplash));
			string bledy="";
			string fname = "";
			try
			{
                fname = zapiszPlik(saveFileType.csv);
				if (fname == "")
					return;
				t1.Start();
				Thread.Sleep(100);
				string tresc = komentarz;
				if (tresc != "")
					tresc += ";\r\n";
				ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);
				string tmp = opcjeWyboru.Replace('\t', ';');
				// Tabs become semicolons and the description is appended as is, without the
				// line-break conversion used in the other exports.
				tresc += tmp + "\n\n" + Lang.__Nazwa_towaru.Replace("&","") + ";";
				string boki = "";

                for (int i = 0; i < listaDob.RowCount; i++)
				{
					tresc += Lang.__Stawka_VAT.Replace("&","") + ";" + Lang.__Ilosc + ";" + Lang.Wartosc + ";";
					// Second header row: each day label sits above that day's VAT column. For two
					// days boki is ";L1;;;L2;;", which puts L1 in column 1 and L2 in column 4,
					// where the first row has the two VAT headers.
					boki += ";" + Lang.___Raport_dobowy + " " + listaDob.Rows[i].Cells[0].Value?.ToString() + ";;";
				}
                // The two extra semicolons leave an empty spacer column, so with two days the
                // total headers land in columns 8 and 9, the same place the totals take in the
                // data rows.
                tresc += "\n" + boki + ";;" + Lang.Ilosc_calkowita + ";" + Lang.Wartosc_calkowita + "\n";
				// Sorts the form-level name list in place, which sets the row order of the export.
				wszystkieNazwy.Sort();
				
				string[] napisy = new string[wszystkieNazwy.Count];
				for (int i=0; i<napisy.Length; i++)
					napisy[i] = wszystkieNazwy[i] + ";";
				// Running totals per name: indeksy1 sums quantities and indeksy2 sums values over
				// all days.
				double[] indeksy1 = new double[wszystkieNazwy.Count];
				double[] indeksy2 = new double[wszystkieNazwy.Count];
                for (int i = 0; i <= listaDob.RowCount - 1; i++)
				{
                    DaneDoby tabdoby = (DaneDoby)listaDob.Rows[i].Cells[7].Value;
					// dane is a form-level Hashtable that is cleared and then replaced by a copy
					// of the day's sales table.
					dane.Clear();
					// A day with no sales table still gets three empty cells per name, keeping
					// later days in their columns.
					if (tabdoby.sprzedaz==null)
					{
						for (int j=0; j<napisy.Length; j++)
							napisy[j] += ";;;";
						continue;
					}
					dane = new Hashtable(tabdoby.sprzedaz);
					for (int j=0; j<napisy.Length; j++)
					{
						// Each entry is an object array of VAT rate, quantity and value; a name
						// missing from this day yields three empty cells.
						object[] tablica = (object[])dane[wszystkieNazwy[j]];
						if (tablica==null || tablica.Length==0)
						{
							napisy[j] += ";;;";
							continue;
						}
						napisy[j] += (string)tablica[0] + ";";
						// The spaces in these patterns are literal characters, grouping digits in
						// threes; quantities keep up to three decimals and values always two.
						napisy[j] += String.Format("{0:# ### ### ##0.###}", ((Double)tablica[1])) + ";";
						napisy[j] += String.Format("{0:# ### ### ##0.00}", ((Double)tablica[2])) + ";";
						indeksy1[j] += ((Double)tablica[1]) ;
						indeksy2[j] += ((Double)tablica[2]) ;		
					}
					ustawSplash("", i, 0);
				}
				for (int i=0; i<napisy.Length; i++)
				{
					// The leading semicolon adds the spacer column matched in the second header
					// row; a name with 2.5 and 1 sold on two days gets a quantity total of 3.5.
					napisy[i] += String.Format(";{0:# ### ### ##0.###};{1:# ### ### ##0.00}\n",indeksy1[i],indeksy2[i]);
					tresc += napisy[i];
				}
				StreamWriter myFile = new StreamWriter(fname, false, Encoding.Default);
				myFile.Write(tresc);
				myFile.Flush();
				myFile.Close();
			}
			catch(Exception ex)
			{
				fileFunctions.loguj(ex.ToString());
				bledy += ex.ToString() + "\r\n";				
			}
			finally
			{		
				this.Enabled = true;
	            this.BringToFront();
	            this.Refresh();
	            Activate();
	            if (splash != null && splash.Created)
					zamknijSpl();
			}
			if (bledy != "")
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + bledy);
			else
                info(Lang.Dane_zostaly_zapisane);
        }
		
		/// <summary>
		/// Builds a per-container table in the same layout as zapiszCSVW, from wszystkieOpakowania
		/// and each day's zwroty table: four cells per day, then four totals over all days.
		/// </summary>
		private void zapiszZOCSV(string komentarz)
		{
            t1 = new Thread(new ThreadStart(pokazSplash));
			string bledy="";
			try
			{
                string fname = zapiszPlik(saveFileType.csv);
				if (fname == "")
					return;
				t1.Start();
				Thread.Sleep(100);
				string tresc = komentarz;
				if (tresc != "")
					tresc += ";\r\n";
				ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);
				string tmp = opcjeWyboru.Replace('\t', ' ');
				string[] innerTab = tmp.Split(new char[] {'\n'});
				string innerStr = string.Join("\r\n", innerTab);
				tresc += innerStr + "\n\n" + Lang.Nazwa_opakowania + ";";
				string boki = "";
                for (int i = 0; i < listaDob.RowCount; i++)
				{
					tresc += Lang.Ilosc_sprzedana + ";" + Lang.Wartosc_sprzedazy + ";" + Lang._Ilosc_zwrocona + ";" + Lang._Wartosc_zwrotow + ";";
					// The second header row gets one label cell per day, followed directly by the
					// four total headers.
					boki += Lang.Raport_dobowy_nr + " " + listaDob.Rows[i].Cells[0].Value?.ToString() + ";";
				}
				tresc += "\n" + boki + Lang.Ilosc_sprzedana + ";" + Lang.Wartosc_sprzedazy + ";" + Lang._Ilosc_zwrocona + ";" + Lang._Wartosc_zwrotow + ";\n";
				// Sorted in place; the sorted order becomes the row order.
				wszystkieOpakowania.Sort();
				
				string[] napisy = new string[wszystkieOpakowania.Count];
				for (int i=0; i<napisy.Length; i++)
					napisy[i] = wszystkieOpakowania[i] + ";";
				double[] indeksy1 = new double[wszystkieOpakowania.Count];
				double[] indeksy2 = new double[wszystkieOpakowania.Count];
				double[] indeksy3 = new double[wszystkieOpakowania.Count];
				double[] indeksy4 = new double[wszystkieOpakowania.Count];
                for (int i = 0; i <= listaDob.RowCount - 1; i++)
				{
                    DaneDoby tabdoby = (DaneDoby)listaDob.Rows[i].Cells[7].Value;
					// These collections are emptied for every day, and a day without return data
					// gets empty cells.
					linieOpakowan.Clear();
					daneOpakowan.Clear();
					if (tabdoby.zwroty==null)
					{
						for (int j=0; j<napisy.Length; j++)
							napisy[j] += ";;;;";
						continue;
					}
					// The day's table is copied into the form-level daneOpakowan before the
					// lookups.
					daneOpakowan = new Hashtable(tabdoby.zwroty);
					for (int j=0; j<napisy.Length; j++)
					{
						// Entries hold four numbers; the first two are written with up to three
						// decimals and the last two with two, and each is added to its own running
						// total.
						object[] tablica = (object[])daneOpakowan[wszystkieOpakowania[j]];
						if (tablica==null || tablica.Length==0)
						{
							napisy[j] += ";;;;";
							continue;
						}
						napisy[j] += String.Format("{0:# ### ### ##0.###}", ((Double)tablica[0])) + ";";
						napisy[j] += String.Format("{0:# ### ### ##0.###}", ((Double)tablica[1])) + ";";
						napisy[j] += String.Format("{0:# ### ### ##0.00}", ((Double)tablica[2])) + ";";
						napisy[j] += String.Format("{0:# ### ### ##0.00}", ((Double)tablica[3])) + ";";
						indeksy1[j] += ((Double)tablica[0]) ;
						indeksy2[j] += ((Double)tablica[1]) ;
						indeksy3[j] += ((Double)tablica[2]) ;
						indeksy4[j] += ((Double)tablica[3]) ;			
					}
					ustawSplash("", i, 0);
				}
				for (int i=0; i<napisy.Length; i++)
				{
					// The leading semicolon leaves one empty cell between the last day and the
					// four totals.
					napisy[i] += String.Format(";{0:# ### ### ##0.###};{1:# ### ### ##0.00};{2:# ### ### ##0.###};{3:# ### ### ##0.00}\n",new object[]{indeksy1[i],indeksy2[i], indeksy3[i], indeksy4[i]});
					tresc += napisy[i];
				}
				StreamWriter myFile = new StreamWriter(fname, false, Encoding.Default);
				myFile.Write(tresc);
				myFile.Flush();
				myFile.Close();
			}
			catch(Exception ex)
			{
				fileFunctions.loguj(ex.ToString());
				bledy += ex.ToString() + "\r\n";				
			}
			finally
			{		
				this.Enabled = true;
	            this.BringToFront();
	            this.Refresh();
	            Activate();
	            if (splash != null && splash.Created)
					zamknijSpl();
			}
			if (bledy != "")
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + bledy);
			else
                info(Lang.Dane_zostaly_zapisane);
        }
		/// <summary>
		/// Exports the cumulative sales grid sprzedazLaczna, preceded by a block of header data for
		/// every entry of daneDlaEtykiet and by the filter description.
		/// </summary>
		private void zapiszCSCSV(string komentarz)
		{
            t1 = new Thread(new ThreadStart(pokazSplash));
			string bledy="";
			string fname = "";
			try
			{
                fname = zapiszPlik(saveFileType.csv);
				if (fname == "")
					return;
				t1.Start();
				Thread.Sleep(100);
				string tresc = komentarz;
				if (tresc != "")
					tresc += ";\r\n";
				ustawSplash(Lang.Czekaj_trwa_zapis, 0, sprzedazLaczna.RowCount);
				System.IO.FileInfo f = new System.IO.FileInfo(fname);
				int indeks = listaDob.SelectedRows[0].Index;
				
				// One block per key; each value is cast to daneEtykiety and every field goes on
				// its own label;value row.
				foreach(string s in daneDlaEtykiet.Keys)
				{
					Form1.daneEtykiety naglowek = (Form1.daneEtykiety)daneDlaEtykiet[s];
					tresc += Lang._Etykieta_karty + ";" + s + ";\n";
					tresc += Lang.NIP + ";" + naglowek.nip + ";\n";
					tresc += Lang.____Numer_unikatowy  + ";" + naglowek.numerUnikatowy + ";\n";
					tresc += Lang.Model + ";" + naglowek.model + ";\n";
					tresc += Lang.Tryb_fiskalny + ";" + naglowek.fiskalna + ";\n";
					// Period boundaries are stored as two parts joined with '|'; any other count
					// prints a dash. For "A|B" the cell reads A, then Lang.r_g, then B.
					string[] tab = naglowek.pDoby.Split(new char[] {'|'});
					string  tdata;
					if (tab.Length == 2)
						tdata = tab[0] + Lang.r_g + tab[1];
					else
						tdata = "-";
					tresc += Lang.Poczatek_okresu + ";" + tdata + ";\n";
					tab = naglowek.kDoby.Split(new char[] {'|'});
					if (tab.Length == 2)
						tdata = tab[0] + Lang.r_g + tab[1];
					else
						tdata = "-";
					tresc += Lang.Koniec_okresu + ";" + tdata + ";\n";
					tab = naglowek.pParagon.Split(new char[] {'|'});
					// Receipt fields have three parts; the third is shown first with the other two
					// in parentheses, so "A|B|C" becomes C (A, Lang.r_g, B).
					if (tab.Length == 3)
						tdata = tab[2] + " (" + tab[0] + Lang.r_g + tab[1] +")";
					else
						tdata = "-";
					tresc += Lang._Pierwszy_paragon + ";" + tdata + ";\n";
					tab = naglowek.oParagon.Split(new char[] {'|'});
					if (tab.Length == 3)
						tdata = tab[2] + " (" + tab[0] + Lang.r_g + tab[1] +")";
					else
						tdata = "-";
					tresc += Lang.Ostatni_paragon + ";" + tdata + ";\n";
					tresc += Lang.Waluta + ";" + naglowek.waluta + ";\n";
					tresc += Lang._Zakonczonych_paragonow + ";" + naglowek.liczbaParagonow + ";\n";
					// Trim drops spaces that the pattern's literal characters can leave around the
					// amount.
					tresc += Lang.Laczna_naleznosc_raportow_dobowych + ";" + string.Format("{0:# ### ##0.00}", naglowek.lacznaNaleznosc).Trim()+ ";\n";
					// Each line break in the resource text becomes a cell break, and the amount
					// follows a semicolon and 39 spaces of padding.
					tresc += Lang.Laczna_naleznosc_pozycji_paragonowychbez_uwzgledniania_rabatow_i_narzutow.Replace("\n",";\n") + ";".PadRight(40) + string.Format("{0:# ### ##0.00}", naglowek.lacznaSumaDobowa).Trim() + ";\n";
					// The cancelled-receipt sum is appended in parentheses with two decimals, in
					// the same cell as the count.
					tresc += Lang.__Anulowanych_paragonow + ";" + naglowek.anulParagonow + string.Format(" (" + Lang.na_sume + " {0:0.00})", naglowek.sumaAnulowanychParagonow) + ";\n";
					// The extra ";\n" leaves a separator row before the next block.
					tresc += Lang.Anulowanych_pozycji + ";" + naglowek.anulPozycji + ";\n;\n";
				}
                
				string tmp = opcjeWyboru.Replace('\t', ';');
				string[] innerTab = tmp.Split(new char[] {'\n'});
				string innerStr = string.Join("\r\n", innerTab);
				tresc += innerStr + "\n";
				// Four header cells with an empty second one, over the first ColumnCount minus two
				// grid columns written below.
				tresc += Lang.Nazwa_towaru + ";;" + Lang.Ilosc + ";" + Lang.__Wartosc + "\n";
				for (int i=0; i<sprzedazLaczna.RowCount; i++)
				{
					for (int j=0; j<sprzedazLaczna.ColumnCount-2; j++)
					{
						DataGridViewCell dgvc = sprzedazLaczna[j, i];
						// Values are not trimmed here, unlike in the daneTowarow export.
						tresc += dgvc.Value.ToString() + ";";
					}
					tresc += "\n";
					ustawSplash("", i, 0);
				}
				StreamWriter myFile = new StreamWriter(fname, false, Encoding.Default);
				myFile.Write(tresc);
				myFile.Flush();
				myFile.Close();
			}
			catch(Exception ex)
			{
				fileFunctions.loguj(ex.ToString());
				bledy += ex.ToString() + "\r\n";				
			}
			finally
			{		
				this.Enabled = true;
                this.BringToFront();
                this.Refresh();
                Activate();
                if (splash != null && splash.Created)
					zamknijSpl();
			}
			if (bledy != "")
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + bledy);
			else
                info(Lang.Dane_zostaly_zapisane);
		}
		/// <summary>
		/// Copies every column of the opakowaniaLacznie grid under a five-cell header of name, sold
		/// quantity and value, and returned quantity and value.
		/// </summary>
		private void zapiszCSVOp(string komentarz)
		{
            t1 = new Thread(new ThreadStart(pokazSplash));
			string bledy="";
			try
			{
                string fname = zapiszPlik(saveFileType.csv);
				if (fname == "")
					return;
				t1.Start();
				Thread.Sleep(100);
				string tresc = komentarz;
				if (tresc != "")
					tresc += ";\r\n";
				ustawSplash(Lang.Czekaj_trwa_zapis, 0, opakowaniaLacznie.RowCount);
				string tmp = opcjeWyboru.Replace('\t', ' ');
				string[] innerTab = tmp.Split(new char[] {'\n'});
				string innerStr = string.Join("\r\n", innerTab);
				tresc += innerStr + "\n" + Lang.Nazwa + ";" + Lang.Ilosc_sp + ";" + Lang.Wartosc_sp + ";" + Lang.Ilosc_zw + ";" + Lang.Wartosc_zw + ";\n";
				
				for (int i=0; i<opakowaniaLacznie.RowCount; i++)
				{
					for (int j=0; j<opakowaniaLacznie.ColumnCount; j++)
					{
						DataGridViewCell dgvc = opakowaniaLacznie[j, i];
						// Every cell gets a trailing semicolon, so rows end with an empty cell; a
						// null value throws and is reported.
						tresc += dgvc.Value.ToString() + ";";
					}
					tresc += "\n";
					ustawSplash("", i, 0);
				}
				StreamWriter myFile = new StreamWriter(fname, false, Encoding.Default);
				myFile.Write(tresc);
				myFile.Flush();
				myFile.Close();
			}
			catch(Exception ex)
			{
				fileFunctions.loguj(ex.ToString());
				bledy += ex.ToString() + "\r\n";				
			}
			finally
			{		
				this.Enabled = true;
	            this.BringToFront();
	            this.Refresh();
	            Activate();
	            if (splash != null && splash.Created)
					zamknijSpl();
			}
			if (bledy != "")
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + bledy);
			else
                info(Lang.Dane_zostaly_zapisane);
		}
		
		
		/// <summary>
		/// Exports every receipt line of the current day with no quantity filter, each receipt
		/// followed by its lines from listaZwrotow, so the file is written even when there are no
		/// lines.
		/// </summary>
		private void zapiszCSVLP1(string komentarz)
		{
            t1 = new Thread(new ThreadStart(pokazSplash));
			string bledy="";
			try
			{
                string fname = zapiszPlik(saveFileType.csv);
                if (fname == "")
					return;
				DaneDoby tabdoby = (DaneDoby)listaDob.CurrentRow.Cells[7].Value;
				t1.Start();
				Thread.Sleep(100);
				string tresc = komentarz;
				if (tresc != "")
					tresc += ";\r\n";
				ustawSplash(Lang.Czekaj_trwa_zapis, 0, tabdoby.listaParagonow.Count);
				string tmp = opcjeWyboru.Replace('\t', ' ');
				string[] innerTab = tmp.Split(new char[] {'\n'});
				string innerStr = string.Join("\r\n", innerTab);
				innerStr += "\n" + Lang.exportLinieParagonoweNumerDoby + ";" + tabdoby.numerDoby + "\n" + Lang.exportLinieParagonoweData + ";" + tabdoby.koniecDoby + "\n"  + Lang.exportLinieParagonoweNumerUnikatowy + ";" + tabdoby.numerUnikatowy + "\n\n";
				tresc += innerStr;
				// When daneZKasyWirtualnej is set, an eleventh column for the registration number
				// is added after the cashier.
				tresc += "\n" +  Lang.exportLinieParagonoweNazwa + ";" + Lang.exportLinieParagonoweIlość + ";" + Lang.exportLinieParagonoweCena + ";" + Lang.exportLinieParagonoweWartość + ";" +  Lang.exportLinieParagonoweStawka + ";" + Lang.exportLinieParagonoweNumerParagonu + ";" + Lang.exportLinieParagonoweNumerDoby + ";" + Lang.exportLinieParagonoweData + ";" + Lang.exportLinieParagonoweCzas + ";" + Lang.kasjer + (daneZKasyWirtualnej ? ";" + Lang.exportLinieParagonoweNumerRejestracyjny : "") + ";\n";
				for (int i=0; i<tabdoby.listaParagonow.Count; i++)
				{
					Paragon p = tabdoby.listaParagonow[i];
					for (int j=0; j<p.listaPozycji.Count; j++)
					{
						LiniaParagonowa lp = p.listaPozycji[j];
						// Sale lines carry the receipt's numerRejestracyjny in that extra column
						// when the flag is set.
						tresc += lp.nazwa + ";" + lp.ilosc.ToString() + ";" +  lp.cena.ToString() + ";" + lp.wartosc.ToString() + ";" + lp.stawka + ";" + p.getNumer() + ";" +
							tabdoby.numerDoby+ ";" + p.data + ";" + p.czas + ";" + p.kasjer + (daneZKasyWirtualnej ? ";" + p.numerRejestracyjny : "") + ";\n";	
					}
					for (int j=0; j<p.listaZwrotow.Count; j++)
					{
						// Lines from listaZwrotow use the same format but end after the cashier
						// column.
						LiniaParagonowa lp = p.listaZwrotow[j];
						tresc += lp.nazwa + ";" + lp.ilosc.ToString() + ";" +  lp.cena.ToString() + ";" + lp.wartosc.ToString() + ";" + lp.stawka + ";" + p.getNumer() + ";" +
							tabdoby.numerDoby+ ";" + p.data + ";" + p.czas + ";" + p.kasjer+ ";\n";	
					}
					ustawSplash("", i, 0);
				}
				StreamWriter myFile = new StreamWriter(fname, false, Encoding.Default);
				myFile.Write(tresc);
				myFile.Flush();
				myFile.Close();
			}
			catch(Exception ex)
			{
				fileFunctions.loguj(ex.ToString());
				bledy += ex.ToString() + "\r\n";				
			}
			finally
			{		
				this.Enabled = true;
	            this.BringToFront();
	            this.Refresh();
	            Activate();
	            if (splash != null && splash.Created)
					zamknijSpl();
			}
			if (bledy != "")
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + bledy);
			else
                info(Lang.Dane_zostaly_zapisane);
		}
	}
}
