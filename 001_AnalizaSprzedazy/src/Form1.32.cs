using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    public partial class Form1 : Form
    {
        Paragon analizaParagonu(string tekst, List<string> nazwy, bool jestKopiaSTX, string data, string czas)
        {
            throw new NotImplementedException();
        }

        void podsumyDanych(DaneDoby doba)
        {
            throw new NotImplementedException();
        }
    }
}
