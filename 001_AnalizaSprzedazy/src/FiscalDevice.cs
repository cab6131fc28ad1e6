namespace AnalizaSprzedazy
{
    /// <summary>
    /// Names of the communication protocols of the devices.
    /// </summary>
    public static class FiscalDevice
    {
        /// <summary>
        /// Values of OpcjePolaczenia.rodzajPolaczenia_Protokol, in the order of the protocol
        /// buttons of connectDialog and of the branches of comm.polaczZkasa.
        /// </summary>
        public enum PROTOKOL_COMM_TYPE
        {
            PROTOKOL_ESCPOS = 0,
            PROTOKOL_K10 = 1,
            PROTOKOL_DF5e = 2
        }
    }
}
