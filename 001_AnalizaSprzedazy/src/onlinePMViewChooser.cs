/*
 * Lets the user pick a data source, file or card, plus display options. Each button copies the
 * checkbox states into public fields and sets DialogResult, so callers should read wyjscie,
 * podglad and filtr only after ShowDialog returns OK.
 */
using System;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
  public partial class onlinePMViewChooser : Form
  {
    /// <summary>
    /// Possible values of wyjscie, set by whichever button was clicked.
    /// </summary>
    public const int WYJSCIE_Z_PLIKU = 1;
    public const int WYJSCIE_Z_KARTY = 2;

    public int wyjscie;
    public bool podglad;
    public bool filtr;
    public bool daneZKW;

    public onlinePMViewChooser(bool showOptions = true)
    {
      InitializeComponent();
      Text = Lang.menuOnlinePMFile.Replace("&", "");
      bZPliku.Text = Lang.menuOnlinePMFileFile;
      bZKarty.Text = Lang.menuOnlinePMFileDrive;
      cPodgladWydrukow.Text = Lang.menuOnlinePrintoutsViewer;
      cFiltrDanych.Text = Lang.Filtr_datnumerow;
      cDaneZKasyWirtualnej.Text = Lang.dane_z_kasy_wirtualnej;

      // The hidden checkboxes stay unchecked, so podglad and filtr come back false.
      if (!showOptions) {
        cPodgladWydrukow.Visible = cFiltrDanych.Visible = false;
      }
    }

    private void bZPliku_Click(object sender, EventArgs e)
    {
      podglad = cPodgladWydrukow.Checked;
      filtr = cFiltrDanych.Checked;
      wyjscie = WYJSCIE_Z_PLIKU;
      daneZKW = cDaneZKasyWirtualnej.Checked;
      // Setting DialogResult on a modal form closes it.
      DialogResult = DialogResult.OK;
    }

    private void bZKarty_Click(object sender, EventArgs e)
    {
      podglad = cPodgladWydrukow.Checked;
      filtr = cFiltrDanych.Checked;
      wyjscie = WYJSCIE_Z_KARTY;
      DialogResult = DialogResult.OK;
    }

    #region CheckBoxes
    /// <summary>
    /// Filter and preview exclude each other. Clearing the other box fires its handler, which then
    /// does nothing.
    /// </summary>
    private void cFiltrDanych_CheckedChanged(object sender, EventArgs e)
    {
      if (cFiltrDanych.Checked) {
        cPodgladWydrukow.Checked = false;
      }
    }

    private void cPodgladWydrukow_CheckedChanged(object sender, EventArgs e)
    {
      if (cPodgladWydrukow.Checked) {
        cFiltrDanych.Checked = false;
      }
    }
    #endregion
  }
}
