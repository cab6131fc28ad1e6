/*
 * Borderless month picker with twelve check boxes, one per month, whose states are copied into
 * daneMiesiecy when OK is pressed, and the dialog result then becomes OK. Every box shares one
 * CheckedChanged handler that keeps OK enabled only while at least one month is ticked. Escape or
 * the X button set the result to Cancel and leave the array untouched.
 */
using System;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    public partial class monthsPanel : Form
    {
        /// <summary>
        /// Index 0 is January through index 11 for December; all entries stay false unless OK was
        /// clicked.
        /// </summary>
        public bool[] daneMiesiecy = new bool[12];
        public monthsPanel()
        {
            InitializeComponent();
        }

        private void bZamknij_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void monthsPanel_KeyUp(object sender, KeyEventArgs e)
        {
            // KeyPreview on the form lets Escape arrive here even when a check box has focus.
            if (e.KeyCode == Keys.Escape)
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            daneMiesiecy[0] = cStyczen.Checked;
            daneMiesiecy[1] = cLuty.Checked;
            daneMiesiecy[2] = cMarzec.Checked;
            daneMiesiecy[3] = cKwiecien.Checked;
            daneMiesiecy[4] = cMaj.Checked;
            daneMiesiecy[5] = cCzerwiec.Checked;
            daneMiesiecy[6] = cLipiec.Checked;
            daneMiesiecy[7] = cSierpien.Checked;
            daneMiesiecy[8] = cWrzesien.Checked;
            daneMiesiecy[9] = cPazdziernik.Checked;
            daneMiesiecy[10] = cListopad.Checked;
            daneMiesiecy[11] = cGrudzien.Checked;
            DialogResult = DialogResult.OK;
        }

        private void cStyczen_CheckedChanged(object sender, EventArgs e)
        {
            bOK.Enabled = (cStyczen.Checked ||
                cLuty.Checked ||
                cMarzec.Checked ||
                cKwiecien.Checked ||
                cMaj.Checked ||
                cCzerwiec.Checked ||
                cLipiec.Checked ||
                cSierpien.Checked ||
                cWrzesien.Checked ||
                cPazdziernik.Checked ||
                cListopad.Checked ||
                cGrudzien.Checked);
        }
    }
}
