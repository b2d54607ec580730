/// <summary>
/// 勋章选择配置
/// </summary>
public class MagicChapterCfgCfgHelper : ICfgHelper<MagicChapterCfgCfgHelper, MagicChapterCfg>
{

    public MagicChapterCfgCfgHelper():base()
    {

    }

    public override void ReLoad()
    {
        // MagicFamChapterDataHolder.AdjustChapterOpen reads these rows with
        // GetCfg(chapterId.ToString()).
        LoadByPath(ConfigMgr.instance.m_magicChapterCfg);
    }
}
