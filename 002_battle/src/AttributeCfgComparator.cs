/*
 * Orders attribute language config entries by their sort field in ascending order, using
 * SortUtil.CompareAscending.
 */
using System.Collections.Generic;

internal class AttributeCfgComparator : IComparer<CONFIG_AttributeLanguage.AttributeLanguageCfg>
{
    public int Compare(CONFIG_AttributeLanguage.AttributeLanguageCfg x, CONFIG_AttributeLanguage.AttributeLanguageCfg y)
    {
        return SortUtil.CompareAscending(x.sort, y.sort);
    }
}
