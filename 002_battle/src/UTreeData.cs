/// <summary>
/// One node of a tree keyed by id and parentID, with an optional payload. Nodes start expanded; the
/// constructor leaves level and selected unset.
/// </summary>
public class UTreeData
{
    public int id;
    public int parentID;
    public int level;
    public string name;
    public object data;
    public bool selected;
    public bool expand = true;

    public UTreeData(int _id, int _parentID, string _name, object _data = null)
    {
        id = _id;
        parentID = _parentID;
        name = _name;
        data = _data;
    }

    public bool isOneTree
    {
        // A parentID of 0 marks a top-level node.
        get { return parentID == 0 ? true : false; }
    }
}
