using System;
using System.Diagnostics;
using System.IO;

// The windows share one WinForms runtime and one settings store: the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Starts one of the solution's programs the way a user does, in a folder of its own, and
    /// gives back its exit code and output.
    /// </summary>
    static class ProgramRun
    {
        public static string Dir => AppDomain.CurrentDomain.BaseDirectory;

        public static string NewFolder()
        {
            string d = Path.Combine(Path.GetTempPath(), "as_test_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(d);
            return d;
        }

        public static int Run(string exe, string args, string workDir, out string output)
        {
            var psi = new ProcessStartInfo(Path.Combine(Dir, exe), args)
            {
                WorkingDirectory = workDir,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process p = Process.Start(psi))
            {
                p.StandardInput.Close();
                output = p.StandardOutput.ReadToEnd();
                if (!p.WaitForExit(60000)) { p.Kill(); throw new TimeoutException(exe); }
                return p.ExitCode;
            }
        }
    }
}
