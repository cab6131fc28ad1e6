/*
 * Turns printer-style text into styled output for a Windows printer, a RichTextBox or an
 * iTextSharp paragraph. In that text, ESC sequences switch type styles or repeat a character, and
 * marker-prefixed chunks become barcode, QR or stored bitmaps. wydrukTekstu parses each line into
 * an X10Line of chunks tagged with a style byte, appends a copy to the static printOuts list, and
 * writes text, padding and pasted bitmaps into the text box; printPDFParagraph repeats the same
 * parse for PDF output. An instance prints printOuts through PrintDocument events: BeginPrint sets
 * fonts and counters, then each PrintPage call resumes at printedLineNumber and fills up to
 * maxColumns columns. The static fonts are replaced by both BeginPrint and wydrukTekstu, so
 * whichever ran last decides what getFont returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Barcode;
using ZXing;
using System.IO;

using iTextSharp;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Drawing.Imaging;
using iTextSharp.text.xml;
using iTextSharp.text.html.simpleparser;
using iTextSharp.text.pdf.intern;
using System.Runtime.CompilerServices;
using Font = System.Drawing.Font;

namespace AnalizaSprzedazy
{
    /// <summary>
    /// Instances hold the pagination state of one print job; parsing state, fonts and the printOuts
    /// list are static and shared by every instance and call.
    /// </summary>
    class prints
    {
        /// <summary>
        /// Each name is the byte that follows ESC ! to select a style. The values are the
        /// consecutive characters from space through ')', and every chunk's generator field holds
        /// one of them or a control value.
        /// </summary>
        private enum GeneratorStyle : byte
        {
            gen42 = (byte)' ',
            gen24 = (byte)'!',

            genNarrow = (byte)'"',
            genWide = (byte)'#',
            genLow = (byte)'$',
            genHigh = (byte)'%',

            genNarrowLow = (byte)'&',
            genNarrowHigh = (byte)'\'',
            genWideLow = (byte)'(',
            genWideHigh = (byte)')'
        }

        //================================

        const string sampleLine = "123456789012345678901234567890123456789012345"; // 45 chars
        /// <summary>
        /// Height of one f_main line on the page's Graphics, recomputed at the start of every page.
        /// </summary>
        float lineHeight;
        /// <summary>
        /// Lines reserved above the body. It is set back to 3 when a header is drawn and to 0
        /// otherwise, and as a field it carries into the next page's offsets.
        /// </summary>
        int HeaderLinesCount = 3;
        int FooterLinesCount = 2;
        /// <summary>
        /// Counted up once per PrintPage call and reset to 0 in BeginPrint, so the first page
        /// prints as 1.
        /// </summary>
        int currentPageNumber;
        /// <summary>
        /// Columns per page, taken from the constructor and forced to 1 when any chunk is wider
        /// than sampleLine.
        /// </summary>
        int maxColumns = 2;
        int maxColumnsCount;
        /// <summary>
        /// Width of the 45-character sampleLine in f_main; each column starts this far right of the
        /// previous one.
        /// </summary>
        float columnWidth;

        /// <summary>
        /// Index into x10Lines of the next line to print. It persists between PrintPage calls so
        /// that each page resumes where the last one stopped.
        /// </summary>
        int printedLineNumber = 0;
        /// <summary>
        /// Line count captured in the constructor; pages stop once printedLineNumber reaches it.
        /// </summary>
        int liczbaLinii;

        /// <summary>
        /// Widest chunk, in pixels, written to the text box by the last wydrukTekstu call; it is
        /// reset to 0 at the start of each call.
        /// </summary>
        public static int szerokoscTekstu = 0;
        /// <summary>
        /// Header texts taken from control lines with generator 240 and 241. Being static, they
        /// keep their last values across print jobs.
        /// </summary>
        public static string textNaglowka1 = "";
        public static string textNaglowka2 = "";

        /// <summary>
        /// Backing field for x10Lines. The constructor points it at the static printOuts list
        /// itself, not a copy, so changes made while printing show up in printOuts.
        /// </summary>
        private List<X10Line> X10Lines;
        public List<X10Line> x10Lines
        {
            get { return X10Lines; }
            set { X10Lines = value; }
        }

        /// <summary>
        /// Printer settings chosen in the last dialog, kept across instances so that drukuj
        /// preselects them and drukujSzybko prints with them without asking.
        /// </summary>
        public static PrinterSettings ps;
        /// <summary>
        /// When true, PrintPage draws the two header texts at the top of each page; drukujSzybko
        /// sets it and drukuj clears it.
        /// </summary>
        bool wydrukNaglowka = false;

        /// <summary>
        /// Timestamp text taken once in BeginPrint, so every page footer of one job shows the same
        /// time.
        /// </summary>
        string dataWydruku;

        //=====================================
        // STATICS

        private const byte ESC = 0x1B;
        /// <summary>
        /// Command bytes that may follow ESC. LOGO is skipped, GENERATOR takes one more byte naming
        /// the style, BARCODE skips two more bytes, and INSERTION takes a count byte and a
        /// character byte.
        /// </summary>
        private const byte LOGO = 0x20;
        private const byte BARCODE = 0x22;
        private const byte INSERTION = 0x25;
        private const byte GENERATOR = 0x21;
        /// <summary>
        /// Fonts shared by the printer path, the text box path and getFont. BeginPrint sets Courier
        /// New sizes and wydrukTekstu sets generic monospace sizes.
        /// </summary>
        public static Font f_main;
        public static Font f_bold;
        public static Font f_boldLow;
        public static Font f_bold24;


        //=====================================

        private static bool gen24 = false;
        private static bool genWide = false;
        private static bool genHigh = false;
        private static bool genWideLow = false;

        /// <summary>
        /// Style of the text being collected in sLine. It is reset to genNarrow at the start of
        /// each line and replaced by each ESC ! byte.
        /// </summary>
        private static byte activeGen = (byte)GeneratorStyle.genNarrow;
        /// <summary>
        /// Text collected since the last style change. It becomes one chunk when the style changes
        /// or the line ends.
        /// </summary>
        private static string sLine = "";

        /// <summary>
        /// Every line parsed by wydrukTekstu is appended here, and this is the list a new prints
        /// instance prints.
        /// </summary>
        public static List<X10Line> printOuts = new List<X10Line>();
        /// <summary>
        /// ISO-8859-2 encodes each character as one byte, so a byte index into buf is also a
        /// character index into the line it came from.
        /// </summary>
        private static Encoding isoEncoding = Encoding.GetEncoding("iso-8859-2");

        /// <summary>
        /// Set to true at the start of wydrukTekstu and back to false at its normal end.
        /// </summary>
        private static bool ja = false;

        //=======================================================================

        public prints(int iloscKolumn)
        {
            // The instance shares the printOuts list rather than copying it.
            x10Lines = printOuts;
            maxColumns = iloscKolumn;

            // Only lines present at construction are printed; lines appended later are not
            // counted.
            liczbaLinii = X10Lines.Count;

            // Any chunk longer than 45 characters would overflow its column, so one such chunk
            // drops the whole print to a single column. The break only leaves the inner loop,
            // which does not change the result.
            foreach (X10Line xx in x10Lines)
            {
                foreach (X10Line.lineChunk cc in xx.printLine)
                {
                    if (cc.txt.Length > sampleLine.Length)
                    {
                        maxColumns = 1;
                        break;
                    }
                }
            }
        }

        public void drukuj()
        {
            // With no header drawn, PrintPage sets HeaderLinesCount to 0 and the body starts at
            // the top margin.
            wydrukNaglowka = false;

            PrintDocument pdoc = new PrintDocument();
            pdoc.BeginPrint += new PrintEventHandler(pdoc_BeginPrint);
            pdoc.PrintPage += new PrintPageEventHandler(pdoc_PrintPage);

            // The dialog opens preset with the settings from the last print, if any, and the
            // chosen ones are stored back in ps for the next call.
            PrintDialog dlg = new PrintDialog();
            if (ps != null)
                dlg.PrinterSettings = ps;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                ps = dlg.PrinterSettings;
                pdoc.PrinterSettings = dlg.PrinterSettings;
                // StandardPrintController sends the pages without the default progress window.
                pdoc.PrintController = new StandardPrintController();

                pdoc.DocumentName = Lang.Wydruk_z_programu_TELNELIX_Analiza_Sprzedazy;
                pdoc.Print();
            }
        }

        public void drukujSzybko()
        {
            // Prints straight to ps without a dialog and with page headers. It relies on an
            // earlier drukuj having filled ps.
            wydrukNaglowka = true;

            PrintDocument pdoc = new PrintDocument();
            pdoc.BeginPrint += new PrintEventHandler(pdoc_BeginPrint);
            pdoc.PrintPage += new PrintPageEventHandler(pdoc_PrintPage);

            pdoc.PrinterSettings = ps;
            pdoc.PrintController = new StandardPrintController();

            pdoc.DocumentName = Lang.Wydruk_z_programu_TELNELIX_Analiza_Sprzedazy;
            pdoc.Print();
        }

        private void pdoc_PrintPage(object sender, PrintPageEventArgs e)
        {
            Graphics graph = e.Graphics;
            // Mono's printer graphics take a page unit for a point, not for 1/100 inch.
            if (Type.GetType("Mono.Runtime") != null) graph.ScaleTransform(0.72f, 0.72f);
            // Line and column counters are per page, while printedLineNumber carries over from the
            // previous page.
            int currentLineNumber = 0;
            int currentColumnNumber = 0;

            lineHeight = f_main.GetHeight(graph);
            // Column width comes from the 45-character sample rather than the actual text, so
            // every column has the same width.
            columnWidth = graph.MeasureString(sampleLine, f_main).Width;
            maxColumnsCount = maxColumns;

            // Body lines per column is the margin height in lines less the header and footer
            // lines. For example, a 900-unit margin height with a 12.5-unit line gives 72 - 3 - 2
            // = 67.
            int maxLinesPerColumn = (int)((e.MarginBounds.Bottom - e.MarginBounds.Top) / lineHeight - HeaderLinesCount - FooterLinesCount);
            float yPos = e.MarginBounds.Top;
            // Despite its name, xPos is the vertical position of the next body line, starting
            // below the header lines.
            float xPos = HeaderLinesCount * lineHeight + e.MarginBounds.Top;
            // The footer rule sits one line below the last body line a column can hold.
            float footerLineYPos = e.MarginBounds.Top + (HeaderLinesCount + maxLinesPerColumn + 1) * lineHeight;

            currentPageNumber++;

            bool naglowek = false;

            // The loop resumes from the page where the last one stopped. Every exit through break
            // first advances printedLineNumber itself, because break skips the loop's own
            // increment.
            for (; printedLineNumber < liczbaLinii; printedLineNumber++)
            {
                X10Line xml = x10Lines[printedLineNumber];
                
                // A line holding only a chunk with generator 255 ends the page unless it is the
                // last line. It is consumed here and not printed.
                if (xml.printLine.Count == 1 && xml.printLine[0].generator == 255 && printedLineNumber < (x10Lines.Count - 1))
                {
                    printedLineNumber++;
                    e.HasMorePages = true;
                    break;
                }
                else if (xml.printLine.Count == 1 && xml.printLine[0].generator == 240)
                {
                    // Control lines with generator 240 and 241 set the header texts and take no
                    // space in the body.
                    textNaglowka1 = xml.printLine[0].txt;
                }
                else if (xml.printLine.Count == 1 && xml.printLine[0].generator == 241)
                {
                    textNaglowka2 = xml.printLine[0].txt;
                    // For example, a 120-character header is cut to its first 90 characters
                    // followed by "...".
                    if (textNaglowka2.Length > 90)
                    {
                        textNaglowka2 = textNaglowka2.Substring(0, 90) + "...";
                    }
                }
                else
                {
                    // The header is drawn once per page, before the first body line of that page,
                    // centered on the paper width.
                    if (wydrukNaglowka)
                    {
                        if (!naglowek)
                        {
                            HeaderLinesCount = 3;
                            graph.DrawString(textNaglowka1, f_main, Brushes.Black, (e.PageSettings.PaperSize.Width - graph.MeasureString(textNaglowka1, f_main).Width) / 2, yPos);
                            // The second header line is drawn in f_main when it fits the paper
                            // width, and otherwise in two 6-point pieces split at character 90.
                            if (graph.MeasureString(textNaglowka2, f_main).Width < e.PageSettings.PaperSize.Width)
                            {
                                graph.DrawString(textNaglowka2, f_main, Brushes.Black, (e.PageSettings.PaperSize.Width - graph.MeasureString(textNaglowka2, f_main).Width) / 2, yPos + lineHeight);
                            }
                            else
                            {
                                Font fmini = new Font(f_main.FontFamily, 6, FontStyle.Regular);

                                graph.DrawString(textNaglowka2.Substring(0, 90), fmini, Brushes.Black, (e.PageSettings.PaperSize.Width - graph.MeasureString(textNaglowka2, f_main).Width) / 2, yPos + lineHeight);
                                graph.DrawString(textNaglowka2.Substring(90, textNaglowka2.Length - 90), new Font(f_main.FontFamily, 6, FontStyle.Regular), Brushes.Black, (e.PageSettings.PaperSize.Width - graph.MeasureString(textNaglowka2, f_main).Width) / 2, yPos + lineHeight);
                            }
                            // The rule under the header is placed two line heights of the second
                            // header text below the top margin.
                            graph.DrawLine(new Pen(Brushes.Black), e.MarginBounds.Left, yPos + 2 * graph.MeasureString(textNaglowka2, f_main).Height, e.MarginBounds.Right, yPos + 2 * graph.MeasureString(textNaglowka2, f_main).Height);

                            naglowek = true;
                        }
                    }
                    else
                        HeaderLinesCount = 0;

                    // PrintLine draws the line at printedLineNumber and returns the height it
                    // used. That height moves the position down, while the column's x offset is
                    // columnWidth times the column index.
                    xPos += PrintLine(graph, e.MarginBounds.Left + currentColumnNumber * columnWidth, xPos);

                    currentLineNumber++;

                    // A column ends when it holds maxLinesPerColumn lines or when the position
                    // reaches the margin height, whichever comes first.
                    if (currentLineNumber >= maxLinesPerColumn || xPos >= e.MarginBounds.Height)
                    {
                        currentColumnNumber++;

                        // If another column fits, the position returns to the top of the body.
                        // Otherwise the page ends with this line already counted as printed.
                        if (currentColumnNumber < maxColumnsCount)
                        {
                            currentLineNumber = 0;
                            xPos = (HeaderLinesCount * lineHeight + e.MarginBounds.Top);
                        }
                        else
                        {
                            printedLineNumber++;
                            e.HasMorePages = true;
                            break;
                        }
                    }
                }
            }

            // Every page gets a footer rule, a centered version and print-time line, and a
            // centered page-number line.
            graph.DrawLine(new Pen(Brushes.Black), e.MarginBounds.Left, footerLineYPos, e.MarginBounds.Right, footerLineYPos);
            string textFooter = String.Format(Lang.TELNELIX_Analiza_sprzedazy_wersja__Wydrukowano_, Form1.wersja, dataWydruku);
            graph.DrawString(textFooter, f_main, Brushes.Black, (e.PageSettings.PaperSize.Width - graph.MeasureString(textFooter, f_main).Width) / 2, footerLineYPos);
            textFooter = String.Format(Lang._Strona + " {0} ", currentPageNumber);
            graph.DrawString(textFooter, f_main, Brushes.Black, (e.PageSettings.PaperSize.Width - graph.MeasureString(textFooter, f_main).Width) / 2, footerLineYPos + lineHeight);

            // Once every line has been printed, this clears any HasMorePages set by a break on the
            // last line.
            if (printedLineNumber >= liczbaLinii)
                e.HasMorePages = false;
        }
        
        /// <summary>
        /// The size of text in font f, measured on as many sample characters as it has, so the
        /// advance depends only on its length; text of 45 characters or more is measured itself.
        /// </summary>
        private static SizeF zmierzTekst(Graphics graphics, string text, Font f)
        {
            return text.Length < sampleLine.Length ? graphics.MeasureString(sampleLine.Substring(0, text.Length), f) : graphics.MeasureString(text, f);
        }

        /// <summary>
        /// Draws x10Lines[printedLineNumber] at the given position and returns its height. Two- and
        /// three-chunk lines are aligned as a left part and a right-aligned part, marker chunks are
        /// drawn as bitmaps, and other chunks are drawn left to right in the font their style
        /// selects. The returned height adds up the height of every chunk drawn.
        /// </summary>
        private float PrintLine(Graphics graphics, float xPos, float yPos)
        {
            float height = 0.0f;

            // Past the end of the list, nothing is drawn and no height is used.
            if (printedLineNumber >= x10Lines.Count)
                return 0;

            X10Line xml = x10Lines[printedLineNumber];
            
            // drukowanie wyrównanych prostych linii
            if (xml.printLine.Count == 2 && xml.printLine[0].generator != xml.printLine[1].generator)
            {
                // printOuts keeps two-chunk lines unpadded, so an empty middle chunk is inserted
                // here to make them fit the three-chunk layout below. This changes the stored
                // line, so a later print sees three chunks already.
                xml.printLine.Insert(1, new X10Line.lineChunk { txt = "" });
            }

            // A line of left text, blank middle and right text has its right part end at the width
            // of 42 sample characters, whatever its own font.
            if (xml.printLine.Count == 3 && xml.printLine[0].txt.Trim() != "" && xml.printLine[1].txt.Trim() == "" && xml.printLine[2].txt.Trim() != "")
            {
                Font f0 = getFont(xml.printLine[0].generator);
                Font f2 = getFont(xml.printLine[2].generator);
                graphics.DrawString(xml.printLine[0].txt, f0, Brushes.Black, xPos, yPos);
                float wypustLen = graphics.MeasureString(xml.printLine[2].txt, f2).Width;
                float referenceLen = graphics.MeasureString(sampleLine.Substring(0, 42), f_main).Width;
                graphics.DrawString(xml.printLine[2].txt, f2, Brushes.Black, xPos + referenceLen - wypustLen, yPos);
                // Both parts share one row, so the line's height is the taller of the two.
                height += Math.Max(graphics.MeasureString(xml.printLine[0].txt, f0).Height, graphics.MeasureString(xml.printLine[2].txt, f2).Height);

            }
            else
            foreach (X10Line.lineChunk chunk in xml.printLine)
            {
                byte currentGen = chunk.generator;
                string text = chunk.txt;

                // Chunks carrying one of the graphic markers are run through wydrukTekstu in a
                // hidden RichTextBox only to obtain the bitmap it produces.
                if (text.Contains("■■○■128c■řŘű˝■■,") ||
                    text.Contains("■■■■■x\u00A0■řŘű˝■■■,") ||
                    text.Contains("■■■■■\u00A0\u00A0■řŘű■■■■,"))
                {
                    using (RichTextBox rtf = new RichTextBox())
                    {
                        Bitmap dummy = null;
                        // wydrukTekstu also replaces the static fonts and appends this text to
                        // printOuts, so both are put back after the call.
                        Font savedMain = f_main, savedBold = f_bold, savedBoldLow = f_boldLow, savedBold24 = f_bold24;
                        int savedCount = printOuts.Count;
                        wydrukTekstu(text, rtf, false, ref dummy);
                        // This removes exactly the lines that the call appended, so the printed
                        // list is unchanged.
                        printOuts.RemoveRange(savedCount, printOuts.Count - savedCount);
                        f_main = savedMain; f_bold = savedBold; f_boldLow = savedBoldLow; f_bold24 = savedBold24;
                        if (dummy != null)
                        {
                            iTextSharp.text.Image pdfBitmap = iTextSharp.text.Image.GetInstance(iTextZgodnosc.png(dummy));
                            // The bitmap is drawn at its pixel size. The line height grows by the
                            // bitmap height plus 10, and later chunks start to the right of it.
                            graphics.DrawImage(dummy, xPos, yPos);
                            height += dummy.Height + 10;
                            xPos += dummy.Width;

                            // When no bitmap comes back, the chunk falls through and its raw text
                            // is drawn as ordinary text.
                            continue;
                        }
                    }
                }


                // The chunk's style byte picks the font. Each branch draws the text and then
                // advances by its measured size through zmierzTekst.
                switch (currentGen)
                {
                    case (byte)GeneratorStyle.genWideLow:
                        {
                            graphics.DrawString(text, f_boldLow, Brushes.Black, xPos, yPos);
                            SizeF sizeO = zmierzTekst(graphics, text, f_boldLow);
                            xPos += sizeO.Width;
                            height += sizeO.Height;
                            break;
                        }
                    // gen24 text is drawn 5 units higher than the line position.
                    case (byte)GeneratorStyle.gen24:
                        {
                            float diff = columnWidth - graphics.MeasureString(text, f_bold24).Width;
                            float posx = diff / 2.0f;
                            // A gen24 line that starts with Lang.SUMA is split: the text before
                            // the first space goes on the left, and the text from the last space
                            // on ends at the 42-character reference width.
                            if (text.StartsWith(Lang.SUMA))
                            {
                                int sumaLenSpace = text.LastIndexOf(' ');
                                string s = text.Substring(sumaLenSpace);
                                float len = graphics.MeasureString(s, f_bold24).Width;
                                float referenceLen = graphics.MeasureString(sampleLine.Substring(0, 42), f_main).Width;

                                graphics.DrawString(text.Substring(0, text.IndexOf(' ')), f_bold24, Brushes.Black, xPos, yPos - 5);
                                graphics.DrawString(s, f_bold24, Brushes.Black, xPos + referenceLen - len, yPos - 5);

                            }
                            else
                                graphics.DrawString(text, f_bold24, Brushes.Black, xPos, yPos - 5);

                            SizeF sizeN = zmierzTekst(graphics, text, f_bold24);
                            xPos += sizeN.Width;
                            height += sizeN.Height;
                            break;
                        }
                    // genWide and genWideHigh are drawn here in f_boldLow, while getFont maps them
                    // to f_bold.
                    case (byte)GeneratorStyle.genWide:
                    case (byte)GeneratorStyle.genWideHigh:
                        {
                            graphics.DrawString(text, f_boldLow, Brushes.Black, xPos, yPos);
                            SizeF sizeNH = zmierzTekst(graphics, text, f_boldLow);
                            xPos += sizeNH.Width;
                            height += sizeNH.Height;
                            break;
                        }
                    // Any other style byte, including genNarrow, is drawn in f_main.
                    default:  //Generator42
                        {
                            graphics.DrawString(text, f_main, Brushes.Black, xPos, yPos);
                            SizeF sizeG = zmierzTekst(graphics, text, f_main);
                            xPos += sizeG.Width;
                            height += sizeG.Height;
                            break;
                        }
                }
            }
            
            return height;
        }

        private void pdoc_BeginPrint(object sender, PrintEventArgs e)
        {
            f_main = new Font("Courier New", 8, FontStyle.Regular);
            f_bold = new Font(f_main.FontFamily, 12, FontStyle.Bold);
            f_boldLow = new Font(f_main.FontFamily, 12, FontStyle.Bold);
            f_bold24 = new Font(f_main.FontFamily, 14, FontStyle.Bold);

            printedLineNumber = 0;
            currentPageNumber = 0;

            dataWydruku = DateTime.Now.ToString();
        }

        /// <summary>
        /// Maps a style byte to one of the static fonts; any byte not listed gives f_main. The
        /// result depends on whether BeginPrint or wydrukTekstu set the fonts last.
        /// </summary>
        public static Font getFont(byte generator)
        {
            switch (generator)
            {
                case (byte)GeneratorStyle.gen24:
                    return f_bold24;
                case (byte)GeneratorStyle.genWideLow:
                    return f_boldLow;
                case (byte)GeneratorStyle.genWide:
                case (byte)GeneratorStyle.genWideHigh:
                    return f_bold;
                default:
                    return f_main;
            }
        }

        /// <summary>
        /// Draws data as a Code 128 barcode with checksum at scale 1. Any exception during drawing
        /// or saving gives null, which callers treat as "print the text instead".
        /// </summary>
        public static Bitmap code128(string data)
        {
            try
            {
                Barcode.Code128DrawFactory cdf = new Barcode.Code128DrawFactory();
                BarcodeDraw bdraw = cdf.GetSymbology(BarcodeSymbology.WithChecksum);
                BarcodeMetrics metrics = bdraw.GetDefaultMetrics(100);
                metrics.Scale = 1;
                System.Drawing.Image img = bdraw.Draw(data, metrics);

                // The image goes through a BMP in a memory stream to become a Bitmap. The stream
                // is left open, which a Bitmap built from a stream needs for its lifetime.
                System.IO.Stream stream = new MemoryStream();
                img.Save(stream, System.Drawing.Imaging.ImageFormat.Bmp);
                return (new Bitmap(stream));
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Encodes data as a 100x100 QR code with no quiet-zone margin. Unlike code128, a failure
        /// here is not caught and reaches the caller.
        /// </summary>
        public static Bitmap qrBitmap(string data)
        {
            var barcodeWriter = new ZXing.BarcodeWriter
            {
                Format = BarcodeFormat.QR_CODE,
                Options = new ZXing.QrCode.QrCodeEncodingOptions
                {
                    Margin = 0,
                    Width = 100,
                    Height = 100
                },

            };
            // ZXing's writer returns a Bitmap, which is copied into a new one before being
            // returned.
            var bitmap = barcodeWriter.Write(data);
            return (new Bitmap(bitmap));
        }

        /// <summary>
        /// Parses s line by line. ESC ! switches the style, ESC % repeats a character, and other
        /// ESC commands are skipped; each line becomes chunks of one style, a copy of which is
        /// appended to printOuts. The chunks are then written to poleText with padding and font per
        /// chunk, and marker chunks are pasted as bitmaps through the clipboard. bmp receives the
        /// last bitmap pasted, which callers use to tell graphic lines from text.
        /// </summary>
        public static void wydrukTekstu(string s, RichTextBox poleText, bool clear, ref Bitmap bmp)
        {
            szerokoscTekstu = 0;
            ja = true;

            // These fonts replace the printer fonts for every later getFont call, and they are the
            // sizes the padding below is measured with.
            f_main = new Font(System.Drawing.FontFamily.GenericMonospace, 9, FontStyle.Regular);
            f_bold = new Font(f_main.FontFamily, f_main.Size + 5.1f, FontStyle.Bold);
            f_boldLow = new Font(f_main.FontFamily, f_main.Size + 2.9f, FontStyle.Bold);
            f_bold24 = new Font(f_main.FontFamily, f_main.Size + 6.15f, FontStyle.Bold);

            if (clear)
                poleText.Clear();
            // New text is appended after any existing content when clear is false.
            poleText.Select(poleText.TextLength, 0);

            string[] lines = s.Split('\x0A');

            foreach (string line in lines)
            {
                X10Line xl = new X10Line();
                // Style and collected text restart with every line, so a style does not carry over
                // a line break.
                activeGen = (byte)GeneratorStyle.genNarrow;
                sLine = "";
                string currLine = line;
                // Lines are split on LF, and a trailing CR is dropped before encoding.
                if (line.EndsWith("\x0D"))
                    currLine = line.Substring(0, line.Length - 1);

                byte[] buf = isoEncoding.GetBytes(currLine); // buf ma już 1 bajtową reprezentację polskich literek wg ISO-8859-2

                // These flags record the style set on the current line and are cleared for each
                // line.
                gen24 = false;
                genWide = false;
                genHigh = false;
                genWideLow = false;

                // pos starts at -1 because every read pre-increments it. A sequence cut off at the
                // end of the line throws IndexOutOfRangeException, which the catch below logs,
                // keeping the text collected so far.
                int pos = -1;
                try
                {
                    while (pos < (buf.Length - 1))
                    {
                        byte b = buf[++pos];

                        // An ESC byte and its command byte are never copied into the text; the
                        // continue after the switch skips the normal append.
                        if (b == ESC)
                        {
                            //procedura obsługująca sekwencje ESC.

                            b = buf[++pos];
                            switch (b)
                            {
                                case LOGO:
                                    {
                                        //drukowanie logotypu

                                        continue;
                                    }
                                // The text collected in the old style is closed off as its own
                                // chunk before the next byte becomes the new style.
                                case GENERATOR:
                                    {
                                        //sekwencja ESC ! ESC N
                                        //wyczyść buforek z niewydrukowanym tekstem 
                                        if (sLine != "")
                                            xl.addLine(sLine, activeGen);

                                        sLine = "";
                                        byte gen = buf[++pos];
                                        activeGen = gen;
                                        switch (gen)
                                        {
                                            case (byte)GeneratorStyle.gen24:
                                                gen24 = true;
                                                break;
                                            case (byte)GeneratorStyle.genWide:
                                            case (byte)GeneratorStyle.genWideHigh:
                                                genWide = true;
                                                break;
                                            case (byte)GeneratorStyle.genWideLow:
                                                genWideLow = true;
                                                break;
                                        }

                                        // The three High styles also set genHigh, and genNarrow
                                        // clears every flag.
                                        if (gen == (byte)GeneratorStyle.genHigh || gen == (byte)GeneratorStyle.genNarrowHigh || gen == (byte)GeneratorStyle.genWideHigh)
                                            genHigh = true;
                                        if (gen == (byte)GeneratorStyle.genNarrow)
                                            gen24 = genHigh = genWideLow = genWide = gen24 = false;
                                        break;
                                    }
                                // ESC followed by the BARCODE byte consumes two more bytes and
                                // adds nothing to the text.
                                case BARCODE:
                                    {
                                        pos++;
                                        pos++;
                                        break;
                                    }
                                case INSERTION:
                                    {
                                        // The count byte is offset by 32. For example, ESC % '('
                                        // '=' gives 40 - 32 = 8 and appends "========".
                                        byte n = (byte)(buf[++pos] - 32);
                                        byte esc = buf[++pos];
                                        // Because the encoding is one byte per character, pos also
                                        // indexes the original line, which recovers the character
                                        // itself rather than its byte.
                                        char escchar = line[pos];
                                        // The byte 0xFE is repeated as '-' instead of its own
                                        // character.
                                        if (esc == 0xFE)
                                            escchar = '-';
                                        while (n-- > 0)
                                            sLine += escchar.ToString();

                                        break;
                                    }
                            }
                            continue;
                        }

                        // Ordinary bytes are copied as the character at the same index of the
                        // original line.
                        sLine += line[pos].ToString();
                    }
                }
                catch (Exception ex)
                {
                    // A malformed line is logged, not rethrown, and the rest of the text still
                    // gets written.
                    fileFunctions.loguj(ex.ToString());
                }
                if (sLine != "")
                {
                    // A line starting with ESC ? has its text passed through memoryViewer.centruj
                    // before becoming a chunk.
                    if (buf.Length > 1 && buf[0] == 27 && buf[1] == (byte)'?')
                        sLine = memoryViewer.centruj(sLine);
                    // For genWideHigh, each pair of spaces becomes one, so four spaces turn into
                    // two.
                    if (activeGen == (byte)GeneratorStyle.genWideHigh)
                        sLine = sLine.Replace("  ", " ");
                    xl.addLine(sLine, activeGen);
                }

                // printOuts gets the chunks before any padding below, so the printer path, not
                // this padding, does the alignment there.
                printOuts.Add(new X10Line(xl)); // klonowanie

                // A two-part line with differing styles gets spaces between the parts until both
                // parts and the spaces together reach the 45-character sample width, in pixels.
                if (xl.printLine.Count == 2 && xl.printLine[0].generator != xl.printLine[1].generator && xl.printLine[0].txt.Trim() != "")
                {
                    float part1Len = TextRenderer.MeasureText(xl.printLine[0].txt, getFont(xl.printLine[0].generator)).Width;
                    float part2Len = TextRenderer.MeasureText(xl.printLine[1].txt, getFont(xl.printLine[1].generator)).Width;
                    float wholeLen = TextRenderer.MeasureText(sampleLine, f_main).Width;

                    string separator = "";

                    // Spaces are added one at a time and measured each time, so the gap ends at
                    // the first width not below the target.
                    while ((part1Len + part2Len + TextRenderer.MeasureText(separator, f_main).Width) < wholeLen)
                        separator += " ";

                    xl.printLine.Insert(1, new X10Line.lineChunk { generator = (byte)GeneratorStyle.genNarrow, txt = separator });
                }

                // Three-part lines with matching outer styles and a blank middle get their middle
                // replaced by spaces sized to a 41-character width. Lines padded just above have
                // differing outer styles, so they are not padded again.
                if (xl.printLine.Count == 3 && xl.printLine[0].generator == xl.printLine[2].generator && xl.printLine[1].txt.Trim() == "")
                {
                    float part1Len = TextRenderer.MeasureText(xl.printLine[0].txt, getFont(xl.printLine[0].generator)).Width;
                    float part2Len = TextRenderer.MeasureText(xl.printLine[2].txt, getFont(xl.printLine[1].generator)).Width;
                    float wholeLen = TextRenderer.MeasureText(sampleLine.Substring(0, 41), f_main).Width;

                    string separator = "";

                    while ((part1Len + part2Len + TextRenderer.MeasureText(separator, f_main).Width) < wholeLen)
                        separator += " ";

                    xl.printLine[1] = new X10Line.lineChunk { generator = (byte)GeneratorStyle.genNarrow, txt = separator };
                }
                
                // Wykrywanie linii zawierajacej kod graficzny
                foreach (X10Line.lineChunk chunk in xl.printLine)
                {
                    // Each chunk is checked for three marker prefixes in turn; a chunk with none
                    // of them is written as styled text.
                    if (chunk.txt.TrimStart().StartsWith("■■■■■\u00A0\u00A0■řŘű■■■■,"))
                    {
                        // This marker expects four comma-separated fields, and fields 1 to 3 must
                        // be integers. A non-numeric field makes Int32.Parse throw out of this
                        // method, since this part is outside the try.
                        string[] one = chunk.txt.Trim().Split(',');
                        if (one.Length == 4)
                        {
                            int stan = Int32.Parse(one[2]);
                            int numerKwitu = Int32.Parse(one[1]);
                            int numerBitmapy = Int32.Parse(one[3]);
                            Bitmap b = null;

                            // The loop does not stop at a match, so the last entry in listaBitmap
                            // that matches wins.
                            for(int i=0;i<memoryViewer.listaBitmap.Count;i++)
                            {
                                headerBitmap x = memoryViewer.listaBitmap[i];
                                if (x.JPK <= stan && x.numerBitmapy == numerKwitu && x.numerPamieci == numerBitmapy)
                                    b = x.bitmapa;
                            }

                            if (b != null)
                            {
                                Graphics g = poleText.CreateGraphics();
                                float xxx = g.MeasureString(sampleLine, f_main).Width;
                                // Half of the line width left over beside the bitmap is filled
                                // with spaces, measured in f_main, to center it.
                                float t = (xxx - b.Width)/2f ; 
                                string p = "";
                                if (t > 0)
                                {
                                    // The padding string grows until it is at least t wide and is
                                    // then turned into spaces; it is measured with "a", not with
                                    // spaces.
                                    while (g.MeasureString(p, f_main).Width < t)
                                        p += "a";
                                    poleText.AppendText(p.Replace("a", " "));
                                }
                                bmp = b;
                                poleText.ReadOnly = false;
                                // The bitmap is pasted through the system clipboard, which is
                                // cleared afterwards, so anything the user had copied is lost.
                                Clipboard.SetImage(b);
                                poleText.Paste();
                                poleText.AppendText("\n");
                                Clipboard.Clear();
                            }
                            else
                                poleText.AppendText("[GRAFIKA (" + numerKwitu.ToString() + "/" + numerBitmapy.ToString() + ")]");
                        }
                    }
                    else if (chunk.txt.TrimStart().StartsWith("■■■■■x\u00A0■řŘű˝■■■,"))
                    {
                        // Everything after the QR marker is the text that gets encoded.
                        string qrText = chunk.txt.TrimStart().Substring("■■■■■x\u00A0■řŘű˝■■■,".Length);
                        Bitmap b = qrBitmap(qrText);
                        if (b != null)
                        {
                            poleText.ReadOnly = false;
                            bmp = b;
                            Clipboard.SetImage(b);
                            // The QR code is indented by a fixed 14 spaces, that is 45 / 3 - 1.
                            poleText.AppendText("".PadLeft(sampleLine.Length/3-1));
                            poleText.Paste();
                            poleText.AppendText("\n");
                            Clipboard.Clear();
                        }
                        else
                            poleText.AppendText(qrText);
                    }
                    else if (chunk.txt.TrimStart().StartsWith("■■○■128c■řŘű˝■■,"))
                    {
                        // Everything after the barcode marker is encoded as Code 128, and the
                        // plain text is written instead if drawing fails.
                        string barcodeText = chunk.txt.TrimStart().Substring("■■○■128c■řŘű˝■■,".Length);
                        Bitmap b = code128(barcodeText);
                        Size lineSize = TextRenderer.MeasureText(sampleLine , f_main);
                        int bmsize = b != null ? b.Width : 0;
                        Size sp = TextRenderer.MeasureText(" " ,f_main);
                        if (b != null)
                        {
                            poleText.ReadOnly = false;
                            bmp = b;
                            Clipboard.SetImage(b);
                            if (lineSize.Width >= bmsize)
                            {
                                // Integer division gives the space count. For example, a 315-pixel
                                // line, a 200-pixel barcode and 7-pixel spaces give 16 spaces. A
                                // barcode wider than the line gets no padding.
                                int spcnt = (lineSize.Width - bmsize) / sp.Width;
                                poleText.AppendText("".PadLeft(spcnt));

                            }
                            poleText.Paste();
                            poleText.AppendText("\n");
                            Clipboard.Clear();
                        }
                        else
                            poleText.AppendText(barcodeText);
                    }
                    else
                    {
                        // Selecting at the end of the text before appending makes the appended
                        // chunk take the font of its style.
                        poleText.SelectionStart = poleText.Text.Length;
                        poleText.SelectionLength = chunk.txt.Length;
                        poleText.SelectionFont = getFont(chunk.generator);
                        // Character 254 and '§' are shown as '~'.
                        poleText.AppendText(chunk.txt.Replace(((char)254), '~').Replace('§', '~'));
                        // The width measured here uses the chunk's original text, before the
                        // replacements.
                        int ll = TextRenderer.MeasureText(chunk.txt, getFont(chunk.generator)).Width;
                        if (ll > szerokoscTekstu)
                            szerokoscTekstu = ll;
                    }
                }
                // Each source line ends with a newline in the box, after its bitmaps and text.
                poleText.AppendText("\n");
            }
            // The caret goes back to the start so the box shows the top of the text.
            poleText.Select(0, 0);

            ja = false;
        }

        /// <summary>
        /// Builds one left-aligned iTextSharp paragraph from the printout. It uses the same ESC
        /// grammar as wydrukTekstu, with each style mapped to an embedded Cp1250 Courier font, and
        /// lines with a graphic marker become images. Chunks of a line are joined with no padding,
        /// and every line ends with a newline chunk.
        /// </summary>
        public static Paragraph printPDFParagraph(string printout)
        {
            int lineMaxLen = 40;

            // Fonts are looked up by name after registering the system font folder through
            // czcionkiPDF.RegisterDirectory.
            czcionkiPDF.RegisterDirectory("c:\\windows\\Fonts");
            iTextSharp.text.Font headerFont = FontFactory.GetFont("Times New Roman", "Cp1250", true, 14, 1, iTextSharp.text.BaseColor.Black);
            iTextSharp.text.Font f_main = FontFactory.GetFont("Courier New", "Cp1250", true, 9, 0, iTextSharp.text.BaseColor.Black);
            iTextSharp.text.Font f_mainCourier = FontFactory.GetFont("Courier", "Cp1250", true, 9, 0, iTextSharp.text.BaseColor.Black);
            iTextSharp.text.Font f_bold = FontFactory.GetFont("Courier", "Cp1250", true, 12.1f, 1, iTextSharp.text.BaseColor.Black);
            iTextSharp.text.Font f_boldLow = FontFactory.GetFont("Courier", "Cp1250", true, 9.9f, 1, iTextSharp.text.BaseColor.Black);
            iTextSharp.text.Font f_bold24 = FontFactory.GetFont("Courier", "Cp1250", true, 15.15f, 1, iTextSharp.text.BaseColor.Black);

            // Simple paragraph
            Paragraph paragraph = new Paragraph();
            paragraph.Alignment = Element.ALIGN_LEFT;
            // The leading is a fixed 0.1 plus 1.0 times the font size, so lines with larger fonts
            // get taller.
            paragraph.SetLeading(0.1f, 1.0f);

            Encoding isoEncoding = Encoding.GetEncoding("ISO8859-2");

            string[] lines = printout.Split('\x0A');

            foreach (string line in lines)
            {
                X10Line xl = new X10Line();
                byte activeGen = (byte)GeneratorStyle.genNarrow;
                string sLine = "";
                string currLine = line;
                if (line.EndsWith("\x0D"))
                    currLine = line.Substring(0, line.Length - 1);

                byte[] buf = isoEncoding.GetBytes(currLine); // buf ma już 1 bajtową reprezentację polskich literek wg ISO-8859-2

                // Wykrywanie lini graficznej
                using (System.Windows.Forms.RichTextBox rtf = new System.Windows.Forms.RichTextBox())
                {
                    // Each line is first run through wydrukTekstu in a throwaway text box. That
                    // call also appends the line to printOuts and replaces the static fonts.
                    Bitmap dummy = null;
                    wydrukTekstu(line, rtf, false, ref dummy);
                    // If that pass produced a bitmap, the line goes into the paragraph as a PNG
                    // image and its text is not parsed.
                    if (dummy != null)
                    {
                        iTextSharp.text.Image pdfBitmap = iTextSharp.text.Image.GetInstance(iTextZgodnosc.png(dummy));
                        paragraph.Add(pdfBitmap);
                        continue;
                    }
                }

                // Same byte walk as in wydrukTekstu. Here the style byte is only recorded, and a
                // truncated sequence is logged, keeping the text read so far.
                int pos = -1;
                try
                {
                    while (pos < (buf.Length - 1))
                    {
                        byte b = buf[++pos];

                        if (b == ESC)
                        {
                            //procedura obsługująca sekwencje ESC.

                            b = buf[++pos];
                            switch (b)
                            {
                                case LOGO:
                                    {
                                        //drukowanie logotypu

                                        continue;
                                    }
                                case GENERATOR:
                                    {
                                        //sekwencja ESC ! ESC N
                                        //wyczyść buforek z niewydrukowanym tekstem 
                                        if (sLine != "")
                                            xl.addLine(sLine, activeGen);

                                        sLine = "";
                                        byte gen = buf[++pos];
                                        activeGen = gen;
                                        break;
                                    }
                                case BARCODE:
                                    {
                                        pos++;
                                        pos++;
                                        break;
                                    }
                                case INSERTION:
                                    {
                                        byte n = (byte)(buf[++pos] - 32);
                                        byte esc = buf[++pos];
                                        char escchar = line[pos];
                                        if (esc == 0xFE)
                                            escchar = '-';
                                        while (n-- > 0)
                                            sLine += escchar.ToString();

                                        break;
                                    }
                            }
                            continue;
                        }

                        sLine += line[pos].ToString();
                    }
                }
                catch (Exception ex)
                {
                    fileFunctions.loguj(ex.ToString());
                }

                if (lineMaxLen < sLine.Length)
                    lineMaxLen = sLine.Length;

                // Text left at the end of the line becomes the last chunk in the style that was
                // active.
                if (sLine != "")
                    xl.addLine(sLine, activeGen);

                Phrase phrase = new Phrase();
                foreach (X10Line.lineChunk chunk in xl.printLine)
                {
                    iTextSharp.text.Font currFont;
                    // Styles map to fonts as in getFont, using the fixed PDF sizes instead of the
                    // static fonts.
                    switch (chunk.generator)
                    {
                        case (byte)GeneratorStyle.gen24:
                            currFont = f_bold24;
                            break;
                        case (byte)GeneratorStyle.genWideLow:
                            currFont = f_boldLow;
                            break;
                        case (byte)GeneratorStyle.genWide:
                        case (byte)GeneratorStyle.genWideHigh:
                            currFont = f_bold;
                            break;
                        default:
                            currFont = f_main;
                            break;
                    }
                    // As in the text box, character 254 and '§' are shown as '~'.
                    phrase.Add(new Chunk(chunk.txt.Replace(((char)254), '~').Replace('§', '~'), currFont));
                }
                // Each source line becomes one phrase ending in a newline, even when it has no
                // chunks.
                phrase.Add(Chunk.Newline);
                paragraph.Add(phrase);
            }
            return paragraph;
        }

        /// <summary>
        /// Returns a row of 45 asterisks, the width of sampleLine, with a newline on each side.
        /// </summary>
        public static string getDividerLine()
        {
            return "\n" + "".PadRight(45, '*') + "\n";
        }
    }
}
