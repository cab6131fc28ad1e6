/*
 * Static helpers for file handling: building a temporary file name, appending text or raw bytes to
 * a log file, and deleting a file or renaming it to a ".bak" backup. Both log writers return at
 * once unless Form1.loguj is true. Both write to katalog + logFileName with no separator added.
 * Errors in deletion and byte logging are written to the text log instead of being thrown.
 */
using System;
using System.Text;
using System.IO;
using System.Management;
using System.Runtime.InteropServices;


namespace AnalizaSprzedazy
{
    class fileFunctions
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public static extern int GetShortPathName(
            [MarshalAs(UnmanagedType.LPTStr)] string path,
            [MarshalAs(UnmanagedType.LPTStr)] StringBuilder shortPath,
            int shortPathLength);

        private const int MAX_PATH = 255;


        public static string logFileName = "log.txt";
        public static string katalog = "";

        //==============================================
        //zwraca plik tymczasowy
        //==============================================
        public static string plikTymczasowy()
        {
            Random rn = new Random();
            string tmpP = System.IO.Path.GetTempPath();

            // Name is temp dir + random 0–9999 + current ticks + "." + random 0–999, e.g. temp dir
            // + "4213" + ticks + ".57"; the file itself is not created here.
            string nazwaPlikuTmp = tmpP + rn.Next(10000).ToString() + DateTime.Now.Ticks.ToString() + "." + rn.Next(1000).ToString();

            return nazwaPlikuTmp;
        }

        public static void loguj(string s)
        {
            if (Form1.loguj == false) { return; }
            try
            {
                // Each entry is "version;wersjaZDnia;timestamp:" then a line break, the message
                // and another line break; any write error is swallowed so logging never throws.
                System.IO.File.AppendAllText(katalog + logFileName, System.Reflection.Assembly.GetCallingAssembly().GetName().Version + ";" + Form1.wersjaZDnia + ";" + DateTime.Now.ToString() + ":" + "\r\n" + s + "\r\n", System.Text.Encoding.Default);
            }
            catch { }
        }

        public static void logujTablice(byte[] tab)
        {
            if (Form1.loguj == false) { return; }
            try
            {
                // Raw bytes go into the same file as the text entries, with no separator or header
                // around them.
                BinaryWriter writer = new BinaryWriter(new FileStream(fileFunctions.katalog + fileFunctions.logFileName, FileMode.Append, FileAccess.Write));
                writer.Write(tab);
                writer.Close();
            }
            catch (Exception e) { fileFunctions.loguj(e.ToString()); }
        }

        public static bool skasujPlik(string nTmp, bool backup)
        {
            try
            {
                if (System.IO.File.Exists(nTmp))
                {
                    // Resetting attributes to Archive alone clears read-only, which would
                    // otherwise make Delete or Move fail.
                    System.IO.File.SetAttributes(nTmp, System.IO.FileAttributes.Archive);
                    if (backup)
                    {
                        // Any older backup is removed first because File.Move fails when the
                        // destination already exists.
                        fileFunctions.skasujPlik(nTmp + ".bak", false);
                        System.IO.File.Move(nTmp, nTmp + ".bak");
                    }
                    else
                    {
                        System.IO.File.Delete(nTmp);
                    }
                }
                // Also returns true when the file did not exist.
                return true;
            }
            catch (Exception e)
            {
                fileFunctions.loguj(e.ToString());
                return false;
            }
        }

        public static string GetShortPath(string path) 
        {
            // Returns the path unchanged; GetShortPathName is not called.
            return path;   
            
        }
    }
}
