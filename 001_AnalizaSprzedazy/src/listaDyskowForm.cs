/*
 * Lists removable disk drives found through WMI and hands back the chosen drive's device ID in the
 * public field nazwa. When the form is shown it runs a refresh, which walks each physical drive to
 * its partitions and then to its logical disks, adding one grid row per drive whose media type
 * mentions Removable. Choosing a row, by button or double-click, copies the hidden NazwaDysku cell
 * into nazwa, and the button's OK result closes the dialog.
 */
using System;
using System.Windows.Forms;

//Management
using System.Management;

namespace AnalizaSprzedazy
{
    public partial class listaDyskowForm : Form
    {
        /// <summary>
        /// Stays empty unless a row was chosen, so callers should read it only after an OK result.
        /// </summary>
        public String nazwa = "";
        public listaDyskowForm()
        {
            InitializeComponent();
            // Columns are looked up by their designer Name, so renaming a column breaks these
            // lines.
            this.Text = Lang.listaDyskowTytul;
            bWybierz.Text = Lang.listaDyskowWybierz;
            bOdswiez.Text = Lang.listaDyskowOdswiez;
            bAnuluj.Text = Lang.Anuluj;
            dgvDyski.Columns["Litera"].HeaderText = Lang.listaDyskowKolumnaLitera;
            dgvDyski.Columns["NazwaDysku"].HeaderText = Lang.listaDyskowKolumnaNazwa;
            dgvDyski.Columns["Model"].HeaderText = Lang.listaDyskowKolumnaModel;
            dgvDyski.Columns["Numer"].HeaderText = Lang.listaDyskowKolumnaNumer;
            dgvDyski.Columns["Rozmiar"].HeaderText = Lang.listaDyskowKolumnaRozmiar;
        }

        private void listaDyskowForm_Load(object sender, EventArgs e)
        {

        }

        private void bWybierz_Click(object sender, EventArgs e)
        {
            if (dgvDyski.CurrentRow != null)
            {
                // The hidden NazwaDysku column holds the drive's DeviceID, not its letter.
                nazwa = dgvDyski.CurrentRow.Cells["NazwaDysku"].Value.ToString();
            }
        }

        private void bOdswiez_Click(object sender, EventArgs e)
        {
            // Cleared first so that repeated refreshes do not duplicate rows.
            dgvDyski.Rows.Clear();
            ManagementObjectSearcher objSearcher = new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive");
            System.String SerialNumber = "";
            System.String Model = "";
            System.String Caption = "";
            System.String MediaType = "";
            System.String Size = "";
            System.String DriveLetter = "";
            foreach (ManagementObject objDrive in objSearcher.Get())
            {
                // Reset per drive, so a drive with no logical disk has an empty media type and is
                // left out.
                MediaType = "";
                // now find the partition to which this drive is connected
                String q = String.Format("associators of {{{0}}} where AssocClass = Win32_DiskDriveToDiskPartition",
                                                                objDrive.Path.RelativePath);
                // The doubled braces give literal braces around the relative path, as the WQL
                // associators syntax needs.
                var objDSearcher = new ManagementObjectSearcher(q);
                foreach (ManagementObject objPartition in objDSearcher.Get())
                {
                    // now find the logical disk to which this partition is connected
                    String q2 = String.Format("associators of {{{0}}} where AssocClass = Win32_LogicalDiskToPartition",
                                                       objPartition.Path.RelativePath);
                    var obj2Searcher = new ManagementObjectSearcher(q2);
                    // Each logical disk overwrites the values, so a drive with several disks shows
                    // only the last one's letter.
                    foreach (ManagementObject objLogical in obj2Searcher.Get())
                    {
                        Caption = System.Convert.ToString(objDrive.Properties["DeviceID"].Value); ;
                        DriveLetter = System.Convert.ToString(objLogical.Properties["Name"].Value);
                        MediaType = System.Convert.ToString(objDrive.Properties["MediaType"].Value);
                        SerialNumber = System.Convert.ToString(objDrive.Properties["SerialNumber"].Value);
                        Size = System.Convert.ToString(objDrive.Properties["Size"].Value);
                        Model = System.Convert.ToString(objDrive.Properties["Model"].Value);
                    }
                }
                if (MediaType.Contains("Removable"))
                {
                    dgvDyski.Rows.Add(DriveLetter, Caption, SerialNumber, Size, Model);
                }
            }
            // Choosing is possible only when at least one drive is listed.
            bWybierz.Enabled = (dgvDyski.RowCount > 0);
        }

        private void listaDyskowForm_Shown(object sender, EventArgs e)
        {
            // The query runs after the window first appears, not in the constructor.
            bOdswiez.PerformClick();
        }

        private void dgvDyski_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Goes through the button, so nothing happens while it is disabled.
            bWybierz.PerformClick();
        }
    }
}
