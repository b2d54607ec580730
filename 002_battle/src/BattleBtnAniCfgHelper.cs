
/// <summary>
/// Reloads BattleBtnAniCfg rows from the path ConfigMgr supplies.
/// </summary>
public class BattleBtnAniCfgHelper : ICfgHelper<BattleBtnAniCfgHelper, BattleBtnAniCfg>
{
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_BattleBtnAniCfg);
    }
}
