using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    public partial class Form1 : Form
    {
        void zapiszPDF1(string komentarz) { throw new NotImplementedException(); }
        void zapiszPDFAnulTotal(string komentarz) { throw new NotImplementedException(); }
        void zapiszPDFW(string komentarz, bool tylkoNiepuste) { throw new NotImplementedException(); }
    }
}
