/*
 * Runs memconv.exe as a separate process on a stored pair of PM and FM files and checks what it
 * writes: per-day .dat printouts, per-day .xml action lists, an index and a per-register history.
 * It also checks the plain-text variant, and the exit code and message for a missing input. Each
 * run works in a fresh folder from ProgramRun, so tests never see each other's output. The last
 * test drives MemSerivice directly to check the exception it raises for a missing file.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Xunit;

namespace Tests
{
    /// <summary>
    /// memconv on tests/data/pm through the MemService stand-in: register ABC12345678, day 1 on
    /// 11.03.2024 (fiscalization, three receipts, one of them cancelled, an invoice, the daily
    /// report) and day 2 on 12.03.2024 (two receipts, the daily report).
    /// </summary>
    public class MemconvTests
    {
        static string Data => Path.Combine(ProgramRun.Dir, "data", "pm");
        static string Pm => Path.Combine(Data, "PM_ABC12345678_20240312_201500.bin");
        static string Fm => Path.Combine(Data, "FM_ABC12345678_20240312_201500.bin");
        /// <summary>
        /// The .dat files are read in ISO-8859-2 so that Polish letters such as ł and ś compare
        /// equal to the expected strings.
        /// </summary>
        static readonly Encoding Iso = Encoding.GetEncoding("ISO-8859-2");

        static string Convert(string options, string pm = null)
        {
            string dir = ProgramRun.NewFolder();
            string outDir = Path.Combine(dir, "wynik");
            // -plik names the PM input and -sciezka the output folder; a nonzero exit code fails
            // the test with the program's output as the message.
            int rc = ProgramRun.Run("memconv.exe", $"{options} -plik={pm ?? Pm} -sciezka={outDir} -a", dir, out string output);
            Assert.True(rc == 0, output);
            return outDir;
        }

        [Fact]
        public void WritesTheDayFilesIndexAndHistory()
        {
            // ---nw is what the analysis program always passes. The card payment is named "Karta & bon".
            string pm = Path.Combine(ProgramRun.NewFolder(), Path.GetFileName(Pm));
            // The copy keeps the original file name in a fresh folder, and only the payment name
            // changes, so the ampersand can be followed into the XML.
            File.WriteAllText(pm, File.ReadAllText(Pm).Replace("FormName:Karta,", "FormName:Karta & bon,"));
            string outDir = Convert($"---nw -pf={Fm}", pm);
            string days = Path.Combine(outDir, "dziennik", "0000-0024");
            Assert.Equal(2, Directory.GetFiles(days, "*.dat").Length);
            string day1 = Path.Combine(days, "ABC12345678_20240311_200000_0001");

            string dat = File.ReadAllText(day1 + ".dat", Iso);
            Assert.Contains("Masło śmietankowe       2 x 7,00   14,00 B\n", dat);
            // Without -text the printout keeps its escape sequences, here the one before the total
            // line.
            Assert.Contains("\u001b!#SUMA PLN        21,00\n", dat);
            Assert.Contains("NIP NABYWCY: 5260001246\n", dat);

            XElement xml = XElement.Load(day1 + ".xml");
            XElement info = xml.Element("Info");
            Assert.Equal("11.03.2024", (string)info.Attribute("begin.date"));
            Assert.Equal("1", (string)info.Attribute("daynumber"));
            Assert.Equal("A2300/B0800/C0500/D0000/E====/F????/G????", (string)info.Attribute("vat_rates"));
            var actions = xml.Element("ActionList").Elements("Action").ToList();
            Assert.Equal(new[] { "", "rcpt", "rcpt", "rcpt", "inv", "rep.day" }, actions.Select(a => (string)a.Attribute("PrintoutName")));
            Assert.Equal("Y", (string)actions[3].Attribute("Canceled"));
            Assert.Equal("Masło śmietankowe", actions[1].Elements("itmname").ElementAt(1).Value);
            // VatNo 1 is rate A, as in the window: Masło's 2 is B.
            Assert.Equal("B", actions[1].Elements("itmvat").ElementAt(1).Value);
            Assert.Equal("Karta & bon;40,59", actions[2].Element("payment").Value);
            // There is one value per rate A to G; day 1's 35,49 and 26,10 add up to the 61,59 the
            // history records for that day.
            Assert.Equal("+35,49/+26,10/+0,00/+0,00/+0,00/+0,00/+0,00", actions[5].Element("day.rcpt_tot.v").Value);
            // The action's span of the .dat is its printout (EndPosition inclusive).
            int begin = (int)actions[2].Attribute("BeginPosition"), end = (int)actions[2].Attribute("EndPosition");
            // With begin 100 and end 149 the span is 50 characters, hence the +1.
            Assert.EndsWith("ABC12345678\n", dat.Substring(begin, end - begin + 1));
            Assert.Contains("Kawa ziarnista", dat.Substring(begin, end - begin + 1));

            // One FileItem per converted day.
            Assert.Equal(2, XElement.Load(Path.Combine(outDir, "index.xml")).Descendants("FileItem").Count());
            var history = XElement.Load(Path.Combine(outDir, "historia", "ABC12345678.xml")).Descendants("day_close").ToList();
            Assert.Equal(new[] { "61,59", "75,07" }, history.Select(d => (string)d.Attribute("sales")));
        }

        [Fact]
        public void TextOptionStripsControlCodesAndKeepsPolishLetters()
        {
            string outDir = Convert("-text");
            string dat = File.ReadAllText(Path.Combine(outDir, "dziennik", "0000-0024", "ABC12345678_20240311_200000_0001.dat"), Iso);
            // The leading newline pins the item to the start of a line, and the total line appears
            // with no escape prefix.
            Assert.Contains("\nMasło śmietankowe       2 x 7,00   14,00 B\n", dat);
            Assert.Contains("\nSUMA PLN        21,00\n", dat);
            Assert.DoesNotContain("\u001b", dat);
        }

        [Fact]
        public void MissingPmFileExits2()
        {
            string dir = ProgramRun.NewFolder();
            string missing = Path.Combine(dir, "PM_ABC12345678_20240101_000000.bin");
            int rc = ProgramRun.Run("memconv.exe", $"---nw -plik={missing} -sciezka={dir}/wynik", dir, out string output);
            Assert.Equal(2, rc);
            Assert.Contains("Plik " + missing + " nie istnieje!", output);
            // No day folder is created for a missing input.
            Assert.False(Directory.Exists(Path.Combine(dir, "wynik", "dziennik")));
        }

        [Fact]
        public void OpenPMFileOnAMissingFileThrowsTheToolsMessage()
        {
            string missing = Path.Combine(ProgramRun.NewFolder(), "PM_brak.bin");
            var service = new Telnelix.MemSerivice(Path.Combine(ProgramRun.Dir, "MemService.exe"));
            Assert.True(service.Start());
            try
            {
                // Assert.Throws matches the exact type, so the service must raise a plain
                // Exception, not a subclass.
                Exception e = Assert.Throws<Exception>(() => service.OpenPMFile(missing));
                Assert.Equal("File not found: " + missing, e.Message);
            }
            finally
            {
                // Stop runs in finally so the service is stopped even when the assertion fails.
                Assert.True(service.Stop());
            }
        }
    }
}
