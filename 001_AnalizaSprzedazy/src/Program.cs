using System;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    static class Program
    {
        /// <summary>
        /// The program's start. The one argument is a data folder, a file naming one, or the mark
        /// of a finished update.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1(args));
        }
    }
}
