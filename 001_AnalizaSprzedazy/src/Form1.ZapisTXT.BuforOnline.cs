/*
 * Exports sales-analysis data from the form to plain-text and HTML files. Each export asks
 * zapiszPlik for a file name and gives up if it is empty. It then starts the splash thread t1,
 * builds the whole document in one string (user comment, the options table split from opcjeWyboru,
 * then the data) and writes it in one go. The text exports read either the DaneDoby objects held
 * in listaDob or, for the online-buffer variants, documents fetched through a Telnelix.MemSerivice
 * between Start and Stop. The HTML menu handler routes a dialog choice to one of many writers,
 * including the three cancelled-position reports here. Errors are logged, gathered in bledy and
 * reported once after the form is restored.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using Telnelix;

namespace AnalizaSprzedazy
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// Writes a fixed-width text table of every time service, then a summary of counts per
		/// price list. kasujIloscKwitow runs before listaUslugCzasowychCalosc builds the list, and
		/// getIloscKwitowDlaCennikaCalosc is read only after the rows are written; keep that order
		/// when changing the method.
		/// </summary>
		private void zapisTXTUCTotal(string komentarz)
		{
			// The thread is only created here; it is started after a file name is chosen, so
			// cancelling the save dialog never shows the splash.
			t1 = new Thread(pokazSplash);
			string bledy = "";
			string nazwaPliku = "";


			try
			{
				
				nazwaPliku = zapiszPlik(saveFileType.txt);
				// An empty name means the dialog was cancelled. The return inside try still runs
				// the finally block, but it skips the success or error message after it.
				if (nazwaPliku == "") return;
				t1.Start();
				// Waits 100 ms after starting the splash thread before the first ustawSplash call
				// updates it.
				Thread.Sleep(100);
				// Comment newlines become CRLF for the text file, and a non-empty comment is
				// separated from the options table by one blank line.
				string TXT = komentarz.Replace("\n","\r\n");
				if (komentarz != "") TXT += "\r\n\r\n";
				ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);

				//tabelka z opcjami
				string[] tabOpcji = opcjeWyboru.Split('\n');
				// Each options line is split on a tab. The label is padded to 25 characters and
				// the value appended unchanged, so "Kasa\tA1" becomes "Kasa" followed by 21 spaces
				// and "A1". A line without a tab prints only the padded label.
				foreach (string s in tabOpcji)
				{
					string[] t = s.Split('\t');
					TXT += t[0].PadRight(25);
					if (t.Length > 1)
						TXT += t[1];
					TXT += "\r\n";
				}

				//nagłówek
				TXT += "\r\n" + Lang.exportPoczatekUslugiCzasowej.PadRight(25) + "|" + Lang.exportKoniecUslugiCzasowej.PadRight(25) + "|" + Lang.exportNumerUslugiCzasowej.PadRight(15) + "|" + Lang.exportNumerCennikaUslugiCzasowej.PadRight(40) + "|" + Lang.exportLinieParagonoweNumerParagonu.PadRight(15) + "|" + (Lang.exportLinieParagonoweData + ", " + Lang.exportLinieParagonoweCzas).PadRight(20) + "\r\n";

				//analiza
				obslugaUslugCzasowych.kasujIloscKwitow();
				// Header cells above are padded right, while the data cells below are padded left
				// to the same widths (25, 25, 15, 40, 15, 20). PadLeft never truncates, so a
				// longer value widens its row and shifts the later columns.
				List<UslugaCzasowa> listaUslug = listaUslugCzasowychCalosc();
				for (int j = 0; j < listaUslug.Count; ++j)
				{
					UslugaCzasowa usluga = listaUslug[j];
					// A ticket number of 0 prints as "-". A price-list number of 0 prints the name
					// alone, otherwise number and name, for example 12 and "Sauna" give
					// "12(Sauna)".
					string numerKwitu = usluga.numerKwitu == 0 ? "-" : usluga.numerKwitu.ToString();
					string numerCennika = usluga.numerCennika == 0 ? usluga.nazwaCennika : usluga.numerCennika.ToString()+"("+usluga.nazwaCennika+")";
					// The receipt number is a string, so it is compared with "0" rather than 0,
					// and a null receipt date becomes an empty cell.
					string numerParagonu = usluga.numerParagonu.Equals("0") ? "-" : usluga.numerParagonu;
					string dataParagonu = usluga.dataParagonu == null ? "" : usluga.dataParagonu;
					// Cancelled services get one extra trailing column holding Lang.anulowany.
					// Other rows end at the date column.
					TXT += usluga.getPoczatekUslugi().PadLeft(25) + "|" + usluga.getKoniecUslugi().PadLeft(25) + "|" + numerKwitu.PadLeft(15) + "|" + numerCennika.PadLeft(40) + "|" + numerParagonu.PadLeft(15) + "|" + dataParagonu.PadLeft(20) + (usluga.anulowana ? "| " + Lang.anulowany : "") + "\r\n";
					ustawSplash("", j, 0);
				}
				// The summary is keyed by price-list name.
				var listaKwitow = obslugaUslugCzasowych.getIloscKwitowDlaCennikaCalosc();
				TXT += "\r\n"+ Lang.UslugiCzasowe_lacznie.Replace("&", "") + "\r\n" + Lang.exportLinieParagonoweNazwa.PadRight(40) + "|" + Lang.exportLinieParagonoweIlość.PadLeft(kolumna_pJPK) + "|" + Lang.UslugiCzasowe_wystawionych.PadLeft(15) + "|" + Lang.UslugiCzasowe_anulowanych.PadLeft(15) + "\r\n";
				
				// An empty key is printed under the Lang.Paragonow label. The first count is
				// cancelled plus issued, so 3 issued and 1 cancelled print 4|3|1. Here
				// kolumna_pJPK serves as a pad width, while elsewhere it is a grid column index.
				foreach (string key in listaKwitow.Keys)
					TXT += (key.Equals("") ? Lang.Paragonow : key).PadRight(40) + "|" + (listaKwitow[key].liczbaAnulowanych + listaKwitow[key].liczbaWystawionych).ToString().PadLeft(kolumna_pJPK) + "|" + (listaKwitow[key].liczbaWystawionych).ToString().PadLeft(15) + "|" + (listaKwitow[key].liczbaAnulowanych).ToString().PadLeft(15) + "\r\n";

				// Passing false overwrites any existing file. Encoding.Default is the system ANSI
				// code page on .NET Framework, unlike the HTML writers, which use Lang.windows.
				StreamWriter sw = new StreamWriter(nazwaPliku, false, Encoding.Default);
				sw.Write(TXT);
				sw.Flush();
				sw.Close();
			}
			catch (Exception e)
			{
				// The full exception text is logged and also kept for the message shown after
				// cleanup.
				fileFunctions.loguj(e.ToString());
				bledy += e.ToString() + "\r\n";
			}
			finally
			{
				// Runs on success, failure and cancel alike. It re-enables the form, brings it
				// forward and closes the splash if its window was created.
				Enabled = true;
				BringToFront();
				Refresh();
				Activate();
				if (splash != null && splash.Created) zamknijSpl();
			}

			// The result message is shown only after the splash is closed, so it is not hidden
			// behind it.
			if(bledy != "")
				blad(Lang.Podczas_zapisu_pojawily_sie_bledy+":\n"+bledy);
			else
				info(Lang.Dane_zostaly_zapisane);
			return;
		}

		/// <summary>
		/// Writes one fixed-width line per payment line of every receipt, over all day rows in
		/// listaDob. Grid column 7 holds each row's DaneDoby object.
		/// </summary>
		private void zapiszTXTLiniePlatnosci(string komentarz)
		{
			t1 = new Thread(pokazSplash);
			string bledy = "";
			string nazwaPliku = "";


			try
			{

				nazwaPliku = zapiszPlik(saveFileType.txt);
				if (nazwaPliku == "") return;
				t1.Start();
				Thread.Sleep(100);
				string TXT = komentarz.Replace("\n", "\r\n");
				if (komentarz != "") TXT += "\r\n\r\n";
				ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);

				//tabelka z opcjami
				string[] tabOpcji = opcjeWyboru.Split('\n');
				foreach (string s in tabOpcji)
				{
					string[] t = s.Split('\t');
					TXT += t[0].PadRight(25);
					if (t.Length > 1)
						TXT += t[1];
					TXT += "\r\n";
				}

				//nagłówek
				TXT += "\r\n" + Lang.data.ToUpper().PadLeft(kolumna_pJPK) + "|" + Lang.czas.ToUpper().PadLeft(kolumna_pJPK) + "|" + Lang.kwota.ToUpper().PadLeft(15) + "|" + Lang.nazwa.ToUpper().PadLeft(20) + "|" + Lang.Numer_paragonu.ToUpper().PadLeft(12) + "|" + Lang.kasjer.PadLeft(kolumna_pJPK) + "\r\n";
				// Progress advances once per day row, not per payment line.
				for (int i = 0; i < listaDob.RowCount; ++i)
				{
					DaneDoby dd = (DaneDoby)listaDob.Rows[i].Cells[7].Value;
					// The receipt column is formatted as receipt number slash day number, with the
					// day left-padded with zeros to four digits. For a numeric receipt number 12
					// and day "7", this yields "0012/0007", right-aligned in 12 characters.
					foreach(Paragon paragon in dd.listaParagonow)
						foreach(LiniaPlatnosci lp in paragon.listaPlatnosci)
							TXT += lp.data.PadLeft(kolumna_pJPK) + "|" + lp.czas.PadLeft(kolumna_pJPK) + "|" + lp.getKwota().PadLeft(15) + "|" + lp.nazwa.PadLeft(20) + "|" + string.Format("{0:0000}/{1}",paragon.numerParagonu,dd.numerDoby.PadLeft(4, '0')).PadLeft(12) + "|" + paragon.kasjer.PadLeft(kolumna_pJPK) + "\r\n";
					ustawSplash("", i, 0);
				}

				StreamWriter sw = new StreamWriter(nazwaPliku, false, Encoding.Default);
				sw.Write(TXT);
				sw.Flush();
				sw.Close();
			}
			catch (Exception e)
			{
				fileFunctions.loguj(e.ToString());
				bledy += e.ToString() + "\r\n";
			}
			finally
			{
				Enabled = true;
				BringToFront();
				Refresh();
				Activate();
				if (splash != null && splash.Created) zamknijSpl();
			}

			if (bledy != "")
				blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + bledy);
			else
				info(Lang.Dane_zostaly_zapisane);
			return;
		}

		/// <summary>
		/// Writes the online receipt-buffer entries of the currently selected day only. If
		/// sprawdzMemService returns null, the method exits before any dialog or splash. An empty
		/// grid shows an error instead.
		/// </summary>
		private void zapiszTXTBufPPOnline(string komentarz, int numerMetody)
		{
			Telnelix.MemSerivice m = sprawdzMemService(daneZKasyWirtualnej);
			if (m == null) return;
			if (listaDob.RowCount == 0) { blad(Lang.Nie_odczytano_zadnych_danych); return; }

			t1 = new Thread(pokazSplash);
			string bledy = "";
			string nazwaPliku = "";

			try
			{

				nazwaPliku = zapiszPlik(saveFileType.txt);
				if (nazwaPliku == "") return;
				t1.Start();
				Thread.Sleep(100);
				string TXT = komentarz.Replace("\n", "\r\n");
				if (komentarz != "") TXT += "\r\n\r\n";

				string[] tabOpcji = opcjeWyboru.Split('\n');
				foreach (string s in tabOpcji)
				{
					string[] t = s.Split('\t');
					TXT += t[0].PadRight(25);
					if (t.Length > 1)
						TXT += t[1];
					TXT += "\r\n";
				}
				

				// The inner try/finally guarantees that m.Stop runs whether reading succeeds or
				// throws. Any exception then reaches the outer catch and is reported.
				try
				{
					m.Start();  //otwarcie połączenia z kasą
					

					// Grid column 3 of the selected row names what serviceOpenPMFile opens. The
					// document range comes from the row's kolumna_pJPK and kolumna_kJPK cells.
					serviceOpenPMFile(m, listaDob.CurrentRow.Cells[3].Value.ToString());

					// Both bounds are parsed with int.Parse, so a non-numeric cell throws and is
					// reported as a save error. The loop includes both ends: od=100 and doDo=102
					// read three documents, with a progress maximum of 2.
					int od = int.Parse(listaDob.CurrentRow.Cells[kolumna_pJPK].Value.ToString());
					int doDo = int.Parse(listaDob.CurrentRow.Cells[kolumna_kJPK].Value.ToString());

					ustawSplash(Lang.Czekaj_trwa_zapis, 0, (doDo - od));
					for (int i = od; i <= doDo; ++i)
					{
						List<Telnelix.Object> docs = m.GetJpkDocument(i);
						foreach (Telnelix.Object o in docs)
						{
							// numerMetody is passed through to choose how memoryViewer formats
							// each object. A null result drops that object from the file.
							string pozycjaBufu = memoryViewer.pozycjaBuforaParagonowego(o, numerMetody);
							if (pozycjaBufu != null) TXT += pozycjaBufu + "\r\n";
							ustawSplash("", i - od, 0);
						}
					}
					// The file is closed on the service before the text file is written. If
					// reading threw earlier, this call is skipped, but Stop still runs.
					serviceClosePMFile(m);
					StreamWriter sw = new StreamWriter(nazwaPliku, false, Encoding.Default);
					sw.Write(TXT);
					sw.Flush();
					sw.Close();
				}
				finally
				{
					//zakończenie połączenia z kasą FP
					m.Stop();
				}
			}
			catch (Exception e)
			{
				fileFunctions.loguj(e.ToString());
				bledy += e.ToString() + "\r\n";
			}
			finally
			{
				Enabled = true;
				BringToFront();
				Refresh();
				Activate();
				if (splash != null && splash.Created) zamknijSpl();
			}

			if (bledy != "")
				blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + bledy);
			else
				info(Lang.Dane_zostaly_zapisane);
			return;
		}

		/// <summary>
		/// Same as zapiszTXTBufPPOnline, but covers every day row. It opens and closes each row's
		/// file in turn inside one Start/Stop session and concatenates all entries with no
		/// separator between days.
		/// </summary>
		private void zapiszTXTBufPPOnlineLacznie(string komentarz, int numerMetody)
		{
			Telnelix.MemSerivice m = sprawdzMemService(daneZKasyWirtualnej);
			if (m == null) return;
			if (listaDob.RowCount == 0) { blad(Lang.Nie_odczytano_zadnych_danych); return; }

			t1 = new Thread(pokazSplash);
			string bledy = "";
			string nazwaPliku = "";

			try
			{

				nazwaPliku = zapiszPlik(saveFileType.txt);
				if (nazwaPliku == "") return;
				t1.Start();
				Thread.Sleep(100);
				string TXT = komentarz.Replace("\n", "\r\n");
				if (komentarz != "") TXT += "\r\n\r\n";
				
				string[] tabOpcji = opcjeWyboru.Split('\n');
				foreach (string s in tabOpcji)
				{
					string[] t = s.Split('\t');
					TXT += t[0].PadRight(25);
					if (t.Length > 1)
						TXT += t[1];
					TXT += "\r\n";
				}

				try
				{
					m.Start();  //otwarcie połączenia z kasą
					ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);

					for (int j = 0; j < listaDob.RowCount; j++)
					{
						serviceOpenPMFile(m, listaDob.Rows[j].Cells[3].Value.ToString());
						
						int od = int.Parse(listaDob.Rows[j].Cells[kolumna_pJPK].Value.ToString());
						int doDo = int.Parse(listaDob.Rows[j].Cells[kolumna_kJPK].Value.ToString());

						for (int i = od; i <= doDo; ++i)
						{
							List<Telnelix.Object> docs = m.GetJpkDocument(i);
							foreach (Telnelix.Object o in docs)
							{
								string pozycjaBufu = memoryViewer.pozycjaBuforaParagonowego(o, numerMetody);
								if (pozycjaBufu != null) TXT += pozycjaBufu + "\r\n";
							}
						}
						// Progress advances once per day row, after that day's whole document
						// range has been read.
						ustawSplash("", j, 0);
						serviceClosePMFile(m);
					}
					StreamWriter sw = new StreamWriter(nazwaPliku, false, Encoding.Default);
					sw.Write(TXT);
					sw.Flush();
					sw.Close();
				}
				finally
				{
					//zakończenie połączenia z kasą FP
					m.Stop();
				}
			}
			catch (Exception e)
			{
				fileFunctions.loguj(e.ToString());
				bledy += e.ToString() + "\r\n";
			}
			finally
			{
				Enabled = true;
				BringToFront();
				Refresh();
				Activate();
				if (splash != null && splash.Created) zamknijSpl();
			}

			if (bledy != "")
				blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + bledy);
			else
				info(Lang.Dane_zostaly_zapisane);
			return;
		}

		/// <summary>
		/// Like zapiszTXTBufPPOnlineLacznie, but each day's entries are preceded by a heading so
		/// the days can be told apart in the file.
		/// </summary>
		private void zapiszTXTPPOnlineDzienPoDniu(string komentarz, int numerMetody)
		{
			Telnelix.MemSerivice m = sprawdzMemService(daneZKasyWirtualnej);
			if (m == null) return;
			if (listaDob.RowCount == 0) { blad(Lang.Nie_odczytano_zadnych_danych); return; }

			t1 = new Thread(pokazSplash);
			string bledy = "";
			string nazwaPliku = "";

			try
			{

				nazwaPliku = zapiszPlik(saveFileType.txt);
				if (nazwaPliku == "") return;
				t1.Start();
				Thread.Sleep(100);
				string TXT = komentarz.Replace("\n", "\r\n");
				if (komentarz != "") TXT += "\r\n\r\n";

				string[] tabOpcji = opcjeWyboru.Split('\n');
				foreach (string s in tabOpcji)
				{
					string[] t = s.Split('\t');
					TXT += t[0].PadRight(25);
					if (t.Length > 1)
						TXT += t[1];
					TXT += "\r\n";
				}

				try
				{
					m.Start();  //otwarcie połączenia z kasą
					ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);

					for (int j = 0; j < listaDob.RowCount; j++)
					{
						// The heading is grid cell 1, a slash, then cell 0, with two blank lines
						// above and below.
						TXT += "\r\n\r\n" + listaDob.Rows[j].Cells[1].Value.ToString() + "/" + listaDob.Rows[j].Cells[0].Value.ToString() + "\r\n\r\n";
						serviceOpenPMFile(m, listaDob.Rows[j].Cells[3].Value.ToString());

						int od = int.Parse(listaDob.Rows[j].Cells[kolumna_pJPK].Value.ToString());
						int doDo = int.Parse(listaDob.Rows[j].Cells[kolumna_kJPK].Value.ToString());

						for (int i = od; i <= doDo; ++i)
						{
							List<Telnelix.Object> docs = m.GetJpkDocument(i);
							foreach (Telnelix.Object o in docs)
							{
								string pozycjaBufu = memoryViewer.pozycjaBuforaParagonowego(o, numerMetody);
								if (pozycjaBufu != null) TXT += pozycjaBufu + "\r\n";
							}
						}
						ustawSplash("", j, 0);
						serviceClosePMFile(m);
					}
					StreamWriter sw = new StreamWriter(nazwaPliku, false, Encoding.Default);
					sw.Write(TXT);
					sw.Flush();
					sw.Close();
				}
				finally
				{
					//zakończenie połączenia z kasą FP
					m.Stop();
				}
			}
			catch (Exception e)
			{
				fileFunctions.loguj(e.ToString());
				bledy += e.ToString() + "\r\n";
			}
			finally
			{
				Enabled = true;
				BringToFront();
				Refresh();
				Activate();
				if (splash != null && splash.Created) zamknijSpl();
			}

			if (bledy != "")
				blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + bledy);
			else
				info(Lang.Dane_zostaly_zapisane);
			return;
		}

		/// <summary>
		/// Handles the HTML export menu item. When vuoleBR is set, it only calls mostraBR. A
		/// disabled export menu item makes the click do nothing.
		/// </summary>
		private void dohtmlToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (vuoleBR)
			{
				mostraBR();
				return;
			}

			if (!eksportujToolStripMenuItem.Enabled) return;

			pytanieXLS pyt = new pytanieXLS(saveFileType.html);
			pyt.ShowDialog(this);
			// -1 means the dialog was dismissed. Any choice number not listed below also falls
			// through to the default and exports nothing.
			if (pyt.wybor == -1) return;
			// Cases are matched by value, not by their order here (3 appears before 2, and 17
			// before 16). The three buffer variants also pass on the buffer method picked in the
			// dialog.
			switch (pyt.wybor)
			{
				case 0:  zapiszHTML1(pyt.komentarz); break;
				case 1:  zapiszHTMLW(pyt.komentarz); break;
				case 3:  zapiszHTMLZO(pyt.komentarz); break;
				case 2:  zapiszHTMLLS(pyt.komentarz); break;
				case 4:	 zapisHTMLOp(pyt.komentarz); break;
				case 5:  zapiszHTMLLP1(pyt.komentarz); break;
				case 6:	 zapiszHTMLLPDpD(pyt.komentarz); break;
				case 7:  zapiszHTMLLPTotal(pyt.komentarz); break;
				case 8:  zapiszHTMLUC1(pyt.komentarz); break;
				case 9:  zapiszHTMLUCDpD(pyt.komentarz); break;
				case 10: zapiszHTMLUCTotal(pyt.komentarz); break;
				case 11: zapiszHTMLLiniePlatnosci(pyt.komentarz); break;
				case 12: zapiszHTMLZaliczki(pyt.komentarz); break;
				case 13: zapiszHTMLPPBufDzien(pyt.komentarz, pyt.numerMetodyBuforaOnline); break;
				case 14: zapiszHTMLPPBufLacznie(pyt.komentarz, pyt.numerMetodyBuforaOnline); break;
				case 15: zapiszHTMLPPBufDzienPoDniu(pyt.komentarz, pyt.numerMetodyBuforaOnline); break;
				case 17: zapiszHTMLAnulDpD(pyt.komentarz); break;
				case 16: zapiszHTMLAnulTotal(pyt.komentarz); break;
				case 18: zapiszHTMLAnul1(pyt.komentarz); break;
				default: return;
			}

		}

		/// <summary>
		/// Builds an HTML table of the selected day's receipt lines whose quantity is zero or
		/// below. The file is written only when at least one such line exists.
		/// </summary>
		private void zapiszHTMLAnul1(string komentarz)
		{
			t1 = new Thread(pokazSplash);
			string bledy = "";
			string nazwaPliku = "";
			bool wykonano = false;
			try
			{
				// The day is read from the current row before the save dialog, so a failure here
				// is reported as a save error without asking for a file name.
				DaneDoby dd = (DaneDoby)listaDob.CurrentRow.Cells[7].Value;
				nazwaPliku = zapiszPlik(saveFileType.html);
				if (nazwaPliku == "") return;
				t1.Start();
				Thread.Sleep(100);
				// The meta charset comes from Lang.windows, the code page the file is written in.
				string HTML = "<html><head><title>" + Lang.__Analiza_sprzedazy + "</title><meta http-equiv=\"Content-Type\" content=\"text/html; charset=" + Lang.windows + "\"/><meta name=\"Author\" content=\"Przyklad S.A.\" /><meta http-equiv=\"Reply-To\" content=\"pomoc@przyklad.example\" /></head><body bgcolor=#B5F1B1><h1 align=center>" + Lang.pozycje_anulowane_wybrany_dzien.Replace("&","") + "</h1><br><br>";
				// Comment newlines become <br> tags. Both the comment and the option text are
				// inserted as raw HTML.
				HTML += komentarz.Replace("\n", "<br>");
				if (komentarz != "") HTML += "<br><br>";
				// Progress is measured in receipts of this one day.
				ustawSplash(Lang.Czekaj_trwa_zapis, 0, dd.listaParagonow.Count);

                
                string[] tabOpcji = opcjeWyboru.Split('\n');
				HTML += "<table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";
				foreach (string s in tabOpcji)
				{
					string[] t = s.Split('\t');
					HTML += "<tr><td>" + t[0] + "</td>";
					if (t.Length > 1)
						HTML += "<td>" + t[1] + "</td>";
					HTML += "</tr>";
				}
				HTML += "</table><br>";

				HTML += Lang.Numer_doby + ": " + dd.numerDoby + "<br>";
				HTML += Lang.data + ": " + dd.koniecDoby + "<br>";
				HTML += Lang.Numer_unikatowy + ": " + dd.numerUnikatowy + "<br><br>";

				HTML += "<table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";
				HTML += "<tr><th>" + Lang.exportLinieParagonoweNazwa + "</th><th>" + Lang.exportLinieParagonoweIlość + "</th><th>" + Lang.exportLinieParagonoweCena + "</th><th>" + Lang.exportLinieParagonoweWartość + "</th><th>" + Lang.exportLinieParagonoweStawka + "</th><th>" + Lang.exportLinieParagonoweNumerParagonu + "</th><th>" + Lang.exportLinieParagonoweNumerDoby + "</th><th>" + Lang.exportLinieParagonoweData + "</th><th>" + Lang.exportLinieParagonoweCzas + "</th><th>" + Lang.kasjer + "</th></tr>";
				//analiza
				for(int i = 0; i < dd.listaParagonow.Count; ++i)
				{
					Paragon par = dd.listaParagonow[i];
					for (int j = 0; j < par.listaPozycji.Count; ++j)
					{
						LiniaParagonowa lp = par.listaPozycji[j];
						// Only lines with ilosc <= 0 are listed, and finding one sets wykonano,
						// which decides both whether the file is written and which message is
						// shown.
						if (lp.ilosc <= 0)
						{
							wykonano = true;
							// Row colour alternates by receipt index i, so every listed line of
							// one receipt shares a colour.
							if (i % 2 == 0) HTML += "<tr bgcolor=#E3CDBF align=right>";
							else HTML += "<tr bgcolor=#E6BDDF align=right>";
							HTML += "<td align=left>" + lp.nazwa + "</td><td>" + lp.ilosc.ToString() + "</td><td>" + lp.cena.ToString() + "</td><td>" + lp.wartosc.ToString() + "</td><td>" + lp.stawka + "</td><td>" + par.getNumer() + "</td><td>" + dd.numerDoby + "</td><td>" + par.data + "</td><td>" + par.czas + "</td><td>" + par.kasjer + "</td></tr>";
						}
					}
					ustawSplash("", i, 0);
				}
				HTML += "</table></body></html>";
				// When no line qualifies, the chosen file is neither created nor overwritten, even
				// though the save dialog was accepted.
				if (wykonano)
				{
					// Lang.windows names both the encoding used to write the file and the charset
					// declared in the page header, so the two match.
					StreamWriter sw = new StreamWriter(nazwaPliku, false, Encoding.GetEncoding(Lang.windows));
					sw.Write(HTML);
					sw.Flush();
					sw.Close();
				}
			}
			catch (Exception e)
			{
				fileFunctions.loguj(e.ToString());
				bledy += e.ToString() + "\r\n";
			}
			finally
			{
				Enabled = true;
				BringToFront();
				Refresh();
				Activate();
				if (splash != null && splash.Created) zamknijSpl();
			}

			// Three outcomes: an error list, a saved message, or a notice that no positions
			// matched.
			if (bledy != "")
				blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + bledy);
			else
				if(wykonano)
					info(Lang.Dane_zostaly_zapisane);
				else
					info(Lang.Nie_znaleziono_pozycji_spelniajacych_podane_wymagania);
			return;
		}

		/// <summary>
		/// Same filter as zapiszHTMLAnul1, applied to every day row. Each day gets its own ruled
		/// section with number, date and unique number, followed by its own table.
		/// </summary>
		private void zapiszHTMLAnulDpD(string komentarz)
		{
			t1 = new Thread(pokazSplash);
			string bledy = "";
			string nazwaPliku = "";
			bool wykonano = false;
			try
			{

				nazwaPliku = zapiszPlik(saveFileType.html);
				if (nazwaPliku == "") return;
				t1.Start();
				Thread.Sleep(100);
				string HTML = "<html><head><title>" + Lang.__Analiza_sprzedazy + "</title><meta http-equiv=\"Content-Type\" content=\"text/html; charset=" + Lang.windows + "\"/><meta name=\"Author\" content=\"Przyklad S.A.\" /><meta http-equiv=\"Reply-To\" content=\"pomoc@przyklad.example\" /></head><body bgcolor=#B5F1B1><h1 align=center>" + Lang.pozycje_anulowane_dzien_po_dniu.Replace("&","") + "</h1><br><br>";
				HTML += komentarz.Replace("\n", "<br>");
				if (komentarz != "") HTML += "<br><br>";
				ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);

                
                //tabelka z opcjami
                string[] tabOpcji = opcjeWyboru.Split('\n');
				HTML += "<table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";
				foreach (string s in tabOpcji)
				{
					string[] t = s.Split('\t');
					HTML += "<tr><td>" + t[0] + "</td>";
					if (t.Length > 1)
						HTML += "<td>" + t[1] + "</td>";
					HTML += "</tr>";
				}
				HTML += "</table><br>";

				//analiza
				for (int k = 0; k < listaDob.RowCount; ++k)
				{
					// A day with no cancelled lines still gets its heading and an empty table with
					// only the header row.
					DaneDoby dd = (DaneDoby)listaDob.Rows[k].Cells[7].Value;
					HTML += "<hr>" + Lang.exportLinieParagonoweNumerDoby + ": " + dd.numerDoby + "<br>";
					HTML += Lang.exportLinieParagonoweData + ": " + dd.koniecDoby + "<br>";
					HTML += Lang.exportLinieParagonoweNumerUnikatowy + ": " + dd.numerUnikatowy + "<br><br>";

					HTML += "<table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";
					HTML += "<tr><th>" + Lang.exportLinieParagonoweNazwa + "</th><th>" + Lang.exportLinieParagonoweIlość + "</th><th>" + Lang.exportLinieParagonoweCena + "</th><th>" + Lang.exportLinieParagonoweWartość + "</th><th>" + Lang.exportLinieParagonoweStawka + "</th><th>" + Lang.exportLinieParagonoweNumerParagonu + "</th><th>" + Lang.exportLinieParagonoweNumerDoby + "</th><th>" + Lang.exportLinieParagonoweData + "</th><th>" + Lang.exportLinieParagonoweCzas + "</th><th>" + Lang.kasjer + "</th></tr>";
					for (int i = 0; i < dd.listaParagonow.Count; ++i)
					{
						Paragon par = dd.listaParagonow[i];
						for (int j = 0; j < par.listaPozycji.Count; ++j)
						{
							LiniaParagonowa lp = par.listaPozycji[j];
							if (lp.ilosc <= 0)
							{
								wykonano = true;
								if (i % 2 == 0) HTML += "<tr bgcolor=#E3CDBF align=right>";
								else HTML += "<tr bgcolor=#E6BDDF align=right>";
								HTML += "<td align=left>" + lp.nazwa + "</td><td>" + lp.ilosc.ToString() + "</td><td>" + lp.cena.ToString() + "</td><td>" + lp.wartosc.ToString() + "</td><td>" + lp.stawka + "</td><td>" + par.getNumer() + "</td><td>" + dd.numerDoby + "</td><td>" + par.data + "</td><td>" + par.czas + "</td><td>" + par.kasjer + "</td></tr>";
							}
						}
						// Progress is set to the day index k on every receipt, so it stays at one
						// value while a day's receipts are processed.
						ustawSplash("", k, 0);
					}
					HTML += "</table></body></html>";
				}
				if (wykonano)
				{
					StreamWriter sw = new StreamWriter(nazwaPliku, false, Encoding.GetEncoding(Lang.windows));
					sw.Write(HTML);
					sw.Flush();
					sw.Close();
				}
			}
			catch (Exception e)
			{
				fileFunctions.loguj(e.ToString());
				bledy += e.ToString() + "\r\n";
			}
			finally
			{
				Enabled = true;
				BringToFront();
				Refresh();
				Activate();
				if (splash != null && splash.Created) zamknijSpl();
			}

			if (bledy != "")
				blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + bledy);
			else
				if (wykonano)
					info(Lang.Dane_zostaly_zapisane);
				else
					info(Lang.Nie_znaleziono_pozycji_spelniajacych_podane_wymagania);
			return;
		}

		/// <summary>
		/// Lists the cancelled lines of all day rows in a single HTML table. Because rows from
		/// different days are mixed, this table adds a unique-number column.
		/// </summary>
		private void zapiszHTMLAnulTotal(string komentarz)
		{
			t1 = new Thread(pokazSplash);
			string bledy = "";
			string nazwaPliku = "";
			bool wykonano = false;
			try
			{

				nazwaPliku = zapiszPlik(saveFileType.html);
				if (nazwaPliku == "") return;
				t1.Start();
				Thread.Sleep(100);
				string HTML = "<html><head><title>" + Lang.__Analiza_sprzedazy + "</title><meta http-equiv=\"Content-Type\" content=\"text/html; charset=" + Lang.windows + "\"/><meta name=\"Author\" content=\"Przyklad S.A.\" /><meta http-equiv=\"Reply-To\" content=\"pomoc@przyklad.example\" /></head><body bgcolor=#B5F1B1><h1 align=center>" + Lang.pozycje_anulowane_lacznie.Replace("&","") + "</h1><br><br>";
				HTML += komentarz.Replace("\n", "<br>");
				if (komentarz != "") HTML += "<br><br>";
				ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);

                
                //tabelka z opcjami
                string[] tabOpcji = opcjeWyboru.Split('\n');
				HTML += "<table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";
				foreach (string s in tabOpcji)
				{
					string[] t = s.Split('\t');
					HTML += "<tr><td>" + t[0] + "</td>";
					if (t.Length > 1)
						HTML += "<td>" + t[1] + "</td>";
					HTML += "</tr>";
				}
				HTML += "</table><br><br>";
				//analiza
				HTML += "<table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";
				HTML += "<tr><th>" + Lang.exportLinieParagonoweNazwa + "</th><th>" + Lang.exportLinieParagonoweIlość + "</th><th>" + Lang.exportLinieParagonoweCena + "</th><th>" + Lang.exportLinieParagonoweWartość + "</th><th>" + Lang.exportLinieParagonoweStawka + "</th><th>" + Lang.exportLinieParagonoweNumerParagonu + "</th><th>" + Lang.exportLinieParagonoweNumerDoby + "</th><th>" + Lang.exportLinieParagonoweData + "</th><th>" + Lang.exportLinieParagonoweCzas + "</th><th>" + Lang.exportLinieParagonoweNumerUnikatowy + "</th><th>" + Lang.kasjer + "</th></tr>";
				// n increases for every receipt line checked, not just listed ones. A printed
				// row's colour therefore follows its overall position: cancelled lines at
				// positions 0 and 2 both get the first colour.
				int n = 0;
				for (int k = 0; k < listaDob.RowCount; ++k)
				{
					DaneDoby dd = (DaneDoby)listaDob.Rows[k].Cells[7].Value;
					for (int i = 0; i < dd.listaParagonow.Count; ++i)
					{
						Paragon par = dd.listaParagonow[i];
						for (int j = 0; j < par.listaPozycji.Count; ++j)
						{
							LiniaParagonowa lp = par.listaPozycji[j];
							if (lp.ilosc <= 0)
							{
								wykonano = true;
								if (n % 2 == 0) HTML += "<tr bgcolor=#E3CDBF align=right>"; else HTML += "<tr bgcolor=#E6BDDF align=right>";
								HTML += "<td align=left>" + lp.nazwa + "</td><td>" + lp.ilosc.ToString() + "</td><td>" + lp.cena.ToString() + "</td><td>" + lp.wartosc.ToString() + "</td><td>" + lp.stawka + "</td><td>" + par.getNumer() + "</td><td>" + dd.numerDoby + "</td><td>" + par.data + "</td><td>" + par.czas + "</td><td>" + dd.numerUnikatowy + "</td><td>" + par.kasjer + "</td></tr>";
							}
							++n;
						}
						// Progress is set to the day index k after each receipt, the same way as
						// in the day-by-day report.
						ustawSplash("", k, 0);
					}
				}
				HTML += "</table></body></html>";
				// As in the other cancelled-position reports, nothing is written and no file is
				// touched unless some line qualified.
				if (wykonano)
				{
					StreamWriter sw = new StreamWriter(nazwaPliku, false, Encoding.GetEncoding(Lang.windows));
					sw.Write(HTML);
					sw.Flush();
					sw.Close();
				}
			}
			catch (Exception e)
			{
				fileFunctions.loguj(e.ToString());
				bledy += e.ToString() + "\r\n";
			}
			finally
			{
				Enabled = true;
				BringToFront();
				Refresh();
				Activate();
				if (splash != null && splash.Created) zamknijSpl();
			}

			if (bledy != "")
				blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + bledy);
			else
				if (wykonano)
					info(Lang.Dane_zostaly_zapisane);
				else
					info(Lang.Nie_znaleziono_pozycji_spelniajacych_podane_wymagania);
			return;
		}

	}
}
