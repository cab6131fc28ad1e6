using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    public partial class Form1 : Form
    {
        void dolaczFragmentRaportu(int nrJPK, ref string anulP, ref string sumaAnulowanychParagonow, ref string nr1, ref string ilPar, ref string ilFak, ref string numerPChr, ref string numerUnikatowy, ref string numerDoby, ref string koniecDoby, ref string koniecDobyC, ref string poczatekDoby, ref string poczatekDobyC, ref string model, ref string nip, ref string waluta, ref string podpisDoby, ref string stawkiVAT, ref int anulowanychPozycjiNaZakonczonychParagonach, ref int pJPK, ref int kJPK, ref bool dodajRaport, ref bool wystapilaNazwa, ref bool wystapilaStawka, ref bool jestWPodanychGodzinach, ref List<Paragon> listaParagonow, ref double sumaWartosci, ref string sumaNaleznosciParagony, ref string sumaNaleznosciFaktury, ref string nazwaBiezacegoPliku, ref double[] sprzedazGodzinowa, ref int[] iloscParagonowGodzinowa)
        {
            throw new NotImplementedException();
        }
    }
}
