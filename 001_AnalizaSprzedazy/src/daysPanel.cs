using System;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    /// <summary>
    /// Panel zbiorczy dni tygodnia - specyficzny wybór dowolnego z siedmiu dni.
    /// </summary>
    public partial class daysPanel : Form
    {
        /// <summary>
        /// Panel zbiorczy dni tygodnia - specyficzny wybór dowolnego z siedmiu dni.
        /// </summary>
        public daysPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Wybrane dni tygodnia.
        /// </summary>
        /// <remarks>0 = poniedziałek; 1 = wtorek; 2 = środa; 3 = czwartek; 4 = piątek; 5 = sobota; 6 = niedziela</remarks>
        public bool[] wybraneDni = new bool[7];

        private void button1_Click(object sender, EventArgs e)
        {
            // Index 0 is Monday, unlike DayOfWeek, where Sunday is 0.
            wybraneDni[0] = cPoniedzialek.Checked;
            wybraneDni[1] = cWtorek.Checked;
            wybraneDni[2] = cSroda.Checked;
            wybraneDni[3] = cCzwartek.Checked;
            wybraneDni[4] = cPiatek.Checked;
            wybraneDni[5] = cSobota.Checked;
            wybraneDni[6] = cNiedziela.Checked;
            // Ends ShowDialog; the array is filled only here, so after cancel it keeps earlier
            // values.
            DialogResult = DialogResult.OK;
        }

        private void daysPanel_KeyUp(object sender, KeyEventArgs e)
        {
            // KeyPreview lets the form see Escape whichever control has focus.
            if (e.KeyCode == Keys.Escape) DialogResult = DialogResult.Cancel;
        }

        private void cPoniedzialek_CheckedChanged(object sender, EventArgs e)
        {
            // Shared by all seven day boxes; OK starts disabled, so it can only be pressed with a
            // day ticked.
            bOK.Enabled = cPoniedzialek.Checked || cWtorek.Checked || cSroda.Checked ||
                          cCzwartek.Checked || cPiatek.Checked || cSobota.Checked || cNiedziela.Checked;
        }

        private void bZamknij_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
