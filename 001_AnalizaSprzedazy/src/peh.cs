namespace AnalizaSprzedazy
{
    /// <summary>
    /// The page footer of the PDF exports: elnip's, which writes "Strona N" on every page.
    /// </summary>
    public class peh : elnip.PageFooterHelper
    {
    }
}
