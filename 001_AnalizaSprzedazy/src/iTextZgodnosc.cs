using System.Drawing;
using System.IO;
using iTextSharp.text;

namespace AnalizaSprzedazy
{
    /// <summary>
    /// The calls of iTextSharp 5 that iTextSharp.LGPLv2.Core names otherwise.
    /// </summary>
    static class iTextZgodnosc
    {
        /// <summary>
        /// Text added to a phrase takes the phrase's font, as Phrase.Add(string) did.
        /// </summary>
        public static bool Add(this Phrase p, string tekst)
        {
            return p.Add(new Chunk(tekst, p.Font));
        }

        /// <summary>
        /// PNG bytes of a bitmap, for Image.GetInstance.
        /// </summary>
        public static byte[] png(System.Drawing.Image obraz)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                obraz.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                return ms.ToArray();
            }
        }
    }
}
