/*
 * Wraps one GroupDonateCfg row as an IDonateInfo and precomputes its income list. For each
 * DonateIncomeType, GroupDonateTypeCfgHelper names the column that holds that income, and
 * GroupDonateCfgHelper reads that column from the row as an int. IsEnable is a plain flag that
 * callers toggle.
 */
using System;


public class DonateInfo : IDonateInfo
{
    private DonateInfo()
    {
        
    }
    private DonateInfo(GroupDonateCfg cfg)
    {
        donateID = cfg.DonateId;
        _cfg = cfg;
        if (_cfg == null)
        {
            GameDebug.LogWithFormat(GameDebug.Color.red, "DonateCfg不存在id=" + donateID, true);
        }
        else
        {
            incomeTuple = InitDonateIncomeInfo();
        }
    }
    /// <summary>
    /// Rejects a null row here, so the private constructor always receives a non-null cfg when
    /// reached through this factory.
    /// </summary>
    public static DonateInfo Create(GroupDonateCfg cfg)
    {
        if (cfg == null) return null;
        return new DonateInfo(cfg);
    }


    public int DonateID { get { return donateID; } }
    public bool IsEnable { get { return isEnable; } set { isEnable = value; } }
    //4类收入类型和数值
    public FP.Tuple<DonateIncomeType, int>[] IncomeTuple { get { return incomeTuple; } }

    /// <summary>
    /// The array has one slot per enum value, but a type with no GroupDonateTypeCfg row is skipped
    /// without moving count. With four enum values and one missing type, the last slot stays null,
    /// so readers must skip null entries.
    /// </summary>
    private FP.Tuple<DonateIncomeType, int>[] InitDonateIncomeInfo()
    {
        EnumerationHelper.DefaultIntEnum<DonateIncomeType> ex = EnumerationHelper.DefaultIntEnum<DonateIncomeType>.instance;
        DonateIncomeType[] valueArr = ex.getEnums();
        FP.Tuple<DonateIncomeType, int>[] arr = new FP.Tuple<DonateIncomeType, int>[valueArr.Length];
        int count = 0;
        foreach (DonateIncomeType type in valueArr)
        {
            GroupDonateTypeCfg col = GroupDonateTypeCfgHelper.instance.GetByType(type);
            if(col == null)
            {
                continue;
            }
            int val;
            // The tuple takes the enum from the type row (col.IncomeType), not the loop variable;
            // val is whatever the field read left in it.
            bool ok = GroupDonateCfgHelper.instance.GetByFieldName<int>(_cfg, col.FieldName, out val);
            arr[count++] = FP.Tuple.Create(col.IncomeType, val);
        }
        return arr;
    }

    public GroupDonateCfg donateCfg { get { return _cfg; } }

    public GroupDonateCfg _cfg;
    public int donateID = -1;
    public FP.Tuple<DonateIncomeType, int>[] incomeTuple = null;
    public bool isEnable = false;
}
