/*
 * iText page event that, as each page ends, writes "Strona" and the page number in 10-point
 * Helvetica, starting at the page's horizontal middle and 20 points below the bottom margin, with
 * SaveState and RestoreState keeping the font change out of the page's other content.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace elnip
{
    public class PageFooterHelper : PdfPageEventHelper
    {
        public override void OnEndPage(iTextSharp.text.pdf.PdfWriter writer, iTextSharp.text.Document document)
        {
            PdfContentByte cb = writer.DirectContent;
            cb.SaveState();
            String text = "Strona " + writer.PageNumber.ToString();
            BaseFont bf = iTextSharp.text.pdf.BaseFont.CreateFont(iTextSharp.text.pdf.BaseFont.HELVETICA, iTextSharp.text.pdf.BaseFont.CP1252, true);
            cb.SetFontAndSize(bf, 10);
            cb.BeginText();
            cb.SetTextMatrix(document.PageSize.Width / 2, document.Bottom - 20);
            cb.ShowText(text);
            cb.EndText();
            cb.RestoreState();
        }
    }
}
