/// <summary>
/// Answers group questions from two config tables. Per-level values (experience needed, member cap,
/// icon names) come from the level config keyed by group level. Global values (dismiss cooldown,
/// validation text, creation price, stepping of apply level and validation type) come from the base
/// config. A level lookup that finds no row falls back to zero or to the level-0 name set. Instance
/// members are reached through the eagerly created Intance, while getMaxExp and getMaxMemberNum are
/// static.
/// </summary>
public class GroupCfgHelper {
    public GroupCfgHelper() {
    }
    private static GroupCfgHelper _instance = new GroupCfgHelper();
    public static GroupCfgHelper Intance {
        get {
            return _instance;
        }
    }
    public int dismissCoolingTimeInSecond() {
        return ICfgHelper<GroupBaseCfgHelper, GroupBaseCfg>.instance.getBaseCfg().DismissCoolingTime;
    }
    public static int getMaxExp(int groupLevel) {
        GroupLevelCfg cfg = ICfgHelper<GroupLevelCfgHelper, GroupLevelCfg>.instance.GetByKey(groupLevel);
        return cfg != null ? cfg.NeedExp : 0;
    }
    public static int getMaxMemberNum(int groupLevel) {
        GroupLevelCfg cfg = ICfgHelper<GroupLevelCfgHelper, GroupLevelCfg>.instance.GetByKey(groupLevel);
        return cfg != null ? cfg.MaxMemberLimit : 0;
    }
    public string GetValidateStr(groupproto.GroupValidateType validateType) {
        if (ICfgHelper<GroupBaseCfgHelper, GroupBaseCfg>.instance.getBaseCfg() != null) {
            return ICfgHelper<GroupBaseCfgHelper, GroupBaseCfg>.instance.GetValidateStr(validateType);
        }
        return string.Empty;
    }
    public string[] getIconNameSet(int groupLevel) {
        GroupLevelCfg cfg = ICfgHelper<GroupLevelCfgHelper, GroupLevelCfg>.instance.GetByKey(groupLevel);
        // An unknown level falls back to the name set for key 0. A known level splits its comma
        // list, so "a,b,c" gives three icon names.
        if (cfg == null) {
            return ICfgHelper<GroupLevelCfgHelper, GroupLevelCfg>.instance.GetGroupNameSet(0);
        }
        string tmp = cfg.GuildIconName;
        return tmp.Split(new char[]{ ',' });
    }
    public string getNextApplyLevel(string levStr, bool isRise) {
        return ICfgHelper<GroupBaseCfgHelper, GroupBaseCfg>.instance.GetNextLevel(levStr, isRise);
    }
    public groupproto.GroupValidateType getNextValidateType(groupproto.GroupValidateType type, bool isRise) {
        return ICfgHelper<GroupBaseCfgHelper, GroupBaseCfg>.instance.GetNextValidateType(type, isRise);
    }
    public FP.Tuple<eSpecialItemId, int> consumeInfo {
        get {
            if (ICfgHelper<GroupBaseCfgHelper, GroupBaseCfg>.instance.getBaseCfg() == null) {
                return new FP.Tuple<eSpecialItemId, int>((eSpecialItemId)(eSpecialItemId.Gold), 0);
            }
            string tmp = ICfgHelper<GroupBaseCfgHelper, GroupBaseCfg>.instance.getBaseCfg().CreateGroupPrice;
            string[] str = tmp.Split(new char[]{ '_' });
            // The price is written as "type_count", so "2_500" gives item 2 costing 500. With no
            // underscore, or with no base config, the cost is Gold 0. Parts after the second are
            // ignored.
            if (str.Length < 2) {
                return new FP.Tuple<eSpecialItemId, int>((eSpecialItemId)(eSpecialItemId.Gold), 0);
            }
            int iTypeId = 1;
            // int.TryParse writes 0 when it fails, so a non-numeric type part yields item id 0
            // rather than the preset 1. The same applies to the count.
            int.TryParse(str[0], out iTypeId);
            eSpecialItemId eItemId = (eSpecialItemId)iTypeId;
            int iCount = 0;
            int.TryParse(str[1], out iCount);
            return new FP.Tuple<eSpecialItemId, int>(eItemId, iCount);
        }
    }
}
