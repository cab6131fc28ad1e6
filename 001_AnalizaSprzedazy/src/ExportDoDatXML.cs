/*
 * Windows Forms dialog that collects a protected-memory file, an optional fiscal-memory file, an
 * output folder and option flags, then runs memconv.exe from the program folder with a command
 * line built from them, echoing its standard output and error into the read-only text box. Load
 * restores the saved settings and attaches the process handlers once. The Start click saves the
 * settings, validates the inputs, starts the process and disables the browse and start buttons.
 * Exited enables them again and reports the exit code. The trwaKonwersja flag links the click
 * handler, Exited and FormClosing, so the dialog cannot close while a conversion runs.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using static AnalizaSprzedazy.comm;

namespace AnalizaSprzedazy {
    public class ExportDoDatXML : Form {
        /// <summary>
        /// Set to true only after the process has started and back to false in process_Exited;
        /// FormClosing cancels closing while it is true.
        /// </summary>
        bool trwaKonwersja;

        System.ComponentModel.IContainer components;
        /// <summary>
        /// One Process object is reused for every run, so its event handlers are attached once in
        /// Load and not again before each Start.
        /// </summary>
        System.Diagnostics.Process process = new System.Diagnostics.Process();
        RichTextBox rtb;
        Button bUruchomKonwersje;
        Button bPF;
        TextBox tPF;
        Label lSciezkaPamieciFiskalnej;
        Button bSciezka;
        TextBox tSciezka;
        Label lSciezkaWyjsciowa;
        CheckBox cPrzyrostowo;
        Label lPlikPamieciChronionej;
        TextBox tPchr;
        Button bPchr;
        CheckBox cDaneZKasyWirtualnej;
        CheckBox cTextBezKodow;

        public ExportDoDatXML() {
            InitializeComponent();
            Text = Lang.eksport_do_dat_xml.Replace("&", "");
            lSciezkaWyjsciowa.Text = Lang.sciezka_wyjsciowa;
            lSciezkaPamieciFiskalnej.Text = Lang.plik_pamieci_fiskalnej;
            cPrzyrostowo.Text = Lang.przyrostowo;
            bUruchomKonwersje.Text = Lang.uruchom_konwersje;
            lPlikPamieciChronionej.Text = Lang.plik_pamieci_chronionej;
            cTextBezKodow.Text = Lang.tekst_w_prostej_postaci;
        }

        void bUruchomKonwersje_Click(object sender, EventArgs e) {
            // Settings are saved before any validation, so values from a failed attempt are still
            // restored the next time the dialog loads.
            rejestr.zapisRejestru("conversionInc", cPrzyrostowo.Checked ? "1" : "0");
            rejestr.zapisRejestru("conversionPMFile", tPchr.Text);
            rejestr.zapisRejestru("conversionPath", tSciezka.Text);
            rejestr.zapisRejestru("conversionFMFile", tPF.Text);
            rejestr.zapisRejestru("conversionTextPlain", cTextBezKodow.Checked ? "1" : "0");

            // A null result stops the run before any file checks or output clearing.
            Telnelix.MemSerivice ms = Form1.tenObiekt.sprawdzMemService(cDaneZKasyWirtualnej.Checked);
            if (ms == null) return;

            try {
                // Stops asynchronous reading left over from an earlier run; on the first run no
                // reading has started, these calls throw InvalidOperationException, and the empty
                // catch ignores it.
                process.CancelErrorRead();
                process.CancelOutputRead();
            }
            catch { }

            rtb.Text = "";

            if (!File.Exists(Application.StartupPath + "\\memconv.exe")) {
                Form1.tenObiekt.blad(Lang.brak_memconv);
                return;
            }

            string argumenty;

            string PMPath = tPchr.Text;
            // The protected-memory file is required; the fiscal-memory file below is optional and
            // only checked when its box is not empty.
            if (!File.Exists(PMPath)) {
                Form1.tenObiekt.blad(Lang.plik_pamieci_chronionej_nie_istnieje);
                return;
            }
            // Each path is wrapped in quotes, e.g. C:\b\PM_1.bin gives ---nw
            // -plik="C:\b\PM_1.bin".
            argumenty = "---nw -plik=\"" + PMPath + "\"";

            string FMPath = tPF.Text;
            if (!string.IsNullOrEmpty(FMPath)) {
                if (!File.Exists(FMPath)) {
                    Form1.tenObiekt.blad(Lang.plik_pamieci_fiskalnej_nie_istnieje);
                    return;
                }
                argumenty += " -pf=\"" + FMPath + "\"";
            }

            // Quotes are stripped and one trailing backslash is cut, because a backslash before
            // the closing quote would escape it under Windows argument parsing: C:\out\ becomes
            // -sciezka="C:\out". An empty folder leaves the option out.
            string SciezkaWyjsciowa = tSciezka.Text.Replace("\"", "");
            if (SciezkaWyjsciowa.EndsWith("\\")) SciezkaWyjsciowa = SciezkaWyjsciowa.Substring(0, SciezkaWyjsciowa.Length-1);
            if (!string.IsNullOrEmpty(SciezkaWyjsciowa)) argumenty += " -sciezka=\"" + SciezkaWyjsciowa + "\"";

            // -a is passed when the incremental box is unchecked, so incremental mode is the
            // absence of the flag.
            if (!cPrzyrostowo.Checked) argumenty += " -a";
            if (cDaneZKasyWirtualnej.Checked) argumenty += " -kw";
            if (cTextBezKodow.Checked) argumenty += " -text";

            // memconv is started from the program's folder, where Windows finds the bare name;
            // Mono would look only in the current folder.
            process.StartInfo.FileName = Path.Combine(Application.StartupPath, "memconv.exe");
            process.StartInfo.Arguments = argumenty;

            // Shell execution must be off for stdout and stderr to be redirected.
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.RedirectStandardError = true;
            process.StartInfo.RedirectStandardOutput = true;
            process.Start();
            process.BeginErrorReadLine();
            process.BeginOutputReadLine();

            // Only the buttons are disabled; the text boxes and check boxes stay editable during
            // the run.
            bUruchomKonwersje.Enabled = bSciezka.Enabled = bPchr.Enabled = bPF.Enabled = false;
            trwaKonwersja = true;
        }

        delegate void dodajTekstDelegate(string s);

        /// <summary>
        /// Called on thread-pool threads by the output handlers and process_Exited, so it
        /// re-invokes itself synchronously on the UI thread before touching the text box.
        /// </summary>
        public void dodajText(string s) {
            if (rtb.InvokeRequired) {
                dodajTekstDelegate d = new dodajTekstDelegate(dodajText);
                rtb.Invoke(d, new object[] { s });
            }
            else if (rtb != null) {
                rtb.AppendText(s);
                rtb.ScrollToCaret();
            }
        }

        void process_Exited(object sender, EventArgs e) {
            // Exited can come before the last output lines: they are all shown before the dialog may close.
            process.WaitForExit();
            trwaKonwersja = false;
            // Exited runs off the UI thread, so the buttons are enabled through Invoke.
            Invoke(new MethodInvoker(() => bUruchomKonwersje.Enabled = bSciezka.Enabled = bPchr.Enabled = bPF.Enabled = true));
            if (process.ExitCode != 0)
                dodajText(string.Format("Koniec programu, kod wyjścia: {0}\n", process.ExitCode.ToString()));
            else dodajText("Koniec konwersji\n");
        }

        void process_ErrorDataReceived(object sender, System.Diagnostics.DataReceivedEventArgs e) {
            // At the end of the stream e.Data is null, and null + "\n" gives "\n", so each stream
            // ends with one empty line.
            dodajText(e.Data + "\n");
        }

        void process_OutputDataReceived(object sender, System.Diagnostics.DataReceivedEventArgs e) {
            dodajText(e.Data + "\n");
        }

        /// <summary>
        /// The file dialog opens in the folder stored under backupPath and shows only PM_*.bin
        /// files.
        /// </summary>
        void bPchr_Click(object sender, EventArgs e) {
            OpenFileDialog open = new OpenFileDialog();
            open.InitialDirectory = rejestr.odczytRejestru("backupPath");
            open.Title = Lang.otworzPlikTytul;
            open.Filter = Lang.otworzPlikFiltrPamiecChroniona + "|PM_*.bin";
            open.CheckFileExists = true;
            open.CheckPathExists = true;
            open.Multiselect = false;
            if (open.ShowDialog() == DialogResult.OK) tPchr.Text = open.FileName;
        }

        void bSciezka_Click(object sender, EventArgs e) {
            FolderBrowserDialog open = new FolderBrowserDialog();
            open.ShowNewFolderButton = true;
            if (open.ShowDialog() == DialogResult.OK) tSciezka.Text = open.SelectedPath;
        }

        void bPF_Click(object sender, EventArgs e) {
            OpenFileDialog open = new OpenFileDialog();
            open.InitialDirectory = rejestr.odczytRejestru("backupPath");
            open.Title = Lang.otworzPlikTytul;
            open.Filter = Lang.otworzPlikFiltrPamiecFiskalna + "|FM_*.bin";
            open.CheckFileExists = true;
            open.CheckPathExists = true;
            open.Multiselect = false;
            if (open.ShowDialog() == DialogResult.OK) tPF.Text = open.FileName;
        }

        void ExportDoDatXML_Load(object sender, EventArgs e) {
            tPF.Text = rejestr.odczytRejestru("conversionFMFile");
            tPchr.Text = rejestr.odczytRejestru("conversionPMFile");
            tSciezka.Text = rejestr.odczytRejestru("conversionPath");
            cPrzyrostowo.Checked = rejestr.odczytRejestru("conversionInc").Equals("1");
            cTextBezKodow.Checked = rejestr.odczytRejestru("conversionTextPlain").Equals("1");

            // Without EnableRaisingEvents the Exited event is never raised, and the buttons and
            // closing would stay locked.
            process.EnableRaisingEvents = true;
            process.OutputDataReceived += process_OutputDataReceived;
            process.ErrorDataReceived += process_ErrorDataReceived;
            process.Exited += process_Exited;
        }

        void ExportDoDatXML_FormClosing(object sender, FormClosingEventArgs e) {
            // Closing is refused while a conversion is running.
            e.Cancel = trwaKonwersja;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.rtb = new System.Windows.Forms.RichTextBox();
            this.bUruchomKonwersje = new System.Windows.Forms.Button();
            this.bPF = new System.Windows.Forms.Button();
            this.tPF = new System.Windows.Forms.TextBox();
            this.lSciezkaPamieciFiskalnej = new System.Windows.Forms.Label();
            this.bSciezka = new System.Windows.Forms.Button();
            this.tSciezka = new System.Windows.Forms.TextBox();
            this.lSciezkaWyjsciowa = new System.Windows.Forms.Label();
            this.cPrzyrostowo = new System.Windows.Forms.CheckBox();
            this.lPlikPamieciChronionej = new System.Windows.Forms.Label();
            this.tPchr = new System.Windows.Forms.TextBox();
            this.bPchr = new System.Windows.Forms.Button();
            this.cDaneZKasyWirtualnej = new System.Windows.Forms.CheckBox();
            this.cTextBezKodow = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // rtb
            // 
            this.rtb.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtb.DetectUrls = false;
            this.rtb.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtb.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.rtb.Location = new System.Drawing.Point(24, 159);
            this.rtb.Name = "rtb";
            this.rtb.ReadOnly = true;
            this.rtb.Size = new System.Drawing.Size(751, 285);
            this.rtb.TabIndex = 23;
            this.rtb.Text = "";
            // 
            // bUruchomKonwersje
            // 
            this.bUruchomKonwersje.Location = new System.Drawing.Point(281, 128);
            this.bUruchomKonwersje.Name = "bUruchomKonwersje";
            this.bUruchomKonwersje.Size = new System.Drawing.Size(128, 23);
            this.bUruchomKonwersje.TabIndex = 22;
            this.bUruchomKonwersje.Text = "&Uruchom konwersję";
            this.bUruchomKonwersje.UseVisualStyleBackColor = true;
            this.bUruchomKonwersje.Click += new System.EventHandler(this.bUruchomKonwersje_Click);
            // 
            // bPF
            // 
            this.bPF.Location = new System.Drawing.Point(556, 88);
            this.bPF.Name = "bPF";
            this.bPF.Size = new System.Drawing.Size(40, 23);
            this.bPF.TabIndex = 21;
            this.bPF.Text = "...";
            this.bPF.UseVisualStyleBackColor = true;
            this.bPF.Click += new System.EventHandler(this.bPF_Click);
            // 
            // tPF
            // 
            this.tPF.Location = new System.Drawing.Point(204, 90);
            this.tPF.Name = "tPF";
            this.tPF.Size = new System.Drawing.Size(326, 20);
            this.tPF.TabIndex = 20;
            // 
            // lSciezkaPamieciFiskalnej
            // 
            this.lSciezkaPamieciFiskalnej.AutoSize = true;
            this.lSciezkaPamieciFiskalnej.Location = new System.Drawing.Point(70, 90);
            this.lSciezkaPamieciFiskalnej.Name = "lSciezkaPamieciFiskalnej";
            this.lSciezkaPamieciFiskalnej.Size = new System.Drawing.Size(121, 26);
            this.lSciezkaPamieciFiskalnej.TabIndex = 19;
            this.lSciezkaPamieciFiskalnej.Text = "Plik pamięci fiskalnej\r\n(do generowania historii)\r\n";
            // 
            // bSciezka
            // 
            this.bSciezka.Location = new System.Drawing.Point(556, 52);
            this.bSciezka.Name = "bSciezka";
            this.bSciezka.Size = new System.Drawing.Size(40, 23);
            this.bSciezka.TabIndex = 18;
            this.bSciezka.Text = "...";
            this.bSciezka.UseVisualStyleBackColor = true;
            this.bSciezka.Click += new System.EventHandler(this.bSciezka_Click);
            // 
            // tSciezka
            // 
            this.tSciezka.Location = new System.Drawing.Point(204, 54);
            this.tSciezka.Name = "tSciezka";
            this.tSciezka.Size = new System.Drawing.Size(326, 20);
            this.tSciezka.TabIndex = 17;
            // 
            // lSciezkaWyjsciowa
            // 
            this.lSciezkaWyjsciowa.AutoSize = true;
            this.lSciezkaWyjsciowa.Location = new System.Drawing.Point(70, 61);
            this.lSciezkaWyjsciowa.Name = "lSciezkaWyjsciowa";
            this.lSciezkaWyjsciowa.Size = new System.Drawing.Size(96, 13);
            this.lSciezkaWyjsciowa.TabIndex = 16;
            this.lSciezkaWyjsciowa.Text = "Ścieżka wyjściowa";
            // 
            // cPrzyrostowo
            // 
            this.cPrzyrostowo.AutoSize = true;
            this.cPrzyrostowo.Checked = true;
            this.cPrzyrostowo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cPrzyrostowo.Location = new System.Drawing.Point(633, 11);
            this.cPrzyrostowo.Name = "cPrzyrostowo";
            this.cPrzyrostowo.Size = new System.Drawing.Size(83, 17);
            this.cPrzyrostowo.TabIndex = 15;
            this.cPrzyrostowo.Text = "Przyrostowo";
            this.cPrzyrostowo.UseVisualStyleBackColor = true;
            // 
            // lPlikPamieciChronionej
            // 
            this.lPlikPamieciChronionej.AutoSize = true;
            this.lPlikPamieciChronionej.Location = new System.Drawing.Point(70, 15);
            this.lPlikPamieciChronionej.Name = "lPlikPamieciChronionej";
            this.lPlikPamieciChronionej.Size = new System.Drawing.Size(115, 13);
            this.lPlikPamieciChronionej.TabIndex = 12;
            this.lPlikPamieciChronionej.Text = "Plik pamięci chronionej";
            // 
            // tPchr
            // 
            this.tPchr.Location = new System.Drawing.Point(204, 7);
            this.tPchr.Name = "tPchr";
            this.tPchr.Size = new System.Drawing.Size(326, 20);
            this.tPchr.TabIndex = 13;
            // 
            // bPchr
            // 
            this.bPchr.Location = new System.Drawing.Point(556, 5);
            this.bPchr.Name = "bPchr";
            this.bPchr.Size = new System.Drawing.Size(40, 23);
            this.bPchr.TabIndex = 14;
            this.bPchr.Text = "...";
            this.bPchr.UseVisualStyleBackColor = true;
            this.bPchr.Click += new System.EventHandler(this.bPchr_Click);
            // 
            // cDaneZKasyWirtualnej
            // 
            this.cDaneZKasyWirtualnej.AutoSize = true;
            this.cDaneZKasyWirtualnej.Location = new System.Drawing.Point(204, 33);
            this.cDaneZKasyWirtualnej.Name = "cDaneZKasyWirtualnej";
            this.cDaneZKasyWirtualnej.Size = new System.Drawing.Size(132, 17);
            this.cDaneZKasyWirtualnej.TabIndex = 24;
            this.cDaneZKasyWirtualnej.Text = "Dane z kasy wirtualnej";
            this.cDaneZKasyWirtualnej.UseVisualStyleBackColor = true;
            // 
            // cTextBezKodow
            // 
            this.cTextBezKodow.AutoSize = true;
            this.cTextBezKodow.Location = new System.Drawing.Point(633, 52);
            this.cTextBezKodow.Name = "cTextBezKodow";
            this.cTextBezKodow.Size = new System.Drawing.Size(135, 17);
            this.cTextBezKodow.TabIndex = 25;
            this.cTextBezKodow.Text = "Tekst w prostej postaci";
            this.cTextBezKodow.UseVisualStyleBackColor = true;
            // 
            // ExportDoDatXML
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 456);
            this.Controls.Add(this.cTextBezKodow);
            this.Controls.Add(this.cDaneZKasyWirtualnej);
            this.Controls.Add(this.rtb);
            this.Controls.Add(this.bUruchomKonwersje);
            this.Controls.Add(this.bPF);
            this.Controls.Add(this.tPF);
            this.Controls.Add(this.lSciezkaPamieciFiskalnej);
            this.Controls.Add(this.bSciezka);
            this.Controls.Add(this.tSciezka);
            this.Controls.Add(this.lSciezkaWyjsciowa);
            this.Controls.Add(this.cPrzyrostowo);
            this.Controls.Add(this.bPchr);
            this.Controls.Add(this.tPchr);
            this.Controls.Add(this.lPlikPamieciChronionej);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportDoDatXML";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ExportDoDatXML";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ExportDoDatXML_FormClosing);
            this.Load += new System.EventHandler(this.ExportDoDatXML_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
