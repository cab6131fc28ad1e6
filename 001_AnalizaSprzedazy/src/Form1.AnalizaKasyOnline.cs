/*
 * Reads the electronic journal of an online cash register from one or more memory files and turns
 * its records into sale documents, payment lines, hourly totals and daily report fragments. A
 * first pass only opens each file through the Telnelix service to size the progress splash. A
 * second pass walks every record index of each file and dispatches each object of the record by
 * its Name. A receipt, invoice, taxi ride or package printout is built in one Paragon from its
 * begin object to PMDocumentEnd. Daily reports, and a synthesized summary for a day still open at
 * the end of a file, go with all shared locals by ref to dolaczFragmentRaportu.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using Microsoft.Win32.TaskScheduler;
using System.Linq;
using System.Management;
using System.Drawing.Drawing2D;
using System.Text.RegularExpressions;
using System.Net.Mail;
using System.Net.Mime;
using System.Drawing.Printing;
using Telnelix;

namespace AnalizaSprzedazy
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Handles the paths in pliki in the given order. All locals declared before the try are
        /// shared by every file and every record. So a value such as waluta, stawkiVAT, nip or
        /// model read from one record stays in force for later records and later files until
        /// another record overwrites it.
        /// </summary>
        private void analizaDanychZKasyOnline(string[] pliki)
        {
            // Maps the VAT number stored in a record to its letter, from 1 for A up to 7 for G.
            // Any other integer, such as 0 or 8, keeps the default A. Text that is not an integer
            // makes int.Parse throw, which ends the whole run through the outer catch.
            string literaStawkiVAT(string stawkaVatTowaru)
            {
                string x = "A";
                switch (int.Parse(stawkaVatTowaru))
                {
                    case 1: x = "A"; break;
                    case 2: x = "B"; break;
                    case 3: x = "C"; break;
                    case 4: x = "D"; break;
                    case 5: x = "E"; break;
                    case 6: x = "F"; break;
                    case 7: x = "G"; break;
                }
                return x;
            }
			// Daily report values kept as text. They are filled from PMDailyFiscalReport
			// properties, or recomputed after a file whose day is still open, and then passed by
			// ref to dolaczFragmentRaportu. That method may change them before the next fragment.
			string anulP = "0";
                // Filled from OtherReportData.ReceiptCancelAmount of the daily report.
                string sumaAnulowanychParagonow = "";
                // Only handed by ref to dolaczFragmentRaportu; nothing in this method changes it.
                string nr1 = "1";
                // Filled from ReceiptNo and InvoiceNo of the daily report. For an open day they
                // are recomputed from the last receipt and invoice numbers collected, with 0 when
                // there is none.
                string ilPar = "0", ilFak = "";
                // anulF comes from InvoiceCancelNo and anulPChr from InvoiceCancelAmount of the
                // daily report. For an open day, anulF is recounted from the cancelled documents
                // collected.
                string anulF = "", anulPChr = "";
                // Filled from OtherReportData.NumberOfPM.
                string numerPChr = "";
                // Filled from OtherReportData.UniqueNumber of the daily report.
                string numerUnikatowy = "";
                // Set from DailyReportNo of every receipt, invoice, taxi and non-fiscal begin and
                // of each daily report, so it holds the number of the day seen last.
                string numerDoby = "";
                // End of the day as a date and a time. The ObjectDateTime of a daily report fills
                // them only while koniecDoby is empty. For an open day they come from the last
                // collected document.
                string koniecDoby = "", koniecDobyC = "";
                // Start of the day, from firstReceipt of the daily report or, for an open day,
                // from the first collected document.
                string poczatekDoby = "", poczatekDobyC = "";
                // Last receipt of the day, from lastReceipt of the daily report. For an open day
                // they are copied from koniecDoby and koniecDobyC.
                string ostatniParagonDoby = "", ostatniParagonDobyC = "";
                // model comes from fiscalization or from a protected memory change. nip comes from
                // those records or from the daily report. waluta comes from a document total or
                // the daily report and is appended to basic payment names.
                string model = "", poczatkowyNIP = "", nip = "", waluta = "", podpisDoby = "";
                // Tax rate table as text. It is replaced by every receipt, invoice, taxi or daily
                // report object that carries one.
                string stawkiVAT = "";
                // Running sum, in currency units, of the Balance of every counted document total,
                // divided by 100.
                double sumaWartosci = 0;
                // Counts positions with a negative quantity on documents not cancelled as a whole,
                // that is, positions voided inside a finished receipt.
                int anulowanychPozycjiNaZakonczonychParagonach = 0;
                // Non-empty while a day is open. Each receipt, invoice, taxi or non-fiscal begin
                // sets it from DailyReportNo, and each daily report clears it. If it is still set
                // after a file, a summary fragment is built for that day.
                string numerOtwartejDoby = "";

                // First and last record index processed. pJPK takes an index only while it is 0,
                // and kJPK follows every index. Both go by ref to dolaczFragmentRaportu.
                int pJPK = 0;
                int kJPK = 0;

                      // Only handed by ref to dolaczFragmentRaportu.
                      bool dodajRaport = false;
                
                    // These flags become true when at least one position passes the name filter,
                    // the VAT filter or the hour filter. They travel by ref with the report data.
                    bool wystapilaNazwa = false;
                    bool wystapilaStawka = false;
                    bool jestWPodanychGodzinach = false;

                // Documents collected in record order. PMDocumentEnd appends to it,
                // dolaczFragmentRaportu receives it by ref, and the open-day summary reads it from
                // both ends.
                List<Paragon> listaParagonow = new List<Paragon>();
                // Raw TotSuma texts of the receipt and invoice totalizers taken from the daily
                // report.
                string sumaNaleznosciParagony = "";
                string sumaNaleznosciFaktury = "";
                // Path of the file currently being read; it is passed to dolaczFragmentRaportu
                // with each fragment.
                string nazwaBiezacegoPliku = null;
                // Per-hour sales totals and document counts, indexed 0 to 23 by the hour of a
                // document total's time.
                double[] sprzedazGodzinowa = null;
                int[] iloscParagonowGodzinowa = null;
                
                Encoding enc = Encoding.UTF8;

            // Cleared on every call; each corrupted record adds its date here once.
            listaUszkodzonychJPK = new List<string>();
            // When sprawdzMemService returns null, the method returns before reading anything and
            // before the try, so no stop or message follows.
            Telnelix.MemSerivice memService = sprawdzMemService(daneZKasyWirtualnej);
            if (memService == null) return;
            string pokaz = "";
            try
            {
                // The service is started once for all files. The catch stops it, and finally stops
                // it again.
                memService.Start();
                // sumaDokumentow becomes the splash maximum. procentyPM is the running progress
                // value, advanced once per record across all files.
                int sumaDokumentow = 0, procentyPM = 0;
                // First pass: each file is opened only to read its first and last record index.
                // For a file with records 100 to 250, 150 is added to the splash maximum.
                foreach (var nazwaPlikuWOtwartejKodanie in pliki)
                {
                    serviceOpenPMFile(memService, nazwaPlikuWOtwartejKodanie);
                    int biezPMJPK = memService.GetFirstJpkNumber();
                    int ostPMJPK = memService.GetLastJpkNumber();
                    sumaDokumentow += ostPMJPK - biezPMJPK;
                    serviceClosePMFile(memService);
                }

                // The busy loop ends as soon as t1.IsAlive is true. The 200 ms pause then follows
                // before the splash text and range are set.
                t1.Start();
                while (true)
                {
                    if (t1.IsAlive) break;
                }
                Thread.Sleep(200);
                ustawSplash(Lang.Czekaj_trwa_odczyt, 0, sumaDokumentow);
                // Second pass: each file is opened again and read record by record, from its first
                // to its last index inclusive.
                foreach (var nazwaPlikuWOtwartejKodanie in pliki)
                {
                    nazwaBiezacegoPliku = nazwaPlikuWOtwartejKodanie;
                    serviceOpenPMFile(memService, nazwaPlikuWOtwartejKodanie);
                    int pierwszyPM = memService.GetFirstJpkNumber();
                    int ostatniPM = memService.GetLastJpkNumber();


                    // The hourly arrays are recreated, zero-filled, at the start of each file.
                    // Between two daily reports of one file they keep adding up.
                    sprzedazGodzinowa = new double[24];
                    for (int b = 0; b < sprzedazGodzinowa.Length; b++)
                    {
                        sprzedazGodzinowa[b] = 0;
                    }
                    iloscParagonowGodzinowa = new int[24];
                    for (int b = 0; b < iloscParagonowGodzinowa.Length; b++)
                    {
                        iloscParagonowGodzinowa[b] = 0;
                    }
                    // Each record index holds one whole document as a list of objects. So po, the
                    // flags and the package payment list below are declared fresh for every index.
                    for (int bizPMJPK = pierwszyPM; bizPMJPK <= ostatniPM; bizPMJPK++)
                    {
                        // Checked before each record. When the splash was closed, the message is
                        // appended to pokaz and the method returns. finally still stops the
                        // service and shows pokaz.
                        if (splash.koniec)
                        {
                            pokaz += Lang._Odczyt_zostal_przerwany;
                            return;
                        }
                        string komunikat = "";

                        // Advances the splash by one for each record, with an empty message.
                        ustawSplash(komunikat, procentyPM++, 0);

                        if (pJPK == 0) pJPK = bizPMJPK;
                        kJPK = bizPMJPK;

                        // All objects stored under this record index, in stored order: for example
                        // a begin, positions, payments, a total and PMDocumentEnd.
                        List<Telnelix.Object> naglowek = memService.GetJpkDocument(bizPMJPK);
                        bool anulowane = false;
                        bool czyPotrzebujePodpis = false;
                        string lineData = "";
                        // Document being built. It stays null until a begin object, a
                        // number-filter hit or a first article creates it. Advances, discounts,
                        // payments, totals and document ends are skipped while it is null.
                        Paragon po = null;


                        // Set by PMContainerPayment. When it is still false at PMDocumentEnd of a
                        // fiscal document, the amount is read from the document's printout
                        // instead.
                        bool jestEdetPlatnosci = false;
                        bool dodajDokument = false;
                        // Section flags for the text lines of a package printout. They tell which
                        // headed section the following lines belong to: issued packaging, received
                        // packaging, or payment settlement.
                        bool jestZwrotDoParagonu = false;
                        bool wystapilaCzescKasy = false;
                        bool jestOpakowaniaZwrotne = false;
                        // Keeps a ZAPŁACONO or RESZTA line whose last word was not a number, so it
                        // can be prefixed to the next text line.
                        string liniaZPaliwem = "";

                        // Payment lines read from printout text. A package begin adds the first,
                        // empty entry.
                        List<LiniaPlatnosci> pozycjeRetroPlatnosci = new List<LiniaPlatnosci>();
                        string ostatniaNazwaRetro = "";
                        string ostatniatresc = "";
                        // Protected memory number, 1 unless the record's first object is a
                        // PMProtectedMemoryChange. It is used for bitmaps and for rendering the
                        // document printout.
                        int numerPamieci = 1;

                        foreach (Telnelix.Object doc in naglowek)
                        {
                            // naglowek
                            if (doc.Name.Equals("PMCorruptedJPKID"))
                            {
                                // A corrupted object contributes only its ObjectDateTime date and
                                // is not analysed further.
                                string data = "";
                                foreach (Telnelix.Property p in doc.Properies)
                                {
                                    if ("ObjectDateTime".Equals(p.Name))
                                    {
                                        data = memoryViewer.pobierzWartosc(p);
                                        break;
                                    }
                                }
                                // poprawDate returns the date as element 0, or null. On null,
                                // symbolNiezakonczonejDoby is stored instead, and each value
                                // enters the list once.
                                string[] data2 = memoryViewer.poprawDate(data);
                                if (data2 != null)
                                    data = data2[0];
                                else
                                    data = symbolNiezakonczonejDoby;

                                if (!listaUszkodzonychJPK.Contains(data)) listaUszkodzonychJPK.Add(data);

                            }
                            else
                            {
                                // These two checks read the record's first object rather than doc,
                                // so they run again for every non-corrupted object of the record.
                                if (naglowek[0].Name.Equals("PMProtectedMemoryChange"))
                                {
                                    foreach (var p in naglowek[0].Properies)
                                    {
                                        if (p.Name.Equals("DataProtectedMemoryChange.ProtectedMemoryNumber"))
                                        {
                                            numerPamieci = int.Parse(memoryViewer.pobierzWartosc(p));
                                            break;
                                        }
                                    }
                                }
                                if (naglowek.Count > 0 && "PMGraphicsChangeBegin".Equals(naglowek[0].Name))
                                {
                                    memoryViewer.dodajBitmape(naglowek, bizPMJPK, numerPamieci);
                                }
                                // With the document number filter on, the first object whose
                                // property ends in PrintoutNumber with a positive value opens a
                                // Paragon carrying that number. Objects after that skip this test,
                                // because dodajDokument is then true.
                                if (jestFiltrNumerowDokumentow && !dodajDokument)
                                {
                                    int numerP = 0;
                                    foreach (var p in doc.Properies)
                                    {
                                        if (p.Name.EndsWith("PrintoutNumber"))
                                        {
                                            numerP = int.Parse(memoryViewer.pobierzWartosc(p));
                                            break;
                                        }
                                    }
                                    if (numerP > 0)
                                    {
                                        po = new Paragon();
                                        po.numerWydruku = numerP;
                                        dodajDokument = true;
                                    }
                                    else dodajDokument = false;
                                }
                                // Receipt and invoice articles and returnable package lines use
                                // property names from either the
                                // NationalBaseDataRcptPositionCommon or the RcptInvPositionCommon
                                // layout, so each case lists both.
                                if (doc.Name.Equals("PMRcptPositionArticle") || doc.Name.Equals("PMInvPositionArticle") ||
                                    doc.Name.Equals("PMRcptInvPositionPackage"))
                                {
                                    string nazwa = "", vatNo = "", cena = "", wartosc = "", ilosc = "", nieuzyte = "", canceled = "", opakowanie = "";
                                    LiniaParagonowa lp = new LiniaParagonowa();
                                    foreach (var p in doc.Properies)
                                    {
                                        switch (p.Name)
                                        {
                                            case "NationalBaseDataRcptPositionCommon.ArticleName":
                                            case "RcptInvPositionCommon.ArticleName": nazwa = memoryViewer.pobierzWartosc(p); break;
                                            case "NationalBaseDataRcptPositionCommon.VatNo":
                                            case "RcptInvPositionCommon.VatNo": vatNo = memoryViewer.pobierzWartosc(p); break;
                                            case "ObjectDateTime": lineData = memoryViewer.pobierzWartosc(p).Replace(".000", ""); break;
                                            case "NationalBaseDataRcptPositionCommon.QuantityValue":
                                            case "RcptInvPositionCommon.QuantityValue": ilosc = memoryViewer.pobierzWartosc(p); break;
                                            case "NationalBaseDataRcptPositionCommon.Price":
                                            case "RcptInvPositionCommon.Price": cena = memoryViewer.pobierzWartosc(p); break;
                                            case "NationalBaseDataRcptPositionCommon.Brutto":
                                            case "RcptInvPositionCommon.Brutto": wartosc = memoryViewer.pobierzWartosc(p); break;
                                            case "NationalBaseDataRcptPositionCommon.QuantityPrecision":
                                            case "RcptInvPositionCommon.QuantityPrecision": nieuzyte = memoryViewer.pobierzWartosc(p); break;
                                            case "NationalBaseDataRcptPositionCommon.Flags.StornoMarker":
                                            case "RcptInvPositionCommon.Flags.StornoMarker": canceled = memoryViewer.pobierzWartosc(p); break;
                                            case "NationalBaseDataRcptPositionCommon.Flags.ReturnMarker":
                                            case "RcptInvPositionCommon.Flags.ReturnMarker": opakowanie = memoryViewer.pobierzWartosc(p); break;
                                        }
                                    }
                                    // An article with no begin object before it still gets a
                                    // Paragon whose first and last record index is this record.
                                    if (po == null)
                                    {
                                        po = new Paragon();
                                        po.poczatekWydruku = po.koniecWydruku = bizPMJPK;
                                        dodajDokument = true;
                                    }
                                    
                                    LiniaParagonowa pozycja2 = lp;
                                    pozycja2.nazwa = nazwa;
                                    string x = literaStawkiVAT(vatNo);

                                    pozycja2.stawka = x;
                                    // Price and value are stored in hundredths, so a stored 1999
                                    // gives 19.99.
                                    lp.cena = GetDouble(cena, 0)/100.0;
                                    lp.wartosc = GetDouble(wartosc, 0) / 100.0;
                                    // Quantity is stored as an integer with QuantityPrecision
                                    // decimal places. The divisor is kolumna_pJPK multiplied into
                                    // 1 once per place, and precision 0 leaves it at 1. A
                                    // non-integer precision makes int.Parse throw.
                                    int prec = int.Parse(nieuzyte);
                                    int rpoz = 1;
                                    for (int i = 0; i < prec; i++)
                                        rpoz *= kolumna_pJPK;
                                    lp.ilosc = GetDouble(ilosc, 0) / rpoz;
                                    // Package lines go to listaZwrotow, with quantity and value
                                    // negated when ReturnMarker is true. Their names enter
                                    // wszystkieOpakowania once each.
                                    if (doc.Name.Equals("PMRcptInvPositionPackage"))
                                    {
                                        if (opakowanie.Equals("true"))
                                        {
                                            lp.ilosc = -lp.ilosc;
                                            lp.wartosc = -lp.wartosc;
                                        }
                                       
                                        po.listaZwrotow.Add(lp);
                                        if (!wszystkieOpakowania.Contains(nazwa)) wszystkieOpakowania.Add(nazwa);

                                    }
                                    else
                                    {
                                        // Article names enter wszystkieNazwy once each. A storno
                                        // line is negated, so it offsets the earlier sale of the
                                        // same article when positions are summed.
                                        if (!wszystkieNazwy.Contains(nazwa)) wszystkieNazwy.Add(nazwa);
                                        if (canceled.Equals("true"))
                                        {
                                            lp.ilosc = -lp.ilosc;
                                            lp.wartosc = -lp.wartosc;
                                        }
                                        po.listaPozycji.Add(lp);
                                    }
                                }
                                else if (doc.Name.Equals("PMAdvance"))
                                {
                                    if (po != null)
                                    {
                                        // An advance settlement is read only when a document
                                        // already exists.
                                        string nazwaWplaty = "", wartoscWplaty = "", zaliczkaStorno = "", netto = "", stawkaVat = "";
                                        foreach (var p in doc.Properies)
                                        {
                                            switch (p.Name)
                                            {
                                                case "AdvanceName": nazwaWplaty = memoryViewer.pobierzWartosc(p); break;
                                                case "AdvanceValue": wartoscWplaty = memoryViewer.pobierzWartosc(p); break;
                                                case "Flags.StornoMarker": zaliczkaStorno = memoryViewer.pobierzWartosc(p); break;
                                                case "VatNo": stawkaVat = memoryViewer.pobierzWartosc(p); break;
                                            }
                                        }
                                        // The prefix rozliczenie zaliczki: is 21 characters,
                                        // tested case-insensitively through ToLower. Substring(22)
                                        // drops it and the one character after it, leaving the
                                        // item name.
                                        var nazwaTowaru = nazwaWplaty.ToLower().StartsWith("rozliczenie zaliczki:") ? nazwaWplaty.Substring(22) : nazwaWplaty;
                                        // The advance becomes a position with quantity 0 and the
                                        // negated value, marked as an advance settlement. A storno
                                        // advance flips the sign back: AdvanceValue 5000 gives
                                        // -50.00, or 50.00 under storno.
                                        LiniaParagonowa lp = new LiniaParagonowa
                                        {
                                            nazwa = nazwaTowaru,
                                            wartosc = -GetDouble(wartoscWplaty, 0) / 100.0,
                                            stawka = literaStawkiVAT(stawkaVat),
                                            ilosc = 0,
                                            liniaRozliczeniaZaliczki = true
                                        };
                                        if ("true".Equals(zaliczkaStorno))
                                            lp.wartosc = -lp.wartosc;
                                        po.listaPozycji.Add(lp);
                                        // Names of items with advance settlements are gathered
                                        // once each.
                                        if (!towaryZaliczkowane.Contains(lp.nazwa)) towaryZaliczkowane.Add(lp.nazwa);
                                    }
                                }
                                else if (doc.Name.Equals("PMRcptInvPositionDiscSurc"))
                                {
                                    if (po != null)
                                    {
                                        string wartosc = "";
                                        string typ = "";
                                        foreach (var p in doc.Properies)
                                        {
                                            switch (p.Name)
                                            {
                                                case "RcptInvPositionDiscSurc.DiscSurcValue": wartosc = memoryViewer.pobierzWartosc(p); break;
                                                case "RcptInvPositionDiscSurc.DiscSurcType": typ = memoryViewer.pobierzWartosc(p); break;
                                            }
                                        }

                                        // Needs an earlier position: the new line copies the name
                                        // and VAT letter of the last one. With an empty list the
                                        // index is -1 and the access throws, which ends the run
                                        // through the outer catch.
                                        var ostatni = po.listaPozycji[po.listaPozycji.Count - 1];

                                        // The value is parsed as long, cast to int and divided by
                                        // 100 with its stored sign kept, so -150 gives -1.5.
                                        // DiscSurcType is read but does not change the line.
                                        LiniaParagonowa lp = new LiniaParagonowa
                                        {
                                            nazwa = ostatni.nazwa,
                                            stawka = ostatni.stawka,
                                            wartosc = (int)long.Parse(wartosc) / 100.0
                                        };
                                        po.listaPozycji.Add(lp);
                                    }
                                }
                                else if (doc.Name.Equals("PMRcptBegin") || doc.Name.Equals("PMInvoiceBegin"))
                                {
                                    // A receipt or invoice begin resets the per-document flags and
                                    // starts a new Paragon, replacing one opened earlier in this
                                    // record by the number filter.
                                    jestEdetPlatnosci = false;
                                    dodajDokument = true;
                                    czyPotrzebujePodpis = false;
                                    po = new Paragon();
                                    if (doc.Name.Equals("PMInvoiceBegin")) po.toJestFaktura = true;
                                    foreach (var p in doc.Properies)
                                    {
                                        switch (p.Name)
                                        {
                                            case "RcptInvBegin.TaxRates.taxLevelsTable":
                                            case "RcptInvBegin.TaxRates.m_taxLevelsTable":
                                                {
                                                    // Each begin that carries a tax table replaces
                                                    // stawkiVAT for everything read after it.
                                                    stawkiVAT = memoryViewer.pobierzWartosc(p);
                                                    break;
                                                }
                                            // Marks the day as open until a daily report clears
                                            // numerOtwartejDoby.
                                            case "DailyReportNo": numerDoby = numerOtwartejDoby = (memoryViewer.pobierzWartosc(p)); break;
                                            case "ObjectDateTime": lineData = memoryViewer.pobierzWartosc(p).Replace(".000", ""); break;
                                            case "RcptInvBegin.PrintoutNumber":
                                                {
                                                    po.numerWydruku = int.Parse(memoryViewer.pobierzWartosc(p));
                                                    break;
                                                }
                                            // The clerk number and name are joined with a space.
                                            // This gives "number name" only when ClerkNo comes
                                            // before ClerkName among the properties; the other
                                            // order leaves the bare number.
                                            case "RcptInvBegin.ClerkNo": po.kasjer = memoryViewer.pobierzWartosc(p); break;
                                            case "RcptInvBegin.ClerkName": po.kasjer = po.kasjer + " " + memoryViewer.pobierzWartosc(p); break;
                                        }
                                    }
                                    // The record index marks where the document starts; the total
                                    // later sets where it ends.
                                    po.poczatekWydruku = bizPMJPK;
                                }
                                else if (doc.Name.Equals("PMRcptTaxiBegin"))
                                {

                                    // Thirteen slots of raw number, precision and comma texts.
                                    // Tariffs N go to slot N, InitialCharge to the slot at
                                    // kolumna_pJPK, ContractPrice to the slot at kolumna_kJPK, and
                                    // Supplement to slot 12.
                                    taxiPayData[] taxi = new taxiPayData[13];
                                    for (int i = 0; i < taxi.Length; i++)
                                    {
                                        taxi[i] = new taxiPayData();
                                    }
                                    jestEdetPlatnosci = false;
                                    dodajDokument = true;
                                    czyPotrzebujePodpis = false;
                                    po = new Paragon();
                                    foreach (var p in doc.Properies)
                                    {
                                        if (p.Name.StartsWith("[RcptRideData].RegistrationNumber"))
                                        {
                                            // The taxi's registration number is stored on the
                                            // document.
                                            po.numerRejestracyjny = (memoryViewer.pobierzWartosc(p));
                                        }
                                        else if (p.Name.StartsWith("[RcptRideData].InitialCharge"))
                                        {
                                            switch (p.Name)
                                            {
                                                case "[RcptRideData].InitialCharge.number": taxi[kolumna_pJPK].number = memoryViewer.pobierzWartosc(p); break;
                                                case "[RcptRideData].InitialCharge.precision": taxi[kolumna_pJPK].precision = memoryViewer.pobierzWartosc(p); break;
                                                case "[RcptRideData].InitialCharge.comma": taxi[kolumna_pJPK].comma = memoryViewer.pobierzWartosc(p); break;
                                            }
                                        }
                                        else if (p.Name.StartsWith("[RcptRideData].ContractPrice"))
                                        {
                                            switch (p.Name)
                                            {
                                                case "[RcptRideData].ContractPrice.number": taxi[kolumna_kJPK].number = memoryViewer.pobierzWartosc(p); break;
                                                case "[RcptRideData].ContractPrice.precision": taxi[kolumna_kJPK].precision = memoryViewer.pobierzWartosc(p); break;
                                                case "[RcptRideData].ContractPrice.comma": taxi[kolumna_kJPK].comma = memoryViewer.pobierzWartosc(p); break;
                                            }
                                        }
                                        else if (p.Name.StartsWith("[RcptRideData].Supplement"))
                                        {
                                            switch (p.Name)
                                            {
                                                case "[RcptRideData].Supplement.number": taxi[12].number = memoryViewer.pobierzWartosc(p); break;
                                                case "[RcptRideData].Supplement.precision": taxi[12].precision = memoryViewer.pobierzWartosc(p); break;
                                                case "[RcptRideData].Supplement.comma": taxi[12].comma = memoryViewer.pobierzWartosc(p); break;
                                            }
                                        }
                                        else if (p.Name.StartsWith("[RcptRideData].Tariffs"))
                                        {
                                            // The tariff number is every digit of the property
                                            // name joined: "[RcptRideData].Tariffs
                                            // 3.ChargePerKm.number" gives 3. The exact names below
                                            // then choose the field.
                                            int taryfaNr = int.Parse(Regex.Replace(p.Name, "[^0-9]", ""));

                                            if (p.Name.Equals(String.Format("[RcptRideData].Tariffs {0}.ChargePerKm.number", taryfaNr)))
                                            {
                                                taxi[taryfaNr].number = memoryViewer.pobierzWartosc(p); ;
                                            }
                                            else if (p.Name.Equals(String.Format("[RcptRideData].Tariffs {0}.ChargePerKm.precision", taryfaNr)))
                                            {
                                                taxi[taryfaNr].precision = memoryViewer.pobierzWartosc(p); ;
                                            }
                                            else if (p.Name.Equals(String.Format("[RcptRideData].Tariffs {0}.ChargePerKm.comma", taryfaNr)))
                                            {
                                                taxi[taryfaNr].comma = memoryViewer.pobierzWartosc(p); ;
                                            }
                                        }
                                        else
                                        {
                                            switch (p.Name)
                                            {
                                                case "RcptInvBegin.TaxRates.taxLevelsTable":
                                                case "RcptInvBegin.TaxRates.m_taxLevelsTable":
                                                    {
                                                        stawkiVAT = memoryViewer.pobierzWartosc(p);
                                                        break;
                                                    }
                                                case "DailyReportNo": numerDoby = numerOtwartejDoby = (memoryViewer.pobierzWartosc(p)); break;
                                                case "ObjectDateTime": lineData = memoryViewer.pobierzWartosc(p).Replace(".000", ""); break;
                                                case "RcptInvBegin.PrintoutNumber":
                                                    {
                                                        po.numerWydruku = int.Parse(memoryViewer.pobierzWartosc(p));
                                                        break;
                                                    }
                                            }
                                        }
                                    }
                                    po.poczatekWydruku = bizPMJPK;
                                    // Every slot whose number parses to a non-zero value becomes
                                    // one position of quantity 1 and VAT letter A. When comma is
                                    // true, the value is divided by kolumna_pJPK raised to
                                    // precision; otherwise the raw number is used.
                                    for (int i = 0; i < taxi.Length; i++)
                                    {
                                        if (!string.IsNullOrEmpty(taxi[i].number))
                                        {
                                            double wartoscLicznika = GetDouble(taxi[i].number, 0);
                                            if (wartoscLicznika != 0)
                                            {
                                                int mnoznik = 1;
                                                if ("true".Equals(taxi[i].comma))
                                                {
                                                    int precyzja = int.Parse(taxi[i].precision);
                                                    for (int b = 0; b < precyzja; b++)
                                                        mnoznik *= kolumna_pJPK;
                                                }
                                                LiniaParagonowa lp = new LiniaParagonowa();
                                                lp.ilosc = 1;
                                                lp.wartosc = GetDouble(taxi[i].number, 0) / mnoznik;
                                                string nazwaTowaru = "";
                                                // Slots 10, 11 and 12 get fixed names. Any other
                                                // slot is named TARYFA with its index, so slot 3
                                                // gives TARYFA 3.
                                                switch (i)
                                                {
                                                    case 10: nazwaTowaru = "OPŁATA POCZĄTKOWA"; break;
                                                    case 11: nazwaTowaru = "CENA UMOWNA"; break;
                                                    case 12: nazwaTowaru = "DOPŁATA"; break;
                                                    default: nazwaTowaru = "TARYFA " + i; break;
                                                }
                                                if (!wszystkieNazwy.Contains(nazwaTowaru)) wszystkieNazwy.Add(nazwaTowaru);
                                                lp.stawka = "A";
                                                lp.nazwa = nazwaTowaru;
                                                po.listaPozycji.Add(lp);
                                            }
                                        }
                                    }
                                }
                                else if (doc.Name.Equals("PMContainerPayment"))
                                {
                                    if (po != null)
                                    {
                                        string typPlatnosci = "", paragon2 = "";
                                        // Marks that the document has stored payments, so
                                        // PMDocumentEnd does not read the amount from the
                                        // printout.
                                        jestEdetPlatnosci = true;
                                        LiniaPlatnosci bf = new LiniaPlatnosci();
                                        string pytajnikRozni = "", jednostka = "";

                                        foreach (var p in doc.Properies)
                                        {
                                            switch (p.Name)
                                            {
                                                // Basic payment amount in hundredths; text that is
                                                // not a number gives 0.
                                                case "Data.BasicPayment.Value":
                                                case "DataBasicPayment.NationalBaseRcptPMBasicPayment.Value":
                                                    {
                                                        try
                                                        {
                                                            bf.kwota = long.Parse(memoryViewer.pobierzWartosc(p));
                                                        }
                                                        catch
                                                        {
                                                            bf.kwota = 0;
                                                        }
                                                        break;
                                                    }

                                                // Name of the form of payment followed by waluta,
                                                // which holds the currency last read from an earlier
                                                // total or daily report.
                                                case "Data.BasicPayment.FormName":
                                                case "DataBasicPayment.NationalBaseRcptPMBasicPayment.FormName":
                                                    {
                                                        bf.nazwa = memoryViewer.pobierzWartosc(p) + " " + waluta;
                                                        break;
                                                    }
                                                // Date and time of the payment. When poprawDate
                                                // cannot parse the timestamp, both stay unset.
                                                case "ObjectDateTime": lineData = memoryViewer.pobierzWartosc(p);
                                                      string[] czas = memoryViewer.poprawDate(lineData);
                                                     if (czas == null) break;


                                                    bf.data=
                                                         czas[0];
                                                    bf.czas =
czas[1];
                                                    break;
                                                // FieldID marks change lines. Any value containing
                                                // Change negates the amount below.
                                                case "FieldID":
                                                    typPlatnosci = memoryViewer.pobierzWartosc(p);
                                                    break;
                                                case "Data.ForeignPayment.CurrencyConversion.FormName":
                                                case "DataForeignPayment.CurrencyConversion.FormName":
                                                    {
                                                        bf.nazwa = memoryViewer.pobierzWartosc(p);
                                                        break;
                                                    }
                                                case "Data.ForeignPayment.Value":
                                                case "DataForeignPayment.NationalBaseRcptPMBasicPayment.Value":
                                                case "Data.ForeignPayment.NationalBaseRcptPMBasicPayment.Value":
                                                    {
                                                        bf.kwota = long.Parse(memoryViewer.pobierzWartosc(p));
                                                        break;
                                                    }
                                                case "DataForeignPayment.CurrencyConversion.Equivalent":
                                                    {
                                                        // Equivalent of a foreign payment, used as the
                                                        // amount once a currency name is present.
                                                        paragon2 = memoryViewer.pobierzWartosc(p);
                                                        break;
                                                    }
                                                case "DataForeignPayment.CurrencyConversion.CurrencyName": jednostka = memoryViewer.pobierzWartosc(p); break;
                                                case "Data.ForeignPayment.CurrencyConversion.CurrencyName": jednostka = memoryViewer.pobierzWartosc(p); break;
                                                // Day number of the payment, passed to
                                                // sprawdzIDodajLiniePlatnosci.
                                                case "DailyReportNo": pytajnikRozni = memoryViewer.pobierzWartosc(p); break;
                                            }
                                        }
                                        // For a foreign currency payment the currency name is
                                        // appended and the amount becomes the parsed Equivalent
                                        // instead of the foreign value.
                                        if (jednostka != "")
                                        {
                                            bf.nazwa = bf.nazwa + " " + jednostka;
                                            bf.kwota = long.Parse(paragon2);
                                        }

                                        if (typPlatnosci.Contains("Change")) bf.kwota = -bf.kwota;
                                        // sprawdzIDodajLiniePlatnosci decides, from the line and
                                        // its day number, whether the payment joins the document's
                                        // payments.
                                        if (sprawdzIDodajLiniePlatnosci(bf, pytajnikRozni))
                                        {
                                            po.listaPlatnosci.Add(bf);
                                        }
                                    }
                                }
                                else if (doc.Name.Equals("NationalBasePMRcptInvTotal"))
                                {
                                    // The total object closes a fiscal document: it sets its
                                    // state, number, client NIP, sum and hourly statistics.
                                    if (po != null)
                                    {
                                        string suma = null, strData = null, nipKlienta = "", numer = "";
                                        foreach (var p in doc.Properies)
                                        {
                                            switch (p.Name)
                                            {
                                                case "RcptInvTotal.Flags.CancelMarker":
                                                case "RcptInvTotal.NationalBaseDataRcptInvTotal.Flags.CancelMarker":
                                                    {
                                                        anulowane = memoryViewer.pobierzWartosc(p).Equals("true");
                                                        break;
                                                    }
                                                case "RcptInvTotal.Balance":
                                                case "RcptInvTotal.NationalBaseDataRcptInvTotal.Balance":
                                                    {
                                                        suma = memoryViewer.pobierzWartosc(p);
                                                        break;
                                                    }
                                                case "ObjectDateTime":
                                                    {
                                                        strData = memoryViewer.pobierzWartosc(p).Replace(".000", "");
                                                        break;
                                                    }
                                                case "RcptInvTotal.BuyersNIPnumber":
                                                case "RcptInvTotal.NationalBaseDataRcptInvTotal.BuyersNIPnumber":
                                                    nipKlienta = memoryViewer.pobierzWartosc(p);
                                                    break;
                                                case "RcptInvTotal.RcptNumber":
                                                case "RcptInvTotal.NationalBaseDataRcptInvTotal.RcptNumber":
                                                    numer = memoryViewer.pobierzWartosc(p);
                                                    break;
                                                case "RcptInvTotal.CurrencyName":
                                                case "RcptInvTotal.NationalBaseDataRcptInvTotal.CurrencyName":
                                                    {
                                                        waluta = memoryViewer.pobierzWartosc(p);
                                                        break;
                                                    }
                                            }
                                        }
                                        // The cancel flag is stored on the document even when the
                                        // document is not counted any further.
                                        po.anulowany = anulowane;

                                        // A cancelled document goes further only when
                                        // uwzgledniajAnulowane is set.
                                        if (!anulowane || uwzgledniajAnulowane)
                                        {
                                            if (suma != null && strData != null)
                                            {
                                                // The hour bucket comes from the time after T. For a
                                                // time part 14:05:00 and Balance 1250, 12.50 goes to
                                                // slot 14 and that slot's count rises by one.
                                                string[] dataTime = strData.Split('T');
                                                string[] godzina = dataTime[1].Split(':');

                                                sprzedazGodzinowa[int.Parse(godzina[0])] += GetDouble(suma, 0) / 100.0;
                                                iloscParagonowGodzinowa[int.Parse(godzina[0])]++;
                                                // po.data and po.czas come from poprawDate, or ?
                                                // when it fails. PMDocumentEnd may overwrite them
                                                // later.
                                                string[] data2 = memoryViewer.poprawDate(strData);
                                                if (data2 != null)
                                                {
                                                    po.data = data2[0];
                                                    po.czas = data2[1];
                                                }
                                                else
                                                {
                                                    po.data = "?";
                                                    po.czas = "?";
                                                }
                                            }

                                            // RcptNumber is stored as the invoice number for
                                            // invoices and as the receipt number otherwise; text
                                            // that is not an integer makes int.Parse throw.
                                            if (po.toJestFaktura)
                                                po.numerFaktury = int.Parse(numer);
                                            else
                                                po.numerParagonu = int.Parse(numer);


                                            po.anulowany = anulowane;
                                            // Only the digits of the buyer's NIP are kept, so
                                            // 123-456-78-90 becomes 1234567890.
                                            po.NIPKlienta = Regex.Replace(nipKlienta, "[^0-9]", "");
                                            po.koniecWydruku = bizPMJPK;
                                            // A missing Balance leaves suma null; the sum is then
                                            // taken from GetDouble of null.
                                            po.suma = GetDouble(suma, 0) / 100.0;

                                            if (anulowane)
                                            {


                                                // Builds negated copies. Each non-negative position
                                                // gets a copy with quantity and value negated. Each
                                                // negative position, voided inside the receipt,
                                                // removes the latest copy with the same name, price
                                                // and quantity. For A ×2 then storno A ×-2, the copy
                                                // -2 is added and then removed, so the positions sum
                                                // to zero.
                                                List<LiniaParagonowa> pozycje = new List<LiniaParagonowa>();
                                                foreach (var pozycja in po.listaPozycji)
                                                {
                                                    if (pozycja.ilosc >= 0)
                                                    {
                                                        var lp = new LiniaParagonowa
                                                        {
                                                            cena = pozycja.cena,
                                                            ilosc = -pozycja.ilosc,
                                                            nazwa = pozycja.nazwa,
                                                            stawka = pozycja.stawka,
                                                            wartosc = -pozycja.wartosc
                                                        };
                                                        pozycje.Add(lp);
                                                    }
                                                    else
                                                    {
                                                        //usuń ostatnią pozycję o takiej ilości i cenie
                                                        for (int i = pozycje.Count - 1; i >= 0; i--)
                                                        {
                                                            var liniaParagonowa = pozycje[i];
                                                            // The storno line's quantity is already negative, so
                                                            // it equals the negated copy of the sale it voided.
                                                            if (liniaParagonowa.nazwa.Equals(pozycja.nazwa) && liniaParagonowa.cena == pozycja.cena && liniaParagonowa.ilosc == pozycja.ilosc)
                                                            {
                                                                pozycje.RemoveAt(i);
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                                // Copies are appended after the original positions
                                                // rather than replacing them.
                                                foreach (var pozycja in pozycje)
                                                {
                                                    po.listaPozycji.Add(pozycja);
                                                }

                                            }
                                            else
                                            {
                                                //jeżeli nie jest anulowany to trzeba sprawdzić te pozycje, które mogły być anulowane w środku paragonu
                                                foreach (var pozycja in po.listaPozycji)
                                                {
                                                    if (pozycja.ilosc < 0)
                                                        anulowanychPozycjiNaZakonczonychParagonach++;
                                                }
                                            }
                                            // Filtering runs in two passes. The hour filter
                                            // compares the document time po.czas with godzOd and
                                            // godzDo through porownaj. The name filter is a
                                            // case-insensitive substring test against tNazwa. The
                                            // VAT filter needs an exact letter. Only positions
                                            // passing every active filter stay.
                                            if (saFiltry)
                                            {
                                                var nowaLista = new List<LiniaParagonowa>();
                                                foreach (var poz in po.listaPozycji)
                                                {
                                                    if (jestFiltrGodzinowy)
                                                    {
                                                        if ((porownaj(godzOd, po.czas) > 0) || (porownaj(godzDo, po.czas) < 0)) continue;
                                                        else jestWPodanychGodzinach = true;
                                                    }

                                                    nowaLista.Add(poz);

                                                }
                                                // The list is rebuilt in place, so later code sees
                                                // only the filtered positions.
                                                po.listaPozycji.Clear();

                                                foreach (var poz in nowaLista)
                                                {
                                                    if (jestFiltrNazwy)
                                                    {
                                                        if (!poz.nazwa.ToUpper().Contains(tNazwa.Text.ToUpper())) continue;
                                                        else wystapilaNazwa = true;
                                                    }
                                                    if (jestFiltrStawki)
                                                    {
                                                        if (!poz.stawka.Equals(filtrStawki)) continue;
                                                        else wystapilaStawka = true;
                                                    }

                                                    po.listaPozycji.Add(poz);
                                                }

                                            }
                                            // Adds the full Balance, not the filtered positions,
                                            // for every counted document, including cancelled ones
                                            // when uwzgledniajAnulowane is set.
                                            sumaWartosci += GetDouble(suma, 0) / 100.0;
                                        }
                                    }
                                }
                                else if (doc.Name.Equals("PMNonfiscalDocBegin"))
                                {
                                    // A non-fiscal begin resets czyPotrzebujePodpis. Only a
                                    // package printout turns it on, so the text lines of other
                                    // non-fiscal documents are ignored.
                                    czyPotrzebujePodpis = false;
                                    foreach (var p in doc.Properies)
                                    {
                                        switch (p.Name)
                                        {
                                            case "NonFiscalBegin.NonfiscalDocumentType":
                                                {
                                                    string typDokumentu = memoryViewer.pobierzWartosc(p);
                                                    // A package printout opens a Paragon spanning only
                                                    // this record, plus the first empty payment entry
                                                    // that its text lines fill in.
                                                    if (!"package".Equals(typDokumentu)) break;
                                                    czyPotrzebujePodpis = true;
                                                    pozycjeRetroPlatnosci.Add(new LiniaPlatnosci());
                                                    po = new Paragon { koniecWydruku = bizPMJPK, poczatekWydruku = bizPMJPK };
                                                    break;
                                                }
                                            case "DailyReportNo": numerDoby = numerOtwartejDoby = (memoryViewer.pobierzWartosc(p)); break;
                                            // The printout number is stored only for a package
                                            // printout with a document open.
                                            case "NonFiscalBegin.PrintoutNumber":
                                                if (czyPotrzebujePodpis && po != null)
                                                {
                                                    po.numerWydruku = int.Parse(memoryViewer.pobierzWartosc(p));
                                                    break;
                                                }
                                                break;
                                        }
                                    }
                                }
                                else if (czyPotrzebujePodpis && (doc.Name.Equals("PMContainerLine") || doc.Name.Equals("PMContainerAdditional")))
                                {
                                        // Text lines of a package printout are read from their
                                        // Data property; each line is assigned to the section
                                        // opened by the last header.
                                        foreach (var p in doc.Properies)
                                        {
                                            if (p.Name.Equals("Data"))
                                            {
                                                string value = memoryViewer.pobierzWartosc(p);


                                                // Each escape character, and every character after
                                                // it up to the next space, becomes a space. The loop
                                                // ends because every pass replaces at least the
                                                // escape itself.
                                                while (true)
                                                {
                                                    int posesc = value.IndexOf('\u001B');
                                                    if (posesc < 0) break;
                                                    StringBuilder sb = new StringBuilder(value);
                                                    for (int i = posesc; i < sb.Length; i++)
                                                    {
                                                        if (sb[i] == ' ') break;
                                                        sb[i] = ' ';
                                                    }
                                                    value = sb.ToString();
                                                }

                                              
                                                // In the payment section, the text from the
                                                // character just before the first ( through the
                                                // first ) is cut out of the line.
                                                if (wystapilaCzescKasy && value.Contains("(")
                                                    && value.Contains(")"))
                                                {
                                                    var id1 = value.IndexOf('(');
                                                    var id2 = value.IndexOf(')');
                                                    value = value.Substring(0, id1-1) + value.Substring(id2+1);


                                                }
                                                // Keeps letters including Polish ones, digits,
                                                // commas, spaces and #, then trims. A line joined to
                                                // a kept ZAPŁACONO or RESZTA line is prefixed by it.
                                                string nazwa = Regex.Replace(value, "[^A-Za-z0-9, ĄĘĆŃÓŁŚŻŹąęćńółśżź#]", "").Trim();
                                                if (liniaZPaliwem != "") nazwa = liniaZPaliwem + " " + nazwa;
                                                // A line containing ## closes every section and
                                                // stops reading this object.
                                                if (nazwa.Contains("##"))
                                                {
                                                    jestOpakowaniaZwrotne = false;
                                                    jestZwrotDoParagonu = false;
                                                    wystapilaCzescKasy = false;
                                                    break;
                                                }
                                                if (wystapilaCzescKasy)
                                                {
                                                    // When the current payment entry already has a name,
                                                    // a line that GetDouble reads as a non-zero number
                                                    // continues that name, and any other line starts a
                                                    // new entry.
                                                    if (!string.IsNullOrEmpty(pozycjeRetroPlatnosci[pozycjeRetroPlatnosci.Count - 1].nazwa)) {
                                                        if (GetDouble(nazwa, 0)!=0)
                                                            pozycjeRetroPlatnosci[pozycjeRetroPlatnosci.Count - 1].nazwa += " " + nazwa;
                                                        else 
                                                            pozycjeRetroPlatnosci.Add(new LiniaPlatnosci());
                                                    }
                                                    nazwa = nazwa.Trim();
                                                    // Worked case: ZAPŁACONO GOTÓWKA 12,50 splits into
                                                    // three words. The last word loses its commas and
                                                    // dots and parses to kwota 1250.
                                                    if (nazwa.StartsWith("ZAPŁACONO") || nazwa.StartsWith("RESZTA"))
                                                    {
                                                        string[] liczby = nazwa.Split(' ');
                                                        try
                                                        {
                                                            pozycjeRetroPlatnosci[pozycjeRetroPlatnosci.Count - 1].kwota = long.Parse(
                                                                liczby[liczby.Length - 1].Replace(",", "").Replace(".", ""));
                                                        }
                                                        catch
                                                        {
                                                            // When the last word is not a number, the line is
                                                            // kept in liniaZPaliwem and continue moves to the
                                                            // next property. The next text line is then read
                                                            // with this line in front of it.
                                                            liniaZPaliwem = nazwa;
                                                            continue;
                                                        }
                                                        liniaZPaliwem = "";
                                                        // RESZTA is change given back, so its amount is
                                                        // negated.
                                                        if (nazwa.StartsWith("RESZTA"))
                                                        {
                                                            pozycjeRetroPlatnosci[pozycjeRetroPlatnosci.Count - 1].kwota = -pozycjeRetroPlatnosci[pozycjeRetroPlatnosci.Count - 1].kwota;
                                                        }
                                                        // The first and last words are blanked and the rest
                                                        // is joined, so the example above gives the name
                                                        // GOTÓWKA.
                                                        liczby[0] = "";
                                                        liczby[liczby.Length - 1] = "";
                                                        pozycjeRetroPlatnosci[pozycjeRetroPlatnosci.Count - 1].nazwa = string.Join(" ", liczby).Trim();
                                                    }
                                                }
                                                else if (jestOpakowaniaZwrotne || jestZwrotDoParagonu)
                                                {
                                                    bool czyLiczba = false;
                                                    // A line ending in a space is added to ostatniatresc
                                                    // and the collected text is parsed. A line without a
                                                    // trailing space replaces ostatniatresc and waits
                                                    // for its continuation.
                                                    if (value[value.Length - 1] == ' ')
                                                    {
                                                        czyLiczba = false;
                                                        ostatniatresc += value;
                                                    }
                                                    else
                                                    {
                                                        ostatniaNazwaRetro = nazwa;
                                                        ostatniatresc = value;
                                                        czyLiczba = true;
                                                    }
                                                    if (!czyLiczba)
                                                    {
                                                        LiniaParagonowa lp = new LiniaParagonowa();

                                                        ostatniatresc = paragonRzeczywisty(ostatniatresc).TrimEnd();
                                                        string lp2 = "", cena = "", co = "", nazwaTowaru = "";
                                                        // The section heading, if it is still in the text,
                                                        // is cut off before parsing.
                                                        if (ostatniatresc.TrimStart().ToLower().StartsWith("opakowania zwrotne wydania"))
                                                        {
                                                            ostatniatresc = ostatniatresc.TrimStart().Substring("opakowania zwrotne wydania".Length);
                                                        }
                                                        else if (ostatniatresc.TrimStart().ToLower().StartsWith("opakowania zwrotne przyjęcia"))
                                                        {
                                                            ostatniatresc = ostatniatresc.TrimStart().Substring("opakowania zwrotne przyjęcia".Length);
                                                        }

                                                        // Scans right to left. Each = or * moves to the next
                                                        // field, and after the quantity has begun, any
                                                        // character that is not a digit, comma or minus
                                                        // moves on too. Field 0 is the value, 1 the price, 2
                                                        // the quantity, and the rest the name. BUTELKA
                                                        // 2*0,50=1,00 gives value 1,00, price 0,50, quantity
                                                        // 2 and name BUTELKA.
                                                        int zaco = 0;
                                                        for (int i = ostatniatresc.Length - 1; i >= 0; i--)
                                                        {
                                                            if (ostatniatresc[i] == '=')
                                                            {
                                                                zaco++;
                                                                continue;
                                                            }
                                                            if (ostatniatresc[i] == '*')
                                                            {
                                                                zaco++;
                                                                continue;
                                                            }
                                                            if (co.Trim() != "" && !char.IsDigit(ostatniatresc[i]) && ostatniatresc[i] != ',' && ostatniatresc[i] != '-')
                                                                zaco++;
                                                            switch (zaco)
                                                            {
                                                                case 0: lp2 += ostatniatresc[i]; break;
                                                                case 1: cena += ostatniatresc[i]; break;
                                                                case 2: co += ostatniatresc[i]; break;
                                                                default: nazwaTowaru += ostatniatresc[i]; break;
                                                            }


                                                        }
                                                        // Fields were gathered backwards, so each is
                                                        // reversed before GetDouble reads it.
                                                        lp.ilosc = GetDouble(reverse(co.Trim()), 0);
                                                        lp.cena = GetDouble(reverse(cena.Trim()), 0);
                                                        lp.wartosc = GetDouble(reverse(lp2.Trim()), 0);
                                                        lp.nazwa = reverse(nazwaTowaru.Trim());
                                                        po.listaZwrotow.Add(lp);
                                                        ostatniatresc = "";

                                                    }
                                                }
                                                // Section headers switch the section and end this
                                                // object. ROZLICZENIE PŁATNOŚCI opens the payment
                                                // section and still falls through to the break
                                                // below.
                                                if (nazwa.StartsWith("OPAKOWANIA ZWROTNE WYDANIA"))
                                                {
                                                    jestZwrotDoParagonu = true;
                                                    jestOpakowaniaZwrotne = false;
                                                    break;
                                                }
                                                else if (nazwa.StartsWith("OPAKOWANIA ZWROTNE PRZYJĘCIA"))
                                                {
                                                    jestOpakowaniaZwrotne = true;
                                                    jestZwrotDoParagonu = false;
                                                    break;
                                                }
                                                else if (nazwa.StartsWith("ROZLICZENIE PŁATNOŚCI"))
                                                {
                                                    jestZwrotDoParagonu = jestOpakowaniaZwrotne = false;
                                                    wystapilaCzescKasy = true;
                                                }
                                                // Only the Data property matters, so the property
                                                // loop stops after it.
                                                break;
                                            }
                                        }
                                }
                                else if (doc.Name.Equals("PMDocumentEnd"))
                                {
                                    if (po != null)
                                    {
                                        // At the end of a document, its final date and time and
                                        // its day number are read, and payments not yet stored are
                                        // added before the document is kept.
                                        string dataDokument = "";
                                        string numerDoby2 = "";
                                        // Only documents opened in this record by a begin, an
                                        // article, the number filter or a package printout are
                                        // finished here.
                                        if (czyPotrzebujePodpis || dodajDokument)
                                        {
                                            foreach (var p in doc.Properies)
                                            {
                                                if (p.Name.Equals("ObjectDateTime"))
                                                {
                                                    dataDokument = memoryViewer.pobierzWartosc(p).Replace(".000", "");
                                                }
                                                else if (p.Name.Equals("DailyReportNo"))
                                                {
                                                    numerDoby2 = memoryViewer.pobierzWartosc(p);
                                                }

                                            }
                                            // The document end's timestamp replaces the total's
                                            // date and time. When it cannot be parsed, no payments
                                            // are added below.
                                            string[] dataTime = memoryViewer.poprawDate(dataDokument);
                                            if (dataTime != null)
                                            {
                                                po.data = dataTime[0];
                                                po.czas = dataTime[1];
                                                if (czyPotrzebujePodpis)
                                                {
                                                    // Package payment entries are dated with the
                                                    // document end and checked one by one, including
                                                    // entries that stayed empty.
                                                    for (int b = 0; b < pozycjeRetroPlatnosci.Count; b++)
                                                    {
                                                        pozycjeRetroPlatnosci[b].data = dataTime[0];
                                                        pozycjeRetroPlatnosci[b].czas = dataTime[1];
                                                        if (sprawdzIDodajLiniePlatnosci(pozycjeRetroPlatnosci[b], numerDoby2))
                                                        {
                                                            po.listaPlatnosci.Add(pozycjeRetroPlatnosci[b]);
                                                        }

                                                    }
                                                }
                                                else if (!jestEdetPlatnosci)
                                                {
                                                    // A fiscal document without stored payments gets one
                                                    // payment line. Its amount is read from the rendered
                                                    // printout: the digits of the DO ZAPŁATY line, else
                                                    // of the SUMA line, else 0.
                                                    var wydruk = memoryViewer.wydrukDokumentu(naglowek, daneZKasyWirtualnej, numerPamieci, "", "");
                                                    string[] wydruk2 = paragonRzeczywisty(wydruk).Split('\n');
                                                    string dozapl = "", suma = "";
                                                    foreach (var w in wydruk2)
                                                    {
                                                        // Stripping non-digits turns DO ZAPŁATY 12,50 into
                                                        // 1250, the same hundredths scale as stored
                                                        // payments.
                                                        if (w.ToUpper().StartsWith("DO ZAPŁATY"))
                                                            dozapl = Regex.Replace(w, "[^0-9]", "");
                                                        else if (w.ToUpper().StartsWith("SUMA "))
                                                            suma = Regex.Replace(w, "[^0-9]", "");
                                                    }
                                                    if (string.IsNullOrEmpty(dozapl))
                                                    {
                                                        if (string.IsNullOrEmpty(suma))
                                                            dozapl = "0";
                                                        else
                                                            dozapl = suma;

                                                    }
                                                    LiniaPlatnosci lp = new LiniaPlatnosci();
                                                    lp.czas = po.czas;
                                                    lp.data = po.data;
                                                    lp.kwota = (long.Parse(dozapl));
                                                    lp.nazwa = Lang.bez_formy_platnosci;

                                                    if (sprawdzIDodajLiniePlatnosci(lp, numerDoby2))
                                                    {
                                                        po.listaPlatnosci.Add(lp);
                                                    }



                                                }

                                            }
                                            // Kept unless cancelled and cancelled documents are
                                            // excluded. Keeping it releases po so that later
                                            // objects of the record cannot change it.
                                            if (!po.anulowany || uwzgledniajAnulowane)
                                            {
                                                listaParagonow.Add(po);
                                                czyPotrzebujePodpis = false;
                                                po = null;
                                            }
                                        }


                                    }
                                }
                                else if (doc.Name.Equals("PMDailyFiscalReport"))
                                {
                                    // A daily report closes the open day, and its values overwrite
                                    // the shared report locals before the fragment is built.
                                    numerOtwartejDoby = "";
                                    foreach (var pole in doc.Properies)
                                    {
                                        switch (pole.Name)
                                        {
                                            case "OtherReportData.UniqueNumber": numerUnikatowy = memoryViewer.pobierzWartosc(pole); break;
                                            case "OtherReportData.firstReceipt":
                                                {
                                                    string[] data2 = memoryViewer.poprawDate(memoryViewer.pobierzWartosc(pole));
                                                    if (data2 != null)
                                                    {
                                                        poczatekDoby = data2[0];
                                                        poczatekDobyC = data2[1];
                                                    }
                                                    else
                                                    {
                                                        poczatekDobyC = poczatekDoby = "";
                                                    }

                                                    break;
                                                }
                                            case "OtherReportData.lastReceipt":
                                                {
                                                    string[] data2 = memoryViewer.poprawDate(memoryViewer.pobierzWartosc(pole));
                                                    if (data2 != null)
                                                    {
                                                        ostatniParagonDoby = data2[0];
                                                        ostatniParagonDobyC = data2[1];
                                                    }
                                                    else
                                                    {
                                                        koniecDobyC = koniecDoby = "";
                                                    }
                                                    break;
                                                }
                                            case "OtherReportData.ReceiptCancelNo": anulP = memoryViewer.pobierzWartosc(pole); break;
                                            case "OtherReportData.InvoiceCancelNo": anulF = memoryViewer.pobierzWartosc(pole); break;
                                            case "OtherReportData.ReceiptCancelAmount": sumaAnulowanychParagonow = (memoryViewer.pobierzWartosc(pole)); break;
                                            case "OtherReportData.InvoiceCancelAmount": anulPChr = memoryViewer.pobierzWartosc(pole); break;
                                            case "OtherReportData.NumberOfPM": numerPChr = memoryViewer.pobierzWartosc(pole); break;

                                            case "OtherReportData.ReceiptNo": ilPar = (memoryViewer.pobierzWartosc(pole)); break;
                                            case "OtherReportData.InvoiceNo": ilFak = memoryViewer.pobierzWartosc(pole); break;
                                            case "OtherReportData.Currency": waluta = memoryViewer.pobierzWartosc(pole); break;
                                            case "OtherReportData.DailyReportNo": numerDoby = (memoryViewer.pobierzWartosc(pole)); break;


                                            case "OtherReportData.CurrentTaxRates.taxLevelsTable":
                                            case "OtherReportData.CurrentTaxRates.m_taxLevelsTable":
                                                {
                                                    stawkiVAT = memoryViewer.pobierzWartosc(pole);
                                                    break;
                                                }
                                            case "RcptTotalizers.TotSuma": sumaNaleznosciParagony = (memoryViewer.pobierzWartosc(pole)); break;
                                            case "InvoicesTotalizers.TotSuma": sumaNaleznosciFaktury = memoryViewer.pobierzWartosc(pole); break;
                                            // The report's own time fills the end of the day only
                                            // when no end has been set yet.
                                            case "ObjectDateTime":
                                                {
                                                    if (string.IsNullOrEmpty(koniecDoby))
                                                    {
                                                        string[] data2 = memoryViewer.poprawDate(memoryViewer.pobierzWartosc(pole));
                                                        if (data2 != null)
                                                        {
                                                            koniecDoby = data2[0];
                                                            koniecDobyC = data2[1];
                                                        }
                                                        else
                                                        {
                                                            koniecDobyC = koniecDoby = "";
                                                        }

                                                    }
                                                    break;
                                                }
                                            case "OtherReportData.NIP":
                                                {
                                                    nip = memoryViewer.pobierzWartosc(pole);
                                                    break;
                                                }
                                        }
                                    }
                                    // Hands everything to dolaczFragmentRaportu with this record
                                    // index. Every value goes by ref, so whatever it resets starts
                                    // the next day's accumulation.
                                    dolaczFragmentRaportu(bizPMJPK, ref anulP, ref sumaAnulowanychParagonow, ref nr1, ref ilPar, ref ilFak, ref numerPChr, ref numerUnikatowy, ref numerDoby, ref koniecDoby, ref koniecDobyC, ref poczatekDoby, ref poczatekDobyC, ref model, ref nip, ref waluta, ref podpisDoby, ref stawkiVAT, ref anulowanychPozycjiNaZakonczonychParagonach, ref pJPK, ref kJPK, ref dodajRaport, ref wystapilaNazwa, ref wystapilaStawka, ref jestWPodanychGodzinach, ref listaParagonow, ref sumaWartosci, ref sumaNaleznosciParagony, ref sumaNaleznosciFaktury, ref nazwaBiezacegoPliku, ref sprzedazGodzinowa, ref iloscParagonowGodzinowa);

                                }
                                else if (doc.Name.Equals("PMFiscalization"))
                                {
                                    foreach (var p in doc.Properies)
                                    {
                                        switch (p.Name)
                                        {
                                            // Fiscalization sets the NIP and the model text
                                            // directly.
                                            case "Fiscalization.FiscalizationMain.NIP":
                                                {
                                                    nip = memoryViewer.pobierzWartosc(p);

                                                    break;
                                                }

                                            case "Fiscalization.FiscalizationMain.TypeAndModel":
                                                {
                                                    model = memoryViewer.pobierzWartosc(p);
                                                    break;
                                                }
                                        }
                                    }
                                }
                                else if (doc.Name.Equals("PMProtectedMemoryChange"))
                                {
                                    foreach (var p in doc.Properies)
                                    {
                                        switch (p.Name)
                                        {
                                            case "DataProtectedMemoryChange.NIP":
                                                {
                                                    nip = memoryViewer.pobierzWartosc(p);

                                                    break;
                                                }

                                            case "DataProtectedMemoryChange.productId":
                                                {
                                                    // The productId is turned into a model name through
                                                    // comm.models; an unknown id is kept as its number.
                                                    // Text that is not an integer makes int.Parse throw.
                                                    int productId = int.Parse(memoryViewer.pobierzWartosc(p));
                                                    if (comm.models.ContainsKey(productId))
                                                    {
                                                        model = comm.models[productId];
                                                    }
                                                    else
                                                    {
                                                        model = productId.ToString();
                                                    }
                                                    break;
                                                }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // The file is closed before any open-day summary is built from the collected
                    // documents.
                    serviceClosePMFile(memService);

                    // A day that began but had no daily report in this file gets a summary built
                    // from the documents collected.
                    if (!string.IsNullOrEmpty(numerOtwartejDoby))
                    {

                        ilPar = "";
                        ilFak = "";
                        // Scanning backwards, the first receipt and the first invoice met give the
                        // last numbers used; with none, each stays 0.
                        for (int i = listaParagonow.Count - 1; i >= 0; i--)
                        {
                            if (!listaParagonow[i].toJestFaktura)
                            {
                                if (ilPar == "") ilPar = listaParagonow[i].numerParagonu.ToString();
                            }
                            else
                            {
                                if (ilFak == "") ilFak = listaParagonow[i].numerFaktury.ToString();
                            }
                        }
                        if (string.IsNullOrWhiteSpace(ilPar)) ilPar = "0";
                        if (string.IsNullOrWhiteSpace(ilFak)) ilFak = "0";
                        // Cancelled documents are recounted: a positive receipt number counts as a
                        // cancelled receipt, anything else as a cancelled invoice.
                        int anulP2 = 0, anulF2 = 0;
                        foreach (var paragon in listaParagonow)
                        {
                            if (paragon.anulowany)
                            {
                                if (paragon.numerParagonu > 0) anulP2++; else anulF2++;
                            }

                        }
                        anulP = anulP2.ToString();
                        anulF = anulF2.ToString();

                        // Start and end of the day fall back to the first and last collected
                        // documents when no report supplied them.
                        if (string.IsNullOrEmpty(poczatekDoby) && listaParagonow.Count > 0)
                        {
                            poczatekDoby = listaParagonow[0].data;
                            poczatekDobyC = listaParagonow[0].czas;
                        }

                        if (string.IsNullOrEmpty(koniecDoby) && listaParagonow.Count > 0)
                        {
                            koniecDoby = listaParagonow[listaParagonow.Count - 1].data;
                            koniecDobyC = listaParagonow[listaParagonow.Count - 1].czas;
                        }
                        // The last receipt is taken to be the end of the day.
                        ostatniParagonDoby = koniecDoby;
                        ostatniParagonDobyC = koniecDobyC;

                        // Record index 0 is passed because this fragment does not come from a
                        // report record.
                        dolaczFragmentRaportu(0, ref anulP, ref sumaAnulowanychParagonow, ref nr1, ref ilPar, ref ilFak, ref numerPChr, ref numerUnikatowy, ref numerDoby, ref koniecDoby, ref koniecDobyC, ref poczatekDoby, ref poczatekDobyC, ref model, ref nip, ref waluta, ref podpisDoby, ref stawkiVAT, ref anulowanychPozycjiNaZakonczonychParagonach, ref pJPK, ref kJPK, ref dodajRaport, ref wystapilaNazwa, ref wystapilaStawka, ref jestWPodanychGodzinach, ref listaParagonow, ref sumaWartosci, ref sumaNaleznosciParagony, ref sumaNaleznosciFaktury, ref nazwaBiezacegoPliku, ref sprzedazGodzinowa, ref iloscParagonowGodzinowa);
                    }
                }
            }
            catch (Exception e)
            {
                try
                {
                    // A failure while stopping the service here is ignored so that the error can
                    // still be logged and shown.
                    memService.Stop();
                }
                catch { }
                // The full exception goes to the log, and only its message is shown to the user.
                fileFunctions.loguj(e.ToString());
                blad(e.Message);
            }
            finally
            {
                // Runs on every exit, including the early return when reading is interrupted, and
                // then shows any collected message in pokaz.
                memService.Stop();
                if (!string.IsNullOrEmpty(pokaz))
                {
                    blad(pokaz);
                }
            }
        }
    }
}
