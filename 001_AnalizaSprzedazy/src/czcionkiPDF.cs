using iTextSharp.text;

namespace AnalizaSprzedazy
{
    /// <summary>
    /// Registers the fonts folder the PDF exports name, so "Times New Roman" and "Courier New"
    /// are found by name for Cp1250 text.
    /// </summary>
    static class czcionkiPDF
    {
        public static void RegisterDirectory(string katalog)
        {
            FontFactory.RegisterDirectory(katalog);
            // Without the Windows fonts, Debian's fonts-liberation of the same metrics stand in.
            if (!FontFactory.IsRegistered("Times New Roman"))
            {
                FontFactory.Register("/usr/share/fonts/truetype/liberation/LiberationSerif-Regular.ttf", "Times New Roman");
                FontFactory.Register("/usr/share/fonts/truetype/liberation/LiberationMono-Regular.ttf", "Courier New");
            }
        }
    }
}
