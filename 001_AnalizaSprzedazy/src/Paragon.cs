using System;
using System.Collections;
using System.Collections.Generic;
using static AnalizaSprzedazy.Form1;

namespace AnalizaSprzedazy
{
    /// <summary>
    /// One day's report as added to listaDob; its lists and tables are the instances handed over
    /// when the row is built.
    /// </summary>
    public class DaneDoby
    {
        public bool daneZKasyOnline = false;
        public string etykieta;
        public string nip;
        public string numerUnikatowy;
        public string model;

        public string tryb;
        public string poczatekDoby;
        public string poczatekDobyC;
        public string koniecDoby;
        public string koniecDobyC;
        public string waluta;
        public string sumaWartosci;
        public int anulParagonow;
        public double sumaAnulowanychParagonow;

        public int anulFaktur;
        public double sumaAnulowanychFaktur;
        public int anulPozycji;
        public string nr1;
        public string numerDoby;
        public string dataPocz;
        public string godzinaPocz;
        public string iloscParagonow;
        public string iloscFaktur;
        public string dataOst;
        public string godzinaOst;
        public string naleznosc;
        public double[] sprzedazGodzinowa;
        public int[] iloscParagonowGodzinowa;
        public string podpisDoby;
        public int JPKRaportuDobowego;

        public List<UslugaCzasowa> listaUslugCzasowych;
        public Hashtable sprzedaz;
        public Hashtable zwroty;
        public Hashtable platnosci;
        public string sciezkaPliku = "";

        
        public List<Paragon> listaParagonow = new List<Paragon>();
        public int numerPamieciChronionej = 1;
        public List<string> nazwyUslugCzasowych;

    }

    public class Paragon
    {
        public List<LiniaParagonowa> listaPozycji = new List<LiniaParagonowa>();
        public List<LiniaParagonowa> listaZwrotow = new List<LiniaParagonowa>();
        public List<LiniaPlatnosci> listaPlatnosci = new List<LiniaPlatnosci>();
        public List<UslugaCzasowa> uslugiCzasowe;
        public string data = "";
        public string czas = "";
        public string NIPKlienta = "";
        public string numerRejestracyjny = "";
        public int numerParagonu;
        public int numerFaktury;
        public int numerWydruku;
        public int poczatekWydruku;
        public int koniecWydruku;
        public bool anulowany;
        public string kasjer = "";
        public double suma;
        public bool toJestFaktura = false;

        /// <summary>
        /// A cancelled document shows the cancellation label. Otherwise a non-negative
        /// numerParagonu wins, so numerFaktury is shown only when numerParagonu is negative;
        /// numerParagonu defaults to 0.
        /// </summary>
        public string getNumer()
        {
            if (anulowany)
                return Lang.anulowany;
            else if (numerParagonu >= 0)
                return numerParagonu.ToString();
            else
                return numerFaktury.ToString();
        }

    }

    public class LiniaPlatnosci
    {
        public string nazwa = "";
        public long kwota;
        public string data = "";
        public string czas = "";

        /// <summary>
        /// kwota is in hundredths, e.g. 12345 gives "123,45" and -505 gives "-5,05". When kwota is
        /// 0, digits and minus signs are taken from nazwa; on success the number text is cut from
        /// nazwa, so "Karta 12,50" leaves kwota 1250 and nazwa "Karta". A name without digits gives
        /// "0,00".
        /// </summary>
        public string getKwota()
        {
            if (kwota == 0)
            {
                string s = System.Text.RegularExpressions.Regex.Replace(nazwa, "[^0-9-]", "");
                bool b = long.TryParse(s, out kwota);
                if (b)
                {
                    s = System.Text.RegularExpressions.Regex.Replace(nazwa, "[^0-9.,-]", "");
                    nazwa = nazwa.Replace(s, "").Trim();
                }
            }

            if (kwota < 0)
            {
                return string.Format("-{0},{1:00}", (-kwota / 100), (-kwota % 100));
            }
            else
            {
                return string.Format("{0},{1:00}", (kwota / 100), (kwota % 100));
            }
        }

        public double getKwotaDouble()
        {
            // double.Parse uses the current culture, so the comma in getKwota's text reads as a
            // decimal separator only where the culture uses one.
            return double.Parse(getKwota());
        }
    }

    public class UslugaCzasowa
    {
        public DateTime poczatekUslugi;
        public DateTime koniecUslugi;
        public string nazwaCennika = "";
        public int numerCennika;
        public int numerKwitu;
        public string numerParagonu = "";
        public int numerWydruku;
        public bool anulowana;
        public string dataParagonu;

        public string getPoczatekUslugi()
        {
            return string.Format("{0:00}.{1:00}.{2:0000} {3:00}:{4:00}:{5:00}", poczatekUslugi.Day, poczatekUslugi.Month, poczatekUslugi.Year, poczatekUslugi.Hour, poczatekUslugi.Minute, poczatekUslugi.Second);
        }

        public string getKoniecUslugi()
        {
            // Any year before 2000, including the default DateTime, counts as not yet ended.
            if (koniecUslugi.Year < 2000)    //Usługa czasowa niezakończona
            {
                return "-";
            }
            return string.Format("{0:00}.{1:00}.{2:0000} {3:00}:{4:00}:{5:00}", koniecUslugi.Day, koniecUslugi.Month, koniecUslugi.Year, koniecUslugi.Hour, koniecUslugi.Minute, koniecUslugi.Second);
        }
    }

#if false // the public copy is daneUslugiCzasowej.cs
    internal class daneUslugiCzasowej
    {
        public int liczbaWystawionych;
        public int liczbaAnulowanych;
    }
#endif

    internal class obslugaUslugCzasowych
    {
        /// <summary>
        /// Per-day counts, emptied at the start of each listaUslugCzasowychDlaDoby call.
        /// </summary>
        private static Dictionary<string, daneUslugiCzasowej> iloscKwitowDlaCennika = new Dictionary<string, daneUslugiCzasowej>();

        /// <summary>
        /// These overall counts only grow until kasujIloscKwitow is called, so processing the same
        /// day twice counts its tickets twice. Both dictionaries are keyed by nazwaCennika alone.
        /// </summary>
        private static Dictionary<string, daneUslugiCzasowej> iloscKwitowDlaCennikaCalosc = new Dictionary<string, daneUslugiCzasowej>();

        /// <summary>
        /// Returns the live dictionary, so later calls change what the caller holds.
        /// </summary>
        public static Dictionary<string, daneUslugiCzasowej> getIloscKwitowDlaCennika()
        {
            return iloscKwitowDlaCennika;
        }

        public static Dictionary<string, daneUslugiCzasowej> getIloscKwitowDlaCennikaCalosc()
        {
            return iloscKwitowDlaCennikaCalosc;
        }


        /// <summary>
        /// Adds one to the issued or cancelled count for the price list, in both the per-day and
        /// the overall dictionary.
        /// </summary>
        private static void dodajUslugeDoCennika(UslugaCzasowa uslugaCzasowa)
        {
            //Dodajemy informację dla aktualnego filtra                            
            if (iloscKwitowDlaCennika.ContainsKey(uslugaCzasowa.nazwaCennika))
            {
                daneUslugiCzasowej d = iloscKwitowDlaCennika[uslugaCzasowa.nazwaCennika];
                if (uslugaCzasowa.anulowana)
                    d.liczbaAnulowanych++;
                else
                    d.liczbaWystawionych++;
                iloscKwitowDlaCennika[uslugaCzasowa.nazwaCennika] = d;

            }
            else
            {
                daneUslugiCzasowej d = new daneUslugiCzasowej();
                if (uslugaCzasowa.anulowana)
                    d.liczbaAnulowanych = 1;
                else
                    d.liczbaWystawionych = 1;
                iloscKwitowDlaCennika.Add(uslugaCzasowa.nazwaCennika, d);
            }

            //Dodajemy informację dla całości 
            if (iloscKwitowDlaCennikaCalosc.ContainsKey(uslugaCzasowa.nazwaCennika))
            {
                daneUslugiCzasowej d = iloscKwitowDlaCennikaCalosc[uslugaCzasowa.nazwaCennika];
                if (uslugaCzasowa.anulowana)
                    d.liczbaAnulowanych++;
                else
                    d.liczbaWystawionych++;
                iloscKwitowDlaCennikaCalosc[uslugaCzasowa.nazwaCennika] = d;

            }
            else
            {
                daneUslugiCzasowej d = new daneUslugiCzasowej();
                if (uslugaCzasowa.anulowana)
                    d.liczbaAnulowanych = 1;
                else
                    d.liczbaWystawionych = 1;
                iloscKwitowDlaCennikaCalosc.Add(uslugaCzasowa.nazwaCennika, d);
            }

        }

        public static void kasujIloscKwitow()
        {
            iloscKwitowDlaCennikaCalosc.Clear();
        }

        /// <summary>
        /// Collects a day's timed services from its receipts and from listaUslugCzasowych, sorted
        /// by start. It writes dataParagonu and numerParagonu into the receipts' own objects, e.g.
        /// receipt 12 on day "7" gets "12/0007", so numerDoby must be integer text. Services from
        /// listaUslugCzasowych keep their fields.
        /// </summary>
        public static List<UslugaCzasowa> listaUslugCzasowychDlaDoby(DaneDoby daneDoby)
        {
            iloscKwitowDlaCennika.Clear();
            List<UslugaCzasowa> l = new List<UslugaCzasowa>();
            for (int i = 0; i < daneDoby.listaParagonow.Count; i++)
            {
                Paragon p = daneDoby.listaParagonow[i];
                if (p.uslugiCzasowe != null)
                {
                    for (int j = 0; j < p.uslugiCzasowe.Count; j++)
                    {
                        UslugaCzasowa uslugaCzasowa = p.uslugiCzasowe[j];
                        //Dodajemy numer paragonu i datę
                        uslugaCzasowa.dataParagonu = p.data + " " + p.czas;
                        uslugaCzasowa.numerParagonu = String.Format("{0}/{1:0000}", p.numerParagonu, int.Parse(daneDoby.numerDoby));
                        l.Add(uslugaCzasowa);

                        dodajUslugeDoCennika(uslugaCzasowa);
                    }
                }
            }

            if (daneDoby.listaUslugCzasowych != null)
            {
                for (int j = 0; j < daneDoby.listaUslugCzasowych.Count; j++)
                {
                    l.Add(daneDoby.listaUslugCzasowych[j]);
                    dodajUslugeDoCennika(daneDoby.listaUslugCzasowych[j]);
                }
            }

            //Sortujemy do wydruku usługi czasowe
            l.Sort(delegate (UslugaCzasowa c1, UslugaCzasowa c2) { return c1.poczatekUslugi.CompareTo(c2.poczatekUslugi); });
            return l;
        }
    }
}
