/*
 * Defines per-level 3D boss placement rows (level ID, position text, rotation text). The helper
 * reloads them from the path held in ConfigMgr.instance.m_3DBossPos.
 */
#region 配置相关

public class ThreeDBossCfg
{
    private int levelID;
    public int LevelID { get { return levelID; } }

    private string position;
    public string Position { get { return position; } }

    private string rotation;
    public string Rotation { get { return rotation; } }
}

public class ThreeDBossCfgHelper : ICfgHelper<ThreeDBossCfgHelper, ThreeDBossCfg>
{
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_3DBossPos); ;
    }
}
#endregion
