/// <summary>
/// Config row for a magic type tab, with an id, a display name, an icon sprite name and a sort
/// number; the id is cast to MagicType when a tab is clicked. MagicTypeCfgHelper reloads the rows
/// from ConfigMgr.
/// </summary>
public class MagicTypeCfg
{
    int id = 0;
    string name;
    string icon;
    int sortNum;

    public MagicTypeCfg()
    {

    }

    public int Id
    {
        get
        {
            return id;
        }
    }

    public string Name
    {
        get
        {
            return name;
        }
    }

    public string Icon
    {
        get
        {
            return icon;
        }
    }

    public int SortNum
    {
        get
        {
            return sortNum;
        }
    }
}

public class MagicTypeCfgHelper : ICfgHelper<MagicTypeCfgHelper, MagicTypeCfg>
{
    public MagicTypeCfgHelper()
    {

    }

    override public void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_MagicTypeCfg);
    }
}
