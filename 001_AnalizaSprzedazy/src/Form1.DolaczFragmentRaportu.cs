/*
 * Bundles the many ref locals of a day being read into one zbieranaDoba and passes it by reference
 * to dodajDobeDoListy. Afterwards it copies every field back into the caller's variables, so the
 * caller's loop sees both the values dodajDobeDoListy produced and those it reset for the next
 * day. Before that, unless vuoleBR is already set, the day's end and start dates are checked
 * against dataWaznosci.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Hands one day read from protected memory to dodajDobeDoListy, which lists it in listaDob when it
        /// passes the filters, then takes back the state dodajDobeDoListy has reset for the next day. nrJPK is
        /// the daily report's document number, or 0 for a day no report closed. As in the .dat
        /// branch, the day's dates are checked against the validity date.
        /// </summary>
        void dolaczFragmentRaportu(int nrJPK, ref string anulP, ref string sumaAnulowanychParagonow, ref string nr1, ref string ilPar, ref string ilFak, ref string numerPChr, ref string numerUnikatowy, ref string numerDoby, ref string koniecDoby, ref string koniecDobyC, ref string poczatekDoby, ref string poczatekDobyC, ref string model, ref string nip, ref string waluta, ref string podpisDoby, ref string stawkiVAT, ref int anulowanychPozycjiNaZakonczonychParagonach, ref int pJPK, ref int kJPK, ref bool dodajRaport, ref bool wystapilaNazwa, ref bool wystapilaStawka, ref bool jestWPodanychGodzinach, ref List<Paragon> listaParagonow, ref double sumaWartosci, ref string sumaNaleznosciParagony, ref string sumaNaleznosciFaktury, ref string nazwaBiezacegoPliku, ref double[] sprzedazGodzinowa, ref int[] iloscParagonowGodzinowa)
        {
            // controllaladata only ever sets vuoleBR and never clears it, so once the flag is set
            // these checks would change nothing.
            if (!vuoleBR)
            {
                // Both dates are checked because either one may lie past the validity date; a date
                // that parses as neither dd.MM.yyyy nor d.M.yyyy leaves vuoleBR as it was.
                controllaladata(koniecDoby);
                controllaladata(poczatekDoby);
            }
            // ci gives the collector a way back to this form; every other field mirrors the
            // parameter of the same name.
            zbieranaDoba b = new zbieranaDoba
            {
                ci = this,
                anulP = anulP, sumaAnulowanychParagonow = sumaAnulowanychParagonow, nr1 = nr1, ilPar = ilPar, ilFak = ilFak,
                numerPChr = numerPChr, numerUnikatowy = numerUnikatowy, numerDoby = numerDoby,
                koniecDoby = koniecDoby, koniecDobyC = koniecDobyC, poczatekDoby = poczatekDoby, poczatekDobyC = poczatekDobyC,
                model = model, nip = nip, waluta = waluta, podpisDoby = podpisDoby, stawkiVAT = stawkiVAT,
                anulowanychPozycjiNaZakonczonychParagonach = anulowanychPozycjiNaZakonczonychParagonach, pJPK = pJPK, kJPK = kJPK,
                dodajRaport = dodajRaport, wystapilaNazwa = wystapilaNazwa, wystapilaStawka = wystapilaStawka,
                jestWPodanychGodzinach = jestWPodanychGodzinach, listaParagonow = listaParagonow, sumaWartosci = sumaWartosci,
                sumaNaleznosciParagony = sumaNaleznosciParagony, sumaNaleznosciFaktury = sumaNaleznosciFaktury,
                nazwaBiezacegoPliku = nazwaBiezacegoPliku, sprzedazGodzinowa = sprzedazGodzinowa, iloscParagonowGodzinowa = iloscParagonowGodzinowa
            };
            // Because b is passed by ref, dodajDobeDoListy may also replace b itself; the
            // copy-back below reads from whatever b holds afterwards.
            dodajDobeDoListy(nrJPK, ref b);
            // Every field must be copied back: a parameter left out here would keep its old value
            // in the caller and carry one day's state into the next. Lists and arrays come back as
            // references, so a replacement array, such as a fresh sprzedazGodzinowa, also reaches
            // the caller.
            anulP = b.anulP; sumaAnulowanychParagonow = b.sumaAnulowanychParagonow; nr1 = b.nr1; ilPar = b.ilPar; ilFak = b.ilFak;
            numerPChr = b.numerPChr; numerUnikatowy = b.numerUnikatowy; numerDoby = b.numerDoby;
            koniecDoby = b.koniecDoby; koniecDobyC = b.koniecDobyC; poczatekDoby = b.poczatekDoby; poczatekDobyC = b.poczatekDobyC;
            model = b.model; nip = b.nip; waluta = b.waluta; podpisDoby = b.podpisDoby; stawkiVAT = b.stawkiVAT;
            anulowanychPozycjiNaZakonczonychParagonach = b.anulowanychPozycjiNaZakonczonychParagonach; pJPK = b.pJPK; kJPK = b.kJPK;
            dodajRaport = b.dodajRaport; wystapilaNazwa = b.wystapilaNazwa; wystapilaStawka = b.wystapilaStawka;
            jestWPodanychGodzinach = b.jestWPodanychGodzinach; listaParagonow = b.listaParagonow; sumaWartosci = b.sumaWartosci;
            sumaNaleznosciParagony = b.sumaNaleznosciParagony; sumaNaleznosciFaktury = b.sumaNaleznosciFaktury;
            nazwaBiezacegoPliku = b.nazwaBiezacegoPliku; sprzedazGodzinowa = b.sprzedazGodzinowa; iloscParagonowGodzinowa = b.iloscParagonowGodzinowa;
        }
    }
}
