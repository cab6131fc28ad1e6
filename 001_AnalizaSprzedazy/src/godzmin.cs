/*
 * User control pairing a label with an up-down `HH:mm` time picker, set through `ustaw` and read
 * back through `czas`.
 */
using System;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    public partial class godzmin : UserControl
    {
        public godzmin()
        {
            InitializeComponent();
        }

        public void ustaw(string lab, int h, int m)
        {
            label.Text = lab;
            // Only the time part is used. `h` must be 0–23 and `m` 0–59, or the `DateTime`
            // constructor throws.
            time.Value = new DateTime(2013, 1, 1, h, m, 0);
        }

        public string czas()
        {
            return time.Value.Hour.ToString("00") + ":" + time.Value.Minute.ToString("00");
        }
    }
}
