/*
 * Tip content for a hero whose role config is found by model id as text; base info is keyed by the
 * config's modelId and the description is heroDesc, with no attribute lines.
 */
using System.Collections.Generic;
using CONFIG_role;
internal class HeroTips : ITipsContent
{
    private RoleCfg cfg;
    public HeroTips(int id)
    {
        this.cfg = ICfgHelper<RoleCfgHelper, RoleCfg>.instance.GetByModelId(id.ToString());
    }
    public IItemBaseInfo GetItemBaseInfo()
    {
        return (this.cfg != null) ? CommonTipsFactory.GetInstance().GetItemBaseInfo(this.cfg.modelId.ToString(), TipsType.NONE, false) : null;
    }
    public List<string> GetAttrDescList()
    {
        return null;
    }
    public string GetDescTips()
    {
        return (this.cfg != null) ? this.cfg.heroDesc : string.Empty;
    }
}
