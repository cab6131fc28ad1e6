// Stand-in for the barcode library AnalizaSprzedazy was built with (namespace Barcode). It has
// only the members prints.cs calls (code128) and hands the drawing to ZXing.Net's CODE_128.
using System;
using System.Drawing;
using ZXing;
using ZXing.Common;

namespace Barcode
{
    /// <summary>
    /// Variants of the Code 128 symbology. Code 128 always carries its check character.
    /// </summary>
    public enum BarcodeSymbology
    {
        WithChecksum
    }

    /// <summary>
    /// Gives the drawer of a Code 128 symbology.
    /// </summary>
    public class Code128DrawFactory
    {
        public BarcodeDraw GetSymbology(BarcodeSymbology symbology)
        {
            return new BarcodeDraw();
        }
    }

    /// <summary>
    /// Size of a drawn barcode: Scale is the width of the narrowest bar in pixels.
    /// </summary>
    public class BarcodeMetrics
    {
        public int Scale { get; set; }

        /// <summary>
        /// Height of the bars in pixels.
        /// </summary>
        internal int MaxHeight { get; private set; }

        internal BarcodeMetrics(int maxHeight, int scale)
        {
            MaxHeight = maxHeight;
            Scale = scale;
        }
    }

    /// <summary>
    /// Draws Code 128 barcodes without the human-readable text and without a quiet zone.
    /// </summary>
    public class BarcodeDraw
    {
        internal BarcodeDraw()
        {
        }

        /// <summary>
        /// Metrics for bars maxHeight pixels high, one pixel per module.
        /// </summary>
        public BarcodeMetrics GetDefaultMetrics(int maxHeight)
        {
            return new BarcodeMetrics(maxHeight, 1);
        }

        /// <summary>
        /// The barcode of text. Characters outside Code 128 (above code 127) throw
        /// ArgumentException from ZXing.
        /// </summary>
        public Image Draw(string text, BarcodeMetrics metrics)
        {
            if (text == null)
                throw new ArgumentNullException("text");
            if (metrics == null)
                throw new ArgumentNullException("metrics");
            int skala = Math.Max(1, metrics.Scale);
            BarcodeWriter writer = new BarcodeWriter
            {
                Format = BarcodeFormat.CODE_128,
                Options = new EncodingOptions
                {
                    Width = 0,
                    Height = Math.Max(1, metrics.MaxHeight),
                    Margin = 0,
                    PureBarcode = true
                }
            };
            // The first pass gives the width in modules; the drawing is that width times Scale.
            BitMatrix moduly = writer.Encode(text);
            writer.Options.Width = moduly.Width * skala;
            return writer.Write(text);
        }
    }
}
