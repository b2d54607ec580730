/// <summary>
/// Loads the donation-type table and finds the row for an income type by scanning cfgDictionary. It
/// returns the first match in enumeration order, or null when no row has that type.
/// </summary>
public class GroupDonateTypeCfgHelper : ICfgHelper<GroupDonateTypeCfgHelper, GroupDonateTypeCfg>
{
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_GroupDonateTypeCfg);
    }

    public GroupDonateTypeCfg GetByType(DonateIncomeType ty)
    {
        GroupDonateTypeCfg result = null;
        foreach (var item in cfgDictionary)
        {
            if(item.Value.IncomeType == ty)
            {
                result = item.Value;
                break;
            }
        }
        return result;
    }
}
