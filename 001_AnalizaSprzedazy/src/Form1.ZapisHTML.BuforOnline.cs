/*
 * Builds HTML reports for timed services, payment lines and the online receipt-line buffer, and
 * also handles tab switches and the CSV export menu. Every HTML writer follows the same path. It
 * asks for a target file through zapiszPlik, then starts the splash thread t1 running pokazSplash.
 * It builds the whole page in one string: a header, the user comment, a table of the selection
 * options from opcjeWyboru, then the report data. It writes the page in one go, and in finally it
 * restores the form and closes the splash before reporting errors or success. Report data comes
 * from the listaDob rows, either from the DaneDoby objects in column 7 or from the JPK document
 * range columns, which are read through a Telnelix.MemSerivice between Start and Stop. The writers
 * share the t1, splash and opcjeWyboru fields, and the timed-service writers also share the
 * counters of obslugaUslugCzasowych, which they reset before reading any count.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Management.Automation;
using System.Security.Cryptography;
using System.Windows.Forms;
using Ionic.Zip;
using Microsoft.Win32.TaskScheduler;
using AnalizaSprzedazy.Properties;
using System.Net.NetworkInformation;
using System.Text;
using System.Xml.Serialization;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;

namespace AnalizaSprzedazy {
    public partial class Form1 : Form {

        /// <summary>
        /// Writes the timed-service report day by day. Each listaDob row gets a block with the day
        /// number, end time and unique number, a table of that day's services and a table of
        /// per-tariff counts. One grand total table over all days follows. When the user cancels
        /// the file dialog, the method returns with no message.
        /// </summary>
        private void zapiszHTMLUCDpD(string komentarz) {
            // The thread is only created here and is started after a file name has been chosen, so
            // cancelling the dialog never shows the splash.
            t1 = new System.Threading.Thread(new System.Threading.ThreadStart(pokazSplash));
            string ret = "";
            string nazwaPliku = "";
            try {
                // zapiszPlik gives an empty string when no file is chosen. The return inside try
                // still runs the finally block, but it skips the result message at the end of the
                // method.
                nazwaPliku = zapiszPlik(saveFileType.html);
                if (nazwaPliku.Equals("")) {
                    return;
                }
                t1.Start();
                // Short pause between starting the splash thread and the first ustawSplash call
                // that updates it.
                System.Threading.Thread.Sleep(100);
                // The meta charset comes from Lang.windows, the same name the writer's encoding
                // uses below. Ampersands are stripped from the heading label before it is
                // inserted.
                string content = "<html><head><title>" + Lang.__Analiza_sprzedazy + "</title><meta http-equiv=\"Content-Type\" content=\"text/html; charset=" + Lang.windows + "\"/><meta name=\"Author\" content=\"Producent oprogramowania\" /><meta http-equiv=\"Reply-To\" content=\"pomoc@serwis.example\" /></head><body bgcolor=#B5F1B1><h1 align=center>" + Lang.uslugaCzasowa.Replace("&", "") + "</h1><br><br>";
                // Each newline in the user comment becomes a <br>. The two extra breaks that
                // separate it from the options table are added only when the comment is not empty.
                content += komentarz.Replace("\n", "<br>");
                if (komentarz != "") {
                    content += "<br><br>";
                }
                // The progress range is the number of day rows. The day loop below reports its
                // index against this range.
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);
                // Each line of opcjeWyboru becomes one table row, split at tabs. "X\tY\tZ" gives
                // cells X and Y, a line without a tab gives a single cell, and fields after the
                // second are dropped. A trailing newline yields one empty row.
                string[] linijki = opcjeWyboru.Split('\n');
                content += "<table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";
                foreach (string linijka in linijki) {
                    string[] s = linijka.Split('\t');
                    content += "<tr><td>" + s[0] + "</td>";
                    if (s.Length > 1) {
                        content += "<td>" + s[1] + "</td>";
                    }
                    content += "</tr>";
                }
                content += "</table><br>";
                // Called once, before the day loop and before every count read in this method;
                // keep it ahead of them.
                obslugaUslugCzasowych.kasujIloscKwitow();
                for (int i = 0; i < listaDob.RowCount; i++) {
                    // Column 7 must hold a DaneDoby. Any other value type throws
                    // InvalidCastException, which the outer catch reports, and then no file is
                    // written because the writer is created only at the end.
                    DaneDoby dd = (DaneDoby)listaDob.Rows[i].Cells[7].Value;
                    content += "<hr>";
                    content += Lang.exportLinieParagonoweNumerDoby + ": " + dd.numerDoby + "<br>";
                    content += Lang.exportLinieParagonoweData + ": " + dd.koniecDoby + "<br>";
                    content += Lang.exportLinieParagonoweNumerUnikatowy + ": " + dd.numerUnikatowy + "<br><br>";
                    content += "<table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";
                    content += "<tr><th>" + Lang.exportPoczatekUslugiCzasowej + "</th><th>" + Lang.exportKoniecUslugiCzasowej + "</th><th>" + Lang.exportNumerUslugiCzasowej + "</th><th>" + Lang.exportNumerCennikaUslugiCzasowej + "</th><th>" + Lang.exportLinieParagonoweNumerParagonu + "</th><th>" + Lang.exportLinieParagonoweNumerDoby + "</th><th>" + Lang.exportLinieParagonoweCzas + "</th></tr>";
                    // The day's services are fetched first, and the per-tariff counts are read
                    // straight afterwards for the same day. The count table below prints whatever
                    // getIloscKwitowDlaCennika holds at that point.
                    List<UslugaCzasowa> lista = obslugaUslugCzasowych.listaUslugCzasowychDlaDoby(dd);
                    Dictionary<string, daneUslugiCzasowej> ileWgCennika = obslugaUslugCzasowych.getIloscKwitowDlaCennika();
                    for (int j = 0; j < lista.Count; j++) {
                        UslugaCzasowa uc = lista[j];
                        // Row colours alternate by the service's position within the day, so every
                        // day starts again with the first colour.
                        if ((j % 2) == 0) {
                            content += "<tr bgcolor=#E3CDBF align=right>";
                        } else {
                            content += "<tr bgcolor=#E6BDDF align=right>";
                        }
                        // Display rules: ticket number 0 prints "-". Tariff number 0 prints only
                        // the tariff name; otherwise number and name are joined, so 5 and "A" give
                        // "5(A)". Receipt number "0" prints "-", and a null receipt time prints an
                        // empty cell.
                        string led = uc.numerKwitu == 0 ? "-" : (uc.numerKwitu.ToString());
                        string nw = uc.numerCennika == 0 ? uc.nazwaCennika : (uc.numerCennika + "(" + uc.nazwaCennika + ")");
                        string np = (uc.numerParagonu.Equals("0")) ? "-" : (uc.numerParagonu);
                        string dp = (uc.dataParagonu == null) ? "" : uc.dataParagonu;
                        // A cancelled service gets an extra cell holding Lang.anulowany after the
                        // time cell, so such rows have eight cells against seven headers.
                        content += "<td>" + uc.getPoczatekUslugi() + "</td><td>" + uc.getKoniecUslugi() + "</td><td>" + led + "</td><td>" + nw + "</td><td>" + np + "</td><td>" + dd.numerDoby + "</td><td>" + dp + (uc.anulowana ? ("</td><td>" + Lang.anulowany) : "") + "</td></tr>";
                        // Progress is set with the day index i, not the service index. It is
                        // called for every service but moves only from one day to the next.
                        ustawSplash("", i, 0);
                    }
                    content += "</table><br><table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";
                    content += "<tr><th>" + Lang.exportLinieParagonoweNazwa + "</th><th>" + Lang.exportLinieParagonoweIlość + "</th><th>" + Lang.UslugiCzasowe_wystawionych + "</th><th>" + Lang.UslugiCzasowe_anulowanych + "</th></tr>";
                    // One row per tariff key, with the empty key labelled Lang.Paragonow. The
                    // quantity column is issued plus cancelled, so 3 issued and 1 cancelled give
                    // 4.
                    foreach (string key in ileWgCennika.Keys) {
                        content += "<tr><td>" + (key.Equals("") ? Lang.Paragonow : key) + "</td><td>" + (ileWgCennika[key].liczbaWystawionych + ileWgCennika[key].liczbaAnulowanych).ToString() +
                            "</td><td>" + ileWgCennika[key].liczbaWystawionych.ToString() + "</td><td>" + ileWgCennika[key].liczbaAnulowanych.ToString() +
                            "</td></tr>";
                    }
                    content += "</table>";
                }

                // After all days, a grand total table is built from getIloscKwitowDlaCennikaCalosc
                // with the same columns and labelling rules as the per-day count tables.
                content += "<hr><br>" + Lang.UslugiCzasowe_lacznie.Replace("&", "") + "<br><table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";
                content += "<tr><th>" + Lang.exportLinieParagonoweNazwa + "</th><th>" + Lang.exportLinieParagonoweIlość + "</th><th>" + Lang.UslugiCzasowe_wystawionych + "</th><th>" + Lang.UslugiCzasowe_anulowanych + "</th></tr>";
                Dictionary<string, daneUslugiCzasowej> ileWgCenn = obslugaUslugCzasowych.getIloscKwitowDlaCennikaCalosc();
                foreach (string key in ileWgCenn.Keys) {
                    content += "<tr><td>" + (key.Equals("") ? Lang.Paragonow : key) + "</td><td>" + (ileWgCenn[key].liczbaWystawionych + ileWgCenn[key].liczbaAnulowanych).ToString() +
                        "</td><td>" + ileWgCenn[key].liczbaWystawionych.ToString() + "</td><td>" + ileWgCenn[key].liczbaAnulowanych.ToString() +
                        "</td></tr>";
                }
                content += "</table></body></html>";
                // The page is written in the code page its meta charset names (Lang.windows), or
                // non-ASCII labels will display wrongly in a browser.
                StreamWriter sw = new StreamWriter(nazwaPliku, false, System.Text.Encoding.GetEncoding(Lang.windows));
                // The whole page is written in one call once building has finished; a failure
                // while building leaves no file.
                sw.Write(content);
                sw.Flush();
                sw.Close();

            } catch (Exception e) {
                // Any exception, from the dialog through the write, is logged and collected in ret
                // rather than propagated to the caller.
                fileFunctions.loguj(e.ToString());
                ret += e.ToString() + "\r\n";
            } finally {
                // Runs on every exit, including the cancel return. It re-enables, raises, repaints
                // and activates the form, and closes the splash only when it exists and has been
                // created.
                this.Enabled = true;
                this.BringToFront();
                this.Refresh();
                Activate();
                if (splash != null) {
                    if (splash.Created) {
                        zamknijSpl();
                    }
                }
            }
            // Reached only when a file was chosen. It shows either the collected error text or the
            // confirmation that the data was saved.
            if (ret != "") {
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + ret);
            } else {
                info(Lang.Dane_zostaly_zapisane);
            }

        }

        /// <summary>
        /// Writes the timed-service report as a single table over all days, taken from
        /// listaUslugCzasowychCalosc, followed by the grand per-tariff totals. Unlike the
        /// day-by-day report, it has no day-number column and no cancelled marker, so each row has
        /// six cells to match six headers.
        /// </summary>
        private void zapiszHTMLUCTotal(string komentarz) {
            t1 = new System.Threading.Thread(new System.Threading.ThreadStart(pokazSplash));
            string ret = "";
            string nazwaPliku = "";
            try {
                nazwaPliku = zapiszPlik(saveFileType.html);
                if (nazwaPliku.Equals("")) {
                    return;
                }
                t1.Start();
                System.Threading.Thread.Sleep(100);
                string content = "<html><head><title>" + Lang.__Analiza_sprzedazy + "</title><meta http-equiv=\"Content-Type\" content=\"text/html; charset=" + Lang.windows + "\"/><meta name=\"Author\" content=\"Producent oprogramowania\" /><meta http-equiv=\"Reply-To\" content=\"pomoc@serwis.example\" /></head><body bgcolor=#B5F1B1><h1 align=center>" + Lang.uslugaCzasowa.Replace("&", "") + "</h1><br><br>";
                content += komentarz.Replace("\n", "<br>");
                if (komentarz != "") {
                    content += "<br><br>";
                }
                // The progress range is set from the day count, while progress below is reported
                // per service.
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);
                string[] linijki = opcjeWyboru.Split('\n');
                content += "<table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";
                foreach (string linijka in linijki) {
                    string[] s = linijka.Split('\t');
                    content += "<tr><td>" + s[0] + "</td>";
                    if (s.Length > 1) {
                        content += "<td>" + s[1] + "</td>";
                    }
                    content += "</tr>";
                }
                content += "</table><br><br>";
                content += "<table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";
                content += "<tr><th>" + Lang.exportPoczatekUslugiCzasowej + "</th><th>" + Lang.exportKoniecUslugiCzasowej + "</th><th>" + Lang.exportNumerUslugiCzasowej + "</th><th>" + Lang.exportNumerCennikaUslugiCzasowej + "</th><th>" + Lang.exportLinieParagonoweNumerParagonu + "</th><th>" + Lang.exportLinieParagonoweCzas + "</th></tr>";
                // The counters are reset before listaUslugCzasowychCalosc is called and before the
                // totals are read after the loop; keep that order.
                obslugaUslugCzasowych.kasujIloscKwitow();
                List<UslugaCzasowa> lista = listaUslugCzasowychCalosc();
                Dictionary<string, daneUslugiCzasowej> ileWgCennika = obslugaUslugCzasowych.getIloscKwitowDlaCennikaCalosc();
                for (int j = 0; j < lista.Count; j++) {
                    UslugaCzasowa uc = lista[j];
                    // Colours alternate by position in the combined list of all days.
                    if ((j % 2) == 0) {
                        content += "<tr bgcolor=#E3CDBF align=right>";
                    } else {
                        content += "<tr bgcolor=#E6BDDF align=right>";
                    }
                    // Same display rules as the day-by-day report: ticket 0 prints "-", tariff 0
                    // prints the name only, receipt "0" prints "-", and a null time prints an
                    // empty cell.
                    string led = uc.numerKwitu == 0 ? "-" : uc.numerKwitu.ToString();
                    string nw = uc.numerCennika == 0 ? uc.nazwaCennika : (uc.numerCennika + "(" + uc.nazwaCennika + ")");
                    string np = (uc.numerParagonu.Equals("0")) ? "-" : (uc.numerParagonu);
                    string dp = (uc.dataParagonu == null) ? "" : uc.dataParagonu;
                    // The start time cell is left-aligned; every other cell keeps the row's right
                    // alignment.
                    content += "<td align=left>" + uc.getPoczatekUslugi() + "</td><td>" + uc.getKoniecUslugi() + "</td><td>" + led + "</td><td>" + nw + "</td><td>" + np + "</td><td>" + dp + "</td></tr>";
                    ustawSplash("", j, 0);
                }
                content += "</table><hr><br>" + Lang.UslugiCzasowe_lacznie.Replace("&", "") + "<br><table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";
                content += "<tr><th>" + Lang.exportLinieParagonoweNazwa + "</th><th>" + Lang.exportLinieParagonoweIlość + "</th><th>" + Lang.UslugiCzasowe_wystawionych + "</th><th>" + Lang.UslugiCzasowe_anulowanych + "</th></tr>";
                // The grand totals are read only after the whole list has been written.
                Dictionary<string, daneUslugiCzasowej> ileWgCenn = obslugaUslugCzasowych.getIloscKwitowDlaCennikaCalosc();
                foreach (string key in ileWgCenn.Keys) {
                    content += "<tr><td>" + (key.Equals("") ? Lang.Paragonow : key) + "</td><td>" + (ileWgCenn[key].liczbaWystawionych + ileWgCenn[key].liczbaAnulowanych).ToString() +
                        "</td><td>" + ileWgCenn[key].liczbaWystawionych.ToString() + "</td><td>" + ileWgCenn[key].liczbaAnulowanych.ToString() +
                        "</td></tr>";
                }
                content += "</table></body></html>";
                StreamWriter sw = new StreamWriter(nazwaPliku, false, System.Text.Encoding.GetEncoding(Lang.windows));
                sw.Write(content);
                sw.Flush();
                sw.Close();

            } catch (Exception e) {
                fileFunctions.loguj(e.ToString());
                ret += e.ToString() + "\r\n";
            } finally {
                this.Enabled = true;
                this.BringToFront();
                this.Refresh();
                Activate();
                if (splash != null) {
                    if (splash.Created) {
                        zamknijSpl();
                    }
                }
            }
            if (ret != "") {
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + ret);
            } else {
                info(Lang.Dane_zostaly_zapisane);
            }

        }

        /// <summary>
        /// Writes every payment line of every day into one table. For each listaDob row, each
        /// receipt in its DaneDoby and each payment line of that receipt produces one row.
        /// </summary>
        private void zapiszHTMLLiniePlatnosci(string komentarz) {
            t1 = new System.Threading.Thread(new System.Threading.ThreadStart(pokazSplash));
            string ret = "";
            string nazwaPliku = "";
            try {
                nazwaPliku = zapiszPlik(saveFileType.html);
                if (nazwaPliku.Equals("")) {
                    return;
                }
                t1.Start();
                System.Threading.Thread.Sleep(100);
                // Same page header as the other reports, with the payment-lines label as the
                // heading.
                string content = "<html><head><title>" + Lang.__Analiza_sprzedazy + "</title><meta http-equiv=\"Content-Type\" content=\"text/html; charset=" + Lang.windows + "\"/><meta name=\"Author\" content=\"Producent oprogramowania\" /><meta http-equiv=\"Reply-To\" content=\"pomoc@serwis.example\" /></head><body bgcolor=#B5F1B1><h1 align=center>" + Lang.linie_platnosci.Replace("&", "") + "</h1><br><br>";
                content += komentarz.Replace("\n", "<br>");
                if (komentarz != "") {
                    content += "<br><br>";
                }
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);
                string[] linijki = opcjeWyboru.Split('\n');
                content += "<table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";
                foreach (string linijka in linijki) {
                    string[] s = linijka.Split('\t');
                    content += "<tr><td>" + s[0] + "</td>";
                    if (s.Length > 1) {
                        content += "<td>" + s[1] + "</td>";
                    }
                    content += "</tr>";
                }
                content += "</table><br><br>";
                content += "<table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";
                // The column headers are the Lang labels converted to upper case.
                content += "<tr><th>" + Lang.data.ToUpper() + "</th><th>" + Lang.czas.ToUpper() + "</th><th>" + Lang.kwota.ToUpper() + "</th><th>" + Lang.nazwa.ToUpper() + "</th><th>" + Lang.Numer_paragonu.ToUpper() + "</th><th>" + Lang.kasjer.ToUpper() + "</th></tr>";
                for (int i = 0; i < listaDob.RowCount; i++) {
                    // Column 7 must hold the day's DaneDoby; a wrong type ends the export through
                    // the catch below.
                    DaneDoby dd = (DaneDoby)listaDob.Rows[i].Cells[7].Value;
                    foreach (Paragon p in dd.listaParagonow) {
                        foreach (LiniaPlatnosci lp in p.listaPlatnosci) {
                            // Colour is chosen by the day index i, not by the line. All payment
                            // lines of one day share a colour, and the colours alternate from day
                            // to day.
                            if ((i % 2) == 0) {
                                content += "<tr bgcolor=#E3CDBF align=right>";
                            } else {
                                content += "<tr bgcolor=#E6BDDF align=right>";
                            }
                            // The receipt column joins the receipt number, formatted with 0000,
                            // and the day number left-padded with zeros to four characters. A
                            // numeric receipt 7 on day "12" gives 0007/0012, and a day number
                            // longer than four characters is kept whole.
                            content += "<td align=left>" + lp.data + "</td><td>" + lp.czas + "</td><td>" + lp.getKwota() + "</td><td>" + lp.nazwa + "</td><td>" + (string.Format("{0:0000}/{1}", p.numerParagonu, dd.numerDoby.PadLeft(4, '0'))) + "</td><td>" + p.kasjer + "</td></tr>";
                        }
                    }
                    // Progress moves once per day, after all of that day's payment lines have been
                    // added.
                    ustawSplash("", i, 0);
                }
                content += "</table></body></html>";
                StreamWriter sw = new StreamWriter(nazwaPliku, false, System.Text.Encoding.GetEncoding(Lang.windows));
                sw.Write(content);
                sw.Flush();
                sw.Close();

            } catch (Exception e) {
                fileFunctions.loguj(e.ToString());
                ret += e.ToString() + "\r\n";
            } finally {
                Enabled = true;
                BringToFront();
                Refresh();
                Activate();
                if (splash != null) {
                    if (splash.Created) {
                        zamknijSpl();
                    }
                }
            }
            if (ret != "") {
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + ret);
            } else {
                info(Lang.Dane_zostaly_zapisane);
            }

        }



        /// <summary>
        /// Writes the online receipt-line buffer for the current listaDob row only. Every object of
        /// every JPK document in that day's range is rendered by
        /// memoryViewer.pozycjaBuforaParagonowego using the chosen numerMetody, one entry per line.
        /// </summary>
        private void zapiszHTMLPPBufDzien(string komentarz, int numerMetody) {
            // The service is checked before the file dialog. When sprawdzMemService returns null,
            // the method ends with no dialog, no splash and no message.
            Telnelix.MemSerivice memSerice = sprawdzMemService(daneZKasyWirtualnej);
            if (memSerice == null) {
                return;
            }
            t1 = new System.Threading.Thread(new System.Threading.ThreadStart(pokazSplash));
            string ret = "";
            string nazwaPliku = "";
            try {
                nazwaPliku = zapiszPlik(saveFileType.html);
                if (nazwaPliku.Equals("")) {
                    return;
                }
                t1.Start();
                System.Threading.Thread.Sleep(100);
                string content = "<html><head><title>" + Lang.__Analiza_sprzedazy + "</title><meta http-equiv=\"Content-Type\" content=\"text/html; charset=" + Lang.windows + "\"/><meta name=\"Author\" content=\"Producent oprogramowania\" /><meta http-equiv=\"Reply-To\" content=\"pomoc@serwis.example\" /></head><body bgcolor=#B5F1B1><h1 align=center>" + Lang.buforPozycjiParagonowychOnline.Replace("&", "") + "</h1><br><br>";
                content += komentarz.Replace("\n", "<br>");
                if (komentarz != "") {
                    content += "<br><br>";
                }
                // First progress range, from the day count; it is replaced below by the document
                // range once that is known.
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);
                string[] linijki = opcjeWyboru.Split('\n');
                content += "<table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";
                foreach (string linijka in linijki) {
                    string[] s = linijka.Split('\t');
                    content += "<tr><td>" + s[0] + "</td>";
                    if (s.Length > 1) {
                        content += "<td>" + s[1] + "</td>";
                    }
                    content += "</tr>";
                }
                content += "</table><br><br>";
                try {
                    // Start comes before the file is opened, and Stop sits in the inner finally,
                    // so the service is stopped after any failure in this block. The exception
                    // then goes on to the outer catch and is reported.
                    memSerice.Start();
                    // Column 3 of the current row names what is opened on the service. A null
                    // CurrentRow or cell value throws NullReferenceException, which is reported as
                    // a save error.
                    serviceOpenPMFile(memSerice, listaDob.CurrentRow.Cells[3].Value.ToString());
                    // The document range comes from the kolumna_pJPK and kolumna_kJPK columns,
                    // parsed with int.Parse. Non-numeric text throws FormatException and ends the
                    // export.
                    int startJPK = int.Parse(listaDob.CurrentRow.Cells[kolumna_pJPK].Value.ToString());
                    int lastJPK = int.Parse(listaDob.CurrentRow.Cells[kolumna_kJPK].Value.ToString());
                    // Progress spans the range width, so documents 10 to 14 give a maximum of 4
                    // and progress values 0 to 4.
                    ustawSplash(Lang.Czekaj_trwa_zapis, 0, (lastJPK - startJPK));
                    // Inclusive loop, so both the first and the last document are read. When
                    // lastJPK is below startJPK, no document is read and only the header is
                    // written.
                    for (int i = startJPK; i <= lastJPK; i++) {
                        List<Telnelix.Object> jpk = memSerice.GetJpkDocument(i);
                        foreach (Telnelix.Object o in jpk) {
                            // Objects for which the formatter returns null are left out of the
                            // page.
                            string tmp = memoryViewer.pozycjaBuforaParagonowego(o, numerMetody);
                            if (tmp != null) {
                                content += tmp + "<br>";
                            }
                            // Set for every object using the document offset, so the value changes
                            // only when a new document starts.
                            ustawSplash("", i - startJPK, 0);
                        }
                    }
                    // Closes the file after the last document in the range has been read, before
                    // the service is stopped.
                    serviceClosePMFile(memSerice);
                } finally {
                    memSerice.Stop();
                }
                content += "</table></body></html>";
                StreamWriter sw = new StreamWriter(nazwaPliku, false, System.Text.Encoding.GetEncoding(Lang.windows));
                sw.Write(content);
                sw.Flush();
                sw.Close();
            } catch (Exception e) {
                fileFunctions.loguj(e.ToString());
                ret += e.ToString() + "\r\n";
            } finally {
                this.Enabled = true;
                this.BringToFront();
                this.Refresh();
                Activate();
                if (splash != null) {
                    if (splash.Created) {
                        zamknijSpl();
                    }
                }
            }
            if (ret != "") {
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + ret);
            } else {
                info(Lang.Dane_zostaly_zapisane);
            }
        }

        /// <summary>
        /// Writes the online buffer for every listaDob row into one continuous list with no
        /// separation between days. Within a single Start/Stop session, each row's file is opened,
        /// its inclusive JPK range is read and rendered, and the file is closed again.
        /// </summary>
        private void zapiszHTMLPPBufLacznie(string komentarz, int numerMetody) {
            Telnelix.MemSerivice memSerice = sprawdzMemService(daneZKasyWirtualnej);
            if (memSerice == null) {
                return;
            }
            t1 = new System.Threading.Thread(new System.Threading.ThreadStart(pokazSplash));
            string ret = "";
            string nazwaPliku = "";
            try {
                nazwaPliku = zapiszPlik(saveFileType.html);
                if (nazwaPliku.Equals("")) {
                    return;
                }
                t1.Start();
                System.Threading.Thread.Sleep(100);
                string content = "<html><head><title>" + Lang.__Analiza_sprzedazy + "</title><meta http-equiv=\"Content-Type\" content=\"text/html; charset=" + Lang.windows + "\"/><meta name=\"Author\" content=\"Producent oprogramowania\" /><meta http-equiv=\"Reply-To\" content=\"pomoc@serwis.example\" /></head><body bgcolor=#B5F1B1><h1 align=center>" + Lang.buforPozycjiParagonowychOnline.Replace("&", "") + "</h1><br><br>";
                content += komentarz.Replace("\n", "<br>");
                if (komentarz != "") {
                    content += "<br><br>";
                }
                string[] linijki = opcjeWyboru.Split('\n');
                content += "<table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";
                foreach (string linijka in linijki) {
                    string[] s = linijka.Split('\t');
                    content += "<tr><td>" + s[0] + "</td>";
                    if (s.Length > 1) {
                        content += "<td>" + s[1] + "</td>";
                    }
                    content += "</tr>";
                }
                content += "</table><br><br>";
                try {
                    memSerice.Start();
                    // Progress counts day rows here, not documents, and is set after the service
                    // has started.
                    ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);
                    for (int j = 0; j < listaDob.RowCount; j++) {
                        // Each day's file is opened, read and closed before the next one is
                        // opened, so only one file is open on the service at a time.
                        serviceOpenPMFile(memSerice, listaDob.Rows[j].Cells[3].Value.ToString());
                        // Each row has its own document range. An unparsable value in any row
                        // stops the whole export, and nothing is written.
                        int startJPK = int.Parse(listaDob.Rows[j].Cells[kolumna_pJPK].Value.ToString());
                        int lastJPK = int.Parse(listaDob.Rows[j].Cells[kolumna_kJPK].Value.ToString());
                        for (int i = startJPK; i <= lastJPK; i++) {
                            List<Telnelix.Object> jpk = memSerice.GetJpkDocument(i);
                            foreach (Telnelix.Object o in jpk) {
                                string tmp = memoryViewer.pozycjaBuforaParagonowego(o, numerMetody);
                                if (tmp != null) {
                                    content += tmp + "<br>";
                                }
                            }
                        }
                        // Progress moves once per day, after all of that day's documents have been
                        // read.
                        ustawSplash("", j, 0);
                        serviceClosePMFile(memSerice);
                    }
                } finally {
                    memSerice.Stop();
                }
                content += "</table></body></html>";
                StreamWriter sw = new StreamWriter(nazwaPliku, false, System.Text.Encoding.GetEncoding(Lang.windows));
                sw.Write(content);
                sw.Flush();
                sw.Close();
            } catch (Exception e) {
                fileFunctions.loguj(e.ToString());
                ret += e.ToString() + "\r\n";
            } finally {
                Enabled = true;
                BringToFront();
                Refresh();
                Activate();
                if (splash != null) {
                    if (splash.Created) {
                        zamknijSpl();
                    }
                }
            }
            if (ret != "") {
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + ret);
            } else {
                info(Lang.Dane_zostaly_zapisane);
            }

        }

        /// <summary>
        /// Works like the all-days buffer export, but each day is preceded by a heading built from
        /// columns 1 and 0 of its row, so the output is grouped day by day.
        /// </summary>
        private void zapiszHTMLPPBufDzienPoDniu(string komentarz, int numerMetody) {
            Telnelix.MemSerivice memSerice = sprawdzMemService(daneZKasyWirtualnej);
            if (memSerice == null) {
                return;
            }
            t1 = new System.Threading.Thread(new System.Threading.ThreadStart(pokazSplash));
            string ret = "";
            string nazwaPliku = "";
            try {
                nazwaPliku = zapiszPlik(saveFileType.html);
                if (nazwaPliku.Equals("")) {
                    return;
                }
                t1.Start();
                System.Threading.Thread.Sleep(100);
                string content = "<html><head><title>" + Lang.__Analiza_sprzedazy + "</title><meta http-equiv=\"Content-Type\" content=\"text/html; charset=" + Lang.windows + "\"/><meta name=\"Author\" content=\"Producent oprogramowania\" /><meta http-equiv=\"Reply-To\" content=\"pomoc@serwis.example\" /></head><body bgcolor=#B5F1B1><h1 align=center>" + Lang.buforPozycjiParagonowychOnline.Replace("&", "") + "</h1><br><br>";
                content += komentarz.Replace("\n", "<br>");
                if (komentarz != "") {
                    content += "<br><br>";
                }
                string[] linijki = opcjeWyboru.Split('\n');
                content += "<table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";
                foreach (string linijka in linijki) {
                    string[] s = linijka.Split('\t');
                    content += "<tr><td>" + s[0] + "</td>";
                    if (s.Length > 1) {
                        content += "<td>" + s[1] + "</td>";
                    }
                    content += "</tr>";
                }
                content += "</table><br><br>";
                try {
                    memSerice.Start();
                    ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);
                    for (int j = 0; j < listaDob.RowCount; j++) {
                        // Day heading: column 1, a slash, then column 0, so the values B and A
                        // give "B/A", surrounded by blank lines.
                        content += "<br><br>" + listaDob.Rows[j].Cells[1].Value.ToString() + "/" + listaDob.Rows[j].Cells[0].Value.ToString() + "<br><br>";
                        serviceOpenPMFile(memSerice, listaDob.Rows[j].Cells[3].Value.ToString());
                        int startJPK = int.Parse(listaDob.Rows[j].Cells[kolumna_pJPK].Value.ToString());
                        int lastJPK = int.Parse(listaDob.Rows[j].Cells[kolumna_kJPK].Value.ToString());
                        for (int i = startJPK; i <= lastJPK; i++) {
                            List<Telnelix.Object> jpk = memSerice.GetJpkDocument(i);
                            foreach (Telnelix.Object o in jpk) {
                                string tmp = memoryViewer.pozycjaBuforaParagonowego(o, numerMetody);
                                if (tmp != null) {
                                    content += tmp + "<br>";
                                }
                            }
                        }
                        ustawSplash("", j, 0);
                        // The file is closed before the next row's file is opened.
                        serviceClosePMFile(memSerice);
                    }
                } finally {
                    memSerice.Stop();
                }
                content += "</table></body></html>";
                StreamWriter sw = new StreamWriter(nazwaPliku, false, System.Text.Encoding.GetEncoding(Lang.windows));
                sw.Write(content);
                sw.Flush();
                sw.Close();
            } catch (Exception e) {
                fileFunctions.loguj(e.ToString());
                ret += e.ToString() + "\r\n";
            } finally {
                Enabled = true;
                BringToFront();
                Refresh();
                Activate();
                if (splash != null) {
                    if (splash.Created) {
                        zamknijSpl();
                    }
                }
            }
            if (ret != "") {
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + ret);
            } else {
                info(Lang.Dane_zostaly_zapisane);
            }
        }

        /// <summary>
        /// Refreshes the info panel, the status line and plusButton to match the selected tab and
        /// the selected day rows.
        /// </summary>
        private void taby_SelectedIndexChanged(object sender, EventArgs e) {
            // While vuoleBR is set, every tab other than tabSprzedaz is refused. Selecting another
            // tab switches back, which raises this event again, and that nested call, now on
            // tabSprzedaz, calls mostraBR. Nothing else is refreshed in this state.
            if (vuoleBR) {
                if (taby.SelectedTab != tabSprzedaz) {
                    taby.SelectedTab = tabSprzedaz;
                } else {
                    mostraBR();
                }
                return;
            }
            // With no day row selected, nothing is refreshed and the status keeps its earlier text
            // and style.
            DataGridViewSelectedRowCollection kolekcja = listaDob.SelectedRows;
            if (kolekcja.Count == 0) {
                return;
            }
            // The status style is reset to black, regular 8-point Tahoma before any tab sets its
            // own text.
            status.ForeColor = Color.Black;
            status.Font = new Font("Tahoma", 8, FontStyle.Regular);
            // Filter tab: shows the filter options, clears the status and disables plusButton.
            if (taby.SelectedTab == tabFiltr) {
                wpiszInfo(opcjeFiltrowania);
                ustawStatus("");
                plusButton.Enabled = false;
                return;
            }
            // Totals tab: shows the selection options and puts the overall sales sum, value sum,
            // receipt count and cancelled receipt count into the status line.
            if (taby.SelectedTab == tabLaczna) {
                wpiszInfo(opcjeWyboru);
                ustawStatus(string.Format(Lang._Sprzedaz_calkowita + ": {0:# ### ### ##0.00}".Trim() + ". " + Lang.Suma_wartosci + ": {1:# ### ### ##0.00} | " + Lang.Paragonow + ": {2:# ### ### ##0} | " + Lang._Anulowanych_paragonow + ": {3:# ### ##0}".Trim(), calkowitaSumaNaleznosci, calkowitaSumaWartosci, calkowitaLiczbaParagonow, calkowitaLiczbaAnulowanychParagonow));
                plusButton.Enabled = false;
                return;
            }
            // Packaging totals tab: the status shows the total packaging sales value and the total
            // value of packaging returns.
            if (taby.SelectedTab == tabOpakowaniaLacznie) {
                wpiszInfo(opcjeWyboru);
                ustawStatus(string.Format(Lang.Wartosc_sp_opakowan + ": {0:# ### ### ##0.00}".Trim() + ". " + Lang._Wartosc_zwrotow_opakowan + ": {1:# ### ### ##0.00}".Trim(), calkowitaSprzedazOpakowan, calkowityZwrotOpakowan));
                plusButton.Enabled = false;
                return;
            }
            // Only the per-day sales and packaging tabs use the selected row. The info text comes
            // from column 4 of the first selected row and the status from its index, and these are
            // the only tabs that enable plusButton.
            if (taby.SelectedTab == tabSprzedaz || taby.SelectedTab == tabOpakowania) {
                wpiszInfo(listaDob.Rows[kolekcja[0].Index].Cells[4].Value.ToString());
                wpiszStatus(kolekcja[0].Index);
                plusButton.Enabled = true;
            } else {
                // Every other tab shows the packaging status and disables plusButton.
                wpiszStatusOpakowan();
                plusButton.Enabled = false;
            }
        }

        /// <summary>
        /// Opens the CSV export dialog and runs the writer that matches the chosen option, passing
        /// on the user's comment.
        /// </summary>
        private void docsvToolStripMenuItem_Click(object sender, EventArgs e) {
            // While vuoleBR is set, no dialog is shown and only mostraBR runs.
            if (vuoleBR) {
                mostraBR();
                return;
            }
            // Nothing happens while eksportujToolStripMenuItem is disabled.
            if (!eksportujToolStripMenuItem.Enabled) {
                return;
            }
            pytanieXLS dlg = new pytanieXLS(saveFileType.csv);
            dlg.ShowDialog(this);
            // A wybor of -1 skips the export. The cases are not in numeric order (3 comes before
            // 2, and 17 before 16), so match by value, not by position. Options 13 to 15 also pass
            // numerMetodyBuforaOnline, and any value without a case does nothing.
            if (dlg.wybor != -1) {
                switch (dlg.wybor) {
                    case 0:
                        zapiszCSV1(dlg.komentarz);
                        break;
                    case 1:
                        zapiszCSVW(dlg.komentarz);
                        break;
                    case 3:
                        zapiszZOCSV(dlg.komentarz);
                        break;
                    case 2:
                        zapiszCSCSV(dlg.komentarz);
                        break;
                    case 4:
                        zapiszCSVOp(dlg.komentarz);
                        break;
                    case 5:
                        zapiszCSVLP1(dlg.komentarz);
                        break;
                    case 6:
                        zapiszCSVLPDpD(dlg.komentarz);
                        break;
                    case 7:
                        zapiszCSVLPTotal(dlg.komentarz);
                        break;
                    case 8:
                        zapiszCSVUC1(dlg.komentarz);
                        break;
                    case 9:
                        zapiszCSVUCDpD(dlg.komentarz);
                        break;
                    case 10:
                        zapiszCSVUCTotal(dlg.komentarz);
                        break;
                    case 11:
                        zapiszCSVLiniePlatnosci(dlg.komentarz);
                        break;
                    case 12:
                        zapiszCSVZaliczki(dlg.komentarz);
                        break;
                    case 13:
                        zapiszCSVBufPPOnline(dlg.komentarz, dlg.numerMetodyBuforaOnline);
                        break;
                    case 14:
                        zapiszCSVBufPPOnlineLacznie(dlg.komentarz, dlg.numerMetodyBuforaOnline);
                        break;
                    case 15:
                        zapiszCSVPPOnlineDzienPoDniu(dlg.komentarz, dlg.numerMetodyBuforaOnline);
                        break;
                    case 17:
                        zapiszCSVAnulDpD(dlg.komentarz);
                        break;
                    case 16:
                        zapiszCSVAnulTotal(dlg.komentarz);
                        break;
                    case 18:
                        zapiszCSVAnul1(dlg.komentarz);
                        break;
                    default:
                        break;
                }
            }
        }
    }
}
