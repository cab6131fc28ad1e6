/*
 * Handles the sales-analysis window's menus and chart commands: deleting a day's file from disk,
 * opening receipt views, drawing hourly, daily, bestseller and payment-form charts, exporting
 * products to a cp852 text file, showing price histories, connecting to the register, copying its
 * data and opening help. Right-click handlers on the day, daily-sales and total-sales grids first
 * make the clicked row current, and the day grid also stores it in wierszDoby. The menus' Opening
 * handlers then read that current row to label and fill their items. Most chart and file actions
 * turn fileWatcher's events off first and back on in a finally block. Per-day data is the DaneDoby
 * object held in column 7 of listaDob.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Management;
using System.Management.Automation;
using Ionic;
using Ionic.Zip;
using Microsoft.Win32.TaskScheduler;


namespace AnalizaSprzedazy
{
		public partial class Form1 : Form
		{

		#region usuwanie kopii dobowej

        /// <summary>
        /// Deletes the day file named in column 3 of the row last right-clicked (wierszDoby),
        /// together with the .xml file of the same base name, then marks that row struck-through
        /// and red instead of removing it from the grid.
        /// </summary>
        void usunPlikDobyZDysku_Click(object sender, System.EventArgs e)
        {
            // wierszDoby is -1 when no data row was right-clicked, so there is nothing to delete.
            if(wierszDoby<0){return;}
            // The strike-through font is built from the grid's own family and size so the marked
            // row keeps the same metrics as the others.
            Font fo=new Font(listaDob.Font.FontFamily,listaDob.Font.Size,FontStyle.Strikeout);

            
            
            
            try
            {
                // Watcher events are off for the whole delete so the deletions below raise no
                // events; finally turns them back on on every path, including the early returns.
                fileWatcher.EnableRaisingEvents=false;
				string nazwaPlikuDoby=listaDob[3,wierszDoby].Value.ToString();
                // A file that is already gone only produces a message; the row is not restyled.
                if(!File.Exists(nazwaPlikuDoby))
				{
					blad(Lang.Plik_juz_zostal_usuniety);
					return;
				}

                if(wierszDoby>=0)
				{
                	if(pytanie(Lang.Na_pewno_chcesz_usunac_ten_plik_doby+"\n"+nazwaPlikuDoby)==DialogResult.No)
                	{
                		return;
                	}
                }

                fileFunctions.skasujPlik(nazwaPlikuDoby, false);
				// Only the extension changes, so "doba.bin" (for example) also removes "doba.xml"
				// in the same folder.
				fileFunctions.skasujPlik(Path.ChangeExtension(nazwaPlikuDoby,"xml"), false);
                // poKasowaniu records that a delete happened in this session; it stays set even if
                // the user declines the re-read below.
                poKasowaniu = true;
                listaDob.Rows[wierszDoby].DefaultCellStyle.Font = fo;
                // Normal and selected text colours are both set, so the row stays red while it is
                // selected.
                listaDob.Rows[wierszDoby].DefaultCellStyle.ForeColor =listaDob.Rows[wierszDoby].DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Red;
                if(pytanie(Lang.Plik_zostal_usuniety_z_dyskuChcesz_ponownie_odczytac_dane)==DialogResult.Yes)
                {
                    // ponownyOdczyt is set before zmianaPliku runs, and set false on the other
                    // branch, so zmianaPliku sees the current choice.
                    ponownyOdczyt = true;
                    zmianaPliku();
                }
                else
                {
                    ponownyOdczyt=false;
                }
                
               
            }
            catch(Exception ex)
            {
                // Any failure in the delete is logged in full and the user sees only the message.
                fileFunctions.loguj(ex.ToString());
                blad(Lang.Blad_podczas_usuwania_pliku+":\n"+ex.Message);
            }
            finally
            {
                fileWatcher.EnableRaisingEvents=true;
            }

            
            
        }
                                                                                                                                                                                                                                                                 
        #endregion


		
		
		#region zdarzenia myszki

        /// <summary>
        /// Right-click on a day row records its index in wierszDoby and makes it the current row,
        /// so both the delete handler and the Opening handlers work on the row under the cursor.
        /// </summary>
        private void listaDob_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
		{
			if(e.Button == MouseButtons.Right)
			{
				wierszDoby = e.RowIndex;
				
				// Header clicks report RowIndex -1; the index is still stored in wierszDoby, which
				// makes the day commands return early.
				if (wierszDoby>=0)
                {
                    
					// Setting CurrentCell moves CurrentRow, which menuBars_Opening and the chart
					// handlers read.
					listaDob.CurrentCell = listaDob[0, e.RowIndex];
                	menuDoby.Show(Control.MousePosition);
					
                }
			}
		}
		
		/// <summary>
		/// Only pops up menuBars at the cursor; menuBars_Opening fills its items and cancels it
		/// when there are no days.
		/// </summary>
		void hourSaleButton_Click(object sender, EventArgs e)
		{	
			
			menuBars.Show(Control.MousePosition);
			
		}
		
		void menuDobyWykresSprzedazy_Click(object sender, EventArgs e)
		{
			// Reuses the hourly-chart handler by clicking its menu item, so both paths draw the
			// same chart.
			godzinowyDlaWybranejDobyToolStripMenuItem.PerformClick();
		}
		
		
		
		/// <summary>
		/// Opens the receipt viewer for the right-clicked day with the current hour, product and
		/// document-number filters, or calls mostraBR when vuoleBR is set.
		/// </summary>
		void mPokazWydruki_Click(object sender, EventArgs e)
		{
			
            if(vuoleBR)
            {
            	mostraBR();
            }
            else
            {
	            if(wierszDoby<0){return;}
	
	            Telnelix.MemSerivice ms=null;
	            // For online register data a MemService is obtained first; if sprawdzMemService
	            // returns null the viewer is not opened.
	            if(daneZKasyOnline)
	            {
	                ms=sprawdzMemService(daneZKasyWirtualnej);
	                if(ms==null){return;}
	            }
			
			
				List<string> nazwyTowarow = new List<string>();
	            
	          
	            
	            
	            DaneDoby dd= ((DaneDoby)listaDob.Rows[wierszDoby].Cells[7].Value);
	            
	            
				// A day without sales data passes null as the product list; otherwise the list
				// holds every product row still visible in daneTowarow, i.e. the ones left after
				// filtering.
				if(dd==null||dd.sprzedaz==null)
				{
					nazwyTowarow=null;
				}
				else
	      			foreach(DataGridViewRow d in daneTowarow.Rows)
	            	{
	            		if(d.Visible){nazwyTowarow.Add(d.Cells[0].Value.ToString());}
	            	}
	            
	        
	            // Both numbers stay 0 when no document-number filter is active.
	            int nrOd=0,nrDo=0;
	            if(jestFiltrNumerowDokumentow)
	            {
					// Both filter strings must hold integers; Int32.Parse throws on anything else.
					nrOd=Int32.Parse(filtrNumerow1); 	nrDo=Int32.Parse(filtrNumerow2);
	            }
	            
	            // The offline viewer gets the day file path from column 3; the online one also
	            // gets the day's first and last numbers from the pJPK and kJPK cells, parsed as
	            // integers.
	            if(!daneZKasyOnline){
	            	new dayViewer(this,listaDob.Rows[wierszDoby].Cells[3].Value.ToString(),godzOd,godzDo,nazwyTowarow,jestFiltrGodzinowy,listaDob.Rows[wierszDoby].Cells[2].Value.ToString(),nrOd,nrDo,daneZKasyWirtualnej).ShowDialog(this);
	            }
	            else
	            {
	            	new dayViewer(this,listaDob.Rows[wierszDoby].Cells[3].Value.ToString(),godzOd,godzDo,nazwyTowarow,jestFiltrGodzinowy,listaDob.Rows[wierszDoby].Cells[2].Value.ToString(),Int32.Parse(listaDob.Rows[wierszDoby].Cells["pJPK"].Value.ToString()),Int32.Parse(listaDob.Rows[wierszDoby].Cells["kJPK"].Value.ToString()),nrOd,nrDo,daneZKasyWirtualnej).ShowDialog(this);
	            }
            }
			
		}
		
		void cSprzedazWGodzinach_CheckedChanged(object sender, EventArgs e)
		{
			// The hour pickers are usable only while the hourly-sales option is checked.
			godzminDo.Enabled=godzminOd.Enabled=cSprzedazWGodzinach.Checked;
		}



		/// <summary>
		/// Charts the current day's 24 hourly sales totals, labelled "0" to "23".
		/// </summary>
		void godzinowyDlaWybranejDobyToolStripMenuItem_Click(object sender, EventArgs e)
		{

            try
            {
                fileWatcher.EnableRaisingEvents=false;
                
                
			// Reads the DaneDoby of the current row, not wierszDoby, so the left-selected and
			// right-clicked rows can differ here.
			double[] kwoty=((DaneDoby)listaDob.CurrentRow.Cells[7].Value).sprzedazGodzinowa;
			// Title is the localized prefix followed by columns 0, 1 and 2 of the current day row,
			// separated by "; ".
			string tytul=Lang.Sprzedaz_godzinowa_doba_nr+" "+listaDob.CurrentRow.Cells[0].Value.ToString()+"; "+listaDob.CurrentRow.Cells[1].Value.ToString()+"; "+listaDob.CurrentRow.Cells[2].Value.ToString();
			string[] nazwy=new string[24];
			for (int i=0;i<nazwy.Length;i++)
			{
				nazwy[i]=i.ToString();
			}
			new Wykres(nazwy, kwoty, tytul).ShowDialog(this);
            }
            finally
            {
                fileWatcher.EnableRaisingEvents=true;
            }
		}
		
		
		/// <summary>
		/// Charts one bar per day row: the value is column 5 converted by GetDouble with 0 as its
		/// second argument, labelled by column 1.
		/// </summary>
		void dobowyDlaCałegoOkresuToolStripMenuItem_Click(object sender, EventArgs e)
		{
            try
            {
                fileWatcher.EnableRaisingEvents = false;
                double[] kwoty = new double[listaDob.RowCount];
                string[] nazwy = new string[listaDob.RowCount];
                for(int i = 0; i < listaDob.RowCount; i ++)
                {
                	kwoty[i] = GetDouble(listaDob.Rows[i].Cells[5].Value.ToString(),0);
                	nazwy[i] = listaDob.Rows[i].Cells[1].Value.ToString();
                }
                new Wykres(nazwy, kwoty, Lang.Sprzedaz_okresowa).ShowDialog(this);
            }
            finally
            {
                fileWatcher.EnableRaisingEvents = true;
            }
		}
		
		
		/// <summary>
		/// Writes all visible products from the total-sales grid, then all visible packaging rows,
		/// to a tab-separated text file, numbering every line with one shared counter.
		/// </summary>
		void eksportTowarówToolStripMenuItem_Click(object sender, EventArgs e)
		{
			/*
			 * wystarczy sprzedaz laczna oraz opakowania razem
			 * */
			
			if(sprzedazLaczna.RowCount == 0)
			{
				blad(Lang.Brak_danych_do_eksportu); return;
			}
			
			using(itemPriceForm ipf= new itemPriceForm())
			{
				if(ipf.ShowDialog(this)==DialogResult.OK)
				{
					bool cenaEler=true;
					// A price of 0 entered in the dialog means every exported price is "0"; any
					// other value switches to the last recorded price for products and "1" for
					// packaging.
					if(ipf.cena!=0){cenaEler=false;}
					
					sfd.FileName=Lang.towarytxt;
					sfd.Filter=Lang.Pliki_tekstowe+" (*.txt)|*.txt";
					if(sfd.ShowDialog(this)==DialogResult.OK)
					{
						
						// Fixed header written before the first item line.
						string slawek="#1\r\n#\r\n#\r\n";
						// lp starts at 1 and is incremented after each line, so the first item is
						// "$00001".
						int lp=1;					
					
						
						foreach (DataGridViewRow d in sprzedazLaczna.Rows)
						{
							if(d.Visible)
							{
								string nazwa=d.Cells[0].Value.ToString();
								string cena;
								if(cenaEler){cena="0";}
								else
								{
									// listaZmianCen is looked up by product name; a Hashtable
									// returns null for a missing key, which gives price "0".
									List<zmianaCeny> lcenki=(List<zmianaCeny>)listaZmianCen[nazwa];
						
									// The newest price is the last list entry, with its commas
									// removed, so "12,50" is written as "1250".
									if(lcenki!=null){cena=lcenki[lcenki.Count-1].cena.Replace(",","");}
									else{cena="0";}
								}
								slawek=slawek+
									"$"+(lp++).ToString().PadLeft(5,'0')+"\t"+
									nazwa+
									"\t"+
									wszystkieStawki[nazwa]+"\t1\t3\t1\t0\t0000000000000\t"+
									cena+
									"\t0\t0\t0\t0\t1\t0\t0\r\n";
							}								
						}
						
						
						
						// Packaging rows continue the same numbering after the products and use a
						// fixed column layout, with 7 in place of the tax-rate field.
						foreach (DataGridViewRow d in opakowaniaLacznie.Rows)
						{
							if(d.Visible)
							{
								string nazwa=d.Cells[0].Value.ToString();
								string cena;
								if(cenaEler){cena="0";}
								else
								{
									cena="1";
								}
								slawek=slawek+
									"$"+(lp++).ToString().PadLeft(5,'0')+"\t"+
									nazwa+
									"\t7\t1\t3\t1\t0\t0000000000000\t"+
									cena+
									"\t1\t0\t0\t0\t0\t0\t0\r\n";
							}								
						}												
						
						
						
						// cp852 is requested through Encoding.GetEncoding, and false overwrites
						// any existing file.
						using(StreamWriter tw=new StreamWriter(sfd.FileName, false, System.Text.Encoding.GetEncoding("cp852")))
						{
							tw.Write(slawek);
							tw.Close();
						}
						// lp is one past the last number used, so --lp is the count written: 3
						// products and 2 packaging rows leave lp at 6 and report 5.
						info(Lang.Zapisanych_pozycji+": "+(--lp));
						
					}
				}
			}
		}
		
		
        /// <summary>
        /// Shows the price changes of the selected product on the current day, taking the product
        /// from whichever of the daily or total sales tabs is active.
        /// </summary>
        void historiaCenySprzedażyProduktuWWybranymDniuToolStripMenuItem_Click(object sender, EventArgs e)
        {
        	string nazwaTowaru="";
             
            // A missing current row throws on access; the exception is logged and treated as no
            // selection.
            try{
			    if(taby.SelectedTab==tabSprzedaz){nazwaTowaru=daneTowarow.CurrentRow.Cells[0].Value.ToString();}
	        	if(taby.SelectedTab==tabLaczna){nazwaTowaru=sprzedazLaczna.CurrentRow.Cells[0].Value.ToString();}
            }
            catch(Exception ex)
            {
            	fileFunctions.loguj(ex.ToString());
            	nazwaTowaru="";
            }
	        
	       
        	// Also reached when neither sales tab is active, since the name then stays empty.
        	if(nazwaTowaru==""){blad(Lang.Wybierz_towar_na_zakladce_sprzedazy_dziennej_lub_lacznej);return;}
	       
            List<zmianaCeny> l=(List<zmianaCeny>)listaZmianCen[nazwaTowaru];
            
            
            string dzienDoby=listaDob.CurrentRow.Cells[1].Value.ToString();
            List<zmianaCeny> lfiltr=new List<zmianaCeny>();
            // A product with no recorded changes gives an empty list. A change is kept when its
            // date text contains the day text from column 1 anywhere (a substring match).
            foreach(zmianaCeny zmiana in (l ?? new List<zmianaCeny>()))
            {
	            if(zmiana.data.IndexOf(dzienDoby)>=0){lfiltr.Add(zmiana);}
            }
            
            if(lfiltr.Count==0){blad(Lang.Brak_sprzedazy_towaru+" "+nazwaTowaru+" "+Lang._w_dniu+" "+dzienDoby);return;}
            
            historySaleForm hf=new historySaleForm(lfiltr, nazwaTowaru,dzienDoby);
            hf.ShowDialog(this);
        }
        
        
        /// <summary>
        /// Same selection rules as the per-day history, but every recorded change is shown and the
        /// day argument is null.
        /// </summary>
        void historiaCenySprzedażyProduktuWCałymOkresieToolStripMenuItem_Click(object sender, EventArgs e)
        {
        	string nazwaTowaru="";
            
	        try{
			    if(taby.SelectedTab==tabSprzedaz){nazwaTowaru=daneTowarow.CurrentRow.Cells[0].Value.ToString();}
	        	if(taby.SelectedTab==tabLaczna){nazwaTowaru=sprzedazLaczna.CurrentRow.Cells[0].Value.ToString();}
	        }
	        catch(Exception ex)
            {
            	fileFunctions.loguj(ex.ToString());
            	nazwaTowaru="";
            }
	        
	       
        	if(nazwaTowaru==""){blad(Lang.Wybierz_towar_na_zakladce_sprzedazy_dziennej_lub_lacznej);return;}
	       
            List<zmianaCeny> l=(List<zmianaCeny>)listaZmianCen[nazwaTowaru];
            historySaleForm hf=new historySaleForm(l ?? new List<zmianaCeny>(), nazwaTowaru,null);
            hf.ShowDialog(this);
        }
        #endregion
        
        #region Świetlne podpowiedzi w sprzedazy dziennej
        /// <summary>
        /// Right-click on a product row makes it current so menuHistoriiGodzinowej_Opening labels
        /// the menu with that product; header clicks (RowIndex -1) are ignored.
        /// </summary>
        void daneTowarow_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
        	if(e.Button == MouseButtons.Right && e.RowIndex>=0)
			{
				daneTowarow.CurrentCell=daneTowarow[0,e.RowIndex];
            	
                menuHistoriiGodzinowej.Show(Control.MousePosition);
            	
			}
        }
        
       
        
        /// <summary>
        /// Calls _fpreset before the menu appears; an exception from it is logged and the menu
        /// still opens.
        /// </summary>
        void menuHistoriiGodzinowej_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
        	try{_fpreset();} catch(Exception ex)
            {
            	fileFunctions.loguj(ex.ToString());
            }
        	// The menu item shows the product name from column 0 of the current row.
        	sprzedażToolStripMenuItem.Text=Lang.Historia_sprzedazy_towaru+" "+daneTowarow.CurrentRow.Cells[0].Value;
		}
		
		#endregion
		
		#region Świetlne podpowiedzi w sprzedazy łącznej
        /// <summary>
        /// Right-click handling for the total-sales grid, with the same rules as for daily sales.
        /// </summary>
        void sprzedazLaczna_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
        	if(e.Button == MouseButtons.Right && e.RowIndex>=0)
			{
				sprzedazLaczna.CurrentCell=sprzedazLaczna[0,e.RowIndex];
            	
                menuHistoriiCalej.Show(Control.MousePosition);
            	
			}
        }
        
        void menuHistoriiCalej_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
        	try{_fpreset();} catch(Exception ex)
            {
            	fileFunctions.loguj(ex.ToString());
            }
        	SprzedażCalaMenuSTrip.Text=Lang.Historia_sprzedazy_towaru+" "+sprzedazLaczna.CurrentRow.Cells[0].Value;
		}
		#endregion
		
		
		/// <summary>
		/// Charts the current day's hourly receipt counts; the int array is copied to double
		/// because Wykres takes double values.
		/// </summary>
		void ilośćParagonówToolStripMenuItem_Click(object sender, EventArgs e)
		{
            try
            {
                fileWatcher.EnableRaisingEvents = false;
                int[] kwoty = ((DaneDoby)listaDob.CurrentRow.Cells[7].Value).iloscParagonowGodzinowa;
                double[] dkwoty = new double[kwoty.Length];
                for(int i = 0; i < kwoty.Length; i++)
                {
                	dkwoty[i] = kwoty[i];
                }
                string tytul=Lang.Ilosc_paragonow_godzinowa_doba_nr+" "+listaDob.CurrentRow.Cells[0].Value.ToString()+"; "+listaDob.CurrentRow.Cells[1].Value.ToString()+"; "+listaDob.CurrentRow.Cells[2].Value.ToString();
                // Labels are always "0" to "23", while the value array length comes from
                // iloscParagonowGodzinowa.
                string[] nazwy = new string[24];
                for(int i = 0; i < nazwy.Length; i ++)
                {
                	nazwy[i] = i.ToString();
                }
                new Wykres(nazwy, dkwoty, tytul).ShowDialog(this);
            }
            finally
            {
                fileWatcher.EnableRaisingEvents = true;
            }
		}
		
		
		/// <summary>
		/// One bar per day row: the receipt count from that row's DaneDoby, converted by GetDouble,
		/// labelled by the row's column 1.
		/// </summary>
		void iloscParagonowWCalymOkresieMenuItem_Click(object sender, EventArgs e)
		{
			
            try
            {
                fileWatcher.EnableRaisingEvents = false;
                double[] kwoty = new double[listaDob.RowCount];
                string[] nazwy = new string[listaDob.RowCount];
                for(int i = 0; i < listaDob.RowCount; i ++)
                {
                	DaneDoby dd=(DaneDoby)listaDob.Rows[i].Cells[7].Value;
                	
                	kwoty[i] = GetDouble(dd.iloscParagonow,0);
                	nazwy[i] = listaDob.Rows[i].Cells[1].Value.ToString();
                }
                new Wykres(nazwy, kwoty, Lang.Ilosc_paragonow_w_okresie).ShowDialog(this);
            }
            finally
            {
                fileWatcher.EnableRaisingEvents = true;
            }
		}
		
		
		/// <summary>
		/// Charts the top visible products of the current day by column 2, descending, keeping ties
		/// with the last included item.
		/// </summary>
		void bestselleryToolStripMenuItem_Click(object sender, EventArgs e)
		{
            try
            {
                fileWatcher.EnableRaisingEvents = false;
                List<nv> l=new List<nv>();
                
                // This return is inside try, so finally still turns the watcher back on.
                if(daneTowarow.RowCount==0){blad(Lang.Brak_sprzedanych_pozycji_w_wybranym_dniu);return;}
                
                foreach (DataGridViewRow r in daneTowarow.Rows)
                {
                	if(r.Visible)
                	{
                		nv a;
                		a.name=r.Cells[0].Value.ToString();
                		a.value=GetDouble(r.Cells[2].Value.ToString(),0);
                		l.Add(a);
                	}
                }
                // Returns -1 when nv1 is larger, so larger values come first; equal values compare
                // as 0.
                l.Sort(delegate (nv nv1, nv nv2)
					    {
					        if (nv1.value != nv2.value)
					        return nv1.value > nv2.value ? -1 : 1;
					        return 0;
					    }
				);
                
                // The cut starts at kolumna_pJPK items and grows while the next item ties the last
                // one kept. With kolumna_pJPK 3 and values 9,7,5,5,2: l[2] equals l[3], so 4
                // items; l[3] differs from l[4], so the loop stops and 4 bars are drawn.
                int wart=kolumna_pJPK;
                if(l.Count>kolumna_pJPK)
                {
                	while(wart<l.Count){if(l[wart-1].value==l[wart].value){wart++;}else{break;}}
                }
                else
                {
                	// When there are no more items than kolumna_pJPK, all of them are charted.
                	wart=l.Count;
                }
                
                string tytul=Lang.Bestsellery_w_dniu+" "+listaDob.CurrentRow.Cells[1].Value;
                string[] nazwy = new string[wart];
                double[] kwoty = new double[wart];
                for(int i = 0; i < wart; i ++)
                {
                	nazwy[i] = l[i].name;
                	kwoty[i] = l[i].value;
                }
                
                new Wykres(nazwy, kwoty, tytul).ShowDialog(this);
            }
            finally
            {
                fileWatcher.EnableRaisingEvents = true;
            }
		}
		
		
		/// <summary>
		/// Same ranking and tie-extended cut as the daily bestsellers, but over the visible rows of
		/// the total-sales grid and with no empty-grid message.
		/// </summary>
		void bestselleryZaCałyOkresToolStripMenuItem_Click(object sender, EventArgs e)
		{
            try
            {
                fileWatcher.EnableRaisingEvents = false;               
                List<nv> l=new List<nv>();
                foreach (DataGridViewRow r in sprzedazLaczna.Rows)
                {
                	if(r.Visible)
                	{
                		nv a;
                		a.name=r.Cells[0].Value.ToString();
                		a.value=GetDouble(r.Cells[2].Value.ToString(),0);
                		l.Add(a);
                	}
                }
                
                
                l.Sort(delegate (nv nv1, nv nv2)
					    {
					        if (nv1.value != nv2.value)
					        return nv1.value > nv2.value ? -1 : 1;
					        return 0;
					    }
				);
                int wart=kolumna_pJPK;
                if(l.Count>kolumna_pJPK)
                {
                	while(wart<l.Count){if(l[wart-1].value==l[wart].value){wart++;}else{break;}}
                }
                else
                {
                	wart=l.Count;
                }
                string tytul=Lang.Bestsellery_w_wybranym_okresie;
                string[] nazwy = new string[wart];
                double[] kwoty = new double[wart];
                for(int i = 0; i < wart; i ++)
                {
                	nazwy[i] = l[i].name;
                	kwoty[i] = l[i].value;
                }
                
                new Wykres(nazwy, kwoty, tytul).ShowDialog(this);
            }
            finally
            {
                fileWatcher.EnableRaisingEvents = true;
            }
			
			
		}
		
		
		/// <summary>
		/// Always opens the connection dialog, because pokazForm is true.
		/// </summary>
		void połaczToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			isConnected(true);
		}

		/// <summary>
		/// Returns whether a serial, LAN or Wi-Fi connection is active according to connectDialog's
		/// shared flags, opening the connection dialog when asked to or when none is active, and
		/// writes the connection description into the status bar.
		/// </summary>
		public bool isConnected(bool pokazForm)
		{
			
			
			// A LAN flag whose socket has dropped is cleared first, so a dead LAN link is not
			// reported as connected.
			if(connectDialog.polaczonyZKasaPrzezLAN&&!lann.sck.Connected)
			{
				lann.closeSocket();
				connectDialog.polaczonyZKasaPrzezLAN=false;
			}
			
			// With pokazForm false an existing connection is used without showing the dialog.
			if(!pokazForm)
			{
				if(connectDialog.polaczonyZKasa || connectDialog.polaczonyZKasaPrzezLAN || connectDialog.polaczonyZKasaPrzezWifi)
					return true;
			}
			
			using(connectDialog cd=new connectDialog(this))
			{
				cd.ShowDialog(this);
				
				
				// After the dialog the flags are checked again in a fixed order (serial, then LAN,
				// then Wi-Fi), and the first one set picks the status text, e.g.
				// "type/COM1/115200" for serial.
				if(connectDialog.polaczonyZKasa || connectDialog.polaczonyZKasaPrzezLAN || connectDialog.polaczonyZKasaPrzezWifi)
				{
					
					if(connectDialog.polaczonyZKasa)
						statusPolaczenie.Text=comm.typPodlaczonejKasy+"/"+connectDialog.opcjePolaczenia.portSzeregowy+"/"+connectDialog.opcjePolaczenia.predkosc.ToString();
					else if(connectDialog.polaczonyZKasaPrzezLAN)
						statusPolaczenie.Text=comm.typPodlaczonejKasy+"/"+
							connectDialog.opcjePolaczenia.IPLan+":"+connectDialog.opcjePolaczenia.portLan.ToString();
					else //jeżeli połączony po WIFI
						statusPolaczenie.Text=comm.typPodlaczonejKasy+"/wifi/"+connectDialog.opcjePolaczenia.IPWifi+":"+connectDialog.opcjePolaczenia.portWifi.ToString();
					
	            	return true;
				}
				else
				{
					// No connection clears the status text and returns false.
					statusPolaczenie.Text="";
					return false;
				}
			}
		}
		
		
		/// <summary>
		/// Copies data from the connected register via dataBackupForm, points tSciezka at the
		/// copied folder, reads the label from a single metryka.txt if present, pre-analyses the
		/// folder and optionally starts a read.
		/// </summary>
		void kopiaDanychToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if(!isConnected(false)){return;}


			try
			{
				fileWatcher.EnableRaisingEvents=false;
				
				using(dataBackupForm ndf=new dataBackupForm(this))
				{
					// Only DialogResult.Yes from the backup form continues; any other result just
					// leaves through finally.
					if(ndf.ShowDialog(this)==DialogResult.Yes)
					{
						if(pytanie(Lang.Czy_chcesz_wczytac_odczytane_dane)==DialogResult.No){return;}
						
						// The virtual-register checkbox follows the connected device before the
						// path is set and analysed.
						cDaneZKasyWirtualnej.Checked=comm.toJestKasaWirtualna();
						// Lets the window process pending messages before the slower work below.
						Application.DoEvents();
						
						string nazwaDoPobrania=ndf.sciezkaKarty;

						// For an online device with no card name, the device's unique number is
						// used as the folder name.
						if(comm.toJestUrzadzenieOnline()&&String.IsNullOrWhiteSpace(nazwaDoPobrania))//jeżeli dostaliśmy nazwę pustą, a kopiujemy dane z kasy online, to ustawiamy na nazwę oryginalną, jaką kasa zwraca jako numer karty
						{
							nazwaDoPobrania=comm.numerUnikatowyUrzadzenia;
						}
						
						tSciezka.Text=ndf.sciezkaKopii+"\\"+nazwaDoPobrania;

                        string[] pliki = Directory.GetFiles(tSciezka.Text, "metryka.txt", SearchOption.AllDirectories);
                        // The label is read only when exactly one metryka.txt exists anywhere
                        // below the copy folder; none or several leave metrykaPoOdczycie
                        // unchanged.
                        if (pliki.Length == 1)
                        {
                            try
                            {
                                string tekst = File.ReadAllText(pliki[0], Encoding.GetEncoding("ISO8859-2"));
                                // Splitting on '\n' alone leaves a trailing '\r' on each line,
                                // which the Trim calls below remove.
                                string[] linie = tekst.Split('\n');
                                string etyk = "";
                                for (int i = 0; i < linie.Length; i++)
                                {
                                    string l = linie[i];
                                    if (l.StartsWith(Lang.etykieta))
                                    {
                                        try
                                        {
                                            // Takes the text from the first "EJ_" onwards; when it
                                            // is missing IndexOf gives -1, Substring throws, and
                                            // the catch falls back to the text after the first
                                            // ':'.
                                            etyk = l.Substring(l.IndexOf("EJ_")).Trim();
                                        }
                                        catch
                                        {
                                            etyk = l.Substring(l.IndexOf(':') + 1).Trim();
                                        }
                                        break;                                       
                                    }
                                }
                                // An empty label leaves metrykaPoOdczycie as it was; a read error
                                // sets it to null.
                                if (etyk != "")
                                {
                                    metrykaPoOdczycie = etyk; 
                                }
                            }
                            catch(Exception ex)
                            {
                                fileFunctions.loguj(ex.ToString());
                                metrykaPoOdczycie = null;                                
                            }
                        }
                        
						
						// A false result from preanaliza stops here, before any read is offered.
						if(!preanaliza(tSciezka.Text)){return;}
						if(pytanie(Lang.Wykonac_odczyt_danych_zgodnie_z_ustawionymi_filtrami)==DialogResult.Yes)
						{
							// The read is started by clicking pOdczyt, so it runs the same code as
							// the button.
							pOdczyt.PerformClick();
						}
					}					
				}
			}
			finally
			{
				
				// The watcher is repointed and re-enabled only when the folder exists; otherwise
				// it stays off after this command.
				if(Directory.Exists(tSciezka.Text))
				{
					fileWatcher.Path=tSciezka.Text;
					fileWatcher.EnableRaisingEvents=true;
				}
			}
		}

		/// <summary>
		/// Builds menuBars for the current day: labels with the day number and date, shows or hides
		/// the product-history items, and fills the payment-form and timed-service submenus from
		/// the day's DaneDoby.
		/// </summary>
		void menuBars_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
            // With no days loaded the menu is cancelled, because every item below reads
            // listaDob.CurrentRow.
            if(listaDob.RowCount==0){e.Cancel=true;return;}
            
            
            
            try{_fpreset();} catch(Exception ex)
            {
            	fileFunctions.loguj(ex.ToString());
            }
        
			        
	        // Suffix appended to the day-related item texts, made of column 0 and, in parentheses,
	        // column 1 of the current day row.
	        string opisDoby=" "+Lang.w_dobie_numer+" "+listaDob.CurrentRow.Cells[0].Value+" ("+listaDob.CurrentRow.Cells[1].Value+")";
	        string nazwaWybranegoProduktu="";
	        // The daily tab needs a current row and the total tab a current cell; on any other tab
	        // no product is picked.
	        if (taby.SelectedTab == tabSprzedaz && daneTowarow.CurrentRow != null) {nazwaWybranegoProduktu = daneTowarow.CurrentRow.Cells[0].Value.ToString();}
	        if (taby.SelectedTab == tabLaczna && sprzedazLaczna.CurrentCell != null) {nazwaWybranegoProduktu = sprzedazLaczna.CurrentRow.Cells[0].Value.ToString();}
	       
	        // Without a product both history items and toolStripMenuItem10 are hidden together.
	        if(nazwaWybranegoProduktu=="")
	        {
	        	historiaCenySprzedażyProduktuWWybranymDniuToolStripMenuItem.Visible=false;
	        	historiaCenySprzedażyProduktuWCałymOkresieToolStripMenuItem.Visible=false;
	        	toolStripMenuItem10.Visible=false;
	        }
	        else
	        {
		        historiaCenySprzedażyProduktuWWybranymDniuToolStripMenuItem.Visible=true;
		        historiaCenySprzedażyProduktuWCałymOkresieToolStripMenuItem.Visible=true;
	        	toolStripMenuItem10.Visible=true;
		        historiaCenySprzedażyProduktuWWybranymDniuToolStripMenuItem.Text=Lang.Historia_sprzedazy+" \""+nazwaWybranegoProduktu+"\""+opisDoby;
		        historiaCenySprzedażyProduktuWCałymOkresieToolStripMenuItem.Text=Lang.Historia_sprzedazy+" \""+nazwaWybranegoProduktu+"\" "+Lang.w_calym_okresie;
	        }
	        
	        godzinowyDlaWybranejDobyToolStripMenuItem.Text=Lang.Sprzedaz_godzinowo+opisDoby;
  	        bestselleryToolStripMenuItem.Text=Lang.Bestsellery+opisDoby;
            ilośćParagonówToolStripMenuItem.Text=Lang.Ilosc_paragonow+opisDoby;
            formyPłatnościToolStripMenuItem.Text=Lang.Formy_platnosci+opisDoby;
            
            // Submenus are cleared and rebuilt on every opening so they match the current day.
            formyPłatnościToolStripMenuItem.DropDownItems.Clear();
            Hashtable plateczki=((DaneDoby)listaDob.CurrentRow.Cells[7].Value).platnosci;
            // One entry per payment form; with two or more forms a separator, the platnosciLacznie
            // item, another separator and the sums entry follow. Hashtable keys have no guaranteed
            // order, so entries may appear in any order.
            if(plateczki.Count>0)
            {
            	formyPłatnościToolStripMenuItem.Enabled=true;
	            foreach (string nazwaFPl in plateczki.Keys)
	            {
	            	formyPłatnościToolStripMenuItem.DropDownItems.Add(nazwaFPl);
	            }
	            if(plateczki.Count>1)
	            {
	            	formyPłatnościToolStripMenuItem.DropDownItems.Add(new ToolStripSeparator());
	            	formyPłatnościToolStripMenuItem.DropDownItems.Add(platnosciLacznie);
	            	formyPłatnościToolStripMenuItem.DropDownItems.Add(new ToolStripSeparator());
	            	formyPłatnościToolStripMenuItem.DropDownItems.Add(Lang.sumy_płatności);
	            }
            }
            else
            {
            	// A day with no payment forms disables the submenu.
            	formyPłatnościToolStripMenuItem.Enabled=false;
            }
            
            
            
            
            usługiczasoweWWybranymDniuGodzinowoToolStripMenuItem.DropDownItems.Clear();
            DaneDoby dd=(DaneDoby)listaDob.CurrentRow.Cells[7].Value;
            // Timed services follow the same pattern: one entry each, plus separator and
            // uslugiCzasoweLacznie when there are two or more, and disabled when there are none or
            // the list is null.
            if(dd.nazwyUslugCzasowych!=null && dd.nazwyUslugCzasowych.Count>0)
			{
        		usługiczasoweWWybranymDniuGodzinowoToolStripMenuItem.Enabled=true;
        		foreach (string nazwaUslugi in dd.nazwyUslugCzasowych)
	            {
	            	usługiczasoweWWybranymDniuGodzinowoToolStripMenuItem.DropDownItems.Add(nazwaUslugi);
	            }
	            if(dd.nazwyUslugCzasowych.Count>1)
	            {
	            	usługiczasoweWWybranymDniuGodzinowoToolStripMenuItem.DropDownItems.Add(new ToolStripSeparator());
	            	usługiczasoweWWybranymDniuGodzinowoToolStripMenuItem.DropDownItems.Add(uslugiCzasoweLacznie);
	            }
            }
            else
            {
            	usługiczasoweWWybranymDniuGodzinowoToolStripMenuItem.Enabled=false;
            }
            
		}
		
		/// <summary>
		/// Charts payment amounts for the clicked submenu entry: one form by hour, all forms summed
		/// by hour, or one bar per form.
		/// </summary>
		void formyPłatnościToolStripMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
            try
            {
                fileWatcher.EnableRaisingEvents = false;
                string nazwaFPl=e.ClickedItem.Text;
				
                // Separators have empty text, so clicking one does nothing; finally still
                // re-enables the watcher.
                if(string.IsNullOrEmpty(nazwaFPl)) return;
				
				DaneDoby dd=( DaneDoby)listaDob.CurrentRow.Cells[7].Value;
                double[] kwoty=new double[24];
                string[] nazwy=new string[24];
                for (int i=0;i<nazwy.Length;i++)
                {
                    nazwy[i]=i.ToString();
                }

                // For platnosciLacznie every form's first 24 values are added hour by hour.
                if(nazwaFPl.Equals(platnosciLacznie))
                {
                	foreach (string nazwaFormyPlatnosci in dd.platnosci.Keys)
                	{
                		for(int i=0;i<24;i++)
                		{
                			// Amounts are stored as long hundredths, so 1250 becomes 12.5.
                			kwoty[i]+=(((long[])dd.platnosci[nazwaFormyPlatnosci])[i]/100.00);
                		}
                	}
                }
                else
                {
                	if(nazwaFPl.Equals(Lang.sumy_płatności))
                	{
                		// For the sums entry the arrays are resized to one slot per form, named by
                		// the Hashtable keys.
                		kwoty=new double[dd.platnosci.Count];
                		nazwy=new string[dd.platnosci.Count];
                		dd.platnosci.Keys.CopyTo(nazwy,0);
                		for(int i=0;i<nazwy.Length;i++)
                		{
                			string n=nazwy[i];
                			// Each form's bar is the last element of its long array, divided by
                			// 100.
                			kwoty[i]+=(((long[])dd.platnosci[n])[((long[])dd.platnosci[n]).Length-1]/100.00);
                		}
                	}
                	else
                	{
		                for(int i=0;i<24;i++)
		                {
			                // Any other entry is a single form name; its first 24 values become
			                // the hourly bars.
			                kwoty[i]=((((long[])dd.platnosci[nazwaFPl])[i])/100.00);
		                }
                	}
                }
                string tytul = nazwaFPl+"; "+Lang.doba_numer+" "+listaDob.CurrentRow.Cells[0].Value.ToString()+"; "+listaDob.CurrentRow.Cells[1].Value.ToString()+"; "+listaDob.CurrentRow.Cells[2].Value.ToString();
                new Wykres(nazwy, kwoty, tytul).ShowDialog(this);
            }
            finally
            {
                fileWatcher.EnableRaisingEvents = true;
            }
        
		}
		
		
		/// <summary>
		/// Calls _fpreset whenever the main menu is activated; failures are only logged.
		/// </summary>
		void menuStrip1_MenuActivate(object sender, EventArgs e)
		{
   			try{_fpreset();} catch(Exception ex)
            {
            	fileFunctions.loguj(ex.ToString());
            }
		}
		
		
		void menuDoby_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try{_fpreset();} catch(Exception ex)
            {
            	fileFunctions.loguj(ex.ToString());
            }
            
            
            // Deleting files and verifying are disabled for online register data; other items stay
            // as they are.
            menuDobyUsunPlikZDysku.Enabled=menuDobyWeryfikuj.Enabled=!daneZKasyOnline;
		}
		
		/// <summary>
		/// Opens the language-specific help file from the program folder, reporting a missing file
		/// instead of opening it.
		/// </summary>
		void pomocMenuItem_Click(object sender, EventArgs e)
		{
			string sciezkaDoHelp=Application.StartupPath+"\\"+Lang.aschm;
			if(!File.Exists(sciezkaDoHelp))
			{
				blad(Lang.Brak_pliku_pomocy_dla_wybranego_jezyka);
				return;			
			}
			
			//takie coś trzeba aby odblokowac mozliwsoć wyswietlenia chm
			try
        	{
	        	// A PowerShell failure is logged and the help is still shown.
	        	using(PowerShell ps = PowerShell.Create()) 
	        	{ 
	    			ps.AddCommand("Unblock-File").AddParameter("-Path ", sciezkaDoHelp); 
	    			ps.Invoke(); 
	        	}
        	}
        	catch(Exception ex)
        	{
        		fileFunctions.loguj(ex.ToString());
        	}
			Help.ShowHelp(this,sciezkaDoHelp);
			
			
			
		}


    }

}
