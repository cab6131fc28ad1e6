/*
 * A modal dialog that lets the user pick which part of a memory source to look at, either by JPK
 * numbers, by dates or by daily report numbers. When the form loads, it starts a
 * Telnelix.MemSerivice helper, opens the source (an SD card device or a PM file), reads the first
 * and last JPK numbers, and takes the date and daily report number from those two documents to set
 * control limits and caption ranges. The radio-button handlers choose which panel and inputs are
 * visible. bOK_Click turns the control state into the constants on the public DaneFiltra field,
 * which the caller reads after DialogResult.OK. memTypeChooser is a separate two-button dialog
 * whose DialogResult tells the caller which data source was chosen.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    public class memoryViewerFilter : Form
    {
        /// <summary>
        /// The path or device name from the caller. For a non-device path, Load replaces it with
        /// the short path form before opening.
        /// </summary>
        private string pmFile = "";
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.RadioButton rJPK;
        private System.Windows.Forms.RadioButton rData;
        private System.Windows.Forms.RadioButton rRaportDobowy;
        private System.Windows.Forms.Panel pJPK;
        private System.Windows.Forms.Label lDo;
        private System.Windows.Forms.Label lOd;
        private System.Windows.Forms.NumericUpDown nDo;
        private System.Windows.Forms.NumericUpDown nOd;
        private System.Windows.Forms.RadioButton rOstatnie;
        private System.Windows.Forms.RadioButton rWgNumerow;
        private System.Windows.Forms.RadioButton rWszystko;
        private System.Windows.Forms.Panel pDaty;
        private System.Windows.Forms.DateTimePicker dDataDo;
        private System.Windows.Forms.DateTimePicker dDataOd;
        private System.Windows.Forms.Label lDo2;
        private System.Windows.Forms.Label lOd2;
        private System.Windows.Forms.RadioButton rDatyOstatnie;
        private System.Windows.Forms.RadioButton rDatyWgDat;
        private System.Windows.Forms.RadioButton rDatyWszystko;
        private System.Windows.Forms.NumericUpDown nDatyOstatnie;
        private System.Windows.Forms.Button bAnuluj;
        private System.Windows.Forms.Button bOK;

        /// <summary>
        /// The dialog's result. Only bOK_Click fills it, so before OK it keeps the DaneFiltra
        /// defaults.
        /// </summary>
        public DaneFiltra daneFiltra = new DaneFiltra();
        /// <summary>
        /// These are placeholders until Load replaces them with values read from memory. The last
        /// two give the numeric range used in daily report mode.
        /// </summary>
        int firstJpkNumber = 1;
        int lastJpkNumber = 1;
        int firstRD = 1;
        int lastRD = 2100;

        /// <summary>
        /// Only captions are set here from Lang. The memory source is not read until the Load
        /// event.
        /// </summary>
        public memoryViewerFilter(string pmFile)
        {
            InitializeComponent();
            this.pmFile = pmFile;
            rData.Text = Lang.data;
            rRaportDobowy.Text = Lang.raporty_dobowe;
            rWszystko.Text = rDatyWszystko.Text = Lang.Calosc.ToLower();
            lOd.Text = lOd2.Text = Lang.___od.ToLower();
            lDo.Text = lDo2.Text = Lang._do.ToLower();
            rWgNumerow.Text = Lang.Numery.ToLower();
            rDatyWgDat.Text = Lang.Daty.ToLower();
            rOstatnie.Text = rDatyOstatnie.Text = Lang.ostatnie.ToLower();
            bAnuluj.Text = Lang.Anuluj;
            bOK.Text = Lang.OK;
            this.Text = Lang.Filtr_datnumerow;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
        }

        /// <summary>
        /// Shared CheckedChanged handler for the three mode buttons. pJPK serves both JPK and daily
        /// report modes and pDaty serves date mode, so exactly one panel is shown. Both spinners
        /// are reset to the selected mode's number range; in date mode the bounds are left as they
        /// were.
        /// </summary>
        private void rJPK_CheckedChanged(object sender, EventArgs e)
        {
            pJPK.Visible = rJPK.Checked || rRaportDobowy.Checked;
            pDaty.Visible = !pJPK.Visible;
            if (rJPK.Checked)
            {
                nOd.Minimum = nDo.Minimum = firstJpkNumber;
                nOd.Maximum = nDo.Maximum = lastJpkNumber;
            }
            else if (!rData.Checked && rRaportDobowy.Checked)
            {
                nOd.Minimum = nDo.Minimum = firstRD;
                nOd.Maximum = nDo.Maximum = lastRD;
            }
        }

        /// <summary>
        /// rOstatnie shows only nDo, which then holds a count of the most recent items rather than
        /// an upper number.
        /// </summary>
        private void rWszystko_CheckedChanged(object sender, EventArgs e)
        {
            if (rWszystko.Checked)
                lOd.Visible = lDo.Visible = nOd.Visible = nDo.Visible = false;
            else if (rWgNumerow.Checked)
                lOd.Visible = lDo.Visible = nOd.Visible = nDo.Visible = true;
            else if (rOstatnie.Checked)
            {
                lOd.Visible = lDo.Visible = nOd.Visible = false;
                nDo.Visible = true;
            }
        }

        /// <summary>
        /// For "ostatnie" only nDatyOstatnie is shown. Its value is a number of days counted back
        /// from the newest date.
        /// </summary>
        private void rDatyWszystko_CheckedChanged(object sender, EventArgs e)
        {
            if (rDatyWszystko.Checked)
                lOd2.Visible = lDo2.Visible = dDataOd.Visible = dDataDo.Visible = nDatyOstatnie.Visible = false;
            else if (rDatyWgDat.Checked)
            {
                lOd2.Visible = lDo2.Visible = dDataOd.Visible = dDataDo.Visible = true;
                nDatyOstatnie.Visible = false;
            }
            else if (rDatyOstatnie.Checked)
            {
                lOd2.Visible = lDo2.Visible = dDataOd.Visible = false;
                dDataDo.Visible = false;
                nDatyOstatnie.Visible = true;
            }
        }

        private void bAnuluj_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Any top-level choice other than JPK or Data becomes wgRaportow. Example for "ostatnie"
        /// in JPK mode with numbers 5..40 and nDo = 10: wNumerDo = 40 and wNumerOd = 40 - 10 = 30.
        /// </summary>
        private void bOK_Click(object sender, EventArgs e)
        {
            if (rJPK.Checked)
                daneFiltra.wyborRodzajuFiltra = DaneFiltra.wgJPK;
            else if (rData.Checked)
                daneFiltra.wyborRodzajuFiltra = DaneFiltra.wgDat;
            else daneFiltra.wyborRodzajuFiltra = DaneFiltra.wgRaportow;

            if (rJPK.Checked || rRaportDobowy.Checked)
            {
                if (rWszystko.Checked)
                    daneFiltra.wWyborZakresuFiltra = DaneFiltra.w_Wszystko;
                else if (rWgNumerow.Checked)
                {
                    daneFiltra.wWyborZakresuFiltra = DaneFiltra.w_WgNumerow;
                    daneFiltra.wNumerOd = (int)nOd.Value;
                    daneFiltra.wNumerDo = (int)nDo.Value;
                }
                else
                {
                    // This is reached whenever neither rWszystko nor rWgNumerow is checked.
                    daneFiltra.wWyborZakresuFiltra = DaneFiltra.w_Ostatnie;
                    if (rJPK.Checked)
                    {
                        daneFiltra.wNumerDo = lastJpkNumber;
                        daneFiltra.wNumerOd = lastJpkNumber - (int)nDo.Value;
                    }
                    else
                    {
                        daneFiltra.wNumerDo = lastRD;
                        daneFiltra.wNumerOd = lastRD - (int)nDo.Value;
                    }
                }
            }
            else
            {
                if (rDatyWszystko.Checked)
                    daneFiltra.wWyborZakresuFiltra = DaneFiltra.w_Wszystko;
                else if (rDatyWgDat.Checked)
                {
                    daneFiltra.wWyborZakresuFiltra = DaneFiltra.w_wgDat;
                    daneFiltra.wDataOd = dDataOd.Value;
                    daneFiltra.wDataDo = dDataDo.Value;
                }
                else if (rDatyOstatnie.Checked)
                {
                    daneFiltra.wWyborZakresuFiltra = DaneFiltra.w_Ostatnie;
                    // The end date is the picker's MaxDate, which Load took from the last JPK
                    // document, not the picker's current value. nDatyOstatnie = 7 gives a start
                    // seven days earlier.
                    daneFiltra.wDataDo = dDataDo.MaxDate;
                    daneFiltra.wDataOd = dDataDo.MaxDate.AddDays(-(int)nDatyOstatnie.Value);
                }
            }

            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Together with nDo_ValueChanged, this couples the bounds so that nOd never exceeds nDo.
        /// Raising the start lifts the end's minimum, and lowering the end caps the start's
        /// maximum.
        /// </summary>
        private void nOd_ValueChanged(object sender, EventArgs e)
        {
            nDo.Minimum = nOd.Value;
        }

        private void nDo_ValueChanged(object sender, EventArgs e)
        {
            nOd.Maximum = nDo.Value;
        }

        /// <summary>
        /// Reads the memory source and fills limits and captions. Any failure goes to
        /// Form1.tenObiekt.blad, and the dialog opens with its design-time defaults.
        /// </summary>
        private void memoryViewerFilter_Load(object sender, EventArgs e)
        {
            Telnelix.MemSerivice memServ = new Telnelix.MemSerivice(Application.StartupPath + "\\MemService.exe");

            // A path beginning with \\.\ is a Windows device name and is opened as an SD card.
            // Anything else is treated as a file.
            bool sdMemory = pmFile.StartsWith(@"\\.\");
            if (!sdMemory)
                pmFile = fileFunctions.GetShortPath(pmFile); //zeby obsluzyc dlugie sciezki/nazwy plikow

            try
            {
                // The service must be started before any Open call. The finally block stops it
                // whether or not reading succeeded.
                memServ.Start();

                if (sdMemory)
                    memServ.OpenSDCard(pmFile);
                else
                    memServ.OpenPMFile(pmFile);

                // Only nOd's minimum and nDo's maximum are set here. The other bounds are set by
                // rJPK_CheckedChanged or by the ValueChanged coupling.
                firstJpkNumber = memServ.GetFirstJpkNumber();
                lastJpkNumber = memServ.GetLastJpkNumber();
                nOd.Minimum = firstJpkNumber;
                nDo.Maximum = lastJpkNumber;
                Encoding enc = Encoding.UTF8;
                // The first document's ObjectDateTime uses its first 10 characters with dashes
                // removed, so a "YYYY-MM-DD..." value parses as yyyyMMdd. This becomes MinDate of
                // both pickers, and DailyReportNo becomes firstRD. If several objects carry the
                // property, the last one read wins.
                List<Telnelix.Object> documents = memServ.GetJpkDocument(firstJpkNumber);
                foreach (Telnelix.Object ojb in documents)
                {
                    foreach (Telnelix.Property p in ojb.Properies)
                    {
                        if (p.Name.Equals("ObjectDateTime"))
                        {
                            string date = enc.GetString(p.Value).Substring(0, 10).Replace("-", "");
                            DateTime dt;
                            dDataDo.MinDate = dDataOd.MinDate = dt = DateTime.ParseExact(date, "yyyyMMdd", null);
                        }
                        else if (p.Name.Equals("DailyReportNo"))
                            firstRD = int.Parse(enc.GetString(p.Value));
                    }
                }
                
                // This mirrors the loop above on the last JPK document, giving MaxDate for both
                // pickers and lastRD.
                documents = memServ.GetJpkDocument(lastJpkNumber);
                foreach (Telnelix.Object ojb in documents)
                {
                    foreach (Telnelix.Property p in ojb.Properies)
                    {
                        if (p.Name.Equals("ObjectDateTime"))
                        {
                            string date = enc.GetString(p.Value).Substring(0, 10).Replace("-", "");
                            DateTime dt;
                            dDataDo.MaxDate = dDataOd.MaxDate = dt = DateTime.ParseExact(date, "yyyyMMdd", null);

                        }
                        else if (p.Name.Equals("DailyReportNo"))
                            lastRD = int.Parse(enc.GetString(p.Value));

                    }
                }
                // The ranges are added as a second caption line, for example "JPK\n(5-40)". Dates
                // are shown as year.month.day with four, two and two digits.
                rJPK.Text += "\n(" + firstJpkNumber.ToString() + "-" + lastJpkNumber.ToString() + ")";
                RadioButton r = rData;
                string a = r.Text;
                r.Text = a + string.Format("\n({0:0000}.{1:00}.{2:00}-{3:0000}.{4:00}.{5:00})",
                    dDataOd.MinDate.Year, dDataOd.MinDate.Month, dDataOd.MinDate.Day,
                    dDataDo.MaxDate.Year, dDataDo.MaxDate.Month, dDataDo.MaxDate.Day);

                rRaportDobowy.Text += "\n(" + firstRD.ToString() + "-" + lastRD.ToString() + ")";

                // The source is closed only on the success path. On an exception, control skips
                // straight to catch and finally.
                if (sdMemory)
                    memServ.CloseSDCard();
                else
                    memServ.ClosePMFile();
            }
            catch (Exception er)
            {
                Form1.tenObiekt.blad(er.ToString());
            }
            finally
            {
                if (memServ != null)
                    memServ.Stop();
            }
        }

        /// <summary>
        /// Standard designer disposal of the components container, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.rJPK = new System.Windows.Forms.RadioButton();
            this.rData = new System.Windows.Forms.RadioButton();
            this.rRaportDobowy = new System.Windows.Forms.RadioButton();
            this.pJPK = new System.Windows.Forms.Panel();
            this.lDo = new System.Windows.Forms.Label();
            this.lOd = new System.Windows.Forms.Label();
            this.nDo = new System.Windows.Forms.NumericUpDown();
            this.nOd = new System.Windows.Forms.NumericUpDown();
            this.rOstatnie = new System.Windows.Forms.RadioButton();
            this.rWgNumerow = new System.Windows.Forms.RadioButton();
            this.rWszystko = new System.Windows.Forms.RadioButton();
            this.pDaty = new System.Windows.Forms.Panel();
            this.nDatyOstatnie = new System.Windows.Forms.NumericUpDown();
            this.dDataDo = new System.Windows.Forms.DateTimePicker();
            this.dDataOd = new System.Windows.Forms.DateTimePicker();
            this.lDo2 = new System.Windows.Forms.Label();
            this.lOd2 = new System.Windows.Forms.Label();
            this.rDatyOstatnie = new System.Windows.Forms.RadioButton();
            this.rDatyWgDat = new System.Windows.Forms.RadioButton();
            this.rDatyWszystko = new System.Windows.Forms.RadioButton();
            this.bAnuluj = new System.Windows.Forms.Button();
            this.bOK = new System.Windows.Forms.Button();
            this.pJPK.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nDo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nOd)).BeginInit();
            this.pDaty.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nDatyOstatnie)).BeginInit();
            this.SuspendLayout();
            //
            // rJPK
            //
            this.rJPK.AutoSize = true;
            this.rJPK.Checked = true;
            this.rJPK.Location = new System.Drawing.Point(56, 49);
            this.rJPK.Name = "rJPK";
            this.rJPK.Size = new System.Drawing.Size(44, 17);
            this.rJPK.TabIndex = 0;
            this.rJPK.TabStop = true;
            this.rJPK.Text = "JPK";
            this.rJPK.UseVisualStyleBackColor = true;
            this.rJPK.CheckedChanged += new System.EventHandler(this.rJPK_CheckedChanged);
            //
            // rData
            //
            this.rData.AutoSize = true;
            this.rData.Location = new System.Drawing.Point(198, 50);
            this.rData.Name = "rData";
            this.rData.Size = new System.Drawing.Size(48, 17);
            this.rData.TabIndex = 1;
            this.rData.Text = "Data";
            this.rData.UseVisualStyleBackColor = true;
            this.rData.CheckedChanged += new System.EventHandler(this.rJPK_CheckedChanged);
            //
            // rRaportDobowy
            //
            this.rRaportDobowy.AutoSize = true;
            this.rRaportDobowy.Location = new System.Drawing.Point(364, 50);
            this.rRaportDobowy.Name = "rRaportDobowy";
            this.rRaportDobowy.Size = new System.Drawing.Size(97, 17);
            this.rRaportDobowy.TabIndex = 2;
            this.rRaportDobowy.Text = "Raport dobowy";
            this.rRaportDobowy.UseVisualStyleBackColor = true;
            this.rRaportDobowy.CheckedChanged += new System.EventHandler(this.rJPK_CheckedChanged);
            //
            // pJPK
            //
            this.pJPK.Controls.Add(this.lDo);
            this.pJPK.Controls.Add(this.lOd);
            this.pJPK.Controls.Add(this.nDo);
            this.pJPK.Controls.Add(this.nOd);
            this.pJPK.Controls.Add(this.rOstatnie);
            this.pJPK.Controls.Add(this.rWgNumerow);
            this.pJPK.Controls.Add(this.rWszystko);
            this.pJPK.Location = new System.Drawing.Point(37, 78);
            this.pJPK.Name = "pJPK";
            this.pJPK.Size = new System.Drawing.Size(320, 108);
            this.pJPK.TabIndex = 3;
            //
            // lDo
            //
            this.lDo.AutoSize = true;
            this.lDo.Location = new System.Drawing.Point(139, 60);
            this.lDo.Name = "lDo";
            this.lDo.Size = new System.Drawing.Size(19, 13);
            this.lDo.TabIndex = 6;
            this.lDo.Text = "do";
            this.lDo.Visible = false;
            //
            // lOd
            //
            this.lOd.AutoSize = true;
            this.lOd.Location = new System.Drawing.Point(139, 36);
            this.lOd.Name = "lOd";
            this.lOd.Size = new System.Drawing.Size(19, 13);
            this.lOd.TabIndex = 5;
            this.lOd.Text = "od";
            this.lOd.Visible = false;
            //
            // nDo
            //
            this.nDo.Location = new System.Drawing.Point(176, 56);
            this.nDo.Maximum = new decimal(new int[] {
            1830,
            0,
            0,
            0});
            this.nDo.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nDo.Name = "nDo";
            this.nDo.Size = new System.Drawing.Size(68, 20);
            this.nDo.TabIndex = 4;
            this.nDo.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nDo.Visible = false;
            this.nDo.ValueChanged += new System.EventHandler(this.nDo_ValueChanged);
            //
            // nOd
            //
            this.nOd.Location = new System.Drawing.Point(176, 30);
            this.nOd.Maximum = new decimal(new int[] {
            1829,
            0,
            0,
            0});
            this.nOd.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nOd.Name = "nOd";
            this.nOd.Size = new System.Drawing.Size(68, 20);
            this.nOd.TabIndex = 3;
            this.nOd.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nOd.Visible = false;
            this.nOd.ValueChanged += new System.EventHandler(this.nOd_ValueChanged);
            //
            // rOstatnie
            //
            this.rOstatnie.AutoSize = true;
            this.rOstatnie.Location = new System.Drawing.Point(19, 56);
            this.rOstatnie.Name = "rOstatnie";
            this.rOstatnie.Size = new System.Drawing.Size(62, 17);
            this.rOstatnie.TabIndex = 2;
            this.rOstatnie.Text = "ostatnie";
            this.rOstatnie.UseVisualStyleBackColor = true;
            this.rOstatnie.CheckedChanged += new System.EventHandler(this.rWszystko_CheckedChanged);
            //
            // rWgNumerow
            //
            this.rWgNumerow.AutoSize = true;
            this.rWgNumerow.Location = new System.Drawing.Point(19, 33);
            this.rWgNumerow.Name = "rWgNumerow";
            this.rWgNumerow.Size = new System.Drawing.Size(85, 17);
            this.rWgNumerow.TabIndex = 1;
            this.rWgNumerow.Text = "wg numerów";
            this.rWgNumerow.UseVisualStyleBackColor = true;
            this.rWgNumerow.CheckedChanged += new System.EventHandler(this.rWszystko_CheckedChanged);
            //
            // rWszystko
            //
            this.rWszystko.AutoSize = true;
            this.rWszystko.Checked = true;
            this.rWszystko.Location = new System.Drawing.Point(19, 10);
            this.rWszystko.Name = "rWszystko";
            this.rWszystko.Size = new System.Drawing.Size(68, 17);
            this.rWszystko.TabIndex = 0;
            this.rWszystko.TabStop = true;
            this.rWszystko.Text = "wszystko";
            this.rWszystko.UseVisualStyleBackColor = true;
            this.rWszystko.CheckedChanged += new System.EventHandler(this.rJPK_CheckedChanged);
            //
            // pDaty
            //
            this.pDaty.Controls.Add(this.nDatyOstatnie);
            this.pDaty.Controls.Add(this.dDataDo);
            this.pDaty.Controls.Add(this.dDataOd);
            this.pDaty.Controls.Add(this.lDo2);
            this.pDaty.Controls.Add(this.lOd2);
            this.pDaty.Controls.Add(this.rDatyOstatnie);
            this.pDaty.Controls.Add(this.rDatyWgDat);
            this.pDaty.Controls.Add(this.rDatyWszystko);
            this.pDaty.Location = new System.Drawing.Point(37, 78);
            this.pDaty.Name = "pDaty";
            this.pDaty.Size = new System.Drawing.Size(358, 103);
            this.pDaty.TabIndex = 7;
            this.pDaty.Visible = false;
            //
            // nDatyOstatnie
            //
            this.nDatyOstatnie.Location = new System.Drawing.Point(163, 52);
            this.nDatyOstatnie.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nDatyOstatnie.Name = "nDatyOstatnie";
            this.nDatyOstatnie.Size = new System.Drawing.Size(68, 20);
            this.nDatyOstatnie.TabIndex = 7;
            this.nDatyOstatnie.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nDatyOstatnie.Visible = false;
            //
            // dDataDo
            //
            this.dDataDo.Location = new System.Drawing.Point(163, 52);
            this.dDataDo.Name = "dDataDo";
            this.dDataDo.Size = new System.Drawing.Size(154, 20);
            this.dDataDo.TabIndex = 8;
            this.dDataDo.Visible = false;
            //
            // dDataOd
            //
            this.dDataOd.Location = new System.Drawing.Point(164, 29);
            this.dDataOd.Name = "dDataOd";
            this.dDataOd.Size = new System.Drawing.Size(153, 20);
            this.dDataOd.TabIndex = 7;
            this.dDataOd.Visible = false;
            //
            // lDo2
            //
            this.lDo2.AutoSize = true;
            this.lDo2.Location = new System.Drawing.Point(139, 60);
            this.lDo2.Name = "lDo2";
            this.lDo2.Size = new System.Drawing.Size(19, 13);
            this.lDo2.TabIndex = 6;
            this.lDo2.Text = "do";
            this.lDo2.Visible = false;
            //
            // lOd2
            //
            this.lOd2.AutoSize = true;
            this.lOd2.Location = new System.Drawing.Point(139, 36);
            this.lOd2.Name = "lOd2";
            this.lOd2.Size = new System.Drawing.Size(19, 13);
            this.lOd2.TabIndex = 5;
            this.lOd2.Text = "od";
            this.lOd2.Visible = false;
            //
            // rDatyOstatnie
            //
            this.rDatyOstatnie.AutoSize = true;
            this.rDatyOstatnie.Location = new System.Drawing.Point(19, 56);
            this.rDatyOstatnie.Name = "rDatyOstatnie";
            this.rDatyOstatnie.Size = new System.Drawing.Size(62, 17);
            this.rDatyOstatnie.TabIndex = 2;
            this.rDatyOstatnie.Text = "ostatnie";
            this.rDatyOstatnie.UseVisualStyleBackColor = true;
            this.rDatyOstatnie.CheckedChanged += new System.EventHandler(this.rDatyWszystko_CheckedChanged);
            //
            // rDatyWgDat
            //
            this.rDatyWgDat.AutoSize = true;
            this.rDatyWgDat.Location = new System.Drawing.Point(19, 33);
            this.rDatyWgDat.Name = "rDatyWgDat";
            this.rDatyWgDat.Size = new System.Drawing.Size(57, 17);
            this.rDatyWgDat.TabIndex = 1;
            this.rDatyWgDat.Text = "wg dat";
            this.rDatyWgDat.UseVisualStyleBackColor = true;
            this.rDatyWgDat.CheckedChanged += new System.EventHandler(this.rDatyWszystko_CheckedChanged);
            //
            // rDatyWszystko
            //
            this.rDatyWszystko.AutoSize = true;
            this.rDatyWszystko.Checked = true;
            this.rDatyWszystko.Location = new System.Drawing.Point(19, 10);
            this.rDatyWszystko.Name = "rDatyWszystko";
            this.rDatyWszystko.Size = new System.Drawing.Size(68, 17);
            this.rDatyWszystko.TabIndex = 0;
            this.rDatyWszystko.TabStop = true;
            this.rDatyWszystko.Text = "wszystko";
            this.rDatyWszystko.UseVisualStyleBackColor = true;
            this.rDatyWszystko.CheckedChanged += new System.EventHandler(this.rDatyWszystko_CheckedChanged);
            //
            // bAnuluj
            //
            this.bAnuluj.Location = new System.Drawing.Point(66, 212);
            this.bAnuluj.Name = "bAnuluj";
            this.bAnuluj.Size = new System.Drawing.Size(75, 23);
            this.bAnuluj.TabIndex = 4;
            this.bAnuluj.Text = "&Anuluj";
            this.bAnuluj.UseVisualStyleBackColor = true;
            this.bAnuluj.Click += new System.EventHandler(this.bAnuluj_Click);
            //
            // bOK
            //
            this.bOK.Location = new System.Drawing.Point(335, 212);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(75, 23);
            this.bOK.TabIndex = 5;
            this.bOK.Text = "&OK";
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            //
            // memoryViewerFilter
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(495, 261);
            this.Controls.Add(this.pDaty);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.bAnuluj);
            this.Controls.Add(this.pJPK);
            this.Controls.Add(this.rRaportDobowy);
            this.Controls.Add(this.rData);
            this.Controls.Add(this.rJPK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "memoryViewerFilter";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Filtr danych";
            this.Load += new System.EventHandler(this.memoryViewerFilter_Load);
            this.pJPK.ResumeLayout(false);
            this.pJPK.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nDo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nOd)).EndInit();
            this.pDaty.ResumeLayout(false);
            this.pDaty.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nDatyOstatnie)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }

    /// <summary>
    /// Holds the filter choice as plain integer codes. wyborRodzajuFiltra selects the kind (JPK,
    /// dates, reports) and wWyborZakresuFiltra selects the range. The remaining fields matter only
    /// for the range that uses them.
    /// </summary>
    public class DaneFiltra
    {
        public const int wgJPK = 0;
        public const int wgDat = 1;
        public const int wgRaportow = 2;
        public int wyborRodzajuFiltra = wgJPK;

        /// <summary>
        /// w_WgNumerow is set only in JPK and report modes, and w_wgDat only in date mode.
        /// w_Wszystko and w_Ostatnie are shared by both.
        /// </summary>
        public const int w_Wszystko = 0;
        public const int w_WgNumerow = 1;
        public const int w_wgDat = 2;
        public const int w_Ostatnie = 3;
        public int wWyborZakresuFiltra = w_Wszystko;

        /// <summary>
        /// These are filled for w_wgDat and for the date "ostatnie" case. The number pair is filled
        /// for w_WgNumerow and the numeric "ostatnie" case.
        /// </summary>
        public DateTime wDataOd;
        public DateTime wDataDo;
        public int wNumerOd = 1;
        public int wNumerDo = 1;
        public int wDatyOstatnie = 1;
    }

    /// <summary>
    /// A two-way source chooser. It returns DialogResult.OK for online data and DialogResult.Yes
    /// for virtual-register data, so the caller tells the choices apart by result value. Closing
    /// the window returns neither of them.
    /// </summary>
    public class memTypeChooser : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Button bDaneZKasyOnline;
        private Button bDaneZKasyWirtualnej;

        /// <summary>
        /// Captions come from Lang and replace the designer texts.
        /// </summary>
        public memTypeChooser()
        {
            InitializeComponent();
            Text = Lang.wybierz_typ_danych;
            bDaneZKasyOnline.Text = Lang.dane_z_kasy_online;
            bDaneZKasyWirtualnej.Text = Lang.dane_z_kasy_wirtualnej;
        }

        private void bDaneZKasyOnline_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Yes is used instead of a second OK so that the caller can tell this button from the
        /// other one.
        /// </summary>
        private void bDaneZKasyWirtualnej_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Yes;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.bDaneZKasyOnline = new System.Windows.Forms.Button();
            this.bDaneZKasyWirtualnej = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // bDaneZKasyOnline
            // 
            this.bDaneZKasyOnline.Location = new System.Drawing.Point(26, 30);
            this.bDaneZKasyOnline.Name = "bDaneZKasyOnline";
            this.bDaneZKasyOnline.Size = new System.Drawing.Size(165, 23);
            this.bDaneZKasyOnline.TabIndex = 0;
            this.bDaneZKasyOnline.Text = "Dane z kasy/drukarki online";
            this.bDaneZKasyOnline.UseVisualStyleBackColor = true;
            this.bDaneZKasyOnline.Click += new System.EventHandler(this.bDaneZKasyOnline_Click);
            // 
            // bDaneZKasyWirtualnej
            // 
            this.bDaneZKasyWirtualnej.Location = new System.Drawing.Point(220, 30);
            this.bDaneZKasyWirtualnej.Name = "bDaneZKasyWirtualnej";
            this.bDaneZKasyWirtualnej.Size = new System.Drawing.Size(171, 23);
            this.bDaneZKasyWirtualnej.TabIndex = 1;
            this.bDaneZKasyWirtualnej.Text = "Dane z kasy wirtualnej";
            this.bDaneZKasyWirtualnej.UseVisualStyleBackColor = true;
            this.bDaneZKasyWirtualnej.Click += new System.EventHandler(this.bDaneZKasyWirtualnej_Click);
            // 
            // memTypeChooser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(412, 77);
            this.Controls.Add(this.bDaneZKasyWirtualnej);
            this.Controls.Add(this.bDaneZKasyOnline);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "memTypeChooser";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);

        }
    }
}
