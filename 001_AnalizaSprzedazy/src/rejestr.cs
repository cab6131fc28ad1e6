using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using Microsoft.Win32;

namespace AnalizaSprzedazy
{
    /// <summary>
    /// Program settings, kept as string values under one key of HKEY_CURRENT_USER. Mono keeps that
    /// key in a file under ~/.mono/registry. Errors are logged and never thrown to the caller.
    /// </summary>
    public static class rejestr
    {
        const string KLUCZ = @"Software\AnalizaSprzedazy";

        /// <summary>
        /// Value names of the update state.
        /// </summary>
        const string AKTUALIZACJA = "updateInstalled";
        const string PLIK_AKTUALIZACJI = "updateFile";
        const string POMIJANA_WERSJA = "updateSkippedVersion";
        const string SPRAWDZENIE_AKTUALIZACJI = "updateLastCheck";
        const string FORMAT_CZASU = "yyyy-MM-dd HH:mm:ss";

        static readonly object blokada = new object();
        static readonly DateTime startKlasy = DateTime.Now;

        /// <summary>
        /// The value of klucz, or "" when the key or the value is missing.
        /// </summary>
        public static string odczytRejestru(string klucz)
        {
            lock (blokada)
            {
                try
                {
                    using (RegistryKey k = Registry.CurrentUser.OpenSubKey(KLUCZ))
                    {
                        if (k == null)
                            return "";
                        object v = k.GetValue(klucz);
                        return v == null ? "" : v.ToString();
                    }
                }
                catch (Exception e)
                {
                    fileFunctions.loguj(e.ToString());
                    return "";
                }
            }
        }

        /// <summary>
        /// Writes wartosc as a string value (null is written as "") and flushes it at once.
        /// </summary>
        public static void zapisRejestru(string klucz, string wartosc)
        {
            lock (blokada)
            {
                try
                {
                    using (RegistryKey k = Registry.CurrentUser.CreateSubKey(KLUCZ))
                    {
                        k.SetValue(klucz, wartosc ?? "", RegistryValueKind.String);
                        k.Flush();
                    }
                }
                catch (Exception e)
                {
                    fileFunctions.loguj(e.ToString());
                }
            }
        }

        /// <summary>
        /// Records that files of an update were put in place by this process, as "time|process
        /// id"; they take effect after a restart.
        /// </summary>
        public static void zapiszAktualizacje()
        {
            zapisRejestru(AKTUALIZACJA, DateTime.Now.ToString(FORMAT_CZASU, CultureInfo.InvariantCulture) + "|" + idProcesu());
        }

        /// <summary>
        /// The time of an update put in place by this very process, that is one still waiting for
        /// a restart; otherwise "". A restarted program has another process id and a later start.
        /// </summary>
        public static string odczytAktualizacji()
        {
            string[] s = odczytRejestru(AKTUALIZACJA).Split('|');
            DateTime kiedy;
            if (s.Length != 2 || s[1] != idProcesu().ToString()
                || !DateTime.TryParseExact(s[0], FORMAT_CZASU, CultureInfo.InvariantCulture, DateTimeStyles.None, out kiedy))
                return "";
            // Mono derives the start time from the boot time in whole seconds, hence the margin.
            return kiedy >= startProcesu().AddSeconds(-2) ? s[0] : "";
        }

        /// <summary>
        /// Records a successful check of the update server: the given text, or the current time
        /// when it is empty.
        /// </summary>
        public static void saveCorrectUpdateCheck(string data)
        {
            if (string.IsNullOrEmpty(data))
                data = DateTime.Now.ToString(FORMAT_CZASU, CultureInfo.InvariantCulture);
            zapisRejestru(SPRAWDZENIE_AKTUALIZACJI, data);
        }

        /// <summary>
        /// The server date (yyyyMMdd) of the version the user chose to skip, or "".
        /// </summary>
        public static string odczytajPomijanaDate()
        {
            return odczytRejestru(POMIJANA_WERSJA);
        }

        public static void zapiszPomijanaWersje(string data)
        {
            zapisRejestru(POMIJANA_WERSJA, data);
        }

        /// <summary>
        /// Remembers the temporary file of a downloaded update. The file remembered from an
        /// earlier download is deleted first, if it is another file in the temp folder.
        /// </summary>
        public static void zapiszPlikAktualizacji(string plik)
        {
            string poprzedni = odczytRejestru(PLIK_AKTUALIZACJI);
            try
            {
                if (poprzedni != "" && poprzedni != plik && File.Exists(poprzedni)
                    && Path.GetFullPath(poprzedni).StartsWith(Path.GetFullPath(Path.GetTempPath()), StringComparison.OrdinalIgnoreCase))
                    File.Delete(poprzedni);
            }
            catch (Exception e)
            {
                fileFunctions.loguj(e.ToString());
            }
            zapisRejestru(PLIK_AKTUALIZACJI, plik);
        }

        private static DateTime startProcesu()
        {
            try
            {
                return Process.GetCurrentProcess().StartTime;
            }
            catch
            {
                return startKlasy;
            }
        }

        private static int idProcesu()
        {
            try
            {
                return Process.GetCurrentProcess().Id;
            }
            catch
            {
                return 0;
            }
        }
    }
}
