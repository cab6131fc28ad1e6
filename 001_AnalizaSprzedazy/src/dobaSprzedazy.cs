/*
 * Serializable holder for a language code, language name, version, owner export name and a
 * hashtable of texts.
 */
using System;
using System.Linq;

class dobaSprzedazy
{
    /// <summary>
    /// Index i matches letter 'A'+i and stawki[i]. getReport reads at most seven entries, and fewer
    /// if an array is replaced by a shorter one, for example from polaSprzedazy.
    /// </summary>
    public UInt64[] nettoParagon = new UInt64[7];
    public UInt64[] vatParagon = new UInt64[7];

    public UInt64[] nettoFaktura = new UInt64[7];
    public UInt64[] vatFaktura = new UInt64[7];

    /// <summary>
    /// Printed only in the fee section of getReport, which runs when totalSumaOplaty is above zero
    /// and bezOplat is false.
    /// </summary>
    public UInt64[] nettoApteka = new UInt64[7];
    public UInt64[] vatApteka = new UInt64[7];

    /// <summary>
    /// Parsed by poprawDate; if a value cannot be parsed, the header prints "brak" for it.
    /// </summary>
    public string rozpoczecieSprzedazy = "";
    public string zakonczenieSprzedazy = "";
    /// <summary>
    /// Used only when toJestRaportLaczny is set, in place of the exempt sum that getLiteryZwolnione
    /// builds letter by letter.
    /// </summary>
    public UInt64 zwNettoApteka;
    public UInt64 zwNettoParagon;
    public UInt64 zwNettoFaktura;

    public UInt64 totalVAT;
    public UInt64 totalSuma;
    public UInt64 totalVatOplaty;
    public UInt64 totalSumaOplaty;

    public UInt32 numerRaportu;
    public UInt64 liczbaParagonow;
    public UInt64 liczbaParagonowAnulowanych;
    public UInt64 kwotaParagonowAnulowanych;
    public UInt64 liczbaFaktur;
    public UInt64 liczbaFakturAnulowanych;
    public UInt64 kwotaFakturAnulowanych;
    public UInt64 dokumentyNiefiskalne;
    public UInt64 zmianyWBazie;
    public UInt64 sytuacjeAwaryjne;
    public UInt32 programowanieL;
    public UInt32 programowanieO;
    public bool zmianaStawek;
    /// <summary>
    /// Rate per letter, parsed as an integer in hundredths of a percent: 16384 prints as ZW.PTU and
    /// 32768 prints nothing. Every entry must be non-null before getReport runs, because
    /// getLiteryZwolnione calls Contains on each one.
    /// </summary>
    public string[] stawki = new string[7];
    public string dataRaportu = "";

    public bool toJestRaportLaczny = false;
    public string waluta = "";

    //---------------------------------------------------------------------------
    public static UInt64[] polaSprzedazy(string wartosc)
    {
        // Each comma-separated field must be an unsigned integer, so "100,0,250" gives
        // [100,0,250]. An empty field, such as one left by a trailing comma, throws
        // FormatException, and a negative field throws OverflowException.
        string[] wartosci = wartosc.Split(',');
        UInt64[] nowa = new UInt64[wartosci.Length];
        for (int i = 0; i < wartosci.Length; i++)
            nowa[i] = UInt64.Parse(wartosci[i]);
        return nowa;
    }

    //---------------------------------------------------------------------------
    public static string[] poprawDate(string dataCzas)
    {
        try
        {
            // The exact format below has no fraction part, so a ".000" millisecond suffix must be
            // removed first or parsing fails.
            if (dataCzas.EndsWith(".000"))
                dataCzas = dataCzas.Substring(0, dataCzas.Length - 4);

            // H accepts a one-digit hour. The null provider means the current culture. Any
            // failure, including null input, falls to the catch and returns null; callers check
            // for that.
            DateTime dateTime = DateTime.ParseExact(dataCzas, "yyyy-MM-ddTH:mm:ss", null);
            string[] wynik = new string[2];
            wynik[0] = string.Format("{0:00}.{1:00}.{2:0000}", dateTime.Day, dateTime.Month, dateTime.Year);
            wynik[1] = string.Format("{0:00}:{1:00}:{2:00}", dateTime.Hour, dateTime.Minute, dateTime.Second);
            return wynik;
        }
        catch
        {
            return null;
        }
    }

    private const Int32 szerokoscLinii = 42;

    //---------------------------------------------------------------------------
    public static string justuj2(string s1, string s2)
    {
        // Puts s1 on the left and s2 right-aligned to column 42, so s1 of length 11 and s2 "12.34"
        // pads s1 to 37 characters. PadRight never shortens text, so when s1 is too long the
        // result exceeds 42 characters. In that case s1 gets its own line and s2 is right-aligned
        // on the next line by a recursive call with an empty s1; that call fits because s2 is at
        // most 42 characters.
        if (s2.Length > szerokoscLinii)
            return s1 + " " + s2;
        string wynik = s1.PadRight(szerokoscLinii - s2.Length) + s2;
        if (wynik.Length > szerokoscLinii)
            wynik = s1 + "\n" + justuj2("", s2);
        return wynik + "\n";
    }

    //---------------------------------------------------------------------------
    public static string centruj(string s)
    {
        string wynik = s;
        // The slack is halved with integer division: a string of 10 characters leaves 32, so it
        // gets 16 leading spaces. A string of 42 characters or more is returned unpadded.
        Int32 abc = szerokoscLinii - s.Length;
        if (abc > 0)
        {
            abc = abc / 2;
            wynik = "".PadLeft(abc) + wynik;
        }
        return wynik + "\n";
    }

    //---------------------------------------------------------------------------
    public static string liniaPodzialu()
    {
        return "".PadLeft(szerokoscLinii, '–') + "\n";
    }


    //---------------------------------------------------------------------------
    public static string liniaStawki(char litera, int stawka)
    {
        // For other rates, hundredths of a percent are split into whole and fractional parts: 2300
        // gives 23 and 00, printed as "23,00%".
        switch (stawka)
        {
            case 16384:
                return string.Format("            {0}            ZW.PTU\n", litera);
            case 32768:
                return "";
            default:
                return string.Format("        PTU {0}            {1,2:#0},{2:00}%\n", litera, stawka/100, stawka%100);
        }
    }


    //---------------------------------------------------------------------------
    public static string liniaSprzedOpod(string litera, string stawkaVat, UInt64 wartosc)
    {
        try
        {
            // A rate of 0 still prints a taxable line here, and only the two codes suppress it. If
            // stawkaVat is not a plain integer, the catch removes both codes as text and prints
            // the line only if something remains.
            Int32 stawka = Int32.Parse(stawkaVat);
            if (stawka == 16384 || stawka == 32768)
                return "";
            else
                return justuj2(string.Format("Sprzed. opod.PTU {0}", litera), string.Format("{0:0.00}", wartosc / 100.0));
        }
        catch
        {
            string stawka = stawkaVat.Replace("16384", "").Replace("32768", "").Trim();
            if (string.IsNullOrEmpty(stawka))
                return "";
            else
                return justuj2(string.Format("Sprzed. opod.PTU {0}", litera), string.Format("{0:0.00}", wartosc / 100.0));
        }
    }

    //---------------------------------------------------------------------------
    public static string liniaSprzedKwotaPTU(string litera, string stawkaVat, UInt64 wartosc)
    {
        try
        {
            Int32 stawka = Int32.Parse(stawkaVat);
            switch (stawka)
            {
                // No tax-amount line is printed for a rate of 0. In the catch, every '0' character
                // is removed along with the codes, so a string made only of zeros, codes and
                // spaces prints nothing.
                case 0:
                case 16384:
                case 32768:
                    return "";
                default:
                    return justuj2(string.Format("Kwota PTU {0}", litera), string.Format("{0:0.00}", wartosc / 100.0));
            }
        }
        catch
        {
            string stawka = stawkaVat.Replace("16384", "").Replace("32768", "").Replace("0", "").Trim();
            if (string.IsNullOrEmpty(stawka))
                return "";
            else
                return justuj2(string.Format("Kwota PTU {0}", litera), string.Format("{0:0.00}", wartosc / 100.0));
        }
    }

    //---------------------------------------------------------------------------
    public static string liniaSprzedOpodOplata(string litera, string stawkaVat, UInt64 wartosc)
    {
        try
        {
            Int32 stawka = Int32.Parse(stawkaVat);
            // The fee label changes to "zwol." for 16384 instead of dropping the line. An
            // unparseable rate falls through to the "opod." line.
            if (stawka == 16384)
                return justuj2(string.Format("Opłata zwol.PTU {0}", litera), string.Format("{0:0.00}", wartosc / 100.0));
            if (stawka == 32768)
                return "";
        }
        catch
        {
        }
        return justuj2(string.Format("Opłata opod.PTU {0}", litera), string.Format("{0:0.00}", wartosc / 100.0));
    }

    //---------------------------------------------------------------------------
    public static string liniaSprzedKwotaPTUOplata(string litera, string stawkaVat, UInt64 wartosc)
    {
        try
        {
            Int32 stawka = Int32.Parse(stawkaVat);
            // As in liniaSprzedKwotaPTU, but a rate string that cannot be parsed always prints the
            // line.
            switch (stawka)
            {
                case 0:
                case 16384:
                case 32768:
                    return "";
                default:
                    return justuj2(string.Format("Opłata - kwota PTU {0}", litera), string.Format("{0:0.00}", wartosc / 100.0));
            }
        }
        catch
        {
        }
        return justuj2(string.Format("Opłata - kwota PTU {0}", litera), string.Format("{0:0.00}", wartosc / 100.0));
    }

    //---------------------------------------------------------------------------
    private string getLiteryZwolnione(bool faktura, ref UInt64 wartosc)
    {
        wartosc = 0;
        string litery = "";
        int i = 0;
        foreach (String stawka in stawki)
        {
            // Contains is a substring match, so 16384 inside a longer rate string also counts as
            // exempt. With entries 1 and 3 exempt, the result is "B,D", or "BFV,DFV" for invoices,
            // and wartosc becomes netto[1]+netto[3].
            if (stawka.Contains("16384"))
            {
                if (!string.IsNullOrEmpty(litery))
                    litery += ",";
                litery += (char)((Int32)'A' + i);
                if (faktura)
                {
                    wartosc += nettoFaktura[i];
                    litery += "FV";
                }
                else
                    wartosc += nettoParagon[i];
            }
            i++;
        }
        return litery;
    }

    //---------------------------------------------------------------------------
    private string getLiniaZwolnione(bool faktura)
    {
        UInt64 wartosc = 0;
        string litery = getLiteryZwolnione(faktura, ref wartosc);
        if (toJestRaportLaczny)
        {
            //W raporcie łącznym zw. nie podzielone na paragony i faktury
            if (faktura)
                wartosc = zwNettoFaktura;
            else
                wartosc = zwNettoParagon;
        }
        // The line is left out when no letter is exempt, even if a stored zw total is non-zero.
        if (!string.IsNullOrEmpty(litery))
        {
            return justuj2(string.Format("Sprzed. zwol.PTU {0}", litery),
                                      string.Format("{0:0.00}", wartosc / 100.0));
        }
        return "";
    }


    //---------------------------------------------------------------------------
    public string getReport(bool laczny,bool laczne =true,bool bezOplat = false)
    {
        // laczny drops the header and the currency line. laczne controls the two overall total
        // lines, and bezOplat suppresses the fee section.
        string wynik = "";
        if (!laczny)
        {
            string[] rozbitaData = poprawDate(this.dataRaportu);
            // If the report date cannot be parsed, the whole report becomes an empty string.
            if (rozbitaData == null)
                return "";
            wynik += liniaPodzialu();
            wynik += justuj2(rozbitaData[0], string.Format("nr rap.{0:0000}", this.numerRaportu));
            rozbitaData = poprawDate(rozpoczecieSprzedazy);
            // Substring(0, 5) keeps only hh:mm from the hh:mm:ss part.
            wynik += justuj2("Rozpoczęcie sprzedaży:", rozbitaData == null ? "brak" : rozbitaData[0] + " " + rozbitaData[1].Substring(0, 5));
            rozbitaData = poprawDate(zakonczenieSprzedazy);
            wynik += justuj2("Zakończenie sprzedaży:", rozbitaData == null ? "brak" : rozbitaData[0] + " " + rozbitaData[1].Substring(0, 5));
            wynik += liniaPodzialu();
            if (zmianaStawek)
            {
                // Entries that do not parse as integers are skipped silently in the rate table.
                for (int i = 0; i < stawki.Length; i++)
                {
                    int stawka;
                    if (Int32.TryParse(stawki[i], out stawka))
                        wynik += dobaSprzedazy.liniaStawki((char)(65 + i), stawka);
                }
                wynik += liniaPodzialu();
            }      
        }
        // The bound of 7 also limits the loop to the letters A to G and the valid indexes of
        // stawki.
        for (int i = 0; i < nettoParagon.Length && i < 7; i++)
            wynik += dobaSprzedazy.liniaSprzedOpod("" + (char)((Int32)'A' + i), stawki[i], this.nettoParagon[i]);
        wynik += getLiniaZwolnione(false);
        // Invoice lines print only if there is at least one invoice, counting cancelled invoices.
        if (this.liczbaFaktur > 0 || this.liczbaFakturAnulowanych > 0)
        {
            for (int i = 0; i < nettoFaktura.Length && i < 7; i++)
                wynik += dobaSprzedazy.liniaSprzedOpod("" + (char)((Int32)'A' + i) + "FV", stawki[i], this.nettoFaktura[i]);
            wynik += getLiniaZwolnione(true);
        }
        for (int i = 0; i < vatParagon.Length && i < 7; i++)
            wynik += dobaSprzedazy.liniaSprzedKwotaPTU("" + (char)((Int32)'A' + i), stawki[i], this.vatParagon[i]);
        if (this.liczbaFaktur > 0 || this.liczbaFakturAnulowanych > 0)
            for (int i = 0; i < vatFaktura.Length && i < 7; i++)
                wynik += dobaSprzedazy.liniaSprzedKwotaPTU("" + (char)((Int32)'A' + i) + "FV", stawki[i], this.vatFaktura[i]);
        if (laczne)
        {
            wynik += dobaSprzedazy.justuj2("Łączna kwota PTU", string.Format("{0:0.00}", this.totalVAT / 100.0));
            wynik += dobaSprzedazy.justuj2("Łączna należność", string.Format("{0:0.00}", this.totalSuma / 100.0));
        }
        if (totalSumaOplaty > 0 && !bezOplat)
        {
            for (int i = 0; i < nettoApteka.Length && i < 7; i++)
                wynik += dobaSprzedazy.liniaSprzedOpodOplata("" + (char)((Int32)'A' + i), stawki[i], this.nettoApteka[i]);
            for (int i = 0; i < vatApteka.Length && i < 7; i++)
                wynik += dobaSprzedazy.liniaSprzedKwotaPTUOplata("" + (char)((Int32)'A' + i), stawki[i], this.vatApteka[i]);
            wynik += dobaSprzedazy.justuj2("Łączna kwota PTU z opłat", string.Format("{0:0.00}", this.totalVatOplaty / 100.0));
            wynik += dobaSprzedazy.justuj2("Łączna należność z opłat", string.Format("{0:0.00}", this.totalSumaOplaty / 100.0));
        }
        // The currency line closes the report only when it is not combined.
        if(!laczny)
            wynik += dobaSprzedazy.justuj2("Waluta ewidencyjna", this.waluta);
        return wynik;
    }
}
