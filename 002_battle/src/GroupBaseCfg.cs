/// <summary>
/// Read-only row of group-wide settings: one private field per setting, each with a matching
/// getter, and nothing in the class assigns them. GroupBaseCfgHelper loads the row under key "1"
/// and parses three of the string settings further. GroupApplyLevelLimit is split on commas into
/// level choices. GroupValidateTypeInfo becomes validate-type and label pairs. ManagerFunPost is
/// split on commas and compared with GroupPost numbers. The other values are read as plain numbers
/// or strings by callers such as GetGroupMailCD and the DefaultIcon property.
/// </summary>
public class GroupBaseCfg
{
    private string cfgId;
    private string createGroupPrice;
    private string renamePrice;
    private string defaultIconId;
    private int announcementCharLimit;
    private int declarationCharLimit;
    private int groupEmailTitleCharLimit;
    private int groupEmailContentCharLimit;
    private int groupNameCharLimit;
    private int defaultValidateType;
    private int defaultApplyLevel;
    /// <summary>
    /// Pair string parsed by GroupBaseCfgHelper.initValidateInfo, using ';' and '_' as separators.
    /// Each pair gives a numeric GroupValidateType and its display text, and the text of a pair
    /// whose number is not an integer is stored under type 0.
    /// </summary>
    private string groupValidateTypeInfo;
    /// <summary>
    /// Comma-separated level choices. GetNextLevel steps through the entries in the configured
    /// order and wraps around at either end, so the order of the entries defines the cycle.
    /// </summary>
    private string groupApplyLevelLimit;
    private int autoTransGroupLeaderDay;
    private int dismissCoolingTime;
    private int joinGroupCoolingTime;
    private int perDayDonateTimes;
    private int rankRecommendIndex;
    private int recommendSize;
    private int uiShowRankGroupSize;
    private int groupApplyMemberSize;
    private int groupRankSize;
    private int perDayMaxApplyGroupSize;
    private int memberNumRankMaxLimit;
    /// <summary>
    /// Returned by GroupBaseCfgHelper.GetGroupMailCD, which gives 0 instead when no row is loaded.
    /// </summary>
    private int groupEmailCoolingTime;
    private int leaderLogoutTimeNoneRecommend;
    private int groupLogCacheSize;
    /// <summary>
    /// Comma-separated GroupPost numbers. HasManagerFunc grants a post only when its integer value
    /// exactly equals one of the entries.
    /// </summary>
    private string managerFunPost;
    private int canDonateCoolingTime;
    private int maxExpLimitPerDay;
    private int maxSupplyLimitPerDay;
    private int maxContributionLimitPerDay;
    private int tokenId;
    public string CfgId { get { return cfgId; } }
    public string CreateGroupPrice { get { return createGroupPrice; } }
    public string RenamePrice { get { return renamePrice; } }
    public string DefaultIconId { get { return defaultIconId; } }
    public int AnnouncementCharLimit { get { return announcementCharLimit; } }
    public int DeclarationCharLimit { get { return declarationCharLimit; } }
    public int GroupEmailTitleCharLimit { get { return groupEmailTitleCharLimit; } }
    public int GroupEmailContentCharLimit { get { return groupEmailContentCharLimit; } }
    public int GroupNameCharLimit { get { return groupNameCharLimit; } }
    public int DefaultValidateType { get { return defaultValidateType; } }
    public int DefaultApplyLevel { get { return defaultApplyLevel; } }
    public string GroupValidateTypeInfo { get { return groupValidateTypeInfo; } }
    public string GroupApplyLevelLimit { get { return groupApplyLevelLimit; } }
    public int AutoTransGroupLeaderDay { get { return autoTransGroupLeaderDay; } }
    public int DismissCoolingTime { get { return dismissCoolingTime; } }
    public int JoinGroupCoolingTime { get { return joinGroupCoolingTime; } }
    public int PerDayDonateTimes { get { return perDayDonateTimes; } }
    public int RankRecommendIndex { get { return rankRecommendIndex; } }
    public int RecommendSize { get { return recommendSize; } }
    public int UiShowRankGroupSize { get { return uiShowRankGroupSize; } }
    public int GroupApplyMemberSize { get { return groupApplyMemberSize; } }
    public int GroupRankSize { get { return groupRankSize; } }
    public int PerDayMaxApplyGroupSize { get { return perDayMaxApplyGroupSize; } }
    public int MemberNumRankMaxLimit { get { return memberNumRankMaxLimit; } }
    public int GroupEmailCoolingTime { get { return groupEmailCoolingTime; } }
    public int LeaderLogoutTimeNoneRecommend { get { return leaderLogoutTimeNoneRecommend; } }
    public int GroupLogCacheSize { get { return groupLogCacheSize; } }
    public string ManagerFunPost { get { return managerFunPost; } }
    public int CanDonateCoolingTime { get { return canDonateCoolingTime; } }
    public int MaxContributionLimitPerDay { get { return maxContributionLimitPerDay; } }
    public int MaxExpLimitPerDay { get { return maxExpLimitPerDay; } }
    public int MaxSupplyLimitPerDay { get { return maxSupplyLimitPerDay; } }
    public int TokenId { get { return tokenId; } }
}
