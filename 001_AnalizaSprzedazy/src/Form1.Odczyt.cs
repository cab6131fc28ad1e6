/*
 * Handles the read button: it checks the filter controls and puts the chosen path at the front of
 * a registry history of at most ten folders. It then reads each day file into one listaDob row
 * with a DaneDoby attached, or hands online-register files to analizaDanychZKasyOnline. A second
 * pass over those rows fills the per-item, per-packaging, per-label and grand totals, calling
 * analizaDanych(i) for each row when the data is offline. Filter flags and filter values are form
 * fields set here and read by the later per-row analysis, so they must be set before either pass.
 * Errors are gathered in zbBledy and shown once at the end, and the outer finally re-enables the
 * input groups.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
	public partial class Form1 : Form
	{
		private void pOdczyt_Click(object sender, EventArgs e)
		{
			// When daneZKasyOnlineZDysku is set, the virtual-register option is cleared before its
			// state is saved.
			if (daneZKasyOnlineZDysku) {
				cDaneZKasyWirtualnej.Checked = false;
			}
			// Both checkbox states are stored as "1" or "0" so a later session can restore them.
			rejestr.zapisRejestru("chkAnul", cAnulowane.Checked ? "1" : "0");
			rejestr.zapisRejestru("danezKW", cDaneZKasyWirtualnej.Checked ? "1" : "0");
			memoryViewer.listaBitmap.Clear();
			// The history is a '|'-joined list; splitting an empty stored value yields one empty
			// entry.
			string[] folderyWHistorii = rejestr.odczytRejestru("folder_history").Split('|');
			List<string> historiaFolderow = new List<string>(folderyWHistorii);
			string nowaSciezka = tSciezka.Text;
			// The new path goes to the front: an earlier copy of it is removed and the rest is cut
			// to nine entries, so at most ten are stored. Example: history "C|B|A" with path "A"
			// is saved as "A|C|B".
			if (nowaSciezka != "") {
				string pomoc = nowaSciezka;
				for (int i = 0; i < historiaFolderow.Count; i++) {
					if (historiaFolderow[i].Equals(nowaSciezka)) {
						historiaFolderow.RemoveAt(i);
						break;
					}
				}
				while (historiaFolderow.Count > 9) {
					historiaFolderow.RemoveAt(9);
				}
				pomoc += "|" + string.Join("|", historiaFolderow.ToArray());
				rejestr.zapisRejestru("folder_history", pomoc);
			}
			// Every return inside this try, including the validation failures below, still runs
			// the outer finally, which re-enables the path group, the filter group and the day
			// list.
			try {
				listaFakturSigma.Clear();
				grupaParametryFiltrowania.Enabled = false;
				grupaSciezka.Enabled = false;
				listaDob.Enabled = false;
				zamknijOknoFiltra();
				// In this mode no files are read; mostraBR is shown and the method ends.
				if(vuoleBR){
					mostraBR();
					return;
				}

				// The number of the selected day is kept so that the same day can be selected
				// again once the list is rebuilt.
				numerDobyNaLiscie = null;
				if (listaDob.RowCount > 0) {
					numerDobyNaLiscie = listaDob.CurrentRow.Cells[0].Value.ToString();
				}
				// After a deletion the folder is first analysed again with preanaliza; a false
				// result ends the read.
				if (poKasowaniu) {
					poKasowaniu = false;
					if (!preanaliza(tSciezka.Text)) {
						return;
					}
				}
				// Grand totals and all filter flags are reset so that nothing from the previous
				// read carries into this one.
				calkowitaSumaNaleznosci = 0;
				calkowitaSumaWartosci = 0;
				calkowitaLiczbaParagonow = 0;
				calkowitaLiczbaAnulowanychParagonow = 0;
				filtrOdczytu = false;
				uwzgledniajAnulowane = cAnulowane.Checked;
				daneZKasyWirtualnej = cDaneZKasyWirtualnej.Checked;
				int ile_blednych = 0;
				// The splash thread is only created here; it is started later, and only on the
				// offline path.
				t1 = new System.Threading.Thread(new System.Threading.ThreadStart(pokazSplash));
				string zbBledy = "";
				saFiltry = false;
				jestFiltrDat = jestFiltrStawki = jestFiltrEtykiet = jestFiltrGodzinowy = jestFiltrNazwy = jestFiltrNumerow = jestFiltrNumerowDokumentow = false;
				try {
					// Both number filters use numer1 and numer2, so they share the same range
					// check and message.
					if (rNumery.Checked) {
						if (numer1.Value > numer2.Value) {
							blad(Lang.Blednie_ustawione_numery_raportow);
							numer1.Focus();
							return;
						}
						saFiltry = jestFiltrNumerow = true;
					} else if (rNumeryDokumentow.Checked) {
						if (numer1.Value > numer2.Value) {
							blad(Lang.Blednie_ustawione_numery_raportow);
							numer1.Focus();
							return;
						}
						saFiltry = jestFiltrNumerowDokumentow = true;
					}
					// d1 and d2 first get the short date; with the date filter on, they are
					// replaced below by yyyymmdd strings used for comparison.
					d1 = data1.Value.ToShortDateString();
					d2 = data2.Value.ToShortDateString();
					if (rDaty.Checked && data1.Value.Date > data2.Value.Date) {
						blad(Lang.Blednie_ustawione_daty_raportow);
						data1.Focus();
						return;
					}
					// With the label filter on, a label must be chosen; otherwise the read stops
					// with a message.
					if (cEtykieta.Checked && cEtykieta.Enabled) {
						string etykietaFiltru = (string)etykiety.SelectedItem;
						if(etykietaFiltru == null || etykietaFiltru == ""){
							blad(Lang.Wybierz_etykiete_karty);
							return;
						}
					}else{
						jestFiltrEtykiet = false;
					}
					// opcjeWyboru builds a tab-separated description of the chosen options, one
					// line per filter.
					opcjeWyboru = Lang.Opcje_filtrowania_odczytuFiltr_nazwy + "\t";
					if (tNazwa.Text == "") {
						opcjeWyboru += Lang.brak;
					} else {
						// The name, VAT-rate and hour filters also set filtrOdczytu; the date,
						// number and label filters do not.
						saFiltry = jestFiltrNazwy = true;
						filtrNazwy = tNazwa.Text;
						opcjeWyboru += filtrNazwy;
						filtrOdczytu = true;
					}
					opcjeWyboru += "\n"+Lang.Filtr_datnumerow + "\t";
					if (rCalosc.Checked) {
						opcjeWyboru += Lang.brak;
					} else {
						saFiltry = true;
						if (rDaty.Checked) {
							// Zero-padded yyyymmdd makes ordinal string comparison follow date
							// order; the dashed forms are only for display.
							d1 = string.Format("{0:0000}{1:00}{2:00}", data1.Value.Year, data1.Value.Month, data1.Value.Day);
							d2 = string.Format("{0:0000}{1:00}{2:00}", data2.Value.Year, data2.Value.Month, data2.Value.Day);
							jestFiltrDat = true;
							filtrDat1 = string.Format("{0:0000}-{1:00}-{2:00}", data1.Value.Year, data1.Value.Month, data1.Value.Day);
							filtrdat2 = string.Format("{0:0000}-{1:00}-{2:00}", data2.Value.Year, data2.Value.Month, data2.Value.Day);
							opcjeWyboru += Lang.od_dnia + " " + filtrDat1 + " " + Lang.do_dnia + " " + filtrdat2;
						} else if(rNumery.Checked) {
							jestFiltrNumerow = true;
							filtrNumerow1 = numer1.Value.ToString();
							filtrNumerow2 = numer2.Value.ToString();
							opcjeWyboru += Lang.od_numeru + " " + filtrNumerow1 + " " + Lang.do_numeru + " " + filtrNumerow2;
						} else if(rNumeryDokumentow.Checked) {
							jestFiltrNumerowDokumentow = true;
							filtrNumerow1 = numer1.Value.ToString();
							filtrNumerow2 = numer2.Value.ToString();
							opcjeWyboru += Lang.od_numeru_Dokumentu + " " + filtrNumerow1 + " " + Lang.do_numeru + " " + filtrNumerow2;
						}
					}
					opcjeWyboru += "\n"+Lang.Filtr_etykiety+"\t";
					if (cEtykieta.Checked) {
						saFiltry = jestFiltrEtykiet = true;
						filtrEtykiet = (string)etykiety.SelectedItem;
						opcjeWyboru += filtrEtykiet;
					}
					else {
						opcjeWyboru += Lang.brak;
					}
					opcjeWyboru += "\n"+Lang.Filtr_stawki_VAT + "\t";
					if (cStawka.Checked) {
						saFiltry = jestFiltrStawki = true;
						filtrStawki = (string)wStawka.SelectedItem;
						opcjeWyboru += filtrStawki;
						filtrOdczytu = true;
					}
					else {
						opcjeWyboru += Lang.brak;
					}
					// Times are read even when the hour filter is off; porownaj(godzDo, godzOd) <
					// 0 rejects a range whose end comes before its start.
					godzOd = godzminOd.czas();
					godzDo = godzminDo.czas();
					if (cSprzedazWGodzinach.Checked) {
						if (porownaj(godzDo, godzOd) < 0) {
							blad(Lang.Nieprawidlowo_ustawiony_filtr_godzinowy);
							return;
						}
						opcjeWyboru += "\n"+Lang.Filtr_godzinowy+":\t"+Lang._od+" "+godzOd+" "+Lang.__do+" "+godzDo;
						saFiltry = true;
						filtrOdczytu = true;
						jestFiltrGodzinowy = true;
					}
					else {
						opcjeWyboru += "\n"+Lang.Filtr_godzinowy+":\t"+Lang.brak_cala_doba;
						jestFiltrGodzinowy = false;
					}
					opcjeWyboru += "\n"+Lang.Uwzglednienie_paragonow_anulowanych+" \t";
					opcjeWyboru += uwzgledniajAnulowane ? Lang.tak : Lang.nie;
					// All collections from the previous read are emptied before new data is added;
					// the per-day ones are cleared again for each row in the second pass.
					listaUslugCzasowych = new List<string>();
					listaDob.Visible = true;
					listaZmianCen.Clear();
					daneTowarow.Rows.Clear();
					opakowania.Rows.Clear();
					listaDob.Rows.Clear();
					wszystkieNazwy.Clear();
					wszystkieStawki.Clear();
					wszystkieOpakowania.Clear();
					wszystkiePlatnosci.Clear();
					daneOpakowan.Clear();
					dane.Clear();
					platnosci.Clear();
					liniePlatnosci.Clear();
					linieOpakowan.Clear();
					poleInfo.Rows.Clear();
					ustawStatus("");
					sprzedazLaczna.Rows.Clear();
					opakowaniaLacznie.Rows.Clear();
					platnosciWCalymOkresieMenuItem.DropDownItems.Clear();
					// An empty stawkaVAT means no VAT filter; otherwise it is compared with each
					// item's rate in the read loop.
					if (cStawka.Checked) {
						stawkaVAT = (string)wStawka.SelectedItem;
					}
					else {
						stawkaVAT = "";
					}
					// A non-null but empty file list ends the read and disables reading.
					if (pliki != null && pliki.Length == 0) {
						info(Lang.Brak_plikow_w_podanej_lokalizacji);
						pOdczyt.Enabled = false;
						grupaParametryFiltrowania.Enabled = false;
						listaDob.Visible = false;
						return;
					}

					// If any listed file no longer exists, the folder is rescanned recursively for
					// PM_*.bin files and sciezka is updated before the online analysis runs.
					if (daneZKasyOnline) {
						if (!daneZKasyOnlineZDysku) {
							bool wszyscy = true;
							foreach(string s in pliki){
								if(!System.IO.File.Exists(s)){
									wszyscy = false;
								}
							}
							if(! wszyscy){
								pliki = System.IO.Directory.GetFiles(sciezka = tSciezka.Text, "PM_*.bin", System.IO.SearchOption.AllDirectories);
							}
						}
						analizaDanychZKasyOnline(pliki);
					}else{
						// The code waits until the splash thread is running, and briefly longer,
						// before setting the progress range to the file count.
						t1.Start();
						while (!t1.IsAlive) { }
						System.Threading.Thread.Sleep(200);
						ustawSplash(Lang.Czekaj_trwa_odczyt, 0, pliki.Length);
						//pomocnicze
						string data1 = "";
						string czas1 = "";
						string data2 = "";
						string czas2 = "";
						string bufor = "";
						string ile_paragonow = "0";
						int poz1 = 0, poz2 = 0;
						string ip_anul_paragonow = "0";
						string ip_anul_sumaany = "0";
						string nr1_doby = "1";
						string nu = "";
						string ldoby = "";
						string pdoby = "";
						string int1 = "";
						string dataPoczatkuDoby = "";
						string int2 = "";
						string fisk = "";
						string waluta = "";
						double sumaRaportu = 0;
						int oparagon = 0;
						double[] sprzGodz;
						int[] ilPaByGodz;
						int wierszpliku = 0;
						System.Xml.XmlDocument xdoc = null;
						System.Xml.XmlNodeList xndl = null;
						System.Xml.XmlNodeList xndl2 = null;
						System.Xml.XmlNodeList xndl3 = null;
						string pplu = null;
						//teraz właściwa pętla analizy
						foreach (string p in pliki) {
							// Settings files are skipped before the progress counter advances.
							if(p.Contains("WPSettings")){
								continue;
							}
							try {
								System.Threading.Thread.Sleep(1);
								// splash.koniec ends the read; the return passes through both
								// finally blocks, which close the splash and re-enable the
								// controls.
								if (splash.koniec) {
									zbBledy += Lang._Odczyt_zostal_przerwany;
									return;
								}
								// wierszpliku is incremented here, so wierszpliku - 1 is the index
								// into etykietyPlikow for this file.
								ustawSplash("", wierszpliku++, 0);

								string fal = "";
								// When brakEtykiety is chosen, only files without a label are
								// kept; otherwise only files whose label equals the chosen one.
								if (cEtykieta.Checked) {
									string etyka = (string)etykiety.SelectedItem;
									if (etyka == brakEtykiety) {
										if (etykietyPlikow[wierszpliku - 1] != null)
											continue;
									}else {
										if (etykietyPlikow[wierszpliku - 1] != etyka)
											continue;
									}
								}
								try {
									// Each data file is parsed through the .xml file of the same
									// name; if either file is empty, the day is skipped without a
									// message.
									fal = System.IO.Path.ChangeExtension(p, "xml");
									System.IO.FileInfo finfo = new System.IO.FileInfo(p);
									if (finfo.Length == 0)
										continue;
									finfo = new System.IO.FileInfo(fal);
									if (finfo.Length == 0)
										continue;
									xdoc = new System.Xml.XmlDocument();
									xdoc.Load(fal);
								} catch (Exception pe) {
									fileFunctions.loguj("Plik " + fal + "::" + pe.ToString());
									if (infoDebug && pe is System.Xml.XmlException) {
										zbBledy += p + ":\n" + pe.ToString();
										continue;
									}
									if (zbBledy.Length < 1200) {
										zbBledy += Lang.Blad_danych_lub_brak_pliku + " " + fal + "\r\n";
									}
									else {
										ile_blednych++;
									}
									continue;
								}

								//szuka sekcji ze sprzedaza
								xndl = xdoc.GetElementsByTagName("Action");
								//xndl cały dokument
								xndl2 = xdoc.GetElementsByTagName("Info");
								// Per-file state starts empty for each day file, including the 24
								// hourly buckets for sales and receipt counts.
								data1 = "";
								data2 = "";
								czas1 = "";
								czas2 = "";
								poz1 = 0;
								poz2 = 0;
								ip_anul_paragonow = "0";
								nr1_doby = "1";
								ile_paragonow = "0";
								sprzGodz = new double[24];
								for (int godz = 0; godz < sprzGodz.Length; godz++) {
									sprzGodz[godz] = 0;
								}
								ilPaByGodz = new int[24];
								for (int godz = 0; godz < ilPaByGodz.Length; godz++) {
									ilPaByGodz[godz] = 0;
								}

								// Header values come from the first Info element; a missing
								// attribute throws, and the per-file catch reports the file as
								// faulty.
								nu = xndl2.Item(0).Attributes.GetNamedItem("serial").InnerText;
								ldoby = xndl2.Item(0).Attributes.GetNamedItem("daynumber").InnerText;
								pdoby = xndl2.Item(0).Attributes.GetNamedItem("end.date").InnerText;
								int1 = xndl2.Item(0).Attributes.GetNamedItem("end.time").InnerText;
								dataPoczatkuDoby = xndl2.Item(0).Attributes.GetNamedItem("begin.date").InnerText;
								int2 = xndl2.Item(0).Attributes.GetNamedItem("begin.time").InnerText;
								string model = xndl2.Item(0).Attributes.GetNamedItem("model").InnerText;
								fisk = xndl2.Item(0).Attributes.GetNamedItem("fiscalmode").InnerText;
								string nip = xndl2.Item(0).Attributes.GetNamedItem("nip").InnerText;
								// The first character of the signature is dropped.
								string sygnatura = xndl2.Item(0).Attributes.GetNamedItem("data.sign").InnerText.Substring(1);
								waluta = xndl2.Item(0).Attributes.GetNamedItem("currency").InnerText;
								string stawki = xndl2.Item(0).Attributes.GetNamedItem("vat_rates").InnerText;
								// Marker sequences in the rate list are replaced by the REZ. and
								// ZW. labels before the list is split on '/'.
								stawki = stawki.Replace("¹¹¹¹", "=REZ.").Replace("????", "=REZ.").Replace("====", "=ZW.");
								string[] _tblst = stawki.Split('/');
								aktualneStawkiVAT = _tblst;
								stawki = "";
								// A letter followed by digits is shown as a percentage with two
								// decimals, e.g. "A2300" becomes "A=23,00%"; any other entry, such
								// as "C=ZW.", is copied as it is. The trailing ", " is removed
								// after the loop.
								foreach (string st in _tblst) {
									if (st.Length > 0) {
										string tlst1 = st.Substring(1);
										int intm = 0;
										if (int.TryParse(tlst1, out intm)) {
											stawki += st.Substring(0, 1) + "=" + st.Substring(1, 2) + "," + st.Substring(3) + "%, ";
										} else {
											stawki += st + ", ";
										}
									}
								}
								if (stawki.Length > 2) {
									stawki = stawki.Substring(0, stawki.Length - 2);
								}
								// Normalises the NIP to "NIP", a tab and the number with colons
								// and spaces removed: "NIP: 123 45" and "123 45" both become
								// "NIP\t12345".
								if (nip.IndexOf("NIP") < 0) {
									nip = "NIP\t" + nip;
								} else {
									nip = nip.Replace("NIP", "NIP\t");
								}
								nip = nip.Replace(":", "").Replace(" ", "");
								// The date filter rewrites the end-of-day date from day.month.year
								// to yyyymmdd and compares it with d1..d2. The report-number
								// filter compares the day number with numer1..numer2. Files that
								// fail either check are skipped.
								if (!rCalosc.Checked) {
									if (jestFiltrDat) {
										string[] _tdat = pdoby.Split('.');
										string dpom = _tdat[2] + _tdat[1] + _tdat[0];
										if (dpom.CompareTo(d1) < 0 || dpom.CompareTo(d2) > 0)
											continue;
									} else if (jestFiltrNumerow) {
										int num_w_pliku = int.Parse(ldoby);
										if (num_w_pliku < numer1.Value || num_w_pliku > numer2.Value)
											continue;
									}
								}
								// Dates go through controllaladata except in the vuoleBR mode.
								if (!vuoleBR) {
									controllaladata(pdoby);
									controllaladata(dataPoczatkuDoby);
								}

								//teraz pobranie paragonow
								sumaRaportu = 0;
								oparagon = 0;
								pplu = null;
								bufor = null;
								// The form repaints and pending UI messages are processed so that
								// the window stays responsive between files.
								this.Update();
								Application.DoEvents();
								bool saPozycje = false;
								foreach (System.Xml.XmlNode i in xndl) {
									bool anulowany = false;

									string poziom1 = i.Attributes.GetNamedItem("PrintoutName").InnerText;
									// The daily report supplies the closed and canceled receipt
									// counts and the canceled total without its leading '+'. It
									// also supplies the report total, which is the sum of the
									// '/'-separated parts of the receipt and invoice totals.
									if (poziom1 == "rep.day") {
										System.Xml.XmlNodeList xndlp = i.ChildNodes;
										foreach (System.Xml.XmlNode rep in xndlp) {
											if (!vuoleBR && rep.Name == "po.date") {
												controllaladata(rep.InnerText);
											}
											if (rep.Name == "day_n.rcpt_clos") {
												ile_paragonow = rep.InnerText;
											}
											if (rep.Name == "day_n.rcpt_canc") {
												ip_anul_paragonow = rep.InnerText;
											}
											if (rep.Name == "day.rcpt_tot_canc") {
												ip_anul_sumaany = rep.InnerText;
												if (ip_anul_sumaany.StartsWith("+")) {
													ip_anul_sumaany = ip_anul_sumaany.Substring(1);
												}
											}
											if (rep.Name == "day.rcpt_tot.v" || rep.Name == "day.inv_tot.v") {
												string[] aaa = rep.InnerText.Split('/');
												foreach (string sa in aaa) {
													// Each '.' is turned into ',' before GetDouble
													// parses the value.
													sumaRaportu += GetDouble(sa.Replace('.', ','), 0);
												}
											}
										}
									} else if (poziom1 == "rcpt" || poziom1 == "package" || poziom1 == "inv") {
										// Canceled printouts are skipped unless canceled receipts
										// are to be included; when they are included, their items
										// are still left out of the void-item count below.
										if (i.Attributes.GetNamedItem("Canceled").InnerText == "Y") {
											anulowany = true;
											if (!uwzgledniajAnulowane)
												continue;
										}
										poz1 = int.Parse(i.Attributes.GetNamedItem("BeginPosition").InnerText);
										poz2 = int.Parse(i.Attributes.GetNamedItem("EndPosition").InnerText);
										xndl3 = i.ChildNodes;
										string nazwa = null;
										string typ1 = null;
										string stawka1 = null;
										// With the hour filter on, the printout's first po.time
										// must lie between godzOd and godzDo according to
										// porownaj, or the printout is skipped. A printout without
										// po.time is kept.
										if (jestFiltrGodzinowy) {
											bool cpomin = false;
											foreach (System.Xml.XmlNode j in xndl3) {
												if (j.Name == "po.time") {
													string czparagonu = j.InnerText;
													if (porownaj(godzOd, czparagonu) <= 0 && porownaj(godzDo, czparagonu) >= 0) {
														break;
													} else {
														cpomin = true;
														break;
													}
												}
											}
											if (cpomin)
												continue;
										}
										// The document-number filter keeps only the printouts in range, as analizaDanych does.
										if (jestFiltrNumerowDokumentow) {
											System.Xml.XmlNode nrWydruku = i.SelectSingleNode("day_n.printouts");
											int nr = nrWydruku == null ? 0 : int.Parse(nrWydruku.InnerText);
											if (nr < numer1.Value || nr > numer2.Value)
												continue;
										}
										// Child nodes are scanned in order. Name, type and rate
										// collect until all three are set; the item is then
										// counted or dropped, and the three values are cleared for
										// the next item.
										foreach (System.Xml.XmlNode j in xndl3) {
											if (j.Name == "itmname") {
												nazwa = convert(bezCydzyslowu(j.InnerText));
											} else if (j.Name == "itmtype") {
												typ1 = j.InnerText;
											} else if (j.Name == "itmvat") {
												stawka1 = j.InnerText;
											} else if (j.Name == "po.date") {
												// data2 and czas2 keep the first receipt date and
												// time seen in the file, while data1 and czas1 keep
												// the latest; these become the first and last
												// receipt in the day info.
												data1 = j.InnerText;
												if (data2 == "") {
													data2 = data1;
												}
												if (!vuoleBR) {
													controllaladata(j.InnerText);
												}
											} else if (j.Name == "po.time") {
												czas1 = bufor = j.InnerText;
												if (czas2 == "") {
													czas2 = czas1;
												}
											} else if (j.Name == "tra.tot.v") {
												// pplu keeps the printout total, possibly in several
												// '/'-separated parts, for the hourly sums after the
												// scan.
												pplu = j.InnerText;
											}
											if (nazwa != null && stawka1 != null && typ1 != null) {
												// An item of type void that has a rate, in a
												// printout that is not canceled, counts as a
												// canceled position in a closed receipt.
												if (stawka1 != "" && typ1 == "void" && !anulowany) {
													oparagon++;
												}
												// Items with another VAT rate, or whose name does
												// not contain tNazwa (case-insensitive), are
												// dropped. A kept item registers its name, without
												// duplicates, either as packaging or as a sale item.
												if (stawkaVAT != ""
													&& (stawkaVAT != stawka1)) {
													//nie dodaje bo ma inna stawke niz sprzedaj
													stawka1 = null;
													nazwa = null;
												} else if (tNazwa.Text != ""
													&& (nazwa.IndexOf(tNazwa.Text, StringComparison.InvariantCultureIgnoreCase) < 0)) {
													//nie dodaje bo nie zawiera tego co sprzedaj
													stawka1 = null;
													nazwa = null;
												} else {
													if (zaczynaSieOd(nazwa, Lang.OPAK_ZW_OPAKZWROTNE_)) {
														if (!wszystkieOpakowania.Contains(nazwa)) {
															wszystkieOpakowania.Add(nazwa);
														}
													} else {
														if (!wszystkieNazwy.Contains(nazwa)) {
															wszystkieNazwy.Add(nazwa);
														}
													}
													saPozycje = true;
													typ1 = null; stawka1 = null; nazwa = null;
												}
											}
										}
										// The total goes into the bucket for the hour of the last
										// po.time. Example: time "14:05" with total "10.50/2.00"
										// adds both parts to sprzGodz[14] and one receipt to
										// ilPaByGodz[14].
										if (pplu != null) {
											//obsluguje przypadek z rabatami i narzutami
											string[] adp = pplu.Split('/');
											int godz = int.Parse(bufor.Split(':')[0]);
											foreach (string pl in adp) {
												sprzGodz[godz] += GetDouble(pl.Replace('.', ','), 0);
											}
											ilPaByGodz[godz]++;
										}
										bufor = null;
										pplu = null;
									}
								}
								// A day with no closed receipts and no item-level filter still
								// counts as having data, so empty days appear when only the date,
								// number or label filters are used.
								if (ile_paragonow == "0"
									&& tNazwa.Text == ""
									&& !cStawka.Checked
									&& !jestFiltrGodzinowy
									) {
										//brak paragonow sprzedazy - analiza wszystkie rekordy dostajemy
										saPozycje = true;
								}

								// With any filter active, a day with no matching item is left out.
								if (saFiltry && !saPozycje) {
									continue;
								}
								string tryb = "";
								if (fisk == "true") tryb = Lang.tak;
								else tryb = Lang.nie;
								string etyk = etykietyPlikow[wierszpliku - 1];
								if (etyk == null) {
									etyk = Lang.Nieznana_etykieta;
								}
								// A day without receipts shows its first receipt number as 0.
								if (ile_paragonow == "0") {
									//brak paragonow sprzedazy
									nr1_doby = "0";
								}
								// DaneDoby holds the header, the counts, the signature and the
								// hourly arrays; it is stored in column 7 and read back by the
								// aggregation pass.
								DaneDoby ddoby = new DaneDoby();
								ddoby.sciezkaPliku = p;
								ddoby.etykieta = etyk;
								ddoby.nip = nip;
								ddoby.numerUnikatowy = nu;
								ddoby.model = model;
								ddoby.tryb = tryb;
								ddoby.poczatekDoby = dataPoczatkuDoby;
								ddoby.poczatekDobyC = int2;
								ddoby.koniecDoby = pdoby;
								ddoby.koniecDobyC = int1;
								ddoby.waluta = waluta;
								ddoby.anulParagonow = int.Parse(ip_anul_paragonow);
								ddoby.nr1 = nr1_doby;
								ddoby.numerDoby = ldoby;
								ddoby.dataPocz = data2;
								ddoby.godzinaPocz = czas2;
								ddoby.iloscParagonow = ile_paragonow;
								ddoby.dataOst = data1;
								ddoby.godzinaOst = czas1;
								ddoby.anulParagonow = int.Parse(ip_anul_paragonow);
								ddoby.sumaAnulowanychParagonow += GetDouble(ip_anul_sumaany.Replace('.', ','), 0);
								ddoby.sprzedazGodzinowa = sprzGodz;
								ddoby.iloscParagonowGodzinowa = ilPaByGodz;
								ddoby.podpisDoby = sygnatura;
								string info1 = "";
								// For a day with receipts, the first and last receipt are shown as
								// number/day number, with the day number padded to four digits,
								// e.g. day 7 gives "/0007".
								if (ile_paragonow.Equals("0")) {
									info1 += Lang.Zakonczonych_paragonow + "\t0\n"+Lang.Anulowanych_paragonow+"\t"+ip_anul_paragonow;
								} else {
									info1 += Lang.Pierwszy_paragon+"\t" + nr1_doby + "/" + ldoby.PadLeft(4, '0') + " (" + data2 + Lang.r_g + czas2 + ")\n"
										+ Lang.Ostatni_paragon+":\t" + ile_paragonow + "/" + ldoby.PadLeft(4, '0') + " (" + data1 + Lang.r_g + czas1 + ")\n"
										+ Lang.Anulowanych_paragonow+"\t" + ip_anul_paragonow + (ip_anul_paragonow == "0"?"":" ("+Lang.na_sume+" " + ip_anul_sumaany + ")") + "\n"
										+ Lang.Anulowanych_pozycji_w_zakonczonych_paragonach+"\t" + oparagon.ToString();
								}
								info1 += "\n" + Lang._Etykieta_karty + "\t" + etyk + "\n" + nip + "\n" + Lang.____Numer_unikatowy + "\t" + nu
									+ "\n" + Lang.Model + "\t"
								+ xndl2.Item(0).Attributes.GetNamedItem("model").InnerText
								+ "\n" + Lang.Tryb_fiskalny + "\t" + tryb + "\n" + Lang.Poczatek_doby + "\t" + dataPoczatkuDoby + Lang.r_g + int2
								+ "\n" + Lang.Koniec_doby + "\t" + pdoby + Lang.r_g + int1 + "\n" + Lang._Waluta + "\t" + waluta;
								info1 += "\n" + Lang.Stawki_VAT + "\t" + stawki;
								// ulong.Parse throws on a non-numeric count, and the per-file
								// catch then reports the file.
								calkowitaLiczbaParagonow += ulong.Parse(ile_paragonow);
								calkowitaLiczbaAnulowanychParagonow += ulong.Parse(ip_anul_paragonow);
								// Column 0 holds the day number, 3 the file path, 4 the info text,
								// 5 the report total and 7 the DaneDoby; the code below reads
								// these cells by index.
								listaDob.Rows.Add(ldoby, pdoby, nu, p, info1, sumaRaportu, 0, ddoby, model, CheckState.Indeterminate, 0, 0);
							} catch (Exception e2) {
								// Per-file errors are logged and reported for that file, and the
								// loop continues with the next file.
								fileFunctions.loguj(e2.ToString());
								if (infoDebug) {
									zbBledy += p + ":\n" + e2.ToString();
								} else {
									zbBledy += Lang.Blad_w_pliku + " " + p + "\r\n";
								}
							}
						}
					}
					// Rows are ordered by column 0 before the second pass walks them by index.
					listaDob.Sort(listaDob.Columns[0], System.ComponentModel.ListSortDirection.Ascending);
					#region sumowanie_danych
					// Names are sorted so that each index of sprzedaz and wartosc belongs to one
					// entry of wszystkieNazwy.
					wszystkieNazwy.Sort();
					sprzedazLaczna.Rows.Clear();
					cFiltAktywny.Checked = false;
					double[] sprzedaz = new double[wszystkieNazwy.Count];
					double[] wartosc = new double[wszystkieNazwy.Count];
					double[] sprzedazOpakowan = new double[wszystkieOpakowania.Count];
					double[] wartoscOpakowan = new double[wszystkieOpakowania.Count];
					double[] zwrotOpak = new double[wszystkieOpakowania.Count];
					double[] wartoscZwrot = new double[wszystkieOpakowania.Count];
					System.Threading.Thread.Sleep(500);
					ustawSplash(Lang.Czekaj_trwa_analiza, 0, listaDob.RowCount);
					daneDlaEtykiet.Clear();

					// For offline data, analizaDanych(i) fills dane, daneOpakowan and platnosci
					// for row i; for online data these tables are copied from the DaneDoby filled
					// by the online analysis.
					for (int i = 0; i < listaDob.RowCount; i++) {
						dane.Clear();
						daneOpakowan.Clear();
						linieOpakowan.Clear();
						platnosci.Clear();
						liniePlatnosci.Clear();
						if (!daneZKasyOnline) {
							analizaDanych(i);
							this.Update();
						}
						Application.DoEvents();

						DaneDoby ddoby = (DaneDoby)listaDob.Rows[i].Cells[7].Value;
						if(daneZKasyOnline){
							dane = new System.Collections.Hashtable(ddoby.sprzedaz);
							daneOpakowan = new System.Collections.Hashtable(ddoby.zwroty);
							platnosci = new System.Collections.Hashtable(ddoby.platnosci);
						}

						// The day value is the sum of element 2 of every entry in dane.
						double sumaWartosciW1dobie = 0;
						foreach (object[] ddzlowym in dane.Values) {
							sumaWartosciW1dobie += (double)ddzlowym[2];
						}

						// Per-label totals build timestamps as "yyyy.mm.dd|time" so that string
						// comparison orders them in time. The latest day end and last receipt are
						// kept, along with the earliest day start and first receipt; "-" means no
						// first receipt has been found yet.
						if (daneDlaEtykiet.Contains(ddoby.etykieta)) {
							daneEtykiety dekiety = (daneEtykiety)daneDlaEtykiet[ddoby.etykieta];
							//koniec doby
							string[] dataidobie = ddoby.koniecDoby.Split('.');
							// A day whose end date does not split into three parts is left out of
							// the label totals and of every later sum for this row.
							if (dataidobie.Length < 3) {
								continue;
							}
							string pomoc = dataidobie[2] + "." + dataidobie[1] + "." + dataidobie[0] + "|" + ddoby.koniecDobyC;
							if (pomoc.CompareTo(dekiety.kDoby) > 0) {
								dekiety.kDoby = pomoc;
							}
							//ostatni paragon
							dataidobie = ddoby.dataOst.Split('.');
							if (dataidobie.Length == 3) {
								pomoc = dataidobie[2] + "." + dataidobie[1] + "." + dataidobie[0] + "|" + ddoby.godzinaOst + "|" + ddoby.iloscParagonow + "/" + listaDob.Rows[i].Cells[0].Value.ToString().PadLeft(4, '0');
								if (pomoc.CompareTo(dekiety.oParagon) > 0) {
									dekiety.oParagon = pomoc;
								}
							}
							//poczatek doby
							dataidobie = ddoby.poczatekDoby.Split('.');
							if (dataidobie.Length > 1) {
								pomoc = dataidobie[2] + "." + dataidobie[1] + "." + dataidobie[0] + "|" + ddoby.poczatekDobyC;
								if (pomoc.CompareTo(dekiety.pDoby) < 0) {
									dekiety.pDoby = pomoc;
								}
							} else {
								pomoc = Lang.brak;
							}
							//paragon 1
							dataidobie = ddoby.dataPocz.Split('.');
							if (dataidobie.Length == 3) {
								pomoc = dataidobie[2] + "." + dataidobie[1] + "." + dataidobie[0] + "|" + ddoby.godzinaPocz + "|" + ddoby.nr1 + "/" + listaDob.Rows[i].Cells[0].Value.ToString().PadLeft(4, '0');
								if (pomoc.CompareTo(dekiety.pParagon) < 0 || dekiety.pParagon == "-") {
									dekiety.pParagon = pomoc;
								}

							}
							// Currency and fiscal mode collect each distinct value, joined by '/'.
							if (dekiety.waluta.IndexOf(ddoby.waluta) < 0) {
								dekiety.waluta += "/" + ddoby.waluta;
							}
							if (dekiety.fiskalna.IndexOf(ddoby.tryb) < 0) {
								dekiety.fiskalna += "/" + ddoby.tryb;
							}
							dekiety.liczbaParagonow = int.Parse(ddoby.iloscParagonow) + dekiety.liczbaParagonow;
							dekiety.lacznaNaleznosc = GetDouble(listaDob.Rows[i].Cells[5].Value.ToString(), 0) + dekiety.lacznaNaleznosc;
							dekiety.lacznaSumaDobowa = dekiety.lacznaSumaDobowa + sumaWartosciW1dobie;
							dekiety.anulParagonow = ddoby.anulParagonow + dekiety.anulParagonow;
							dekiety.sumaAnulowanychParagonow = ddoby.sumaAnulowanychParagonow + dekiety.sumaAnulowanychParagonow;
							dekiety.anulPozycji = dekiety.anulPozycji + ddoby.anulPozycji;
							daneDlaEtykiet[ddoby.etykieta] = dekiety;
						} else {
							// The first day of a label starts that label's record; nip loses its
							// four-character "NIP\t" prefix.
							daneEtykiety dekiety = new daneEtykiety();
							dekiety.nip = ddoby.nip;
							if (dekiety.nip.StartsWith("NIP")) {
								dekiety.nip = dekiety.nip.Remove(0, 4);
							}
							dekiety.numerUnikatowy = ddoby.numerUnikatowy;
							dekiety.model = ddoby.model;
							dekiety.fiskalna = ddoby.tryb;
							string[] dataidobie = ddoby.poczatekDoby.Split('.');
							if (dataidobie.Length > 1) {
								dekiety.pDoby = dataidobie[2] + "." + dataidobie[1] + "." + dataidobie[0] + "|" + ddoby.poczatekDobyC;
							} else {
								dekiety.pDoby = Lang.brak;
							}
							dataidobie = ddoby.koniecDoby.Split('.');
							if (dataidobie.Length > 1) {
								dekiety.kDoby = dataidobie[2] + "." + dataidobie[1] + "." + dataidobie[0] + "|" + ddoby.koniecDobyC;
							} else {
								dekiety.kDoby = Lang.brak;
							}
							dataidobie = ddoby.dataPocz.Split('.');
							if (dataidobie.Length == 3) {
								dekiety.pParagon = dataidobie[2] + "." + dataidobie[1] + "." + dataidobie[0] + "|" + ddoby.godzinaPocz + "|" + ddoby.nr1 + "/" + listaDob.Rows[i].Cells[0].Value.ToString().PadLeft(4, '0');
							} else {
								dekiety.pParagon = "-";
							}
							dataidobie = ddoby.dataOst.Split('.');
							if (dataidobie.Length == 3) {
								dekiety.oParagon = dataidobie[2] + "." + dataidobie[1] + "." + dataidobie[0] + "|" + ddoby.godzinaOst + "|" + ddoby.iloscParagonow + "/" + listaDob.Rows[i].Cells[0].Value.ToString().PadLeft(4, '0');
							} else {
								dekiety.oParagon = "-";
							}
							dekiety.waluta = ddoby.waluta;
							dekiety.liczbaParagonow = int.Parse(ddoby.iloscParagonow);
							dekiety.lacznaNaleznosc = GetDouble(listaDob.Rows[i].Cells[5].Value.ToString(), 0);
							dekiety.lacznaSumaDobowa = sumaWartosciW1dobie;
							dekiety.anulParagonow = ddoby.anulParagonow;
							dekiety.sumaAnulowanychParagonow = ddoby.sumaAnulowanychParagonow;
							dekiety.anulPozycji = ddoby.anulPozycji;
							daneDlaEtykiet.Add(ddoby.etykieta, dekiety);
						}

						// The day sums are written back into the row's DaneDoby, together with
						// copies of the per-day tables when the data is offline.
						ddoby.sumaWartosci = sumaWartosciW1dobie.ToString();
						ddoby.naleznosc = listaDob.Rows[i].Cells[5].Value.ToString();
						if(! daneZKasyOnline) { 
							ddoby.sprzedaz = new System.Collections.Hashtable(dane);
							ddoby.zwroty = new System.Collections.Hashtable(daneOpakowan);
							ddoby.platnosci = new System.Collections.Hashtable(platnosci);
						}
						listaDob.Rows[i].Cells[7].Value = ddoby;
						calkowitaSumaWartosci += sumaWartosciW1dobie;
						calkowitaSumaNaleznosci += GetDouble(listaDob.Rows[i].Cells[5].Value.ToString(), 0);
						if (splash.koniec) {
							zbBledy += Lang._Odczyt_zostal_przerwany;
							return;
						}
						ustawSplash("", i, 0);
						// kk follows the position in the sorted name list; names that are absent
						// from this day's dane are skipped.
						int kk = -1;
						foreach (string sss in wszystkieNazwy) {
							kk++;
							object[] sss2 = (object[])dane[sss];
							if (sss2 == null || sss2.Length == 0)
								continue;
							sprzedaz[kk] += (double)sss2[1];
							wartosc[kk] += (double)sss2[2];
						}
						// If wszystkieOpakowania changed size during analysis, the packaging
						// arrays are resized; Array.Resize keeps the totals already added.
						if (sprzedazOpakowan.Length != wszystkieOpakowania.Count) {
							Array.Resize<double>(ref sprzedazOpakowan, wszystkieOpakowania.Count);
							Array.Resize<double>(ref wartoscOpakowan, wszystkieOpakowania.Count);
							Array.Resize<double>(ref zwrotOpak, wszystkieOpakowania.Count);
							Array.Resize<double>(ref wartoscZwrot, wszystkieOpakowania.Count);
						}
						kk = -1;
						foreach (string s in wszystkieOpakowania) {
							kk++;
							object[] oo = (object[])daneOpakowan[s];
							if (oo == null || oo.Length == 0)
								continue;
							sprzedazOpakowan[kk] += (double)oo[0];
							wartoscOpakowan[kk] += (double)oo[1];
							zwrotOpak[kk] += (double)oo[2];
							wartoscZwrot[kk] += (double)oo[3];
						}
					}
					// The totals tables are filled only outside the vuoleBR mode; Trim removes the
					// literal spaces that the custom format leaves in front of short numbers.
					if (!vuoleBR) {
						for (int i = 0; i < wszystkieNazwy.Count; i++) {
							sprzedazLaczna.Rows.Add(wszystkieNazwy[i], "", string.Format("{0:# ### ### ##0.#####}", sprzedaz[i]).Trim(), string.Format("{0:# ### ### ##0.00}", wartosc[i]).Trim());
						}
						calkowitaSprzedazOpakowan = 0;
						calkowityZwrotOpakowan = 0;
						for (int i = 0; i < wszystkieOpakowania.Count; i++) {
							opakowaniaLacznie.Rows.Add(wszystkieOpakowania[i], string.Format("{0:# ### ### ##0.#####}", sprzedazOpakowan[i]).Trim(), string.Format("{0:# ### ### ##0.00}", wartoscOpakowan[i]).Trim(),
							string.Format("{0:# ### ### ##0.#####}", zwrotOpak[i]).Trim(), string.Format("{0:# ### ### ##0.00}", wartoscZwrot[i]).Trim());
							calkowitaSprzedazOpakowan += wartoscOpakowan[i];
							calkowityZwrotOpakowan += wartoscZwrot[i];
						}
						wierszDoby = 0;
					}
					#endregion
				} catch (Exception eh) {
					// Any other failure is logged and added to the message list.
					fileFunctions.loguj(eh.ToString());
					zbBledy += eh.ToString() + "\r\n";
				} finally {
					// The splash is closed and the form reactivated; export and the active-filter
					// box are enabled only when days were read.
					if (splash != null && splash.Created) {
						zamknijSpl();
					}
					this.BringToFront();
					this.Enabled = true;
					Activate();
					this.Refresh();
					if (listaDob.RowCount > 0) {
						eksportujToolStripMenuItem.Enabled = true;
						cFiltAktywny.Enabled = true;
					}
					else {
						eksportujToolStripMenuItem.Enabled = false;
						cFiltAktywny.Enabled = false;
					}
				}
				taby.SelectedTab = tabSprzedaz;
				plusButton.Enabled = true;
				//sortowanie sprzedaz laczna
				if (sprzedazLaczna.SortedColumn == null) {
					sprzedazLaczna.Sort(sprzedazLaczna.Columns[0], System.ComponentModel.ListSortDirection.Ascending);
				}else {
					System.ComponentModel.ListSortDirection kierunek;
					if (sprzedazLaczna.SortOrder == SortOrder.Descending)
						kierunek = System.ComponentModel.ListSortDirection.Descending;
					else
						kierunek = System.ComponentModel.ListSortDirection.Ascending;
					sprzedazLaczna.Sort(sprzedazLaczna.SortedColumn, kierunek);
				}
				//sortowanie opakowan lacznie
				if (opakowaniaLacznie.SortedColumn == null) {
					opakowaniaLacznie.Sort(opakowaniaLacznie.Columns[0], System.ComponentModel.ListSortDirection.Ascending);
				}else {
					System.ComponentModel.ListSortDirection kierunek;
					if (opakowaniaLacznie.SortOrder == SortOrder.Descending)
						kierunek = System.ComponentModel.ListSortDirection.Descending;
					else
						kierunek = System.ComponentModel.ListSortDirection.Ascending;
					opakowaniaLacznie.Sort(opakowaniaLacznie.SortedColumn, kierunek);
				}
				//menu lacznie platnosci
				if (wszystkiePlatnosci.Count > 0) {
					platnosciWCalymOkresieMenuItem.Enabled = true;
					foreach (string s in wszystkiePlatnosci) {
						platnosciWCalymOkresieMenuItem.DropDownItems.Add(s);
					}
					if (wszystkiePlatnosci.Count > 1) {
						platnosciWCalymOkresieMenuItem.DropDownItems.Add(new ToolStripSeparator());
						platnosciWCalymOkresieMenuItem.DropDownItems.Add(platnosciLacznie);
						platnosciWCalymOkresieMenuItem.DropDownItems.Add(new ToolStripSeparator());
						platnosciWCalymOkresieMenuItem.DropDownItems.Add(Lang.sumy_płatności);
					}
				} else {
					platnosciWCalymOkresieMenuItem.Enabled = false;
				}
				//menu uslugi czasowe
				if (listaUslugCzasowych.Count > 0) {
					separatorUslugCzasowych.Visible = usługiCzasoweWCałymOkresieToolStripMenuItem.Visible = usługiczasoweWWybranymDniuGodzinowoToolStripMenuItem.Visible = true;
					foreach (string s in listaUslugCzasowych) {
						usługiCzasoweWCałymOkresieToolStripMenuItem.DropDownItems.Add(s);
					}
					if (listaUslugCzasowych.Count > 1) {
						usługiCzasoweWCałymOkresieToolStripMenuItem.DropDownItems.Add(new ToolStripSeparator());
						usługiCzasoweWCałymOkresieToolStripMenuItem.DropDownItems.Add(uslugiCzasoweLacznie);
					}
				} else {
					usługiCzasoweWCałymOkresieToolStripMenuItem.Visible = usługiczasoweWWybranymDniuGodzinowoToolStripMenuItem.Visible = separatorUslugCzasowych.Visible = false;
				}
				// The filter tab is added only while fewer than five tabs exist.
				if (taby.TabCount < 5) {
					taby.TabPages.Add(tabFiltr);
				}
				zaznaczDoby(true);
				Activate();
				// Collected errors take precedence over the success messages, and errors beyond
				// the message limit are added as a count.
				if (zbBledy != "") {
					if (ile_blednych > 0) {
						zbBledy += Lang.i_innych+": " + ile_blednych.ToString();
					}
					blad(Lang.Podczas_odczytu_pojawily_sie_bledy+":\n" + zbBledy);
				} else {
					if (listaUszkodzonychJPK != null && listaUszkodzonychJPK.Count > 0) {
						string lista2 = string.Join(", ", listaUszkodzonychJPK);
						info(Lang.wystapily_uszkodzone_rekordy + lista2);
					}
					if (listaDob.RowCount > 0) {
						info(String.Format(Lang.Odczytano__poz, listaDob.RowCount));
					}else {
						info(Lang.Nie_znaleziono_pozycji_spelniajacych_podane_wymagania);
					}
				}
				//ustaw zaznaczenie na ostatnim
				if (numerDobyNaLiscie != null) {
					foreach (DataGridViewRow r in listaDob.Rows) {
						if (r.Cells[0].Value.ToString() == numerDobyNaLiscie) {
							listaDob.CurrentCell = r.Cells[0];
							break;
						}
					}
				}
				if(vuoleBR){
					mostraBR();
				}
			} finally {
				grupaSciezka.Enabled = true;
				grupaParametryFiltrowania.Enabled = true;
				listaDob.Enabled = true;
				// When rows exist, the first row is selected and its info and data are shown; with
				// no rows, the info labels are hidden.
				if (listaDob.RowCount > 0) {
					listaDob.Rows[0].Cells[0].Selected = true;
					listaDob.Rows[0].Selected = true;
					wpiszInfo((string)listaDob.Rows[0].Cells[4].Value);
					wpiszDane(0);
				} else {
					labelInfo.Visible = false;
					labelOpakowania.Visible = false;
				}
			}
		}

	}
}
