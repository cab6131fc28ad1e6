/*
 * Exports the day data held in listaDob to HTML files in five layouts: the current day's receipt
 * and return lines, every day in separate tables, every day in one combined table,
 * advance-settlement lines only, and the current day's time services. Each export follows one
 * pattern: ask for a path with zapiszPlik, start the splash thread t1, build the whole page as a
 * single string, write it in the encoding named by Lang.windows, then in finally re-enable and
 * raise the form and close the splash. A day's data comes from cell 7 of a listaDob row as a
 * DaneDoby, whose listaParagonow holds Paragon objects with listaPozycji and listaZwrotow of
 * LiniaParagonowa. Every page starts with the komentarz text and a table built from opcjeWyboru.
 * Exceptions are logged and collected, then reported in one dialog after cleanup, while a
 * cancelled save dialog ends the method with no closing message.
 */
namespace AnalizaSprzedazy
{
    using Ionic.Zip;
    using System;
    using System.Collections.Generic;
    using Microsoft.Win32.TaskScheduler;
    using System.IO;
    using System.IO.Ports;
    using System.Linq;
    using System.Management.Automation;
    using System.Management.Automation.Runspaces;
    using System.Resources;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;
    
    public partial class Form1 : Form
    {
        /// <summary>
        /// Writes the sale and return lines of the day selected in listaDob (its CurrentRow) as one
        /// HTML table, under a header with that day's number, end time and unique number.
        /// </summary>
        private void zapiszHTMLLP1(string komentarz)
        {
            // The thread is created here but started only after a path has been chosen, so
            // cancelling the save dialog never shows the splash.
            this.t1 = new Thread(new ThreadStart(this.pokazSplash));
            // str collects the text of any exception; at the end it decides between the error
            // dialog and the success message.
            string str = "";
            string path = "";
            try
            {
                // Column 7 holds the DaneDoby object itself; any other content makes the cast
                // throw, and a missing current row fails here too, both before the user is asked
                // for a file and both reported through the catch below.
                DaneDoby tag = (DaneDoby) this.listaDob.CurrentRow.Cells[7].Value;
                path = this.zapiszPlik(saveFileType.html);
                // An empty path means the dialog produced no file; returning here still runs
                // finally, which re-enables the form, but skips both closing messages.
                if (path == "")
                {
                    return;
                }
                this.t1.Start();
                // The short pause gives the splash thread a moment to start before ustawSplash is
                // called below.
                Thread.Sleep(100);
                // The meta charset names the same Lang.windows encoding that the StreamWriter
                // uses, so the declared and written encodings agree. Every '&' is stripped from
                // the heading text.
                string str3 = "<html><head><title>" + Lang.__Analiza_sprzedazy + "</title><meta http-equiv=\"Content-Type\" content=\"text/html; charset=" + Lang.windows + "\"/><meta name=\"Author\" content=\"Sample Software\" /><meta http-equiv=\"Reply-To\" content=\"help@support.example\" /></head><body bgcolor=#B5F1B1><h1 align=center>" + Lang.linieParagonoweZwrotowDziennie.Replace("&", "") + "</h1><br><br>";
                str3 = str3 + komentarz.Replace("\n", "<br>");
                // Two extra breaks separate a non-empty comment from the settings table; an empty
                // comment adds nothing.
                if (komentarz != "")
                {
                    str3 = str3 + "<br><br>";
                }
                // Progress runs from 0 to this day's receipt count and is set once per receipt in
                // the loop below.
                this.ustawSplash(Lang.Czekaj_trwa_zapis, 0, tag.listaParagonow.Count);
                string[] strArray = this.opcjeWyboru.Split(new char[] { '\n' });
                str3 = str3 + "<table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";
                foreach (string str4 in strArray)
                {
                    // Each line of opcjeWyboru becomes a row: text before the first tab fills the
                    // first cell, text after it a second cell, and anything after a second tab is
                    // dropped. A line without a tab gives a one-cell row.
                    string[] strArray2 = str4.Split(new char[] { '\t' });
                    str3 = str3 + "<tr><td>" + strArray2[0] + "</td>";
                    if (strArray2.Length > 1)
                    {
                        str3 = str3 + "<td>" + strArray2[1] + "</td>";
                    }
                    str3 = str3 + "</tr>";
                }
                str3 = str3 + "</table><br>";
                // The day header is printed once, above the line table.
                str3 = str3 + Lang.Numer_doby + ": " + tag.numerDoby + "<br>";
                str3 = str3 + Lang.data + ": " + tag.koniecDoby + "<br>";
                str3 = str3 + Lang.Numer_unikatowy + ": " + tag.numerUnikatowy + "<br><br>";
                str3 = str3 + "<table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";
                // The registration-number column is added only for virtual cash register data; the
                // ternary carries its own closing and opening tags, so the row ends with a single
                // </th></tr> either way.
                str3 = str3 + "<tr><th>" + Lang.exportLinieParagonoweNazwa + "</th><th>" + Lang.exportLinieParagonoweIlość + "</th><th>" + Lang.exportLinieParagonoweCena + "</th><th>" + Lang.exportLinieParagonoweWartość + "</th><th>" + Lang.exportLinieParagonoweStawka + "</th><th>" + Lang.exportLinieParagonoweNumerParagonu + "</th><th>" + Lang.exportLinieParagonoweNumerDoby + "</th><th>" + Lang.exportLinieParagonoweData + "</th><th>" + Lang.exportLinieParagonoweCzas + "</th><th>" + Lang.kasjer + (this.daneZKasyWirtualnej ? "</th><th>" + Lang.exportLinieParagonoweNumerRejestracyjny : "") + "</th></tr>";
                // Rows follow receipt order, and inside a receipt all sale lines come before all
                // return lines.
                for (int j = 0; j < tag.listaParagonow.Count; j++)
                {
                    Paragon paragon = (Paragon) tag.listaParagonow[j];
                    for (int k = 0; k < paragon.listaPozycji.Count; k++)
                    {
                        LiniaParagonowa linia = (LiniaParagonowa) paragon.listaPozycji[k];
                        // The stripe depends on the receipt index j, not on the line, so all lines
                        // of one receipt share a colour and neighbouring receipts alternate:
                        // receipt 0 uses #E3CDBF, receipt 1 #E6BDDF, receipt 2 #E3CDBF again.
                        if ((j % 2) == 0)
                        {
                            str3 = str3 + "<tr bgcolor=#E3CDBF align=right>";
                        }
                        else
                        {
                            str3 = str3 + "<tr bgcolor=#E6BDDF align=right>";
                        }
                        // string.Concat over an object array calls ToString on each value and
                        // treats null elements as empty, so numeric fields need no conversion and
                        // a null value leaves an empty cell. The day number is repeated on every
                        // row.
                        str3 = string.Concat(new object[] { str3, "<td align=left>", linia.nazwa, "</td><td>", linia.ilosc, "</td><td>", linia.cena, "</td><td>", linia.wartosc, "</td><td>", linia.stawka, "</td><td>", paragon.getNumer(), "</td><td>", tag.numerDoby, "</td><td>", paragon.data, "</td><td>", paragon.czas, "</td><td>", paragon.kasjer, this.daneZKasyWirtualnej ? ("</td><td>" + paragon.numerRejestracyjny) : "", "</td></tr>" });
                    }
                    // Return lines reuse the receipt's stripe colour and the same leading columns
                    // as sale lines.
                    for (int m = 0; m < paragon.listaZwrotow.Count; m++)
                    {
                        LiniaParagonowa linia2 = (LiniaParagonowa) paragon.listaZwrotow[m];
                        if ((j % 2) == 0)
                        {
                            str3 = str3 + "<tr bgcolor=#E3CDBF align=right>";
                        }
                        else
                        {
                            str3 = str3 + "<tr bgcolor=#E6BDDF align=right>";
                        }
                        // Return rows end at the cashier cell and never get the
                        // registration-number cell, even when daneZKasyWirtualnej is true.
                        str3 = string.Concat(new object[] { str3, "<td align=left>", linia2.nazwa, "</td><td>", linia2.ilosc, "</td><td>", linia2.cena, "</td><td>", linia2.wartosc, "</td><td>", linia2.stawka, "</td><td>", paragon.getNumer(), "</td><td>", tag.numerDoby, "</td><td>", paragon.data, "</td><td>", paragon.czas, "</td><td>", paragon.kasjer, "</td></tr>" });
                    }
                    // Progress is set to the index of the receipt just written.
                    this.ustawSplash("", j, 0);
                }
                str3 = str3 + "</table></body></html>";
                // append is false, so an existing file at path is overwritten; the page is written
                // in one call only after it has been fully built.
                StreamWriter writer = new StreamWriter(path, false, Encoding.GetEncoding(Lang.windows));
                writer.Write(str3);
                writer.Flush();
                writer.Close();
            }
            catch (Exception exception)
            {
                // If the exception comes before the writer is created, no file is written; its
                // text is logged and kept for the dialog shown after cleanup.
                fileFunctions.loguj(exception.ToString());
                str = str + exception.ToString() + "\r\n";
            }
            finally
            {
                // finally runs on success, on failure and on the early return after a cancelled
                // dialog, so the form is handed back enabled and activated on every path.
                base.Enabled = true;
                base.BringToFront();
                base.Refresh();
                base.Activate();
                // The splash is closed only if it exists and its window was created; on the
                // cancelled path the thread was never started.
                if ((this.splash != null) && this.splash.Created)
                {
                    this.zamknijSpl();
                }
            }
            // Reached only when the try block did not return early; the dialog comes after the
            // splash has been closed.
            if (str != "")
            {
                this.blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + str);
            }
            else
            {
                this.info(Lang.Dane_zostaly_zapisane);
            }
        }

        /// <summary>
        /// Writes every day listed in listaDob into one HTML file, each day under a horizontal rule
        /// with its own header and its own line table. Row layout and striping match zapiszHTMLLP1,
        /// but no current row is needed because each row's DaneDoby is read inside the loop.
        /// </summary>
        private void zapiszHTMLLPDpD(string komentarz)
        {
            this.t1 = new Thread(new ThreadStart(this.pokazSplash));
            string str = "";
            string path = "";
            try
            {
                path = this.zapiszPlik(saveFileType.html);
                if (path == "")
                {
                    return;
                }
                this.t1.Start();
                // As above, the pause lets the splash thread start before progress is sent to it.
                Thread.Sleep(100);
                string str3 = "<html><head><title>" + Lang.__Analiza_sprzedazy + "</title><meta http-equiv=\"Content-Type\" content=\"text/html; charset=" + Lang.windows + "\"/><meta name=\"Author\" content=\"Sample Software\" /><meta http-equiv=\"Reply-To\" content=\"help@support.example\" /></head><body bgcolor=#B5F1B1><h1 align=center>" + Lang.linieParagonoweZwrotowDziennie.Replace("&", "") + "</h1><br><br>";
                str3 = str3 + komentarz.Replace("\n", "<br>");
                if (komentarz != "")
                {
                    str3 = str3 + "<br><br>";
                }
                // The progress maximum here is the number of days in the grid, and the value
                // passed inside the loop is the day index r.
                this.ustawSplash(Lang.Czekaj_trwa_zapis, 0, this.listaDob.RowCount);
                string[] strArray = this.opcjeWyboru.Split(new char[] { '\n' });
                str3 = str3 + "<table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";
                foreach (string str4 in strArray)
                {
                    string[] strArray2 = str4.Split(new char[] { '\t' });
                    str3 = str3 + "<tr><td>" + strArray2[0] + "</td>";
                    if (strArray2.Length > 1)
                    {
                        str3 = str3 + "<td>" + strArray2[1] + "</td>";
                    }
                    str3 = str3 + "</tr>";
                }
                str3 = str3 + "</table><br>";
                // Days are written in the order of the grid rows.
                for (int r = 0; r < this.listaDob.RowCount; r++)
                {
                    DaneDoby tag = (DaneDoby) this.listaDob.Rows[r].Cells[7].Value;
                    // A rule separates consecutive days, each followed by its number, date and
                    // unique number before its table.
                    str3 = str3 + "<hr>" + Lang.exportLinieParagonoweNumerDoby + ": " + tag.numerDoby + "<br>";
                    str3 = str3 + Lang.exportLinieParagonoweData + ": " + tag.koniecDoby + "<br>";
                    str3 = str3 + Lang.exportLinieParagonoweNumerUnikatowy + ": " + tag.numerUnikatowy + "<br><br>";
                    str3 = str3 + "<table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";
                    str3 = str3 + "<tr><th>" + Lang.exportLinieParagonoweNazwa + "</th><th>" + Lang.exportLinieParagonoweIlość + "</th><th>" + Lang.exportLinieParagonoweCena + "</th><th>" + Lang.exportLinieParagonoweWartość + "</th><th>" + Lang.exportLinieParagonoweStawka + "</th><th>" + Lang.exportLinieParagonoweNumerParagonu + "</th><th>" + Lang.exportLinieParagonoweNumerDoby + "</th><th>" + Lang.exportLinieParagonoweData + "</th><th>" + Lang.exportLinieParagonoweCzas + "</th><th>" + Lang.kasjer + (this.daneZKasyWirtualnej ? "</th><th>" + Lang.exportLinieParagonoweNumerRejestracyjny : "") + "</th></tr>";
                    for (int j = 0; j < tag.listaParagonow.Count; j++)
                    {
                        Paragon paragon = (Paragon) tag.listaParagonow[j];
                        for (int k = 0; k < paragon.listaPozycji.Count; k++)
                        {
                            LiniaParagonowa linia = (LiniaParagonowa) paragon.listaPozycji[k];
                            // Stripes restart with every day because j is the receipt index within
                            // that day.
                            if ((j % 2) == 0)
                            {
                                str3 = str3 + "<tr bgcolor=#E3CDBF align=right>";
                            }
                            else
                            {
                                str3 = str3 + "<tr bgcolor=#E6BDDF align=right>";
                            }
                            str3 = string.Concat(new object[] { str3, "<td align=left>", linia.nazwa, "</td><td>", linia.ilosc, "</td><td>", linia.cena, "</td><td>", linia.wartosc, "</td><td>", linia.stawka, "</td><td>", paragon.getNumer(), "</td><td>", tag.numerDoby, "</td><td>", paragon.data, "</td><td>", paragon.czas, "</td><td>", paragon.kasjer, this.daneZKasyWirtualnej ? ("</td><td>" + paragon.numerRejestracyjny) : "", "</td></tr>" });
                        }
                        for (int m = 0; m < paragon.listaZwrotow.Count; m++)
                        {
                            LiniaParagonowa linia2 = (LiniaParagonowa) paragon.listaZwrotow[m];
                            if ((j % 2) == 0)
                            {
                                str3 = str3 + "<tr bgcolor=#E3CDBF align=right>";
                            }
                            else
                            {
                                str3 = str3 + "<tr bgcolor=#E6BDDF align=right>";
                            }
                            str3 = string.Concat(new object[] { str3, "<td align=left>", linia2.nazwa, "</td><td>", linia2.ilosc, "</td><td>", linia2.cena, "</td><td>", linia2.wartosc, "</td><td>", linia2.stawka, "</td><td>", paragon.getNumer(), "</td><td>", tag.numerDoby, "</td><td>", paragon.data, "</td><td>", paragon.czas, "</td><td>", paragon.kasjer, "</td></tr>" });
                        }
                        // Progress reports the day index r, repeated for each receipt of that day.
                        this.ustawSplash("", r, 0);
                    }
                    str3 = str3 + "</table></body></html>";
                }
                // The file is written once, after every day has been appended to the string.
                StreamWriter writer = new StreamWriter(path, false, Encoding.GetEncoding(Lang.windows));
                writer.Write(str3);
                writer.Flush();
                writer.Close();
            }
            catch (Exception exception)
            {
                fileFunctions.loguj(exception.ToString());
                str = str + exception.ToString() + "\r\n";
            }
            finally
            {
                base.Enabled = true;
                base.BringToFront();
                base.Refresh();
                base.Activate();
                if ((this.splash != null) && this.splash.Created)
                {
                    this.zamknijSpl();
                }
            }
            if (str != "")
            {
                this.blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + str);
            }
            else
            {
                this.info(Lang.Dane_zostaly_zapisane);
            }
        }

        /// <summary>
        /// Writes the lines of every day in listaDob into a single combined table; the day's unique
        /// number is an extra column so rows from different days stay distinguishable.
        /// </summary>
        private void zapiszHTMLLPTotal(string komentarz)
        {
            this.t1 = new Thread(new ThreadStart(this.pokazSplash));
            string str = "";
            string path = "";
            try
            {
                path = this.zapiszPlik(saveFileType.html);
                if (path == "")
                {
                    return;
                }
                this.t1.Start();
                Thread.Sleep(100);
                string str3 = "<html><head><title>" + Lang.__Analiza_sprzedazy + "</title><meta http-equiv=\"Content-Type\" content=\"text/html; charset=" + Lang.windows + "\"/><meta name=\"Author\" content=\"Sample Software\" /><meta http-equiv=\"Reply-To\" content=\"help@support.example\" /></head><body bgcolor=#B5F1B1><h1 align=center>" + Lang.linieParagonoweZwrotowDziennie.Replace("&", "") + "</h1><br><br>";
                str3 = str3 + komentarz.Replace("\n", "<br>");
                if (komentarz != "")
                {
                    str3 = str3 + "<br><br>";
                }
                // The progress maximum is the number of days in the grid.
                this.ustawSplash(Lang.Czekaj_trwa_zapis, 0, this.listaDob.RowCount);
                string[] strArray = this.opcjeWyboru.Split(new char[] { '\n' });
                str3 = str3 + "<table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";
                foreach (string str4 in strArray)
                {
                    string[] strArray2 = str4.Split(new char[] { '\t' });
                    str3 = str3 + "<tr><td>" + strArray2[0] + "</td>";
                    if (strArray2.Length > 1)
                    {
                        str3 = str3 + "<td>" + strArray2[1] + "</td>";
                    }
                    str3 = str3 + "</tr>";
                }
                // Unlike the per-day layouts, no day header is printed; the day number and unique
                // number travel in each row instead.
                str3 = str3 + "</table><br><br>";
                str3 = str3 + "<table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";
                // The unique-number column sits between time and cashier, with the optional
                // registration-number column last.
                str3 = str3 + "<tr><th>" + Lang.exportLinieParagonoweNazwa + "</th><th>" + Lang.exportLinieParagonoweIlość + "</th><th>" + Lang.exportLinieParagonoweCena + "</th><th>" + Lang.exportLinieParagonoweWartość + "</th><th>" + Lang.exportLinieParagonoweStawka + "</th><th>" + Lang.exportLinieParagonoweNumerParagonu + "</th><th>" + Lang.exportLinieParagonoweNumerDoby + "</th><th>" + Lang.exportLinieParagonoweData + "</th><th>" + Lang.exportLinieParagonoweCzas + "</th><th>" + Lang.exportLinieParagonoweNumerUnikatowy + "</th><th>" + Lang.kasjer + (this.daneZKasyWirtualnej ? "</th><th>" + Lang.exportLinieParagonoweNumerRejestracyjny : "") + "</th></tr>";
                // index counts every row written across all days and receipts and drives the
                // striping, so colours alternate row by row: three sale lines of one receipt get
                // #E3CDBF, #E6BDDF, #E3CDBF, and the next receipt continues from there.
                int index = 0;
                for (int j = 0; j < this.listaDob.RowCount; j++)
                {
                    // Each grid row's DaneDoby is read from cell 7, with the same cast rule as the
                    // single-day export.
                    DaneDoby tag = (DaneDoby) this.listaDob.Rows[j].Cells[7].Value;
                    for (int k = 0; k < tag.listaParagonow.Count; k++)
                    {
                        Paragon paragon = (Paragon) tag.listaParagonow[k];
                        for (int n = 0; n < paragon.listaPozycji.Count; n++)
                        {
                            LiniaParagonowa linia = (LiniaParagonowa) paragon.listaPozycji[n];
                            if ((index % 2) == 0)
                            {
                                str3 = str3 + "<tr bgcolor=#E3CDBF align=right>";
                            }
                            else
                            {
                                str3 = str3 + "<tr bgcolor=#E6BDDF align=right>";
                            }
                            str3 = string.Concat(new object[] { str3, "<td align=left>", linia.nazwa, "</td><td>", linia.ilosc, "</td><td>", linia.cena, "</td><td>", linia.wartosc, "</td><td>", linia.stawka, "</td><td>", paragon.getNumer(), "</td><td>", tag.numerDoby, "</td><td>", paragon.data, "</td><td>", paragon.czas, "</td><td>", tag.numerUnikatowy, "</td><td>", paragon.kasjer, this.daneZKasyWirtualnej ? ("</td><td>" + paragon.numerRejestracyjny) : "", "</td></tr>" });
                            // Incremented after each written row, sale or return, so the next row
                            // takes the other colour.
                            index++;
                        }
                        for (int m = 0; m < paragon.listaZwrotow.Count; m++)
                        {
                            LiniaParagonowa linia2 = (LiniaParagonowa) paragon.listaZwrotow[m];
                            if ((index % 2) == 0)
                            {
                                str3 = str3 + "<tr bgcolor=#E3CDBF align=right>";
                            }
                            else
                            {
                                str3 = str3 + "<tr bgcolor=#E6BDDF align=right>";
                            }
                            // Return rows carry the unique number too but, as in the other
                            // exports, no registration-number cell.
                            str3 = string.Concat(new object[] { str3, "<td align=left>", linia2.nazwa, "</td><td>", linia2.ilosc, "</td><td>", linia2.cena, "</td><td>", linia2.wartosc, "</td><td>", linia2.stawka, "</td><td>", paragon.getNumer(), "</td><td>", tag.numerDoby, "</td><td>", paragon.data, "</td><td>", paragon.czas, "</td><td>", tag.numerUnikatowy, "</td><td>", paragon.kasjer, "</td></tr>" });
                            index++;
                        }
                        // Progress is reported per receipt with the day index j, against the
                        // day-count maximum set above.
                        this.ustawSplash("", j, 0);
                    }
                }
                str3 = str3 + "</table></body></html>";
                StreamWriter writer = new StreamWriter(path, false, Encoding.GetEncoding(Lang.windows));
                writer.Write(str3);
                writer.Flush();
                writer.Close();
            }
            catch (Exception exception)
            {
                fileFunctions.loguj(exception.ToString());
                str = str + exception.ToString() + "\r\n";
            }
            finally
            {
                base.Enabled = true;
                base.BringToFront();
                base.Refresh();
                base.Activate();
                if ((this.splash != null) && this.splash.Created)
                {
                    this.zamknijSpl();
                }
            }
            if (str != "")
            {
                this.blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + str);
            }
            else
            {
                this.info(Lang.Dane_zostaly_zapisane);
            }
        }

        /// <summary>
        /// Writes only the sale lines flagged liniaRozliczeniaZaliczki from every day in listaDob
        /// into one combined table. The table leaves out quantity and price, has no
        /// registration-number column, and listaZwrotow is not read.
        /// </summary>
        private void zapiszHTMLZaliczki(string komentarz)
        {
            this.t1 = new Thread(new ThreadStart(this.pokazSplash));
            string str = "";
            string path = "";
            try
            {
                path = this.zapiszPlik(saveFileType.html);
                if (path == "")
                {
                    return;
                }
                this.t1.Start();
                Thread.Sleep(100);
                string str3 = "<html><head><title>" + Lang.__Analiza_sprzedazy + "</title><meta http-equiv=\"Content-Type\" content=\"text/html; charset=" + Lang.windows + "\"/><meta name=\"Author\" content=\"Sample Software\" /><meta http-equiv=\"Reply-To\" content=\"help@support.example\" /></head><body bgcolor=#B5F1B1><h1 align=center>" + Lang.linieParagonoweZwrotowDziennie.Replace("&", "") + "</h1><br><br>";
                str3 = str3 + komentarz.Replace("\n", "<br>");
                if (komentarz != "")
                {
                    str3 = str3 + "<br><br>";
                }
                // Progress maximum is the number of days; the loop reports the day index j.
                this.ustawSplash(Lang.Czekaj_trwa_zapis, 0, this.listaDob.RowCount);
                string[] strArray = this.opcjeWyboru.Split(new char[] { '\n' });
                str3 = str3 + "<table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";
                foreach (string str4 in strArray)
                {
                    string[] strArray2 = str4.Split(new char[] { '\t' });
                    str3 = str3 + "<tr><td>" + strArray2[0] + "</td>";
                    if (strArray2.Length > 1)
                    {
                        str3 = str3 + "<td>" + strArray2[1] + "</td>";
                    }
                    str3 = str3 + "</tr>";
                }
                str3 = str3 + "</table><br><br>";
                str3 = str3 + "<table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";
                // Nine columns: name, value, rate, receipt number, day number, date, time, unique
                // number and cashier.
                str3 = str3 + "<tr><th>" + Lang.exportLinieParagonoweNazwa + "</th><th>" + Lang.exportLinieParagonoweWartość + "</th><th>" + Lang.exportLinieParagonoweStawka + "</th><th>" + Lang.exportLinieParagonoweNumerParagonu + "</th><th>" + Lang.exportLinieParagonoweNumerDoby + "</th><th>" + Lang.exportLinieParagonoweData + "</th><th>" + Lang.exportLinieParagonoweCzas + "</th><th>" + Lang.exportLinieParagonoweNumerUnikatowy + "</th><th>" + Lang.kasjer + "</th></tr>";
                int index = 0;
                for (int j = 0; j < this.listaDob.RowCount; j++)
                {
                    DaneDoby tag = (DaneDoby) this.listaDob.Rows[j].Cells[7].Value;
                    for (int k = 0; k < tag.listaParagonow.Count; k++)
                    {
                        Paragon paragon = (Paragon) tag.listaParagonow[k];
                        for (int m = 0; m < paragon.listaPozycji.Count; m++)
                        {
                            LiniaParagonowa linia = (LiniaParagonowa) paragon.listaPozycji[m];
                            // Lines without the flag add no row; if no line in any day has it, the
                            // page holds only the header row.
                            if (linia.liniaRozliczeniaZaliczki)
                            {
                                if ((index % 2) == 0)
                                {
                                    str3 = str3 + "<tr bgcolor=#E3CDBF align=right>";
                                }
                                else
                                {
                                    str3 = str3 + "<tr bgcolor=#E6BDDF align=right>";
                                }
                                str3 = string.Concat(new object[] { str3, "<td align=left>", linia.nazwa, "</td><td>", linia.wartosc, "</td><td>", linia.stawka, "</td><td>", paragon.getNumer(), "</td><td>", tag.numerDoby, "</td><td>", paragon.data, "</td><td>", paragon.czas, "</td><td>", tag.numerUnikatowy, "</td><td>", paragon.kasjer, "</td></tr>" });
                            }
                            // index grows for every sale line read, printed or not, so a row's
                            // stripe follows its position among all sale lines: if only the second
                            // and fourth lines are printed, indices 1 and 3 are both odd and both
                            // rows get #E6BDDF.
                            index++;
                        }
                        // Progress is set once per receipt to the current day index.
                        this.ustawSplash("", j, 0);
                    }
                }
                str3 = str3 + "</table></body></html>";
                StreamWriter writer = new StreamWriter(path, false, Encoding.GetEncoding(Lang.windows));
                writer.Write(str3);
                writer.Flush();
                writer.Close();
            }
            catch (Exception exception)
            {
                fileFunctions.loguj(exception.ToString());
                str = str + exception.ToString() + "\r\n";
            }
            finally
            {
                base.Enabled = true;
                base.BringToFront();
                base.Refresh();
                base.Activate();
                if ((this.splash != null) && this.splash.Created)
                {
                    this.zamknijSpl();
                }
            }
            if (str != "")
            {
                this.blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + str);
            }
            else
            {
                this.info(Lang.Dane_zostaly_zapisane);
            }
        }

        /// <summary>
        /// Exports the time services of the day selected in listaDob: a table with each service's
        /// start, end, numerKwitu, tariff, receipt number, day number and receipt date, then a
        /// summary of issued and cancelled counts per key of the tariff dictionary.
        /// </summary>
        private void zapiszHTMLUC1(string komentarz)
        {
            this.t1 = new Thread(new ThreadStart(this.pokazSplash));
            string str = "";
            string path = "";
            try
            {
                DaneDoby tag = (DaneDoby) this.listaDob.CurrentRow.Cells[7].Value;
                // The export stops before the save dialog only when nazwyUslugCzasowych is null or
                // empty and listaUslugCzasowych is null; either one being present is enough to
                // continue. The return still passes through finally, and this information message
                // is the only one shown.
                if (((tag.nazwyUslugCzasowych == null) || (tag.nazwyUslugCzasowych.Count == 0)) && (tag.listaUslugCzasowych == null))
                {
                    this.info(Lang.exportBrakUslugCzasowychDlaTejDoby);
                    return;
                }
                // The path is asked for only after the day has passed the check above.
                path = this.zapiszPlik(saveFileType.html);
                if (path == "")
                {
                    return;
                }
                this.t1.Start();
                Thread.Sleep(100);
                string str2 = "<html><head><title>" + Lang.__Analiza_sprzedazy + "</title><meta http-equiv=\"Content-Type\" content=\"text/html; charset=" + Lang.windows + "\"/><meta name=\"Author\" content=\"Sample Software\" /><meta http-equiv=\"Reply-To\" content=\"help@support.example\" /></head><body bgcolor=#B5F1B1><h1 align=center>" + Lang.uslugaCzasowa.Replace("&", "") + "</h1><br><br>";
                str2 = str2 + komentarz.Replace("\n", "<br>");
                if (komentarz != "")
                {
                    str2 = str2 + "<br><br>";
                }
                // Progress maximum is the day's receipt count, while the loop below sets it to the
                // service index j.
                this.ustawSplash(Lang.Czekaj_trwa_zapis, 0, tag.listaParagonow.Count);
                string[] strArray = this.opcjeWyboru.Split(new char[] { '\n' });
                str2 = str2 + "<table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";
                foreach (string str3 in strArray)
                {
                    string[] strArray2 = str3.Split(new char[] { '\t' });
                    str2 = str2 + "<tr><td>" + strArray2[0] + "</td>";
                    if (strArray2.Length > 1)
                    {
                        str2 = str2 + "<td>" + strArray2[1] + "</td>";
                    }
                    str2 = str2 + "</tr>";
                }
                str2 = str2 + "</table><br>";
                str2 = str2 + Lang.exportLinieParagonoweNumerDoby + ": " + tag.numerDoby + "<br>";
                str2 = str2 + Lang.exportLinieParagonoweData + ": " + tag.koniecDoby + "<br>";
                str2 = str2 + Lang.exportLinieParagonoweNumerUnikatowy + ": " + tag.numerUnikatowy + "<br><br>";
                str2 = str2 + "<table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";
                str2 = str2 + "<tr><th>" + Lang.exportPoczatekUslugiCzasowej + "</th><th>" + Lang.exportKoniecUslugiCzasowej + "</th><th>" + Lang.exportNumerUslugiCzasowej + "</th><th>" + Lang.exportNumerCennikaUslugiCzasowej + "</th><th>" + Lang.exportLinieParagonoweNumerParagonu + "</th><th>" + Lang.exportLinieParagonoweNumerDoby + "</th><th>" + Lang.exportLinieParagonoweCzas + "</th></tr>";
                // Keep this order: the counters are reset first, the day's service list is built
                // next, and only then are the per-tariff counts read into dictionary.
                obslugaUslugCzasowych.kasujIloscKwitow();
                List<UslugaCzasowa> list = obslugaUslugCzasowych.listaUslugCzasowychDlaDoby(tag);
                Dictionary<string, daneUslugiCzasowej> dictionary = obslugaUslugCzasowych.getIloscKwitowDlaCennika();
                for (int j = 0; j < list.Count; j++)
                {
                    UslugaCzasowa usluga = list[j];
                    // Stripes alternate per service row, starting with #E3CDBF for the first.
                    if ((j % 2) == 0)
                    {
                        str2 = str2 + "<tr bgcolor=#E3CDBF align=right>";
                    }
                    else
                    {
                        str2 = str2 + "<tr bgcolor=#E6BDDF align=right>";
                    }
                    // Zero values become placeholders: numerKwitu 0 shows "-", numerCennika 0
                    // shows only nazwaCennika and otherwise 3 with "Standard" gives "3(Standard)",
                    // numerParagonu "0" shows "-", and a null dataParagonu leaves an empty cell.
                    string str4 = (usluga.numerKwitu == 0) ? "-" : usluga.numerKwitu.ToString();
                    string str5 = (usluga.numerCennika == 0) ? usluga.nazwaCennika : (usluga.numerCennika.ToString() + "(" + usluga.nazwaCennika + ")");
                    string str6 = usluga.numerParagonu.Equals("0") ? "-" : usluga.numerParagonu;
                    string str7 = (usluga.dataParagonu == null) ? "" : usluga.dataParagonu;
                    // A cancelled service gets one more cell with Lang.anulowany after the date,
                    // beyond the seven header columns.
                    str2 = str2 + "<td align>" + usluga.getPoczatekUslugi() + "</td><td>" + usluga.getKoniecUslugi() + "</td><td>" + str4 + "</td><td>" + str5 + "</td><td>" + str6 + "</td><td>" + tag.numerDoby + "</td><td>" + str7 + (usluga.anulowana ? ("</td><td>" + Lang.anulowany) : "") + "</td></tr>";
                    this.ustawSplash("", j, 0);
                }
                // The second table has one row per key of the per-tariff dictionary, in the
                // dictionary's enumeration order.
                str2 = str2 + "</table><br><br>";
                str2 = str2 + "<table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";
                str2 = str2 + "<tr><th>" + Lang.exportLinieParagonoweNazwa + "</th><th>" + Lang.exportLinieParagonoweIlość + "</th><th>" + Lang.UslugiCzasowe_wystawionych + "</th><th>" + Lang.UslugiCzasowe_anulowanych + "</th></tr>";
                foreach (string str9 in dictionary.Keys)
                {
                    // The empty key is labelled Lang.Paragonow; the first count is issued plus
                    // cancelled, so 5 issued and 2 cancelled show 7, 5 and 2.
                    str2 = str2 + "<tr><td>" + (str9.Equals("") ? Lang.Paragonow : str9) + "</td><td>" + (dictionary[str9].liczbaWystawionych + dictionary[str9].liczbaAnulowanych).ToString() + "</td><td>" + dictionary[str9].liczbaWystawionych.ToString() + "</td><td>" + dictionary[str9].liczbaAnulowanych.ToString() + "</td></tr>";
                }
                str2 = str2 + "</table></body></html>";
                // Written in the Lang.windows encoding declared in the page header, overwriting
                // any existing file at path.
                StreamWriter writer = new StreamWriter(path, false, Encoding.GetEncoding(Lang.windows));
                writer.Write(str2);
                writer.Flush();
                writer.Close();
            }
            catch (Exception exception)
            {
                // The exception text is logged and kept; the error dialog follows once finally has
                // restored the form and closed the splash.
                fileFunctions.loguj(exception.ToString());
                str = str + exception.ToString() + "\r\n";
            }
            finally
            {
                base.Enabled = true;
                base.BringToFront();
                base.Refresh();
                base.Activate();
                if ((this.splash != null) && this.splash.Created)
                {
                    this.zamknijSpl();
                }
            }
            if (str != "")
            {
                this.blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + str);
            }
            else
            {
                this.info(Lang.Dane_zostaly_zapisane);
            }
        }
    }
}
