/// <summary>
/// Builds display data for an item config: the name wrapped in its quality colour and closed by
/// [-], the icon and the quality sprite; null when no config exists.
/// </summary>
internal class ItemCustomBaseData : IHyperBaseData
{
    private BaseItemCfg cfg;
    public ItemCustomBaseData(int cfgId)
    {
        this.cfg = ItemCfgHelper.instance.GetConfig(cfgId);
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
            ShowQuality = SpriteUtil.GetGoodsQuality(this.cfg.quality)
        };
    }
}
