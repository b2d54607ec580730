/*
 * Tip content for a special-item config found by id: base info and description, never attribute
 * lines.
 */
using System.Collections.Generic;
internal class CurrencyTips : ITipsContent
{
    private SpecialItemCfg cfg;
    public CurrencyTips(int id)
    {
        // A config of another type leaves cfg null, so the getters return null or empty.
        this.cfg = (ItemCfgHelper.instance.GetConfig(id) as SpecialItemCfg);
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
