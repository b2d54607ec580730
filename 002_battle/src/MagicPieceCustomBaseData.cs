/// <summary>
/// Builds display data for a magic piece from its magic config: coloured name, icon and quality
/// sprite, plus a fixed item-mark sprite name; null when the id is not a magic config.
/// </summary>
internal class MagicPieceCustomBaseData : IHyperBaseData
{
    private MagicCfg cfg;
    public MagicPieceCustomBaseData(int cfgId)
    {
        this.cfg = (ItemCfgHelper.instance.GetConfig(cfgId) as MagicCfg);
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
            ItemMark = "JiaoBiao_SuiPian"
        };
    }
}
