namespace AnalizaSprzedazy
{
    /// <summary>
    /// Registers the fonts folder the PDF exports name, so "Times New Roman" and "Courier New"
    /// are found by name for Cp1250 text; elnip does it for both programs.
    /// </summary>
    static class czcionkiPDF
    {
        public static void RegisterDirectory(string katalog)
        {
            elnip.Program.zarejestrujCzcionki(katalog);
        }
    }
}
