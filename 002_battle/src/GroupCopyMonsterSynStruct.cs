/// <summary>
/// Carries one monster's synced state: an id plus total and current HP and MP as plain settable
/// ints. GroupCopyLevelRecord exposes a list of these through MDatas. Nothing here checks that
/// current values stay within their totals.
/// </summary>
public class GroupCopyMonsterSynStruct
{
    private string id;
    private int totalHP;
    private int curHP;
    private int totalMP;
    private int curMP;

    public string Id
    {
        get
        {
            return id;
        }

        set
        {
            id = value;
        }
    }

    public int TotalHP
    {
        get
        {
            return totalHP;
        }

        set
        {
            totalHP = value;
        }
    }

    public int CurHP
    {
        get
        {
            return curHP;
        }

        set
        {
            curHP = value;
        }
    }

    public int TotalMP
    {
        get
        {
            return totalMP;
        }

        set
        {
            totalMP = value;
        }
    }

    public int CurMP
    {
        get
        {
            return curMP;
        }

        set
        {
            curMP = value;
        }
    }
}
