/*
 * Holds two counters, issued and cancelled, per price-list key.
 */
namespace AnalizaSprzedazy
{
    public class daneUslugiCzasowej
    {
        public int liczbaWystawionych { get; set; }
        public int liczbaAnulowanych { get; set; }
    }
}
