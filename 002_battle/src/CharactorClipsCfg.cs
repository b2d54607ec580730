/// <summary>
/// Defines a config row with one prefab name, and a helper whose ReLoad fills it from a path held
/// in ConfigMgr.
/// </summary>
public class CharactorClipsCfg
{
    public  string      orignPrefabWithAnimation;
}

public class CharactorClipsCfgHelper : ICfgHelper<CharactorClipsCfgHelper, CharactorClipsCfg>
{
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_CharactorClipsCfg, null);
    }
}
