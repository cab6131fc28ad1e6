using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    public partial class Form1 : Form
    {
        #region Stan programu

        public static Form1 tenObiekt;

        /// <summary>
        /// Ostatni dzień, do którego ta wersja programu jest aktywna (okno "O programie"). Dane z
        /// późniejszą datą ustawiają vuoleBR.
        /// </summary>
        public const string dataWaznosci = "2025-12-31";
        /// <summary>
        /// Data tej wersji (yyyyMMdd), porównywana z datą pliku aktualizacji na serwerze.
        /// </summary>
        private string dataWersjiDoSprawdzenia = "20240216";
        /// <summary>
        /// Column of listaDob with the last document number of the day, after kolumna_pJPK.
        /// </summary>
        private const int kolumna_kJPK = 11;
        /// <summary>
        /// Marks a day without a daily report in place of its end date.
        /// </summary>
        private const string symbolNiezakonczonejDoby = "*";

        /// <summary>
        /// Column indexes of daneTowarow.
        /// </summary>
        enum NAGLOWEK { nazwa, stawka, ilosc, wartosc }

        private ustawienia opcjeProgramu;
        private oknoFiltrPodgladu ofp;

        /// <summary>
        /// The update server and its account, kept in the settings.
        /// </summary>
        private string adres = ustawienieSerwera("updateServer", "ftp://127.0.0.1/AnalizaSprzedazy.zip");
        private string login = ustawienieSerwera("updateLogin", "anonymous");
        private string haslo = ustawienieSerwera("updatePassword", "");

        private string[] pliki;
        private string[] etykietyPlikow;
        private string[] aktualneStawkiVAT = new string[0];
        private string aktywnyJezyk = "";
        private string brakEtykiety = "";
        private string d1 = "", d2 = "";
        private string filtrDat1 = "", filtrdat2 = "";
        private string filtrEtykiet = "", filtrNazwy = "", filtrStawki = "", stawkaVAT = "";
        private string filtrNumerow1 = "", filtrNumerow2 = "";
        private string godzOd = "", godzDo = "";
        private string metrykaPoOdczycie;
        private string nazwaFiltrowana = "";
        private string numerDobyNaLiscie;
        private string opcjeFiltrowania = "";
        private string platnosciLacznie = "";
        private string uslugiCzasoweLacznie = "";
        private string plikZLiniiPolecen = "";
        private string sciezka = "";

        private List<string> anulowaneNazwy = new List<string>();
        private List<string> etykietyLista = new List<string>();
        private List<string> listaUslugCzasowych = new List<string>();
        private List<string> listaUszkodzonychJPK = new List<string>();
        private List<string> towaryZaliczkowane = new List<string>();
        private List<string> wszystkiePlatnosci = new List<string>();
        private List<LiniaPlatnosci> liniePlatnosci = new List<LiniaPlatnosci>();
        private List<daneFakturySigma> listaFakturSigma = new List<daneFakturySigma>();

        private Hashtable listaZmianCen = new Hashtable();
        private Hashtable platnosci = new Hashtable();
        private Hashtable plikiLngJezykow = new Hashtable();
        private Hashtable wszystkieStawki = new Hashtable();

        private ulong calkowitaLiczbaParagonow, calkowitaLiczbaAnulowanychParagonow;
        private double calkowitaSprzedazOpakowan, calkowitaSumaNaleznosci, calkowitaSumaWartosci, calkowityZwrotOpakowan;
        private double iloscMin, iloscMax, wartoscMin, wartoscMax;

        private bool cyfra, etykietaOtwarta, filtrAktywny, filtrOdczytu, infoDebug, jestAktualizacja;
        private bool jestFiltrDat, jestFiltrEtykiet, jestFiltrGodzinowy, jestFiltrNazwy, jestFiltrNumerow, jestFiltrNumerowDokumentow, jestFiltrStawki;
        private bool juzSprawdzalemAktualizacje, koniecZamykania, poKasowaniu, ponownyOdczyt, pozycjeZaliczkowe, saFiltry, schowany;
        private bool sciezkaZLiniiOK, stawkaOtwarta, toJaWpisuje, trwaAutomatycznePobieranieAktualizacji, uruchamiajNormalnie;
        private bool uwzgledniajAnulowane, wZmianie, wpisanoNazwy, wpisanoOpakowania, zaktualizowano;

        private Color kolorAktywnyPowtorzony, kolorAnulowany, kolorPodswietlony, kolorPowtorzony;
        private Color kolorTla = SystemColors.Window, kolorBelki = SystemColors.Highlight;

        private int sposobFiltrowania, wierszDoby, wybranyRzad;

        #endregion

        public Form1(string[] args)
        {
            tenObiekt = this;
            InitializeComponent();
            if (args.Length > 0)
            {
                // A restart after an update passes "ASupd!!!"; anything else names the data.
                if (args[0] == "ASupd!!!") zaktualizowano = true;
                else plikZLiniiPolecen = args[0];
            }
            ustawInterfejs();
        }

        /// <summary>
        /// A setting of the update server, or its default when none is saved.
        /// </summary>
        private static string ustawienieSerwera(string klucz, string domyslna)
        {
            string wartosc = rejestr.odczytRejestru(klucz);
            return wartosc == "" ? domyslna : wartosc;
        }

        /// <summary>
        /// Number parsing shared with memconv.
        /// </summary>
        private double GetDouble(string value, double defaultValue = 0)
        {
            return memconv.Program.GetDouble(value, defaultValue);
        }

        public static bool kopiaSTX(string model)
        {
            return elnip.Program.kopiaSTX(model);
        }

        public static string paragonRzeczywisty(string wydruk)
        {
            return memconv.Program.paragonRzeczywisty(wydruk);
        }

        /// <summary>
        /// Text without the quotation marks around it ("abc" gives abc).
        /// </summary>
        public static string bezCydzyslowu(string tekst)
        {
            return tekst.Trim().Trim('"');
        }

        /// <summary>
        /// Whether the text starts with one of the prefixes separated by '|'.
        /// </summary>
        private bool zaczynaSieOd(string tekst, string poczatki)
        {
            foreach (string p in poczatki.Split('|'))
                if (p != "" && tekst.StartsWith(p))
                    return true;
            return false;
        }

        /// <summary>
        /// The text read from its end.
        /// </summary>
        private string reverse(string tekst)
        {
            char[] znaki = tekst.ToCharArray();
            Array.Reverse(znaki);
            return new string(znaki);
        }

        /// <summary>
        /// Whether the device of this unique number is a printer. Only the connected device's
        /// model is known, so any other device counts as a cash register.
        /// </summary>
        public static bool toJestDrukarka(string numerUnikatowy)
        {
            return !string.IsNullOrEmpty(numerUnikatowy) && !string.IsNullOrEmpty(connectDialog.numerUnikatowy)
                && numerUnikatowy.Replace(" ", "") == connectDialog.numerUnikatowy.Replace(" ", "") && comm.toJestDrukarka();
        }

        /// <summary>
        /// Opens the day's protected memory: the file, or the SD card when the data come from it.
        /// </summary>
        private void serviceOpenPMFile(Telnelix.MemSerivice ms, string plik)
        {
            if (daneZKasyOnlineZDysku) ms.OpenSDCard(plik);
            else ms.OpenPMFile(plik);
        }

        private void serviceClosePMFile(Telnelix.MemSerivice ms)
        {
            if (daneZKasyOnlineZDysku) ms.CloseSDCard();
            else ms.ClosePMFile();
        }

        /// <summary>
        /// Sets vuoleBR when a date of the data (dd.mm.yyyy) lies past the validity date.
        /// </summary>
        private void controllaladata(string data)
        {
            DateTime d;
            if (DateTime.TryParseExact(data.Trim(), new[] { "dd.MM.yyyy", "d.M.yyyy" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)
                && d > DateTime.ParseExact(dataWaznosci, "yyyy-MM-dd", CultureInfo.InvariantCulture))
                vuoleBR = true;
        }

        /// <summary>
        /// Shows that the program's term has passed (f007sp) in place of the job; its button for
        /// a new version runs the update check.
        /// </summary>
        private void mostraBR()
        {
            using (f007sp f = new f007sp())
            {
                if (f.ShowDialog(this) == DialogResult.Yes)
                    sprawdźaktualizacjeToolStripMenuItem_Click(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Choosing another day shows its goods and packaging; the list is disabled while it is
        /// being read.
        /// </summary>
        private void listaDob_SelectionChanged(object sender, EventArgs e)
        {
            if (listaDob.CurrentRow == null || !listaDob.Enabled || Disposing || IsDisposed) return;
            wierszDoby = wybranyRzad = listaDob.CurrentRow.Index;
            wpiszDane(wybranyRzad);
        }

        /// <summary>
        /// Lists the folders Odczyt keeps in folder_history under the history menu; choosing one
        /// opens it as the folder dialog does.
        /// </summary>
        private void plikToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            historiaWczytywanychFolderowMenuItem.DropDownItems.Clear();
            foreach (string folder in rejestr.odczytRejestru("folder_history").Split('|'))
            {
                if (folder == "") continue;
                historiaWczytywanychFolderowMenuItem.DropDownItems.Add(folder, null, (o, a) =>
                {
                    if (vuoleBR) { mostraBR(); return; }
                    tSciezka.Text = sciezka = folder;
                    preanaliza(folder);
                });
            }
            historiaWczytywanychFolderowMenuItem.Enabled = historiaWczytywanychFolderowMenuItem.DropDownItems.Count > 0;
        }

        /// <summary>
        /// Resets the floating-point unit after the chart library; there is no msvcrt on Mono,
        /// and the callers catch that.
        /// </summary>
        [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _fpreset();
    }
}
