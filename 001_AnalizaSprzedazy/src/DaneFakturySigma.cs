/*
 * Copies a receipt's date, sale lines and return lines into a serializable invoice-data object.
 * Each line is duplicated through LiniaParagonowa's copy constructor, so later edits to the
 * receipt's line objects do not reach the copies.
 */
using Telnelix;
using System;
using System.Collections.Generic;
using static AnalizaSprzedazy.Form1;

namespace AnalizaSprzedazy
{
    [Serializable]
    public class LiniaParagonowa
    {
        public string nazwa = "";
        public double ilosc;
        public double cena;
        public double wartosc;
        public string stawka = "";
        public bool liniaRozliczeniaZaliczki;

        public LiniaParagonowa()
        {

        }

        /// <summary>
        /// Copies all six fields one by one; lp must not be null.
        /// </summary>
        public LiniaParagonowa(LiniaParagonowa lp)
        {
            nazwa = lp.nazwa;
            ilosc = lp.ilosc;
            cena = lp.cena;
            wartosc = lp.wartosc;
            stawka = lp.stawka;
            liniaRozliczeniaZaliczki = lp.liniaRozliczeniaZaliczki;
        }
    }

    [Serializable]
    public class daneFakturySigma
    {
        public string data = "";
        public string wydruk = "";
        public string numerFaktury = "";
        public string[] stawkiVAT;
        public List<LiniaParagonowa> linieParagonowe = new List<LiniaParagonowa>();
        public List<LiniaParagonowa> linieZwrotow = new List<LiniaParagonowa>();

        /// <summary>
        /// Only data and the two lists are taken from paragon, so wydruk and numerFaktury stay
        /// empty and stawkiVAT stays null. paragon and both of its lists must be non-null.
        /// </summary>
        public daneFakturySigma(Paragon paragon)
        {
            data = paragon.data;
            foreach (LiniaParagonowa lp in paragon.listaPozycji)
            {
                LiniaParagonowa lpN = new LiniaParagonowa(lp);
                linieParagonowe.Add(lpN);
            }

            foreach (LiniaParagonowa lp in paragon.listaZwrotow)
            {
                LiniaParagonowa lpN = new LiniaParagonowa(lp);
                linieZwrotow.Add(lpN);
            }
        }
    }

}
