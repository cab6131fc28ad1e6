/*
 * Handles the form's data-selection controls and a splash window that other threads drive.
 * Choosing a folder stores the path in sciezka and the text box, then passes it to preanaliza. The
 * radio buttons switch which range inputs are visible. pokazSplash shows the splash modally while
 * a background thread polls its koniec flag. zamknijSpl sets that flag on the splash's thread, and
 * the poller then closes and disposes the splash.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Reflection;
using System.Management.Automation;
using Ionic.Zip;
using Microsoft.Win32;
using Microsoft.Win32.TaskScheduler;
using System.Diagnostics.Eventing.Reader;

namespace AnalizaSprzedazy
{
    public partial class Form1 : Form
    {
        delegate void ustawSplashDelegate(string s, int i, int max);

        private void wybierzFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // When vuoleBR is set, mostraBR is called instead and no folder dialog opens.
            if (vuoleBR)
            {
                mostraBR();
                return;
            }

            try
            {
                // The dialog starts at the path already in the box, or at opcjeProgramu.openPath
                // when the box is empty.
                if (tSciezka.Text != "") fbd.SelectedPath = tSciezka.Text;
                else fbd.SelectedPath = opcjeProgramu.openPath;
                if (fbd.ShowDialog(this) == DialogResult.OK)
                {
                    sciezka = fbd.SelectedPath;
                    tSciezka.Text = sciezka;
                    preanaliza(fbd.SelectedPath);
                }
            } catch (Exception ex)
            {
                // Any failure, including one thrown by preanaliza, is logged and then passed to
                // blad; it is not rethrown.
                fileFunctions.loguj(ex.ToString());
                blad(ex.ToString());
            }
        }

        public void ustawStatus(string s)
        {
            status.Text = s;
        }

        public string pobierzStatus()
        {
            return status.Text;
        }

        private void tSciezka_DoubleClick(object sender, EventArgs e)
        {
            wybierzFolderToolStripMenuItem_Click(sender, e);
        }

        private void rCalosc_CheckedChanged(object sender, EventArgs e)
        {
            if (rCalosc.Checked)
            {
                numer1.Visible = false;
                numer2.Visible = false;
                data1.Visible = false;
                data2.Visible = false;
                lOd.Visible = false;
                lDo.Visible = false;
            }
        }

        private void rDaty_CheckedChanged(object sender, EventArgs e)
        {
            if (rDaty.Checked)
            {
                numer1.Visible = false;
                numer2.Visible = false;
                data1.Visible = true;
                data2.Visible = true;
                lOd.Visible = true;
                lDo.Visible = true;
            }
        }

        private void rNumeryDokumentow_CheckedChanged(object sender, EventArgs e)
        {
            if (rNumeryDokumentow.Checked)
            {
                numer1.Visible = true;
                numer2.Visible = true;
                // Document numbers allow up to fifteen digits, whereas rNumery caps both fields at
                // 2100.
                numer1.Maximum = numer2.Maximum = 999999999999999;
                data1.Visible = false;
                data2.Visible = false;
                lOd.Visible = true;
                lDo.Visible = true;
            }
        }

        private void rNumery_CheckedChanged(object sender, EventArgs e)
        {
            if (rNumery.Checked)
            {
                numer1.Visible = true;
                numer2.Visible = true;
                numer1.Maximum = numer2.Maximum = 2100;
                data1.Visible = false;
                data2.Visible = false;
                lOd.Visible = true;
                lDo.Visible = true;
            }
        }

        private void pWyczysc_Click(object sender, EventArgs e)
        {
            tNazwa.Text = "";
            // If rCalosc was not already checked, this fires its CheckedChanged handler, which
            // hides all range inputs.
            rCalosc.Checked = true;
            wStawka.SelectedIndex = 0;
            cStawka.Checked = false;
            cEtykieta.Checked = false;
        }

        private void koniecToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void oProgramieToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new oProgramie(wersja).ShowDialog(this);
        }
        
        public void ustawSplash(string s, int i, int max = 0)
        {
            // From another thread, the method re-invokes itself on the splash's thread with the
            // same arguments, and Invoke blocks until that call finishes.
            if (splash.InvokeRequired)
            {
                ustawSplashDelegate del = new ustawSplashDelegate(ustawSplash);
                splash.Invoke(del, new object[] { s, i, max });
            }else
            {
                // Returns without any change once t1 is no longer alive.
                if (!t1.IsAlive) return;
                if(splash!=null) 
                try
                {
                    // A max of -1 selects ustawBezKonca and any other value selects ustawPasek.
                    // Only a positive max replaces the bar's maximum, so the default 0 keeps the
                    // previous one.
                    if (max == -1)
                    {
                        splash.ustawBezKonca();
                    }
                    else
                    {
                        splash.ustawPasek();
                    }
                    if(max>0) splash.progres.Maximum = max;
                    // An empty s keeps the text and a negative i keeps the progress value, so
                    // ustawSplash("", -1) only switches the bar back to ustawPasek.
                    if (s != "") splash.setText(s);
                    if (i >= 0) splash.ustawProgres(i);
                } catch (Exception e)
                {
                    // The log line appends the bar's value and maximum at the moment of failure.
                    fileFunctions.loguj(e.ToString() + "\n"+splash.progres.Value.ToString()+"; "+splash.progres.Maximum.ToString());
                }
            }
        }

        private void zamknijSplashPoKoncu()
        {
            // Polls every 200 ms until a splash exists with koniec set. It then queues Close and
            // Dispose on the splash's thread, waits 500 ms and ends.
            Thread.Sleep(200);
            while (true)//musi być, bo pojawiał się zamknięty
            {
                if (splash != null && splash.koniec)
                {
                    splash.BeginInvoke(new MethodInvoker(() =>
                    {
                        splash.Close();
                        splash.Dispose();
                    }));
                    Thread.Sleep(500);
                    return;
                    
                }
                else
                {
                    Thread.Sleep(200);
                }
            }
        }

        public void pokazSplash()
        {
            // The new Splash is assigned before the poller starts, so the poller checks this
            // instance. ShowDialog blocks the calling thread until the poller closes the splash.
            splash = new Splash();
            Thread t2 = new Thread(zamknijSplashPoKoncu);
            // As a background thread, the poller does not keep the process running after the
            // foreground threads end.
            t2.IsBackground = true;
            t2.Start();
            splash.ShowDialog();
        }

        /// <summary>
        /// This only raises the flag; zamknijSplashPoKoncu does the actual closing. If the splash is null or its
        /// handle is not created yet, the exception is logged instead.
        /// </summary>
        public void zamknijSpl()
        {
            try
            {
                splash.BeginInvoke(new MethodInvoker(() =>
                {
                    splash.koniec = true;
                }));
            } catch (Exception ex)
            {
                fileFunctions.loguj(ex.ToString());
            }
        }

        private void wpiszInfo(string s)
        {
            // Nothing is written, and the old rows stay, while listaDob has no rows.
            if (listaDob.RowCount == 0) return;

            poleInfo.Rows.Clear();
            // Each newline-separated line becomes a row and each tab-separated field a cell, so
            // "a\tb\nc" yields rows [a, b] and [c].
            string[] linie = s.Split('\n');
            foreach (string l in linie)
            {
                string[] kom = l.Split('\t');
                poleInfo.Rows.Add(kom);
            }
        }
        
        /// <summary>
        /// Compares czas with the first two colon-separated parts of ghs using string.CompareTo,
        /// which is culture-sensitive. For ghs "12:30:45", czas is compared with "12:30", and the
        /// result is negative, zero or positive. A ghs with no colon throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static int porownaj(string czas, string ghs)
        {
            string[] cz = ghs.Split(':');
            return czas.CompareTo(cz[0]+":"+cz[1]);
        }
    }
}
