/// <summary>
/// Builds display data for a magic config at a given level: coloured name, icon and quality sprite
/// as for items, plus a level line of text entry "197" followed by the level, and an attack-type
/// sprite. Null when the id is not a magic config.
/// </summary>
internal class MagicCustomBaseData : IHyperBaseData
{
    private MagicCfg cfg;
    private int level;
    public MagicCustomBaseData(int cfgId, int level)
    {
        this.cfg = (ItemCfgHelper.instance.GetConfig(cfgId) as MagicCfg);
        this.level = level;
    }
    public IItemBaseInfo GetCustomBaseData()
    {
        if (this.cfg == null)
        {
            return null;
        }
        return new CustomBaseData
        {
            ShowName = string.Format("{0}{1}[-]", BaseQualityInfo.Instance(this.cfg.quality, QualityInfoType.COMMON).GetColor(), this.cfg.name),
            ShowIcon = this.cfg.icon,
            ShowQuality = SpriteUtil.GetGoodsQuality(this.cfg.quality),
            LevelTips = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("197").Text + this.level,
            MagicType = SpriteUtil.GetMagicAttackType(this.cfg.attackType)
        };
    }
}
