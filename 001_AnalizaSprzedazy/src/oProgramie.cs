/*
 * Builds an About dialog whose texts all come from the Lang resources and from Form1's static
 * version date and expiry date. The constructor fills them in after InitializeComponent has
 * created the controls. The e-mail label shows only the bracketed address from the mailto
 * resource, but a click opens the whole mailto text with the version filled in. Both link clicks
 * go through otworz, which logs a failed launch instead of throwing. OK is both the Accept and the
 * Cancel button, so Enter and Escape also close the window.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    /// <summary>
    /// The About window: program name, version with its date, the date up to which this version
    /// is active, and the support e-mail link.
    /// </summary>
    public class oProgramie : Form
    {
        private Label lNazwa;
        private Label lWersja;
        private Label lAktywnaDo;
        private LinkLabel lEmail;
        private LinkLabel lWww;
        private Button bOK;
        private string wersja;

        public oProgramie(string wersja)
        {
            // A null version becomes empty, so neither the version label nor the {0} substitution
            // ever sees null.
            this.wersja = (wersja ?? "").Trim();
            // The controls must exist before the texts below are assigned to them.
            InitializeComponent();

            Text = Lang._O_programie;
            lNazwa.Text = Lang.Analiza_sprzedazy_dla_urzadzen_TELNELIX_SA;
            lWersja.Text = Lang.Wersja + " " + this.wersja + " " + Lang.z_dnia + " " + Form1.wersjaZDnia;
            lAktywnaDo.Text = Lang.Wersja_aktywna_do + ": " + dataAktywnosci();
            bOK.Text = Lang.OK;

            // The address is the part in angle brackets of the mailto text.
            Match m = Regex.Match(Lang.mailtoProgram_do_analizy_sprzedazy_w_kasach_ElzabhelpelzabcomplsubjectAnaliza_sprzedazy_wersja__bodyBledy_w_dzialaniu_propozycje_dodatkowych_funkcji, "<([^>]+)>");
            lEmail.Text = m.Success ? m.Groups[1].Value : "";
            // If the resource has no address in angle brackets, the link is hidden rather than
            // shown empty.
            lEmail.Visible = m.Success;
            lWww.Text = Lang.wwwelzabpl;
            lWww.Visible = Lang.wwwelzabpl != "";
        }

        /// <summary>
        /// Form1.dataWaznosci (yyyy-MM-dd) written as dd.MM.yyyy.
        /// </summary>
        private static string dataAktywnosci()
        {
            DateTime d;
            if (DateTime.TryParseExact(Form1.dataWaznosci, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
                return d.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture);
            // A value that is not exactly in yyyy-MM-dd form is shown as it stands rather than
            // failing.
            return Form1.dataWaznosci;
        }

        private void lEmail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The subject of the mailto text takes the version in place of {0}.
            otworz(Lang.mailtoProgram_do_analizy_sprzedazy_w_kasach_ElzabhelpelzabcomplsubjectAnaliza_sprzedazy_wersja__bodyBledy_w_dzialaniu_propozycje_dodatkowych_funkcji.Replace("{0}", wersja));
        }

        private void lWww_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string adres = Lang.wwwelzabpl;
            // A bare host name gets a scheme so that the system opens it as a web link.
            if (!adres.Contains("://"))
                adres = "http://" + adres;
            otworz(adres);
        }

        /// <summary>
        /// Hands the link to the system; a missing handler is only logged.
        /// </summary>
        private void otworz(string link)
        {
            try
            {
                Process.Start(link);
            }
            catch (Exception ex)
            {
                fileFunctions.loguj(ex.ToString());
            }
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.lNazwa = new Label();
            this.lWersja = new Label();
            this.lAktywnaDo = new Label();
            this.lEmail = new LinkLabel();
            this.lWww = new LinkLabel();
            this.bOK = new Button();
            this.SuspendLayout();
            //
            // lNazwa
            //
            this.lNazwa.Font = new Font(this.Font.FontFamily, 10F, FontStyle.Bold);
            this.lNazwa.Location = new Point(12, 15);
            this.lNazwa.Name = "lNazwa";
            this.lNazwa.Size = new Size(376, 22);
            this.lNazwa.TabIndex = 0;
            this.lNazwa.TextAlign = ContentAlignment.MiddleCenter;
            //
            // lWersja
            //
            this.lWersja.Location = new Point(12, 45);
            this.lWersja.Name = "lWersja";
            this.lWersja.Size = new Size(376, 18);
            this.lWersja.TabIndex = 1;
            this.lWersja.TextAlign = ContentAlignment.MiddleCenter;
            //
            // lAktywnaDo
            //
            this.lAktywnaDo.Location = new Point(12, 66);
            this.lAktywnaDo.Name = "lAktywnaDo";
            this.lAktywnaDo.Size = new Size(376, 18);
            this.lAktywnaDo.TabIndex = 2;
            this.lAktywnaDo.TextAlign = ContentAlignment.MiddleCenter;
            //
            // lEmail
            //
            this.lEmail.Location = new Point(12, 94);
            this.lEmail.Name = "lEmail";
            this.lEmail.Size = new Size(376, 18);
            this.lEmail.TabIndex = 3;
            this.lEmail.TabStop = true;
            this.lEmail.TextAlign = ContentAlignment.MiddleCenter;
            this.lEmail.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lEmail_LinkClicked);
            //
            // lWww
            //
            this.lWww.Location = new Point(12, 114);
            this.lWww.Name = "lWww";
            this.lWww.Size = new Size(376, 18);
            this.lWww.TabIndex = 4;
            this.lWww.TabStop = true;
            this.lWww.TextAlign = ContentAlignment.MiddleCenter;
            this.lWww.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lWww_LinkClicked);
            //
            // bOK
            //
            this.bOK.DialogResult = DialogResult.OK;
            this.bOK.Location = new Point(156, 144);
            this.bOK.Name = "bOK";
            this.bOK.Size = new Size(88, 25);
            this.bOK.TabIndex = 5;
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new EventHandler(this.bOK_Click);
            //
            // oProgramie
            //
            this.AcceptButton = this.bOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.bOK;
            this.ClientSize = new Size(400, 181);
            this.Controls.Add(this.lNazwa);
            this.Controls.Add(this.lWersja);
            this.Controls.Add(this.lAktywnaDo);
            this.Controls.Add(this.lEmail);
            this.Controls.Add(this.lWww);
            this.Controls.Add(this.bOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "oProgramie";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
