/// <summary>
/// Holds one VIP level's privilege row. Int fields are either counts or 0/1 flags, and VipCfgHelper
/// treats a flag as open when it equals 1. desc carries the markers "c1" and "c2", which
/// DescWithColor replaces with a pattern's normal and highlight colors; SpritDescWithColor then
/// also splits the result on '_' into segments. colorPattern1 and colorPattern2 hold
/// "normal_highlight" pairs, so "a_b" gives normal a and highlight b. A pattern with no '_' makes
/// array[1] throw, and a null desc or pattern throws as well.
/// </summary>
public class PrivilegeCfg
{
    //VIP等级
    public int vip;
    //充值数额
    public int rechargeCount;
    //购买体力的次数
    public int powerCount;
    //购买金币的次数
    public int moneyCount;
    //黄金副本重置的次数
    public int copyCount;
    //扫荡的次数
    public int mopupCount;
    //竞技场购买的次数
    public int sportBuyCount;
    //购买技能点的次数
    public int skillPointCount;
    //远征重置的次数
    public int expeditionCount;
    //金币扫荡是否开放
    public int goldMopupOpen;
    //购买技能点是否开放
    public int buySkillPointOpen;
    //竞技场重置CD是否开放
    public int peakSportResetCDOpen;
    //扫荡十次是否开放
    public int onekeyMopupTenOpen;
    //精神恢复10次是否开放
    public int onekeyAddSpiritOpen;
    //开通第一个特权商店是否开放
    public int everSpecialStore1Open;
    //开通第二个特权商店是否开放
    public int everSpecialStore2Open;
    //开通第三个宝箱是否开放
    public int thirdChestsOpen;
    //竞技场重置CD是否开放
    public int arenaResetCDOpen;
    //竞技场重置次数
    public int arenaResetTimes;
    //巅峰竞技场重置次数
    public int peakArenaResetTimes;
    //试炼副本1重置次数
    public int trial1CopyResetTimes;
    //试炼副本2重置次数
    public int trial2CopyResetTimes;
    //军团副本重置次数
    public int warfareCopyResetTimes;
    //星尘数量
    public int secretCopyCount;
    //御阳城购买次数
    public int fashionBuyOpen;
    //生涯重置CD
    public int resignOpen;

    public int battleRate;

    public int copyCelestal;
    //爬塔重置次数
    public int towerResetTime;
    //巅峰之战重置次数
    public int battleTowerResetTimes;

    //效果描述
    public string desc;
    //看VIP对话框里的颜色样式
    public string colorPattern1;
    //升级对话框里的颜色分格
    public string colorPattern2;

    //图标
    public string icon;
    //升级界面VIP小图标页签 
    public string VIPIcon;
    //升级界面VIP图片 
    public string VIPPicture;
    /// <summary>
    /// property
    /// </summary>
    public string Icon
    {
        get { return this.icon; }
    }

    public string DescWithColor(PrivilegeColorPattern pat)
    {
        string tempDesc = desc.Replace("c1", pat.colorNormal);
        tempDesc = tempDesc.Replace("c2", pat.colorHightLight);
        return tempDesc;
    }

    public string[] SpritDescWithColor(PrivilegeColorPattern pat)
    {
        string tempDesc = desc.Replace("c1", pat.colorNormal);
        tempDesc = tempDesc.Replace("c2", pat.colorHightLight);
        return tempDesc.Split('_');
    }

    public PrivilegeColorPattern VipViewColorPattern()
    {
        string[] array = colorPattern1.Split('_');
        return new PrivilegeColorPattern(array[0], array[1]);
    }
    public PrivilegeColorPattern VipUpgradeColorPattern()
    {
        string[] array = colorPattern2.Split('_');
        return new PrivilegeColorPattern(array[0], array[1]);
    }
}
