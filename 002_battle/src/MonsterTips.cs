/*
 * Tip content for a monster config found by string id: base info is requested as the Monster type
 * with the boss flag passed along, the description comes from the config, and attribute lines are
 * null.
 */
using System.Collections.Generic;
internal class MonsterTips : ITipsContent
{
    private Monster cfg;
    private bool isBoss;
    public MonsterTips(string id, bool isBoss)
    {
        this.cfg = ICfgHelper<MonsterHelper, Monster>.instance.GetCfg(id);
        this.isBoss = isBoss;
    }
    public IItemBaseInfo GetItemBaseInfo()
    {
        return (this.cfg != null) ? CommonTipsFactory.GetInstance().GetItemBaseInfo(this.cfg.Id, TipsType.Monster, this.isBoss) : null;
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
