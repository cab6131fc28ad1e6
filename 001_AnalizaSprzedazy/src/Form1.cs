/*
 * Applies the texts of the current language to the main form and provides three modal message box
 * helpers. ustawInterfejs first keeps four Lang words as they stand, then calls
 * Lang.ustawDaneTekstow. After that it copies Lang values onto menus, labels, grid headers,
 * tooltips, the filter mode list, the comm message table and the print type dictionary. It then
 * rebuilds the filter summary in opcjeWyboru and rewrites the day descriptions already in
 * listaDob, using the kept words to swap old text for new. It ends by rerunning the tab change
 * handler and handling pending window messages; blad, info and pytanie all show their boxes with
 * the komunikatNaWierzchu option.
 */
using System;
using System.Windows.Forms;
using System.Media;
using System.Security.Cryptography;
using Ionic.Zip;
using Microsoft.Win32.TaskScheduler;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing.Drawing2D;
using System.Management.Automation.Runspaces;
using System.Management.Automation;



namespace AnalizaSprzedazy
{
    public partial class Form1 : Form
    {

        //okno komunikatu na wierzchu (MB_TOPMOST)
        private const MessageBoxOptions komunikatNaWierzchu = (MessageBoxOptions)0x40000;

        //...................................................................
        private void ustawInterfejs()
        {
             // ustawInterfejs pushes the current language onto the whole form. These four strings
             // are read before Lang.ustawDaneTekstow runs, so they hold the words as they stood
             // before that call. The listaDob loop at the end replaces them with the values read
             // after the call. If these lines moved below that call, each Replace would swap a
             // word for itself and leave the previous language in the grid.
             string napisr_g = Lang.r_g;
             string napisenz = Lang.Nieznana_etykieta;
             string napist = Lang.tak;
             string napisn = Lang.nie;
             
            
            
                //teksty:
                Lang.ustawDaneTekstow();

                //ogólne:
                this.Text = Lang.Analiza_sprzedazy;
                // The title is built in two steps: the translated program name, then the wersja
                // field in parentheses after the translated version word, so only the wording
                // around the version changes with the language.
                this.Text += " (" + Lang.Wersja + wersja + ")";
                // These two texts go into form fields, not controls, and are refreshed here on
                // every call just like the control captions.
                brakEtykiety = Lang._Doby_o_nieznanej_etykiecie_;
                opcjeFiltrowania = Lang.Brak_filtrowania_podgladu;

            //g³ówne menu: 
                plikToolStripMenuItem.Text = Lang._Plik;
                    // The deeper indentation below follows the menu tree: each more indented line
                    // labels an item inside the menu set on the less indented line above it.
                    wybierzFolderToolStripMenuItem.Text = Lang.Wybierz_folder;
                    wybierzDyskZKartaOnline.Text = Lang.menuWybierzDyskZKartaOnline;
                    eksportujToolStripMenuItem.Text = Lang.Eksport_do_pliku;
                        // The export submenu items get the bare format names; the left toolbar
                        // buttons further down get matching tooltips with keyboard hints.
                        doxlsxToolStripMenuItem1.Text = Lang.Do_xlsx;
                        dotxtToolStripMenuItem2.Text = Lang.Do_txt;
                        doCsvToolStripMenuItem2.Text = Lang.Do_csv;
                        dopdfToolStripMenuItem2.Text = Lang.Do_pdf;
                        dohtmlToolStripMenuItem.Text = Lang.Do_html;
                    drukowanieToolStripMenuItem.Text = Lang.Drukowanie;
                    historiaWczytywanychFolderowMenuItem.Text = Lang.menuHistoria;
                    koniecToolStripMenuItem.Text = Lang.Koniec;

                ProgramToolStripMenuItem.Text = Lang.Program;
                    ustawieniaToolStripMenuItem.Text = Lang.Ustawienia;
                    pomocMenuItem.Text = Lang.Pomoc;
                    oprogramieToolStripMenuItem.Text = Lang._O_programie;
                    sprawdźaktualizacjeToolStripMenuItem.Text = Lang.Sprawdz_aktualizacje;
                    menuJezyki.Text = Lang.Jezyk;

                fiskalneToolStripMenuItem.Text = Lang.Fiskalne;
                    połaczToolStripMenuItem.Text = Lang.__Polacz;
                    kopiaDanychToolStripMenuItem.Text = Lang._Kopia_danych;
                    weryfikacjaKartyToolStripMenuItem.Text = Lang.Weryfikacja_karty;
                    eksportTowarówToolStripMenuItem.Text = Lang.Eksport_towarow;
                    sprawdzenieSpójnościKartyToolStripMenuItem.Text = Lang.Sprawdzenie_spojnosci_karty;


            //g³ówny formularz:
                //ekran startowy:
                grupaSciezka.Text = Lang._Sciezka;
                //filtrowanie:
                grupaParametryFiltrowania.Text = Lang.Parametry_filtrowania;
                labelNazwaTowaru.Text = Lang._Nazwa_towaru;
                grupaOkres.Text = Lang.Okres;
                    rCalosc.Text = Lang.Calosc;
                    rDaty.Text = Lang.Daty;
                    rNumery.Text = Lang.Numery;
                    lOd.Text = Lang.___od;
                    lDo.Text = Lang._do;
                cSprzedazWGodzinach.Text = Lang.Uwzgledniaj_sprzedaz_tylko_w_godzinach;
                // ustaw receives the translated label together with a fixed number pair: 0, 0 for
                // the start control and 23, 59 for the end control. The same pairs are passed on
                // every call, whatever was set in those controls before.
                godzminOd.ustaw(Lang.___od, 0, 0);
                godzminDo.ustaw(Lang._do, 23, 59);
                cEtykieta.Text = Lang.__Etykieta_karty;
                cStawka.Text = Lang._Stawka_VAT;
                cAnulowane.Text = Lang.Uwzgledniaj_paragony_anulowane;
                cDaneZKasyWirtualnej.Text = Lang.dane_z_kasy_wirtualnej;
                pOdczyt.Text = Lang.Odczyt_danych;
                pWyczysc.Text = Lang.Wyczysc_parametry;

                //lewy toolbar:
                toolTip.ToolTipTitle = Lang._Informacja;
                // Each tooltip is the translated name plus a shortcut suffix written as plain
                // text. The suffix is outside the translation, so it reads the same in every
                // language.
                exportDoXLSXToolButton.ToolTipText = Lang.Eksport_do_xlsx + " (Ctrl-X)";
                exportDoTxtToolButton.ToolTipText = Lang.Eksport_do_txt + " (Ctrl-T)";
                exportDoCsvToolButton.ToolTipText = Lang.Eksport_do_csv + " (Ctrl-D)";
                exportDoPdfToolButton.ToolTipText = Lang.Eksport_do_pdf + " (Ctrl-P)";
                exportDoHtmlToolButton.ToolTipText = Lang.Eksport_do_html + " (Ctrl-H)";
                drukowanieToolButton.ToolTipText = Lang._Drukuj + " (Ctrl-Shift-P)";
                chartsButton.ToolTipText = Lang.Wykresy + " (Ctrl-G)";
                plusButton.ToolTipText = Lang.Sumuje_wartosci_dla_poszczegolnych_stawek + " (Ctrl-1)";
                // tbFiltr gets no shortcut suffix, unlike the export and print buttons around it.
                tbFiltr.ToolTipText = Lang.Usun_filtr_podgladu;
                bDrukujKopie.ToolTipText = Lang.Wydruk_filtrowanej_kopii_wydrukow + " (Ctrl-K)";
                bSigmaJPK.ToolTipText = Lang.sigmaJPKTip;
                bWydrukZNIPem.ToolTipText = Lang.wydrukParagonowZNIPemTip+" (Ctrl-N)";

                //lista dób i paragonów:
                listaDob.Columns[0].HeaderText = Lang._Numer_doby;
                listaDob.Columns[1].HeaderText = Lang._Data;
                listaDob.Columns[2].HeaderText = Lang.___Numer_unikatowy;

                // zak³adki
                tabSprzedaz.Text = Lang.__Sprzedaz;
                tabOpakowania.Text = Lang.Opak_zwr;
                tabLaczna.Text = Lang._Sprzedaz_calkowita;
                tabOpakowaniaLacznie.Text = Lang.Opak_zwr_lacznie;
                tabFiltr.Text = Lang.Filtr_podgladu;

                // tabele
                daneTowarow.Columns[0].HeaderText = Lang.Nazwa_towaru;
                daneTowarow.Columns[2].HeaderText = Lang.Ilosc;
                daneTowarow.Columns[1].HeaderText = Lang.___Stawka_VAT;
                daneTowarow.Columns[3].HeaderText = Lang.__Wartosc;
                opakowania.Columns[0].HeaderText = Lang.Nazwa;
                opakowania.Columns[1].HeaderText = Lang.Ilosc_sp;
                opakowania.Columns[2].HeaderText = Lang.Wartosc_sp;
                opakowania.Columns[3].HeaderText = Lang.Ilosc_zw;
                opakowania.Columns[4].HeaderText = Lang.Wartosc_zw;
                sprzedazLaczna.Columns[0].HeaderText = Lang.Nazwa_towaru;
                sprzedazLaczna.Columns[2].HeaderText = Lang.Ilosc;
                sprzedazLaczna.Columns[3].HeaderText = Lang.__Wartosc;
                opakowaniaLacznie.Columns[0].HeaderText = Lang.Nazwa;
                opakowaniaLacznie.Columns[1].HeaderText = Lang.Ilosc_sp;
                opakowaniaLacznie.Columns[2].HeaderText = Lang.Wartosc_sp;
                opakowaniaLacznie.Columns[3].HeaderText = Lang.Ilosc_zw;
                opakowaniaLacznie.Columns[4].HeaderText = Lang.Wartosc_zw;

                //filtrowanie podgl¹du raportu
                cFiltAktywny.Text = Lang.Filtr_aktywny;
                labelFiltrNazwy.Text = Lang.Filtr_nazwy;
                labelFiltrowanyTekst.Text = Lang.Filtrowany_tekst;
                // The filter mode list is emptied and refilled in a fixed order, so each index
                // keeps one meaning in every language: 0 contains, 1 does not contain, 2 starts
                // with, 3 ends with.
                cFiltr.Items.Clear();
                cFiltr.Items.Add(Lang.zawiera_sie);
                cFiltr.Items.Add(Lang.nie_zawiera_sie);
                cFiltr.Items.Add(Lang.jest_na_poczatku);
                cFiltr.Items.Add(Lang.jest_na_koncu);
                // Because the list is refilled, the selection is set back to the first entry. A
                // language change therefore always returns the mode to contains, whatever was
                // chosen before.
                cFiltr.SelectedIndex = 0;
                labelIlosc.Text = Lang.___Ilosc;
                labelWartosc.Text = Lang.____Wartosc;
                // One chained assignment gives both range label pairs the same from and to words.
                labelOd1.Text = labelOd2.Text = Lang.__od;
                labelDo1.Text = labelDo2.Text = Lang.____do;
                cPokazAnulowane.Text = Lang.Pokaz_tylko_pozycje_anulowane;
                cPokazPozycjeZaliczkowane.Text = Lang.pokaz_tylko_pozycje_z_rozliczonymi_zaliczkami;
                pFiltruj.Text = Lang.Zastosuj_filtr;
                pWyczyscPola.Text = Lang.Wyczysc_pola;

                //g³ówne menu doby:
                menuDobyUsunPlikZDysku.Text = Lang.Usun_plik_doby_z_dysku;
                menuDobyWykresSprzedazy.Text = Lang.Wykres_sprzedazy;
                menuDobyPokazWydruki.Text = Lang.Pokaz_wydruki______________CtrlF;
                menuDobyPokazRaport.Text = Lang.Pokaz_raport_dobowy___CtrlR;
                menuDobyWeryfikuj.Text = Lang.Weryfikuj;
                godzinowyDlaWybranejDobyToolStripMenuItem.Text = Lang.Sprzedaz_w_wybranym_dniu_godzinowo;
                dobowyDlaCałegoOkresuToolStripMenuItem.Text = Lang.Sprzedaz_w_calym_okresie;
                ilośćParagonówToolStripMenuItem.Text = Lang.Ilosc_paragonow_w_wybranym_dniu_godzinowo;
                iloscParagonowWCalymOkresieMenuItem.Text = Lang.Ilosc_paragonow_w_calym_okresie;
                formyPłatnościToolStripMenuItem.Text = Lang.Formy_platnosci_w_wybranym_dniu_godzinowo;
                platnosciWCalymOkresieMenuItem.Text = Lang.Formy_platnosci_w_calym_okresie;
                bestselleryToolStripMenuItem.Text = Lang.Bestsellery_w_wybranym_dniu;
                bestselleryZaCałyOkresToolStripMenuItem.Text = Lang.Bestsellery_w_calym_okresie;
                historiaCenySprzedażyProduktuWWybranymDniuToolStripMenuItem.Text = Lang.Historia_ceny_sprzedazy_produktu_w_wybranym_dniu;
                historiaCenySprzedażyProduktuWCałymOkresieToolStripMenuItem.Text = Lang.Historia_ceny_sprzedazy_produktu_w_calym_okresie;
                usługiczasoweWWybranymDniuGodzinowoToolStripMenuItem.Text = Lang.uslugiCzasoweDziennie;
                usługiCzasoweWCałymOkresieToolStripMenuItem.Text = Lang.uslugiCzasoweLacznie;
                // Chained assignment: both sales menu items get the same text.
                sprzedażToolStripMenuItem.Text = SprzedażCalaMenuSTrip.Text = Lang._Sprzedaz;
                wydrukNaDrukarke.Text = Lang.Wydruk_na_drukarke;
                wydrukDoPdfa.Text = Lang.Wydruk_do_pliku_pdf;
                wydrukDoXlsxToolStripMenuItem.Text = Lang.Eksport_do_xlsx;
                wszystkoToolStripMenuItem.Text = Lang.wszystko;
                dobaPoDobieToolStripMenuItem.Text = Lang.dzien_po_dniu;

                //terminal online
                labelInfo.Text = Lang.Brak_zakonczonych_paragonow;
                // Both totals captions are also kept in fields. uslugiCzasoweLacznie is used a few
                // lines below for the last entry of the submenu under
                // usługiCzasoweWCałymOkresieToolStripMenuItem.
                platnosciLacznie = Lang.Platnosci_lacznie;
                uslugiCzasoweLacznie = Lang.UslugiCzasowe_lacznie;
                onlineToolStripMenuItem.Text = Lang.menuOnline;
                harmonogramToolStripMenuItem.Text = Lang.menuOnlineScheduler;
                odczytPlikuPFToolStripMenuItem.Text = Lang.menuOnlineFMFile;
                odczytPlikuPChrToolStripMenuItem.Text = Lang.menuOnlinePMFile;
                menuZrzutPlikiPChrZKarty.Text = Lang.menuOnlineDumpPMFile;
                odczytraportuOkresowegoToolStripMenuItem.Text = Lang.menuOnlineReadReport;
                odczytToolStripMenuItem.Text = Lang.menuOnlineReadReportCreate;
                odczytOstatniegoRaportuToolStripMenuItem.Text = Lang.menuOnlineReadReportLast;
                raportZPFToolStripMenuItem.Text = Lang.raport_z_pamieci_fiskalnej;
                raportOkresowyToolStripMenuItem.Text = Lang.raport_z_pamieci_fiskalnej_raport;
                statystykaPamięciToolStripMenuItem.Text = Lang.raport_z_pamieci_fiskalnej_statystyka;
                raportOkresowyZPChrToolStripMenuItem.Text = Lang.Raport_okresowy_Z_PChr;
                wydrukZKopiiToolStripMenuItem.Text = Lang.Wydruk_z_kopii;
                eksportdodatxmlToolStripMenuItem.Text = Lang.eksport_do_dat_xml;
                raportZPamieciChronionejToolStripMenuItem.Text = Lang.raport_z_pamieci_chronionej;
                raportOkresowyToolStripMenuItem1.Text = Lang.raport_z_pamieci_chronionej_raport;
                statystykaPamięciToolStripMenuItem1.Text = Lang.raport_z_pamieci_chronionej_statystyka;
                

                // That last entry is relabelled only when the submenu holds more than one item;
                // with 0 or 1 items nothing changes. With 3 items, Count - 1 gives index 2, so the
                // third entry gets the totals caption.
                if (usługiCzasoweWCałymOkresieToolStripMenuItem.DropDownItems.Count > 1)
                {
                    usługiCzasoweWCałymOkresieToolStripMenuItem.DropDownItems[usługiCzasoweWCałymOkresieToolStripMenuItem.DropDownItems.Count - 1].Text = uslugiCzasoweLacznie;
                }


            //interfejs sterownika fiskalnego:


                //rozbudowanie kodów: 
                comm.verifiedOK = Lang.Zweryfikowano_prawidlowo;
                comm.notVerified = Lang.Dane_nie_zostaly_zweryfikowane_prawidlowo;
                comm.odpDF5e[1] = Lang._Skasowana_pamiec_RAM;
                comm.odpDF5e[900] = Lang.Brak_karty;
                comm.odpDF5e[911] = Lang.Trwa_zapis_na_karte;
                comm.odpDF5e[905] = Lang.Dane_na_karcie_uszkodzone;
                comm.odpDF5e[910] = Lang.Brak_danych_na_karcie;
                comm.odpDF5e[908] = Lang.Trwa_weryfikacja_karty;
                comm.odpDF5e[904] = Lang.Karta_obca;
                comm.odpDF5e[108] = Lang.Parametr_poza_zakresem;
                comm.odpDF5e[921] = Lang.Blad_poczas_backupu_karty;
                comm.odpDF5e[923] = Lang.Blad_otwarcia_pliku;
                comm.odpDF5e[924] = Lang.Brak_danych_z_kopii_elektronicznej;
                comm.odpDF5e[1004] = Lang.Brak_papieru;

                //tłumaczenie wydruków
                lann.devNotSupported = Lang.Program_nie_obsluguje_podlaczonego_urzadzenia;

                // printDictionary maps print type keys to translated titles. Clearing it first
                // lets this block of Add calls run again on every language switch without meeting
                // keys left from the previous run. The keys in the list must also differ from one
                // another. Near pairs such as rep.set_datetim and rep.set_datetime, or
                // rep.ej_carrier and ej_close_carrier, are separate keys with separate titles.
                dayViewer.printDictionary.Clear();
                dayViewer.printDictionary.Add("rcpt", Lang.Paragon);
                dayViewer.printDictionary.Add("rep.day", Lang._____Raport_dobowy);
                dayViewer.printDictionary.Add("rep.x", Lang._Raport_finansowy_podatkowy);
                dayViewer.printDictionary.Add("package", Lang.Sprzedazzwrot_opakowan);
                dayViewer.printDictionary.Add("rep.set_vat", Lang._Ustawienie_stawek);
                dayViewer.printDictionary.Add("rep.serv.fmstat", Lang._Raport_stanu_modulu);
                dayViewer.printDictionary.Add("rep.set_ram", Lang._Ustawienie_daty_i_czasu);
                dayViewer.printDictionary.Add("rep.test_fiscal_memory", Lang._Test_pamieci_PROM);
                dayViewer.printDictionary.Add("rep.konfig", Lang._Raport_konfiguracji);
                dayViewer.printDictionary.Add("rep.dealer_sales.x", Lang._Raport_sprzedawcow);
                dayViewer.printDictionary.Add("rep.dealer_sales.z", Lang.Raport_sprzedawcow);
                dayViewer.printDictionary.Add("rep.item", Lang.Raport_danych_o_towarach);
                dayViewer.printDictionary.Add("pay.in", Lang._Wplata_do_kasy);
                dayViewer.printDictionary.Add("pay.out", Lang._Wyplata_z_kasy);
                dayViewer.printDictionary.Add("rep.edit_card", Lang.Raport_edycji_karty);
                dayViewer.printDictionary.Add("rep.item_stat", Lang.Raport_statystyczny_towarow);
                dayViewer.printDictionary.Add("rep.item_used", Lang.Raport_towarow_nieuzywanych);
                dayViewer.printDictionary.Add("rep.package.x", Lang._Raport_zwrotow_opakowan);
                dayViewer.printDictionary.Add("rep.package.z", Lang.Raport_zwrotow_opakowan);
                dayViewer.printDictionary.Add("rep.sales_item.x", Lang.Raport_szczegolowy_sprzedazy);
                dayViewer.printDictionary.Add("rep.sales_item.z", Lang.__Raport_szczegolowy_sprzedazy);
                dayViewer.printDictionary.Add("rep.sales_hour", Lang.Raport_godzinowy);
                dayViewer.printDictionary.Add("pay.in_first", Lang._Otwarcie_zmiany);
                dayViewer.printDictionary.Add("rep.clerk.x", Lang.Stan_kasy);
                dayViewer.printDictionary.Add("rep.clerk.z", Lang.Zamkniecie_zmiany);
                dayViewer.printDictionary.Add("rep.group.x", Lang._Raport_sprzedazy_wg_grup);
                dayViewer.printDictionary.Add("rep.group.z", Lang.Raport_sprzedazy_wg_grup);
                dayViewer.printDictionary.Add("rep.set_datetim", Lang.Zmiana_daty_i_czasu);
                dayViewer.printDictionary.Add("rep.set_datetime", Lang._Zmiana_daty_i_czasu);
                dayViewer.printDictionary.Add("rep.next_maintenance", Lang.Przeglad_serwisowy);
                dayViewer.printDictionary.Add("rep.change_currency", Lang.Zmiana_waluty);
                dayViewer.printDictionary.Add("rep.change_currency_warning", Lang._Zmiana_waluty);
                dayViewer.printDictionary.Add("rep.const_text", Lang._Raport_opisow_stalych);
                dayViewer.printDictionary.Add("rep.day_warning", Lang.Zapelnianie_pamieci_fiskalnej);
                dayViewer.printDictionary.Add("serv.clear_counters", Lang._Serwisowe_kasowanie_licznikow);
                dayViewer.printDictionary.Add("serv_test_printer", Lang.Test_drukarki);
                dayViewer.printDictionary.Add("serv.long_test", Lang._Test_dlugotrwaly);
                dayViewer.printDictionary.Add("serv.end_long_test", Lang.Test_dlugotrwaly);
                dayViewer.printDictionary.Add("serv.set_header", Lang._Wprowadzenie_naglowka);
                dayViewer.printDictionary.Add("rep.set_header", Lang._Kontrolny_wydruk_naglowka);
                dayViewer.printDictionary.Add("rep.change_item", Lang.Raport_zmian_towarow);
                dayViewer.printDictionary.Add("rep.ej_ack", Lang.Potwierdzenie_zapisu_na_karte);
                dayViewer.printDictionary.Add("rep.ej_carrier", Lang._Zamkniecie_karty);
                dayViewer.printDictionary.Add("rep.verify", Lang.Weryfikacja_numeru_kontrolnego);
                dayViewer.printDictionary.Add("inv", Lang._Faktura_VAT);
                dayViewer.printDictionary.Add("rep.power_on", Lang.Wlaczenie_zasilania);
                dayViewer.printDictionary.Add("sysmessage", Lang.Komunikat_systemowy);
                dayViewer.printDictionary.Add("error", Lang.Komunikat_bledu);
                dayViewer.printDictionary.Add("callservice", Lang.Rapserw_wezwij_serwis);
                dayViewer.printDictionary.Add("rep.set_posid", Lang.Rap_zmiany_terminalaoperatora);
                dayViewer.printDictionary.Add("ej_close_carrier", Lang.Zamkniecie_karty);
                dayViewer.printDictionary.Add("ej_ack_nak", Lang.__Potwierdzenie_zapisu_na_karte);
                dayViewer.printDictionary.Add("ej_fill", Lang.Test_zapeln_pamieci_flash_EJ);
                dayViewer.printDictionary.Add("cable_disconnect", Lang.Status_polaczenia);
                dayViewer.printDictionary.Add("pay.transfer", Lang.Rap_transferu_srodkow);
                dayViewer.printDictionary.Add("pay.inout", Lang.Rap_wplat_i_wyplat);
                dayViewer.printDictionary.Add("rep.payments", Lang.Raport_platnosci);
                dayViewer.printDictionary.Add("rep.categories", Lang.Raport_kategorii);
                dayViewer.printDictionary.Add("rep.departments", Lang.Raport_departamentow);
                dayViewer.printDictionary.Add("rep.operators", Lang.Raport_kasjerow);
                dayViewer.printDictionary.Add("form", Lang.Formatka);
                dayViewer.printDictionary.Add("serv.codepage", Lang.Rap_serw_stron_kodowych);
                dayViewer.printDictionary.Add("serv.version", Lang.Rap_serw_wersji);
                dayViewer.printDictionary.Add("serv.block", Lang.Raport_towarow_zablokowanych);
                dayViewer.printDictionary.Add("serv.recs", Lang.Rap_serw_rekordow);
                dayViewer.printDictionary.Add("serv.fmstat", Lang.Rap_pamieci_fiskalnej);
                dayViewer.printDictionary.Add("serv.stat", Lang.Raport_statystyczny);
                dayViewer.printDictionary.Add("serv.long", Lang.__Test_dlugotrwaly);
                dayViewer.printDictionary.Add("serv.info", Lang.Raport_modulu_fiskalnego);
                dayViewer.printDictionary.Add("cap", Lang.Raport_opisow_stalych);
                dayViewer.printDictionary.Add("login", Lang.Logowanie_serwisanta);
                dayViewer.printDictionary.Add("menu", Lang.Menu);
                dayViewer.printDictionary.Add("rep.mnt", Lang.Raport_miesieczny);
                dayViewer.printDictionary.Add("rep.tot", Lang.Raport_totalizerow);
                dayViewer.printDictionary.Add("rep.current_vat", Lang.Raport_aktualnych_stawek_VAT);
                dayViewer.printDictionary.Add("rep.all_vat", Lang.Raport_stawek_VAT);
                dayViewer.printDictionary.Add("rep.period", Lang.Raport_okresowy);
                dayViewer.printDictionary.Add("rep.items", Lang.Raport_towarow);
                dayViewer.printDictionary.Add("rep.init_unblock_ram", Lang.Odblokowanie_pamieci_RAM);
                dayViewer.printDictionary.Add("rep.init_unblock_fm", Lang.Odblokowanie_pamieci_fiskalnej);
                dayViewer.printDictionary.Add("rep.init_euro_mode", Lang.Zmiana_waluty_ewidencyjnej);
                dayViewer.printDictionary.Add("rep.init_serial", Lang.Serializacja);
                dayViewer.printDictionary.Add("rep.init_fiscal", Lang.Fiskalizacja);
                dayViewer.printDictionary.Add("inv.verify", Lang.Weryfikacja_faktury);
                dayViewer.printDictionary.Add("rcpt.verify", Lang.Weryfikacja_paragonu);
                dayViewer.printDictionary.Add("rcpt_training_copy", Lang.Kopia_paragonu_w_trybie_treningowym);
                dayViewer.printDictionary.Add("rcpt_training", Lang.Paragon_w_trybie_treningowym);
                dayViewer.printDictionary.Add("rcpt_copy", Lang.Kopia_paragonu);
                dayViewer.printDictionary.Add("rep.inventory", Lang._Raport_inwentaryzacyjny);
                dayViewer.printDictionary.Add("rep.app", Lang.Raport_z_aplikacji);
                dayViewer.printDictionary.Add("set_header", Lang.Wprowadzanie_naglowka);
                dayViewer.printDictionary.Add("rep.ej_sum", Lang.Raport_sum_kontrolnych);
                dayViewer.printDictionary.Add("rep.ej_history", Lang.Raport_historii_kopii);
                dayViewer.printDictionary.Add("rep.copy", Lang.Wydruk_z_kopii_elektronicznej);
                dayViewer.printDictionary.Add("card_charge", Lang._Karta_platnicza);
                dayViewer.printDictionary.Add("card_not_charge", Lang.Karta_platnicza);
                dayViewer.printDictionary.Add("rcpt_of_payment", Lang.Pokwitowanie_wplaty);
                dayViewer.printDictionary.Add("rcpt_of_payment_reg", Lang.Pokw_wplaty__klient_zarejestrowany);
                dayViewer.printDictionary.Add("item_received_reg", Lang.Pokw_wyd_tow__klient_zarejestrowany);
                dayViewer.printDictionary.Add("doc_received", Lang.Potwierdzenie_wydania_dokumentu);
                dayViewer.printDictionary.Add("doc_turnon", Lang.Zalaczenie);
                dayViewer.printDictionary.Add("doc_transtart", Lang.Rozpoczecie_transakcji);
                dayViewer.printDictionary.Add("doc_posts", Lang.Numery_stanowisk);
                dayViewer.printDictionary.Add("doc_overdue_day", Lang.Potwierdzenie_wydr_zaleglych_rapdob);
                dayViewer.printDictionary.Add("doc_set_params", Lang.Parametry_kasy);
                dayViewer.printDictionary.Add("rcpt.orig", Lang.Paragon__oryginal);
                dayViewer.printDictionary.Add("rcpt.cancel", Lang.Paragon_anulowany__oryginal);
                dayViewer.printDictionary.Add("doc_articles", Lang._Raport_danych_o_towarach);
                dayViewer.printDictionary.Add("doc_template", Lang.Komunikat);
                dayViewer.printDictionary.Add("doc_overdue_tran", Lang.Transakcje_przeterminowane);
                dayViewer.printDictionary.Add("doc_time_shift", Lang.Zmiana_czasu_letnizimowy);
                dayViewer.printDictionary.Add("serv.change_datetime", Lang.__Zmiana_daty_i_czasu);
                dayViewer.printDictionary.Add("serv.access_codes", Lang.Kod_odblokowania);
                dayViewer.printDictionary.Add("parking.entry", Lang.Kwit);
                dayViewer.printDictionary.Add("rep.test", Lang.Weryfikacja_programu);
                dayViewer.printDictionary.Add("doc_superform", Lang.Wydruk_niefiskalny);


                //zmiana paska filtrowania
                if (etykiety != null && etykiety.Items.Count > 0 && ((string)etykiety.Items[0]).StartsWith("***"))
                {
                    etykiety.Items[0] = Lang._Doby_o_nieznanej_etykiecie_;
                }
                // opcjeWyboru is rebuilt from scratch, with one line per filter: the translated
                // name, a tab, then the current setting or Lang.brak. For example, with
                // jestFiltrStawki set, the VAT line reads the VAT filter name, a tab and
                // filtrStawki.
                opcjeWyboru = Lang.Opcje_filtrowania_odczytuFiltr_nazwy + "\t";
                if (jestFiltrNazwy) opcjeWyboru += Lang.brak;
                else opcjeWyboru += filtrNazwy;
                opcjeWyboru += "\n" + Lang.Filtr_datnumerow + "\t";
                // When both jestFiltrDat and jestFiltrNumerow are set, the date branch is tested
                // first, so only the date range is shown.
                if (!jestFiltrDat && !jestFiltrNumerow) opcjeWyboru += Lang.brak;
                else if (jestFiltrDat) opcjeWyboru += Lang.od_dnia + " " + filtrDat1 + " " + Lang.do_dnia + " " + filtrdat2;
                else opcjeWyboru += Lang.od_numeru + " " + filtrNumerow1 + " " + Lang.do_numeru + " " + filtrNumerow2;
                opcjeWyboru += "\n" + Lang.Filtr_etykiety + "\t";
                if (jestFiltrEtykiet) opcjeWyboru += filtrEtykiet;
                else opcjeWyboru += Lang.brak;
                opcjeWyboru += "\n" + Lang.Filtr_stawki_VAT + "\t";
                if (jestFiltrStawki) opcjeWyboru += filtrStawki;
                else opcjeWyboru += Lang.brak;
                // An active hour filter shows godzOd and godzDo; otherwise the line shows the
                // full-day text. A colon is added to this line's label here, unlike the other
                // lines.
                if (jestFiltrGodzinowy) opcjeWyboru += "\n" + Lang.Filtr_godzinowy+ ":\t" + Lang._od + " " + godzOd + " " + Lang.__do + " " + godzDo;
                else opcjeWyboru += "\n" + Lang.Filtr_godzinowy+ ":\t" + Lang.brak_cala_doba;
                // The last line ends with the yes or no word of the new language, chosen by
                // uwzgledniajAnulowane.
                opcjeWyboru += "\n" + Lang.Uwzglednienie_paragonow_anulowanych + " \t";
                opcjeWyboru += uwzgledniajAnulowane ? Lang.tak : Lang.nie;

                //tłumaczenie listy dób
                foreach (DataGridViewRow row in listaDob.Rows)
                {
                    // Every row must have a value in cell 4; ToString on a null Value throws
                    // NullReferenceException.
                    string opis = row.Cells[4].Value.ToString();
                    string[] wiersze = opis.Split(new char[] { '\n' });
                    for (int x = 0; x < wiersze.Length; x++)
                    {
                        // Lines at positions 0, 1, 4, 8, 9 and 10 must contain a tab, because
                        // those cases read k_w[1]. A line with no tab splits into one element, and
                        // reading k_w[1] throws IndexOutOfRangeException. Fields after the second
                        // are carried through unchanged when the line is joined again.
                        string[] k_w = wiersze[x].Split(new char[] { '\t' });
                        switch (x)
                        {
                            case 0: k_w[0] = Lang.Pierwszy_paragon;
                                // The old r_g word inside the value is replaced with the new one,
                                // so date values follow the language; positions 1, 9 and 10 do the
                                // same.
                                k_w[1] = k_w[1].Replace(napisr_g, Lang.r_g); 
                                break;
                            case 1: k_w[0] = Lang._Ostatni_paragon;
                                k_w[1] = k_w[1].Replace(napisr_g, Lang.r_g);
                                break;
                            case 2: k_w[0] = Lang.Anulowanych_paragonow;
                                break;
                            case 3: k_w[0] = Lang.Anulowanych_pozycji_w_zakonczonych_paragonach;
                                break;
                            case 4: k_w[0] = Lang._Etykieta_karty;
                                // Only the old unknown label text is swapped, so a real label name
                                // in the value stays as it is.
                                k_w[1] = k_w[1].Replace(napisenz, Lang.Nieznana_etykieta);
                                break;
                            case 6: k_w[0] = Lang.____Numer_unikatowy;
                                break;
                            case 7: k_w[0] = Lang.Model;
                                break;
                            case 8: k_w[0] = Lang.Tryb_fiskalny;
                                // The yes and no words are replaced one after the other on the
                                // same value: the old tak first, then the old nie.
                                k_w[1] = k_w[1].Replace(napist, Lang.tak).Replace(napisn, Lang.nie);
                                break;
                            case 9: k_w[0] = Lang.Poczatek_doby;
                                k_w[1] = k_w[1].Replace(napisr_g, Lang.r_g); 
                                break;
                            case 10: k_w[0] = Lang.Koniec_doby;
                                k_w[1] = k_w[1].Replace(napisr_g, Lang.r_g); 
                                break;
                            case 11: k_w[0] = Lang.Waluta;
                                break;
                            case 12: k_w[0] = Lang.Stawki_VAT;
                                break;
                        }
                        wiersze[x] = String.Join("\t", k_w);
                    }
                    // The lines are joined with '\n' again and written back, so the next language
                    // switch finds the same layout and positions.
                    row.Cells[4].Value = string.Join("\n", wiersze);
                }

                // Calling the tab change handler directly reruns its work for the tab now
                // selected, without the user switching tabs.
                taby_SelectedIndexChanged(this, new EventArgs());
                // Application.DoEvents handles pending window messages, such as repaints of the
                // relabelled controls, before the method returns.
                Application.DoEvents();
        }


        //...................................................................
        public void blad(string s)
        {
            // blad shows a modal error box with the given text. It first brings the form forward
            // and closes an open splash window, so the box does not appear with the splash still
            // up. A failure while closing the splash is logged through fileFunctions.loguj and
            // swallowed, so the message is still shown.
            Activate();
            try
            {
                if (splash != null) zamknijSpl();
            }
            catch (Exception e) {
                fileFunctions.loguj(e.ToString());
            }
            // The box has the Hand icon, one OK button and the translated error title. The topmost
            // option keeps it above other windows, and the call blocks until the user closes it.
            MessageBox.Show(this, s, Lang.Blad, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, komunikatNaWierzchu);
        }    //public void blad(string s)


        //...................................................................
        public void info(string s)
        {
                // info shows the same kind of topmost modal box as blad, with the Asterisk icon
                // and the information title, but it neither activates the form nor touches the
                // splash window.
                MessageBox.Show(this, s, Lang.Informacja, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, komunikatNaWierzchu);
        }    //public void info(string s)


        //...................................................................
        public DialogResult pytanie(string s)
        {
            // pytanie asks a yes or no question and returns the DialogResult of the button
            // pressed. Button2, No, is the default button, so pressing Enter without choosing
            // answers No.
            return MessageBox.Show(this, s, Lang.Pytanie, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2, komunikatNaWierzchu);
        }    //public DialogResult pytanie(string s)


    }    //public partial class Form1 : Form
}    //namespace AnalizaSprzedazy
