/*
 * Builds a periodic sales report from a fiscal-memory or protected-memory file. The user picks a
 * range and a file, then each memory object is read in turn: daily report objects become
 * dobaSprzedazy records filtered by that range, while fiscalization, header-line and address
 * objects fill local state shared across the loop. After reading, the kept days are summed per
 * currency and the report text is assembled with the dobaSprzedazy formatting helpers, then shown
 * in a wydruki preview. The memory service must be started and the file opened before objects are
 * fetched. The finally block closes and stops it, and also builds the report, so that step runs
 * whether or not reading failed.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// fiskalna selects between FM_*.bin files, whose objects are fetched by index, and
		/// PM_*.bin files, whose JPK documents are fetched by number. vr is only passed on to
		/// sprawdzMemService.
		/// </summary>
		private void raport(bool fiskalna, bool vr)
		{
			Telnelix.MemSerivice memSerivice = this.sprawdzMemService(vr);
			// Without a memory service the method returns before any dialog is shown.
			if (memSerivice == null)
			{
				return;
			}

			zakresRaporuOkresowego zakres = new zakresRaporuOkresowego(true);
			if (zakres.ShowDialog(this) == DialogResult.OK)
			{
				// Type code 3 prints only the combined part, skipping the opening range block and
				// the per-day reports. Period codes are 0 whole memory, 1 month, 2 report numbers
				// and 3 dates. Any other period value leaves every day out of range, so only the
				// no-data message appears.
				bool tylkoLaczny = zakres.wybranyTypRaportu == 3;
				bool okresDaty = zakres.wybranyOkresRaportu == 3;
				bool okresMiesiac = zakres.wybranyOkresRaportu == 1;
				bool okresNumery = zakres.wybranyOkresRaportu == 2;
				bool okresCaly = zakres.wybranyOkresRaportu == 0;
				int numerOd = 0;
				int numerDo = 0;
				DateTime dataOd = zakres.dataPoczatkowa;
				DateTime dataDo = zakres.dataKoncowa;
				// These parses run before the try block, so a non-numeric parametr1 or parametr2
				// throws out of raport before the file dialog opens.
				if (okresNumery)
				{
					numerOd = int.Parse(zakres.parametr1);
					numerDo = int.Parse(zakres.parametr2);
				}

				OpenFileDialog openFileDialog = new OpenFileDialog();
				// The starting folder is read from the registry value "backupPath".
				openFileDialog.InitialDirectory = rejestr.odczytRejestru("backupPath");
				openFileDialog.Title = Lang.otworzPlikTytul;
				if (fiskalna)
				{
					openFileDialog.Filter = Lang.otworzPlikFiltrPamiecFiskalna + "|FM_*.bin";
				}
				else
				{
					openFileDialog.Filter = Lang.otworzPlikFiltrPamiecChroniona + "|PM_*.bin";
				}

				openFileDialog.CheckFileExists = true;
				openFileDialog.CheckPathExists = true;
				openFileDialog.Multiselect = false;
				if (openFileDialog.ShowDialog() == DialogResult.OK)
				{
					// Header lines are stored by their lineNo. The last three slots (indexes 17,
					// 18 and 19) are reserved for the address line, the postal code with town, and
					// the post office.
					string[] naglowek = new string[20];
					// Stays at the current time unless a fiscalization object supplies a date. It
					// is printed only when jestFiskalizacja is set.
					DateTime dataFiskalizacji = DateTime.Now;
					bool jestFiskalizacja = false;
					List<dobaSprzedazy> doby = new List<dobaSprzedazy>();
					// These four values are overwritten by every daily report that carries the
					// matching property, so the last report read decides what is printed.
					string numerUnikatowy = "";
					string nip = "";
					string numerUrzadzenia = "";
					string kasjer = "";
					// The splash runs on its own thread so it can be shown while this method reads
					// the file on the calling thread. It is closed in the finally block.
					this.t1 = new Thread(new ThreadStart(this.pokazSplash));
					try
					{
						this.t1.Start();
						// The service is started before the file is opened and every object is
						// fetched from it. The finally block reverses this by closing the file and
						// then stopping the service.
						memSerivice.Start();
						if (fiskalna)
						{
							memSerivice.OpenFMFile(openFileDialog.FileName);
						}
						else
						{
							memSerivice.OpenPMFile(openFileDialog.FileName);
						}

						int pierwszyNumer = 0;
						int liczbaObiektow;
						if (fiskalna)
						{
							liczbaObiektow = memSerivice.GetNumberOfFiscalObjects();
						}
						else
						{
							pierwszyNumer = memSerivice.GetFirstJpkNumber();
							// The JPK numbers are inclusive. For example, first 5 and last 9 give
							// 5 objects, and the loop below requests numbers 5 to 9 as i +
							// pierwszyNumer.
							liczbaObiektow = memSerivice.GetLastJpkNumber() - pierwszyNumer + 1;
						}

						// The first call sets the total to liczbaObiektow, and each loop step then
						// passes its index as progress.
						this.ustawSplash(Lang.Czekaj_trwa_analiza, 0, liczbaObiektow);
						for (int i = 0; i < liczbaObiektow; i++)
						{
							this.ustawSplash("", i, 0);
							Telnelix.Object obiekt;
							if (fiskalna)
							{
								obiekt = memSerivice.GetFiscalObject(i);
							}
							else
							{
								List<Telnelix.Object> jpkDocument = memSerivice.GetJpkDocument(i + pierwszyNumer);
								// Only the first object of each JPK document is inspected.
								obiekt = jpkDocument[0];
							}

							// Daily reports from either memory type share the same property names,
							// so one parser handles both.
							if ("FMDailyFiscalReport".Equals(obiekt.Name) || "PMDailyFiscalReport".Equals(obiekt.Name))
							{
								dobaSprzedazy doba = new dobaSprzedazy();
								foreach (Telnelix.Property property in obiekt.Properies)
								{
									string name = property.Name;
									if (name != null)
									{
										// Names are first dispatched on their length, and then on
										// one character that differs between the candidates of
										// that length. Each branch still compares the full name,
										// so an unknown property of a matching length is simply
										// ignored.
										switch (name.Length)
										{
											case 21:
											// "OtherReportData" has 15 characters, so name[15] is
											// '.' for "OtherReportData.DevNo". "RcptTotalizers."
											// is one character shorter, so there name[15] is the
											// 'T' or 't' of its suffix.
											switch (name[15])
											{
												case '.':
												if (name == "OtherReportData.DevNo")
												{
													numerUrzadzenia = memoryViewer.pobierzWartosc(property);
												}
												break;
												case 'T':
												if (name == "RcptTotalizers.TotTax")
												{
													// The receipt totals are assigned here, while the
													// invoice totals are added later. The combined
													// figure is therefore right only if the receipt
													// property is read before the invoice property.
													doba.totalVAT = ulong.Parse(memoryViewer.pobierzWartosc(property));
												}
												break;
												case 't':
												if (name == "RcptTotalizers.tabTax")
												{
													// polaSprzedazy turns the property text into the
													// per-rate array used in the summing loops.
													doba.vatParagon = dobaSprzedazy.polaSprzedazy(memoryViewer.pobierzWartosc(property));
												}
												break;
											}

											break;
											case 22:
											// Only one recognised name has 22 characters, so no
											// character test is needed.
											if (name == "RcptTotalizers.TotSuma")
											{
												doba.totalSuma = ulong.Parse(memoryViewer.pobierzWartosc(property));
											}

											break;
											case 23:
											if (name == "RcptTotalizers.tabNetto")
											{
												doba.nettoParagon = dobaSprzedazy.polaSprzedazy(memoryViewer.pobierzWartosc(property));
											}

											break;
											case 24:
											// Both names start with "OtherReportData.C", so
											// name[17] ('h' or 'u') is the first letter that
											// differs.
											switch (name[17])
											{
												case 'h':
												if (name == "OtherReportData.ChangeNo")
												{
													doba.zmianyWBazie = ulong.Parse(memoryViewer.pobierzWartosc(property));
												}
												break;
												case 'u':
												if (name == "OtherReportData.Currency")
												{
													doba.waluta = memoryViewer.pobierzWartosc(property);
												}
												break;
											}

											break;
											case 25:
											// "InvoicesTotalizers" and "PharmacyTotalizers" are 18
											// characters, so name[19] is their 'T' or 't'. For
											// OtherReportData names, index 19 is the fourth letter
											// of the suffix, for example 'e' in ReceiptNo.
											switch (name[19])
											{
												case 'T':
												if (name == "InvoicesTotalizers.TotTax")
												{
													// Invoice VAT is added onto the receipt VAT, so
													// totalVAT covers both document kinds. Pharmacy VAT
													// is kept separately in totalVatOplaty.
													doba.totalVAT += ulong.Parse(memoryViewer.pobierzWartosc(property));
												}
												else
												{
													if (name == "PharmacyTotalizers.TotTax")
													{
														doba.totalVatOplaty = ulong.Parse(memoryViewer.pobierzWartosc(property));
													}
												}
												break;
												case 'e':
												if (name == "OtherReportData.ReceiptNo")
												{
													doba.liczbaParagonow = ulong.Parse(memoryViewer.pobierzWartosc(property));
												}
												break;
												case 'o':
												if (name == "OtherReportData.InvoiceNo")
												{
													doba.liczbaFaktur = ulong.Parse(memoryViewer.pobierzWartosc(property));
												}
												break;
												case 'r':
												if (name == "OtherReportData.ClerkName")
												{
													kasjer = memoryViewer.pobierzWartosc(property);
												}
												break;
												case 't':
												switch (name)
												{
													case "InvoicesTotalizers.tabTax":
													doba.vatFaktura = dobaSprzedazy.polaSprzedazy(memoryViewer.pobierzWartosc(property));
													break;
													case "PharmacyTotalizers.tabTax":
													doba.vatApteka = dobaSprzedazy.polaSprzedazy(memoryViewer.pobierzWartosc(property));
													break;
												}

												break;
											}

											break;
											case 26:
											{
												// At length 26 the invoice and pharmacy sum names
												// differ in their first letter.
												char c = name[0];
												if (c != 'I')
												{
													if (c == 'P')
													{
														if (name == "PharmacyTotalizers.TotSuma")
														{
															doba.totalSumaOplaty = ulong.Parse(memoryViewer.pobierzWartosc(property));
														}
													}
												}
												else
												{
													if (name == "InvoicesTotalizers.TotSuma")
													{
														// Invoice sum is added onto the receipt sum, which
														// was assigned at length 22.
														doba.totalSuma += ulong.Parse(memoryViewer.pobierzWartosc(property));
													}
												}
												break;
											}

											case 27:
											{
												// At length 27 the first letter separates the
												// invoice, OtherReportData and pharmacy names.
												char c = name[0];
												if (c != 'I')
												{
													if (c != 'O')
													{
														if (c == 'P')
														{
															if (name == "PharmacyTotalizers.tabNetto")
															{
																doba.nettoApteka = dobaSprzedazy.polaSprzedazy(memoryViewer.pobierzWartosc(property));
															}
														}
													}
													else
													{
														if (name == "OtherReportData.lastReceipt")
														{
															doba.zakonczenieSprzedazy = memoryViewer.pobierzWartosc(property);
														}
													}
												}
												else
												{
													if (name == "InvoicesTotalizers.tabNetto")
													{
														doba.nettoFaktura = dobaSprzedazy.polaSprzedazy(memoryViewer.pobierzWartosc(property));
													}
												}
												break;
											}

											case 28:
											// name[16] is the first letter after
											// "OtherReportData." and tells the two candidates
											// apart.
											switch (name[16])
											{
												case 'U':
												if (name == "OtherReportData.UniqueNumber")
												{
													numerUnikatowy = memoryViewer.pobierzWartosc(property);
												}
												break;
												case 'f':
												if (name == "OtherReportData.firstReceipt")
												{
													doba.rozpoczecieSprzedazy = memoryViewer.pobierzWartosc(property);
												}
												break;
											}

											break;
											case 29:
											if (name == "OtherReportData.DailyReportNo")
											{
												doba.numerRaportu = uint.Parse(memoryViewer.pobierzWartosc(property));
											}

											break;
											case 31:
											switch (name[16])
											{
												case 'I':
												if (name == "OtherReportData.InvoiceCancelNo")
												{
													doba.liczbaFakturAnulowanych = ulong.Parse(memoryViewer.pobierzWartosc(property));
												}
												break;
												case 'R':
												if (name == "OtherReportData.ReceiptCancelNo")
												{
													doba.liczbaParagonowAnulowanych = ulong.Parse(memoryViewer.pobierzWartosc(property));
												}
												break;
											}

											break;
											case 32:
											switch (name[16])
											{
												case 'C':
												if (name == "OtherReportData.ChangedTaxesFlag")
												{
													// Convert.ToBoolean accepts only "True" or "False",
													// ignoring case. Other text throws and ends reading
													// through the catch block.
													doba.zmianaStawek = Convert.ToBoolean(memoryViewer.pobierzWartosc(property));
												}
												break;
												case 'D':
												if (name == "OtherReportData.DamageSituations")
												{
													doba.sytuacjeAwaryjne = ulong.Parse(memoryViewer.pobierzWartosc(property));
												}
												break;
												case 'P':
												if (name == "OtherReportData.ProgrammingLocal")
												{
													doba.programowanieL = uint.Parse(memoryViewer.pobierzWartosc(property));
												}

												break;
											}

											break;
											case 33:
											if (name == "OtherReportData.ProgrammingOnline")
											{
												doba.programowanieO = uint.Parse(memoryViewer.pobierzWartosc(property));
											}

											break;
											case 35:
											switch (name[16])
											{
												case 'I':
												if (name == "OtherReportData.InvoiceCancelAmount")
												{
													doba.kwotaFakturAnulowanych = ulong.Parse(memoryViewer.pobierzWartosc(property));
												}
												break;
												case 'R':
												if (name == "OtherReportData.ReceiptCancelAmount")
												{
													doba.kwotaParagonowAnulowanych = ulong.Parse(memoryViewer.pobierzWartosc(property));
												}
												break;
											}

											break;
											case 36:
											if (name == "OtherReportData.NonFiscalDocumentsNo")
											{
												doba.dokumentyNiefiskalne = ulong.Parse(memoryViewer.pobierzWartosc(property));
											}

											break;
											case 46:
											if (name == "OtherReportData.CurrentTaxRates.taxLevelsTable")
											{
												// Both spellings of the rate table fill stawki.
												// Split(',') keeps any spaces around entries, so
												// later comparisons must match entries exactly,
												// leading space included.
												doba.stawki = memoryViewer.pobierzWartosc(property).Split(',');
											}

											break;
											case 48:
											if (name == "OtherReportData.CurrentTaxRates.m_taxLevelsTable")
											{
												doba.stawki = memoryViewer.pobierzWartosc(property).Split(',');
											}

											break;
											case 14:
											if (name == "ObjectDateTime")
											{
												doba.dataRaportu = memoryViewer.pobierzWartosc(property);
											}

											break;
											case 19:
											if (name == "OtherReportData.NIP")
											{
												nip = memoryViewer.pobierzWartosc(property);
											}

											break;
										}
									}
								}

								bool wZakresie = false;
								// When no period flag is set, wZakresie stays false and the day is
								// dropped.
								if (okresCaly)
								{
									wZakresie = true;
								}
								else
								{
									if (okresNumery)
									{
										// Both ends are inclusive: numerOd 10 and numerDo 12 keep
										// reports 10, 11 and 12.
										wZakresie = (doba.numerRaportu >= numerOd && doba.numerRaportu <= numerDo);
									}
									else
									{
										if (okresDaty || okresMiesiac)
										{
											string data = doba.dataRaportu;
											// A trailing ".000" is cut off because the exact
											// format below has no fraction part.
											if (data.EndsWith(".000"))
											{
												data = data.Substring(0, data.Length - 4);
											}

											// The single "H" allows a one-digit hour. A value in
											// any other shape throws, and the catch block then
											// discards all days.
											DateTime dataRap = DateTime.ParseExact(data, "yyyy-MM-ddTH:mm:ss", null);
											wZakresie = (dataRap >= dataOd && dataRap <= dataDo);
										}
									}
								}

								if (wZakresie)
								{
									// The first kept day always gets zmianaStawek set, whatever
									// the memory held for it.
									if (doby.Count == 0)
									{
										doba.zmianaStawek = true;
									}

									doby.Add(doba);
								}
							}
							else
							{
								if (obiekt.Name.Equals("FMFiscalization") || obiekt.Name.Equals("PMFiscalization"))
								{
									// The flag and date feed the FISKALIZACJA line. The continue
									// skips the header and address checks for this object.
									jestFiskalizacja = true;
									foreach (Telnelix.Property propertyFisk in obiekt.Properies)
									{
										if (propertyFisk.Name.Equals("Fiscalization.FiscalizationMain.dt"))
										{
											string data = memoryViewer.pobierzWartosc(propertyFisk);
											if (data.EndsWith(".000"))
											{
												data = data.Substring(0, data.Length - 4);
											}

											dataFiskalizacji = DateTime.ParseExact(data, "yyyy-MM-ddTH:mm:ss", null);
											break;
										}
									}

									continue;
								}

								if (obiekt.Name.Equals("FMTaxpayerUsernameLine") || obiekt.Name.Equals("PMTaxpayerUsernameLine"))
								{
									// Without a lineNo property the line goes into slot 1.
									int numerLinii = 1;
									string linia = "";
									foreach (Telnelix.Property property2 in obiekt.Properies)
									{
										if (property2.Name.Equals("Line"))
										{
											linia = memoryViewer.pobierzWartosc(property2);
										}
										else
										{
											if (property2.Name.Equals("lineNo"))
											{
												numerLinii = int.Parse(memoryViewer.pobierzWartosc(property2));
											}
										}
									}

									// A later object with the same lineNo replaces the earlier
									// line.
									naglowek[numerLinii] = linia;
									continue;
								}

								if (obiekt.Name.Equals("FMChangeTaxpayerAddress") || obiekt.Name.Equals("PMChangeTaxpayerAddress"))
								{
									string poczta = "";
									string kodPocztowy = "";
									string miejscowosc = "";
									string ulica = "";
									string numerDomu = "";
									string numerLokalu = "";
									foreach (Telnelix.Property property3 in obiekt.Properies)
									{
										if (property3.Name.Equals("TaxpayerAddress.m_postOffice"))
										{
											poczta = memoryViewer.pobierzWartosc(property3);
										}
										else
										{
											if (property3.Name.Equals("TaxpayerAddress.m_location"))
											{
												miejscowosc = memoryViewer.pobierzWartosc(property3);
											}
											else
											{
												if (property3.Name.Equals("TaxpayerAddress.m_postalCode"))
												{
													kodPocztowy = memoryViewer.pobierzWartosc(property3);
												}
												else
												{
													if (property3.Name.Equals("TaxpayerAddress.m_street"))
													{
														ulica = memoryViewer.pobierzWartosc(property3);
													}
													else
													{
														if (property3.Name.Equals("TaxpayerAddress.m_houseNo"))
														{
															numerDomu = memoryViewer.pobierzWartosc(property3);
														}
														else
														{
															if (property3.Name.Equals("TaxpayerAddress.m_placeNo"))
															{
																numerLokalu = memoryViewer.pobierzWartosc(property3);
															}
														}
													}
												}
											}
										}
									}

									// The address line is built only if there is a street or house
									// number. For example, street "X", house "5" and place "2"
									// give "X 5/2". A later address object overwrites the reserved
									// slots.
									if (!string.IsNullOrEmpty(ulica) || !string.IsNullOrEmpty(numerDomu))
									{
										string adres = ulica + " " + numerDomu + ((!string.IsNullOrEmpty(numerLokalu)) ? ("/" + numerLokalu) : "");
										naglowek[naglowek.Length - 3] = adres;
									}

									if (!string.IsNullOrEmpty(miejscowosc))
									{
										naglowek[naglowek.Length - 2] = kodPocztowy + " " + miejscowosc;
									}

									if (!string.IsNullOrEmpty(poczta))
									{
										naglowek[naglowek.Length - 1] = "POCZTA: " + poczta;
									}
								}
							}
						}
					}
					catch (Exception ex)
					{
						// Clearing the list makes the finally block skip the report and show the
						// no-data message after this error message.
						doby.Clear();
						this.blad(ex.Message);
					}
					finally
					{
						// Everything below runs after success and after an exception alike.
						if (memSerivice != null)
						{
							memSerivice.CloseFMFile();
							memSerivice.Stop();
						}

						if (this.splash != null && this.splash.Created)
						{
							this.zamknijSpl();
						}

						// The report is built only when at least one day fell inside the range.
						if (doby.Count > 0)
						{
							string dataOdTekst = "";
							string dataDoTekst = "";
							uint numerPierwszy = 1u;
							uint numerOstatni = 1u;
							string str = "";
							// Header lines are centred in slot order, and empty slots are skipped.
							foreach (string wiersz in naglowek)
							{
								if (!string.IsNullOrEmpty(wiersz))
								{
									str += dobaSprzedazy.centruj(wiersz);
								}
							}

							str += dobaSprzedazy.centruj("NIP: " + nip);
							// When poprawDate returns null, the text "brak" is shown and the
							// report number keeps its default of 1.
							string[] dataCzesci = dobaSprzedazy.poprawDate(doby[0].dataRaportu);
							if (dataCzesci != null)
							{
								// The first five characters of the time part are kept.
								dataOdTekst = dataCzesci[0] + " " + dataCzesci[1].Substring(0, 5);
								numerPierwszy = doby[0].numerRaportu;
							}
							else
							{
								dataOdTekst = "brak";
							}

							dataCzesci = dobaSprzedazy.poprawDate(doby[doby.Count - 1].dataRaportu);
							if (dataCzesci != null)
							{
								dataDoTekst = dataCzesci[0] + " " + dataCzesci[1].Substring(0, 5);
								numerOstatni = doby[doby.Count - 1].numerRaportu;
							}
							else
							{
								dataDoTekst = "brak";
							}

							// The opening block names the chosen period, then shows the
							// fiscalization line and the actual first and last dates and numbers
							// found.
							if (!tylkoLaczny)
							{
								if (okresCaly)
								{
									str += dobaSprzedazy.centruj("RAPORT FISKALNY OKRESOWY");
								}
								else
								{
									if (okresMiesiac)
									{
										str += dobaSprzedazy.centruj("RAPORT FISKALNY MIESIĘCZNY");
										// Month number without padding, then a four-digit year
										// taken from dataDo. For example, month 3 gives "3."
										// followed by the year.
										str += dobaSprzedazy.centruj(string.Format("{0}.{1:0000}", dataOd.Month, dataDo.Year));
									}
									else
									{
										str += dobaSprzedazy.liniaPodzialu();
										str += dobaSprzedazy.centruj("ZADANY ZAKRES");
										if (okresNumery)
										{
											str += dobaSprzedazy.justuj2(string.Format("nr rap. {0:0000}", numerOd), string.Format("nr rap. {0:0000}", numerDo));
										}
										else
										{
											if (okresDaty)
											{
												str += dobaSprzedazy.justuj2(string.Format("od {0:00}.{1:00}.{2:0000} 00:00", dataOd.Day, dataOd.Month, dataOd.Year), string.Format("do {0:00}.{1:00}.{2:0000} 23:59", dataDo.Day, dataDo.Month, dataDo.Year));
											}
										}
									}
								}

								str += dobaSprzedazy.liniaPodzialu();
								// The fiscalization line is printed only when the requested range
								// can reach back to it: the whole memory, numbering from 1 or
								// lower, or a start date on or before the fiscalization date.
								if (okresCaly || (okresNumery && numerOd <= 1) || (okresDaty && dataOd <= dataFiskalizacji) || (okresMiesiac && dataOd <= dataFiskalizacji))
								{
									if (jestFiskalizacja)
									{
										str += dobaSprzedazy.justuj2("FISKALIZACJA", string.Format("{0}.{1:00}.{2:0000} {3}:{4:00}", new object[]
										{
											dataFiskalizacji.Day,
											dataFiskalizacji.Month,
											dataFiskalizacji.Year,
											dataFiskalizacji.Hour,
											dataFiskalizacji.Minute
										}));
										str += dobaSprzedazy.liniaPodzialu();
									}
								}

								str += dobaSprzedazy.justuj2(string.Format("od {0}", dataOdTekst), string.Format("do {0}", dataDoTekst));
								str += dobaSprzedazy.justuj2(string.Format("nr rap. {0:0000}", numerPierwszy), string.Format("nr rap. {0:0000}", numerOstatni));
							}

							// Days are summed per currency code, and each currency gets a fresh
							// record marked as a combined report.
							Dictionary<string, dobaSprzedazy> dictionary = new Dictionary<string, dobaSprzedazy>();
							foreach (dobaSprzedazy dobaDzienna in doby)
							{
								if (!dictionary.ContainsKey(dobaDzienna.waluta))
								{
									dobaSprzedazy nowaSuma = new dobaSprzedazy();
									nowaSuma.toJestRaportLaczny = true;
									dictionary.Add(dobaDzienna.waluta, nowaSuma);
								}

								dobaSprzedazy suma = dictionary[dobaDzienna.waluta];
								suma.dokumentyNiefiskalne += dobaDzienna.dokumentyNiefiskalne;
								suma.kwotaFakturAnulowanych += dobaDzienna.kwotaFakturAnulowanych;
								suma.kwotaParagonowAnulowanych += dobaDzienna.kwotaParagonowAnulowanych;
								suma.liczbaFaktur += dobaDzienna.liczbaFaktur;
								suma.liczbaFakturAnulowanych += dobaDzienna.liczbaFakturAnulowanych;
								suma.liczbaParagonow += dobaDzienna.liczbaParagonow;
								suma.liczbaParagonowAnulowanych += dobaDzienna.liczbaParagonowAnulowanych;
								// The loop length comes from the sum's array, but it indexes the
								// day's stawki, so every day must have at least that many rates.
								// Slots whose rate entry equals " 16384" are added to
								// zwNettoApteka instead of their own slot. The same rule applies
								// to the invoice and receipt loops below.
								for (int j = 0; j < suma.nettoApteka.Length; j++)
								{
									if (!" 16384".Equals(dobaDzienna.stawki[j]))
									{
										suma.nettoApteka[j] += dobaDzienna.nettoApteka[j];
									}
									else
									{
										suma.zwNettoApteka += dobaDzienna.nettoApteka[j];
									}
								}

								// VAT arrays are summed slot by slot with no special rate
								// handling.
								for (int k = 0; k < suma.vatApteka.Length; k++)
								{
									suma.vatApteka[k] += dobaDzienna.vatApteka[k];
								}

								for (int l = 0; l < suma.nettoFaktura.Length; l++)
								{
									if (!" 16384".Equals(dobaDzienna.stawki[l]))
									{
										suma.nettoFaktura[l] += dobaDzienna.nettoFaktura[l];
									}
									else
									{
										suma.zwNettoFaktura += dobaDzienna.nettoFaktura[l];
									}
								}

								for (int m = 0; m < suma.vatFaktura.Length; m++)
								{
									suma.vatFaktura[m] += dobaDzienna.vatFaktura[m];
								}

								for (int n = 0; n < suma.nettoParagon.Length; n++)
								{
									if (!" 16384".Equals(dobaDzienna.stawki[n]))
									{
										suma.nettoParagon[n] += dobaDzienna.nettoParagon[n];
									}
									else
									{
										suma.zwNettoParagon += dobaDzienna.nettoParagon[n];
									}
								}

								for (int o = 0; o < suma.vatParagon.Length; o++)
								{
									suma.vatParagon[o] += dobaDzienna.vatParagon[o];
								}

								suma.programowanieL += dobaDzienna.programowanieL;
								suma.programowanieO += dobaDzienna.programowanieO;
								suma.sytuacjeAwaryjne += dobaDzienna.sytuacjeAwaryjne;
								suma.totalSuma += dobaDzienna.totalSuma;
								suma.totalSumaOplaty += dobaDzienna.totalSumaOplaty;
								suma.totalVAT += dobaDzienna.totalVAT;
								suma.totalVatOplaty += dobaDzienna.totalVatOplaty;
								suma.zmianyWBazie += dobaDzienna.zmianyWBazie;
								suma.waluta = dobaDzienna.waluta;
								// Rate texts are merged per slot. An empty slot takes the day's
								// entry, and a new entry is appended after a space. For example,
								// "X" followed by "Y" gives "X Y", while a repeated "X" is not
								// appended again.
								for (int p = 0; p < suma.stawki.Length; p++)
								{
									if (suma.stawki[p] == null)
									{
										suma.stawki[p] = dobaDzienna.stawki[p];
									}
									else
									{
										if (!suma.stawki[p].Contains(dobaDzienna.stawki[p]))
										{
											suma.stawki[p] = suma.stawki[p] + " " + dobaDzienna.stawki[p];
										}
									}
								}

								if (!tylkoLaczny)
								{
									// Each day's own report is appended in the same pass, so the
									// days appear in reading order.
									str += dobaDzienna.getReport(false, true, false);
								}
							}

							str += dobaSprzedazy.liniaPodzialu();
							// The combined header repeats the requested range, except for
							// whole-memory and monthly reports.
							if (okresMiesiac)
							{
								str += dobaSprzedazy.centruj("ŁĄCZNY RAPORT MIESIĘCZNY");
							}
							else
							{
								str += dobaSprzedazy.centruj("ŁĄCZNY RAPORT OKRESOWY");
								if (!okresCaly)
								{
									str += dobaSprzedazy.centruj("ZADANY ZAKRES");
									if (okresNumery)
									{
										str += dobaSprzedazy.justuj2(string.Format("nr rap. {0:0000}", numerOd), string.Format("nr rap. {0:0000}", numerDo));
									}
									else
									{
										if (okresDaty)
										{
											str += dobaSprzedazy.justuj2(string.Format("od {0:00}.{1:00}.{2:0000} 00:00", dataOd.Day, dataOd.Month, dataOd.Year), string.Format("do {0:00}.{1:00}.{2:0000} 23:59", dataDo.Day, dataDo.Month, dataDo.Year));
										}
									}
								}
							}

							str += dobaSprzedazy.liniaPodzialu();
							str += dobaSprzedazy.justuj2(string.Format("od {0}", dataOdTekst), string.Format("do {0}", dataDoTekst));
							str += dobaSprzedazy.justuj2(string.Format("nr rap. {0:0000}", numerPierwszy), string.Format("nr rap. {0:0000}", numerOstatni));
							// A note is added when the kept days use more than one currency.
							if (dictionary.Count > 1)
							{
								str += dobaSprzedazy.centruj("ZAWIERA OKRESY W RÓŻNYCH");
								str += dobaSprzedazy.centruj("WALUTACH EWIDENCYJNYCH");
							}

							str += dobaSprzedazy.liniaPodzialu();
							// Each currency block lists its summed report and its event and
							// document counters.
							foreach (string waluta in dictionary.Keys)
							{
								dobaSprzedazy sumaWaluty = dictionary[waluta];
								str += dobaSprzedazy.centruj("ŁĄCZNIE DLA WALUTY " + sumaWaluty.waluta);
								str += sumaWaluty.getReport(true, true, false);
								str += dobaSprzedazy.centruj("ZDARZENIA");
								str += dobaSprzedazy.justuj2("SYTUACJE AWARYJNE", sumaWaluty.sytuacjeAwaryjne.ToString());
								str += "PROGRAMOWANIE\n";
								str += "L - wykonywane przez użytkownika lub\n";
								str += dobaSprzedazy.justuj2("serwis", sumaWaluty.programowanieL.ToString());
								str += "O - online zgodnie z protokołem\n";
								str += dobaSprzedazy.justuj2("komunikacyjnym", sumaWaluty.programowanieO.ToString());
								str += dobaSprzedazy.liniaPodzialu();
								str += dobaSprzedazy.justuj2("ZMIANY W BAZIE", sumaWaluty.zmianyWBazie.ToString());
								str += dobaSprzedazy.liniaPodzialu();
								str += dobaSprzedazy.justuj2("PARAGONY", sumaWaluty.liczbaParagonow.ToString());
								if (sumaWaluty.liczbaFaktur > 0UL)
								{
									str += dobaSprzedazy.justuj2("FAKTURY", sumaWaluty.liczbaFaktur.ToString());
								}

								if (sumaWaluty.liczbaParagonowAnulowanych > 0UL)
								{
									str += dobaSprzedazy.justuj2("PARAGONY ANULOWANE", sumaWaluty.liczbaParagonowAnulowanych.ToString());
									// Amounts are stored in hundredths, so 12345 is printed as
									// "123.45".
									str += dobaSprzedazy.justuj2("", string.Format("{0:0.00} ", sumaWaluty.kwotaParagonowAnulowanych / 100.0));
								}

								if (sumaWaluty.liczbaFakturAnulowanych > 0UL)
								{
									str += dobaSprzedazy.justuj2("FAKTURY ANULOWANE", sumaWaluty.liczbaFakturAnulowanych.ToString());
									str += dobaSprzedazy.justuj2("", string.Format("{0:0.00} ", sumaWaluty.kwotaFakturAnulowanych / 100.0));
								}

								str += dobaSprzedazy.justuj2("DOKUMENTY NIEFISKALNE", sumaWaluty.dokumentyNiefiskalne.ToString());
								str += dobaSprzedazy.liniaPodzialu();
							}

							str += dobaSprzedazy.liniaPodzialu();
							str += dobaSprzedazy.liniaPodzialu();
							foreach (string key in dictionary.Keys)
							{
								dobaSprzedazy sumaWaluty = dictionary[key];
								str += dobaSprzedazy.centruj("DLA WALUTY " + sumaWaluty.waluta);
								// A second pass over the currencies prints getReport with a
								// different set of flags.
								str += sumaWaluty.getReport(true, false, true);
								str += dobaSprzedazy.liniaPodzialu();
							}

							// The per-currency PTU and total-due blocks are printed only when
							// there are several currencies.
							if (dictionary.Count > 1)
							{
								foreach (string key2 in dictionary.Keys)
								{
									dobaSprzedazy sumaWaluty = dictionary[key2];
									str += dobaSprzedazy.centruj("DLA WALUTY " + sumaWaluty.waluta);
									str += dobaSprzedazy.justuj2("Łączna kwota PTU", string.Format("{0:0.00}", sumaWaluty.totalVAT / 100.0));
									for (int stawka = 0; stawka < sumaWaluty.vatParagon.Length; stawka++)
									{
										// At most the first seven rates are printed, labelled by
										// character code 65 + index, so index 0 is "A" and index 6
										// is "G".
										if (stawka >= 7)
										{
											break;
										}
										// Each rate line shows receipt VAT plus invoice VAT for
										// that slot.
										str += dobaSprzedazy.liniaSprzedKwotaPTU(((char)(65 + stawka)).ToString(), sumaWaluty.stawki[stawka], sumaWaluty.vatParagon[stawka] + sumaWaluty.vatFaktura[stawka]);
									}

									str += dobaSprzedazy.liniaPodzialu();
								}

								foreach (string key3 in dictionary.Keys)
								{
									dobaSprzedazy sumaWaluty = dictionary[key3];
									str += dobaSprzedazy.centruj("DLA WALUTY " + sumaWaluty.waluta);
									str += dobaSprzedazy.justuj2("Łączna należność", string.Format("{0:0.00}", sumaWaluty.totalSuma / 100.0));
									str += dobaSprzedazy.liniaPodzialu();
								}
							}

							// The closing section sums each counter across all currencies.
							str += dobaSprzedazy.centruj("ŁĄCZNIE DLA RAPORTOWANEGO OKRESU");
							str += dobaSprzedazy.centruj("ZDARZENIA");
							// licznik is reused and reset to zero before each counter is summed.
							ulong licznik = 0UL;
							foreach (dobaSprzedazy sumaWaluty in dictionary.Values)
							{
								licznik += sumaWaluty.sytuacjeAwaryjne;
							}

							str += dobaSprzedazy.justuj2("SYTUACJE AWARYJNE", licznik.ToString());
							str += "PROGRAMOWANIE\n";
							licznik = 0UL;
							foreach (dobaSprzedazy sumaWaluty in dictionary.Values)
							{
								licznik += sumaWaluty.programowanieL;
							}

							str += "L - wykonywane przez użytkownika\n";
							str += dobaSprzedazy.justuj2("lub serwis", licznik.ToString());
							licznik = 0UL;
							foreach (dobaSprzedazy sumaWaluty in dictionary.Values)
							{
								licznik += sumaWaluty.programowanieO;
							}

							str += "O - online zgodnie z protokołem\n";
							str += dobaSprzedazy.justuj2("komunikacyjnym", licznik.ToString());
							str += dobaSprzedazy.liniaPodzialu();
							licznik = 0UL;
							foreach (dobaSprzedazy sumaWaluty in dictionary.Values)
							{
								licznik += sumaWaluty.zmianyWBazie;
							}

							str += dobaSprzedazy.justuj2("ZMIANY W BAZIE", licznik.ToString());
							str += dobaSprzedazy.liniaPodzialu();
							licznik = 0UL;
							foreach (dobaSprzedazy sumaWaluty in dictionary.Values)
							{
								licznik += sumaWaluty.liczbaParagonow;
							}

							str += dobaSprzedazy.justuj2("PARAGONY", licznik.ToString());
							licznik = 0UL;
							foreach (dobaSprzedazy sumaWaluty in dictionary.Values)
							{
								licznik += sumaWaluty.liczbaFaktur;
							}

							if (licznik > 0UL)
							{
								str += dobaSprzedazy.justuj2("FAKTURY", licznik.ToString());
							}

							str += dobaSprzedazy.liniaPodzialu();
							// Cancelled receipts and invoices are listed per currency, and only
							// for currencies that have any.
							foreach (string key4 in dictionary.Keys)
							{
								dobaSprzedazy sumaWaluty = dictionary[key4];
								if (sumaWaluty.liczbaParagonowAnulowanych > 0UL)
								{
									str += dobaSprzedazy.centruj("DLA WALUTY " + sumaWaluty.waluta);
									str += dobaSprzedazy.justuj2("PARAGONY ANULOWANE", sumaWaluty.liczbaParagonowAnulowanych.ToString());
									str += dobaSprzedazy.justuj2("", string.Format("{0:0.00}", sumaWaluty.kwotaParagonowAnulowanych / 100.0));
									str += dobaSprzedazy.liniaPodzialu();
								}
							}

							foreach (string key5 in dictionary.Keys)
							{
								dobaSprzedazy sumaWaluty = dictionary[key5];
								if (sumaWaluty.liczbaFakturAnulowanych > 0UL)
								{
									str += dobaSprzedazy.centruj("DLA WALUTY " + sumaWaluty.waluta);
									str += dobaSprzedazy.justuj2("FAKTURY ANULOWANE", sumaWaluty.liczbaFakturAnulowanych.ToString());
									str += dobaSprzedazy.justuj2("", string.Format("{0:0.00}", sumaWaluty.kwotaFakturAnulowanych / 100.0));
									str += dobaSprzedazy.liniaPodzialu();
								}
							}

							licznik = 0UL;
							foreach (dobaSprzedazy sumaWaluty in dictionary.Values)
							{
								licznik += sumaWaluty.dokumentyNiefiskalne;
							}

							str += dobaSprzedazy.justuj2("DOKUMENTY NIEFISKALNE", licznik.ToString());
							DateTime now = DateTime.Now;
							// The footer joins the device number and cashier taken from the last
							// report read with the current time.
							str += dobaSprzedazy.justuj2("#" + numerUrzadzenia + "/" + kasjer, string.Format("{0:00}.{1:00}.{2:0000} {3:00}:{4:00}", new object[]
							{
								now.Day,
								now.Month,
								now.Year,
								now.Hour,
								now.Minute
							}));
							str += dobaSprzedazy.centruj("PLF " + numerUnikatowy);
							// The whole report is passed as a single string to the preview dialog,
							// which is shown modally over this form.
							wydruki podglad = new wydruki(true, new string[]
							{
								str
							}, "", false, false, true);
							podglad.ustawTytul(Lang.Raport_okresowy);
							podglad.ShowDialog(this);
						}
						else
						{
							// Reached when no day was in range, and also after any reading error,
							// because the catch block empties the list.
							this.blad(Lang.Brak_danych);
						}
					}
				}
			}
		}
	}
}
