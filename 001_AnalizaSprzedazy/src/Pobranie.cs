namespace AnalizaSprzedazy
{
    /// <summary>
    /// Entry kinds of a card listing (comm.plikDanych.typ).
    /// </summary>
    public static class Pobranie
    {
        /// <summary>
        /// A file (typ 0); directories have typ 1. fileChooserForm lists only these entries.
        /// </summary>
        public const byte WERSJA = 0;
    }
}
