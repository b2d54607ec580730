/// <summary>
/// Reads the pve config tables through their static lookups and returns them as lists. The class is
/// used through one instance that is created eagerly. copyEntry rows are split by copyType: up to
/// 10 goes to the PVE list and 21 or more to the PVP list. So types 3, 1, 22 and 15 give PVE [1,
/// 3], PVP [22], and 15 appears in neither list. Both lists are sorted by CfgComparer.
/// </summary>
public class CopyInfoCfgHelper
{
    private static readonly CopyInfoCfgHelper instance = new CopyInfoCfgHelper();

    public static CopyInfoCfgHelper Instance
    {
        get
        {
            return CopyInfoCfgHelper.instance;
        }
    }

    public System.Collections.Generic.List<CONFIG_pve.copyEntry> GetPVECopyEntryList()
    {
        System.Collections.Generic.List<CONFIG_pve.copyEntry> list = new System.Collections.Generic.List<CONFIG_pve.copyEntry>();
        foreach (CONFIG_pve.copyEntry value in CONFIG_pve.copyEntry.Values())
        {
            // Includes 0 and negative values, such as a copyType cell that did not parse.
            if (value.copyType <= 10)
            {
                list.Add(value);
            }
        }

        // List.Sort is not stable, so entries sharing a copyType may come back in any order.
        list.Sort(new CopyInfoCfgHelper.CfgComparer());
        return list;
    }

	public System.Collections.Generic.List<CONFIG_pve.copyEntry> GetPVPCopyEntryList()
    {
        System.Collections.Generic.List<CONFIG_pve.copyEntry> list = new System.Collections.Generic.List<CONFIG_pve.copyEntry>();
        foreach (CONFIG_pve.copyEntry value in CONFIG_pve.copyEntry.Values())
        {
			if (value.copyType >= 21)
            {
                list.Add(value);
            }
        }

        list.Sort(new CopyInfoCfgHelper.CfgComparer());
        return list;
    }

	public CONFIG_pve.copyInfo GetCopyInfoCfg(int id)
	{
		// The key is the decimal text of id, so 7 looks up "7".
		return CONFIG_pve.copyInfo.GetByKey(id.ToString());
	}

	public CONFIG_pve.copyLevel GetcopyLevel(string degreeID)
	{
		return CONFIG_pve.copyLevel.GetByKey(degreeID);
	}

	public System.Collections.Generic.List<CONFIG_pve.copyInfo> GetCopyInfoByType(int type)
    {
        System.Collections.Generic.List<CONFIG_pve.copyInfo> list = new System.Collections.Generic.List<CONFIG_pve.copyInfo>();
        // Filters on copyInfo.type and copies the matches into a new list.
        System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, CONFIG_pve.copyInfo>> enumerable = CONFIG_pve.copyInfo.Get((System.Collections.Generic.KeyValuePair<string, CONFIG_pve.copyInfo> obj) => obj.Value.type == type);
        foreach (System.Collections.Generic.KeyValuePair<string, CONFIG_pve.copyInfo> current in enumerable)
        {
            list.Add(current.Value);
        }
        return list;
    }

    /// <summary>
    /// Orders by copyType ascending only, and ignores the other fields.
    /// </summary>
    public class CfgComparer : System.Collections.Generic.IComparer<CONFIG_pve.copyEntry>
    {
        public int Compare(CONFIG_pve.copyEntry cfg1, CONFIG_pve.copyEntry cfg2)
        {
            if (cfg1.copyType < cfg2.copyType)
            {
                return -1;
            }
            if (cfg1.copyType > cfg2.copyType)
            {
                return 1;
            }

            return 0;
        }
    }
}
