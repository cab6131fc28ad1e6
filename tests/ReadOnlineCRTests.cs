/*
 * Runs ReadOnlineCR.exe from the command line against a Register.exe process listening on a
 * loopback port, then checks what the run wrote, what it logged and which commands reached the
 * register. Each test makes a fresh work folder with ProgramRun.NewFolder and starts a StandIn
 * there. The test passes the StandIn's port to ReadOnlineCR through Lan as the -lan option. It
 * then compares the backup folders with the fixture files, reads ocr_log.txt through OcrLog and
 * reads the register's command log through Commands. Commands reads the log file again on each
 * access, so a test can count commands or use Skip(before) to split one run from the next inside
 * one StandIn.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using Xunit;

namespace Tests
{
    /// <summary>
    /// ReadOnlineCR as a user runs it, against the register stand-in (stubs/Register) on
    /// 127.0.0.1. Each test starts its own stand-in on a free port and kills it at the end.
    /// </summary>
    public class ReadOnlineCRTests
    {
        /// <summary>
        /// Fixture files sit next to the test assembly under data/register; the mem and card
        /// folders go to the register through -mem and -card.
        /// </summary>
        static string Data(string name) => Path.Combine(ProgramRun.Dir, "data", "register", name);

        /// <summary>
        /// Binding to port 0 lets the system pick an unused port. The listener is stopped at once
        /// so that the register process can bind that port. The refused-connection test also takes
        /// a port from here and starts nothing on it, so connecting to it fails.
        /// </summary>
        static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>The stand-in as a child process; its log is register_log.txt in the work folder.</summary>
        sealed class StandIn : IDisposable
        {
            /// <summary>
            /// Field initializers run before the constructor body, so Port already holds the free
            /// port when the argument string is built below.
            /// </summary>
            public readonly int Port = FreePort();
            readonly string log;
            readonly Process process;

            public StandIn(string work, string options)
            {
                log = Path.Combine(work, "register_log.txt");
                // The arguments are the port first, then -log with the log path, then the test's
                // options unchanged.
                var psi = new ProcessStartInfo(Path.Combine(ProgramRun.Dir, "Register.exe"), Port + " -log=" + log + " " + options)
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                };
                process = Process.Start(psi);
                // ReadLine blocks until the register prints its first line. Requiring that line to
                // start with Listening means the port is bound before ReadOnlineCR tries to
                // connect.
                Assert.StartsWith("Listening", process.StandardOutput.ReadLine());
            }

            /// <summary>
            /// The log only exists once the register has logged a command, hence the empty array.
            /// Each line holds one command as received.
            /// </summary>
            public string[] Commands => File.Exists(log) ? File.ReadAllLines(log) : new string[0];

            public void Dispose()
            {
                // Kill throws InvalidOperationException when the process has already exited;
                // catching it lets Dispose still release the Process object.
                try { process.Kill(); } catch (InvalidOperationException) { }
                process.Dispose();
            }
        }

        /// <summary>
        /// The console output is discarded: the tests read ocr_log.txt from the work folder
        /// instead, through OcrLog.
        /// </summary>
        static int Ocr(string work, string args) => ProgramRun.Run("ReadOnlineCR.exe", args, work, out _);

        static string OcrLog(string work) => File.ReadAllText(Path.Combine(work, "ocr_log.txt"));

        /// <summary>
        /// The option is quoted so that the address, the semicolon and the port reach the program
        /// as one argument.
        /// </summary>
        static string Lan(StandIn r) => "\"-lan=127.0.0.1;" + r.Port + "\"";

        /// <summary>
        /// BitConverter gives pairs such as AB-CD. Removing the dashes leaves uppercase hex with no
        /// separators, which must equal the .sig file's whole text.
        /// </summary>
        static string Sha1(string file) =>
            BitConverter.ToString(SHA1.Create().ComputeHash(File.ReadAllBytes(file))).Replace("-", "");

        /// <summary>The one .bin of a memory folder, checked against the register's file and its .sig.</summary>
        static void AssertBackup(string folder, string prefix, string registerFile)
        {
            // Single fails on zero files and on more than one. After the second run too, only one
            // file may match the prefix, the unique number and any suffix.
            string bin = Directory.GetFiles(folder, prefix + "_ABC12345678_*.bin").Single();
            Assert.Equal(File.ReadAllBytes(registerFile), File.ReadAllBytes(bin));
            Assert.Equal(Sha1(bin), File.ReadAllText(bin + ".sig"));
        }

        [Fact]
        public void OnlineModelDownloadsFmAndPmThenOnlyTheNewBytes()
        {
            // The mem fixtures are copied into the work folder so that PM1.txt can be appended to
            // without changing the shared data.
            string work = ProgramRun.NewFolder(), mem = Path.Combine(work, "mem"), dir = Path.Combine(work, "backup");
            Directory.CreateDirectory(mem);
            foreach (string f in Directory.GetFiles(Data("mem")))
                File.Copy(f, Path.Combine(mem, Path.GetFileName(f)));
            string pm = Path.Combine(mem, "PM1.txt"), fm = Path.Combine(mem, "FM.txt");
            using (var r = new StandIn(work, "-model=266 -mem=" + mem))
            {
                // -nowindow: no console window to hide under Mono, the copy runs as without it.
                Assert.Equal(0, Ocr(work, Lan(r) + " -nowindow -path=" + dir));
                // The FM file is backed up under PF and the PM file under PCHR1, both inside a
                // folder named after the register's unique number.
                AssertBackup(Path.Combine(dir, "ABC12345678", "PF"), "FM", fm);
                AssertBackup(Path.Combine(dir, "ABC12345678", "PCHR1"), "PM", pm);

                // The length before the append is the offset from which the second run is expected
                // to ask for data.
                long old = new FileInfo(pm).Length;
                File.AppendAllText(pm, "JPK=43|PMRcptBegin,PrintoutNumber:43,UniqueNumber:ABC12345678\n");
                // The number of commands logged so far marks where the second run's commands
                // begin.
                int before = r.Commands.Length;
                Assert.Equal(0, Ocr(work, Lan(r) + " -path=" + dir));
                AssertBackup(Path.Combine(dir, "ABC12345678", "PF"), "FM", fm);
                AssertBackup(Path.Combine(dir, "ABC12345678", "PCHR1"), "PM", pm);
                string[] second = r.Commands.Skip(before).ToArray();
                // The first VRM command of the second run must be VRM N2 followed by O and the old
                // length in uppercase hex. For example, a 1234-byte PM1.txt gives VRM N2 O4D2, so
                // only the appended line is fetched.
                Assert.Equal(new[] { "VRM N2 O" + old.ToString("X") }, second.Where(c => c.StartsWith("VRM")).Take(1));
                // FM.txt did not change. No VRM N1 command may go out in the second run, and the
                // log must report the fiscal memory file as up to date.
                Assert.DoesNotContain(second, c => c.StartsWith("VRM N1"));
                Assert.Contains("The fiscal memory file is up-to-date", OcrLog(work));
            }
        }

        /// <summary>
        /// Each row gives one option, the folder that must hold exactly one .bin and the folder
        /// that must never be created.
        /// </summary>
        [Theory]
        [InlineData("-nopm", "PF", "PCHR1")]
        [InlineData("-nofm", "PCHR1", "PF")]
        public void NopmAndNofmLeaveOutOneMemory(string option, string written, string leftOut)
        {
            string work = ProgramRun.NewFolder(), dir = Path.Combine(work, "backup");
            // The fixture mem folder is used directly because nothing in it is changed here.
            using (var r = new StandIn(work, "-model=266 -mem=" + Data("mem")))
            {
                Assert.Equal(0, Ocr(work, Lan(r) + " -path=" + dir + " " + option));
                Assert.Single(Directory.GetFiles(Path.Combine(dir, "ABC12345678", written), "*.bin"));
                Assert.False(Directory.Exists(Path.Combine(dir, "ABC12345678", leftOut)));
            }
        }

        [Fact]
        public void OfflineModelCopiesTheCardFilesAndOnlyChangedOnesAgain()
        {
            string work = ProgramRun.NewFolder(), dir = Path.Combine(work, "backup"), card = Data("card");
            // The -label value becomes the name of the copy's folder under the unique number.
            using (var r = new StandIn(work, "-model=257 -label=CARD01 -card=" + card))
            {
                Assert.Equal(0, Ocr(work, Lan(r) + " -path=" + dir));
                string copy = Path.Combine(dir, "ABC12345678", "CARD01");
                // The copy keeps each file's path relative to the card. Appending the part after
                // the card folder to the copy folder gives the matching file.
                string[] files = Directory.GetFiles(card, "*", SearchOption.AllDirectories);
                Assert.Equal(4, files.Length);
                foreach (string f in files)
                    Assert.Equal(File.ReadAllBytes(f), File.ReadAllBytes(copy + f.Substring(card.Length)));
                // The first run reads each of the four files once with a DFR D1 command.
                Assert.Equal(4, r.Commands.Count(c => c.StartsWith("DFR D1")));

                Assert.Equal(0, Ocr(work, Lan(r) + " -path=" + dir));
                // Nothing on the card changed, so the second run sends no further DFR D1 and the
                // count stays at four.
                Assert.Equal(4, r.Commands.Count(c => c.StartsWith("DFR D1")));
            }
        }

        /// <summary>
        /// Each row gives the register's options, the option passed to ReadOnlineCR, the expected
        /// exit code and the last command the register must log.
        /// </summary>
        [Theory]
        [InlineData("", "-dr_force", 0, "RRP I1 J1")]
        [InlineData("-receipts=3", "-dr", 0, "RRP I1 J1")]
        [InlineData("-model=172 -invoices=2", "-dr", 0, "RRP I1 J1")]
        [InlineData("", "-dr", 1, "SER")]
        [InlineData("", "-mr", 0, "RPP E1 FB")]
        [InlineData("", "-reset", 0, "VDO R1")]
        public void ReportAndRestartOptionsSendTheirCommands(string registerOptions, string option, int exitCode, string lastCommand)
        {
            string work = ProgramRun.NewFolder(), dir = Path.Combine(work, "backup");
            using (var r = new StandIn(work, registerOptions))
            {
                Assert.Equal(exitCode, Ocr(work, Lan(r) + " -path=" + dir + " " + option));
                // The -mr command ends with the month before today's month as two-digit year then
                // month, so a run in January expects December of the year before.
                if (lastCommand == "RPP E1 FB")
                    lastCommand += DateTime.Today.AddMonths(-1).ToString("yyMM");
                Assert.Equal(lastCommand, r.Commands.Last());
                // Only the row with -model=172 may see SQR A3, and every other row must not.
                Assert.Equal(registerOptions.Contains("172"), r.Commands.Contains("SQR A3"));
                // These options only send commands. The -path folder is never created.
                Assert.False(Directory.Exists(dir));
            }
        }

        [Fact]
        public void OcrParamsIniRunsEachOfItsLines()
        {
            string work = ProgramRun.NewFolder();
            using (var r = new StandIn(work, "-mem=" + Data("mem")))
            {
                string lan = "-lan=127.0.0.1;" + r.Port;
                File.WriteAllLines(Path.Combine(work, "ocr_params.ini"), new[]
                {
                    lan + " -path=" + Path.Combine(work, "one") + " -nopm",
                    // A relative path is taken from the starting folder, not from the line before.
                    lan + " -path=two -nofm",
                });
                // Empty arguments make the program take its lines from ocr_params.ini in the work
                // folder, where it is started.
                Assert.Equal(0, Ocr(work, ""));
                // The register logs XTR once per connection, so two XTR commands show that both
                // lines ran.
                Assert.Equal(2, r.Commands.Count(c => c == "XTR"));
                // The first line's -nopm leaves only PF in its absolute folder. The second line's
                // -nofm leaves only PCHR1, under work\two.
                Assert.True(Directory.Exists(Path.Combine(work, "one", "ABC12345678", "PF")));
                Assert.True(Directory.Exists(Path.Combine(work, "two", "ABC12345678", "PCHR1")));
            }
        }

        [Fact]
        public void RefusedConnectionAndErrorReplyEndWithExitCode1()
        {
            string work = ProgramRun.NewFolder();
            // Nothing listens on this port, so connecting is refused and the run ends with exit
            // code 1.
            Assert.Equal(1, Ocr(work, "\"-lan=127.0.0.1;" + FreePort() + "\" -path=" + Path.Combine(work, "b")));
            Assert.Contains("Connecting error", OcrLog(work));
            Assert.Contains("$Finished with error", OcrLog(work));

            work = ProgramRun.NewFolder();
            // An empty mem folder leaves the register with no memory files to serve, so it answers
            // the request with an error.
            string empty = Path.Combine(work, "mem");
            Directory.CreateDirectory(empty);
            using (var r = new StandIn(work, "-mem=" + empty))
            {
                Assert.Equal(1, Ocr(work, Lan(r) + " -path=" + Path.Combine(work, "b")));
                // Skip(2) passes over the two commands sent right after connecting. After that the
                // register may see only VRA N2 and then YER T2.
                Assert.Equal(new[] { "VRA N2", "YER T2" }, r.Commands.Skip(2));
                Assert.Contains("Connection error", OcrLog(work));
                Assert.Contains("$Finished with error", OcrLog(work));
            }

            // A register that stops answering in a card file: no file is written for it; in the
            // card's list: the copy ends with an error.
            work = ProgramRun.NewFolder();
            using (var r = new StandIn(work, "-model=257 -label=CARD01 -mute=DFR -card=" + Data("card")))
            {
                // The exit code is not checked here: no file may appear anywhere under the backup
                // folder.
                Ocr(work, Lan(r) + " -path=" + Path.Combine(work, "b"));
                Assert.Empty(Directory.GetFiles(Path.Combine(work, "b"), "*", SearchOption.AllDirectories));
            }
            work = ProgramRun.NewFolder();
            using (var r = new StandIn(work, "-model=257 -label=CARD01 -mute=DPR -card=" + Data("card")))
                Assert.Equal(1, Ocr(work, Lan(r) + " -path=" + Path.Combine(work, "b")));
        }
    }
}
