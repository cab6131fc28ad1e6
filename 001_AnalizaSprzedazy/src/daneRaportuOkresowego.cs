/*
 * Builds a read-only grid of daily fiscal report figures from a list of entries and adds them up
 * across all entries for a summary dialog. The constructor does all the work: for each entry it
 * finds the PMDailyFiscalReport object and reads its properties as text through memoryViewer. It
 * then adds one grid row and adds the parsed integers both to the form-wide totals and, through
 * dodajDoStawek, to per-rate buckets in sumyDlaStawek. Clicking a row's image cell prints that
 * entry's document, and the summary button passes every total to podsumowanieDlaOnline. The totals
 * are filled once during construction and are not reset anywhere in this class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    public partial class daneRaportuOkresowego : Form
    {
        /// <summary>
        /// Per-rate totals, keyed by the trimmed rate text taken from each report's tax-levels
        /// table. If two letters carry the same rate text, their amounts merge into one entry.
        /// </summary>
        Dictionary<string, daneDlaStawki> sumyDlaStawek = new Dictionary<string, daneDlaStawki>();
        /// <summary>
        /// Raw integer sums across reports, with no scaling applied. Amounts shown in the grid
        /// through wartoscLiczby are these same integers divided by 100. sumaNetto adds both the
        /// receipt and invoice net tables. sumaVat and lacznaNaleznosc use the report-level totals,
        /// not the per-letter tables.
        /// </summary>
        ulong sumaVat, sumaNetto, sumaParagonow, sumaFaktur, lacznaNaleznosc, ogolnaSumaAnulowanychParagonow, ogolnaSumaAnulowanychFaktur;
        ulong wartoscAnulowanychParagonow, wartoscAnulowanychFaktur;
        /// <summary>
        /// Starts as null. The first report's date always replaces it, because String.CompareTo
        /// returns a positive value against null. After that it keeps the greatest date string by
        /// culture-sensitive text comparison, not by parsed date.
        /// </summary>
        string ostatniaData;
        /// <summary>
        /// Unique numbers seen across all reports, in the order first met, with duplicates skipped.
        /// </summary>
        List<String> numeryUnikatowe = new List<string>();
        /// <summary>
        /// pierwszaData comes from the first report in list order that has a non-blank date, not
        /// from the earliest date.
        /// </summary>
        String pierwszaData = "", pierwszyNumer = "", ostatniNumer = "";

        /// <summary>
        /// Holds the six running totals for one rate: net, tax and gross, each split into receipts
        /// and invoices.
        /// </summary>
        public class daneDlaStawki
        {
            public String waluta = "";
            public ulong nettoParagon;
            public ulong vatParagon;
            public ulong bruttoParagon;
            public ulong nettoFaktura;
            public ulong vatFaktura;
            public ulong bruttoFaktura;
            /// <summary>
            /// Adds suma to the counter picked by typ. An enum value with no matching case is
            /// ignored.
            /// </summary>
            public void dodaj(ulong suma, typLiczby typ)
            {
                switch (typ)
                {
                    case typLiczby.nettoParagon:
                        nettoParagon += suma;
                        break;
                    case typLiczby.vatParagon:
                        vatParagon += suma;
                        break;
                    case typLiczby.bruttoParagon:
                        bruttoParagon += suma;
                        break;
                    case typLiczby.nettoFaktura:
                        nettoFaktura += suma;
                        break;
                    case typLiczby.vatFaktura:
                        vatFaktura += suma;
                        break;
                    case typLiczby.bruttoFaktura:
                        bruttoFaktura += suma;
                        break;
                }
            }
            /// <summary>
            /// Picks which of the six counters dodaj updates.
            /// </summary>
            public enum typLiczby
            {
                nettoParagon,
                vatParagon,
                bruttoParagon,
                nettoFaktura,
                vatFaktura,
                bruttoFaktura
            }
        }

        /// <summary>
        /// Adds one amount to the bucket for stawka and creates the bucket the first time that rate
        /// is seen. ulong.Parse throws on empty or non-numeric text, so a missing table entry stops
        /// the constructor. Example: rate "X" with brutto "1000" and then "500" from two reports
        /// ends with bruttoParagon 1500 for "X".
        /// </summary>
        private void dodajDoStawek(String stawka, String wartosc, daneDlaStawki.typLiczby typ)
        {
            if (sumyDlaStawek.ContainsKey(stawka))
            {
                sumyDlaStawek[stawka].dodaj(ulong.Parse(wartosc), typ);
            }
            else
            {
                daneDlaStawki dds = new daneDlaStawki();
                dds.dodaj(ulong.Parse(wartosc), typ);
                sumyDlaStawek.Add(stawka, dds);
            }
        }

        /// <summary>
        /// Stored only so that pokazRaport can pass it, together with NIP and numerUnikatowy, to
        /// memoryViewer.wydrukDokumentu.
        /// </summary>
        bool daneZKW;
        String NIP;
        string numerUnikatowy;

        /// <summary>
        /// Every entry that has a PMDailyFiscalReport object must carry all the read properties as
        /// parsable integers. Its tax tables must also have at least seven entries, or parsing or
        /// indexing throws here.
        /// </summary>
        public daneRaportuOkresowego(List<Form1.daneDoPodsumowania> objects, bool daneZVR, string NIP, string numerUnikatowy)
        {
            InitializeComponent();
            daneZKW = daneZVR;
            this.NIP = NIP;
            this.numerUnikatowy = numerUnikatowy;

            // Replaces the designer's fixed captions and column headers with the texts from Lang.
            bPodsumowanie.Text = Lang.podsumowaniePrzycisk;
            bOK.Text = Lang.Zamknij;
            this.Text = Lang.Dane_dla_raportow_dobowych;

            dgvDaneRaportow.Columns["NumerRD"].HeaderText = Lang.Numer_raportu;
            // The Lang text may contain an access-key "&", which is removed here so it does not
            // appear in the header.
            dgvDaneRaportow.Columns["Paragony"].HeaderText = Lang.Paragony.Replace("&", "");
            dgvDaneRaportow.Columns["Faktury"].HeaderText = Lang.Faktury;

            dgvDaneRaportow.Columns["ParagonyAnulowane"].HeaderText = Lang.Paragony_anulowane;
            dgvDaneRaportow.Columns["FakturyAnulowane"].HeaderText = Lang.Faktury_anulowane;
            dgvDaneRaportow.Columns["PASuma"].HeaderText = Lang.Paragony_anulowane_suma;
            dgvDaneRaportow.Columns["FASuma"].HeaderText = Lang.Faktury_anulowane_suma;
            dgvDaneRaportow.Columns["LacznaPTU"].HeaderText = Lang.Laczna_kwota_PTU;
            dgvDaneRaportow.Columns["ŁącznaNależność"].HeaderText = Lang.Laczna_naleznosc;
            dgvDaneRaportow.Columns["SumaPlatnosci"].HeaderText = Lang.suma_płatności;

            dgvDaneRaportow.Columns["SpA"].HeaderText = Lang.SpKropka + "A";
            dgvDaneRaportow.Columns["SpB"].HeaderText = Lang.SpKropka + "B";
            dgvDaneRaportow.Columns["SpC"].HeaderText = Lang.SpKropka + "C";
            dgvDaneRaportow.Columns["SpD"].HeaderText = Lang.SpKropka + "D";
            dgvDaneRaportow.Columns["SpE"].HeaderText = Lang.SpKropka + "E";
            dgvDaneRaportow.Columns["SpF"].HeaderText = Lang.SpKropka + "F";
            dgvDaneRaportow.Columns["SpG"].HeaderText = Lang.SpKropka + "G";
            dgvDaneRaportow.Columns["SpAFV"].HeaderText = Lang.SpKropka + "AFV";
            dgvDaneRaportow.Columns["SpBFV"].HeaderText = Lang.SpKropka + "BFV";
            dgvDaneRaportow.Columns["SpCFV"].HeaderText = Lang.SpKropka + "CFV";
            dgvDaneRaportow.Columns["SpDFV"].HeaderText = Lang.SpKropka + "DFV";
            dgvDaneRaportow.Columns["SpEFV"].HeaderText = Lang.SpKropka + "EFV";
            dgvDaneRaportow.Columns["SpFFV"].HeaderText = Lang.SpKropka + "FFV";
            dgvDaneRaportow.Columns["SpGFV"].HeaderText = Lang.SpKropka + "GFV";
            dgvDaneRaportow.Columns["PTUA"].HeaderText = Lang.PTU + " A";
            dgvDaneRaportow.Columns["PTUB"].HeaderText = Lang.PTU + " B";
            dgvDaneRaportow.Columns["PTUC"].HeaderText = Lang.PTU + " C";
            dgvDaneRaportow.Columns["PTUD"].HeaderText = Lang.PTU + " D";
            dgvDaneRaportow.Columns["PTUE"].HeaderText = Lang.PTU + " E";
            dgvDaneRaportow.Columns["PTUF"].HeaderText = Lang.PTU + " F";
            dgvDaneRaportow.Columns["PTUG"].HeaderText = Lang.PTU + " G";
            dgvDaneRaportow.Columns["PTUAFV"].HeaderText = Lang.PTU + " AFV";
            dgvDaneRaportow.Columns["PTUBFV"].HeaderText = Lang.PTU + " BFV";
            dgvDaneRaportow.Columns["PTUCFV"].HeaderText = Lang.PTU + " CFV";
            dgvDaneRaportow.Columns["PTUDFV"].HeaderText = Lang.PTU + " DFV";
            dgvDaneRaportow.Columns["PTUEFV"].HeaderText = Lang.PTU + " EFV";
            dgvDaneRaportow.Columns["PTUFFV"].HeaderText = Lang.PTU + " FFV";
            dgvDaneRaportow.Columns["PTUGFV"].HeaderText = Lang.PTU + " GFV";

            // Kept so that the indexes stored in row Tags point into the same list pokazRaport
            // later reads.
            daneRaportow = objects;
            dgvDaneRaportow.Rows.Clear();
            foreach (Form1.daneDoPodsumowania dd in objects)
            {
                // Only the first object named PMDailyFiscalReport is used. An entry without one
                // adds no row and nothing to any total.
                Telnelix.Object obj = null;
                foreach (Telnelix.Object o in dd.obiekty)
                {
                    if (o.Name.Equals("PMDailyFiscalReport"))
                    {
                        obj = o;
                        break;
                    }
                }
                if (obj != null)
                {
                    // Each value stays "" if its property is missing. For the numeric ones that
                    // later makes Parse throw.
                    String nettoPodsumowanie = "";
                    String vatPodsumowanie = "";
                    String brutto = "";
                    String vat = "";
                    String netto = "";
                    String bruttos = "";
                    String nettoFV = "";
                    String vatPodsumowanieFV = "";
                    String bruttoPodsumowanieFV = "";
                    String vatFV = "";
                    String paragon = "";
                    String faktura = "";
                    String paragonAnulowany = "";
                    String fakturaAnulowana = "";
                    String sumaAnulowanychParagonow = "";
                    string sumaAnulowanychFaktur = "";
                    String stawki = "";
                    String dataRaportu = "";
                    String numer = "";
                    // Every value is read as display text through memoryViewer.pobierzWartosc.
                    // Per-letter tables arrive as comma-separated lists.
                    foreach (Telnelix.Property pro in obj.Properies)
                    {
                        switch (pro.Name)
                        {
                            case "OtherReportData.DailyReportNo":
                                numer = memoryViewer.pobierzWartosc(pro);
                                break;
                            case "RcptTotalizers.tabTot":
                                brutto = memoryViewer.pobierzWartosc(pro);
                                break;
                            case "RcptTotalizers.tabTax":
                                vat = memoryViewer.pobierzWartosc(pro);
                                break;
                            case "RcptTotalizers.tabNetto":
                                netto = memoryViewer.pobierzWartosc(pro);
                                break;
                            case "RcptTotalizers.TotTax":
                                vatPodsumowanie = memoryViewer.pobierzWartosc(pro);
                                break;
                            case "RcptTotalizers.TotSuma":
                                nettoPodsumowanie = memoryViewer.pobierzWartosc(pro);
                                break;
                            case "InvoicesTotalizers.tabTot":
                                bruttos = memoryViewer.pobierzWartosc(pro);
                                break;
                            case "InvoicesTotalizers.tabTax":
                                vatFV = memoryViewer.pobierzWartosc(pro);
                                break;
                            case "InvoicesTotalizers.tabNetto":
                                nettoFV = memoryViewer.pobierzWartosc(pro);
                                break;
                            case "InvoicesTotalizers.TotTax":
                                vatPodsumowanieFV = memoryViewer.pobierzWartosc(pro);
                                break;
                            case "InvoicesTotalizers.TotSuma":
                                bruttoPodsumowanieFV = memoryViewer.pobierzWartosc(pro);
                                break;
                            case "OtherReportData.ReceiptNo":
                                paragon = memoryViewer.pobierzWartosc(pro);
                                break;
                            case "OtherReportData.InvoiceNo":
                                faktura = memoryViewer.pobierzWartosc(pro);
                                break;
                            case "OtherReportData.ReceiptCancelNo":
                                paragonAnulowany = memoryViewer.pobierzWartosc(pro);
                                break;
                            case "OtherReportData.InvoiceCancelNo":
                                fakturaAnulowana = memoryViewer.pobierzWartosc(pro);
                                break;
                            case "OtherReportData.ReceiptCancelAmount":
                                sumaAnulowanychParagonow = memoryViewer.pobierzWartosc(pro);
                                break;
                            case "OtherReportData.InvoiceCancelAmount":
                                sumaAnulowanychFaktur = memoryViewer.pobierzWartosc(pro);
                                break;
                            // Either property name fills the rate list. If both appear, the later
                            // one in the property order wins.
                            case "OtherReportData.CurrentTaxRates.m_taxLevelsTable":
                            case "OtherReportData.CurrentTaxRates.taxLevelsTable":
                                stawki = memoryViewer.pobierzWartosc(pro);
                                break;
                            case "ObjectDateTime":
                                // Every occurrence of ".000" is removed from the date text before
                                // it is stored and compared.
                                dataRaportu = memoryViewer.pobierzWartosc(pro).Replace(".000", "");
                                break;
                            case "OtherReportData.UniqueNumber":
                                String data = memoryViewer.pobierzWartosc(pro);
                                // Numbers are compared as exact strings, so the same number seen
                                // in several reports is kept once.
                                if(!numeryUnikatowe.Contains(data))
                                {
                                    this.numeryUnikatowe.Add(data);
                                }
                                break;
                        }
                    }

                    if (String.IsNullOrWhiteSpace(pierwszaData))
                    {
                        pierwszaData = dataRaportu;
                    }

                    // With ostatniaData still null, CompareTo returns a positive value, so the
                    // first report always sets it.
                    if (dataRaportu.CompareTo(ostatniaData) > 0)
                    {
                        ostatniaData = dataRaportu;
                    }

                    // The rate list gives the order of the letters. Index i pairs rate i with the
                    // i-th value of each amount table.
                    String[] pojedynczeStawki = stawki.Split(',');
                    for (int i = 0; i < pojedynczeStawki.Length; i++)
                        pojedynczeStawki[i] = pojedynczeStawki[i].Trim();
                    // The new row is the last one, so it is fetched by RowCount - 1 right after
                    // being added.
                    dgvDaneRaportow.Rows.Add();
                    DataGridViewRow dgvr = dgvDaneRaportow.Rows[dgvDaneRaportow.RowCount - 1];
                    // IndexOf returns the first matching position, so an entry repeated in the
                    // list points at its first occurrence.
                    dgvr.Tag = objects.IndexOf(dd);
                    //SPRZEDAŻ
                    dgvr.Cells["SumaPlatnosci"].Value = wartoscLiczby((dd.sumaPlatnosci / 100.0));
                    // dd.sumaPlatnosci is added unscaled. Only the displayed cell value is divided
                    // by 100.
                    sumaPlatnosci += dd.sumaPlatnosci;
                    dgvr.Cells["NumerRD"].Value = numer;
                    // Receipt, invoice and cancelled counts are shown as read, unformatted, and
                    // summed as integers.
                    dgvr.Cells["Paragony"].Value = paragon;
                    sumaParagonow += ulong.Parse(paragon);
                    dgvr.Cells["Faktury"].Value = faktura;
                    sumaFaktur += ulong.Parse(faktura);

                    dgvr.Cells["ParagonyAnulowane"].Value = paragonAnulowany;
                    ogolnaSumaAnulowanychParagonow += ulong.Parse(paragonAnulowany);
                    dgvr.Cells["FakturyAnulowane"].Value = fakturaAnulowana;
                    ogolnaSumaAnulowanychFaktur += ulong.Parse(fakturaAnulowana);

                    dgvr.Cells["PASuma"].Value = wartoscLiczby(sumaAnulowanychParagonow);
                    wartoscAnulowanychParagonow += ulong.Parse(sumaAnulowanychParagonow);

                    dgvr.Cells["FASuma"].Value = wartoscLiczby(sumaAnulowanychFaktur);
                    wartoscAnulowanychFaktur += ulong.Parse(sumaAnulowanychFaktur);

                    // Shown value and running total come from the same two properties. Example:
                    // TotTax "150" and invoice TotTax "50" display "2.00" (with the culture's
                    // decimal separator) and add 200 to sumaVat.
                    dgvr.Cells["LacznaPTU"].Value = wartoscLiczby(((Double.Parse(vatPodsumowanie) + Double.Parse(vatPodsumowanieFV))/100.0));
                    sumaVat += ((ulong.Parse(vatPodsumowanieFV) + ulong.Parse(vatPodsumowanie)));
                    dgvr.Cells["ŁącznaNależność"].Value = wartoscLiczby(((Double.Parse(nettoPodsumowanie) + Double.Parse(bruttoPodsumowanieFV)) / 100.0));
                    // The total due is receipt TotSuma plus invoice TotSuma, still in unscaled
                    // units.
                    lacznaNaleznosc += ulong.Parse(nettoPodsumowanie) + ulong.Parse(bruttoPodsumowanieFV);
                    //SPRZEDAŻ

                    //PARAGON sp.
                    String[] pierwszyZbiór = brutto.Split(',');

                    // This loop runs over the rate count, so each gross table needs at least as
                    // many entries as there are rates. Gross values go only into the per-rate
                    // buckets and are not shown in the grid.
                    for (int i = 0; i < pojedynczeStawki.Length; i++)
                    {
                        dodajDoStawek(pojedynczeStawki[i], pierwszyZbiór[i], daneDlaStawki.typLiczby.bruttoParagon);
                    }

                    pierwszyZbiór = bruttos.Split(',');
                    for (int i = 0; i < pojedynczeStawki.Length; i++)
                    {
                        // Invoice gross totals go into the same per-rate buckets as the receipt
                        // ones, but into the bruttoFaktura counter.
                        dodajDoStawek(pojedynczeStawki[i], pierwszyZbiór[i], daneDlaStawki.typLiczby.bruttoFaktura);
                    }

                    pierwszyZbiór = netto.Split(',');
                    // Only the first seven net entries are shown, as letters A to G. Indexes 0 to
                    // 6 must therefore exist.
                    dgvr.Cells["SpA"].Value = wartoscLiczby(pierwszyZbiór[0]);
                    dgvr.Cells["SpB"].Value = wartoscLiczby(pierwszyZbiór[1]);
                    dgvr.Cells["SpC"].Value = wartoscLiczby(pierwszyZbiór[2]);
                    dgvr.Cells["SpD"].Value = wartoscLiczby(pierwszyZbiór[3]);
                    dgvr.Cells["SpE"].Value = wartoscLiczby(pierwszyZbiór[4]);
                    dgvr.Cells["SpF"].Value = wartoscLiczby(pierwszyZbiór[5]);
                    dgvr.Cells["SpG"].Value = wartoscLiczby(pierwszyZbiór[6]);

                    // This loop runs over the net table length, so the rate list must be at least
                    // as long as the table. Every entry counts toward sumaNetto, not only the
                    // seven shown.
                    for (int i = 0; i < pierwszyZbiór.Length; i++)
                    {
                        sumaNetto += ulong.Parse(pierwszyZbiór[i]);
                        dodajDoStawek(pojedynczeStawki[i], pierwszyZbiór[i], daneDlaStawki.typLiczby.nettoParagon);
                    }

                    pierwszyZbiór = nettoFV.Split(',');
                    dgvr.Cells["SpAFV"].Value = wartoscLiczby(pierwszyZbiór[0]);
                    dgvr.Cells["SpBFV"].Value = wartoscLiczby(pierwszyZbiór[1]);
                    dgvr.Cells["SpCFV"].Value = wartoscLiczby(pierwszyZbiór[2]);
                    dgvr.Cells["SpDFV"].Value = wartoscLiczby(pierwszyZbiór[3]);
                    dgvr.Cells["SpEFV"].Value = wartoscLiczby(pierwszyZbiór[4]);
                    dgvr.Cells["SpFFV"].Value = wartoscLiczby(pierwszyZbiór[5]);
                    dgvr.Cells["SpGFV"].Value = wartoscLiczby(pierwszyZbiór[6]);

                    for (int i = 0; i < pierwszyZbiór.Length; i++)
                    {
                        // Invoice net values go into the same sumaNetto as receipt net values, so
                        // the summary gets one combined net figure.
                        sumaNetto += ulong.Parse(pierwszyZbiór[i]);
                        dodajDoStawek(pojedynczeStawki[i], pierwszyZbiór[i], daneDlaStawki.typLiczby.nettoFaktura);
                    }
                    pierwszyZbiór = vat.Split(',');
                    // Per-letter tax values are shown and added per rate only. sumaVat comes from
                    // the TotTax totals above instead.
                    dgvr.Cells["PTUA"].Value = wartoscLiczby(pierwszyZbiór[0]);
                    dgvr.Cells["PTUB"].Value = wartoscLiczby(pierwszyZbiór[1]);
                    dgvr.Cells["PTUC"].Value = wartoscLiczby(pierwszyZbiór[2]);
                    dgvr.Cells["PTUD"].Value = wartoscLiczby(pierwszyZbiór[3]);
                    dgvr.Cells["PTUE"].Value = wartoscLiczby(pierwszyZbiór[4]);
                    dgvr.Cells["PTUF"].Value = wartoscLiczby(pierwszyZbiór[5]);
                    dgvr.Cells["PTUG"].Value = wartoscLiczby(pierwszyZbiór[6]);

                    for (int i = 0; i < pierwszyZbiór.Length; i++)
                    {
                        dodajDoStawek(pojedynczeStawki[i], pierwszyZbiór[i], daneDlaStawki.typLiczby.vatParagon);
                    }
                    //PARAGON sp.

                    //FAKTURA sp.
                    pierwszyZbiór = vatFV.Split(',');
                    // Invoice tax per letter fills the FV columns and the vatFaktura counters. It
                    // follows the same seven-entry and rate-length rules as the receipt tables.
                    dgvr.Cells["PTUAFV"].Value = wartoscLiczby(pierwszyZbiór[0]);
                    dgvr.Cells["PTUBFV"].Value = wartoscLiczby(pierwszyZbiór[1]);
                    dgvr.Cells["PTUCFV"].Value = wartoscLiczby(pierwszyZbiór[2]);
                    dgvr.Cells["PTUDFV"].Value = wartoscLiczby(pierwszyZbiór[3]);
                    dgvr.Cells["PTUEFV"].Value = wartoscLiczby(pierwszyZbiór[4]);
                    dgvr.Cells["PTUFFV"].Value = wartoscLiczby(pierwszyZbiór[5]);
                    dgvr.Cells["PTUGFV"].Value = wartoscLiczby(pierwszyZbiór[6]);

                    for (int i = 0; i < pierwszyZbiór.Length; i++)
                    {
                        dodajDoStawek(pojedynczeStawki[i], pierwszyZbiór[i], daneDlaStawki.typLiczby.vatFaktura);
                    }
                    //FAKTURA sp.
                }
            }
            // Taken from the first and last grid rows, so they follow the input list order, not
            // the report numbers. If no entry yields a row, both numbers stay empty.
            if (dgvDaneRaportow.RowCount > 0)
            {
                // The numbers are taken from the cells as they were written, so they are whatever
                // text the reports held.
                pierwszyNumer = dgvDaneRaportow.Rows[0].Cells["NumerRD"].Value.ToString();
                ostatniNumer = dgvDaneRaportow.Rows[dgvDaneRaportow.RowCount - 1].Cells["NumerRD"].Value.ToString();
            }
        }

        /// <summary>
        /// Used where the caller has already divided by 100. It only formats with two decimals in
        /// the current culture.
        /// </summary>
        String wartoscLiczby(double x)
        {
            return String.Format("{0:0.00}", (x));
        }

        /// <summary>
        /// Parses the raw integer text, divides by 100 and formats with two decimals. Example:
        /// "12345" becomes 123.45, written with the current culture's decimal separator.
        /// </summary>
        String wartoscLiczby(String x)
        {
            return String.Format("{0:0.00}", (Double.Parse(x) / 100.0));
        }
        
        /// <summary>
        /// The same list the constructor received. Row Tags are indexes into it.
        /// </summary>
        List<Form1.daneDoPodsumowania> daneRaportow;

        /// <summary>
        /// numer is a row's Tag, an index into daneRaportow. An empty string from wydrukDokumentu
        /// is treated as unreadable report data and reported through blad instead of opening the
        /// print dialog.
        /// </summary>
        private void pokazRaport(int numer)
        {
            String wydruk = memoryViewer.wydrukDokumentu(daneRaportow[numer].obiekty, daneZKW, -1, NIP, numerUnikatowy);
            if (wydruk != "")
                new wydruki(true, new string[]{wydruk},"",false, false, false).ShowDialog(this);
            else 
                blad(Lang.Blad_danych_raportu_dobowego);
        }

        /// <summary>
        /// Shows s in a modal error box owned by this form, with the localized error title.
        /// </summary>
        private void blad(String s)
        {
            String tytuł = Lang.Blad;
            MessageBox.Show(this, s, tytuł, MessageBoxButtons.OK, MessageBoxIcon.Error);
        } 

        private void DaneRaportuOkresowego_Shown(object sender, EventArgs e)
        {

        }

        private void BOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void dgvDaneRaportow_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column 0 is the image column. RowIndex is -1 for a header click, which the check
            // excludes.
            if (e.ColumnIndex == 0 && e.RowIndex >= 0)
            {
                // Each row's Tag holds the index in daneRaportow of the entry it was built from,
                // because entries without a PMDailyFiscalReport object add no row.
                pokazRaport((int)dgvDaneRaportow.Rows[e.RowIndex].Tag);
            }
        }

        /// <summary>
        /// Labels for the range are "number / date". With no rows, both numbers and dates are empty
        /// (a null ostatniaData concatenates as empty), so each label becomes " / ".
        /// </summary>
        private void BPodsumowanie_Click(object sender, EventArgs e)
        {
            new podsumowanieDlaOnline(pierwszyNumer + " / " + pierwszaData, ostatniNumer+ " / " + ostatniaData, sumyDlaStawek, sumaParagonow, ogolnaSumaAnulowanychParagonow, wartoscAnulowanychParagonow, sumaFaktur, ogolnaSumaAnulowanychFaktur, wartoscAnulowanychFaktur, sumaVat, sumaNetto, lacznaNaleznosc, numeryUnikatowe, sumaPlatnosci).ShowDialog(this);
        }

        /// <summary>
        /// Running total of dd.sumaPlatnosci across the rows, unscaled and signed, passed as the
        /// last summary argument.
        /// </summary>
        private long sumaPlatnosci;
    }
}
