using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Collections;
using Telnelix;

namespace AnalizaSprzedazy
{
    public partial class Form1 : Form
    {
#if false // declared in Form1.ZmiennePrywatne.cs
        public static bool loguj = false;
#endif
        public static bool daneZKasyOnline = false;
        public static bool daneZKasyOnlineZDysku = false;
        public static string wersjaZDnia = "16/02/2024r.";
        public static string wersja = " 4.00m";

        public class zmianaCeny
        {
            public string data;
            public string czas;
            public string cena;
            public string stawkaVat;
            public string ilosc;
        }

        /// <summary>
        /// Maps a two-digit month to its Polish genitive name, e.g. "03" to "marca". Keys need the
        /// leading zero.
        /// </summary>
        static public Dictionary<string, string> mesi = new Dictionary<string, string>()
        {
            {"01","stycznia"},{"02","lutego"},{"03","marca"},{"04","kwietnia"},{"05","maja"},{"06","czerwca"},{"07","lipca"},{"08","sierpnia"},
            {"09","września"},{"10","października"},{"11","listopada"},{"12","grudnia"}
        };

        public class daneDoPodsumowania
        {
            public List<Telnelix.Object> obiekty;
            public long sumaPlatnosci;
        }

        public static string activeLanguage = "";

        #region analiza
        /// <summary>
        /// Checks whether the day collected in b passes the active filters and, if so, adds it as a
        /// row to listaDob. It then always resets b for the next day. b is a struct, so it must be
        /// passed by ref or the reset is lost.
        /// </summary>
        private void dodajDobeDoListy(int numerJPKRaportuDobowego, ref zbieranaDoba b)
        {
            b.dodajRaport = true;

            if (saFiltry)
            {
                if (jestFiltrNazwy)
                {
                    if (!b.wystapilaNazwa)
                        b.dodajRaport = false;
                }

                if (jestFiltrStawki)
                {
                    if (!b.wystapilaStawka)
                        b.dodajRaport = false;
                }

                if (jestFiltrGodzinowy)
                {
                    if (!b.jestWPodanychGodzinach)
                        b.dodajRaport = false;

                }

                if (jestFiltrDat)
                {
                    d1 = string.Format("{0:0000}{1:00}{2:00}", data1.Value.Year, data1.Value.Month, data1.Value.Day);
                    d2 = string.Format("{0:0000}{1:00}{2:00}", data2.Value.Year, data2.Value.Month, data2.Value.Day);

                    // koniecDoby is expected as dd.mm.yyyy. It is reordered to yyyymmdd so plain
                    // string comparison follows the calendar, e.g. "05.03.2024" becomes
                    // "20240305". Both bounds are inclusive, and a date without three parts drops
                    // the day.
                    string[] s = b.koniecDoby.Split('.');

                    if (s.Length == 3)
                    {
                        string s1 = s[2] + s[1] + s[0];
                        if ((s1.CompareTo(d1) < 0) || (s1.CompareTo(d2) > 0))
                            b.dodajRaport = false;
                    }
                    else
                        b.dodajRaport = false;
                }
                else if (jestFiltrNumerow)
                {
                    // numerDoby must be integer text, or int.Parse throws.
                    int i = int.Parse(b.numerDoby);

                    if ((i < numer1.Value) || (i > numer2.Value))
                        b.dodajRaport = false;
                }
                else if (jestFiltrNumerowDokumentow)
                {
                    // Keeps only documents whose print number lies in the inclusive range and
                    // replaces the day's list with them, so later totals count only those. A day
                    // with none is dropped.
                    List<Paragon> nowaLista = new List<Paragon>();
                    foreach (Paragon p in b.listaParagonow)
                    {
                        if (p.numerWydruku >= numer1.Value && p.numerWydruku <= numer2.Value)
                            nowaLista.Add(p);
                    }

                    if (nowaLista.Count == 0)
                    {
                        b.dodajRaport = false;
                    }
                    else
                        b.listaParagonow = nowaLista;
                }
            }

            if (b.dodajRaport)
            {
                DaneDoby ds = new DaneDoby();

                ds.sciezkaPliku = b.nazwaBiezacegoPliku;

                ds.etykieta = b.numerUnikatowy + "_PM" + b.numerPChr;
                ds.nip = b.nip;
                ds.numerUnikatowy = b.numerUnikatowy;
                ds.model = b.model;
                ds.tryb = Lang.Tryb_fiskalny;
                ds.poczatekDoby = b.poczatekDoby;
                ds.poczatekDobyC = b.poczatekDobyC;
                ds.koniecDoby = b.koniecDoby;
                ds.koniecDobyC = b.koniecDobyC;
                ds.waluta = b.waluta;
                ds.nr1 = b.nr1;
                ds.numerDoby = b.numerDoby;
                ds.dataPocz = b.poczatekDoby;
                ds.godzinaPocz = b.poczatekDobyC;
                ds.iloscParagonow = b.ilPar;
                ds.dataOst = b.koniecDoby;
                ds.godzinaOst = b.koniecDobyC;
                ds.anulParagonow = int.Parse(b.anulP);
                ds.sprzedazGodzinowa = b.sprzedazGodzinowa;
                ds.iloscParagonowGodzinowa = b.iloscParagonowGodzinowa;
                ds.podpisDoby = b.podpisDoby;
                ds.daneZKasyOnline = true;

                ds.listaParagonow = b.listaParagonow;
                // Taken as text before b.sumaWartosci is zeroed on the next line.
                ds.sumaWartosci = b.sumaWartosci.ToString();

                b.sumaWartosci = 0;
                if (String.IsNullOrEmpty(b.sumaNaleznosciParagony))
                    b.sumaNaleznosciParagony = "0";

                if (String.IsNullOrEmpty(b.sumaNaleznosciFaktury))
                    b.sumaNaleznosciFaktury = "0";

                // a is the same object as ds, so naleznosc is set on ds.
                DaneDoby a = ds;
                // Sums are in hundredths, e.g. "12345" for receipts and "500" for invoices give
                // 128.45. Empty sums were set to "0" just above.
                a.naleznosc = ((GetDouble(b.sumaNaleznosciParagony, 0) + GetDouble(b.sumaNaleznosciFaktury, 0)) / 100d).ToString();

                podsumyDanych(ds);

                ds.JPKRaportuDobowego = numerJPKRaportuDobowego;
                ds.sprzedaz = dane;
                ds.zwroty = daneOpakowan;
                ds.platnosci = platnosci;
                int liczbaAnulowanychParagonow = 0;
                //Dodajemy podsumowanie paragonów
                double sumaAnulowanychParagonow = 0;
                foreach (Paragon p in b.listaParagonow)
                {
                    if (p.anulowany && !p.toJestFaktura)
                    {
                        liczbaAnulowanychParagonow++;
                        // Cancelled receipts are summed here only when the report carries no
                        // cancelled total. Otherwise that total, divided by 100, replaces this sum
                        // below.
                        if (String.IsNullOrEmpty(b.sumaAnulowanychParagonow))
                            sumaAnulowanychParagonow += p.suma;
                    }
                }

                // Replaces the count taken from anulP with the cancelled non-invoice documents in
                // the list, which the document-number filter may have narrowed.
                ds.anulParagonow = liczbaAnulowanychParagonow;

                string[] s;

                s = zamienStawkiVAT(b.stawkiVAT);
                b.stawkiVAT = String.Join(", ", s);

                if (!b.sumaAnulowanychParagonow.Equals(""))
                    sumaAnulowanychParagonow = GetDouble(b.sumaAnulowanychParagonow, 0) / 100.0;

                ds.sumaAnulowanychParagonow = sumaAnulowanychParagonow;
                // These locals shadow the form's data1 and data2 date pickers read at the top of
                // the method. From here on, the names mean receipt and invoice date strings.
                string data1 = "", czas1 = "", data2 = "", czas2 = "", data3 = "", czas3 = "", data4 = "", czas4 = "";
                double sumaAnulowanychFaktur = 0;
                int liczbaAnulowanychFaktur = 0;
                // First and last times are taken in list order, so the list must be in print
                // order. Cancelled documents only add to the cancelled-invoice count.
                foreach (Paragon p in b.listaParagonow)
                {

                    if (!p.anulowany)
                    {
                        if (p.toJestFaktura)
                        {

                            if (string.IsNullOrWhiteSpace(czas3))
                            {
                                data3 = p.data;
                                czas3 = p.czas;
                            }
                            data4 = p.data;
                            czas4 = p.czas;

                        }
                        else
                        {

                            if (string.IsNullOrWhiteSpace(czas1))
                            {
                                data1 = p.data;
                                czas1 = p.czas;
                            }
                            data2 = p.data;
                            czas2 = p.czas;

                        }

                    }
                    else
                    {
                        if (p.toJestFaktura)
                        {
                            liczbaAnulowanychFaktur++;
                            sumaAnulowanychFaktur += p.suma;
                        }
                    }
                }

                string etykieta = "";
                // With no closed receipts, only counts are shown, and anulP is printed as read.
                if (b.ilPar.Equals("0"))
                {
                    etykieta = etykieta + Lang.Zakonczonych_paragonow + "\t0\n" + Lang.Anulowanych_paragonow + "\t" + b.anulP;
                }
                else
                {
                    // Numbers appear as first number / day number padded to four digits, e.g. nr1
                    // "1" and day "27" give "1/0027". The last receipt uses the receipt count as
                    // its number.
                    etykieta = etykieta + Lang.Pierwszy_paragon + ":\t" + b.nr1 + "/" + b.numerDoby.PadLeft(4, '0') + " (" + data1 + Lang.r_g + czas1 + ")\n";
                    etykieta = etykieta + Lang.Ostatni_paragon + ":\t" + b.ilPar + "/" + b.numerDoby.PadLeft(4, '0') + " (" + data2 + Lang.r_g + czas2 + ")\n";
                    etykieta = etykieta + Lang.Anulowanych_paragonow + "\t" + liczbaAnulowanychParagonow.ToString() + (liczbaAnulowanychParagonow == 0 ? "" : " (" + Lang.na_sume + " " + string.Format("{0:0.00}", sumaAnulowanychParagonow) + ")") + "\n";

                    etykieta = etykieta + Lang.Anulowanych_pozycji_w_zakonczonych_paragonach + "\t" + b.anulowanychPozycjiNaZakonczonychParagonach.ToString();
                }

                // Invoice lines appear only for devices that toJestDrukarka recognises by unique
                // number.
                if (toJestDrukarka(b.numerUnikatowy))
                {
                    if (b.ilFak.Equals("0"))
                    {
                        etykieta = etykieta + "\n" + Lang.pierwsza_faktura + "\t-";
                    }
                    else
                    {
                        etykieta = etykieta + "\n" + Lang.pierwsza_faktura + "\t" + b.nr1 + "/" + b.numerDoby.PadLeft(4, '0') + " (" + data3 + Lang.r_g + czas3 + ")\n";
                        etykieta = etykieta + Lang.ostatnia_faktura + "\t" + b.ilFak + "/" + b.numerDoby.PadLeft(4, '0') + " (" + data4 + Lang.r_g + czas4;
                    }

                    //Dodajemy podsumowanie faktur

                    etykieta = etykieta + string.Format("\n" + Lang.anulowanych_faktur + "\t{0} ({1:0.00})", liczbaAnulowanychFaktur, sumaAnulowanychFaktur);
                }

                etykieta = etykieta + "\n" + Lang.NIP + "\t" + b.nip + "\n" + Lang.____Numer_unikatowy + "\t" + b.numerUnikatowy + "\n" + Lang.Model + "\t" + b.model + "\n";
                etykieta = etykieta + "\n" + Lang.Stawki_VAT + "\t" + b.stawkiVAT;

                // ilPar and anulP must hold unsigned integer text here, since ulong.Parse throws
                // on empty or negative values. These totals run across all added days.
                calkowitaLiczbaParagonow += ulong.Parse(b.ilPar);
                calkowitaLiczbaAnulowanychParagonow += ulong.Parse(b.anulP);

                // Values follow the column order of listaDob. The marker is appended when the
                // report had no cancelled-receipt total, and the verification column starts as
                // Indeterminate.
                listaDob.Rows.Add(b.numerDoby, b.koniecDoby + (String.IsNullOrEmpty(b.sumaAnulowanychParagonow) ? symbolNiezakonczonejDoby : ""), b.numerUnikatowy, b.nazwaBiezacegoPliku, etykieta, ds.naleznosc, 0, ds, b.model, CheckState.Indeterminate, b.pJPK, b.kJPK);
            }

            // Filter hits belong to one day and must be cleared before the next day's lines are
            // read.
            b.jestWPodanychGodzinach = b.wystapilaStawka = b.wystapilaNazwa = false;

            // These are fresh tables, not Clear(), because ds.sprzedaz, ds.zwroty and ds.platnosci
            // still refer to the previous ones. Clearing would empty the row just added.
            dane = new Hashtable();
            daneOpakowan = new Hashtable();
            platnosci = new Hashtable();

            // The list and hourly arrays are replaced, not emptied, for the same reason: ds keeps
            // the old instances.
            b.listaParagonow = new List<Paragon>();
            b.sumaNaleznosciParagony = b.sumaNaleznosciFaktury = "";
            b.sumaWartosci = 0;
            b.ilPar = b.ilFak = "0";
            b.anulP = "";
            b.stawkiVAT = "";
            b.poczatekDoby = b.koniecDoby = "";
            b.pJPK = 0;
            b.sumaNaleznosciParagony = b.sumaNaleznosciFaktury = "";
            b.sumaAnulowanychParagonow = "";
            b.anulowanychPozycjiNaZakonczonychParagonach = 0;

            // 24 slots, one per hour of the day.
            b.sprzedazGodzinowa = new double[24];
            for (int i = 0; i < b.sprzedazGodzinowa.Length; i++)
            {
                b.sprzedazGodzinowa[i] = 0;
            }
            b.iloscParagonowGodzinowa = new int[24];
            for (int i = 0; i < b.iloscParagonowGodzinowa.Length; i++)
            {
                b.iloscParagonowGodzinowa[i] = 0;
            }

        }
        #endregion

#if false // declared in Form1.WyborDanych.cs
        private delegate void ustawSplashDelegate(string s, int i, int max);
#endif


        enum GeneratorStyle : byte
        {
            gen42 = 0x20,
            gen24 = 0x21,
            genNarrow = 0x22,
            genWide = 0x23,
            genLow = 0x24,
            genHigh = 0x25,
            genNarrowLow = 0x26,
            genNarrowHigh = 0x27,
            genWideLow = 0x28,
            genWideHigh = 0x29,
        }

        public struct daneDoWeryfikacji
        {
            public string plik;
            public string podpisPliku;
            public string numerDoby;
            public string numerUnikatowy;
            public CheckState stanWeryfikacji;
        }

        public struct ustawienia
        {
            public string autoRead;
            public string autoSRestore;
            public string autoWRestore;
            public string cancelCheck;
            public string cancelActiveColor;
            public string cancelColor;
            public string repeatCheck;
            public string repeatedDColor;
            public string repeatedActiveDColor;
            public string openPath;
            public string optionPath;
            public string px;
            public string py;
            public string sciezka;
            public string sdist;
            public string stanOkna;
            public string x;
            public string y;
            public string filterActiveWindow;
            public string filterWindowLocation;
            public string filterWindowSize;
            public string checkNewVersion;
            public string autoUpdate;
        }

        private struct daneEtykiety
        {
            public string nip;
            public string numerUnikatowy;
            public string model;
            public string fiskalna;
            public string pDoby;
            public string kDoby;
            public string pParagon;
            public string oParagon;
            public string waluta;
            public int liczbaParagonow;
            public int anulParagonow;
            public int anulPozycji;
            public double sumaAnulowanychParagonow;
            public double lacznaNaleznosc;
            public double lacznaSumaDobowa;
        }

        /// <summary>
        /// Accumulates one day's report while the file is read. Fields hold text as read, with sums
        /// in hundredths.
        /// </summary>
        private struct zbieranaDoba
        {
            public bool dodajRaport;
            public Form1 ci;
            public bool wystapilaNazwa;
            public bool wystapilaStawka;
            public bool jestWPodanychGodzinach;
            public string koniecDoby;
            public string numerDoby;
            public List<Paragon> listaParagonow;
            public string nazwaBiezacegoPliku;
            public string numerUnikatowy;
            public string numerPChr;
            public string nip;
            public string model;
            public string poczatekDoby;
            public string poczatekDobyC;
            public string koniecDobyC;
            public string waluta;
            public string nr1;
            public string ilPar;
            public string anulP;
            public double[] sprzedazGodzinowa;
            public int[] iloscParagonowGodzinowa;
            public string podpisDoby;
            public double sumaWartosci;
            public string sumaNaleznosciParagony;
            public string sumaNaleznosciFaktury;
            public string sumaAnulowanychParagonow;
            public string stawkiVAT;
            public int anulowanychPozycjiNaZakonczonychParagonach;
            public string ilFak;
            public int pJPK;
            public int kJPK;
        }

        private struct nv
        {
            public double value;
            public string name;
        }

        public enum saveFileType
        {
            xlsx = 0,
            txt = 1,
            csv = 2,
            pdf = 3,
            html = 4,
            drukowanie = 5
        };

        private struct t
        {
            public bool wyszukiwanieAND;
            public List<string> listaTekstowDoZnalezienia;
        }
    }
}
