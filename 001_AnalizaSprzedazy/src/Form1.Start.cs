/*
 * Sets up the sales-analysis window when it loads and prepares each read of a data folder.
 * Form1_Load scans the startup folder for language files and builds a language menu from them. It
 * then, unless uruchamiajNormalnie is set, restores options, highlight colors and window geometry
 * from the registry through rejestr, applies a path given on the command line and picks an
 * interface language. The shared table plikiLngJezykow maps menu names to language file names. A
 * menu click puts a pending choice in activeLanguage, which zmienJezyk applies and records as
 * aktywnyJezyk. preanaliza clears the result views and collects either PM_*.bin files or *.dat
 * files, matching each .dat to a label from metryka.txt files, and then re-arms fileWatcher on the
 * folder.
 */
using System;
using System.Windows.Forms;

namespace AnalizaSprzedazy {
    public partial class Form1 : Form {
        private void Form1_Load(object sender, EventArgs e) {
            skasujPlikiTymczasowe();
            // The base language is always present with an empty file name, so the menu is built
            // below only when the count exceeds one, that is, when at least one .lng file was
            // accepted.
            plikiLngJezykow.Add("Polski", "");
            // Language files are stored by bare file name (pj), so zmienJezyk's File.Exists and
            // load calls resolve against the current directory, which must be the startup folder.
            System.IO.Directory.SetCurrentDirectory(Application.StartupPath);
            string[] fileInfo = System.IO.Directory.GetFiles(Application.StartupPath, "*.lng", System.IO.SearchOption.TopDirectoryOnly);
            foreach (string file in fileInfo) {
                string pj = System.IO.Path.GetFileName(file);
                try {
                    // A file is skipped if it loads as null or names another program as its owner;
                    // any exception is logged only when loguj is on, and the scan moves on to the
                    // next file.
                    ASLangClass ufv = Lang.wczytajJezyk(file, true);
                    if (ufv == null)
                        continue;
                    if (ufv.__programOwnerExportName != "AnalizaSprzedazy")
                        continue;

                    string szukany = ufv.language;

                    // Language names must be unique menu keys, so duplicates get a numeric suffix
                    // starting at 2: a third "English" file finds "English" and "English2" taken,
                    // bumps li to 3 and is stored as "English3".
                    if (plikiLngJezykow.ContainsKey(szukany)) {
                        string szukany2 = szukany + "2";
                        int li = 2;
                        while (plikiLngJezykow.ContainsKey(szukany2)) {
                            szukany2 = szukany + (++li);
                        }
                        plikiLngJezykow.Add(szukany2, pj);
                    }
                    else {
                        plikiLngJezykow.Add(szukany, pj);
                    }
                }
                catch (Exception ex) {
                    if (loguj)
                        fileFunctions.loguj(ex.ToString());
                }
            }
            // Keys are copied out and sorted so the menu lists languages alphabetically; every
            // item routes its click to tj_Click, which reads the item's text as the key.
            if (plikiLngJezykow.Count > 1) {
                menuJezyki.Text = Lang.Jezyk;
                System.Collections.Generic.List<string> wez = new System.Collections.Generic.List<string>();
                foreach (String key in plikiLngJezykow.Keys) {
                    wez.Add(key);
                }
                wez.Sort();
                foreach (string key in wez) {
                    ToolStripMenuItem ofd = new ToolStripMenuItem {
                        Text = key
                    };
                    ofd.Click += new EventHandler(tj_Click);
                    menuJezyki.DropDownItems.Add(ofd);
                }
                ProgramToolStripMenuItem.DropDownItems.Add("-");
                ProgramToolStripMenuItem.DropDownItems.Add(menuJezyki);
            }
            godzminOd.ustaw(Lang.___od, 0, 0);
            godzminDo.ustaw(Lang._do, 23, 59);

            // Each saved flag is normalized to "0" or "1": checkNewVersion is "1" for any value
            // except empty or "0", autoUpdate is "1" unless exactly "0", and the others fall back
            // to "0" for anything but "0" or "1".
            if (!uruchamiajNormalnie) {
                string odczyt = rejestr.odczytRejestru("checkNewVersion");
                opcjeProgramu.checkNewVersion = (odczyt == "" || odczyt == "0") ? "0" : "1";
                odczyt = rejestr.odczytRejestru("autoUpdate");
                opcjeProgramu.autoUpdate = (odczyt == "0") ? "0" : "1";
                odczyt = rejestr.odczytRejestru("autoRead");
                opcjeProgramu.autoRead = (odczyt == "0" || odczyt == "1") ? odczyt : "0";

                odczyt = rejestr.odczytRejestru("autoSRestore");
                opcjeProgramu.autoSRestore = (odczyt == "0" || odczyt == "1") ? odczyt : "0";

                odczyt = rejestr.odczytRejestru("autoWRestore");
                opcjeProgramu.autoWRestore = (odczyt == "0" || odczyt == "1") ? odczyt : "0";

                odczyt = rejestr.odczytRejestru("cancelCheck");
                opcjeProgramu.cancelCheck = (odczyt == "0" || odczyt == "1") ? odczyt : "0";

                // Colors are stored as "R|G|B", e.g. "154|205|50" becomes FromArgb(154, 205, 50).
                // A value that does not split into exactly three parts leaves both the option and
                // the color as they were. A part outside 0..255, such as "300", makes byte.Parse
                // throw, so the default is used and written back as the option string.
                odczyt = rejestr.odczytRejestru("cancelActiveColor");
                if (odczyt != "") {
                    string[] array = odczyt.Split('|');
                    if (array.Length == 3) {
                        opcjeProgramu.cancelActiveColor = odczyt;
                        try {
                            kolorPodswietlony = System.Drawing.Color.FromArgb(byte.Parse(array[0]), byte.Parse(array[1]), byte.Parse(array[2]));
                        }
                        catch (Exception ex) {
                            fileFunctions.loguj(ex.ToString());
                            kolorPodswietlony = System.Drawing.Color.YellowGreen;
                            opcjeProgramu.cancelActiveColor = kolorPodswietlony.R + "|" + kolorPodswietlony.G + "|" + kolorPodswietlony.B;
                        }
                    }
                }
                else {
                    kolorPodswietlony = System.Drawing.Color.YellowGreen;
                    opcjeProgramu.cancelActiveColor = kolorPodswietlony.R + "|" + kolorPodswietlony.G + "|" + kolorPodswietlony.B;
                }

                odczyt = rejestr.odczytRejestru("cancelColor");
                if (odczyt != "") {
                    string[] array = odczyt.Split('|');
                    if (array.Length == 3) {
                        opcjeProgramu.cancelColor = odczyt;
                        try {
                            kolorAnulowany = System.Drawing.Color.FromArgb(byte.Parse(array[0]), byte.Parse(array[1]), byte.Parse(array[2]));
                        }
                        catch (Exception ex) {
                            fileFunctions.loguj(ex.ToString());
                            kolorAnulowany = System.Drawing.Color.Yellow;
                            opcjeProgramu.cancelColor = kolorAnulowany.R + "|" + kolorAnulowany.G + "|" + kolorAnulowany.B;
                        }
                    }
                }
                else {
                    kolorAnulowany = System.Drawing.Color.Yellow;
                    opcjeProgramu.cancelColor = kolorAnulowany.R + "|" + kolorAnulowany.G + "|" + kolorAnulowany.B;
                }

                // Only an exact "1" turns this filter option on; empty or any other value stores
                // "0".
                odczyt = rejestr.odczytRejestru("filterActiveWindow");
                if (odczyt != "") {
                    if (odczyt == "1") {
                        opcjeProgramu.filterActiveWindow = "1";
                    }
                    else {
                        opcjeProgramu.filterActiveWindow = "0";
                    }
                }
                else
                    opcjeProgramu.filterActiveWindow = "0";

                odczyt = rejestr.odczytRejestru("repeatCheck");
                opcjeProgramu.repeatCheck = (odczyt == "0" || odczyt == "1") ? odczyt : "0";

                odczyt = rejestr.odczytRejestru("repeatedDColor");
                if (odczyt != "") {
                    string[] array = odczyt.Split('|');
                    if (array.Length == 3) {
                        opcjeProgramu.repeatedDColor = odczyt;
                        try {
                            kolorPowtorzony = System.Drawing.Color.FromArgb(byte.Parse(array[0]), byte.Parse(array[1]), byte.Parse(array[2]));
                        }
                        catch (Exception ex) {
                            fileFunctions.loguj(ex.ToString());
                            kolorPowtorzony = System.Drawing.Color.OrangeRed;
                            opcjeProgramu.repeatedDColor = kolorPowtorzony.R + "|" + kolorPowtorzony.G + "|" + kolorPowtorzony.B;
                        }
                    }
                }
                else {
                    kolorPowtorzony = System.Drawing.Color.OrangeRed;
                    opcjeProgramu.repeatedDColor = kolorPowtorzony.R + "|" + kolorPowtorzony.G + "|" + kolorPowtorzony.B;
                }

                // On a parse failure this color falls back to OrangeRed, but when nothing is
                // stored it starts as IndianRed.
                odczyt = rejestr.odczytRejestru("repeatedActiveDColor");
                if (odczyt != "") {
                    string[] array = odczyt.Split('|');
                    if (array.Length == 3) {
                        opcjeProgramu.repeatedActiveDColor = odczyt;
                        try {
                            kolorAktywnyPowtorzony = System.Drawing.Color.FromArgb(byte.Parse(array[0]), byte.Parse(array[1]), byte.Parse(array[2]));
                        }
                        catch (Exception ex) {
                            fileFunctions.loguj(ex.ToString());
                            kolorAktywnyPowtorzony = System.Drawing.Color.OrangeRed;
                            opcjeProgramu.repeatedActiveDColor = kolorAktywnyPowtorzony.R + "|" + kolorAktywnyPowtorzony.G + "|" + kolorAktywnyPowtorzony.B;
                        }
                    }
                }
                else {
                    kolorAktywnyPowtorzony = System.Drawing.Color.IndianRed;
                    opcjeProgramu.repeatedActiveDColor = kolorAktywnyPowtorzony.R + "|" + kolorAktywnyPowtorzony.G + "|" + kolorAktywnyPowtorzony.B;
                }

                // optionPath picks the starting folder: "1" uses the saved "sciezka", "0" uses
                // openPath, and "2" (also the fallback for any other value) leaves the text box as
                // it is.
                odczyt = rejestr.odczytRejestru("optionPath");
                opcjeProgramu.optionPath = (odczyt == "0" || odczyt == "1" || odczyt == "2") ? odczyt : "2";
                odczyt = rejestr.odczytRejestru("openPath");
                opcjeProgramu.openPath = odczyt;
                odczyt = rejestr.odczytRejestru("sciezka");
                opcjeProgramu.sciezka = odczyt;
                if (opcjeProgramu.optionPath == "1") {
                    tSciezka.Text = odczyt;
                }
                else if (opcjeProgramu.optionPath == "0") {
                    tSciezka.Text = opcjeProgramu.openPath;
                }
                // The first line of startup_path.ini, when the file exists and is not empty,
                // overrides whatever optionPath chose.
                string plikSciezka = Application.StartupPath + "\\startup_path.ini";
                if (System.IO.File.Exists(plikSciezka)) {
                    string[] a = System.IO.File.ReadAllLines(plikSciezka);
                    if (a.Length > 0) {
                        tSciezka.Text = a[0];
                    }
                }
                // Assigning BackColor, even to its current value, marks it as explicitly set,
                // which WinForms needs before a custom ForeColor shows on a read-only TextBox.
                tSciezka.BackColor = tSciezka.BackColor;
                tSciezka.ForeColor = System.Drawing.Color.DimGray;
                odczyt = rejestr.odczytRejestru("chkAnul");
                // Both check boxes are ticked only when the stored value is exactly "1".
                cAnulowane.Checked = odczyt == "1";
                odczyt = rejestr.odczytRejestru("danezKW");
                cDaneZKasyWirtualnej.Checked = odczyt == "1";

                // The window values are kept as raw strings here and are only parsed in the block
                // below.
                odczyt = rejestr.odczytRejestru("stanOkna");
                opcjeProgramu.stanOkna = odczyt;
                odczyt = rejestr.odczytRejestru("px");
                opcjeProgramu.px = odczyt;
                odczyt = rejestr.odczytRejestru("py");
                opcjeProgramu.py = odczyt;
                odczyt = rejestr.odczytRejestru("x");
                opcjeProgramu.x = odczyt;
                odczyt = rejestr.odczytRejestru("y");
                opcjeProgramu.y = odczyt;
                odczyt = rejestr.odczytRejestru("sdist");
                opcjeProgramu.sdist = odczyt;

                // A saved "max" state maximizes the window when sizes are restored; otherwise the
                // saved size and position are restored as the options say. int.Parse throws on a
                // missing or non-numeric value, which is logged and leaves the current size and
                // location.
                if (opcjeProgramu.stanOkna != "") {
                    if (opcjeProgramu.stanOkna == "max" && opcjeProgramu.autoSRestore == "1") {
                        this.WindowState = FormWindowState.Maximized;
                    }
                    else {
                        this.WindowState = FormWindowState.Normal;
                        try {
                            int x = int.Parse(opcjeProgramu.x);
                            int y = int.Parse(opcjeProgramu.y);
                            if (opcjeProgramu.autoSRestore == "1") {
                                // The saved size is applied only if it is not smaller than
                                // MinimumSize, e.g. "800"/"600" with a 640x480 minimum is applied,
                                // while "500"/"600" is ignored.
                                if (x >= this.MinimumSize.Width && y >= this.MinimumSize.Height) {
                                    this.Size = new System.Drawing.Size(x, y);
                                }
                            }
                            // The position is parsed even when autoWRestore is off, so a bad px or
                            // py is logged and skips only the location, since the size is already
                            // applied by then.
                            int px = int.Parse(opcjeProgramu.px);
                            int py = int.Parse(opcjeProgramu.py);
                            if (opcjeProgramu.autoWRestore == "1") {
                                this.Location = new System.Drawing.Point(px, py);
                            }
                        }
                        catch (Exception ex) {
                            fileFunctions.loguj(ex.ToString());
                        }
                    }
                }
                // sdist holds "distance|total"; the splitter is moved only when the distance
                // leaves more than 100 pixels, e.g. "300|900" sets 300 but "850|900" is ignored. A
                // value with no '|' makes array[1] throw, which is logged.
                try {
                    odczyt = opcjeProgramu.sdist;
                    string[] array = odczyt.Split('|');
                    int a = 0, b = 0;
                    if (int.TryParse(array[0], out a) && int.TryParse(array[1], out b)) {
                        if (a + 100 < b) {
                            splitContainer1.SplitterDistance = a;
                        }
                    }
                }
                catch (Exception ex) {
                    fileFunctions.loguj(ex.ToString());
                }
            }

            // At each start the filter combo resets to its first entry and the filter tab is taken
            // out of the tab control.
            cFiltr.SelectedIndex = 0;
            taby.TabPages.Remove(tabFiltr);
            // A command-line argument naming a folder, with quotes removed by bezCydzyslowu, is
            // used directly. Otherwise it is read as it stands as a file, whose first line must
            // name an existing folder, while an empty file means its own folder. Either error
            // returns early and skips the language selection below.
            if (!string.IsNullOrEmpty(plikZLiniiPolecen)) {
                if (System.IO.Directory.Exists(bezCydzyslowu(plikZLiniiPolecen))) {
                    tSciezka.Text = bezCydzyslowu(plikZLiniiPolecen);
                    sciezkaZLiniiOK = true;
                }
                else {
                    if (!System.IO.File.Exists(plikZLiniiPolecen)) {
                        blad(Lang.Brak_pliku + " " + plikZLiniiPolecen);
                        return;
                    }
                    string[] a = System.IO.File.ReadAllLines(plikZLiniiPolecen);
                    if (a.Length <= 0) {
                        tSciezka.Text = System.IO.Path.GetDirectoryName(plikZLiniiPolecen);
                        sciezkaZLiniiOK = true;
                    }
                    else {
                        if (!System.IO.Directory.Exists(a[0])) {
                            blad(string.Format(Lang.Katalog__nie_istnieje, a[0]));
                            return;
                        }
                        tSciezka.Text = a[0];
                        sciezkaZLiniiOK = true;
                    }
                }
            }
            // The registry holds the file name of the chosen language; the key whose stored file
            // name equals it is applied through zmienJezyk.
            string jezyk = rejestr.odczytRejestru("languageKey");
            if (jezyk != "") {
                foreach (string nKey in plikiLngJezykow.Keys) {
                    if ((string)plikiLngJezykow[nKey] == jezyk) {
                        activeLanguage = this.aktywnyJezyk = nKey;
                        zmienJezyk();
                        break;
                    }
                }
            }
            else {
                // With no saved language, the installed UI culture's display name picks one. A
                // name containing "polski" records "polski", which is not one of the stored file
                // names, so on later starts the lookup above finds no entry and the base language
                // stays. Otherwise the first key that the lowercased display name starts with
                // wins, e.g. "english (united states)" matches "English". Failing that, the first
                // key starting with "english" is used.
                System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.InstalledUICulture;
                String s = ci.DisplayName.ToLower();

                fileFunctions.loguj("s lang:::" + s);
                if (s.IndexOf("polski") >= 0) {
                    rejestr.zapisRejestru("languageKey", "polski");
                }
                else {
                    bool zn = false;
                    foreach (string nKey in plikiLngJezykow.Keys) {
                        if (s.StartsWith(nKey.ToLower())) {
                            fileFunctions.loguj("p lang:::" + nKey);
                            activeLanguage = this.aktywnyJezyk = nKey;
                            zmienJezyk();
                            zn = true;
                            break;
                        }
                    }
                    if (!zn) {
                        foreach (string nKey in plikiLngJezykow.Keys) {
                            if (nKey.ToLower().StartsWith("english")) {
                                activeLanguage = this.aktywnyJezyk = nKey;
                                zmienJezyk();
                                break;
                            }
                        }
                    }
                }
            }
            // Runs on every path that reaches it so the menu check marks match aktywnyJezyk even
            // when no language was switched.
            zaznaczAktywnyJezyk();
        }

        private void uruchomWatekAktualizacji() {
            // A new Thread is a foreground thread by default, so a running sprawdzAktualizacjeAutomatycznie keeps the
            // process alive after the form closes.
            new System.Threading.Thread(sprawdzAktualizacjeAutomatycznie).Start();
        }

        /// <summary>
        /// Applies the pending choice in activeLanguage. The registry is updated first and
        /// activeLanguage is cleared so the pending value does not linger after this call. The base
        /// language ("polski" in any case) only sets jezykPodstawowy. Any other language must have
        /// its file present; it is loaded into Lang.klasaJezyka, and its version is compared with
        /// the program's before the interface is rebuilt by ustawInterfejs.
        /// </summary>
        private void zmienJezyk() {
            string jezyk = activeLanguage;
            rejestr.zapisRejestru("languageKey", (string)plikiLngJezykow[activeLanguage]);
            activeLanguage = "";
            if (jezyk.Equals("polski", StringComparison.InvariantCultureIgnoreCase)) {
                Lang.jezykPodstawowy = true;
            }
            else {
                string tmp = (string)plikiLngJezykow[jezyk];
                if (!System.IO.File.Exists(tmp)) {
                    blad(Lang.Brak_pliku_jezyka + tmp);
                    return;
                }
                Lang.klasaJezyka = Lang.wczytajJezyk(tmp, false);
                string wersjaJ = Lang.klasaJezyka.version;
                // The program version is reduced to digits and commas, e.g. "2.15x64" becomes
                // "2,15", to compare with a language version like "2.10", which becomes "2,10".
                // float.Parse follows the current culture, so the comma acts as a decimal point
                // only where the culture uses it.
                string wersjaProgramu = wersja.Replace('.', ',').Replace("x64", "");
                wersjaProgramu = System.Text.RegularExpressions.Regex.Replace(wersjaProgramu, "[^0-9,]", "");
                if (float.Parse(wersjaJ.Replace('.', ','), System.Globalization.NumberStyles.Any) < float.Parse(wersjaProgramu, System.Globalization.NumberStyles.Any)) {
                    bool cont = true;
                    // qLang remembers the last accepted "languageVersion|programVersion" pair, so
                    // the older-file warning is asked once per pair; accepting stores the pair.
                    string qq = rejestr.odczytRejestru("qLang");
                    if (!string.IsNullOrEmpty(qq)) {
                        string[] arq = qq.Split('|');
                        if (wersjaJ.Equals(arq[0]) && wersja.Equals(arq[1])) {
                            cont = false;
                        }
                    }
                    if (cont) {
                        if (pytanie(Lang.Wybrany_plik_jezyka_jest_przeznaczony_do_starszej_wersji_programuMoga_pojawic_sie_nieprawidlowosci_w_dzialaniuNa_pewno_zmienic) == System.Windows.Forms.DialogResult.No) {
                            // Declining records the base language name in the registry in place of
                            // the file name written above and leaves the interface unchanged.
                            aktywnyJezyk = "Polski";
                            rejestr.zapisRejestru("languageKey", aktywnyJezyk);
                            return;
                        }
                        else {
                            rejestr.zapisRejestru("qLang", wersjaJ + "|" + wersja);
                        }
                    }
                }
                Lang.jezykPodstawowy = false;
            }
            aktywnyJezyk = jezyk;
            zaznaczAktywnyJezyk();
            ustawInterfejs();
        }

        /// <summary>
        /// Only the menu item whose text equals aktywnyJezyk is checked; the cast assumes every
        /// entry in menuJezyki is a ToolStripMenuItem, which holds for the items built in
        /// Form1_Load.
        /// </summary>
        private void zaznaczAktywnyJezyk() {
            if (menuJezyki != null) {
                foreach (ToolStripMenuItem mr in menuJezyki.DropDownItems) {
                    mr.Checked = (mr.Text == aktywnyJezyk);
                }
            }
        }

        private void tj_Click(object sender, EventArgs e) {
            activeLanguage = (sender as ToolStripMenuItem).Text;
            fLanguageChange(null);
        }

        /// <summary>
        /// The pending selection is compared with the applied one so choosing the current language
        /// only shows a notice; otherwise the switch happens only after the user confirms.
        /// </summary>
        private void fLanguageChange(object o) {
            if (activeLanguage == aktywnyJezyk) {
                info(Lang.Wybrany_jezyk_jest_juz_aktywny);
                return;
            }
            if (pytanie(Lang.Czy_na_pewno_zmienic_jezyk_na + activeLanguage + "?") == DialogResult.Yes) {
                zmienJezyk();
            }
        }


        /// <summary>
        /// Prepares a read of sciezka and returns false only when the folder is missing or the user
        /// stops the label scan. It returns true otherwise, even after errors, which are shown
        /// instead of enabling the read button. A path starting with \\.\ (a Win32 device path) is
        /// treated as one source, not a folder, and turns off the virtual-register check box.
        /// </summary>
        private bool preanaliza(string sciezka) {
            daneZKasyOnline = false;
            daneZKasyOnlineZDysku = sciezka.StartsWith(@"\\.\");
            if (daneZKasyOnlineZDysku) {
                cDaneZKasyWirtualnej.Checked = false;
            }
            daneTowarow.Rows.Clear();
            opakowania.Rows.Clear();
            sprzedazLaczna.Rows.Clear();
            opakowaniaLacznie.Rows.Clear();
            ustawStatus("");

            labelInfo.Visible = false;
            labelOpakowania.Visible = false;
            poleInfo.Rows.Clear();
            tSciezka.ForeColor = System.Drawing.Color.Black;

            eksportujToolStripMenuItem.Enabled = false;
            if (!daneZKasyOnlineZDysku) {
                if (!System.IO.Directory.Exists(sciezka)) {
                    blad(Lang.Podana_sciezka_nie_istniejeNie_mozna_zrobic_odczytu);
                    return false;
                }
            }
            poKasowaniu = false;
            // The watcher is stopped while files are listed and scanned; the finally block re-arms
            // it on this folder for folder sources, including after an early return.
            fileWatcher.EnableRaisingEvents = false;
            string wszyBl = "";
            try {
                // The splash thread is created here but started only in the *.dat branch, so a
                // PM_*.bin read never shows it.
                t1 = new System.Threading.Thread(pokazSplash);
                listaDob.Visible = false;
                sprzedazLaczna.Rows.Clear();
                daneTowarow.Rows.Clear();
                opakowania.Rows.Clear();
                opakowaniaLacznie.Rows.Clear();

                etykietyLista.Clear();
                etykiety.Items.Clear();

                if (!daneZKasyOnlineZDysku) {
                    this.pliki = System.IO.Directory.GetFiles(
                        sciezka,
                        "PM_*.bin",
                        System.IO.SearchOption.AllDirectories
                    );
                }
                else {
                    this.pliki = new string[] { sciezka };
                }

                // With no PM_*.bin files the folder is read as *.dat files. etykietyPlikow runs
                // parallel to pliki: "" marks a file that is empty or has an empty .xml, null
                // marks one that got no label.
                if (!daneZKasyOnlineZDysku && pliki.Length == 0) {
                    this.pliki = System.IO.Directory.GetFiles(
                        sciezka,
                        "*.dat",
                        System.IO.SearchOption.AllDirectories
                    );
                    etykietyPlikow = new string[pliki.Length];
                    t1.Start();
                    System.Threading.Thread.Sleep(300);
                    ustawSplash(Lang.Czekaj_analiza_etykiet, 0, pliki.Length);
                    string[] metryki = System.IO.Directory.GetFiles(
                        sciezka,
                        "metryka.txt",
                        System.IO.SearchOption.AllDirectories
                    );

                    for (int iP = 0; iP < pliki.Length; iP++) {
                        string plik = pliki[iP];
                        string xml = "";

                        // The splash window's stop flag ends the scan with false; the finally
                        // block still closes the splash and re-enables the form.
                        if (splash.koniec) {
                            wszyBl += Lang._Odczyt_zostal_przerwany;
                            return false;
                        }
                        ustawSplash("", iP, 0);
                        this.Update();
                        // DoEvents keeps the main window responsive during this long loop on the
                        // UI thread.
                        System.Windows.Forms.Application.DoEvents();
                        try {

                            // Each .dat needs a same-named .xml. A missing .xml makes
                            // FileInfo.Length throw, which is logged and leaves the entry null, so
                            // it later counts as unlabeled.
                            xml = System.IO.Path.ChangeExtension(plik, "xml");
                            System.IO.FileInfo fi = new System.IO.FileInfo(plik);
                            if (fi.Length == 0) {
                                etykietyPlikow[iP] = "";
                                continue;
                            }
                            fi = new System.IO.FileInfo(xml);
                            if (fi.Length == 0) {
                                etykietyPlikow[iP] = "";
                                continue;
                            }
                            System.Xml.XmlDocument xd = new System.Xml.XmlDocument();
                            xd.XmlResolver = null;

                            xd.Load(xml);
                            System.Xml.XmlNodeList xnl = xd.GetElementsByTagName("Info");
                            // The first Info element supplies the register serial and day number;
                            // a missing element or attribute throws and is handled like any other
                            // per-file error.
                            string serial = xnl.Item(0).Attributes.GetNamedItem("serial").InnerText;
                            string day = xnl.Item(0).Attributes.GetNamedItem("daynumber").InnerText;

                            // Every metryka.txt anywhere under the folder is tried, read as
                            // ISO-8859-2. The label comes from the first line starting with
                            // Lang.etykieta, taken from "EJ_" onward. With no "EJ_", IndexOf
                            // returns -1, Substring throws, and the text after the first colon is
                            // used instead.
                            foreach (string metr in metryki) {
                                string metryka;
                                using (System.IO.StreamReader sr2 = new System.IO.StreamReader(metr, System.Text.Encoding.GetEncoding("ISO8859-2"))) {
                                    metryka = sr2.ReadToEnd();
                                    sr2.Close();
                                }
                                string[] kol = metryka.Split('\n');
                                string ety = "";
                                int i = 0;
                                for (; i < kol.Length; i++) {
                                    string xx = kol[i];
                                    if (xx.StartsWith(Lang.etykieta)) {
                                        try {
                                            ety = xx.Substring(xx.IndexOf("EJ_")).Trim();
                                        }
                                        catch {
                                            ety = xx.Substring(xx.IndexOf(":") + 1).Trim();
                                        }
                                        break;
                                    }
                                }
                                // From the label line on, the scan finds the first line starting
                                // with the serial. From that line on, it reads "|"-separated lines
                                // of exactly four fields until one has another count. A line such
                                // as "ABC|57|x|y" with serial "ABC" and day "57" assigns the
                                // label. A later metryka.txt that also matches overwrites it.
                                if (ety != "") {
                                    for (; i < kol.Length; i++) {
                                        string lk = kol[i].Trim();
                                        if (lk.StartsWith(serial)) break;
                                    }
                                    if (i < kol.Length) {
                                        for (; i < kol.Length; i++) {
                                            string[] arLn = kol[i].Split('|');
                                            if (arLn.Length != 4) {
                                                break;
                                            }
                                            int dta = 0;
                                            if (int.TryParse(arLn[1], out dta)) {
                                                if (dta == int.Parse(day)) {
                                                    if (!etykietyLista.Contains(ety))
                                                        etykietyLista.Add(ety);
                                                    etykietyPlikow[iP] = ety;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex) {
                            fileFunctions.loguj(ex.ToString());
                            if (infoDebug) {
                                wszyBl += plik + ":\n" + ex.ToString() + "\n";
                            }
                        }
                    }
                    // One "no label" entry is added ahead of the labels if any file stayed null;
                    // the labels follow in the order they were first found.
                    foreach (String et in etykietyPlikow) {
                        if (et == null) {
                            etykiety.Items.Add(brakEtykiety);
                            break;
                        }
                    }
                    object[] tm;
                    etykiety.Items.AddRange(tm = etykietyLista.ToArray());
                    // Restores the label chosen before the read when label filtering is on.
                    if (cEtykieta.Checked && metrykaPoOdczycie != null) {
                        etykiety.Text = metrykaPoOdczycie;
                    }
                    cEtykieta.Enabled = etykiety.Enabled = true;
                    weryfikacjaKartyToolStripMenuItem.Enabled = true;
                    sprawdzenieSpójnościKartyToolStripMenuItem.Enabled = true;
                }
                else {
                    this.cEtykieta.Enabled = this.etykiety.Enabled = false;
                    weryfikacjaKartyToolStripMenuItem.Enabled = false;
                    
                    sprawdzenieSpójnościKartyToolStripMenuItem.Enabled = false;
                    daneZKasyOnline = true;
                    cDaneZKasyWirtualnej.Checked = false;
                    foreach (string p in pliki) {
                        if (p.Contains("PM_EBR") || p.Contains("PM_EBW") || p.Contains("PM_WAJ")) {
                            cDaneZKasyWirtualnej.Checked = true;
                        }
                    }
                }
            }
            catch (Exception ex) {
                fileFunctions.loguj(ex.ToString());
                wszyBl += "\r\n" + ex.ToString();
            }
            finally {
                this.Enabled = true;
                if (splash != null && splash.Created)
                    zamknijSpl();
                this.BringToFront();
                this.Refresh();
                this.Activate();
                this.cFiltAktywny.Enabled = false;
                this.AcceptButton = pOdczyt;
                this.CancelButton = pWyczysc;
                if (!daneZKasyOnlineZDysku) {
                    this.fileWatcher.Path = sciezka;
                    fileWatcher.EnableRaisingEvents = true;
                }
            }

            // Collected errors are cut to 3000 characters plus "..." before display; the read
            // button and filter group are enabled only when there were none.
            if (wszyBl != "") {
                if (wszyBl.Length > 3000)
                    wszyBl = wszyBl.Substring(0, 3000) + "...";
                blad(wszyBl);
            }
            else {
                this.pOdczyt.Enabled = true;
                this.grupaParametryFiltrowania.Enabled = true;
                listaDob.Visible = false;
                this.listaDob.Rows.Clear();
            }
            return true;
        }

        /// <summary>
        /// Any text change in the label box marks a label as opened and turns on label filtering.
        /// </summary>
        private void etykiety_TextChanged(object sender, EventArgs e) {
            etykietaOtwarta = true;
            cEtykieta.Checked = true;
        }

        /// <summary>
        /// The hint appears only when the grid has rows, 15 pixels right and 50 below the cursor in
        /// form coordinates, for one second.
        /// </summary>
        private void daneTowarow_MouseHover_1(object sender, EventArgs e) {
            if (daneTowarow.RowCount > 0) {
                toolTip.Show(Lang.Klinij_wiersz__razy_zeby_zobaczyc_wydruki_CtrlW, this, this.PointToClient(Control.MousePosition).X + 15, this.PointToClient(Control.MousePosition).Y + 50, 1000);
            }
        }

        /// <summary>
        /// Same hint pattern as the goods grid, but only 15 pixels below the cursor.
        /// </summary>
        private void listaDob_MouseHover(object sender, EventArgs e) {
            if (listaDob.RowCount > 0) {
                toolTip.Show(Lang.Klinij_wiersz__razy_zeby_zobaczyc_wydruki_CtrlFRaport_dobowy_CtrlR, this, this.PointToClient(Control.MousePosition).X + 15, this.PointToClient(Control.MousePosition).Y + 15, 1000);
            }
        }

        private void opakowania_MouseHover(object sender, EventArgs e) {
            if (opakowania.RowCount > 0) {
                toolTip.Show(Lang.Klinij_wiersz__razy_zeby_zobaczyc_wydruki_CtrlZ, this, this.PointToClient(Control.MousePosition).X + 15, this.PointToClient(Control.MousePosition).Y + 50, 1000);
            }
        }

        /// <summary>
        /// Resets the filter inputs to their empty state, with the combo back at its first entry.
        /// </summary>
        private void pWyczyscPola_Click(object sender, EventArgs e) {
            fNazwa.Text = "";
            cFiltr.SelectedIndex = 0;
            fIlosc1.Text = fIlosc2.Text = fWartosc1.Text = fWartosc2.Text = "";
            cPokazPozycjeZaliczkowane.Checked = cPokazAnulowane.Checked = false;
        }
    }
}
