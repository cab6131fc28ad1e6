/*
 * Lists the caller's days and, on request, verifies each one through comm, showing the result text
 * and colour on each row. The constructor copies each item's prior state into stanWeryfikacji, and
 * a run overwrites it so the caller can read it afterwards. Rows are added on Load in list order,
 * so row i matches list index i. The same button starts a run and, while one is running, requests
 * a stop.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AnalizaSprzedazy;

namespace AnalizaSprzedazy
{
    public partial class verifyForm : Form
    {
        List<Form1.daneDoWeryfikacji> listDob;
        /// <summary>
        /// Checked for a passed day, Unchecked for a rejected day with this device's number,
        /// Indeterminate for a foreign number or a false call; rows not reached keep their copied
        /// value.
        /// </summary>
        public CheckState[] stanWeryfikacji;
        const int KOLUMNA_NUMERDOBY = 0;
        const int KOLUMNA_STAN = 1;
        private bool stop;
        /// <summary>
        /// Lets bWeryfikuj_Click toggle between starting and stopping.
        /// </summary>
        private bool trwaWeryfikacja;
 
        public verifyForm(List<Form1.daneDoWeryfikacji> listDob)
        {
            InitializeComponent();
            this.listDob = listDob;
            stanWeryfikacji = new CheckState[listDob.Count];
            for (int i = 0; i < listDob.Count; i++)
            {
                stanWeryfikacji[i] = listDob[i].stanWeryfikacji;
            }
            doby.Rows.Clear();

            this.Text = Lang.Weryfikacja_danych;
            doby.Columns[0].HeaderText = Lang.Numer_doby;
            doby.Columns[1].HeaderText = Lang.Stan_weryfikacji;
            bWeryfikuj.Text = Lang._Weryfikuj;
            bOK.Text = Lang._Zamknij;
        }

        private void verifyForm_Load(object sender, EventArgs e)
        {
            foreach (Form1.daneDoWeryfikacji dob in listDob)
            {
                // Each status shows "?" whatever its copied state is.
                doby.Rows.Add(dob.numerDoby, "?");
            }
        }

        private void bWeryfikuj_Click(object sender, EventArgs e)
        {
            // weryfikuj runs on the UI thread, so this click is only handled inside its
            // Application.DoEvents calls.
            if (trwaWeryfikacja)
            {
                stop = true;
            }
            else
            {
                weryfikuj();
            }
        }


        private void weryfikuj()
        {
            int prawidlowo = 0;
            int nieprawidlowo = 0;
            trwaWeryfikacja = true;
            bWeryfikuj.Text = Lang.Przerwij;
            bOK.Enabled = false;
            stop = false;
            foreach (DataGridViewRow w in doby.Rows)
            {
                w.Cells[1].Style.ForeColor = Color.Black;
                w.Cells[1].Value = "?";
            }
            for (int i = 0; i < doby.RowCount; i++)
            {
                //Przewijanie w dół
                int widoczne = doby.DisplayedRowCount(true);
                int indeks = doby.FirstDisplayedScrollingRowIndex;
                if (i > widoczne + indeks)
                {
                    doby.FirstDisplayedScrollingRowIndex = indeks + 1;
                }

                doby.CurrentCell = doby[0, i];
                // Stop is checked after the selection moves, so an aborted run leaves the next row
                // selected with "?" as its status.
                if (stop) break;
                doby[1, i].Value = Lang.Weryfikuje;
                // Repaints the Weryfikuje text and handles pending clicks before the device call
                // blocks.
                Application.DoEvents();
                // The file's SHA1, its stored signature and the day number go to comm; on true,
                // comm.verOK gives the verdict.
                if (comm.weryfikacjaDoby(Form1.CalculateSHA1(listDob[i].plik), listDob[i].podpisPliku, listDob[i].numerDoby, false))
                {
                    if (comm.verOK == true)
                    {
                        stanWeryfikacji[i] = CheckState.Checked;
                        prawidlowo++;
                        doby[1, i].Value = comm.wyjscieRaportu;
                        doby[1, i].Style.ForeColor = Color.Green;
                    }
                    else
                    {
                        nieprawidlowo++;
                        doby[1, i].Style.ForeColor = Color.Red;

                        // A foreign number gets a fixed message instead of the device output.
                        if (listDob[i].numerUnikatowy != connectDialog.numerUnikatowy)
                        {
                            //Inny numer unikatowy – nie ma co sprawdzać czy plik ma podpis od bieżącego urządzenia.
                            stanWeryfikacji[i] = CheckState.Indeterminate;
                            doby[1, i].Value = Lang.Nieprawidlowy_numer_unikatowy;
                        }
                        else
                        {
                            stanWeryfikacji[i] = CheckState.Unchecked;
                            doby[1, i].Value = comm.wyjscieRaportu;
                        }
                    }
                }
                else
                {
                    // Counted in neither total, so the two sums can be below the row count.
                    stanWeryfikacji[i] = CheckState.Indeterminate;
                    doby[1, i].Value = comm.wyjscieRaportu;
                    doby[1, i].Style.ForeColor = Color.Red;
                }
                Application.DoEvents();
                System.Threading.Thread.Sleep(2);
            }
            trwaWeryfikacja = false;
            bWeryfikuj.Text = Lang._Weryfikuj;
            bOK.Enabled = true;

            // Runs after an aborted run too, because stop only breaks the loop.
            comm.zamknijPort();

            // The totals cover only the rows processed before any stop.
            MessageBox.Show(this, Lang.Zweryfikowanych_prawidlowo + ": " + prawidlowo + "\n" + Lang.Zweryfikowanych_nieprawidlowo + ": " + nieprawidlowo, 
                Lang.Weryfikacja_danych, MessageBoxButtons.OK, MessageBoxIcon.Information);
            
        }
    }
}
