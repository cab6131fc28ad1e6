/*
 * Plain data holder for one printout: identifiers, type, name, date, text and two cancellation
 * flags.
 */
namespace AnalizaSprzedazy
{
    internal class obiektWydruku
    {
        public bool anulowany = false;
        public bool jestPozycjaAnulowana = false;
        public string numerWydruku = "";
        public string numerParagonu = "";
        public string typWydruku = "";
        public string nazwaWydruku = "";
        public string dataWydruku = "";
        public string tekstWydruku = "";
    }
}
