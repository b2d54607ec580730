/// <summary>
/// Fills the shared config store with dungeon stage rows, read from the path that ConfigMgr holds.
/// </summary>
public class DungeonDataCfgHelper : ICfgHelper<DungeonDataCfgHelper, DungeonsDataCfg>
{

    public DungeonDataCfgHelper() : base()
    {

    }

    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_dungeonDataCfg);
    }
}
