/*
 * Runs the elnip console program on the sample folder for January and checks what each output type
 * holds. The txt, xlsx and pdf outputs keep the receipts that have a buyer NIP and fall inside the
 * dates, and nothing else. An unknown output type is refused.
 */
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using OfficeOpenXml;
using Xunit;

namespace Tests
{
    /// <summary>
    /// elnip on tests/data/elnip: in January one day with two receipts that carry a buyer NIP and
    /// one that doesn't; a receipt with a NIP in February, outside the dates asked for.
    /// </summary>
    public class ElnipTests
    {
        static string Data => Path.Combine(ProgramRun.Dir, "data", "elnip");

        /// <summary>
        /// Each run gets a fresh folder. The output is named without an extension; elnip adds it
        /// from -type, so the returned path appends it. A non-zero exit code fails the test here.
        /// </summary>
        static string RunElnip(string type, string extra = "")
        {
            string dir = ProgramRun.NewFolder();
            string outFile = Path.Combine(dir, "wynik");
            int rc = ProgramRun.Run("elnip.exe", $"-path={Data} -dates=20240101-20240131 -out={outFile} -type={type} {extra}", dir, out _);
            Assert.Equal(0, rc);
            return outFile + "." + type;
        }

        [Fact]
        public void TxtHoldsTheReceiptsWithBuyerNipInsideTheDates()
        {
            string txt = File.ReadAllText(RunElnip("txt"));
            Assert.Contains("NIP NABYWCY: 5260001246", txt);
            Assert.Contains("Masło śmietankowe  2 x 7,00   14,00 B", txt);
            Assert.Contains("NIP NABYWCY: 7770002211", txt);
            Assert.DoesNotContain("Kawa", txt);
            Assert.DoesNotContain("1111111111", txt);
            // Two runs of 42 tildes are expected, as many as the receipts kept.
            Assert.Equal(2, Regex.Matches(txt, "~{42}").Count);
            // The ESC codes of the printout are decoded, not copied.
            Assert.Contains("\r\nSUMA PLN              18,50\r\n", txt);
        }

        [Fact]
        public void XlsxWithDataHoldsTheItemRowsAndVoidsAreNegative()
        {
            using (var pck = new ExcelPackage(new FileInfo(RunElnip("xlsx", "-data"))))
            {
                ExcelWorksheet ws = pck.Workbook.Worksheets["Paragony"];
                Assert.Equal("Nazwa", ws.Cells[2, 1].Text);
                Assert.Equal(new[] { "Chleb żytni", "Masło śmietankowe", "Woda", "Ćwikła" },
                    new[] { ws.Cells[4, 1].Text, ws.Cells[5, 1].Text, ws.Cells[6, 1].Text, ws.Cells[7, 1].Text });
                // Row 6 is the voided water line, with quantity -1 and value -2,00, in the receipt
                // carrying the first NIP.
                Assert.Equal("-1", ws.Cells[6, 3].Text);
                Assert.Equal("-2,00", ws.Cells[6, 5].Text);
                Assert.Equal("5260001246", ws.Cells[6, 6].Text);
                Assert.Equal("7770002211", ws.Cells[7, 6].Text);
                Assert.Equal("12:30:00", ws.Cells[7, 8].Text);
                // Nothing follows the four item rows.
                Assert.Null(ws.Cells[8, 1].Value);
            }
        }

        [Fact]
        public void PdfKeepsPolishLetters()
        {
            string pdf = RunElnip("pdf");
            // Given "-", pdftotext writes the text to standard output; it has to be on the PATH.
            var psi = new ProcessStartInfo("pdftotext", $"\"{pdf}\" -") { UseShellExecute = false, RedirectStandardOutput = true };
            string text;
            using (Process p = Process.Start(psi)) { text = p.StandardOutput.ReadToEnd(); p.WaitForExit(); }
            Assert.Contains("Ścieżka=", text);
            Assert.Contains("Masło śmietankowe", text);
            Assert.Contains("Ćwikła", text);
            Assert.DoesNotContain("Kawa", text);
        }

        [Fact]
        public void UnknownTypeExits2AndWritesNothing()
        {
            string dir = ProgramRun.NewFolder();
            int rc = ProgramRun.Run("elnip.exe", $"-path={Data} -dates=20240101-20240131 -out={dir}/wynik -type=doc", dir, out string output);
            Assert.Equal(2, rc);
            Assert.Contains("Błędny typ wydruku = doc", output);
            // A wrong type is refused before any output file is written.
            Assert.False(File.Exists(Path.Combine(dir, "wynik.doc")));
        }
    }
}
