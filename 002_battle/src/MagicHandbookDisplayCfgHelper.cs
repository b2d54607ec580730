/// <summary>
/// Config row exposing only an integer id, with a helper whose ReLoad fills rows from the handbook
/// path stored in ConfigMgr.
/// </summary>
public class MagicHandbookDisplay
{
    int id = 0;

    public MagicHandbookDisplay()
    {
    }

    public int Id
    {
        get
        {
            return id;
        }
    }
}

public class MagicHandbookDisplayCfgHelper : ICfgHelper<MagicHandbookDisplayCfgHelper, MagicHandbookDisplay>
{
    public MagicHandbookDisplayCfgHelper()
    {
    }

    override public void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_MagicHandbookCfg);
    }
}
