/*
 * Asks the user to choose one of seven numbered options with radio buttons and reports the choice
 * to the caller. The constructor replaces the designer captions with Lang texts. OK copies the
 * checked button's number into wybor and sets DialogResult.OK, while Anuluj only sets
 * DialogResult.Cancel.
 */
using System;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    public partial class onlineRcptBufQuestion : Form
    {
        /// <summary>
        /// Read after OK, it holds 0 to 6; Cancel leaves it unchanged.
        /// </summary>
        public int wybor;


        public onlineRcptBufQuestion()
        {
            InitializeComponent();

            this.Text = Lang.onlineRcptBufFormTitle;
            rMetodaPodstawowa.Text = Lang.onlineRcptBufFormMetoda0;
            rMetoda1.Text = Lang.onlineRcptBufFormMetoda1;
            rMetoda2.Text = Lang.onlineRcptBufFormMetoda2;
            rMetoda3.Text = Lang.onlineRcptBufFormMetoda3;
            rMetoda4.Text = Lang.onlineRcptBufFormMetoda4;
            rMetoda5.Text = Lang.onlineRcptBufFormMetoda5;
            rMetoda6.Text = Lang.onlineRcptBufFormMetoda6;
            bOK.Text = Lang.OK;
            bAnuluj.Text = Lang.Anuluj;
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            foreach (Control c in this.Controls)
            {
                if (c is RadioButton && (c as RadioButton).Checked)
                {
                    // The Tag strings "0" to "6" come from the designer, so rMetoda4 gives 4.
                    wybor = int.Parse(c.Tag.ToString());

                    break;
                }

            }

            this.DialogResult = DialogResult.OK;
        }

        private void bAnuluj_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
