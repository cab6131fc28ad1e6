/*
 * Shows a modal dialog for choosing how to reach a device: a serial port (optionally with a USB or
 * Bluetooth prefix and a multiplexer channel), a LAN socket with a password, or a Wifi/LAN socket.
 * On load it lists serial ports from SerialPort and WMI, then restores the last choices from
 * registry strings via rejestr. Radio buttons and the port combo feed ustawPola, which enables or
 * forces dependent controls. Clicking connect copies every field into the static opcjePolaczenia,
 * saves the selected tab's settings, and runs that tab's handshake through comm or lann. It sets
 * the static connection flags and closes with DialogResult.OK only on success.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Management;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace AnalizaSprzedazy {
    public class connectDialog : Form {
        private IContainer components;
        private Button bPolacz;
        private Button bAnuluj;
        private TabControl taby;
        private TabPage tabBezposrednio;
        private RadioButton df5e;
        private Label labelPort;
        private ComboBox cPorty;
        private Label labelPredkosc;
        private ComboBox cPredkosc;
        private RadioButton kasySTX;
        private RadioButton kasyESC;
        private TabPage tabLAN;
        private TextBox tHaslo;
        private Label labelPassword;
        private NumericUpDown nPort;
        private Label labelPort2;
        private TextBox tIP;
        private Label labelIP;
        private ComboBox cPredkoscLAN;
        private ComboBox cKanal;
        private Label labelPredkosc2;
        private Label labelMUXChannel;
        private Label labelLANInfo;
        private TabPage tabWifi;
        private NumericUpDown nPortwifi;
        private Label lPortwifi;
        private TextBox tIPWifi;
        private Label lIPwifi;
        private GroupBox gMultiplexer;
        private ComboBox cKanalMultiplexera;
        private Label lKanalMultiplexera;
        private RadioButton rMUX8;
        private RadioButton rMUX4;
        private RadioButton rPolaczenieBezposrednie;
        private RadioButton onlineRS;
        private Label lParzystość;
        private ComboBox cParzystosc;
        private Button bOdswiez;

        /// <summary>
        /// Takes the owner form so the CenterParent start position has a parent to centre on. The
        /// parity items are added here rather than in InitializeComponent, in the order none, odd,
        /// even; connect maps these indexes 0, 1, 2 directly to opcjePolaczenia.parzystosc.
        /// </summary>
        public connectDialog(Form owner) {
            InitializeComponent();
            Owner = owner;
            this.Text = Lang._Polacz;
            tabBezposrednio.Text = Lang.Bezposrednio;
            tabLAN.Text = Lang.LAN;
            tabWifi.Text = Lang.Wifi;
            bPolacz.Text = Lang._Polacz;
            bAnuluj.Text = Lang.Anuluj;
            labelPredkosc.Text = labelPredkosc2.Text = Lang.Predkosc_transmisji;
            labelPort.Text = labelPort2.Text = lPortwifi.Text = Lang.Port;
            labelLANInfo.Text = Lang.Uwaga_tylko_Delta_Max_E_Alfa_Max_E_Jota_E_Mini_E;
            labelIP.Text = lIPwifi.Text = Lang.IP;
            lKanalMultiplexera.Text = labelMUXChannel.Text = Lang.Kanal_multipleksera;
            labelPassword.Text = Lang.Haslo;
            gMultiplexer.Text = Lang.Multiplexer;
            rPolaczenieBezposrednie.Text = Lang.Bezposrednio.ToLower();
            lParzystość.Text = Lang.Parzystosc;
            cParzystosc.Items.Add(Lang.ParzystoscBrak);
            cParzystosc.Items.Add(Lang.ParzystoscNieparzyste);
            cParzystosc.Items.Add(Lang.ParzystoscParzyste);
            cParzystosc.SelectedIndex = 1;
        }

        /// <summary>
        /// These statics outlive each dialog instance, so the last chosen options and connection
        /// state stay readable after the dialog closes. bPolacz_Click resets all three flags before
        /// every attempt.
        /// </summary>
        public static OpcjePolaczenia opcjePolaczenia = new OpcjePolaczenia();
        public static bool polaczonyZKasa = false;
        public static bool polaczonyZKasaPrzezLAN = false;
        public static bool polaczonyZKasaPrzezWifi = false;
        public static string numerUnikatowy = "";
        /// <summary>
        /// Modal error box owned by this dialog, used for every failed step of a connection
        /// attempt.
        /// </summary>
        public void blad(string s) {
            MessageBox.Show(this, s, Lang.Blad, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        public void info(string s) {
            MessageBox.Show(this, s, Lang.Informacja, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Rebuilt from scratch by each findPorts call; entries are plain names such as "COM3" or
        /// prefixed ones such as "USB/COM5" or "BT/COM7".
        /// </summary>
        private List<string> serialPorts = new List<string>();
        /// <summary>
        /// Swaps the main form's status text for a "searching" message and restores it at the end,
        /// even when the WMI query fails, since that exception is caught.
        /// </summary>
        private void findPorts() {
            string backupStatus = Form1.tenObiekt.pobierzStatus();
            Form1.tenObiekt.ustawStatus(Lang.Czekaj_trwa_wyszukiwanie_portow);
            // wyszukaj w systemie
            string[] pss = SerialPort.GetPortNames();
            serialPorts.Clear();

            foreach (string sp in pss) {
                // nazwa portu obcięta po pierwszym ciągu cyfr
                string spCzysta = Regex.Replace(sp.ToUpper(), "[^0-9A-Z/]", "");
                string spRzeczywista = "";
                bool gotDigit = false;
                for (int i = 0; i < spCzysta.Length; i++) {
                    if (gotDigit && !char.IsDigit(spCzysta[i]))
                        break;
                    spRzeczywista += spCzysta[i];
                    if (char.IsDigit(spCzysta[i]))
                        gotDigit = true;
                }
                serialPorts.Add(spRzeczywista);
            }
            //
            // teraz sprawdzamy porty w bazie Win32_SerialPort
            //
            try {
                // Each WMI entry replaces its plain DeviceId in the list with a prefixed or plain
                // copy. A WMI port that SerialPort did not report is still added. Every property
                // is logged first, so the log shows what the prefix decision was based on.
                var searcher = new ManagementObjectSearcher("SELECT * FROM WIN32_SerialPort");
                foreach (var queryObj in searcher.Get()) {
                    string debug = "";
                    foreach (PropertyData pd in queryObj.Properties)
                        debug += pd.Name + "==" + (pd.Value == null ? null : pd.Value.ToString()) + "\n";
                    fileFunctions.loguj(debug);
                    //
                    string PNPDeviceID = queryObj["PNPDeviceID"].ToString().ToUpper();
                    string name = queryObj["Name"].ToString().ToUpper();
                    string deviceId = queryObj["DeviceId"].ToString().ToUpper();

                    if (serialPorts.Contains(deviceId))
                        serialPorts.Remove(deviceId);
                    // Any of three USB vendor IDs in the PNP id adds a "USB/" prefix, and a name
                    // containing "bluetooth" adds "BT/". ustawPola and bPolacz_Click later key on
                    // these prefixes.
                    if (Regex.Match(PNPDeviceID, "USB.*VID.0483").Success || Regex.Match(PNPDeviceID, "USB.*VID.0525").Success || Regex.Match(PNPDeviceID, "USB.*VID.C1CA").Success)
                        serialPorts.Add("USB/" + deviceId);
                    else if (name.ToLower().IndexOf("bluetooth") >= 0)
                        serialPorts.Add("BT/" + deviceId);
                    else
                        serialPorts.Add(deviceId);
                }
                serialPorts.Sort();
            } catch (Exception e) {
                fileFunctions.loguj(e.ToString());
            }
            Form1.tenObiekt.ustawStatus(backupStatus);
        }

        /// <summary>
        /// With no ports, this disables the direct tab, switches to the LAN tab, and returns
        /// without touching cPorty.
        /// </summary>
        private void znajdzIWpiszPorty() {
            findPorts();
            if (serialPorts.Count == 0) {
                blad(Lang.Brak_portow_szeregowych);
                taby.TabPages[0].Enabled = false;
                taby.SelectedIndex = 1;
                return;
            }
            // sortowanie portów
            serialPorts.Sort(delegate (string s1, string s2) {
                // Orders by length first, then ordinally, so "COM9" (4 chars) comes before "COM10"
                // (5). Prefixed names such as "USB/COM3" (8) fall after shorter plain names.
                if (s1.Length != s2.Length)
                    return s1.Length.CompareTo(s2.Length);
                else
                    return s1.CompareTo(s2);
            });
            //
            cPorty.Items.Clear();
            cPorty.Items.AddRange(serialPorts.ToArray());
            cPorty.SelectedIndex = 0;
        }

        /// <summary>
        /// Defaults are set before the registry values, so any saved value overrides them. Checking
        /// radio buttons here raises their CheckedChanged handlers, which rerun ustawPola and, for
        /// MUX4/MUX8, rebuild the channel list.
        /// </summary>
        private void connectDialog_Load(object sender, EventArgs e) {
            znajdzIWpiszPorty();
            // domyslne.
            cPredkosc.Text = cPredkosc.Items[0].ToString();
            cPredkoscLAN.SelectedIndex = 0;
            cKanal.SelectedIndex = 0;
            //
            string s = rejestr.odczytRejestru("connect");
            if (s != "") {
                // The saved string has the form "A<protocol>|B<port>|C<speed>|D<mux>|E<channel
                // index>|F<parity index>", written by bPolacz_Click. Each part is dispatched on
                // its first letter, and unknown letters are ignored.
                string[] sa = s.Split('|');
                foreach (string x in sa) {
                    string sx = x.Substring(1);
                    switch (x[0]) {
                        case 'A':
                            // A0, the automatic choice, matches none of these branches and leaves
                            // the designer default, kasyESC, checked.
                            if (sx == 1.ToString())
                                kasySTX.Checked = true;
                            else if (sx == 2.ToString())
                                df5e.Checked = true;
                            else if (sx == 3.ToString())
                                onlineRS.Checked = true;
                            break;
                        case 'B': cPorty.Text = sx; break;
                        case 'C': cPredkosc.Text = sx; break;
                        case 'D':
                            // D and F go through int.Parse, so they must be decimal integers. D
                            // maps 1 to MUX4, 2 to MUX8, and anything else to a direct link.
                            switch (int.Parse(sx)) {
                                case 1: rMUX4.Checked = true; break;
                                case 2: rMUX8.Checked = true; break;
                                default: rPolaczenieBezposrednie.Checked = true; break;
                            }
                            break;
                        case 'E':
                            int n = int.Parse(sx);
                            // E stores a SelectedIndex, so -1 means nothing selected and is
                            // skipped. D precedes E in the saved string, so with MUX8 the combo
                            // already holds 8 items when an index up to 7 is applied; a channel
                            // of 5-8 saved with a direct link doesn't fit the 4 items and is skipped.
                            if (n >= 0 && n < cKanalMultiplexera.Items.Count)
                                cKanalMultiplexera.SelectedIndex = n;
                            break;
                        case 'F': cParzystosc.SelectedIndex = int.Parse(sx); break;
                        default: break;
                    }
                }
            }
            //
            s = rejestr.odczytRejestru("connectLAN");
            if (s != "") {
                string[] sa = s.Split('|');
                tIP.Text = sa[0];
                nPort.Text = sa[1];
                tHaslo.Text = sa[2];
                cKanal.Text = sa[3];
                cPredkoscLAN.Text = sa[4];
            }
            s = rejestr.odczytRejestru("connectWifi");
            if (s != "") {
                string[] sa = s.Split('|');
                tIPWifi.Text = sa[0];
                nPortwifi.Text = sa[1];
            }
            //
            s = rejestr.odczytRejestru("connectType");
            if (s != "")
                taby.SelectedIndex = int.Parse(s);
            ustawPola();
        }

        /// <summary>
        /// Every tab's fields are copied into opcjePolaczenia whatever tab is active, so cPredkosc,
        /// nPort, cPredkoscLAN and nPortwifi must all parse as integers. Only the active tab's
        /// branch below then connects.
        /// </summary>
        private void bPolacz_Click(object sender, EventArgs e) {
            int wyborKarta = 0; // 0 - bezpośrednio, 1 - LAN, 2 - Wifi
            if (taby.SelectedIndex == 1)
                wyborKarta = 1;
            else if (taby.SelectedIndex == 2)
                wyborKarta = 2;
            // zapisujemy opcjePolaczenia!
            opcjePolaczenia.typPolaczenia_Bezposrednio_Lan_Wifi = wyborKarta;
            opcjePolaczenia.portSzeregowy = cPorty.Text;
            opcjePolaczenia.predkosc = int.Parse(cPredkosc.Text);
            // Any parity index other than 1 or 2, including -1 for no selection, becomes 0.
            int parzystosc = 0;
            if (cParzystosc.SelectedIndex == 1)
                parzystosc = 1;
            else if (cParzystosc.SelectedIndex == 2)
                parzystosc = 2;
            opcjePolaczenia.parzystosc = parzystosc;
            int mux = 0;
            if (rMUX4.Checked)
                mux = 1;
            else if (rMUX8.Checked)
                mux = 2;
            opcjePolaczenia.typPolaczeniaMux = mux;
            // Indexes are 0-based and channels 1-based: the item "3" at index 2 gives 3, and no
            // selection gives 0.
            opcjePolaczenia.kanalMux = cKanalMultiplexera.SelectedIndex + 1;
            // Protocol codes: 0 auto (kasyESC), 1 kasySTX, 2 df5e, 3 onlineRS. The direct branch
            // may overwrite this value below.
            int protokol = 0; // auto
            if (kasySTX.Checked)
                protokol = 1;
            else if (df5e.Checked)
                protokol = 2;
            else if (onlineRS.Checked)
                protokol = 3;
            opcjePolaczenia.rodzajPolaczenia_Protokol = protokol;
            opcjePolaczenia.IPLan = tIP.Text;
            opcjePolaczenia.portLan = int.Parse(nPort.Text);
            opcjePolaczenia.hasloLan = tHaslo.Text;
            opcjePolaczenia.predkoscLan = int.Parse(cPredkoscLAN.Text);
            opcjePolaczenia.kanalMuxLan = cKanal.SelectedIndex + 1;
            opcjePolaczenia.IPWifi = tIPWifi.Text;
            opcjePolaczenia.portWifi = int.Parse(nPortwifi.Text);

            polaczonyZKasa = false;
            polaczonyZKasaPrzezLAN = false;
            polaczonyZKasaPrzezWifi = false;

            // The tab is saved before any validation, so it is remembered even when the attempt
            // fails.
            rejestr.zapisRejestru("connectType", taby.SelectedIndex.ToString());
            //
            if (opcjePolaczenia.typPolaczenia_Bezposrednio_Lan_Wifi == 0) {
                // An empty port sends the user to the LAN tab without any message.
                if (string.IsNullOrEmpty(opcjePolaczenia.portSzeregowy)) {
                    taby.SelectedIndex = 1;
                    return; // brak portu szeregowego
                }
                int prot = 0;
                comm.stxNaRS = false;
                comm.portUSB = false;
                if (kasySTX.Checked)
                    prot = 1;
                else if (df5e.Checked)
                    prot = 2;
                else if (onlineRS.Checked)
                    prot = 3;
                //
                int mux2 = 0;
                if (rMUX4.Checked)
                    mux2 = 1;
                else if (rMUX8.Checked)
                    mux2 = 2;
                //
                rejestr.zapisRejestru("connect", "A" + prot.ToString() + "|B" + cPorty.Text + "|C" + cPredkosc.Text + "|D" + mux2.ToString() + "|E" + cKanalMultiplexera.SelectedIndex.ToString() + "|F" + cParzystosc.SelectedIndex.ToString());
                string s = cPorty.Text;
                // Any '/' marks the port as USB, including "BT/" ports: "BT/COM7" becomes "COM7"
                // and the speed is forced to 115200.
                if (s.Contains("/")) { // np. USB/COM5
                    comm.portUSB = true;
                    s = s.Substring(s.IndexOf('/') + 1);
                    opcjePolaczenia.predkosc = 115200;
                }
                opcjePolaczenia.portSzeregowy = s; // odcinamy USB/
                // These overrides are applied to the earlier protocol code. onlineRS ends as
                // protocol 1 with stxNaRS set. kasySTX sets stxNaRS only for a non-USB port. df5e
                // forces 9600 baud and no parity, but ustawPola disables df5e for prefixed ports,
                // so it never meets the 115200 USB speed. Auto becomes 1 on USB and stays 0
                // otherwise.
                if (kasySTX.Checked) {
                    if (!comm.portUSB)
                        comm.stxNaRS = true;
                    opcjePolaczenia.rodzajPolaczenia_Protokol = 1;
                } else if (df5e.Checked) {
                    opcjePolaczenia.parzystosc = 0;
                    opcjePolaczenia.predkosc = 9600;
                    opcjePolaczenia.rodzajPolaczenia_Protokol = 2;
                } else if (onlineRS.Checked) {
                    opcjePolaczenia.rodzajPolaczenia_Protokol = 1;
                    comm.stxNaRS = true;
                } else {
                    if (comm.portUSB)
                        opcjePolaczenia.rodzajPolaczenia_Protokol = 1;
                    else
                        opcjePolaczenia.rodzajPolaczenia_Protokol = 0;
                }
                //
                comm.polaczZkasa();
                // Success needs both a non-empty device type and a non-null unique number. Setting
                // DialogResult to OK closes the modal dialog.
                if (comm.typPodlaczonejKasy == "") {
                    polaczonyZKasa = false;
                    blad(Lang.Blad_polaczenia + ":\n" + comm.bladPolaczenia);
                    return;
                }
                numerUnikatowy = comm.numerUnikatowyUrzadzenia;
                if (numerUnikatowy != null) {
                    polaczonyZKasa = true;
                    info(Lang.Polaczono_z_urzadzeniem + " " + comm.typPodlaczonejKasy + "\n" + Lang._Numer_unikatowy + ": " + numerUnikatowy);
                    DialogResult = DialogResult.OK;
                } else {
                    polaczonyZKasa = false;
                    blad(Lang.Blad_polaczenia + ":\n" + comm.bladPolaczenia);
                }
                //
            } else if (opcjePolaczenia.typPolaczenia_Bezposrednio_Lan_Wifi == 1) {
                // LAN always uses automatic protocol selection, whatever radio is checked on the
                // direct tab.
                opcjePolaczenia.rodzajPolaczenia_Protokol = 0; // tylko auto!
                // tHaslo's MaxLength is 8, so this rejects only passwords shorter than eight
                // characters.
                if (tHaslo.Text.Length != 8) {
                    blad(Lang.Haslo_musi_miec__znakow);
                    return;
                }
                // Saved after the password check but before the socket opens, so a failing address
                // is still remembered.
                rejestr.zapisRejestru("connectLAN", tIP.Text + "|" + nPort.Text + "|" + tHaslo.Text + "|" + cKanal.Text + "|" + cPredkoscLAN.Text);
                polaczonyZKasaPrzezLAN = false;
                // Each step (open, authorise, read status) is checked before the next one, and
                // lann.statusZKasy carries the device's error code between calls.
                if (!lann.openSocket()) {
                    blad(Lang.Blad_polaczenia + ":\n" + lann.opisBledu);
                    return;
                }
                lann.autoryzuj();
                if (lann.statusZKasy != 0) {
                    blad(Lang.Blad_polaczenia + ":\n" + lann.pokazStatus());
                    return;
                }
                byte statusKASY = lann.status1();
                if (lann.statusZKasy != 0) {
                    blad(Lang.Blad_polaczenia + ":\n" + lann.pokazStatus());
                    return;
                }
                // Bit 0x10 of the first status byte aborts with its own message before any device
                // query.
                if ((statusKASY & 0x10) != 0) {
                    blad(Lang.Skasowana_pamiec_RAMZainicjuj_zegar);
                    return;
                }
                // udało się połączyć przez LAN, więc sprawdzamy jaka jest to kasa
                //
                if (lann.typKasy() && lann.numerUnik()) {
                    numerUnikatowy = comm.numerU;
                    polaczonyZKasa = false;
                    info(Lang.Polaczono_z_urzadzeniem + " " + comm.typPodlaczonejKasy + "\n" + Lang._Numer_unikatowy + ": " + comm.numerU);
                    DialogResult = DialogResult.OK;
                    polaczonyZKasaPrzezLAN = true;
                } else
                    blad(Lang.Blad_polaczenia + ":\n" + lann.pokazStatus());
            } else if (opcjePolaczenia.typPolaczenia_Bezposrednio_Lan_Wifi == 2) {
                rejestr.zapisRejestru("connectWifi", tIPWifi.Text + "|" + ((int)nPortwifi.Value).ToString()); // zapis przed próbą połączenia, żeby nie stracić.
                // Set before the socket opens and cleared on each failure path below, so the flag
                // ends true only after a full handshake.
                polaczonyZKasaPrzezWifi = true;
                //
                if (!comm.openSocket(tIPWifi.Text, (int)nPortwifi.Value)) {
                    polaczonyZKasaPrzezWifi = false;
                    blad("Błąd: " + comm.wyjscieRaportu);
                    return;
                }
                //
                opcjePolaczenia.rodzajPolaczenia_Protokol = 1; // tylko nowy protokół
                comm.polaczPrzezWifi();
                //
                if (comm.typPodlaczonejKasy == "") {
                    polaczonyZKasaPrzezWifi = false;
                    blad(Lang.Blad_polaczenia + ":\n" + comm.bladPolaczenia);
                    return;
                }
                numerUnikatowy = comm.numerUnikatowyUrzadzenia;
                if (numerUnikatowy != null) {
                    polaczonyZKasaPrzezWifi = true;
                    info(Lang.Polaczono_z_urzadzeniem + " " + comm.typPodlaczonejKasy + "\n" + Lang._Numer_unikatowy + ": " + numerUnikatowy);
                    DialogResult = DialogResult.OK;
                } else {
                    polaczonyZKasaPrzezWifi = false;
                    blad(Lang.Blad_polaczenia + ":\n" + comm.bladPolaczenia);
                }
            }
        }

        private void bAnuluj_Click(object sender, EventArgs e) {
            DialogResult = DialogResult.Cancel;
        }

        private void cPorty_SelectedIndexChanged(object sender, EventArgs e) {
            ustawPola();
        }

        /// <summary>
        /// Clearing the items drops the selection, so the old index is read first. An index outside
        /// 0..3 falls back to 0; for example, channel 7 (index 6) under MUX8 becomes channel 1
        /// after switching to MUX4.
        /// </summary>
        private void rMUX4_CheckedChanged(object sender, EventArgs e) {
            if (rMUX4.Checked) {
                int n = cKanalMultiplexera.SelectedIndex;
                cKanalMultiplexera.Enabled = true;
                cKanalMultiplexera.Items.Clear();
                cKanalMultiplexera.Items.AddRange(new string[] { "1", "2", "3", "4" });
                cKanalMultiplexera.SelectedIndex = n > 3 || n < 0 ? 0 : n;
            }
        }

        /// <summary>
        /// The old index, at most 3 when coming from MUX4, is kept. -1 becomes 0, so a channel is
        /// always selected.
        /// </summary>
        private void rMUX8_CheckedChanged(object sender, EventArgs e) {
            if (rMUX8.Checked) {
                int n = cKanalMultiplexera.SelectedIndex;
                cKanalMultiplexera.Enabled = true;
                cKanalMultiplexera.Items.Clear();
                cKanalMultiplexera.Items.AddRange(new string[] { "1", "2", "3", "4", "5", "6", "7", "8" });
                cKanalMultiplexera.SelectedIndex = 0;
                cKanalMultiplexera.SelectedIndex = n > 0 ? n : 0;
            }
        }

        /// <summary>
        /// Only disables the combo; its items and selection stay and are still saved as E and
        /// copied into kanalMux.
        /// </summary>
        private void rPolaczenieBezposrednie_CheckedChanged(object sender, EventArgs e) {
            if (rPolaczenieBezposrednie.Checked) {
                cKanalMultiplexera.Enabled = false;
            }
        }

        private void df5e_CheckedChanged(object sender, EventArgs e) {
            ustawPola();
        }

        private void kasyESC_CheckedChanged_1(object sender, EventArgs e) {
            ustawPola();
        }

        private void kasySTX_CheckedChanged(object sender, EventArgs e) {
            ustawPola();
        }

        private void onlineRS_CheckedChanged(object sender, EventArgs e) {
            ustawPola();
        }

        /// <summary>
        /// Guards against reentry: the Checked and SelectedIndex changes below raise handlers that
        /// call ustawPola again, and the flag turns those nested calls into no-ops. The finally
        /// block clears it even if an exception is thrown.
        /// </summary>
        bool ustawiamPola = false;
        /// <summary>
        /// Rules are applied in order, and later ones win. A prefixed port forces a direct link and
        /// disables speed, df5e, onlineRS and the multiplexer. A checked but disabled option falls
        /// back to kasySTX. Parity is editable only with onlineRS. For example, a USB port with
        /// onlineRS checked switches to kasySTX, which disables parity and selects index 0.
        /// </summary>
        private void ustawPola() {
            if (ustawiamPola)
                return;
            try {
                ustawiamPola = true;
                //
                bool usb = cPorty.Text.StartsWith("USB/") || cPorty.Text.StartsWith("BT/");
                if (usb) {
                    cPredkosc.Enabled = cParzystosc.Enabled = false; // ustawiona przez kasę
                    df5e.Enabled = onlineRS.Enabled = gMultiplexer.Enabled = false; // w USB nie pasuje
                    rPolaczenieBezposrednie.Checked = true;
                } else {
                    cPredkosc.Enabled = cParzystosc.Enabled = true;
                    df5e.Enabled = onlineRS.Enabled = gMultiplexer.Enabled = true;
                }
                //
                if (!onlineRS.Enabled && onlineRS.Checked)
                    kasySTX.Checked = true;
                if (!df5e.Enabled && df5e.Checked)
                    kasySTX.Checked = true;
                //
                cParzystosc.Enabled = onlineRS.Checked;
                if (df5e.Checked)
                    cPredkosc.Enabled = cParzystosc.Enabled = false;
                if (kasyESC.Checked) {
                    cParzystosc.Enabled = false;
                    cParzystosc.SelectedIndex = 1;
                }
                if (kasySTX.Checked) {
                    cParzystosc.Enabled = false;
                    cParzystosc.SelectedIndex = 0;
                }
                //
            } finally {
                ustawiamPola = false;
            }
        }

        /// <summary>
        /// Refreshing selects the first port, so the previous text is put back; this reselects that
        /// port if it is still listed.
        /// </summary>
        private void BOdswiez_Click(object sender, EventArgs e) {
            string backup = cPorty.Text; // bo potem znajdzPorty ustawi nam na pierwszy port w całej liście
            znajdzIWpiszPorty();
            cPorty.Text = backup;
        }

        /// <summary>
        /// components holds the non-control components the designer created; the controls
        /// themselves are disposed by the base Form.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. kasyESC and the direct multiplexer option start checked, cPredkosc
        /// starts with 9600 as its first item, and both port spinners allow 1 to 65535 with 1001 as
        /// the default. With no control box, Enter triggers bPolacz and Escape triggers bAnuluj.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(connectDialog));
            this.bPolacz = new Button();
            this.bAnuluj = new Button();
            this.taby = new TabControl();
            this.tabBezposrednio = new TabPage();
            this.bOdswiez = new Button();
            this.gMultiplexer = new GroupBox();
            this.cKanalMultiplexera = new ComboBox();
            this.lKanalMultiplexera = new Label();
            this.rMUX8 = new RadioButton();
            this.rMUX4 = new RadioButton();
            this.rPolaczenieBezposrednie = new RadioButton();
            this.onlineRS = new RadioButton();
            this.lParzystość = new Label();
            this.cParzystosc = new ComboBox();
            this.df5e = new RadioButton();
            this.labelPort = new Label();
            this.cPorty = new ComboBox();
            this.labelPredkosc = new Label();
            this.cPredkosc = new ComboBox();
            this.kasySTX = new RadioButton();
            this.kasyESC = new RadioButton();
            this.tabLAN = new TabPage();
            this.cPredkoscLAN = new ComboBox();
            this.cKanal = new ComboBox();
            this.labelPredkosc2 = new Label();
            this.labelMUXChannel = new Label();
            this.labelLANInfo = new Label();
            this.tHaslo = new TextBox();
            this.labelPassword = new Label();
            this.nPort = new NumericUpDown();
            this.labelPort2 = new Label();
            this.tIP = new TextBox();
            this.labelIP = new Label();
            this.tabWifi = new TabPage();
            this.nPortwifi = new NumericUpDown();
            this.lPortwifi = new Label();
            this.tIPWifi = new TextBox();
            this.lIPwifi = new Label();
            this.taby.SuspendLayout();
            this.tabBezposrednio.SuspendLayout();
            this.gMultiplexer.SuspendLayout();
            this.tabLAN.SuspendLayout();
            ((ISupportInitialize)(this.nPort)).BeginInit();
            this.tabWifi.SuspendLayout();
            ((ISupportInitialize)(this.nPortwifi)).BeginInit();
            this.SuspendLayout();
            //
            // bPolacz
            //
            this.bPolacz.Location = new Point(85, 289);
            this.bPolacz.Name = "bPolacz";
            this.bPolacz.Size = new Size(75, 23);
            this.bPolacz.TabIndex = 6;
            this.bPolacz.Text = "&Połącz";
            this.bPolacz.UseVisualStyleBackColor = true;
            this.bPolacz.Click += new EventHandler(this.bPolacz_Click);
            //
            // bAnuluj
            //
            this.bAnuluj.DialogResult = DialogResult.Cancel;
            this.bAnuluj.Location = new Point(259, 289);
            this.bAnuluj.Name = "bAnuluj";
            this.bAnuluj.Size = new Size(75, 23);
            this.bAnuluj.TabIndex = 7;
            this.bAnuluj.Text = "&Anuluj";
            this.bAnuluj.UseVisualStyleBackColor = true;
            this.bAnuluj.Click += new EventHandler(this.bAnuluj_Click);
            //
            // taby
            //
            this.taby.Controls.Add(this.tabBezposrednio);
            this.taby.Controls.Add(this.tabLAN);
            this.taby.Controls.Add(this.tabWifi);
            this.taby.Dock = DockStyle.Top;
            this.taby.Location = new Point(0, 0);
            this.taby.Name = "taby";
            this.taby.SelectedIndex = 0;
            this.taby.Size = new Size(434, 283);
            this.taby.TabIndex = 9;
            //
            // tabBezposrednio
            //
            this.tabBezposrednio.Controls.Add(this.bOdswiez);
            this.tabBezposrednio.Controls.Add(this.gMultiplexer);
            this.tabBezposrednio.Controls.Add(this.onlineRS);
            this.tabBezposrednio.Controls.Add(this.lParzystość);
            this.tabBezposrednio.Controls.Add(this.cParzystosc);
            this.tabBezposrednio.Controls.Add(this.df5e);
            this.tabBezposrednio.Controls.Add(this.labelPort);
            this.tabBezposrednio.Controls.Add(this.cPorty);
            this.tabBezposrednio.Controls.Add(this.labelPredkosc);
            this.tabBezposrednio.Controls.Add(this.cPredkosc);
            this.tabBezposrednio.Controls.Add(this.kasySTX);
            this.tabBezposrednio.Controls.Add(this.kasyESC);
            this.tabBezposrednio.Location = new Point(4, 22);
            this.tabBezposrednio.Name = "tabBezposrednio";
            this.tabBezposrednio.Padding = new Padding(3);
            this.tabBezposrednio.Size = new Size(426, 257);
            this.tabBezposrednio.TabIndex = 0;
            this.tabBezposrednio.Text = "Bezpośrednio";
            this.tabBezposrednio.UseVisualStyleBackColor = true;
            //
            // bOdswiez
            //
            this.bOdswiez.BackColor = Color.White;
            this.bOdswiez.FlatStyle = FlatStyle.Flat;
            this.bOdswiez.Image = ((Image)(resources.GetObject("bOdswiez.Image")));
            this.bOdswiez.Location = new Point(151, 141);
            this.bOdswiez.Name = "bOdswiez";
            this.bOdswiez.Size = new Size(23, 23);
            this.bOdswiez.TabIndex = 23;
            this.bOdswiez.UseVisualStyleBackColor = false;
            this.bOdswiez.Click += new EventHandler(this.BOdswiez_Click);
            //
            // gMultiplexer
            //
            this.gMultiplexer.Controls.Add(this.cKanalMultiplexera);
            this.gMultiplexer.Controls.Add(this.lKanalMultiplexera);
            this.gMultiplexer.Controls.Add(this.rMUX8);
            this.gMultiplexer.Controls.Add(this.rMUX4);
            this.gMultiplexer.Controls.Add(this.rPolaczenieBezposrednie);
            this.gMultiplexer.Location = new Point(213, 108);
            this.gMultiplexer.Name = "gMultiplexer";
            this.gMultiplexer.Size = new Size(163, 139);
            this.gMultiplexer.TabIndex = 22;
            this.gMultiplexer.TabStop = false;
            this.gMultiplexer.Text = "Multiplekser";
            //
            // cKanalMultiplexera
            //
            this.cKanalMultiplexera.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cKanalMultiplexera.FormattingEnabled = true;
            this.cKanalMultiplexera.Items.AddRange(new object[] { "1", "2", "3", "4" });
            this.cKanalMultiplexera.Location = new Point(47, 101);
            this.cKanalMultiplexera.Name = "cKanalMultiplexera";
            this.cKanalMultiplexera.Size = new Size(75, 21);
            this.cKanalMultiplexera.TabIndex = 19;
            //
            // lKanalMultiplexera
            //
            this.lKanalMultiplexera.AutoSize = true;
            this.lKanalMultiplexera.Location = new Point(34, 85);
            this.lKanalMultiplexera.Name = "lKanalMultiplexera";
            this.lKanalMultiplexera.Size = new Size(100, 13);
            this.lKanalMultiplexera.TabIndex = 18;
            this.lKanalMultiplexera.Text = "Kanał multipleksera";
            //
            // rMUX8
            //
            this.rMUX8.AutoSize = true;
            this.rMUX8.Location = new Point(11, 65);
            this.rMUX8.Name = "rMUX8";
            this.rMUX8.Size = new Size(55, 17);
            this.rMUX8.TabIndex = 2;
            this.rMUX8.Text = "MUX8";
            this.rMUX8.UseVisualStyleBackColor = true;
            this.rMUX8.CheckedChanged += new EventHandler(this.rMUX8_CheckedChanged);
            //
            // rMUX4
            //
            this.rMUX4.AutoSize = true;
            this.rMUX4.Location = new Point(12, 42);
            this.rMUX4.Name = "rMUX4";
            this.rMUX4.Size = new Size(55, 17);
            this.rMUX4.TabIndex = 1;
            this.rMUX4.Text = "MUX4";
            this.rMUX4.UseVisualStyleBackColor = true;
            this.rMUX4.CheckedChanged += new EventHandler(this.rMUX4_CheckedChanged);
            //
            // rPolaczenieBezposrednie
            //
            this.rPolaczenieBezposrednie.AutoSize = true;
            this.rPolaczenieBezposrednie.Checked = true;
            this.rPolaczenieBezposrednie.Location = new Point(12, 21);
            this.rPolaczenieBezposrednie.Name = "rPolaczenieBezposrednie";
            this.rPolaczenieBezposrednie.Size = new Size(88, 17);
            this.rPolaczenieBezposrednie.TabIndex = 0;
            this.rPolaczenieBezposrednie.TabStop = true;
            this.rPolaczenieBezposrednie.Text = "bezpośrednio";
            this.rPolaczenieBezposrednie.UseVisualStyleBackColor = true;
            this.rPolaczenieBezposrednie.CheckedChanged += new EventHandler(this.rPolaczenieBezposrednie_CheckedChanged);
            //
            // onlineRS
            //
            this.onlineRS.AutoSize = true;
            this.onlineRS.Location = new Point(20, 98);
            this.onlineRS.Name = "onlineRS";
            this.onlineRS.Size = new Size(126, 17);
            this.onlineRS.TabIndex = 21;
            this.onlineRS.TabStop = true;
            this.onlineRS.Text = "Sigma RS, Online RS";
            this.onlineRS.UseVisualStyleBackColor = true;
            this.onlineRS.CheckedChanged += new EventHandler(this.onlineRS_CheckedChanged);
            //
            // lParzystość
            //
            this.lParzystość.AutoSize = true;
            this.lParzystość.Location = new Point(49, 206);
            this.lParzystość.Name = "lParzystość";
            this.lParzystość.Size = new Size(58, 13);
            this.lParzystość.TabIndex = 20;
            this.lParzystość.Text = "Parzystość";
            //
            // cParzystosc
            //
            this.cParzystosc.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cParzystosc.FormattingEnabled = true;
            this.cParzystosc.Location = new Point(24, 222);
            this.cParzystosc.Name = "cParzystosc";
            this.cParzystosc.Size = new Size(121, 21);
            this.cParzystosc.TabIndex = 19;
            //
            // df5e
            //
            this.df5e.AutoSize = true;
            this.df5e.Location = new Point(20, 74);
            this.df5e.Name = "df5e";
            this.df5e.Size = new Size(51, 17);
            this.df5e.TabIndex = 11;
            this.df5e.TabStop = true;
            this.df5e.Text = "DF5e";
            this.df5e.UseVisualStyleBackColor = true;
            this.df5e.CheckedChanged += new EventHandler(this.df5e_CheckedChanged);
            //
            // labelPort
            //
            this.labelPort.AutoSize = true;
            this.labelPort.Location = new Point(68, 127);
            this.labelPort.Name = "labelPort";
            this.labelPort.Size = new Size(26, 13);
            this.labelPort.TabIndex = 14;
            this.labelPort.Text = "Port";
            //
            // cPorty
            //
            this.cPorty.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cPorty.FormattingEnabled = true;
            this.cPorty.Location = new Point(24, 141);
            this.cPorty.Name = "cPorty";
            this.cPorty.Size = new Size(121, 21);
            this.cPorty.TabIndex = 13;
            this.cPorty.SelectedIndexChanged += new EventHandler(this.cPorty_SelectedIndexChanged);
            //
            // labelPredkosc
            //
            this.labelPredkosc.AutoSize = true;
            this.labelPredkosc.Location = new Point(37, 165);
            this.labelPredkosc.Name = "labelPredkosc";
            this.labelPredkosc.Size = new Size(108, 13);
            this.labelPredkosc.TabIndex = 12;
            this.labelPredkosc.Text = "Prędkość połączenia";
            //
            // cPredkosc
            //
            this.cPredkosc.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cPredkosc.FormattingEnabled = true;
            this.cPredkosc.Items.AddRange(new object[] { "9600", "19200", "28800", "38400", "57600", "115200" });
            this.cPredkosc.Location = new Point(24, 181);
            this.cPredkosc.Name = "cPredkosc";
            this.cPredkosc.Size = new Size(121, 21);
            this.cPredkosc.TabIndex = 12;
            //
            // kasySTX
            //
            this.kasySTX.AutoSize = true;
            this.kasySTX.Location = new Point(20, 51);
            this.kasySTX.Name = "kasySTX";
            this.kasySTX.Size = new Size(388, 17);
            this.kasySTX.TabIndex = 10;
            this.kasySTX.TabStop = true;
            this.kasySTX.Text = "K10, D10/Zeta/Mera+/DF-6/Cube (STX, Thermal), Teta, Sigma, Online USB";
            this.kasySTX.UseVisualStyleBackColor = true;
            this.kasySTX.CheckedChanged += new EventHandler(this.kasySTX_CheckedChanged);
            //
            // kasyESC
            //
            this.kasyESC.AutoSize = true;
            this.kasyESC.Checked = true;
            this.kasyESC.Location = new Point(20, 15);
            this.kasyESC.Name = "kasyESC";
            this.kasyESC.Size = new Size(278, 30);
            this.kasyESC.TabIndex = 9;
            this.kasyESC.TabStop = true;
            this.kasyESC.Text = "MiniE/JotaE/AlfaMaxE/DeltaMaxE/Mera E,FE,TE,FV\r\nD10/Zeta/Mera+/DF-6 /Cube(Telnelix)";
            this.kasyESC.UseVisualStyleBackColor = true;
            this.kasyESC.CheckedChanged += new EventHandler(this.kasyESC_CheckedChanged_1);
            //
            // tabLAN
            //
            this.tabLAN.Controls.Add(this.cPredkoscLAN);
            this.tabLAN.Controls.Add(this.cKanal);
            this.tabLAN.Controls.Add(this.labelPredkosc2);
            this.tabLAN.Controls.Add(this.labelMUXChannel);
            this.tabLAN.Controls.Add(this.labelLANInfo);
            this.tabLAN.Controls.Add(this.tHaslo);
            this.tabLAN.Controls.Add(this.labelPassword);
            this.tabLAN.Controls.Add(this.nPort);
            this.tabLAN.Controls.Add(this.labelPort2);
            this.tabLAN.Controls.Add(this.tIP);
            this.tabLAN.Controls.Add(this.labelIP);
            this.tabLAN.Location = new Point(4, 22);
            this.tabLAN.Name = "tabLAN";
            this.tabLAN.Padding = new Padding(3);
            this.tabLAN.Size = new Size(373, 257);
            this.tabLAN.TabIndex = 1;
            this.tabLAN.Text = "LAN";
            this.tabLAN.UseVisualStyleBackColor = true;
            //
            // cPredkoscLAN
            //
            this.cPredkoscLAN.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cPredkoscLAN.FormattingEnabled = true;
            this.cPredkoscLAN.Items.AddRange(new object[] { "9600", "19200", "28800", "57600" });
            this.cPredkoscLAN.Location = new Point(245, 122);
            this.cPredkoscLAN.Name = "cPredkoscLAN";
            this.cPredkoscLAN.Size = new Size(75, 21);
            this.cPredkoscLAN.TabIndex = 16;
            //
            // cKanal
            //
            this.cKanal.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cKanal.FormattingEnabled = true;
            this.cKanal.Items.AddRange(new object[] { "1", "2", "3", "4" });
            this.cKanal.Location = new Point(245, 74);
            this.cKanal.Name = "cKanal";
            this.cKanal.Size = new Size(75, 21);
            this.cKanal.TabIndex = 15;
            //
            // labelPredkosc2
            //
            this.labelPredkosc2.AutoSize = true;
            this.labelPredkosc2.Location = new Point(242, 105);
            this.labelPredkosc2.Name = "labelPredkosc2";
            this.labelPredkosc2.Size = new Size(97, 13);
            this.labelPredkosc2.TabIndex = 14;
            this.labelPredkosc2.Text = "Prędkość transmisji";
            //
            // labelMUXChannel
            //
            this.labelMUXChannel.AutoSize = true;
            this.labelMUXChannel.Location = new Point(242, 58);
            this.labelMUXChannel.Name = "labelMUXChannel";
            this.labelMUXChannel.Size = new Size(100, 13);
            this.labelMUXChannel.TabIndex = 13;
            this.labelMUXChannel.Text = "Kanał multipleksera";
            //
            // labelLANInfo
            //
            this.labelLANInfo.AutoSize = true;
            this.labelLANInfo.ForeColor = Color.FromArgb(192, 0, 0);
            this.labelLANInfo.Location = new Point(29, 27);
            this.labelLANInfo.Name = "labelLANInfo";
            this.labelLANInfo.Size = new Size(261, 13);
            this.labelLANInfo.TabIndex = 12;
            this.labelLANInfo.Text = "Uwaga: tylko Delta Max E, Alfa Max E, Jota E, Mini E!";
            //
            // tHaslo
            //
            this.tHaslo.Location = new Point(63, 122);
            this.tHaslo.MaxLength = 8;
            this.tHaslo.Name = "tHaslo";
            this.tHaslo.Size = new Size(148, 20);
            this.tHaslo.TabIndex = 11;
            this.tHaslo.Text = "ELZABMOD";
            //
            // labelPassword
            //
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new Point(14, 130);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new Size(36, 13);
            this.labelPassword.TabIndex = 10;
            this.labelPassword.Text = "Hasło";
            //
            // nPort
            //
            this.nPort.Location = new Point(63, 88);
            this.nPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.nPort.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nPort.Name = "nPort";
            this.nPort.Size = new Size(120, 20);
            this.nPort.TabIndex = 9;
            this.nPort.Value = new decimal(new int[] { 1001, 0, 0, 0 });
            //
            // labelPort2
            //
            this.labelPort2.AutoSize = true;
            this.labelPort2.Location = new Point(14, 90);
            this.labelPort2.Name = "labelPort2";
            this.labelPort2.Size = new Size(26, 13);
            this.labelPort2.TabIndex = 8;
            this.labelPort2.Text = "Port";
            //
            // tIP
            //
            this.tIP.Location = new Point(63, 51);
            this.tIP.Name = "tIP";
            this.tIP.Size = new Size(148, 20);
            this.tIP.TabIndex = 7;
            //
            // labelIP
            //
            this.labelIP.AutoSize = true;
            this.labelIP.Location = new Point(14, 58);
            this.labelIP.Name = "labelIP";
            this.labelIP.Size = new Size(17, 13);
            this.labelIP.TabIndex = 6;
            this.labelIP.Text = "IP";
            //
            // tabWifi
            //
            this.tabWifi.Controls.Add(this.nPortwifi);
            this.tabWifi.Controls.Add(this.lPortwifi);
            this.tabWifi.Controls.Add(this.tIPWifi);
            this.tabWifi.Controls.Add(this.lIPwifi);
            this.tabWifi.Location = new Point(4, 22);
            this.tabWifi.Name = "tabWifi";
            this.tabWifi.Padding = new Padding(3);
            this.tabWifi.Size = new Size(373, 257);
            this.tabWifi.TabIndex = 2;
            this.tabWifi.Text = "Wifi/LAN";
            this.tabWifi.UseVisualStyleBackColor = true;
            //
            // nPortwifi
            //
            this.nPortwifi.Location = new Point(116, 68);
            this.nPortwifi.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.nPortwifi.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nPortwifi.Name = "nPortwifi";
            this.nPortwifi.Size = new Size(120, 20);
            this.nPortwifi.TabIndex = 13;
            this.nPortwifi.Value = new decimal(new int[] { 1001, 0, 0, 0 });
            //
            // lPortwifi
            //
            this.lPortwifi.AutoSize = true;
            this.lPortwifi.Location = new Point(55, 70);
            this.lPortwifi.Name = "lPortwifi";
            this.lPortwifi.Size = new Size(26, 13);
            this.lPortwifi.TabIndex = 12;
            this.lPortwifi.Text = "Port";
            //
            // tIPWifi
            //
            this.tIPWifi.Location = new Point(115, 35);
            this.tIPWifi.Name = "tIPWifi";
            this.tIPWifi.Size = new Size(148, 20);
            this.tIPWifi.TabIndex = 11;
            //
            // lIPwifi
            //
            this.lIPwifi.AutoSize = true;
            this.lIPwifi.Location = new Point(55, 42);
            this.lIPwifi.Name = "lIPwifi";
            this.lIPwifi.Size = new Size(17, 13);
            this.lIPwifi.TabIndex = 10;
            this.lIPwifi.Text = "IP";
            //
            // connectDialog
            //
            this.AcceptButton = this.bPolacz;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this.bAnuluj;
            this.ClientSize = new Size(434, 317);
            this.ControlBox = false;
            this.Controls.Add(this.taby);
            this.Controls.Add(this.bAnuluj);
            this.Controls.Add(this.bPolacz);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Name = "connectDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Połącz...";
            this.Load += new EventHandler(this.connectDialog_Load);
            this.taby.ResumeLayout(false);
            this.tabBezposrednio.ResumeLayout(false);
            this.tabBezposrednio.PerformLayout();
            this.gMultiplexer.ResumeLayout(false);
            this.gMultiplexer.PerformLayout();
            this.tabLAN.ResumeLayout(false);
            this.tabLAN.PerformLayout();
            ((ISupportInitialize)(this.nPort)).EndInit();
            this.tabWifi.ResumeLayout(false);
            this.tabWifi.PerformLayout();
            ((ISupportInitialize)(this.nPortwifi)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
