/// <summary>
/// Read-only row mapping a log type number to its info text.
/// </summary>
public class GroupLogCfg
{
    private int type;
    private string info;
    public int Type { get { return type; } }
    public string Info { get { return info; } }
}
