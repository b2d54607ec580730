/*
 * Tip content for any item config found by id: base info keyed by the config id, its description,
 * and no attribute lines; a missing config gives null or empty.
 */
using System.Collections.Generic;
internal class ItemCommonTips : ITipsContent
{
    private BaseItemCfg cfg;
    public ItemCommonTips(int id)
    {
        this.cfg = ItemCfgHelper.instance.GetConfig(id);
    }
    public IItemBaseInfo GetItemBaseInfo()
    {
        return (this.cfg != null) ? CommonTipsFactory.GetInstance().GetItemBaseInfo(this.cfg.id.ToString(), TipsType.NONE, false) : null;
    }
    public List<string> GetAttrDescList()
    {
        return null;
    }
    public string GetDescTips()
    {
        return (this.cfg != null) ? this.cfg.description : string.Empty;
    }
}
