/// <summary>
/// Holds three strings: number, precision and comma, each defaulting to empty.
/// </summary>
public class taxiPayData
{
    public string number = "";
    public string precision = "";
    public string comma = "";
}
