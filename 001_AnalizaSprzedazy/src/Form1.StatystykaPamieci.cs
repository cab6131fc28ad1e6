using System;
using System.Collections.Generic;
using System.Management;
using System.Threading;
using System.Windows.Forms;
using Ionic.Zip;
using ZXing;
using Microsoft.Win32.TaskScheduler;
using System.Xml.Serialization;

namespace AnalizaSprzedazy
{
	public partial class Form1 : Form
	{
#if false // declared in Form1.ZdarzeniaSiatek.cs, Form1.ZapisHTML.Sprzedaz.cs and Form1.ZmiennePrywatne.cs
		private bool daneZKasyWirtualnej;
		private Splash splash;
		public System.Threading.Thread t1;
#endif

		private void statystykaPamięciToolStripMenuItem_Click(object sender, EventArgs e)
		{
			int typPamieci = memoryTypeRead();
			if (typPamieci < 0) return;
			statystykaPF(typPamieci == 0);
		}
		/// <summary>
		/// Builds the fiscal memory report from a dump file; true means the data comes from a
		/// virtual cash register.
		/// </summary>
		private void statystykaPF(bool daneZKasyWirtualnej)
		{
			#region rozszyfrowanie stawek
			// Turns a comma-separated list of rates stored in hundredths into percentages, e.g.
			// "2300, 800, 16384" gives "23,00%, 8,00%, Zw.". A non-numeric entry makes int.Parse
			// throw, which ends the whole analysis in the catch below.
			Func<string,string> getStawki = delegate(string stawki) {
				string[] stawA = stawki.Split(',');
				for (int i = 0; i < stawA.Length; i++) {
					string s = stawA[i].Trim();
					switch (s) {
					// These two values are printed as labels, never as a percentage.
					case "16384":
						stawA[i] = "Zw.";
						continue;
					case "32768":
						stawA[i] = "Rez.";
						continue;
					default:
						int stawka = int.Parse(s);
						stawA[i] = string.Format("{0},{1:00}%",stawka / 100,stawka % 100);
						break;
					}
				}
				return string.Join(", ", stawA);
			};
			#endregion
			// The splash thread is only started once a file has been chosen, so cancelling or a
			// missing service never starts it.
			t1 = new Thread(pokazSplash);
			Telnelix.MemSerivice mService = sprawdzMemService(daneZKasyWirtualnej);
			if (mService == null) return;

			OpenFileDialog otworzPlik = new OpenFileDialog();
			otworzPlik.InitialDirectory = rejestr.odczytRejestru("backupPath");
			otworzPlik.Title = Lang.otworzPlikTytul;
			otworzPlik.Filter = Lang.otworzPlikFiltrPamiecFiskalna + "|FM_*.bin";
			otworzPlik.CheckFileExists = true;
			otworzPlik.CheckPathExists = true;
			otworzPlik.Multiselect = false;
			if (otworzPlik.ShowDialog() == DialogResult.OK) {

				// Collects only fiscalization data during the loop; the device numbers are put in
				// front of it once all objects are read.
				string s = "";
				List<string> przegadyOkresowe = new List<string>();
				List<string> zmianyStawek = new List<string>();
				List<string> zeroweRAMu = new List<string>();
				List<string> zeroweDanychUmx = new List<string>();
				List<string> zmianyWaluty = new List<string>();
				List<string> zmianyKlucza = new List<string>();
				List<string> zmianyNaglowka = new List<string>();
				List<string> trybSerwisowy = new List<string>();
				string numerSeryjnyUC = "";
				string numerSeryjnyUK = "";
				string numerSeryjny = "";
				bool bladAnalizy = false;

				try {
					t1.Start();
					mService.Start();
					mService.OpenFMFile(otworzPlik.FileName);
					int liczbaObiektow = mService.GetNumberOfFiscalObjects();
					ustawSplash(Lang.Czekaj_trwa_analiza, 0, liczbaObiektow);
					// Objects are read in dump order, so each list keeps the order of the events
					// in the file. Object names are matched case-sensitively and unknown names are
					// skipped.
					for (int kk = 0; kk < liczbaObiektow; kk++) {
						// Before the loop the splash gets the object count; inside it, only the
						// current index.
						ustawSplash("", kk, 0);
						Telnelix.Object o = mService.GetFiscalObject(kk);
						if (o.Name.Equals("FMUniqueNumber")) { //numer unikatowy
							foreach (Telnelix.Property prop in o.Properies) {
								if (prop.Name.Equals("UniqueNumber")) {
									// The unique number can also come from the fiscalization
									// object, so whichever of the two is read last is the one
									// printed.
									numerSeryjnyUC = memoryViewer.pobierzWartosc(prop);
								} else if (prop.Name.Equals("MAC")) {
									numerSeryjnyUK = memoryViewer.pobierzWartosc(prop);
								}
							}
							continue;
						} else if (o.Name.Equals("FMFactoryNumber")) { //numer fabryczny
							foreach (Telnelix.Property prop in o.Properies) {
								if (prop.Name.Equals("FactoryNumber")) {
									numerSeryjny = memoryViewer.pobierzWartosc(prop);
								}
							}
							continue;
						} else if (o.Name.Equals("FMCurrencyChange")) { // zmiana waluty
							string curency = "";
							string dateStr = "";
							foreach (Telnelix.Property prop in o.Properies) {
								if (prop.Name.Equals("CurrencyName")) {
									curency = memoryViewer.pobierzWartosc(prop);
								} else if (prop.Name.Equals("ObjectDateTime")) {
									// When the date cannot be read the entry is still added, with
									// an empty date.
									string[] dateA = dobaSprzedazy.poprawDate(memoryViewer.pobierzWartosc(prop));
									if (dateA != null) {
										dateStr = dateA[0] + ", " + dateA[1];
									}
								}
							}
							zmianyWaluty.Add(dateStr + ": " + curency);
						} else if (o.Name.Equals("FMECRCertificate")) { //wprowadzenie kluczy
							string dateStr = "";
							foreach (Telnelix.Property prop in o.Properies) {
								if (prop.Name.Equals("ObjectDateTime")) {
									string[] dateA = dobaSprzedazy.poprawDate(memoryViewer.pobierzWartosc(prop));
									if (dateA != null) {
										dateStr = dateA[0] + ", " + dateA[1];
									}
								}
							}
							zmianyKlucza.Add(dateStr);
						} else if (o.Name.Equals("FMFiscalization")) { //dane fiskalizacji
							s = s + Lang.Fiskalizacja + ":\n";
							foreach (Telnelix.Property prop in o.Properies) {
								if (prop.Name.Equals("Fiscalization.FiscalizationMain.dt")) {
									string[] dataA = dobaSprzedazy.poprawDate(memoryViewer.pobierzWartosc(prop));
									if (dataA != null) {
										s = s + Lang.data_fiskalizacji + dataA[0] + ", " + dataA[1] + "\n";
									}
								} else if (prop.Name.Equals("Fiscalization.FiscalizationMain.UniqueNumber")) {
									numerSeryjnyUC = memoryViewer.pobierzWartosc(prop);
								} else if (prop.Name.Equals("Fiscalization.FiscalizationMain.NIP")) {
									s = s + Lang.NIP + ": " + memoryViewer.pobierzWartosc(prop) + "\n";
								} else if (prop.Name.Equals("Fiscalization.FiscalizationMain.m_TaxLevelsTable")) {
									s = s + Lang.stawki_podatku + getStawki(memoryViewer.pobierzWartosc(prop)) + "\n";
								} else if (prop.Name.Equals("Fiscalization.FiscalizationMain.FactoryNumber")) {
									numerSeryjny = memoryViewer.pobierzWartosc(prop);
								} else if (prop.Name.Equals("Fiscalization.FiscalizationMain.TypeAndModel")) {
									s = s + Lang.nazwa_urzadzenia + memoryViewer.pobierzWartosc(prop) + "\n";
								} else if (prop.Name.Equals("Fiscalization.FiscalizationMain.ProgramVersion")) {
									s = s + Lang.wersja_programu + memoryViewer.pobierzWartosc(prop) + "\n";
								} else if (prop.Name.Equals("Fiscalization.FiscalizationMain.HeadOfTaxOffice")) {
									s = s + Lang.kod_US + memoryViewer.pobierzWartosc(prop) + "\n";
								} else if (prop.Name.Equals("Fiscalization.FiscalizationMain.ServicemanName")) {
									s = s + Lang.imie_nazwisko_serwisanta + memoryViewer.pobierzWartosc(prop) + "\n";
								} else if (prop.Name.Equals("Fiscalization.FiscalizationMain.ServiceID")) {
									s = s + Lang.numer_serwisanta + memoryViewer.pobierzWartosc(prop) + "\n";
								} else if (prop.Name.Equals("Fiscalization.FiscalizationAux.ServiceEnterprise")) {
									s = s + Lang.NIP_serwisu + memoryViewer.pobierzWartosc(prop) + "\n";
								}
							} 
							continue;
						} else if (o.Name.Equals("FMTaxpayerUsernameLine")) { //zmiana linii naglowka
							// Stays 1 when the object has no line number; a non-numeric one throws
							// and ends the analysis.
							int lineNo = 1;
							string txt = "";
							string dataStr = "";
							foreach (Telnelix.Property prop in o.Properies) {
								if (prop.Name.Equals("Line")) {
									txt = memoryViewer.pobierzWartosc(prop);
								} else if (prop.Name.Equals("lineNo")) {
									lineNo = int.Parse(memoryViewer.pobierzWartosc(prop));
								} else if (prop.Name.Equals("ObjectDateTime")) {
									string[] dataA = dobaSprzedazy.poprawDate(memoryViewer.pobierzWartosc(prop));
									if (dataA != null) {
										// The trailing newline puts the date on its own line above
										// the header text.
										dataStr = dataA[0] + ", " + dataA[1] + "\n";
									}
								}
							}
							// Header line changes and address changes share one list, so they
							// print interleaved in dump order.
							zmianyNaglowka.Add(dataStr + Lang.linia_naglowka + lineNo.ToString() + ": " + txt);
						} else if (o.Name.Equals("FMChangeTaxpayerAddress")) { //zmiana adresu
							string pocztaTxt = "";
							string postalText = "";
							string locationTxt = "";
							string ulicaText = "";
							string nrDomuText = "";
							string nrMieszkText = "";
							string dateStr = "";
							foreach (Telnelix.Property prop in o.Properies) {
								if (prop.Name.Equals("TaxpayerAddress.m_postOffice")) {
									pocztaTxt = memoryViewer.pobierzWartosc(prop);
								} else if (prop.Name.Equals("TaxpayerAddress.m_location")) {
									locationTxt = memoryViewer.pobierzWartosc(prop);
								} else if (prop.Name.Equals("TaxpayerAddress.m_postalCode")) {
									postalText = memoryViewer.pobierzWartosc(prop);
								} else if (prop.Name.Equals("TaxpayerAddress.m_street")) {
									ulicaText = memoryViewer.pobierzWartosc(prop);
								} else if (prop.Name.Equals("TaxpayerAddress.m_houseNo")) {
									nrDomuText = memoryViewer.pobierzWartosc(prop);
								} else if (prop.Name.Equals("TaxpayerAddress.m_placeNo")) {
									nrMieszkText = memoryViewer.pobierzWartosc(prop);
								} else if (prop.Name.Equals("ObjectDateTime")) {
									string[] dataA = dobaSprzedazy.poprawDate(memoryViewer.pobierzWartosc(prop));
									if (dataA != null) {
										dateStr = dataA[0] + ", " + dataA[1] + "\n";
									}
								}
							}
							// The flat number is added after a slash only when present, e.g.
							// "street 5/3" or just "street 5".
							zmianyNaglowka.Add(dateStr + Lang.miejsce_instalacji + "\n" + ulicaText + " " + nrDomuText + (string.IsNullOrEmpty(nrMieszkText) ? "" : "/" + nrMieszkText) + "\n" + postalText + " " + locationTxt + "\nPOCZTA: " + pocztaTxt + "\n");
						} else if (o.Name.Equals("FMServiceMode")) { //wejście w tryb serwisowy
							string enum1 = "";
							string dataStr = "";
							foreach (Telnelix.Property prop in o.Properies) {
								if (prop.Name.Equals("ServiceMode")) {
									enum1 = memoryViewer.pobierzWartosc(prop);
								} else if (prop.Name.Equals("ObjectDateTime")) {
									string[] dataA = dobaSprzedazy.poprawDate(memoryViewer.pobierzWartosc(prop));
									if (dataA != null) {
										dataStr = dataA[0] + ", " + dataA[1] ;
									}
								}
							}
							// Compared in lower case; any value other than enter or exit is
							// printed as read.
							switch (enum1.ToLower()) {
							case "enter":
								enum1 = Lang.wejscie;
								break;
							case "exit":
								enum1 = Lang.wyjscie;
								break;
							}
							trybSerwisowy.Add(dataStr + ": " + enum1);
						} else if (o.Name.Equals("FMTaxRates")) {//zmiana stawek podatku
							string stawki = "";
							string dataStr = "";
							foreach (Telnelix.Property prop in o.Properies) {
								if (prop.Name.Equals("TaxRates.m_taxLevelsTable")) {
									stawki = getStawki(memoryViewer.pobierzWartosc(prop));
								} else if (prop.Name.Equals("ObjectDateTime")) {
									string[] dataA = dobaSprzedazy.poprawDate(memoryViewer.pobierzWartosc(prop));
									if (dataA != null) {
										dataStr = dataA[0] + ", " + dataA[1];
									}
								}
							}
							// Each rate change prints on two lines, date and then the rates.
							zmianyStawek.Add(dataStr + ":\n" + stawki);
						} else if (o.Name.Equals("FMClearOperationMemory")) {// zerowanie ram
							string numer = "";
							string dataStr = "";
							foreach (Telnelix.Property prop in o.Properies) {
								if (prop.Name.Equals("EventNumber")) {
									numer = memoryViewer.pobierzWartosc(prop);
								} else if (prop.Name.Equals("ObjectDateTime")) {
									string[] dataA = dobaSprzedazy.poprawDate(memoryViewer.pobierzWartosc(prop));
									if (dataA != null) {
										dataStr = dataA[0] + ", " + dataA[1];
									}
								}
							}
							zeroweRAMu.Add(numer + ": " + dataStr);
						} else if (o.Name.Equals("FMDeleteVerificationBase")) { //wyzerowana baza przegladów okresowych
							string numer = "";
							string dataStr = "";
							foreach (Telnelix.Property prop in o.Properies) {
								if (prop.Name.Equals("EventNumber")) {
									numer = memoryViewer.pobierzWartosc(prop);
								} else if (prop.Name.Equals("ObjectDateTime")) {
									string[] dataA = dobaSprzedazy.poprawDate(memoryViewer.pobierzWartosc(prop));
									if (dataA != null) {
										dataStr = dataA[0] + ", " + dataA[1];
									}
								}
							}
							zeroweDanychUmx.Add(numer + ": " + dataStr);
						} else if (o.Name.Equals("FMMaintenance")) {//wykonanie przegladu okresowego
							string numer = "";
							string dataStr = "";
							foreach (Telnelix.Property prop in o.Properies) {
								if (prop.Name.Equals("ServiceID")) {
									numer = memoryViewer.pobierzWartosc(prop);
								} else if (prop.Name.Equals("ObjectDateTime")) {
									string[] dataA = dobaSprzedazy.poprawDate(memoryViewer.pobierzWartosc(prop));
									if (dataA != null) {
										dataStr = dataA[0] + ", " + dataA[1];
									}
								}
							}
							// For periodic inspections the serviceman ID is shown, not an event
							// number.
							przegadyOkresowe.Add(dataStr + "\n" + Lang.numer_serwisanta + numer);
						}
					}
					#region wydruk
				} catch (Exception ex) {
					// The finally block still runs after this return; it closes the file and the
					// splash but shows no report.
					bladAnalizy = true;
					blad(ex.Message);
					return;
				} finally {
					// Closes the file and stops the service whether the loop finished or threw.
					if (mService != null) {
						mService.CloseFMFile();
						mService.Stop();
					}
					// Device numbers go first so they head the report no matter where their
					// objects appear in the dump.
					s = Lang.info_numer_unikatowy + numerSeryjnyUC + "\n" +
						Lang.info_numer_fabryczny + numerSeryjny + "\n" +
						Lang.info_numer_MAC + numerSeryjnyUK + "\n" +
						dobaSprzedazy.liniaPodzialu() + s;
					
					#region Przeglady
					s = s + dobaSprzedazy.liniaPodzialu();
					s = s + (Lang.przeglady_okresowe);
					if (przegadyOkresowe.Count > 0) {

						foreach (string d in przegadyOkresowe) {
							s = s + d + "\n";
						}
					} else {
						s = s + (Lang.brak_danych);
					}
					s = s + dobaSprzedazy.liniaPodzialu();
					#endregion Przeglady

					#region stawki
					s = s + (Lang.zmiany_stawek);
					if (zmianyStawek.Count > 0) {

						foreach (string d in zmianyStawek) {
							// The double newline leaves a blank line between the multi-line rate
							// entries.
							s = s + d + "\n\n";
						}
					} else {
						s = s + (Lang.brak_danych);
					}
					s = s + dobaSprzedazy.liniaPodzialu();
					#endregion stawki

					#region zerowanie ramu
					s = s + (Lang.zerowania_RAM);
					if (zeroweRAMu.Count > 0) {

						foreach (string d in zeroweRAMu) {
							s = s + d + "\n";
						}
					} else {
						s = s + (Lang.brak_danych);
					}
					s = s + dobaSprzedazy.liniaPodzialu();
					#endregion zerowanie ramu

					#region zerowanie ROM
					s = s + (Lang.zerowania_bazy);
					if (zeroweDanychUmx.Count > 0) {

						foreach (string d in zeroweDanychUmx) {
							s = s + d + "\n";
						}
					} else {
						s = s + (Lang.brak_danych);
					}
					s = s + dobaSprzedazy.liniaPodzialu();
					#endregion zerowanie ROM

					#region Waluta
					s = s + (Lang.zmiany_waluty);
					if (zmianyWaluty.Count > 0) {

						foreach (string d in zmianyWaluty) {
							s = s + d + "\n";
						}
					} else {
						s = s + (Lang.brak_danych);
					}
					s = s + dobaSprzedazy.liniaPodzialu();
					#endregion Waluta

					#region Klucze
					s = s + (Lang.zmiany_kluczy);
					if (zmianyKlucza.Count > 0) {

						foreach (string d in zmianyKlucza) {
							s = s + d + "\n";
						}
					} else {
						s = s + (Lang.brak_danych);
					}
					#endregion Klucze

					#region Zmiany naglowka
					// The keys section ends without a divider, so this one opens the header
					// section; every section still has exactly one divider between them.
					s = s + dobaSprzedazy.liniaPodzialu();
					s = s + (Lang.zmiany_naglowka);
					if (zmianyNaglowka.Count > 0) {

						foreach (string d in zmianyNaglowka) {
							s = s + d + "\n";
						}
					} else {
						s = s + (Lang.brak_danych);
					}
					#endregion naglowek

					#region wejscie w tryb
					s = s + dobaSprzedazy.liniaPodzialu();
					s = s + (Lang.tryb_serwisowy);
					if (trybSerwisowy.Count > 0) {

						foreach (string d in trybSerwisowy) {
							s = s + d + "\n";
						}
					} else {
						s = s + (Lang.brak_danych);
					}
					s = s + dobaSprzedazy.liniaPodzialu();
					#endregion wejscie w tryb
					// The splash is closed only if its form was created, before the modal report
					// opens.
					if (splash != null && splash.Created) {
						zamknijSpl();
					}
					// The whole report is passed as a single page.
					if (!bladAnalizy) {
						wydruki w = new wydruki(true, new string[] { s }, "", false, false, true);
						w.ustawTytul(Lang.raport_z_pamieci_fiskalnej_raport);
						w.ShowDialog(this);
					}
					#endregion wydruk
				}
			}
		}

		private void eksportdodatxmlToolStripMenuItem_Click(object sender, EventArgs e)
		{
			new ExportDoDatXML().ShowDialog(this);
		}

		private void raportOkresowyToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			// A negative type ends without doing anything; 0 means virtual cash register data.
			int typ = memoryTypeRead();
			if (typ < 0) return;
			raport(false, typ == 0);
		}
	}
}
