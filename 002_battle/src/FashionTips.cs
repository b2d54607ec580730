/*
 * Tip content for a fashion item: base info is requested with the id as given, the description
 * comes from the item config, and attribute lines come from the main-role fashion effect of that
 * config, cut at semicolons.
 */
using System;
using System.Collections.Generic;
using CONFIG_fashion;
internal class FashionTips : ITipsContent
{
    private BaseItemCfg cfg;
    private int parseId;
    public FashionTips(int id)
    {
        this.cfg = ItemCfgHelper.instance.GetConfig(id);
        // Base info uses this raw id rather than cfg.id.
        this.parseId = id;
    }
    public IItemBaseInfo GetItemBaseInfo()
    {
        return (this.cfg != null) ? CommonTipsFactory.GetInstance().GetItemBaseInfo(this.parseId.ToString(), TipsType.NONE, false) : null;
    }
    public List<string> GetAttrDescList()
    {
        if (this.cfg == null)
        {
            return null;
        }
        FashionEffectCfg mainRoleEffectByFashionID = FashionEffectCfg.GetMainRoleEffectByFashionID(this.cfg.id);
        // No matching effect, or effect text that is empty, yields null instead of a list.
        if (mainRoleEffectByFashionID == null)
        {
            return null;
        }
        string attrDesc = mainRoleEffectByFashionID.attrDesc;
        if (string.IsNullOrEmpty(attrDesc))
        {
            return null;
        }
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
