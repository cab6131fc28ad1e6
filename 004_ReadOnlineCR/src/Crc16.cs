/// <summary>
/// CRC-16/CCITT (polynomial 0x1021, start value 0xFFFF) of a frame. The STX frames carry it as
/// four uppercase hex digits, high byte first; the LAN frames append crc_l and crc_h as two bytes.
/// </summary>
public static class Crc16
{
    public static byte crc_l;
    public static byte crc_h;

    public static byte[] ComputeChecksumBytes(byte[] bytes)
    {
        ushort crc = 0xFFFF;
        foreach (byte b in bytes)
        {
            crc ^= (ushort)(b << 8);
            for (int i = 0; i < 8; i++)
                crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
        }
        crc_l = (byte)crc;
        crc_h = (byte)(crc >> 8);
        return System.Text.Encoding.ASCII.GetBytes(crc.ToString("X4"));
    }
}
