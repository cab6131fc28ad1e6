using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// The numbers that end an item line: quantity, 'x' or '*', price, an optional '=', the
        /// value and the VAT letter, e.g. "2 x7,00 14,00B" or "2*0,50=1,00".
        /// </summary>
        static readonly Regex liniaPozycji = new Regex(@"(?<ilosc>-?\d+(?:[.,]\d+)?)\s*[x*]\s*(?<cena>-?\d+(?:[.,]\d+)?)\s*=?\s*(?<wartosc>-?\d+[.,]\d\d)\s*(?<stawka>[A-G])?\s*$");
        /// <summary>
        /// A line that ends with an amount and maybe a VAT letter: discounts, sums and payments.
        /// </summary>
        static readonly Regex liniaKwoty = new Regex(@"^(?<opis>.*?)\s*(?<kwota>-?\d+(?:\s\d{3})*[.,]\d\d)\s*(?<stawka>[A-G])?\s*$");

        /// <summary>
        /// Reads one receipt's or invoice's printout. Items are found by the names of the XML
        /// (entries "name\0rate" of nazwy), with their numbers on the same line or on the next
        /// one; a line marked STORNO or with a negative value is a cancelled line. RABAT and
        /// NARZUT lines belong to the item before them. Lines starting with a returnable packaging
        /// prefix are packaging, negative when taken back. After SUMA come the payment forms,
        /// the change (Reszta) counting negative.
        /// </summary>
        Paragon analizaParagonu(string tekst, List<string> nazwy, bool jestKopiaSTX, string data, string czas)
        {
            Paragon p = new Paragon();
            p.data = data;
            p.czas = czas;
            List<string> znaneNazwy = new List<string>();
            foreach (string n in nazwy)
                znaneNazwy.Add(n.Split('\0')[0]);
            // The longest name first, so "WODA GAZOWANA" is not taken for "WODA".
            znaneNazwy.Sort((a, b) => b.Length.CompareTo(a.Length));

            string[] linie = (jestKopiaSTX ? paragonRzeczywisty(tekst) : tekst).Split('\n');
            LiniaParagonowa ostatnia = null;
            bool platnosci = false;
            string suma = "", doZaplaty = "";
            for (int i = 0; i < linie.Length; i++)
            {
                string linia = linie[i].Replace("\r", "").Trim();
                if (linia == "") continue;
                string wielkie = linia.ToUpper();
                if (wielkie.StartsWith("NIP NABYWCY"))
                {
                    p.NIPKlienta = Regex.Replace(linia.Substring(11), "[^0-9]", "");
                    continue;
                }
                if (wielkie.StartsWith("KASJER"))
                {
                    p.kasjer = linia.Substring(6).TrimStart(':', ' ');
                    continue;
                }
                Match kwota = liniaKwoty.Match(linia);
                if (wielkie.StartsWith("SUMA") || wielkie.StartsWith("DO ZAPŁATY"))
                {
                    if (kwota.Success)
                    {
                        if (wielkie.StartsWith("SUMA")) suma = kwota.Groups["kwota"].Value;
                        else doZaplaty = kwota.Groups["kwota"].Value;
                    }
                    platnosci = true;
                    continue;
                }
                if (platnosci)
                {
                    // Payment forms are a name and an amount with no VAT letter.
                    if (kwota.Success && kwota.Groups["opis"].Value != "" && !kwota.Groups["stawka"].Success)
                    {
                        LiniaPlatnosci lp = new LiniaPlatnosci();
                        lp.nazwa = kwota.Groups["opis"].Value.TrimEnd(':', ' ');
                        lp.kwota = (long)Math.Round(GetDouble(kwota.Groups["kwota"].Value.Replace(" ", "").Replace('.', ','), 0) * 100);
                        if (lp.nazwa.ToUpper().StartsWith("RESZTA")) lp.kwota = -Math.Abs(lp.kwota);
                        lp.data = data;
                        lp.czas = czas;
                        p.listaPlatnosci.Add(lp);
                    }
                    continue;
                }
                if ((wielkie.StartsWith("RABAT") || wielkie.StartsWith("NARZUT")) && ostatnia != null && kwota.Success)
                {
                    double wartosc = Math.Abs(GetDouble(kwota.Groups["kwota"].Value.Replace(" ", "").Replace('.', ','), 0));
                    LiniaParagonowa lr = new LiniaParagonowa();
                    lr.nazwa = ostatnia.nazwa;
                    lr.stawka = ostatnia.stawka;
                    lr.wartosc = wielkie.StartsWith("RABAT") ? -wartosc : wartosc;
                    p.listaPozycji.Add(lr);
                    continue;
                }

                bool storno = wielkie.StartsWith("STORNO");
                if (storno) linia = linia.Substring(6).Trim();
                bool opakowanie = zaczynaSieOd(linia, Lang.OPAK_ZW_OPAKZWROTNE_);
                string nazwa = null;
                if (!opakowanie)
                {
                    foreach (string n in znaneNazwy)
                    {
                        if (n != "" && linia.StartsWith(n))
                        {
                            nazwa = n;
                            break;
                        }
                    }
                    if (nazwa == null) continue;
                }

                Match m = liniaPozycji.Match(linia);
                if (!m.Success && i + 1 < linie.Length)
                {
                    // A long name is printed alone, with its numbers on the next line.
                    m = liniaPozycji.Match(linie[i + 1].Replace("\r", "").Trim());
                    if (m.Success) i++;
                }
                if (!m.Success) continue;
                LiniaParagonowa lin = new LiniaParagonowa();
                lin.nazwa = nazwa ?? linia.Substring(0, m.Index).Trim();
                lin.ilosc = GetDouble(m.Groups["ilosc"].Value.Replace('.', ','), 0);
                lin.cena = GetDouble(m.Groups["cena"].Value.Replace('.', ','), 0);
                lin.wartosc = GetDouble(m.Groups["wartosc"].Value.Replace('.', ','), 0);
                lin.stawka = m.Groups["stawka"].Value;
                if (storno || lin.wartosc < 0 || lin.ilosc < 0)
                {
                    lin.ilosc = -Math.Abs(lin.ilosc);
                    lin.wartosc = -Math.Abs(lin.wartosc);
                }
                if (opakowanie)
                {
                    p.listaZwrotow.Add(lin);
                }
                else
                {
                    p.listaPozycji.Add(lin);
                    ostatnia = lin;
                }
            }
            string naleznosc = doZaplaty != "" ? doZaplaty : suma;
            p.suma = GetDouble(naleznosc.Replace(" ", "").Replace('.', ','), 0);
            if (p.listaPlatnosci.Count == 0)
            {
                LiniaPlatnosci lp = new LiniaPlatnosci();
                lp.nazwa = Lang.bez_formy_platnosci;
                lp.kwota = (long)Math.Round(p.suma * 100);
                lp.data = data;
                lp.czas = czas;
                p.listaPlatnosci.Add(lp);
            }
            return p;
        }

        /// <summary>
        /// Sums a day's documents into dane (name: rate, quantity, value, cancelled, advance),
        /// daneOpakowan (name: quantity and value issued, quantity and value taken back) and
        /// platnosci (form: amounts in hundredths per hour, the day's sum last), and adds to the
        /// period's lists of rates, prices, cancelled names, advances and payment forms.
        /// </summary>
        void podsumyDanych(DaneDoby doba)
        {
            doba.anulPozycji = 0;
            foreach (Paragon p in doba.listaParagonow)
            {
                foreach (LiniaParagonowa lp in p.listaPozycji)
                {
                    bool anulowana = p.anulowany || lp.wartosc < 0 && !lp.liniaRozliczeniaZaliczki && lp.ilosc < 0;
                    if (anulowana && !p.anulowany) doba.anulPozycji++;
                    object[] t = (object[])dane[lp.nazwa];
                    if (t == null)
                    {
                        t = new object[] { lp.stawka, 0.0, 0.0, false, false };
                        dane[lp.nazwa] = t;
                    }
                    // An item sold on several rates shows them all, e.g. "A/B".
                    if (lp.stawka != "" && Array.IndexOf(((string)t[0]).Split('/'), lp.stawka) < 0)
                        t[0] = (string)t[0] == "" ? lp.stawka : t[0] + "/" + lp.stawka;
                    t[1] = (double)t[1] + lp.ilosc;
                    t[2] = (double)t[2] + lp.wartosc;
                    if (anulowana)
                    {
                        t[3] = true;
                        if (!anulowaneNazwy.Contains(lp.nazwa)) anulowaneNazwy.Add(lp.nazwa);
                    }
                    if (lp.liniaRozliczeniaZaliczki)
                    {
                        t[4] = true;
                        if (!towaryZaliczkowane.Contains(lp.nazwa)) towaryZaliczkowane.Add(lp.nazwa);
                    }
                    if (!wszystkieStawki.ContainsKey(lp.nazwa) && lp.stawka != "") wszystkieStawki[lp.nazwa] = lp.stawka;
                    if (!p.anulowany && lp.ilosc > 0)
                    {
                        if (listaZmianCen[lp.nazwa] == null) listaZmianCen[lp.nazwa] = new List<zmianaCeny>();
                        zmianaCeny z = new zmianaCeny();
                        z.data = p.data;
                        z.czas = p.czas;
                        z.cena = string.Format("{0:0.00}", lp.cena);
                        z.stawkaVat = lp.stawka;
                        z.ilosc = lp.ilosc.ToString();
                        ((List<zmianaCeny>)listaZmianCen[lp.nazwa]).Add(z);
                    }
                }
                foreach (LiniaParagonowa lz in p.listaZwrotow)
                {
                    object[] t = (object[])daneOpakowan[lz.nazwa];
                    if (t == null)
                    {
                        t = new object[] { 0.0, 0.0, 0.0, 0.0 };
                        daneOpakowan[lz.nazwa] = t;
                    }
                    int k = lz.wartosc < 0 || lz.ilosc < 0 ? 2 : 0;
                    t[k] = (double)t[k] + Math.Abs(lz.ilosc);
                    t[k + 1] = (double)t[k + 1] + Math.Abs(lz.wartosc);
                    if (!wszystkieOpakowania.Contains(lz.nazwa)) wszystkieOpakowania.Add(lz.nazwa);
                }
                if (p.anulowany) continue;
                int godzina;
                if (!int.TryParse(p.czas.Split(':')[0], out godzina) || godzina < 0 || godzina > 23) godzina = 0;
                foreach (LiniaPlatnosci lp in p.listaPlatnosci)
                {
                    long[] t = (long[])platnosci[lp.nazwa];
                    if (t == null)
                    {
                        t = new long[25];
                        platnosci[lp.nazwa] = t;
                    }
                    t[godzina] += lp.kwota;
                    t[24] += lp.kwota;
                    if (!wszystkiePlatnosci.Contains(lp.nazwa)) wszystkiePlatnosci.Add(lp.nazwa);
                }
            }
        }
    }
}
