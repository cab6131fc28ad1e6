using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Drawing.Imaging;
using System.Management;
using System.IO;
using System.Security.Cryptography;
using Telnelix;
using System.Threading;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Windows.Forms.DataVisualization.Charting;

namespace AnalizaSprzedazy
{
    public partial class Form1 : Form
    {
        private bool vuoleBR;
        /// <summary>
        /// Column 10 holds the cashier. It is also the last column of each styled range and of the
        /// autofit.
        /// </summary>
        private const int kolumna_pJPK = 10;
        private bool daneZKasyWirtualnej;
#if false // declared in Form1.ZmiennePrywatne.cs, Form1.ZapisHTML.Sprzedaz.cs and Form1.TypyIDodanieDoby.cs
        private Splash splash;
        public Thread t1;
#endif
        private bool pozycjeAnulowane;
#if false // declared in Form1.ZmiennePrywatne.cs, Form1.ZapisHTML.Sprzedaz.cs and Form1.TypyIDodanieDoby.cs
        private DataGridView listaDob;
        private DataGridView daneTowarow;
        private DataGridView opakowania;
        private DataGridView sprzedazLaczna;
#endif

        private ToolStripMenuItem eksportujToolStripMenuItem;
        private ToolStripMenuItem menuDobyPokazWydruki;

        private DataGridViewTextBoxColumn nazwa;
        private DataGridViewTextBoxColumn stawka;
        private DataGridViewTextBoxColumn ilosc;
        private DataGridViewTextBoxColumn wartosc;

#if false // declared in Form1.ZmiennePrywatne.cs, Form1.ZapisHTML.Sprzedaz.cs and Form1.TypyIDodanieDoby.cs
        private string opcjeWyboru;

        public static bool loguj;

        public static bool daneZKasyOnline;
        public static bool daneZKasyOnlineZDysku;
#endif

        // ---------------------------------------------------------------------------------------
        // Strona 2
        // ---------------------------------------------------------------------------------------

        private void sprzedazLaczna_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            // Only columns 2 and 3 are compared as numbers. For any other column, Handled stays
            // false and the grid uses its default comparison.
            int kol = 0;
            if (e.Column == sprzedazLaczna.Columns[2])
            { // suma rabatów
                kol = 2;
            }

            if (e.Column == sprzedazLaczna.Columns[3])
            { // suma sprzedazy
                kol = 3;
            }
            if (kol == 0) return;
            double a = 0;
            double b = 0;
            // The cell text is parsed, so "10,5" sorts after "9" instead of before it as text
            // would. Text that cannot be parsed counts as 0.
            a = GetDouble(sprzedazLaczna.Rows[e.RowIndex1].Cells[kol].Value.ToString(), 0);
            b = GetDouble(sprzedazLaczna.Rows[e.RowIndex2].Cells[kol].Value.ToString(), 0);
            if (a < b)
            {
                e.SortResult = -1;
            }
            else if (a == b)
            {
                e.SortResult = 0;
            }
            else
            {
                e.SortResult = 1;
            }
            e.Handled = true;
        }

        // Wyswietla wydruki dla dnia dobowego

        private void listaDob_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // When vuoleBR is set, each handler shown calls mostraBR and does nothing else.
            if (vuoleBR)
            {
                mostraBR();
                return;
            }
            menuDobyPokazWydruki.PerformClick();
        }

        /// <summary>
        /// Wywoływane przez przycisk "P". Powinien wyświetlać raport dobowy dla wskazanej doby.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pPokazRaport_Click(object sender, EventArgs e)
        {
            if (vuoleBR)
            {
                mostraBR();
                return;
            }
            // The guard below stops the handler only when the index is negative.
            int ind = listaDob.CurrentRow.Index;
            if (ind < 0)
            {
                // Tabela jest pusta
                return;
            }

            string daneDobowy = "";

            if (!daneZKasyOnline)
            {
                // In file mode, column 3 holds the path of the exported printout file.
                string sciezka = listaDob.Rows[ind].Cells[3].Value.ToString();

                string sciezkaDoPlikuXml = "";
                string tekst;
                // The file is decoded as ISO-8859-2 before cutting, so the xml positions are
                // treated as character offsets into this decoded text. For BeginPosition 100 and
                // EndPosition 250, the report is the 150 characters starting at index 100.
                Encoding obecne = Encoding.GetEncoding("ISO8859-2");
                Encoding pattern = Encoding.Default;

                XmlDocument el;

                try
                {
                    using (StreamReader file = new StreamReader(sciezka, obecne))
                    {
                        tekst = file.ReadToEnd();
                        file.Close();
                    }
                }
                catch (Exception ekc)
                {
                    fileFunctions.loguj(ekc.ToString());
                    blad(Lang.Brak_dostepu_do_pliku + " " + sciezka);
                    return;
                }
                // ---- zmiana znaku na Ś, czyli char oryginalny

                tekst = tekst.Replace('|', 'Ś');

                XmlNodeList elemList;
                try
                {
                    // The position index is a separate file with the same name and an .xml
                    // extension, next to the printout file.
                    sciezkaDoPlikuXml = Path.ChangeExtension(sciezka, "xml");
                    el = new XmlDocument();
                    // With no resolver, loading the xml fetches no external DTDs or entities.
                    el.XmlResolver = null;
                    el.Load(sciezkaDoPlikuXml);
                }
                catch (Exception exc)
                {
                    fileFunctions.loguj(exc.ToString());
                    blad(Lang.Blad_odczytu_pliku_xml);
                    return;
                }
                elemList = el.GetElementsByTagName("Action");
                foreach (XmlNode elem in elemList)
                {
                    string nazwaZasobu = elem.Attributes.GetNamedItem("PrintoutName").InnerText;
                    if (nazwaZasobu == "rep.day")
                    {
                        int poczatek = Int32.Parse(elem.Attributes.GetNamedItem("BeginPosition").InnerText);
                        int koniec = Int32.Parse(elem.Attributes.GetNamedItem("EndPosition").InnerText);
                        // Only the first Action whose PrintoutName is "rep.day" is used; the break
                        // skips any later ones.
                        daneDobowy = tekst.Substring(poczatek, koniec - poczatek);
                        break;
                    }
                }
            }
            else
            { // Dane z WMRD

                // Column 7 holds the DaneDoby object for the row, and every handler here reads the
                // day data from that column.
                DaneDoby daneZiD = (DaneDoby)listaDob.CurrentRow.Cells[7].Value;
                string sIn = daneZiD.sciezkaPliku;
                if (!File.Exists(sIn))
                {
                    fileFunctions.loguj("Brak pliku " + sIn);
                    blad(Lang.Brak_dostepu_do_pliku + " " + sIn);
                    return;
                }

                Telnelix.MemSerivice service = sprawdzMemService(daneZKasyWirtualnej);
                if (service == null)
                {
                    return;
                }

                // A JPK number of 0 means the day has no daily report document to fetch.
                if (daneZiD.JPKRaportuDobowego == 0)
                {
                    blad(Lang.Brak_danych_dla_tej_doby);
                    return;
                }
                try
                {
                    service.Start();
                    serviceOpenPMFile(service, sIn);
                    // The document can only be read after the protected-memory file is opened on
                    // the started service.
                    daneDobowy = memoryViewer.wydrukDokumentu(service.GetJpkDocument(daneZiD.JPKRaportuDobowego), daneZKasyWirtualnej, daneZiD.numerPamieciChronionej, "", "");
                    serviceClosePMFile(service);
                }
                catch (Exception err) 
                {
                    service.Stop();
                    blad(err.Message);
                    return;
                }
                finally
                {
                    service.Stop();
                }
            }
            // An empty result means no "rep.day" entry was found or the memory returned nothing,
            // and both cases are shown as a report error.
            if (daneDobowy != "")
            {
                wydruki wyd = new wydruki(true, new string[] { daneDobowy } , "", false, false, false);
                wyd.ShowDialog(this);
            }
            else
            {
                blad(Lang.Blad_danych_raportu_dobowego);
            }
        }

        // Zamienia numery 16384 i 32768 na wyjaśniający tekst % VAT dla Rezerwowego lub Zwolnionego
        private string[] zamienStawkiVAT(string stawkiVAT)
        {
            string[] podzial = stawkiVAT.Split(',');

            for (int i = 0; i < podzial.Length; i++)
            {
                string wartosc = podzial[i].Trim();

                // 32768 and 16384 are special rate codes, shown as reserved and exempt. All other
                // values are hundredths of a percent, so "2300" becomes "23.00%" (the decimal
                // separator follows the current culture).
                if (wartosc.Equals("32768"))
                {
                    wartosc = "REZ.";
                }
                else if (wartosc.Equals("16384"))
                {
                    wartosc = "ZW.";
                }
                else
                {
                    try
                    {
                        wartosc = String.Format("{0:0.00}%", GetDouble(wartosc, 0) / 100.0);
                    }
                    catch (Exception ext)
                    {
                        fileFunctions.loguj(ext.ToString());
                    }
                }
                // Each rate gets a letter by position: index 0 is 'A', 1 is 'B', and so on. The
                // input "2300, 800" gives { "A=23.00%", "B=8.00%" }. If formatting throws, the
                // trimmed raw text is kept after the letter.
                podzial[i] = (char)(i + 65) + "=" + wartosc;
            }
            return podzial;
        }

        // -------------------------------------------------------------------------------------
        // wydruki dob
        // -------------------------------------------------------------------------------------

        private void weryfikujMenuItem_Click(object sender, EventArgs e)
        {
            // Verification needs a connection to a register, and nothing is changed when none is
            // available.
            if (!isConnected(false)) return;
            
            // The SHA-1 is taken from column 3 and sent together with the day signature and the
            // value from column 0.
            string SHA1Notatki = CalculateSHA1(listaDob.CurrentRow.Cells[3].Value.ToString());

            if (comm.weryfikacjaDoby(SHA1Notatki, ((DaneDoby)listaDob.CurrentRow.Cells[7].Value).podpisDoby,
                        listaDob.CurrentRow.Cells[0].Value.ToString(), true))
            {
                // pozytywna weryfikacja
                if (comm.verOK)
                {
                    // Column 9 records the verification result for the day as Checked or
                    // Unchecked.
                    listaDob.CurrentRow.Cells[9].Value = CheckState.Checked; // czy wszystko ok
                    info(comm.wyjscieRaportu);
                }
                else
                {
                    // sprawdzamy zdalny komputer
                    if (connectDialog.numerUnikatowy != listaDob.CurrentRow.Cells[2].Value.ToString())
                    {
                        blad(Lang.Blad_weryfikacjiNiezgodny_numer_unikatowy);
                        return;
                    }
                    // przyczyna jest podana w wyjściu raportu
                    listaDob.CurrentRow.Cells[9].Value = CheckState.Unchecked; // czy wszystko ok
                    blad(comm.wyjscieRaportu);
                }
            }
            else
            {
                // na zewnątrz podany jest powód błędu
                blad(comm.wyjscieRaportu);
            }
        }

        private void daneTowarow_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (vuoleBR)
            {
                mostraBR();
                return;
            }
            if (listaDob.CurrentRow == null || daneTowarow.CurrentRow == null)
                return;

            List<string> wydrukiLista = new List<string>();
            DaneDoby daneZiD = (DaneDoby)listaDob.CurrentRow.Cells[7].Value;

            string sciezkaPliku = daneZiD.sciezkaPliku;
            
            // Days read online from disk skip this existence check, and only the other sources
            // must have the file present.
            if (!daneZKasyOnlineZDysku && !File.Exists(sciezkaPliku))
            {
                fileFunctions.loguj("Brak pliku " + sciezkaPliku);
                blad(Lang.Brak_dostepu_do_pliku + " " + sciezkaPliku);
                return;
            }

            string nazwaTowaru = daneTowarow.CurrentRow.Cells[0].Value.ToString();
            
            Telnelix.MemSerivice service = null;
            string NIP = "";
            string NIPNazwa = "";

            string plik = "";
            if (!daneZiD.daneZKasyOnline)
            {
                // File mode reads the whole printout file once, so each receipt can be cut out of
                // it by position.
                plik = File.ReadAllText(sciezkaPliku, Encoding.GetEncoding("ISO8859-2"));
                plik = plik.Replace('|', 'Ś');
            }
            else
            {
                service = sprawdzMemService(daneZKasyWirtualnej);
                if (service == null)
                {
                    return;
                }
                try
                {
                    service.Start();
                    serviceOpenPMFile(service, sciezkaPliku);
                    // The NIP and its name are read once, before the loop, and reused for every
                    // receipt printout.
                    memoryViewer.getNIP(service, ref NIP, ref NIPNazwa);
                }
                catch (Exception err)
                {
                    service.Stop();
                    blad(err.Message);
                    return;
                }
            }

            foreach (Paragon p in daneZiD.listaParagonow)
            {
                bool czyParagonZTowarem = false;
                bool tenParagonZWartoscia = false;
                // A receipt qualifies if any of its items has the selected name. The scan stops
                // early only when a matching item has a negative quantity or value, because that
                // fact cannot be cleared later.
                foreach (LiniaParagonowa lp in p.listaPozycji)
                {
                    if (lp.nazwa.Equals(nazwaTowaru))
                    {
                        czyParagonZTowarem = true;
                        if (lp.ilosc < 0 || lp.wartosc < 0)
                        {
                            tenParagonZWartoscia = true;
                            break;
                        }
                    }
                }

                if (czyParagonZTowarem)
                {
                    string paragon = "";
                    if (!daneZiD.daneZKasyOnline)
                    {
                        // For file data, poczatekWydruku and koniecWydruku are character offsets
                        // into the text with '|' replaced. For memory data, poczatekWydruku is
                        // used as the JPK document number.
                        paragon = plik.Substring(p.poczatekWydruku, p.koniecWydruku - p.poczatekWydruku);
                    }
                    else
                    {
                        List<Telnelix.Object> doc = service.GetJpkDocument(p.poczatekWydruku);
                        paragon = memoryViewer.wydrukDokumentu(doc, daneZKasyWirtualnej, daneZiD.numerPamieciChronionej, NIP, NIPNazwa);
                    }
                    // In cancelled-items mode, a matching receipt is listed only if it is
                    // cancelled or has a matching item with negative quantity or value. Otherwise
                    // every matching receipt is listed.
                    if (pozycjeAnulowane) // przy pozycjach anulowanych bierzemy tylko paragony anulowane
                    // albo paragony zawierające pozycje z ujemną ilością lub wartością
                    {
                        if (p.anulowany)
                        {
                            wydrukiLista.Add(paragon);
                        }
                        else if (tenParagonZWartoscia)
                        {
                            wydrukiLista.Add(paragon);
                        }
                    }
                    else
                    {
                        wydrukiLista.Add(paragon);
                    }
                }
            }
            // The memory file is closed and the service stopped only after all printouts are
            // built, because the loop reads documents through the open service.
            if (daneZiD.daneZKasyOnline)
            {
                try
                {
                    serviceClosePMFile(service);
                    service.Stop();
                }
                catch (Exception err)
                {
                    blad(err.Message);
                    return;
                }
            }
            string[] lista = wydrukiLista.ToArray();
            // An empty list means no receipt matched under the current mode.
            if (lista.Length > 0)
            {
                wydruki wyd = new wydruki(false, lista, nazwaTowaru, pozycjeAnulowane, false, false);
                wyd.ShowDialog(this);
            }
            else
            {
                blad(Lang.Blad_odczytu_paragonow);
            }
        }


        private void opakowania_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (vuoleBR)
            {
                mostraBR();
                return;
            }
            if (listaDob.CurrentRow == null || opakowania.CurrentRow == null)
                return;
            List<string> wydrukiLista = new List<string>();
            DaneDoby daneZiD = (DaneDoby)listaDob.CurrentRow.Cells[7].Value;

            string sciezkaPliku = daneZiD.sciezkaPliku;

            string plik = "";

            string NIP = "";
            string NIPNazwa = "";
            Encoding obecne = Encoding.GetEncoding("ISO8859-2");
            Telnelix.MemSerivice service = null;
            
            if (!daneZiD.daneZKasyOnline)
            {
                try
                {
                    using (StreamReader file = new StreamReader(sciezkaPliku, obecne))
                    {
                        plik = file.ReadToEnd();
                        file.Close();
                    }
                }
                catch (Exception ekc)
                {
                    fileFunctions.loguj(ekc.ToString());
                    blad(Lang.Brak_dostepu_do_pliku + " " + sciezkaPliku);
                    return;
                }
                plik = plik.Replace('|', 'Ś');
            }
            else
            {
                service = sprawdzMemService(daneZKasyWirtualnej);
                if (service == null)
                {
                    return;
                }
                try
                {
                    service.Start();
                    serviceOpenPMFile(service, sciezkaPliku);
                    memoryViewer.getNIP(service, ref NIP, ref NIPNazwa);
                    
                }
                catch (Exception err)
                {
                    // tu nie zamykam pliku, tylko wywołuję stop, co spowoduje zamknięcie wszystkiego
                    service.Stop();
                    blad(err.Message);
                    return;
                }
            }

            // The packaging name is taken from column 0 of the selected packaging row and compared
            // exactly.
            String nazwaOpakowania = opakowania.CurrentRow.Cells[0].Value.ToString();
            
            foreach (Paragon p in daneZiD.listaParagonow)
            {
                bool czyParagonZOpakowaniem = false;
                // Packaging is matched against the returns list (listaZwrotow), not the sold
                // items, and there is no cancelled-only filter here.
                foreach (LiniaParagonowa lp in p.listaZwrotow)
                {
                    if (lp.nazwa.Equals(nazwaOpakowania))
                    {
                        czyParagonZOpakowaniem = true;
                        break;
                    }
                }
                if (czyParagonZOpakowaniem)
                {
                    string paragon = "";
                    if (!daneZiD.daneZKasyOnline)
                    {
                        paragon = plik.Substring(p.poczatekWydruku, p.koniecWydruku - p.poczatekWydruku);
                    }
                    else
                    {
                        List<Telnelix.Object> doc = service.GetJpkDocument(p.poczatekWydruku);
                        paragon = memoryViewer.wydrukDokumentu(doc, daneZKasyWirtualnej, daneZiD.numerPamieciChronionej, NIP, NIPNazwa);
                    }   
                    wydrukiLista.Add(paragon);
                }
            }
            if (daneZiD.daneZKasyOnline)
            {
                try
                {
                    serviceClosePMFile(service);
                    service.Stop();
                }
                catch (Exception err)
                {
                    blad(err.Message);
                    return;
                }
            }
            string[] lista = wydrukiLista.ToArray();
            if (lista.Length > 0)
            {
                wydruki wyd = new wydruki(false, lista, nazwaOpakowania, false, false, false);
                wyd.ShowDialog(this);
            }
            else
            {
                blad(Lang.Blad_odczytu_danych);
            }
        }

        /// <summary>
        /// Wysłanie danych o sprzedaży do pliku xls - w wielu rozmiarach
        /// </summary>
        private void doxlsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (vuoleBR)
            {
                mostraBR();
                return;
            }
            // Export runs only while the export menu item is enabled.
            if (!eksportujToolStripMenuItem.Enabled) return;

            pytanieXLS PX = new pytanieXLS(saveFileType.xlsx);
            PX.ShowDialog(this);
            // A choice of -1 means the dialog was closed without picking an export.
            if (PX.wybor == -1) return;
            // Each value of PX.wybor selects one export layout, and values not listed do nothing.
            switch (PX.wybor)
            {
                case 0:
                    zapiszXLS1(PX.komentarz);
                    break;
                case 1:
                    zapiszXLSW(PX.komentarz);
                    break;
                case 3:
                    zapiszZO(PX.komentarz);
                    break;
                case 2:
                    {
                        zapiszCS(PX.komentarz);
                        break;
                    }
                case 4:
                    {
                        zapiszOPxls(PX.komentarz);
                        break;
                    }
                case 5:
                    { // lista pozycji paragonowych
                        zapiszXLSLinieparagonowe(PX.komentarz);
                        break;
                    }
                case 6:
                    {
                        zapiszXLSLPDPD(PX.komentarz);
                        break;
                    }
                case 7:
                    {
                        zapiszXLSLPTotal(PX.komentarz, PX.podzialNaMiesiace);
                        break;
                    }
                case 8:
                    {
                        zapiszXLSUC1(PX.komentarz);
                        break;
                    }
                case 9:
                    {
                        zapiszXLSUCDpD(PX.komentarz);
                        break;
                    }
                case 10:
                    {
                        zapiszXLSUCTotal(PX.komentarz);
                        break;
                    }
                case 11:
                    { // platnosci w scalonym
                        zapiszXLSLiniePlatnosci(PX.komentarz, PX.podzialNaMiesiace);
                        break;
                    }
                case 12:
                    { // raport z rozliczenia zaliczek
                        zapiszXLSRozliczenieZaliczek(PX.komentarz, PX.podzialNaMiesiace);
                        break;
                    }
                case 13:
                    {
                        zapiszXLSBufPPOnline(PX.komentarz, PX.numerMetodyBuforaOnline);
                        break;
                    }
                case 14:
                    {
                        zapiszXLSBufPPOnlineLacznie(PX.komentarz, PX.numerMetodyBuforaOnline);
                        break;
                    }

                case 15:
                    {
                        zapiszXLSBufPPOnlineDzienPoDniu(PX.komentarz, PX.numerMetodyBuforaOnline);
                        break;
                    }
                case 16:
                    { 
                        zapiszXLSAnulTotal(PX.komentarz, PX.podzialNaMiesiace);
                        break;
                    }
                case 17:
                    {
                        zapiszXLSAnulDPD(PX.komentarz);
                        break;
                    }
                case 18:
                    { // lista pozycji paragonow anulowanych
                        zapiszXLSLinieanulowane(PX.komentarz);
                        break;
                    }
            }
        }

        /// <summary>
        /// Zapisuje pozycje anulowane - nie chciałem używać dll-ki, a nie było czasu żeby doprowadzić do odpowiedniej wersji
        /// </summary>
        /// <param name="komentarz"></param>
        private void zapiszXLSLinieanulowane(string komentarz)
        {
            if (listaDob.RowCount == 0)
            {
                blad(Lang.Nie_odczytano_zadnych_danych);
                return;
            }
            if (sprzedazLaczna.RowCount == 0)
            {
                blad(Lang.Brak_danych_o_sprzedazy);
                return;
            }
            bool czyByly = false;
            int offset = 1;
            // splash1 - pokazanie
            t1 = new Thread(this.pokazSplash);
            String komunikatyBledow = "";
            string sOut = "";
            try
            {
                sOut = zapiszPlik(saveFileType.xlsx);
                if (sOut == "")
                {
                    return;
                }

                DaneDoby daneDoby = (DaneDoby)listaDob.CurrentRow.Cells[7].Value;
                t1.Start();
                // The pause gives the splash thread time to create its window before ustawSplash
                // updates it.
                Thread.Sleep(300);
                // The progress range is the number of receipts in the selected day only, because
                // this export covers the current row alone.
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, daneDoby.listaParagonow.Count);
                // splash2 - pokazaniePostepu

                FileInfo fileOut = new FileInfo(sOut);
                using (ExcelPackage xlPackageOut = new ExcelPackage(fileOut))
                {
                    // dodanie nowego arkusza

                    ExcelWorksheet wss = xlPackageOut.Workbook.Worksheets.Add(Lang.pozycje_anulowane_wybrany_dzien.Replace("&", ""));

                    // obecnie wczytuję stałe style
                    xlPackageOut.Workbook.StylesXml.Load(Application.StartupPath + "\\styles.xml");
                    // wstawiam dane autorskie
                    xlPackageOut.Workbook.Properties.Author = "Firma Przykładowa";
                    xlPackageOut.Workbook.Properties.Company = "Firma Przykładowa";
                    xlPackageOut.Workbook.Properties.Title = Lang.pozycje_anulowane_wybrany_dzien.Replace("&", "");

                    // Komentarz uzytkownika
                    if (komentarz != "")
                    {
                        wss.Cells[1, 1].Value = komentarz;
                        wss.Cells[1, 1].Style.WrapText = true;
                        // Without a comment, offset is 1, so the day info sits on rows 4-6, the
                        // headers on row 8, and the data from row 9. A comment in row 1 moves each
                        // of these down by one row.
                        offset++;
                    }
                    wss.Cells[offset + 3, 1].Value = Lang.exportLinieParagonoweNumerDoby;
                    wss.Cells[offset + 3, 2].Value = daneDoby.numerDoby;
                    wss.Cells[offset + 4, 1].Value = Lang.exportLinieParagonoweData;
                    wss.Cells[offset + 4, 2].Value = daneDoby.koniecDoby;
                    wss.Cells[offset + 5, 1].Value = Lang.exportLinieParagonoweNumerUnikatowy;
                    wss.Cells[offset + 5, 2].Value = daneDoby.numerUnikatowy;

                    wss.Cells[offset + 7, 1].Value = Lang.exportLinieParagonoweNazwa;
                    wss.Cells[offset + 7, 2].Value = Lang.exportLinieParagonoweIlość;
                    wss.Cells[offset + 7, 3].Value = Lang.exportLinieParagonoweCena;
                    wss.Cells[offset + 7, 4].Value = Lang.exportLinieParagonoweWartość;
                    wss.Cells[offset + 7, 5].Value = Lang.exportLinieParagonoweStawka;
                    wss.Cells[offset + 7, 6].Value = Lang.exportLinieParagonoweNumerParagonu;
                    wss.Cells[offset + 7, 7].Value = Lang.exportLinieParagonoweNumerDoby;
                    wss.Cells[offset + 7, 8].Value = Lang.exportLinieParagonoweData;
                    wss.Cells[offset + 7, 9].Value = Lang.exportLinieParagonoweCzas;
                    wss.Cells[offset + 7, kolumna_pJPK].Value = Lang.kasjer;

                    // - ustawienie licznika wyboru
                    String opcjeChyba = opcjeWyboru.Replace('\t', ' ');
                    String[] wybor = opcjeChyba.Split('\n');
                    for (int i = 0; i < wybor.Length; i++)
                    {
                        // The style "c6" comes from the styles.xml loaded above.
                        wss.Cells[i + 1, 13].Value = wybor[i];
                        wss.Cells[i + 1, 13].StyleName = "c6";
                    }
                    wss.Column(13).Width = 50;

                    // - transfer danych
                    int wiersz = offset + 8;
                    // - wydruki paragonow
                    for (int i = 0; i < daneDoby.listaParagonow.Count; i++)
                    {
                        Paragon paragon = daneDoby.listaParagonow[i];

                        // do kazdego paragonu zrobimy lekko zabarwiony kolor tła danych
                        ExcelRange wsr = wss.Cells[wiersz, 1, wiersz + paragon.listaZwrotow.Count + paragon.listaPozycji.Count, kolumna_pJPK];
                        // Receipts alternate between styles "c1" and "c5" by their index in the
                        // day, even when a receipt has no cancelled items.
                        wsr.StyleName = i % 2 == 0 ? "c1" : "c5";

                        for (int j = 0; j < daneDoby.listaParagonow[i].listaPozycji.Count; j++)
                        {
                            // - przegladanie towarow
                            LiniaParagonowa lp = paragon.listaPozycji[j];
                            // Any item with quantity zero or below counts as cancelled.
                            if (lp.ilosc <= 0) // jeśli ilość <=0 - to jest pozycją anulowaną UWAGA!
                            {
                                czyByly = true;
                                wss.Cells[wiersz, 1].Value = lp.nazwa;
                                wss.Cells[wiersz, 2].Value = lp.ilosc;
                                wss.Cells[wiersz, 3].Value = lp.cena;
                                wss.Cells[wiersz, 4].Value = lp.wartosc;
                                wss.Cells[wiersz, 5].Value = lp.stawka;
                                wss.Cells[wiersz, 6].Value = paragon.getNumer();
                                wss.Cells[wiersz, 7].Value = daneDoby.numerDoby;
                                wss.Cells[wiersz, 8].Value = paragon.data;
                                wss.Cells[wiersz, 9].Value = paragon.czas;
                                wss.Cells[wiersz, kolumna_pJPK].Value = paragon.kasjer;
                                wiersz++;
                            }
                        }

                        // Progress advances once per receipt, matching the range set above.
                        ustawSplash("", i, 0);
                    }

                    // Autofit covers only columns 1 to 10, and column 13 keeps its fixed width of
                    // 50.
                    setAutoFit(wss, kolumna_pJPK);

                    // The workbook is written only when at least one row was exported. Otherwise
                    // no file is saved, and the user is told nothing matched.
                    if (czyByly)
                    {
                        xlPackageOut.Save();
                    }
                }
            }
            catch (Exception err)
            {
                fileFunctions.loguj(err.ToString());
                komunikatyBledow += err.ToString() + "\r\n";
            }
            finally
            {
                // splash1 - zniknięcie
                this.Enabled = true;
                this.BringToFront();
                this.Refresh();
                Activate();
                if (splash != null)
                {
                    if (splash.Created)
                    {
                        zamknijSpl();
                    }
                }
            }
            // Any exception during the export is logged and shown in one message after the splash
            // is gone.
            if (komunikatyBledow != "")
            {
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + komunikatyBledow);
            }
            else
            {
                if (czyByly) info(Lang.Dane_zostaly_zapisane);
                else info(Lang.Nie_znaleziono_pozycji_spelniajacych_podane_wymagania);
            }
        }

        private void zapiszXLSAnulDPD(string komentarz)
        {
            if (listaDob.RowCount == 0)
            {
                blad(Lang.Nie_odczytano_zadnych_danych);
                return;
            }
            if (sprzedazLaczna.RowCount == 0)
            {
                blad(Lang.Brak_danych_o_sprzedazy);
                return;
            }
            bool czyByly = false;
            int offset = 1;
            // splash1 - pokazanie
            t1 = new Thread(this.pokazSplash);
            String komunikatyBledow = "";
            string sOut = "";
            try
            {
                sOut = zapiszPlik(saveFileType.xlsx);
                if (sOut == "") return;

                t1.Start();
                Thread.Sleep(300);
                // splash2 - pokazaniePostepu
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);

                FileInfo fileOut = new FileInfo(sOut);
                using (ExcelPackage xlPackageOut = new ExcelPackage(fileOut))
                {
                    // obecnie wczytuję stałe style
                    xlPackageOut.Workbook.StylesXml.Load(Application.StartupPath + "\\styles.xml");
                    // wstawiam dane autorskie

                    xlPackageOut.Workbook.Properties.Author = "Firma Przykładowa";
                    xlPackageOut.Workbook.Properties.Company = "Firma Przykładowa";
                    xlPackageOut.Workbook.Properties.Title = Lang.pozycje_anulowane_dzien_po_dniu.Replace("&", "");

                    for (int i = 0; i < listaDob.RowCount; i++)
                    {
                        // The offset is reset for each sheet, so a comment shifts each sheet's
                        // rows by one row only.
                        offset = 1;
                        // Pobranie danych dla doby
                        DaneDoby daneDoby = (DaneDoby)listaDob.Rows[i].Cells[7].Value;

                        // Stworzenie arkusza
                        ExcelWorksheet wss = xlPackageOut.Workbook.Worksheets.Add((i + 1).ToString());

                        // The day info is always on row 3. The headers go on row 4, or on row 5
                        // when a comment takes row 1, and the data starts on the next row.
                        wss.Cells[3, 1].Value = Lang.exportLinieParagonoweNumerDoby;
                        wss.Cells[3, 2].Value = daneDoby.numerDoby;
                        wss.Cells[3, 3].Value = Lang.exportLinieParagonoweData;
                        wss.Cells[3, 4].Value = daneDoby.koniecDoby;
                        wss.Cells[3, 5].Value = Lang.exportLinieParagonoweNumerUnikatowy;
                        wss.Cells[3, 6].Value = daneDoby.numerUnikatowy;

                        if (komentarz != "")
                        {
                            wss.Cells[1, 1].Value = komentarz;
                            wss.Cells[1, 1].Style.WrapText = true;
                            offset++;
                        }
                        wss.Cells[offset + 3, 1].Value = Lang.exportLinieParagonoweNazwa;
                        wss.Cells[offset + 3, 2].Value = Lang.exportLinieParagonoweIlość;
                        wss.Cells[offset + 3, 3].Value = Lang.exportLinieParagonoweCena;
                        wss.Cells[offset + 3, 4].Value = Lang.exportLinieParagonoweWartość;
                        wss.Cells[offset + 3, 5].Value = Lang.exportLinieParagonoweStawka;
                        wss.Cells[offset + 3, 6].Value = Lang.exportLinieParagonoweNumerParagonu;
                        wss.Cells[offset + 3, 7].Value = Lang.exportLinieParagonoweNumerDoby;
                        wss.Cells[offset + 3, 8].Value = Lang.exportLinieParagonoweData;
                        wss.Cells[offset + 3, 9].Value = Lang.exportLinieParagonoweCzas;
                        wss.Cells[offset + 3, kolumna_pJPK].Value = Lang.kasjer;

                        // - ustawienie licznika wyboru
                        String opcjeChyba = opcjeWyboru.Replace('\t', ' ');
                        String[] wybor = opcjeChyba.Split('\n');
                        for (int q = 0; q < wybor.Length; q++)
                        {
                            wss.Cells[q + 1, 13].Value = wybor[q];
                            wss.Cells[q + 1, 13].StyleName = "c6";
                        }
                        // nie mogło tego byc na górze
                        wss.Column(13).Width = 50;

                        // - transfer danych
                        int wiersz = offset + 4;
                        // The colour toggle flips only for receipts that produced rows, so the
                        // exported receipts alternate "c1"/"c5" with no gaps.
                        bool cos = false;
                        // - wydruki paragonow
                        for (int j = 0; j < daneDoby.listaParagonow.Count; j++)
                        {
                            // This counts the rows written for this receipt, and the styled range
                            // below is computed from that count.
                            int zmiana = 0;
                            Paragon paragon = daneDoby.listaParagonow[j];
                            
                                for (int q = 0; q < daneDoby.listaParagonow[j].listaPozycji.Count; q++)
                                {
                                    LiniaParagonowa lp = paragon.listaPozycji[q];
                                    if (lp.ilosc <= 0) // JW.
                                    {
                                        zmiana++;
                                        czyByly = true;
                                        wss.Cells[wiersz, 1].Value = lp.nazwa;
                                        wss.Cells[wiersz, 2].Value = lp.ilosc;
                                        wss.Cells[wiersz, 3].Value = lp.cena;
                                        wss.Cells[wiersz, 4].Value = lp.wartosc;
                                        wss.Cells[wiersz, 5].Value = lp.stawka;
                                        wss.Cells[wiersz, 6].Value = paragon.getNumer();
                                        wss.Cells[wiersz, 7].Value = daneDoby.numerDoby;
                                        wss.Cells[wiersz, 8].Value = paragon.data;
                                        wss.Cells[wiersz, 9].Value = paragon.czas;
                                        wss.Cells[wiersz, kolumna_pJPK].Value = paragon.kasjer;
                                        wiersz++;
                                    }

                                }

                                if (zmiana > 0)
                                {
                                    // do kazdego paragonu zrobimy lekko zabarwiony kolor tła danych
                                    ExcelRange wsr = wss.Cells[wiersz - zmiana, 1, wiersz, kolumna_pJPK]; // do konca ost wiersza + 1
                                    // The range runs from the receipt's first written row to one
                                    // row past its last, so the row below is styled too until the
                                    // next receipt overwrites it.
                                    wsr.StyleName = cos ? "c1" : "c5";
                                    cos = !cos;
                                }
                            
                        }

                        // Progress advances once per finished sheet, matching the range of
                        // listaDob.RowCount.
                        setAutoFit(wss, kolumna_pJPK);
                        ustawSplash("", i, 0);
                    }

                    // As in the single-day export, nothing is saved unless some day had cancelled
                    // items.
                    if (czyByly)
                    {
                        xlPackageOut.Save();
                    }
                }
            }
            catch (Exception err)
            {
                fileFunctions.loguj(err.ToString());
                komunikatyBledow += err.ToString() + "\r\n";
            }
            finally
            {
                // splash1 - zniknięcie
                this.Enabled = true;
                this.BringToFront();
                this.Refresh();
                Activate();
                if (splash != null)
                {
                    if (splash.Created)
                    {
                        zamknijSpl();
                    }
                }
            }

            // Errors take priority over the found/not-found message.
            if (komunikatyBledow != "")
            {
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + komunikatyBledow);
            }
            else
            {
                if (czyByly) info(Lang.Dane_zostaly_zapisane);
                else info(Lang.Nie_znaleziono_pozycji_spelniajacych_podane_wymagania);
            }
        }
    }

}
