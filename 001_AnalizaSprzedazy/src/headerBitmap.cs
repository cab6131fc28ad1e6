/// <summary>
/// Holds a bitmap with its number, JPK value, data and memory number.
/// </summary>
public class headerBitmap
{
    public int numerBitmapy;
    public int JPK;
    public System.Drawing.Bitmap bitmapa;
    public string data = "";
    public int numerPamieci= 1;
}
