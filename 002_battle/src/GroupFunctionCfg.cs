/// <summary>
/// Read-only row for one group function: its type, the comma-separated GroupPost numbers in
/// PostList that may use it, and the group level it needs.
/// </summary>
public class GroupFunctionCfg
{
    private int index;
    private int functionType;
    private string postList;
    private int needGroupLevel;

    public int Index { get { return index; } }

    public int FunctionType { get { return functionType; } }

    public string PostList { get { return postList; } }

    public int NeedGroupLevel { get { return needGroupLevel; } }
}
