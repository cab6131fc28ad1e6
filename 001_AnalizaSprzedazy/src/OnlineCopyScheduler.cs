/*
 * Edits a list of scheduled copy jobs and saves each one as a Windows Task Scheduler task whose
 * name starts with "AS##=". On load, the form collects the serial ports, reads the existing
 * prefixed tasks back into daneZrzutu records and lists them by name. Control handlers write edits
 * into whichever record is selected in listaHarmonogramow. That works only because
 * listaDanychZrzutu and the list box items stay index-aligned. Saving deletes every prefixed task
 * and registers one task per record: a daily trigger plus a command line carrying the connection,
 * path and memory options.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO.Ports;
using System.Management;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml;
using Microsoft.Win32.TaskScheduler;

namespace AnalizaSprzedazy
{
	/// <summary>
	/// Dialog that edits schedule records in memory and writes them to the scheduler only when the
	/// save button is clicked.
	/// </summary>
	public class onlineCopyScheduler : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// One schedule record, holding every field the form can edit, whichever connection type is
		/// chosen.
		/// </summary>
		private class daneZrzutu
		{
			public const int polaczenieCOM = 0;
			public const int polaczenieLAN = 1;
			
			/// <summary>
			/// Holds polaczenieCOM or polaczenieLAN; it decides whether the saved arguments carry
			/// "-rs=" or "-lan=".
			/// </summary>
			public int typPolaczenia = 0;
			/// <summary>
			/// Index of cDzienMiesiacRok; it is shown back in the form but is not part of the saved
			/// task.
			/// </summary>
			public int typDMR = 0;
			public DateTime poczatek;
			public bool tylkoPF;
			public bool tylkoPChr;
			public string nazwaPortuCOM = "";
			public string predkoscPolaczeniaCOM = "";
			/// <summary>
			/// One of "N", "O" or "E" when created in the form; it is empty when a loaded "-rs="
			/// option had only two parts.
			/// </summary>
			public string parzystosc = "";
			public string ipPolaczeniaLAN = "";
			public string portPolaczeniaLAN = "";
			public string katalogDanych = "";
			public string nazwa = "";
			/// <summary>
			/// Day interval for the daily trigger; the designer limits the control to 1..50.
			/// </summary>
			public int czestosc = 1;
		}
		
		/// <summary>
		/// Index i here is the record shown as item i of listaHarmonogramow; every add, remove and
		/// clear touches both lists together.
		/// </summary>
		List<daneZrzutu> listaDanychZrzutu = new List<daneZrzutu>();
		
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panelRS;
		private System.Windows.Forms.RadioButton rPolaczenieLAN;
		private System.Windows.Forms.RadioButton rPolaczenieRS;
		
		/// <summary>
		/// Parity items are added in the fixed order none, odd, even, because adding and editing
		/// map indexes 0, 1 and 2 to "N", "O" and "E".
		/// </summary>
		public onlineCopyScheduler()
		{
			InitializeComponent();
			cDzienMiesiacRok.SelectedIndex = 0;
			
			this.Text			= Lang.schedulerTitle;
			rPolaczenieRS.Text	= Lang.schedulerUSBRSConnection;
			rPolaczenieLAN.Text	= Lang.schedulerLanConnection;
			lIPwifi.Text		= Lang.IP;
			lPortwifi.Text		= Lang.Port;
			labelPort.Text		= Lang.Port;
			labelPredkosc.Text	= Lang.Predkosc_transmisji;
			labelParzystosc.Text = Lang.Parzystosc;
			lSciezkaDanych.Text = Lang.Sciezka_danych;
			bTestPolaczenia.Text = Lang.schedulerConnectionTest;
			lNazwaharmonogramu.Text = Lang.schedulerName;
			lPowtarzanie.Text	 = Lang.schedulerRepeatEvery;
			lPoczatekO.Text		= Lang.schedulerBeginingAt;
			bUsunHarmonogram.Text = Lang.schedulerDeleteSelected;
			bUsunWszystkie.Text	 = Lang.schedulerDeleteAll;
			bDodajHarmonogram.Text = Lang.schedulerAddSchedule;
			bAnuluj.Text		= Lang.Anuluj;
			bZapiszZmiany.Text	= Lang.schedulerSaveDefined;
			cCzytajTylkoPChr.Text = Lang.czytaj_tylko_PChr;
			cCzytajTylkoPF.Text = Lang.czytaj_tylko_PF;
			
			cParzystosc.Items.Add(Lang.ParzystoscBrak);
			cParzystosc.Items.Add(Lang.ParzystoscNieparzyste);
			cParzystosc.Items.Add(Lang.ParzystoscParzyste);
			cParzystosc.SelectedIndex = 0;
		}
		
		/// <summary>
		/// Both radio buttons use this handler, so it runs twice per switch; each run sets panel
		/// visibility from rPolaczenieRS alone.
		/// </summary>
		private void rPolaczenieRS_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rPolaczenieRS.Checked)
			{
				panelLAN.Visible = false;
				panelRS.Visible = true;
			}
			else
			{
				panelLAN.Visible = true;
				panelRS.Visible = false;
			}
		}
		
		/// <summary>
		/// Port names shown in cPorty; a "USB/" or "BT/" prefix marks a device found through WMI.
		/// </summary>
		List<string> serialPorts = new List<string>();
		
		private void findPorts()
		{
			string[] ports = SerialPort.GetPortNames();
	        serialPorts.Clear();
	        
        	foreach (string port in ports)
        	{
				// Uppercases the name, strips everything except letters, digits and '/', and keeps
				// characters up to the end of the first digit run; for example "com12abc" becomes
				// "COM12ABC" and then "COM12".
				string cleanedPort = Regex.Replace(port.ToUpper(), "[^0-9A-Z/]", "");
				string filteredPort = "";
				bool digitFound = false;
	            for (int i = 0; i < cleanedPort.Length; i++)
	            {
	            	if (digitFound && ! Char.IsDigit(cleanedPort[i]))
	                	break;
	                filteredPort += cleanedPort[i];
	                if (Char.IsDigit(cleanedPort[i]))
	                	digitFound = true;
                }
				serialPorts.Add(filteredPort);
			}
			
			try
			{
				// device name for USB devices: USB\VID_0483&PID_5740\433C18061999
				// device name for COM over BT devices: BTHENUM\{00001101-0000-1000-8000-00805F9B34FB}_LOCALMFG&0000\7&9B7D642&5&D0B53D5E77BA_C00000017
				ManagementObjectSearcher serialPortSearch = new ManagementObjectSearcher("SELECT * FROM WIN32_SerialPort");
		       	// Every property of each WMI serial port is written to the log before it is used.
		       	foreach(ManagementObject itemSerialPortSearch in serialPortSearch.Get())
		       	{
		       		string allValues = "";
		       		foreach(PropertyData p in itemSerialPortSearch.Properties) {
		       			allValues += p.Name + "==" + (p.Value != null ? p.Value.ToString() : "") + "\n";
		       		}
		       		fileFunctions.loguj(allValues);
		       		string deviceName = itemSerialPortSearch["PNPDeviceID"].ToString().ToUpper();
		       		string pnpCaption = itemSerialPortSearch["Name"].ToString().ToUpper();
		       		string pnpId = itemSerialPortSearch["DeviceId"].ToString().ToUpper();
		       		
		       		// Removes the plain name added above, so a port listed by both sources appears
		       		// once, with its prefix if it gets one.
		       		if (serialPorts.Contains(pnpId))
		       		{
		       			serialPorts.Remove(pnpId);
		       		}
		       		// A PNP device ID matching one of three USB vendor IDs gets the "USB/" prefix;
		       		// otherwise a name containing "bluetooth" gets "BT/".
		       		if (Regex.Match(deviceName, "USB.*VID.0483").Success ||
		       		    Regex.Match(deviceName, "USB.*VID.0525").Success ||
		       		    Regex.Match(deviceName, "USB.*VID.C1CA").Success)
		       		{
		       			serialPorts.Add("USB/"+pnpId);
		       		}
		       		else if (pnpCaption.ToLower().IndexOf("bluetooth") >= 0)
		       		{
		       			serialPorts.Add("BT/"+pnpId);
		       		}
		       		else
		       		{
		       			serialPorts.Add(pnpId);
		       		}
		       	}
		       	// Any WMI failure is logged, and the names already gathered from GetPortNames stay
		       	// in the list.
		       	serialPorts.Sort();
			}
			catch(Exception e)
			{
				fileFunctions.loguj(e.ToString());
			}
		}
		
		private void onlineCopyScheduler_Load(object sender, System.EventArgs e)
		{
			findPorts();
			// With no ports at all, serial mode is disabled and LAN is forced.
			if (serialPorts.Count == 0)
			{
				rPolaczenieRS.Enabled = false;
				rPolaczenieLAN.Checked = true;
			}
			else
			{
				// Sorts by length first and then alphabetically, so COM2 comes before COM10 and
				// prefixed names come after shorter plain ones.
				serialPorts.Sort(new Comparison<string> (
			              delegate (string s1, string s2)
			              {
			                if (s1.Length != s2.Length)
			                {
			                  return s1.Length.CompareTo(s2.Length);
			                }
			                else
			                {
			                  return s1.CompareTo(s2);
			                }
			              }
			             ));
				cPorty.Items.Clear();
				cPorty.Items.AddRange(serialPorts.ToArray());
				// The speed is set before the port is selected, because selecting a prefixed port
				// fires cPorty_SelectedIndexChanged and overrides the speed with 115200.
				cPredkosc.Text = cPredkosc.Items[0].ToString();
				cPorty.SelectedIndex = 0;
			}
			tSciezkaDanych.Text = Application.StartupPath;
			
			using (TaskService ts = new TaskService())
			{
				Task[] tasks = ts.FindAllTasks(new Regex("^AS##=", RegexOptions.None), false);
				XmlDocument x = new XmlDocument();
				foreach (Task t in tasks)
				{
					daneZrzutu dz = new daneZrzutu();
					TaskDefinition td = t.Definition;
					// Only the first trigger is examined; if it is not daily, the record keeps its
					// default interval of 1 and a default start time.
					foreach (Trigger trigger in td.Triggers)
					{
						if (trigger.TriggerType == TaskTriggerType.Daily)
						{
							dz.czestosc = ((DailyTrigger)trigger).DaysInterval;
							dz.poczatek = ((DailyTrigger)trigger).StartBoundary;
						}
						break;
					}
					
					// Arguments are read from the task's XML; a task without an Arguments element
					// yields an empty string and a record with default fields.
					x.LoadXml(t.Definition.XmlText);
					XmlNodeList xn = x.GetElementsByTagName("Arguments");
					string args = "";
					if (xn.Count > 0)
						args = xn[0].InnerText;
					
					// Drops the five-character "AS##=" prefix that saving adds to each name.
					dz.nazwa = t.Name.Substring(5);
					// Options are split on single spaces, so any option value containing a space
					// would be cut into pieces.
					string[] args1 = args.Split(' ');
					foreach (string opcja in args1)
					{
						if (opcja.StartsWith("-rs="))
						{
							// "-rs=COM3;9600;N" gives port, speed and parity; a two-part value is
							// accepted with parity left empty, and any other count skips the
							// option.
							string[] args2 = opcja.Substring(4).Split(';');
							if (args2.Length != 2 && args2.Length != 3)
								continue;
							dz.typPolaczenia = daneZrzutu.polaczenieCOM;
							dz.nazwaPortuCOM = args2[0].ToUpper();
							dz.predkoscPolaczeniaCOM = args2[1];
							if (args2.Length == 3)
								dz.parzystosc = args2[2];
						}
						if (opcja.StartsWith("-lan="))
						{
							// "-lan=" must have exactly two parts, host and port; otherwise the
							// option is ignored.
							string[] args2 = opcja.Substring(5).Split(';');
							if (args2.Length != 2)
								continue;
							dz.typPolaczenia = daneZrzutu.polaczenieLAN;
							dz.ipPolaczeniaLAN = args2[0].ToUpper();
							dz.portPolaczeniaLAN = args2[1];
						}
						if (opcja.StartsWith("-path="))
						{
							dz.katalogDanych = opcja.Substring(6);
						}
						if (opcja.Equals("-nopm"))
						{
							dz.tylkoPF = true;
						}
						if (opcja.Equals("-nofm"))
						{
							dz.tylkoPChr = true;
						}
					}
					listaDanychZrzutu.Add(dz);
				}
				// Names are added only after all records are parsed, so list box index i matches
				// record i.
				foreach (daneZrzutu dz in listaDanychZrzutu)
				{
					listaHarmonogramow.Items.Add(dz.nazwa);
				}
				TaskDefinition td2= ts.NewTask();
			}
		}
		
		private void bZmianaSciezkiDanych_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The dialog opens at the current path; the chosen folder also goes into the
				// selected record.
				FolderBrowserDialog fb = new FolderBrowserDialog();
				if (tSciezkaDanych.Text != "")
					fb.SelectedPath = tSciezkaDanych.Text;
				if (fb.ShowDialog(this) == DialogResult.OK)
				{
					tSciezkaDanych.Text = fb.SelectedPath;
					int selectedIndex = listaHarmonogramow.SelectedIndex;
					if (selectedIndex >= 0)
					{
						listaDanychZrzutu[selectedIndex].katalogDanych = fb.SelectedPath;
					}
				}
			}
			catch(Exception ex)
			{
				fileFunctions.loguj(ex.ToString());
				blad(ex.ToString());
			}
		}
		
		/// <summary>
		/// Tests the connection currently shown in the form, not a saved record; a failure is shown
		/// when typPodlaczonejKasy is empty or the unit number is null.
		/// </summary>
		private void bTestPolaczenia_Click(object sender, System.EventArgs e)
		{
			string unitNo = "";
			if (rPolaczenieLAN.Checked)
			{
				if (tIPWifi.Text.Trim() == "")
				{
					tIPWifi.Focus();
					return;
				}
				if (! comm.openSocket(tIPWifi.Text, (int)nPortwifi.Value))
				{
					blad(Lang.Blad + "\n" + comm.wyjscieRaportu);
					return;
				}
				comm.polaczPrzezWifi();
				if (comm.typPodlaczonejKasy == "")
				{
					blad(Lang.Blad_polaczenia + ":\n" + comm.bladPolaczenia);
					return;
				}
				unitNo = comm.numerUnikatowyUrzadzenia;
				if (unitNo != null)
				{
					comm.closeSocket();
					info(Lang.Polaczono_z_urzadzeniem + " " + comm.typPodlaczonejKasy + "\n" + Lang._Numer_unikatowy + ": " + unitNo);
				}
				else
				{
					blad(Lang.Blad_polaczenia + ":\n" + comm.bladPolaczenia);
				}
				return;
			}
			
			string port = cPorty.Text;
			// A port name without '/' sets stxNaRS; a prefix such as "USB/COM5" is stripped to
			// "COM5" before it is passed to the shared connection options.
			comm.stxNaRS = (port.IndexOf('/') < 0);
			if (port.IndexOf('/') > 0)
				port = port.Substring(port.IndexOf('/') + 1);
			connectDialog.opcjePolaczenia.portSzeregowy = port;
			// Int32.Parse assumes cPredkosc holds one of its numeric items.
			connectDialog.opcjePolaczenia.predkosc = Int32.Parse(cPredkosc.Text);
			connectDialog.opcjePolaczenia.parzystosc = cParzystosc.SelectedIndex;
			connectDialog.opcjePolaczenia.typPolaczeniaMux = 0;
			comm.polaczZkasa();
			if (comm.typPodlaczonejKasy == "")
			{
				blad(Lang.Blad_polaczenia + ":\n" + comm.bladPolaczenia);
				return;
			}
			unitNo = comm.numerUnikatowyUrzadzenia;
			if (unitNo != null)
			{
				comm.zamknijPort();
				info(Lang.Polaczono_z_urzadzeniem + " " + comm.typPodlaczonejKasy + "\n" + Lang._Numer_unikatowy + ": " + unitNo);
			}
			else
			{
				blad(Lang.Blad_polaczenia + ":\n" + comm.bladPolaczenia);
			}
		}
		
		private void cPorty_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// USB and Bluetooth ports are fixed to 115200 with speed and parity locked; plain
			// ports unlock both controls.
			if (cPorty.Text.IndexOf("/") > 0)
			{
				cPredkosc.Text = "115200";
				cPredkosc.Enabled = cParzystosc.Enabled = false;
			}
			else
			{
				cPredkosc.Enabled = cParzystosc.Enabled = cParzystosc.Enabled = true;
			}
			// Stores the prefixed display text, such as "USB/COM5", which is the name the saved
			// "-rs=" option carries.
			if (listaHarmonogramow.SelectedIndex >= 0)
			{
				listaDanychZrzutu[listaHarmonogramow.SelectedIndex].nazwaPortuCOM = cPorty.Text;
			}
		}
		
		public void blad(string s)
		{
			MessageBox.Show(this, s, Lang.Blad, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
		
		public void info(string s)
		{
			MessageBox.Show(this, s, Lang.Informacja, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// Closes without touching the scheduler, so every edit made since the form opened is
		/// discarded.
		/// </summary>
		private void bAnuluj_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		
		private void bUsunHarmonogram_Click(object sender, System.EventArgs e)
		{
			int selectedIndex = listaHarmonogramow.SelectedIndex;
			if (selectedIndex < 0)
				return;
			// The record and the list item are removed at the same index to keep the two lists
			// aligned.
			listaDanychZrzutu.RemoveAt(selectedIndex);
			listaHarmonogramow.Items.RemoveAt(selectedIndex);
			Application.DoEvents();
			if (listaHarmonogramow.Items.Count > 0)
				listaHarmonogramow.SelectedIndex = 0;
			wpiszDaneHarmonogramu();
		}
		
		private void bDodajHarmonogram_Click(object sender, System.EventArgs e)
		{
			// Only an empty name is rejected; the text box allows at most 15 characters.
			if (tNazwaHarmonogramu.Text.Trim() == "")
			{
				blad(Lang.schedulerNoNameError);
				tNazwaHarmonogramu.Focus();
				return;
			}
			daneZrzutu dz = new daneZrzutu();
			dz.typPolaczenia = rPolaczenieRS.Checked ? daneZrzutu.polaczenieCOM : daneZrzutu.polaczenieLAN;
			string port = cPorty.Text;
			dz.nazwaPortuCOM = port;
			dz.predkoscPolaczeniaCOM = cPredkosc.Text;
			// Parity index 0 maps to "N", 1 to "O" and 2 to "E"; wpiszDaneHarmonogramu applies the
			// reverse mapping.
			dz.parzystosc = "N";
			if (cParzystosc.SelectedIndex == 1) {
				dz.parzystosc = "O";
			} else if (cParzystosc.SelectedIndex == 2) {
				dz.parzystosc = "E";
			}
			dz.ipPolaczeniaLAN = tIPWifi.Text;
			dz.portPolaczeniaLAN = nPortwifi.Value.ToString();
			dz.katalogDanych = tSciezkaDanych.Text;
			dz.nazwa = tNazwaHarmonogramu.Text;
			dz.czestosc = (int)nPowtarzanie.Value;
			dz.typDMR = cDzienMiesiacRok.SelectedIndex;
			dz.poczatek = dPoczatekHarmonogramu.Value;
			// A memory option counts only when its box is both enabled and checked, so at most one
			// of the two is stored.
			dz.tylkoPChr = cCzytajTylkoPChr.Enabled && cCzytajTylkoPChr.Checked;
			dz.tylkoPF = cCzytajTylkoPF.Enabled && cCzytajTylkoPF.Checked;
			
			listaDanychZrzutu.Add(dz);
			listaHarmonogramow.Items.Add(dz.nazwa);
		}
		
		/// <summary>
		/// Only the in-memory lists are cleared; the scheduler tasks remain until the changes are
		/// saved.
		/// </summary>
		private void bUsunWszystkie_Click(object sender, System.EventArgs e)
		{
			listaHarmonogramow.Items.Clear();
			listaDanychZrzutu.Clear();
		}
		
		/// <summary>
		/// Copies the selected record into the controls. Each assignment can fire a change handler
		/// that writes the value straight back into the same record.
		/// </summary>
		private void wpiszDaneHarmonogramu()
		{
			int selectedIndex = listaHarmonogramow.SelectedIndex;
			if (selectedIndex < 0)
				return;
			daneZrzutu dz = listaDanychZrzutu[selectedIndex];
			cPorty.Text = dz.nazwaPortuCOM;
			cPredkosc.Text = dz.predkoscPolaczeniaCOM;
			cParzystosc.SelectedIndex = 0;
			if (dz.parzystosc.Equals("O")) {
				cParzystosc.SelectedIndex = 1;
			} else if (dz.parzystosc.Equals("E")) {
				cParzystosc.SelectedIndex = 2;
			}
			tIPWifi.Text = dz.ipPolaczeniaLAN;
			nPortwifi.Text = dz.portPolaczeniaLAN;
			// Setting the radio buttons fires rPolaczenieRS_CheckedChanged, which shows the
			// matching panel.
			rPolaczenieRS.Checked = dz.typPolaczenia == daneZrzutu.polaczenieCOM;
			rPolaczenieLAN.Checked = dz.typPolaczenia == daneZrzutu.polaczenieLAN;
			tSciezkaDanych.Text = dz.katalogDanych;
			tNazwaHarmonogramu.Text = dz.nazwa;
			// Clamps to the control's maximum; a loaded interval of 60 is shown as 50, and
			// NPowtarzanieValueChanged then stores 50 in the record.
			nPowtarzanie.Value = dz.czestosc > nPowtarzanie.Maximum ? nPowtarzanie.Maximum : dz.czestosc;
			cDzienMiesiacRok.SelectedIndex = dz.typDMR;
			dPoczatekHarmonogramu.Value = dz.poczatek;
			cCzytajTylkoPChr.Checked = dz.tylkoPChr;
			cCzytajTylkoPF.Checked = dz.tylkoPF;
		}
		
		private void bZapiszZmiany_Click(object sender, System.EventArgs e)
		{
			// The old prefixed tasks are deleted first, so removed or renamed schedules do not
			// survive; each record then becomes one new task.
			using (TaskService ts = new TaskService())
			{
				Task[] tasks = ts.FindAllTasks(new Regex("^AS##=", RegexOptions.None), false);
				foreach (Task t in tasks)
				{
					ts.RootFolder.DeleteTask(t.Name);
				}

				foreach (daneZrzutu dz in listaDanychZrzutu)
				{
					TaskDefinition td = ts.NewTask();
					td.RegistrationInfo.Author = "Example Vendor Ltd.";
					td.RegistrationInfo.Description = Lang.schedulerDescription;
					// Only a daily trigger is written, with czestosc cast to short as the day
					// interval and poczatek as the start.
					td.Triggers.Add (new DailyTrigger() { DaysInterval = (short)dz.czestosc, StartBoundary = dz.poczatek});
					string args = "";
					if (dz.typPolaczenia == daneZrzutu.polaczenieCOM)
					{
						// Produces the same "-rs=port;speed;parity" or "-lan=host;port" format
						// that onlineCopyScheduler_Load parses.
						args += "-rs=" + dz.nazwaPortuCOM + ";"	+ dz.predkoscPolaczeniaCOM + ";" + dz.parzystosc;
					} else
					{
						args += "-lan=" + dz.ipPolaczeniaLAN + ";"	+ dz.portPolaczeniaLAN;
					}
					// "-nofm" takes precedence; "-nopm" is written only when only-PChr is not set.
					if (dz.tylkoPChr)
						args += " -nofm";
					else if (dz.tylkoPF)
						args += " -nopm";
					if (dz.katalogDanych != "") {
						// The loader splits on spaces, so the path is passed through GetShortPath
						// before it goes on the command line.
						args += " -path=" + fileFunctions.GetShortPath(dz.katalogDanych);
					}
					// The executable path is quoted, and the task runs with the application's
					// startup folder as its working directory.
					td.Actions.Add(new ExecAction("\"" + Application.StartupPath + "\\ocr.exe\"", args, Application.StartupPath));
					// The "AS##=" prefix is what the load and delete searches match on.
					ts.RootFolder.RegisterTaskDefinition(@"AS##=" + dz.nazwa, td);
				}
			}
			info(Lang.schedulerChangesSaved);
			this.Close();
		}
		
		private void listaHarmonogramow_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			wpiszDaneHarmonogramu();
		}
		
		/// <summary>
		/// Index 1 opens a days panel and index 2 a months panel beside the combo, placed in screen
		/// coordinates; cancelling either resets the selection to 0.
		/// </summary>
		private void cDzienMiesiacRok_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (cDzienMiesiacRok.SelectedIndex == 1)
			{
				daysPanel dp = new daysPanel();
				dp.Location = this.PointToScreen(new Point(cDzienMiesiacRok.Location.X + cDzienMiesiacRok.Size.Width + 5, cDzienMiesiacRok.Location.Y));
				if (dp.ShowDialog(this) == DialogResult.Cancel)
					cDzienMiesiacRok.SelectedIndex = 0;
			} else if (cDzienMiesiacRok.SelectedIndex == 2)
			{
				monthsPanel mp = new monthsPanel();
				mp.Location = this.PointToScreen(new Point(cDzienMiesiacRok.Location.X + cDzienMiesiacRok.Size.Width + 5, cDzienMiesiacRok.Location.Y));
				if (mp.ShowDialog(this) == DialogResult.Cancel)
					cDzienMiesiacRok.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Commas become dots, so "a,b,c,d" is stored as "a.b.c.d"; the value is written to the
		/// selected record only when focus leaves the box.
		/// </summary>
		void TIPWifiLeave(object sender, System.EventArgs e)
		{
			tIPWifi.Text = tIPWifi.Text.Replace(',', '.');
			if (listaHarmonogramow.SelectedIndex >= 0)
			{
				listaDanychZrzutu[listaHarmonogramow.SelectedIndex].ipPolaczeniaLAN = tIPWifi.Text;
			}
		}
		
		/// <summary>
		/// This handler and the three below follow one pattern: with a schedule selected, copy the
		/// control value into that record; with none selected, do nothing.
		/// </summary>
		void NPowtarzanieValueChanged(object sender, System.EventArgs e)
		{
			if (listaHarmonogramow.SelectedIndex >= 0)
			{
				listaDanychZrzutu[listaHarmonogramow.SelectedIndex].czestosc = (int)nPowtarzanie.Value;
			}
		}
		
		void DPoczatekHarmonogramuValueChanged(object sender, System.EventArgs e)
		{
			if (listaHarmonogramow.SelectedIndex >= 0)
			{
				listaDanychZrzutu[listaHarmonogramow.SelectedIndex].poczatek = dPoczatekHarmonogramu.Value;
			}
		}
		
		void NPortwifiValueChanged(object sender, System.EventArgs e)
		{
			if (listaHarmonogramow.SelectedIndex >= 0)
			{
				listaDanychZrzutu[listaHarmonogramow.SelectedIndex].portPolaczeniaLAN = nPortwifi.Value.ToString();
			}
		}
		
		void CPredkoscSelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (listaHarmonogramow.SelectedIndex >= 0)
			{
				listaDanychZrzutu[listaHarmonogramow.SelectedIndex].predkoscPolaczeniaCOM = cPredkosc.Text;
			}
		}
		
		/// <summary>
		/// Keeps the two memory options exclusive: checking one disables the other, and unchecking
		/// it enables both again.
		/// </summary>
		void ustawPamieci() {
			cCzytajTylkoPChr.Enabled = true;
			cCzytajTylkoPF.Enabled = true;
			if (cCzytajTylkoPF.Checked) {
				cCzytajTylkoPChr.Enabled = false;
			}
			if (cCzytajTylkoPChr.Checked) {
				cCzytajTylkoPF.Enabled = false;
			}
		}
		
		void cCzytajTylkoPFCheckedChanged(object sender, System.EventArgs e)
		{
			ustawPamieci();
		}
		
		void cczytajTylkoPChrCheckedChanged(object sender, System.EventArgs e)
		{
			ustawPamieci();
		}
		
	/// <summary>
	/// Disposes the designer container when disposing is true, then passes the call to the base
	/// form.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		if( disposing )
		{
			if (components != null)
			{
				components.Dispose();
			}
		}
		base.Dispose( disposing );
	}
		#region Windows Form Designer generated code
		private System.Windows.Forms.Panel panelLAN;
		private System.Windows.Forms.NumericUpDown nPortwifi;
		private System.Windows.Forms.Label lPortwifi;
		private System.Windows.Forms.TextBox tIPWifi;
		private System.Windows.Forms.Label lIPwifi;
		private System.Windows.Forms.Button bTestPolaczenia;
		private System.Windows.Forms.Button bZmianaSciezkiDanych;
		private System.Windows.Forms.Label lSciezkaDanych;
		private System.Windows.Forms.TextBox tSciezkaDanych;
		private System.Windows.Forms.Label lNazwaharmonogramu;
		private System.Windows.Forms.TextBox tNazwaHarmonogramu;
		private System.Windows.Forms.Label lPowtarzanie;
		private System.Windows.Forms.NumericUpDown nPowtarzanie;
		private System.Windows.Forms.ComboBox cDzienMiesiacRok;
		private System.Windows.Forms.Label lPoczatekO;
		private System.Windows.Forms.DateTimePicker dPoczatekHarmonogramu;
		private System.Windows.Forms.Button bUsunHarmonogram;
		private System.Windows.Forms.Button bDodajHarmonogram;
		private System.Windows.Forms.Button bUsunWszystkie;
		private System.Windows.Forms.Button bAnuluj;
		private System.Windows.Forms.Button bZapiszZmiany;
		private System.Windows.Forms.ListBox listaHarmonogramow;
		private System.Windows.Forms.Label labelPort;
		private System.Windows.Forms.ComboBox cPorty;
		private System.Windows.Forms.Label labelPredkosc;
		private System.Windows.Forms.ComboBox cPredkosc;
		private System.Windows.Forms.Label labelParzystosc;
		private System.Windows.Forms.ComboBox cParzystosc;
		private System.Windows.Forms.CheckBox cCzytajTylkoPF;
		private System.Windows.Forms.CheckBox cCzytajTylkoPChr;

		/// <summary>
		/// Designer layout. It wires the event handlers, starts in serial mode with the LAN panel
		/// hidden, limits the LAN port to 1..65535 with a default of 1001, and sets bAnuluj as the
		/// cancel button.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.bTestPolaczenia = new System.Windows.Forms.Button();
			this.bZmianaSciezkiDanych = new System.Windows.Forms.Button();
			this.lSciezkaDanych = new System.Windows.Forms.Label();
			this.tSciezkaDanych = new System.Windows.Forms.TextBox();
			this.panelLAN = new System.Windows.Forms.Panel();
			this.nPortwifi = new System.Windows.Forms.NumericUpDown();
			this.lPortwifi = new System.Windows.Forms.Label();
			this.tIPWifi = new System.Windows.Forms.TextBox();
			this.lIPwifi = new System.Windows.Forms.Label();
			this.panelRS = new System.Windows.Forms.Panel();
			this.labelParzystosc = new System.Windows.Forms.Label();
			this.cParzystosc = new System.Windows.Forms.ComboBox();
			this.labelPort = new System.Windows.Forms.Label();
			this.cPorty = new System.Windows.Forms.ComboBox();
			this.labelPredkosc = new System.Windows.Forms.Label();
			this.cPredkosc = new System.Windows.Forms.ComboBox();
			this.rPolaczenieLAN = new System.Windows.Forms.RadioButton();
			this.rPolaczenieRS = new System.Windows.Forms.RadioButton();
			this.listaHarmonogramow = new System.Windows.Forms.ListBox();
			this.lNazwaharmonogramu = new System.Windows.Forms.Label();
			this.tNazwaHarmonogramu = new System.Windows.Forms.TextBox();
			this.lPowtarzanie = new System.Windows.Forms.Label();
			this.nPowtarzanie = new System.Windows.Forms.NumericUpDown();
			this.cDzienMiesiacRok = new System.Windows.Forms.ComboBox();
			this.lPoczatekO = new System.Windows.Forms.Label();
			this.dPoczatekHarmonogramu = new System.Windows.Forms.DateTimePicker();
			this.bUsunHarmonogram = new System.Windows.Forms.Button();
			this.bDodajHarmonogram = new System.Windows.Forms.Button();
			this.bUsunWszystkie = new System.Windows.Forms.Button();
			this.bAnuluj = new System.Windows.Forms.Button();
			this.bZapiszZmiany = new System.Windows.Forms.Button();
			this.cCzytajTylkoPF = new System.Windows.Forms.CheckBox();
			this.cCzytajTylkoPChr = new System.Windows.Forms.CheckBox();
			this.panel1.SuspendLayout();
			this.panelLAN.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nPortwifi)).BeginInit();
			this.panelRS.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nPowtarzanie)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
									| System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.Controls.Add(this.cCzytajTylkoPChr);
			this.panel1.Controls.Add(this.cCzytajTylkoPF);
			this.panel1.Controls.Add(this.bTestPolaczenia);
			this.panel1.Controls.Add(this.bZmianaSciezkiDanych);
			this.panel1.Controls.Add(this.lSciezkaDanych);
			this.panel1.Controls.Add(this.tSciezkaDanych);
			this.panel1.Controls.Add(this.panelLAN);
			this.panel1.Controls.Add(this.panelRS);
			this.panel1.Controls.Add(this.rPolaczenieLAN);
			this.panel1.Controls.Add(this.rPolaczenieRS);
			this.panel1.Controls.Add(this.listaHarmonogramow);
			this.panel1.Location = new System.Drawing.Point(3, 3);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(422, 291);
			this.panel1.TabIndex = 0;
			// 
			// bTestPolaczenia
			// 
			this.bTestPolaczenia.Location = new System.Drawing.Point(151, 206);
			this.bTestPolaczenia.Name = "bTestPolaczenia";
			this.bTestPolaczenia.Size = new System.Drawing.Size(108, 23);
			this.bTestPolaczenia.TabIndex = 8;
			this.bTestPolaczenia.Text = "&Test połączenia";
			this.bTestPolaczenia.UseVisualStyleBackColor = true;
			this.bTestPolaczenia.Click += new System.EventHandler(this.bTestPolaczenia_Click);
			// 
			// bZmianaSciezkiDanych
			// 
			this.bZmianaSciezkiDanych.Location = new System.Drawing.Point(374, 169);
			this.bZmianaSciezkiDanych.Name = "bZmianaSciezkiDanych";
			this.bZmianaSciezkiDanych.Size = new System.Drawing.Size(29, 23);
			this.bZmianaSciezkiDanych.TabIndex = 7;
			this.bZmianaSciezkiDanych.Text = "...";
			this.bZmianaSciezkiDanych.UseVisualStyleBackColor = true;
			this.bZmianaSciezkiDanych.Click += new System.EventHandler(this.bZmianaSciezkiDanych_Click);
			// 
			// lSciezkaDanych
			// 
			this.lSciezkaDanych.AutoSize = true;
			this.lSciezkaDanych.Location = new System.Drawing.Point(151, 155);
			this.lSciezkaDanych.Name = "lSciezkaDanych";
			this.lSciezkaDanych.Size = new System.Drawing.Size(83, 13);
			this.lSciezkaDanych.TabIndex = 6;
			this.lSciezkaDanych.Text = "Ścieżka danych";
			// 
			// tSciezkaDanych
			// 
			this.tSciezkaDanych.Location = new System.Drawing.Point(151, 171);
			this.tSciezkaDanych.Name = "tSciezkaDanych";
			this.tSciezkaDanych.Size = new System.Drawing.Size(212, 20);
			this.tSciezkaDanych.TabIndex = 5;
			// 
			// panelLAN
			// 
			this.panelLAN.Controls.Add(this.nPortwifi);
			this.panelLAN.Controls.Add(this.lPortwifi);
			this.panelLAN.Controls.Add(this.tIPWifi);
			this.panelLAN.Controls.Add(this.lIPwifi);
			this.panelLAN.Location = new System.Drawing.Point(141, 38);
			this.panelLAN.Name = "panelLAN";
			this.panelLAN.Size = new System.Drawing.Size(262, 101);
			this.panelLAN.TabIndex = 4;
			this.panelLAN.Visible = false;
			// 
			// nPortwifi
			// 
			this.nPortwifi.Location = new System.Drawing.Point(75, 61);
			this.nPortwifi.Maximum = new decimal(new int[] {
			65535,
			0,
			0,
			0});
			this.nPortwifi.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.nPortwifi.Name = "nPortwifi";
			this.nPortwifi.Size = new System.Drawing.Size(120, 20);
			this.nPortwifi.TabIndex = 17;
			this.nPortwifi.Value = new decimal(new int[] {
			1001,
			0,
			0,
			0});
			this.nPortwifi.ValueChanged += new System.EventHandler(this.NPortwifiValueChanged);
			// 
			// lPortwifi
			// 
			this.lPortwifi.AutoSize = true;
			this.lPortwifi.Location = new System.Drawing.Point(14, 63);
			this.lPortwifi.Name = "lPortwifi";
			this.lPortwifi.Size = new System.Drawing.Size(26, 13);
			this.lPortwifi.TabIndex = 16;
			this.lPortwifi.Text = "Port";
			// 
			// tIPWifi
			// 
			this.tIPWifi.Location = new System.Drawing.Point(74, 28);
			this.tIPWifi.Name = "tIPWifi";
			this.tIPWifi.Size = new System.Drawing.Size(148, 20);
			this.tIPWifi.TabIndex = 15;
			this.tIPWifi.Leave += new System.EventHandler(this.TIPWifiLeave);
			// 
			// lIPwifi
			// 
			this.lIPwifi.AutoSize = true;
			this.lIPwifi.Location = new System.Drawing.Point(14, 35);
			this.lIPwifi.Name = "lIPwifi";
			this.lIPwifi.Size = new System.Drawing.Size(17, 13);
			this.lIPwifi.TabIndex = 14;
			this.lIPwifi.Text = "IP";
			// 
			// panelRS
			// 
			this.panelRS.Controls.Add(this.labelParzystosc);
			this.panelRS.Controls.Add(this.cParzystosc);
			this.panelRS.Controls.Add(this.labelPort);
			this.panelRS.Controls.Add(this.cPorty);
			this.panelRS.Controls.Add(this.labelPredkosc);
			this.panelRS.Controls.Add(this.cPredkosc);
			this.panelRS.Location = new System.Drawing.Point(146, 38);
			this.panelRS.Name = "panelRS";
			this.panelRS.Size = new System.Drawing.Size(262, 87);
			this.panelRS.TabIndex = 3;
			// 
			// labelParzystosc
			// 
			this.labelParzystosc.AutoSize = true;
			this.labelParzystosc.Location = new System.Drawing.Point(16, 66);
			this.labelParzystosc.Name = "labelParzystosc";
			this.labelParzystosc.Size = new System.Drawing.Size(58, 13);
			this.labelParzystosc.TabIndex = 19;
			this.labelParzystosc.Text = "Parzystość";
			// 
			// cParzystosc
			// 
			this.cParzystosc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cParzystosc.FormattingEnabled = true;
			this.cParzystosc.Location = new System.Drawing.Point(130, 63);
			this.cParzystosc.Name = "cParzystosc";
			this.cParzystosc.Size = new System.Drawing.Size(121, 21);
			this.cParzystosc.TabIndex = 20;
			// 
			// labelPort
			// 
			this.labelPort.AutoSize = true;
			this.labelPort.Location = new System.Drawing.Point(16, 17);
			this.labelPort.Name = "labelPort";
			this.labelPort.Size = new System.Drawing.Size(26, 13);
			this.labelPort.TabIndex = 18;
			this.labelPort.Text = "Port";
			// 
			// cPorty
			// 
			this.cPorty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cPorty.FormattingEnabled = true;
			this.cPorty.Location = new System.Drawing.Point(130, 9);
			this.cPorty.Name = "cPorty";
			this.cPorty.Size = new System.Drawing.Size(121, 21);
			this.cPorty.TabIndex = 17;
			this.cPorty.SelectedIndexChanged += new System.EventHandler(this.cPorty_SelectedIndexChanged);
			// 
			// labelPredkosc
			// 
			this.labelPredkosc.AutoSize = true;
			this.labelPredkosc.Location = new System.Drawing.Point(16, 39);
			this.labelPredkosc.Name = "labelPredkosc";
			this.labelPredkosc.Size = new System.Drawing.Size(108, 13);
			this.labelPredkosc.TabIndex = 15;
			this.labelPredkosc.Text = "Prędkość połączenia";
			// 
			// cPredkosc
			// 
			this.cPredkosc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cPredkosc.FormattingEnabled = true;
			this.cPredkosc.Items.AddRange(new object[] {
			"9600",
			"19200",
			"28800",
			"38400",
			"57600",
			"115200"});
			this.cPredkosc.Location = new System.Drawing.Point(130, 36);
			this.cPredkosc.Name = "cPredkosc";
			this.cPredkosc.Size = new System.Drawing.Size(121, 21);
			this.cPredkosc.TabIndex = 16;
			this.cPredkosc.SelectedIndexChanged += new System.EventHandler(this.CPredkoscSelectedIndexChanged);
			// 
			// rPolaczenieLAN
			// 
			this.rPolaczenieLAN.AutoSize = true;
			this.rPolaczenieLAN.Location = new System.Drawing.Point(305, 18);
			this.rPolaczenieLAN.Name = "rPolaczenieLAN";
			this.rPolaczenieLAN.Size = new System.Drawing.Size(103, 17);
			this.rPolaczenieLAN.TabIndex = 2;
			this.rPolaczenieLAN.TabStop = true;
			this.rPolaczenieLAN.Text = "Połączenie LAN";
			this.rPolaczenieLAN.UseVisualStyleBackColor = true;
			this.rPolaczenieLAN.CheckedChanged += new System.EventHandler(this.rPolaczenieRS_CheckedChanged);
			// 
			// rPolaczenieRS
			// 
			this.rPolaczenieRS.AutoSize = true;
			this.rPolaczenieRS.Checked = true;
			this.rPolaczenieRS.Location = new System.Drawing.Point(153, 18);
			this.rPolaczenieRS.Name = "rPolaczenieRS";
			this.rPolaczenieRS.Size = new System.Drawing.Size(124, 17);
			this.rPolaczenieRS.TabIndex = 1;
			this.rPolaczenieRS.TabStop = true;
			this.rPolaczenieRS.Text = "Połączenie USB/RS";
			this.rPolaczenieRS.UseVisualStyleBackColor = true;
			this.rPolaczenieRS.CheckedChanged += new System.EventHandler(this.rPolaczenieRS_CheckedChanged);
			// 
			// listaHarmonogramow
			// 
			this.listaHarmonogramow.FormattingEnabled = true;
			this.listaHarmonogramow.Location = new System.Drawing.Point(0, 0);
			this.listaHarmonogramow.Name = "listaHarmonogramow";
			this.listaHarmonogramow.Size = new System.Drawing.Size(135, 264);
			this.listaHarmonogramow.TabIndex = 0;
			this.listaHarmonogramow.SelectedIndexChanged += new System.EventHandler(this.listaHarmonogramow_SelectedIndexChanged);
			// 
			// lNazwaharmonogramu
			// 
			this.lNazwaharmonogramu.AutoSize = true;
			this.lNazwaharmonogramu.Location = new System.Drawing.Point(14, 303);
			this.lNazwaharmonogramu.Name = "lNazwaharmonogramu";
			this.lNazwaharmonogramu.Size = new System.Drawing.Size(40, 13);
			this.lNazwaharmonogramu.TabIndex = 1;
			this.lNazwaharmonogramu.Text = "Nazwa";
			// 
			// tNazwaHarmonogramu
			// 
			this.tNazwaHarmonogramu.Location = new System.Drawing.Point(70, 300);
			this.tNazwaHarmonogramu.MaxLength = 15;
			this.tNazwaHarmonogramu.Name = "tNazwaHarmonogramu";
			this.tNazwaHarmonogramu.Size = new System.Drawing.Size(203, 20);
			this.tNazwaHarmonogramu.TabIndex = 2;
			// 
			// lPowtarzanie
			// 
			this.lPowtarzanie.AutoSize = true;
			this.lPowtarzanie.Location = new System.Drawing.Point(14, 343);
			this.lPowtarzanie.Name = "lPowtarzanie";
			this.lPowtarzanie.Size = new System.Drawing.Size(97, 13);
			this.lPowtarzanie.TabIndex = 3;
			this.lPowtarzanie.Text = "Powtarzanie co dni";
			// 
			// nPowtarzanie
			// 
			this.nPowtarzanie.Location = new System.Drawing.Point(136, 336);
			this.nPowtarzanie.Maximum = new decimal(new int[] {
			50,
			0,
			0,
			0});
			this.nPowtarzanie.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.nPowtarzanie.Name = "nPowtarzanie";
			this.nPowtarzanie.Size = new System.Drawing.Size(68, 20);
			this.nPowtarzanie.TabIndex = 4;
			this.nPowtarzanie.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.nPowtarzanie.ValueChanged += new System.EventHandler(this.NPowtarzanieValueChanged);
			// 
			// cDzienMiesiacRok
			// 
			this.cDzienMiesiacRok.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cDzienMiesiacRok.FormattingEnabled = true;
			this.cDzienMiesiacRok.Items.AddRange(new object[] {
			"dzień/dni",
			"tydzień/tygodnie",
			"miesiąc/miesiące"});
			this.cDzienMiesiacRok.Location = new System.Drawing.Point(219, 335);
			this.cDzienMiesiacRok.Name = "cDzienMiesiacRok";
			this.cDzienMiesiacRok.Size = new System.Drawing.Size(105, 21);
			this.cDzienMiesiacRok.TabIndex = 5;
			this.cDzienMiesiacRok.Visible = false;
			this.cDzienMiesiacRok.SelectedIndexChanged += new System.EventHandler(this.cDzienMiesiacRok_SelectedIndexChanged);
			// 
			// lPoczatekO
			// 
			this.lPoczatekO.AutoSize = true;
			this.lPoczatekO.Location = new System.Drawing.Point(14, 376);
			this.lPoczatekO.Name = "lPoczatekO";
			this.lPoczatekO.Size = new System.Drawing.Size(64, 13);
			this.lPoczatekO.TabIndex = 6;
			this.lPoczatekO.Text = "Początek o:";
			// 
			// dPoczatekHarmonogramu
			// 
			this.dPoczatekHarmonogramu.CustomFormat = "dd.MM.yyyy, HH:mm";
			this.dPoczatekHarmonogramu.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dPoczatekHarmonogramu.Location = new System.Drawing.Point(109, 370);
			this.dPoczatekHarmonogramu.Name = "dPoczatekHarmonogramu";
			this.dPoczatekHarmonogramu.Size = new System.Drawing.Size(200, 20);
			this.dPoczatekHarmonogramu.TabIndex = 7;
			this.dPoczatekHarmonogramu.ValueChanged += new System.EventHandler(this.DPoczatekHarmonogramuValueChanged);
			// 
			// bUsunHarmonogram
			// 
			this.bUsunHarmonogram.Location = new System.Drawing.Point(37, 407);
			this.bUsunHarmonogram.Name = "bUsunHarmonogram";
			this.bUsunHarmonogram.Size = new System.Drawing.Size(176, 23);
			this.bUsunHarmonogram.TabIndex = 8;
			this.bUsunHarmonogram.Text = "&Usuń zaznaczony harmonogram";
			this.bUsunHarmonogram.UseVisualStyleBackColor = true;
			this.bUsunHarmonogram.Click += new System.EventHandler(this.bUsunHarmonogram_Click);
			// 
			// bDodajHarmonogram
			// 
			this.bDodajHarmonogram.Location = new System.Drawing.Point(252, 407);
			this.bDodajHarmonogram.Name = "bDodajHarmonogram";
			this.bDodajHarmonogram.Size = new System.Drawing.Size(161, 23);
			this.bDodajHarmonogram.TabIndex = 9;
			this.bDodajHarmonogram.Text = "&Dodaj harmonogram";
			this.bDodajHarmonogram.UseVisualStyleBackColor = true;
			this.bDodajHarmonogram.Click += new System.EventHandler(this.bDodajHarmonogram_Click);
			// 
			// bUsunWszystkie
			// 
			this.bUsunWszystkie.Location = new System.Drawing.Point(37, 449);
			this.bUsunWszystkie.Name = "bUsunWszystkie";
			this.bUsunWszystkie.Size = new System.Drawing.Size(176, 23);
			this.bUsunWszystkie.TabIndex = 10;
			this.bUsunWszystkie.Text = "U&suń wszystkie harmonogramy";
			this.bUsunWszystkie.UseVisualStyleBackColor = true;
			this.bUsunWszystkie.Click += new System.EventHandler(this.bUsunWszystkie_Click);
			// 
			// bAnuluj
			// 
			this.bAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bAnuluj.Location = new System.Drawing.Point(57, 519);
			this.bAnuluj.Name = "bAnuluj";
			this.bAnuluj.Size = new System.Drawing.Size(75, 23);
			this.bAnuluj.TabIndex = 11;
			this.bAnuluj.Text = "&Anuluj";
			this.bAnuluj.UseVisualStyleBackColor = true;
			this.bAnuluj.Click += new System.EventHandler(this.bAnuluj_Click);
			// 
			// bZapiszZmiany
			// 
			this.bZapiszZmiany.Location = new System.Drawing.Point(220, 519);
			this.bZapiszZmiany.Name = "bZapiszZmiany";
			this.bZapiszZmiany.Size = new System.Drawing.Size(193, 23);
			this.bZapiszZmiany.TabIndex = 12;
			this.bZapiszZmiany.Text = "&Zapisz zdefiniowane harmonogramy";
			this.bZapiszZmiany.UseVisualStyleBackColor = true;
			this.bZapiszZmiany.Click += new System.EventHandler(this.bZapiszZmiany_Click);
			// 
			// cCzytajTylkoPF
			// 
			this.cCzytajTylkoPF.AutoSize = true;
			this.cCzytajTylkoPF.Location = new System.Drawing.Point(151, 247);
			this.cCzytajTylkoPF.Name = "cCzytajTylkoPF";
			this.cCzytajTylkoPF.Size = new System.Drawing.Size(155, 17);
			this.cCzytajTylkoPF.TabIndex = 13;
			this.cCzytajTylkoPF.Text = "Czytaj tylko pamięć fiskalną";
			this.cCzytajTylkoPF.UseVisualStyleBackColor = true;
			this.cCzytajTylkoPF.CheckedChanged += new System.EventHandler(this.cCzytajTylkoPFCheckedChanged);
			// 
			// cCzytajTylkoPChr
			// 
			this.cCzytajTylkoPChr.AutoSize = true;
			this.cCzytajTylkoPChr.Location = new System.Drawing.Point(151, 270);
			this.cCzytajTylkoPChr.Name = "cczytajTylkoPChr";
			this.cCzytajTylkoPChr.Size = new System.Drawing.Size(166, 17);
			this.cCzytajTylkoPChr.TabIndex = 14;
			this.cCzytajTylkoPChr.Text = "Czytaj tylko pamięć chronioną";
			this.cCzytajTylkoPChr.UseVisualStyleBackColor = true;
			this.cCzytajTylkoPChr.CheckedChanged += new System.EventHandler(this.cczytajTylkoPChrCheckedChanged);
			// 
			// onlineCopyScheduler
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.CancelButton = this.bAnuluj;
			this.ClientSize = new System.Drawing.Size(423, 552);
			this.Controls.Add(this.bZapiszZmiany);
			this.Controls.Add(this.bAnuluj);
			this.Controls.Add(this.bUsunWszystkie);
			this.Controls.Add(this.bDodajHarmonogram);
			this.Controls.Add(this.bUsunHarmonogram);
			this.Controls.Add(this.dPoczatekHarmonogramu);
			this.Controls.Add(this.lPoczatekO);
			this.Controls.Add(this.cDzienMiesiacRok);
			this.Controls.Add(this.nPowtarzanie);
			this.Controls.Add(this.lPowtarzanie);
			this.Controls.Add(this.tNazwaHarmonogramu);
			this.Controls.Add(this.lNazwaharmonogramu);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "onlineCopyScheduler";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "harmonogram";
			this.Load += new System.EventHandler(this.onlineCopyScheduler_Load);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panelLAN.ResumeLayout(false);
			this.panelLAN.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nPortwifi)).EndInit();
			this.panelRS.ResumeLayout(false);
			this.panelRS.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nPowtarzanie)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
