namespace AnalizaSprzedazy
{
    /// <summary>
    /// Only an empty constructor; constructing one has no effect.
    /// </summary>
    class texts
    {
        public texts()
        {

        }
    }
}
