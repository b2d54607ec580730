/*
 * Tip content for an equipment config found by id: base info and description as usual, plus
 * attribute lines cut from the config's attribute text at each semicolon.
 */
using System;
using System.Collections.Generic;
internal class EquipTips : ITipsContent
{
    private HeroEquipCfg cfg;
    public EquipTips(int id)
    {
        this.cfg = (ItemCfgHelper.instance.GetConfig(id) as HeroEquipCfg);
    }
    public IItemBaseInfo GetItemBaseInfo()
    {
        return (this.cfg != null) ? CommonTipsFactory.GetInstance().GetItemBaseInfo(this.cfg.id.ToString(), TipsType.NONE, false) : null;
    }
    public List<string> GetAttrDescList()
    {
        // A missing config or empty attribute text gives null rather than an empty list.
        if (this.cfg == null)
        {
            return null;
        }
        string attrDesc = this.cfg.attrDesc;
        if (string.IsNullOrEmpty(attrDesc))
        {
            return null;
        }
        // Empty pieces are kept, so "a;;b" yields three lines.
        string[] lines = attrDesc.Split(new char[]
        {
            ';'
        });
        int lineCount = lines.Length;
        List<string> list = new List<string>(lineCount);
        for (int i = 0; i < lineCount; i++)
        {
            list.Add(lines[i]);
        }
        return list;
    }
    public string GetDescTips()
    {
        return (this.cfg != null) ? this.cfg.description : string.Empty;
    }
}
