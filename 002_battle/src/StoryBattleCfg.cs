/// <summary>
/// A row of the story battle table, with string ids and two integer fields. Alongside it, a helper
/// loads that table in its constructor and looks rows up by string id through the base class's
/// GetCfg.
/// </summary>
public class StoryBattleCfg
{
    public string id;
    public string animationID;
    public string maleID;
    public string femaleID;
    public string hero1ID;
    public string hero2ID;
    public string hero3ID;
    public string hero4ID;
    public string levelID;
    public int magicID;
    public int magicLevel;

	public StoryBattleCfg ()
	{
	}
}


public class StoryBattleCfgHelper : ICfgHelper<StoryBattleCfgHelper, StoryBattleCfg>
{
	public StoryBattleCfgHelper()
    {
        LoadByPath(ConfigMgr.instance.m_StoryBattleCfg);
	}

    public StoryBattleCfg GetStoryBattleCfg(string id)
    {
        return GetCfg(id);
    }
}
