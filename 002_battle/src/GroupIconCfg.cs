/// <summary>
/// Read-only icon row holding a numeric id plus a directory and a file name. GroupIconCfgHelper
/// finds rows by that id.
/// </summary>
public class GroupIconCfg
{
    private int id;
    private string pathDir;
    private string pathName;
    public int Id { get { return id; } }
    public string PathDir { get { return pathDir; } }
    public string PathName { get { return pathName; } }
}
