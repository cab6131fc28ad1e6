/*
 * Builds the day-report analysis views: a payment chart per day or per payment form, filtering of
 * payment lines, marking of repeated days, styling and sorting of grid rows, status-bar totals,
 * and the goods and packaging grids for a chosen day. Each row of listaDob carries a DaneDoby
 * object in cell 7, and most methods read from it or write into it. analizaDanych takes a day's
 * printout text and the XML file beside it, turns each receipt, invoice or package action into a
 * Paragon stored in that object, and then calls podsumyDanych. wpiszDane then fills the grids from
 * the object's sprzedaz and zwroty tables and refreshes the status line. The filter flags and the
 * ranges numer1/numer2, data1/data2 and the hour pickers are shared form state that several of
 * these methods read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.Concurrent;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Xsl;
using Microsoft.Win32.TaskScheduler;
using System.Management;
using ZXing;
using ZXing.Common;
using ZXing.Datamatrix;
using ZXing.Datamatrix.Encoder;
using Ionic.Zip;
using System.Management.Automation;
using System.Management.Automation.Runspaces;


namespace AnalizaSprzedazy
{
	public partial class Form1 : System.Windows.Forms.Form
	{

		/// <summary>
		/// Zakonczenie obslugi przycisku planosci w calym okresie i wyswietlenie wykresu platnosci
		/// </summary>
		private void planosciWCalymOkresieMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e) 
		{
			// The try/finally keeps the file watcher switched off for the whole handler, including
			// the early return and the modal chart, and switches it back on however the method is
			// left.
			try 
			{
				fileWatcher.EnableRaisingEvents = false;
				string nazwaPlatnosci = e.ClickedItem.Text;
				if (string.IsNullOrEmpty(nazwaPlatnosci))
				{
					return;
				}
				// Both arrays are sized to the number of day rows, so each day gets one value and
				// one label.
				double[] wartosci = new double[listaDob.RowCount];
				string[] dni = new string[listaDob.RowCount];
				Dictionary<string,double> sumyPlatnosci = new Dictionary<string,double>();
				for (int i = 0; i < listaDob.RowCount; i++)
				{
					DaneDoby db = (DaneDoby) (listaDob.Rows[i].Cells[7].Value);
					// There are three modes. The all-payments mode adds every payment form of a
					// day. The sums mode collects one total per payment form over all days. Any
					// other item charts that single form per day and uses 0.0 for days without it.
					// Stored amounts are whole hundredths: 12345 becomes 123.45.
					if (nazwaPlatnosci.Equals(platnosciLacznie))
					{
						// Zsumowanie calosci platnosci z wszystkich form
						foreach (string formaPlatnosci in db.platnosci.Keys)
						{
							// Element 24 of each form's long array is the value charted per day,
							// both here and in the single-form branch.
							wartosci[i] += ((long[]) db.platnosci[formaPlatnosci])[24] / 100.0;
						}
					}
					else if (nazwaPlatnosci.Equals(Lang.sumy_płatności))
					{
						foreach (string formaPlatnosci in db.platnosci.Keys)
						{
							// The key is seeded with 0.0 so that the += below can accumulate
							// across days.
							if (!sumyPlatnosci.ContainsKey(formaPlatnosci))
							{
								sumyPlatnosci.Add(formaPlatnosci,0.0);
							}
							// Unlike the per-day branches, this reads the last element of the
							// array, whatever its length.
							sumyPlatnosci[formaPlatnosci] += (((long[]) db.platnosci[formaPlatnosci])[((long[]) db.platnosci[formaPlatnosci]).Length-1]) / 100.0;
						}
					}
					else
					{
						if (db.platnosci.ContainsKey(nazwaPlatnosci))
						{
							wartosci[i] = (((long[]) db.platnosci[nazwaPlatnosci])[24]) / 100.0;
						}
						else
						{
							wartosci[i] = 0.0;
						}
					}
					dni[i] = listaDob.Rows[i].Cells[1].Value.ToString();
				}
				// In the sums mode the day labels are thrown away and replaced by the payment form
				// names. Dictionary Keys and Values are enumerated in the same order, so each name
				// stays paired with its total.
				if (nazwaPlatnosci.Equals(Lang.sumy_płatności))
				{
					// przepisanie danych ze slownika platnosci
					dni = new string[sumyPlatnosci.Keys.Count];
					sumyPlatnosci.Keys.CopyTo(dni,0);
					wartosci = new double[sumyPlatnosci.Values.Count];
					sumyPlatnosci.Values.CopyTo(wartosci,0);
				}
				// ShowDialog blocks until the chart window closes, so the watcher stays off while
				// the chart is shown.
				new Wykres(dni,wartosci,Lang.Platnosc + " \"" + nazwaPlatnosci + "\"").ShowDialog(this);
			}
			finally 
			{
				fileWatcher.EnableRaisingEvents = true;
			}
		}

		/// <summary>
		/// Sprawdzenie linii platnosci
		/// </summary>
		private bool sprawdzIDodajLiniePlatnosci(LiniaPlatnosci lp, string numerRaportuDobowego)
		{
			// The line starts as accepted. Each enabled filter can only reject it, and it is added
			// to liniePlatnosci only if every active filter passes.
			bool przyjetaLinia = true;
			if (jestFiltrNumerow)
			{
				// A report number that is not numeric makes Int32.Parse throw, and nothing here
				// catches it.
				int numer = Int32.Parse(numerRaportuDobowego);
				if ((numer < (int) numer1.Value || numer > (int) numer2.Value)) 
				{
					przyjetaLinia = false;
				}
			}
			if (jestFiltrDat)
			{
				try
				{
					// Date and time are glued together and their separators removed, so
					// "dd.MM.yyyy" plus "HH:mm:ss" becomes the 14-digit "ddMMyyyyHHmmss" pattern.
					// A value that fails to parse is swallowed by the empty catch, and the line
					// stays accepted.
					string tekstDatyICzasu = (lp.data+lp.czas).Replace(":","").Replace(".","");
					DateTime czasDatyICzasu = DateTime.ParseExact(tekstDatyICzasu,"ddMMyyyyHHmmss",null);
					if (czasDatyICzasu < data1.Value || czasDatyICzasu > data2.Value) 
					{
						przyjetaLinia = false;
					}
				}
				catch {}
			}
			if (jestFiltrGodzinowy)
			{
				try
				{
					// Only "HH:mm" is compared, as text. This orders times correctly only when
					// both sides are zero-padded to the same width. A time shorter than five
					// characters throws, and the empty catch leaves the line accepted.
					string tekstCzasu = lp.czas.Substring(0,5);
					if (String.Compare(tekstCzasu,godzminOd.czas()) < 0 || String.Compare(tekstCzasu,godzminDo.czas()) > 0) 
					{
						przyjetaLinia = false;
					}
				}
				catch {}
			}
			if (przyjetaLinia) 
			{
				liniePlatnosci.Add(lp);
			}
			return przyjetaLinia;
		}


		/// <summary>
		/// Zaznaczenie powtorzonych dob i ew. poinformowanie uzytkownika
		/// </summary>
		private void zaznaczDoby(bool informacja)
		{
			// Every pair of rows is compared once (j starts after i), so the work grows with the
			// square of the row count. Both rows of a repeated pair are coloured.
			bool wystapilyZmiany = false;
			for (int i = 0; i < listaDob.RowCount; i++)
			{
				for (int j = i+1; j < listaDob.RowCount; j++)
				{
					DataGridViewRow r1 = listaDob.Rows[i];
					DataGridViewRow r2 = listaDob.Rows[j];
					if (rowne(r1,r2))
					{
						// The flag is set even when colouring is switched off, so the warning can
						// still appear when repeatCheck is not "1".
						wystapilyZmiany = true;
						if (opcjeProgramu.repeatCheck == "1")
						{
							r1.DefaultCellStyle.BackColor = kolorPowtorzony;
							r1.DefaultCellStyle.SelectionBackColor = kolorAktywnyPowtorzony;
							r2.DefaultCellStyle.BackColor = kolorPowtorzony;
							r2.DefaultCellStyle.SelectionBackColor = kolorAktywnyPowtorzony;
						}
					}
				}
			}
			if (informacja)
			{
				if (wystapilyZmiany)
				{
					info(Lang.wystapilyPowtorzoneDoby);
				}
			}
		}

		/// <summary>
		/// Metoda do identyfikacji, czy dwa wiersze siatki maja rowne pierwsze trzy pola
		/// </summary>
		private bool rowne(System.Windows.Forms.DataGridViewRow r1, System.Windows.Forms.DataGridViewRow r2) 
		{
			// sprawdzenie numeru raportu, daty i czasu
			for (int i = 0; i < 3; i++)
			{
				// Values are compared as strings. A null cell value throws NullReferenceException
				// here.
				if (r1.Cells[i].Value.ToString() != r2.Cells[i].Value.ToString()) 
				{
					return false;
				}
			}
			return true;
		}

		private void sprzedazLaczna_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e) 
		{
			// Only the row at e.RowIndex is handled.
			DataGridViewRow r = sprzedazLaczna.Rows[e.RowIndex];
			// Mono raises RowsAdded before the new row's values are set; the row is handled once they are.
			if (r.Cells[0].Value == null) { BeginInvoke((MethodInvoker)(() => { if (!IsDisposed && e.RowIndex < sprzedazLaczna.RowCount) sprzedazLaczna_RowsAdded(sender, e); })); return; }
			// Names found in anulowaneNazwy get true in cell 4 and, when cancelCheck is "1", the
			// cancelled colours. All other rows get false. Cell 5 records whether the name is in
			// towaryZaliczkowane.
			if (anulowaneNazwy.Contains((string)r.Cells[0].Value)) 
			{
				if (opcjeProgramu.cancelCheck == "1")
				{
					r.DefaultCellStyle.BackColor = kolorAnulowany;
					r.DefaultCellStyle.SelectionBackColor = kolorPodswietlony;
				}
				r.Cells[4].Value = true;
			}
			else
			{
				r.Cells[4].Value = false;
			}
			r.Cells[5].Value = towaryZaliczkowane.Contains((string)r.Cells[0].Value);
		}

		private void listaDob_SortCompare(object sender, DataGridViewSortCompareEventArgs e) 
		{
			// Column 0 is compared as integers, so 9 sorts before 10 instead of after it as text
			// would. A non-numeric value makes Int32.Parse throw.
			if (e.Column == listaDob.Columns[0]) 
			{
				int i1 = 0;
				int i2 = 0;
				i1 = Int32.Parse(listaDob.Rows[e.RowIndex1].Cells[0].Value.ToString());
				i2 = Int32.Parse(listaDob.Rows[e.RowIndex2].Cells[0].Value.ToString());
				if (i1 < i2) 
				{
					e.SortResult = -1;
				}
				else if (i1 == i2) 
				{
					e.SortResult = 0;
				}
				else 
				{
					e.SortResult = 1;
				}
				e.Handled = true;
			}
			else if (e.Column == listaDob.Columns[1]) 
			{
				string s1 = "";
				string s2 = "";
				s1 = listaDob.Rows[e.RowIndex1].Cells[1].Value.ToString();
				s2 = listaDob.Rows[e.RowIndex2].Cells[1].Value.ToString();
				// A date with exactly two dots is rearranged from dd.MM.yyyy to yyyyMMdd, so
				// ordinal text order becomes date order. Values of any other shape are compared
				// unchanged. Columns other than 0 and 1 are not marked handled and use the grid's
				// default comparison.
				string[] ss1 = s1.Split('.');
				string[] ss2 = s2.Split('.');
				if (ss1.Length == 3) 
				{
					s1 = ss1[2] + ss1[1] + ss1[0];
				}
				if (ss2.Length == 3) 
				{
					s2 = ss2[2] + ss2[1] + ss2[0];
				}
				e.SortResult = s1.CompareTo(s2);
				e.Handled = true;
			}
		}

		/// <summary>
		/// Przerobienie napisu ISO-8859-2 na napis w jezyku systemowym.
		/// </summary>
		private string convert(string iso)
		{
			Encoding iso88592 = Encoding.GetEncoding("ISO8859-2");
			Encoding win = Encoding.Default;
			// The text is encoded as ISO-8859-2 bytes and re-decoded in the system default
			// encoding. Every '|' in the result is then turned into 'Ś', the same mapping
			// analizaDanych applies to the raw printout.
			byte[] isoBytes = iso88592.GetBytes(iso);
			byte[] winBytes = Encoding.Convert(iso88592, win, isoBytes);
			string _win = win.GetString(winBytes);
			_win = _win.Replace('|','Ś');
			return _win;
		}

        
		/// <summary>
		/// Przerobienie napisu w jezyku systemowym na ISO88592
		/// </summary>
		private string convertW(string win)
		{
			Encoding iso88592 = Encoding.GetEncoding("ISO8859-2");
			Encoding win2 = Encoding.Default;
			// This is the reverse of convert: the text is encoded with the system default encoding
			// and re-decoded as ISO-8859-2, with no '|' mapping.
			byte[] isoBytes = win2.GetBytes(win);
			byte[] winBytes = Encoding.Convert(win2, iso88592, isoBytes);
			string _iso = iso88592.GetString(winBytes);
			return _iso;
		}


		/// <summary>
		/// numerWiersza wyznacza wiersz doby, dla ktorej wpisany zostanie status. Ujemny numer oznacza biezacy wiersz.
		/// Sprawdzane jest, czy tabela nie jest pusta.
		/// </summary>
		private void wpiszStatus(int numerWiersza)
		{
			try
			{
				// With no rows or no current row the method returns and leaves the status text
				// unchanged.
				if (listaDob.RowCount == 0 || listaDob.CurrentRow == null) {return;}
				if (numerWiersza < 0) 
				{
					numerWiersza = listaDob.CurrentRow.Index;
				}

				DaneDoby db = (DaneDoby) (listaDob.Rows[numerWiersza].Cells[7].Value);
				// Both totals go through GetDouble with a fallback of 0.0. They are compared as
				// two-decimal formatted strings, so 10.004 and 10.001 both show "10.00" and count
				// as equal. Trim removes the spaces left by unused leading digit places.
				double sumaWartosciWg = GetDouble(db.sumaWartosci,0.0);
				double sumaWartosciRef = GetDouble(db.naleznosc,0.0);
				string sumaWartosciRefStr = string.Format("{0:# ### ##0.00}",sumaWartosciRef).Trim();
				string sumaWartosciWgStr = string.Format("{0:# ### ##0.00}",sumaWartosciWg).Trim();
				ustawStatus(Lang.Wartosc_raportu_dobowego + ": " + sumaWartosciRefStr + ". " + Lang.Suma_wartosci_bez_rabatow_i_narzutow_na_paragon + ": " + sumaWartosciWgStr);
				if (sumaWartosciWgStr != sumaWartosciRefStr)
				{
					// A mismatch is shown in red bold. The read-filter note is added only in that
					// case.
					status.ForeColor = System.Drawing.Color.Red;
					status.Font = new System.Drawing.Font("Tahoma",9.0f,System.Drawing.FontStyle.Bold);
					if (filtrOdczytu)
					{
						status.Text = status.Text + " " + Lang.Zastosowano_filtr_odczytu;
					}
				}
				else
				{
					status.ForeColor = System.Drawing.Color.Black;
					status.Font = new System.Drawing.Font("Tahoma",8.0f,System.Drawing.FontStyle.Regular);
				}
			}
			catch (Exception err)
			{
				// Any failure, such as a missing DaneDoby, is logged and the status is cleared.
				fileFunctions.loguj(err.ToString());
				ustawStatus("");
			}
		}

		/// <summary>
		/// Wpisanie statusu dla zakladki opakowan: suma wartosci i zwroty
		/// </summary>
		private void wpiszStatusOpakowan()
		{
			try
			{
				double sumaOpakSprzedanych, sumaOpakSprzedanychWartosci;
				sumaOpakSprzedanych = sumaOpakSprzedanychWartosci = 0.0;

				for (int i = 0; i < opakowania.RowCount; i++)
				{
					// Column 2 holds the sold packaging value and column 4 the returned value, as
					// wpiszDane formats them. A null cell throws and ends up in the catch, which
					// clears the status.
					sumaOpakSprzedanych += GetDouble(opakowania.Rows[i].Cells[2].Value.ToString(),0.0);
					sumaOpakSprzedanychWartosci += GetDouble(opakowania.Rows[i].Cells[4].Value.ToString(),0.0);
				}
				ustawStatus(String.Format(Lang.Wartosc_sprzedazy_opakowan + ": {0:# ### ### ##0.00}" + ". " + Lang.Wartosc_zwrotow_opakowan + ": {1:# ### ### ##0.00}",sumaOpakSprzedanych,sumaOpakSprzedanychWartosci));
			}
			catch (Exception err)
			{
				fileFunctions.loguj(err.ToString());
				ustawStatus("");
			}
		}
		private void wpiszDane(int wiersz) 
		{
			// Returns at once while toJaWpisuje is set. When vuoleBR is set, it only clears the
			// info text and leaves the grids unchanged.
			if (toJaWpisuje) 
			{
				return;
			}
			if (vuoleBR) 
			{
				wpiszInfo("");
				return;
			}
            
			if (listaDob.RowCount == 0) {return;}
			// The grids and tables are emptied before anything is refilled. If the method stops
			// early, the tabs therefore show nothing instead of the previous day.
			daneTowarow.Rows.Clear();
			dane.Clear();
			daneOpakowan.Clear();
			opakowania.Rows.Clear();
			linieOpakowan.Clear();
			if (listaDob.RowCount == 0) {return;}
			// A negative row index means the first row, which is also selected.
			if (wiersz < 0) 
			{
				wiersz = 0;
				listaDob.Rows[0].Selected = true;
			}
			if (listaDob.CurrentRow != null) 
			{
				wpiszInfo(listaDob.Rows[wiersz].Cells[4].Value.ToString());
			}

			DaneDoby db = (DaneDoby) (listaDob.Rows[wiersz].Cells[7].Value);
			if (db != null && db.sprzedaz != null) {
				// The copied Hashtables hold the same entries as the day's tables, so clearing or
				// refilling dane later leaves db.sprzedaz and db.zwroty unchanged.
				dane = new Hashtable(db.sprzedaz);
				daneOpakowan = new Hashtable(db.zwroty);
				labelInfo.Visible = false;
			}
			else
			{
				// A day with no sales data shows the no-data label, clears the status and leaves
				// both grids empty.
				labelInfo.Text = Lang.Brak_danych_dla_tej_doby;
				labelInfo.Visible = true;
				ustawStatus("");
				return;
			}
			double sumaWg = GetDouble(db.sumaWartosci,0.0);
			foreach (string towar in dane.Keys) 
			{
				object[] tablTowaru = (object[]) (dane[towar]);
				// Each goods row holds the name and the five array elements. Element 1 is shown
				// with up to five decimals and element 2 with exactly two. Element 3 lands in cell
				// 4, where daneTowarow_RowsAdded reads it as the cancelled flag.
				daneTowarow.Rows.Add(new object[] {towar,tablTowaru[0],string.Format("{0:# ### ### ##0.#####}",tablTowaru[1]).Trim(),string.Format("{0:# ### ### ##0.00}",tablTowaru[2]).Trim(),tablTowaru[3],tablTowaru[4]});
			}
			if (daneTowarow.RowCount > 0) 
			{
				labelInfo.Visible = false;
			}
			else
			{
				labelInfo.Text = Lang.Brak_zakonczonych_paragonow;
				labelInfo.Visible = true;
			}
			wpisanoNazwy = true;
			// The first fill sorts by name ascending. Later fills keep the user's sort column and
			// direction.
			if (daneTowarow.SortedColumn == null) {daneTowarow.Sort(daneTowarow.Columns[0],ListSortDirection.Ascending);}
			else 
			{
				ListSortDirection lsd;
				if (daneTowarow.SortOrder == SortOrder.Descending) 
				{
					lsd = ListSortDirection.Descending;
				}
				else 
				{
					lsd = ListSortDirection.Ascending;
				}
				daneTowarow.Sort(daneTowarow.SortedColumn,lsd);
			}

			// The selection is reset so that the first goods row, if any, becomes selected and
			// current.
			daneTowarow.ClearSelection();
			if (daneTowarow.RowCount > 0)
			{
				daneTowarow.Rows[0].Selected = true;
				daneTowarow.CurrentCell = daneTowarow.Rows[0].Cells[0];
			}

			foreach (string opak in daneOpakowan.Keys) 
			{
				object[] tablOpaka = (object[]) (daneOpakowan[opak]);
				// Packaging quantities are shown with up to three decimals and values with two.
				// These are the strings wpiszStatusOpakowan sums from columns 2 and 4.
				opakowania.Rows.Add(new object[] {opak,string.Format("{0:# ### ### ##0.###}",tablOpaka[0]).Trim(),string.Format("{0:# ### ### ##0.00}",tablOpaka[1]).Trim(),string.Format("{0:# ### ### ##0.###}",tablOpaka[2]).Trim(),string.Format("{0:# ### ### ##0.00}",tablOpaka[3]).Trim()});
			}
			if (opakowania.SortedColumn == null) {opakowania.Sort(opakowania.Columns[0],ListSortDirection.Ascending);}
			else 
			{
				ListSortDirection lsd;
				if (opakowania.SortOrder == SortOrder.Descending) 
				{
					lsd = ListSortDirection.Descending;
				}
				else 
				{
					lsd = ListSortDirection.Ascending;
				}
				opakowania.Sort(opakowania.SortedColumn,lsd);

			}
			opakowania.ClearSelection();
			if (opakowania.RowCount > 0)
			{
				opakowania.Rows[0].Selected = true;
				labelOpakowania.Visible = false;
			}
			else
			{
				labelOpakowania.Visible = true;
			}
			wpisanoOpakowania = true;
			// The status line is rebuilt for whichever tab is visible.
			if (taby.SelectedTab == tabSprzedaz) {wpiszStatus(wiersz);}
			else if (taby.SelectedTab == tabOpakowania) {wpiszStatusOpakowan();}
			if (filtrAktywny) 
			{
				// An active filter is reapplied to the freshly filled grids.
				zastosujFiltr(false);			
			}
		}
		

		private void daneTowarow_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e) 
		{
			DataGridViewRow r = daneTowarow.Rows[e.RowIndex];
			// Mono raises RowsAdded before the new row's values are set; the row is handled once they are.
			if (r.Cells[0].Value == null) { BeginInvoke((MethodInvoker)(() => { if (!IsDisposed && e.RowIndex < daneTowarow.RowCount) daneTowarow_RowsAdded(sender, e); })); return; }
			// The cast expects a bool in cell 4. The row is coloured only when the flag is true
			// and cancelCheck is "1".
			if ((bool) r.Cells[4].Value && opcjeProgramu.cancelCheck == "1") 
			{
				r.DefaultCellStyle.BackColor = kolorAnulowany;
				r.DefaultCellStyle.SelectionBackColor = kolorPodswietlony;
			}
		}

		/// <summary>
		/// Znalezienie w wydruku nazwy cennika towarów.
		/// </summary>
		private string znajdzNazweCennika(string tekstKwitu)
		{
			// The printout is split on '\n' only. The first line that starts with "CENNIK:" wins,
			// and an empty string is returned when there is none.
			string[] linie = paragonRzeczywisty(tekstKwitu).Split('\n');
			string nazwaCennika = "";
			foreach (string linia in linie) 
			{
				if (linia.StartsWith("CENNIK:"))
				{
					// Substring(8) skips the seven-character prefix and one more character, so
					// "CENNIK: A" yields "A".
					nazwaCennika = linia.Substring(8).TrimStart();
					break;
				}
			}
			return nazwaCennika;
		}

		/// <summary>
		/// Analiza danych z paragonow
		/// </summary>
		private void analizaDanych(int wiersz) 
		{
			// The day's DaneDoby comes from cell 7, and the printout path comes from cell 3.
			DaneDoby db = (DaneDoby) (listaDob.Rows[wiersz].Cells[7].Value);
            
			string dataSprzedazy = "";
			string czasSprzedazy = "";
			string plik = listaDob.Rows[wiersz].Cells[3].Value.ToString();
			string calyPlik, plikXml;
			calyPlik = plikXml = "";
			XmlDocument doc;
			bool anulowany = false;

			Encoding iso88592 = Encoding.GetEncoding("ISO8859-2");
			Encoding win = Encoding.Default;
			// The printout is read as ISO-8859-2. BeginPosition and EndPosition from the XML are
			// used as character offsets into this text.
			using (StreamReader sw = new StreamReader(plik,iso88592))
			{
				calyPlik = sw.ReadToEnd();
				sw.Close();
			}
			calyPlik = calyPlik.Replace('|','Ś');
			
			try 
			{
				// The XML file has the same path with an .xml extension. If it is missing or
				// unreadable, the error is logged and shown, and the method ends without adding
				// receipts or calling podsumyDanych.
				plikXml = Path.ChangeExtension(plik,"xml");
				doc = new XmlDocument();
				doc.Load(plikXml);
			}
			catch (Exception e) 
			{
				fileFunctions.loguj(e.ToString());
				blad(Lang.Brak_pliku + " " + plikXml);
				return;
			}
			XmlNodeList info = doc.GetElementsByTagName("Info");
			// Attributes are read from the first Info element only. The end.date value is the
			// starting sale date until a po.date element overrides it.
			string model = info.Item(0).Attributes.GetNamedItem("model").InnerText;
			dataSprzedazy = info.Item(0).Attributes.GetNamedItem("end.date").InnerText;
			string nrRap = info.Item(0).Attributes.GetNamedItem("daynumber").InnerText;
			string wersja = info.Item(0).Attributes.GetNamedItem("version").InnerText;
			// Only versions starting with ME02 or ME03 turn on the time-service entry branch
			// below.
			bool masz30 = wersja.StartsWith("ME02") || wersja.StartsWith("ME03");
			XmlNodeList akcje = doc.GetElementsByTagName("Action");
            
			bool jestKopiaSTX = kopiaSTX(model);
            
			foreach (XmlNode akcja in akcje) 
			{
				// Every action needs a PrintoutName attribute. Actions that are neither
				// time-service entries nor rcpt, inv or package are ignored.
				string nAkcji = akcja.Attributes.GetNamedItem("PrintoutName").InnerText;
				if (masz30)
				{
					// do dodania usługi ewidencji czasu, ale w wersji 3.0
					if (nAkcji.Equals("time_service.entry") || nAkcji.Equals("time_service.entry_cancel"))
					{
						XmlNodeList listaElementow = akcja.ChildNodes;
						UslugaCzasowa u = new UslugaCzasowa();
						string dataCzasObslugi = "";
						string godzinaCzasObslugi = "";
						foreach (XmlNode n in listaElementow)
						{
							string tag = n.Name;
							switch (tag) 
							{
								case "bill_ts_no":
									u.numerKwitu = int.Parse(n.InnerText);
									break;
								case "po.date":
									dataCzasObslugi = n.InnerText;
									break;
								case "po.time":
									godzinaCzasObslugi = n.InnerText;
									break;
								case "day_n.printouts":
									u.numerWydruku = int.Parse(n.InnerText);
									break;
							}
						}
						
						
						// Date and time are joined into the "d.MM.yyyy H:mm:ss" form. A missing or
						// malformed value throws here, because no catch surrounds this branch.
						DateTime czasUslugi = DateTime.ParseExact(dataCzasObslugi + " " + godzinaCzasObslugi,"d.MM.yyyy H:mm:ss",null);
						u.poczatekUslugi = czasUslugi;
						u.anulowana = nAkcji.Equals("time_service.entry_cancel");
						if (db.listaUslugCzasowych == null) 
						{
							db.listaUslugCzasowych = new List<UslugaCzasowa>();
						}
						// wstawianie nazwy cennika
						int poczatekPozycji = Int32.Parse(akcja.Attributes.GetNamedItem("BeginPosition").InnerText);
						int koniecPozycji = Int32.Parse(akcja.Attributes.GetNamedItem("EndPosition").InnerText);
						// The entry's own printout slice is searched for its price-list name.
						string tekstKwitu = calyPlik.Substring(poczatekPozycji,koniecPozycji - poczatekPozycji);
						u.nazwaCennika = znajdzNazweCennika(tekstKwitu);
						
						db.listaUslugCzasowych.Add(u);
						// The entry is stored only in the day's time-service list and is not
						// analysed as a receipt.
						continue;
					}
				}
				
				if (nAkcji == "rcpt" || nAkcji == "inv" || nAkcji == "package") 
				{
					anulowany = false;
					// A cancelled document is skipped when uwzgledniajAnulowane is false.
					// Otherwise it is analysed and marked cancelled.
					if ((akcja.Attributes.GetNamedItem("Canceled").InnerText) == "Y") 
					{
						anulowany = true;
						if (!uwzgledniajAnulowane) 
						{
							continue;	// paragon/faktura anulowana nie jest analizowana, jesli uzytkownik tak wybral
						}
					}
					int poczatekPozycji = Int32.Parse(akcja.Attributes.GetNamedItem("BeginPosition").InnerText);
					int koniecPozycji = Int32.Parse(akcja.Attributes.GetNamedItem("EndPosition").InnerText);
					// The "-1" defaults make the later Int32.Parse give -1 when the XML has no
					// receipt or invoice number. An empty printout number becomes 0.
					string numerParagonu = "-1";
					string numerWydruku = "";
					string numerFaktury = "-1";
					//Dla punktow z niepoprawna pozycja pomijamy
					if (poczatekPozycji <= koniecPozycji) 
					{
						string tekstKwitu = calyPlik.Substring(poczatekPozycji,koniecPozycji - poczatekPozycji);
						List<string> nazwy = new List<string>();
						List<string> stawki = new List<string>();
						XmlNodeList elementy = akcja.ChildNodes;
						string nazwaTowaru = null;
						string stawkaVAT = null;
						// Only the first po.time element of the action is checked. It passes when
						// porownaj(godzOd, time) <= 0 and porownaj(godzDo, time) >= 0. An action
						// with no po.time is not filtered out.
						if (jestFiltrGodzinowy)
						{
							// szybkie sprawdzenie, czy godzina w zakresie bez przerabiania calego paragonu
							bool niewDobie = false;
							foreach (XmlNode element in elementy)
							{
								if (element.Name == "po.time")
								{
									string godzina = element.InnerText;
									if (porownaj(godzOd, godzina) <= 0 && porownaj(godzDo, godzina) >= 0) {break;}
									niewDobie = true;
									break;
								}
							}
							if (niewDobie) {continue;}
						}
						List<UslugaCzasowa> listaUslugCzasowych = new List<UslugaCzasowa>();
						UslugaCzasowa usCz = null;
						string formaDaty = "d.MM.yyyy H:mm:ss";
						// Time-service items are read as a sequence: itm_ts_begin starts an item,
						// itm_ts_end and itm_ts_pricing fill it in, and bill_ts_no closes it and
						// adds it to the list. A parse failure on end, pricing or bill drops the
						// item in progress. A failure on begin keeps the item with its start
						// unset.
						foreach (XmlNode element in elementy)
						{
							switch (element.Name)
							{
								case "itm_ts_begin":
									usCz = new UslugaCzasowa();
									string tekst = element.InnerText;
									try
									{
										usCz.poczatekUslugi = DateTime.ParseExact(tekst,formaDaty,null);
									}
									catch
									{
									}
									break;
								case "itm_ts_end":
									try
									{
										if (usCz != null) 
										{
											usCz.koniecUslugi = DateTime.ParseExact(element.InnerText,formaDaty,null);
										}
									}
									catch
									{
										usCz = null;	// Uniewaznienie zawartosci
									}
									break;
								case "itm_ts_pricing":
									if (usCz == null) {break;}
									try
									{
										usCz.numerCennika = int.Parse(element.InnerText);
									}
									catch
									{
										usCz = null;
									}
									break;
								case "bill_ts_no":
									if (usCz == null) {break;}
									try
									{
										usCz.numerKwitu = int.Parse(element.InnerText);
										if (usCz.koniecUslugi != null && usCz.poczatekUslugi != null)
										{
											listaUslugCzasowych.Add(usCz);
										}
										usCz = null;
									}
									catch
									{
										usCz = null;
									}
									break;
								case "day_n.rcpt_clos":
									numerParagonu = element.InnerText;
									break;
								case "day_n.inv_clos":
									numerFaktury = element.InnerText;
									break;
								case "day_n.printouts":
									numerWydruku = element.InnerText;
									break;
								case "po.time":
									// dataSprzedazy and czasSprzedazy are declared outside the
									// loop. An action without po.date or po.time therefore
									// inherits the values of the previous action.
									czasSprzedazy = element.InnerText;
									break;
								case "po.date":
									dataSprzedazy = element.InnerText;
									break;
								case "itmname":
									nazwaTowaru = bezCydzyslowu(element.InnerText);
									break;
								case "itmvat":
									stawkaVAT = element.InnerText;
									break;
							}
							// Name and VAT rate may arrive in either order. Once both are seen,
							// the pair is kept only if the name is a known goods or packaging name
							// and, when a rate filter is set in this.stawkaVAT, the rate matches
							// it. Either way both are reset for the next pair.
							if (nazwaTowaru != null && stawkaVAT != null)
							{
								// Sprawdzenie, czy nazwa towaru jest w slowniku wszystkichNazw lub opakowan
								if (!wszystkieNazwy.Contains(nazwaTowaru) && !wszystkieOpakowania.Contains(nazwaTowaru))
								{
									stawkaVAT = null;
									nazwaTowaru = null;
								}
								else if (this.stawkaVAT != "" && this.stawkaVAT != stawkaVAT)
								{
									stawkaVAT = null;
									nazwaTowaru = null;
								}
								else
								{
									// Accepted pairs are stored as name + '\0' + rate, without
									// duplicates. The invoice branch splits them back apart.
									string wpis = nazwaTowaru + "\0" + stawkaVAT;
									if (nazwy.IndexOf(wpis) < 0)
									{
										nazwy.Add(wpis);
									}
									stawkaVAT = null;
									nazwaTowaru = null;
								}
							}
						}
                        
						// Dodajemy wpis na razie pusty o zwrocie za opakowanie
						string wpisOpakownia = Lang.OPAK_ZW_OPAKZWROTNE_.Split('|')[0];
						// This entry is always present and has no '\0' rate part.
						if (!nazwy.Contains(wpisOpakownia)) 
						{
							nazwy.Add(wpisOpakownia);
						}
						// analizaParagonu parses the printout slice against the allowed names. The
						// remaining fields are then filled from the XML values.
						Paragon analizowanaLinia = analizaParagonu(tekstKwitu,nazwy,jestKopiaSTX,dataSprzedazy,czasSprzedazy);
						analizowanaLinia.anulowany = anulowany;
						analizowanaLinia.poczatekWydruku = poczatekPozycji;
						analizowanaLinia.koniecWydruku = koniecPozycji;
						analizowanaLinia.data = dataSprzedazy;
						analizowanaLinia.czas = czasSprzedazy;
						analizowanaLinia.numerParagonu = Int32.Parse(numerParagonu);
						analizowanaLinia.numerFaktury = Int32.Parse(numerFaktury);
						analizowanaLinia.numerWydruku = numerWydruku == "" ? 0 : Int32.Parse(numerWydruku);
						// As for memory data, only the documents whose printout number is in range stay.
						if (jestFiltrNumerowDokumentow && (analizowanaLinia.numerWydruku < numer1.Value || analizowanaLinia.numerWydruku > numer2.Value)) {continue;}
                        
						// Tworzenie danych o fakturach na potrzeby Sigmy
						if (model.ToUpper().Contains("SIGMA") && analizowanaLinia.numerFaktury != -1 && !analizowanaLinia.anulowany) 
						{
							daneFakturySigma df = new daneFakturySigma(analizowanaLinia);
							df.wydruk = paragonRzeczywisty(tekstKwitu);
							df.stawkiVAT = new string[aktualneStawkiVAT.Length];
							for (int i = 0; i < aktualneStawkiVAT.Length; i++) 
							{
								df.stawkiVAT[i] = aktualneStawkiVAT[i];
							}
							listaFakturSigma.Add(df);
						}
                        
						// Price-list numbers are collected as strings, without duplicates, both in
						// the form-level list and in the day's list.
						if (listaUslugCzasowych.Count > 0)
						{
							analizowanaLinia.uslugiCzasowe = listaUslugCzasowych;
							if (db.nazwyUslugCzasowych == null) 
							{
								db.nazwyUslugCzasowych = new List<string>();
							}
							foreach (UslugaCzasowa uz in listaUslugCzasowych)
							{
								if (!this.listaUslugCzasowych.Contains(uz.numerCennika.ToString()))
								{
									this.listaUslugCzasowych.Add(uz.numerCennika.ToString());
								}
								if (!db.nazwyUslugCzasowych.Contains(uz.numerCennika.ToString()))
								{
									db.nazwyUslugCzasowych.Add(uz.numerCennika.ToString());
								}
							}
						}
						// Usuwanie z paragonu pozycji pustych
						if (nAkcji == "rcpt") 
						{
							// For receipts, positions without a VAT rate are removed. The loop
							// walks backwards so that RemoveAt does not shift indexes it has not
							// visited yet.
							for (int i = analizowanaLinia.listaPozycji.Count - 1; i >= 0; i--)
							{
								if (string.IsNullOrEmpty(analizowanaLinia.listaPozycji[i].stawka)) 
								{
									analizowanaLinia.listaPozycji.RemoveAt(i);
								}
							}
						}
						if (nAkcji == "inv") 
						{
							// uzupelnianie stawek pozycji pustych
							for (int i = analizowanaLinia.listaPozycji.Count - 1; i >= 0; i--)
							{
								// For invoices, an empty rate is taken from the first stored
								// name/rate pair with the same name. Positions with no matching
								// pair keep the empty rate.
								if (string.IsNullOrEmpty(analizowanaLinia.listaPozycji[i].stawka)) 
								{
									foreach (string elementDB in nazwy) 
									{
										string[] nazwaIStawka = elementDB.Split('\0');
										if (nazwaIStawka[0] == analizowanaLinia.listaPozycji[i].nazwa)
										{
											analizowanaLinia.listaPozycji[i].stawka = nazwaIStawka[1];
											break;
										}
									}
								}
							}
						}
						
						// Positions with a negative quantity or value are dropped. Each remaining
						// position is followed by a negated copy, so 2 × 3.50 = 7.00 gains a line
						// of -2 and -7.00, and the document nets to zero.
						if (anulowany) 
						{
							// dla paragonu anulowanego kazda pozycja dostaje pozycje korygujaca o przeciwnym znaku
							List<LiniaParagonowa> normalnePozycje = new List<LiniaParagonowa>();
							for (int i = 0; i < analizowanaLinia.listaPozycji.Count; i++) 
							{
								LiniaParagonowa lp = analizowanaLinia.listaPozycji[i];
								if (lp.ilosc < 0.0 || lp.wartosc < 0.0) {continue;}
								normalnePozycje.Add(lp);
								LiniaParagonowa lpKor = new LiniaParagonowa();
								lpKor.nazwa = lp.nazwa;
								lpKor.stawka = lp.stawka;
								lpKor.ilosc = -lp.ilosc;
								lpKor.cena = lp.cena;
								lpKor.wartosc = -lp.wartosc;
								normalnePozycje.Add(lpKor);							
							}
							analizowanaLinia.listaPozycji.Clear();
							analizowanaLinia.listaPozycji.AddRange(normalnePozycje);
						}
						((DaneDoby) (listaDob.Rows[wiersz].Cells[7].Value)).listaParagonow.Add(analizowanaLinia);
					}                   
				}
			}
			// The summary runs once, after every action of the day has been processed.
			podsumyDanych(db);
		}
	}
}
