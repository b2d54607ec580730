/*
 * Wraps another tip content, substituting a base info given at construction while attribute lines
 * and description still come from the wrapped tips.
 */
using System.Collections.Generic;
internal class HyperLinkTips : ITipsContent
{
    private ITipsContent tips;
    private IItemBaseInfo baseInfo;
    public HyperLinkTips(ITipsContent tips, IItemBaseInfo baseInfo)
    {
        this.tips = tips;
        this.baseInfo = baseInfo;
    }
    public IItemBaseInfo GetItemBaseInfo()
    {
        return this.baseInfo;
    }
    public List<string> GetAttrDescList()
    {
        return this.tips.GetAttrDescList();
    }
    public string GetDescTips()
    {
        return this.tips.GetDescTips();
    }
}
