/*
 * Declares an empty public parameterless constructor for the partial texts class.
 */
namespace AnalizaSprzedazy
{
    partial class texts
    {
        public texts()
        {

        }
    }
}
