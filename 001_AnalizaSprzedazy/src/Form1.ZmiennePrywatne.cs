/*
 * Private form state shared by the HTML exports: the five grids they read, per-card label data,
 * the selection-options text, the sorted name lists that drive the day-by-day matrices, the
 * scratch tables refilled for each day, a logging switch and the splash thread.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Management;
using System.Threading;
using System.Xml.Xsl;
using System.Security.Cryptography;
using Ionic.Zip;
using Microsoft.Win32.TaskScheduler;
using System.Security.Principal;

using System.Windows.Forms.DataVisualization.Charting;

namespace AnalizaSprzedazy
{
    public partial class Form1 : Form
    {
        #region Zmienne prywatne

        private System.Windows.Forms.DataGridView listaDob;
        private System.Windows.Forms.DataGridView daneTowarow;
        private System.Windows.Forms.DataGridView opakowania;
        private System.Windows.Forms.DataGridView sprzedazLaczna;
        private System.Windows.Forms.DataGridView opakowaniaLacznie;

        private Hashtable daneDlaEtykiet = new Hashtable();
        private string opcjeWyboru = "";
        private List<LiniaParagonowa> linieOpakowan = new List<LiniaParagonowa>();
        private List<string> wszystkieNazwy = new List<string>();
        private List<string> wszystkieOpakowania = new List<string>();
        private Hashtable dane = new Hashtable();
        private Hashtable daneOpakowan = new Hashtable();
        
        public static bool loguj = false;

        /// <summary>
        /// Splash thread; every export replaces it with a new Thread before starting it.
        /// </summary>
        public Thread t1;
        #endregion
    }
}
