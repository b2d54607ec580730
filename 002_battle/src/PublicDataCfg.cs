/// <summary>
/// One table row: its int id with an int and a string value.
/// </summary>
public class PublicDataCfg
{
    public int id;

    public int value;

    public string strValue;
}
