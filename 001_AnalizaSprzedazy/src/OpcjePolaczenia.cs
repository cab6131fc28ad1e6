using System.IO.Ports;

namespace AnalizaSprzedazy
{
    /// <summary>
    /// Connection settings shared through connectDialog.opcjePolaczenia. connectDialog fills every
    /// field on Connect; the values below only stand until then.
    /// </summary>
    public class OpcjePolaczenia
    {
        /// <summary>
        /// 0 direct (serial port), 1 LAN through the multiplexer, 2 Wifi/LAN.
        /// </summary>
        public int typPolaczenia_Bezposrednio_Lan_Wifi = 0;
        /// <summary>
        /// Port name without the USB/ or BT/ prefix, e.g. "COM5".
        /// </summary>
        public string portSzeregowy = "";
        public int predkosc = 9600;
        /// <summary>
        /// Index of the parity combo: 0 none, 1 odd, 2 even (see getParzystosc).
        /// </summary>
        public int parzystosc = 1;
        /// <summary>
        /// 0 no multiplexer, 1 MUX4, 2 MUX8.
        /// </summary>
        public int typPolaczeniaMux = 0;
        /// <summary>
        /// Multiplexer channel, counted from 1.
        /// </summary>
        public int kanalMux = 1;
        /// <summary>
        /// Numbered as FiscalDevice.PROTOKOL_COMM_TYPE: 0 ESC/POS (automatic), 1 STX (K10), 2 DF5e.
        /// </summary>
        public int rodzajPolaczenia_Protokol = 0;

        public string IPLan = "127.0.0.1";
        public int portLan = 1001;
        /// <summary>
        /// The multiplexer password; lann sends it only when it has 8 characters.
        /// </summary>
        public string hasloLan = "";
        public int predkoscLan = 9600;
        /// <summary>
        /// Channel of the LAN multiplexer, counted from 1.
        /// </summary>
        public int kanalMuxLan = 1;

        public string IPWifi = "127.0.0.1";
        public int portWifi = 1001;

        /// <summary>
        /// The parity of parzystosc; any index other than 1 or 2 gives none.
        /// </summary>
        public Parity getParzystosc()
        {
            switch (parzystosc)
            {
                case 1: return Parity.Odd;
                case 2: return Parity.Even;
                default: return Parity.None;
            }
        }
    }
}
