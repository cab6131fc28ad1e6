/*
 * Starts the main form the way the program does, then checks its menu bar, its one large toolbar
 * and its Polish caption. It then closes the form at a known size and position and starts a second
 * form to confirm it comes back there. The two forms share state only through the values kept with
 * rejestr, which the test sets first and reads after closing.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AnalizaSprzedazy;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The main window as Program.Main builds it, shown under Xvfb.
    /// </summary>
    public class MainWindowTests
    {
        static Form1 Start()
        {
            Form1 f = new Form1(new string[0]);
            f.Show();
            // Pumps queued window messages so the shown form settles before it is inspected.
            Application.DoEvents();
            return f;
        }

        [Fact]
        public void StartsWithItsMenusAndToolbarAndComesBackInTheStateItWasClosedIn()
        {
            rejestr.zapisRejestru("autoSRestore", "1");
            rejestr.zapisRejestru("autoWRestore", "1");
            Form1 f = Start();
            MenuStrip menu = f.Controls.OfType<MenuStrip>().Single();
            Assert.Equal(new[] { "Plik", "Program", "Fiskalne", "Online" },
                menu.Items.Cast<ToolStripItem>().Select(i => i.Text.Replace("&", "")).ToArray());
            Assert.True(f.Controls.OfType<ToolStrip>().Count(t => !(t is MenuStrip) && !(t is StatusStrip) && t.Items.Count > 10) == 1);
            // The built-in Polish texts are set.
            Assert.StartsWith("Analiza sprzeda", f.Text);

            // Leaving any maximized state first lets the closing form record "normal" and these
            // exact bounds.
            f.WindowState = FormWindowState.Normal;
            f.Size = new Size(1000, 720);
            f.Location = new Point(20, 30);
            f.Close();
            Assert.Equal("normal", rejestr.odczytRejestru("stanOkna"));

            Form1 g = Start();
            Assert.Equal(new Size(1000, 720), g.Size);
            Assert.Equal(new Point(20, 30), g.Location);
            g.Close();
        }
    }
}
