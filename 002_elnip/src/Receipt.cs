/*
 * Text-only holders for a receipt's date, time, buyer number and items, and for each item's five
 * printed fields.
 */
using System.Collections.Generic;

class Receipt
{
    public string data = "";
    public string czas = "";

    public string NIP = "";
    public List<Item> listaPozycji = new List<Item>();

}

class Item
{
    public string nazwa = "";
    public string vat = "";
    public string ilosc = "";
    public string cena = "";
    public string wartosc = "";
}
