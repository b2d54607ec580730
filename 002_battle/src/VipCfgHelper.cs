/*
 * Looks up VIP privileges by level. On first Instance access, PrivilegeCfg rows are loaded into a
 * Hashtable keyed by their int vip column. GetPrivilege maps an ePrivilegeDef onto one field of a
 * level's row. GetVipOpenFun scans levels upward to find where a feature opens, and
 * GetPrivilegeCfgList returns rows in ascending level order. A missing level shows a message box
 * and yields null, which GetPrivilege turns into 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;
/// <summary>
/// A normal and highlight color pair that PrivilegeCfg substitutes for its "c1" and "c2" markers.
/// </summary>
public struct PrivilegeColorPattern
{
    public string colorNormal;
    public string colorHightLight;
    
    public PrivilegeColorPattern(string colorNormal, string colorHightLight)
    {
        this.colorNormal = colorNormal;
        this.colorHightLight = colorHightLight;
    }
}
public class VipCfgHelper
{
    /// <summary>
    /// Created lazily on the first Instance access, which is when the constructor's ReLoad first
    /// reads ConfigMgr.
    /// </summary>
    private static VipCfgHelper m_instance;
    private Hashtable m_PrivilegeCfgMap = new Hashtable();
    private VipCfgHelper()
    {
        ReLoad();
    }
    
    public static VipCfgHelper Instance
    {
        get
        {
            if (m_instance == null) m_instance = new VipCfgHelper();
            return m_instance;
        }
    }

    public void ReLoad()
    {
        m_PrivilegeCfgMap = CfgCsvHelper.loadHashtable<int, PrivilegeCfg>(ConfigMgr.instance.m_PrivilegeCfg, "vip");
    }

    /// <summary>
    /// 获取指定开启的VIP等级
    /// </summary>
    /// <param name="type"></param>
    public int GetVipOpenFun(ePrivilegeDef type) 
    {
        // Checks levels 0 to Count-1 in order and returns the first whose value for type is
        // exactly 1, or -1 if none is. With keys 0 to 15 and Count 16, every level is seen; a flag
        // of 2 would not count as open.
        for (int i = 0; i < m_PrivilegeCfgMap.Count; i++)
        {
            if (GetPrivilege(i, type) == 1) return i;
        }

        return -1;
    }

    public PrivilegeCfg GetCfgByString(string vip)
    {
        // int.Parse throws if vip is not numeric.
        return GetCfg(int.Parse(vip));
    }

    public PrivilegeCfg GetCfg(int vip)
    {
        // The Hashtable indexer returns null for an absent key, and the boxed int must match the
        // int keys loadHashtable built.
        PrivilegeCfg cfg = (PrivilegeCfg)m_PrivilegeCfgMap[vip];
        if (cfg == null)
        {
            UIMsgBox.Show("vip为" + vip + "等级的配置表错误", "!@#$%^&*()", eMsgBoxType.MB_OK, null, null);
        }
        return cfg;
    }

    public int GetPrivilege(int vip, ePrivilegeDef def)
    {
        int value = 0;
        PrivilegeCfg cfg = GetCfg(vip);
        if (cfg == null) return value;
        // Each case copies one field; the PVESC case reads copyCelestal, and any definition with
        // no case here leaves 0.
        switch (def)
        {
            case ePrivilegeDef.POWER_COUNT:
                value = cfg.powerCount;
                break;
            case ePrivilegeDef.MONEY_COUNT:
                value = cfg.moneyCount;
                break;
            case ePrivilegeDef.COPY_COUNT:
                value = cfg.copyCount;
                break;
            case ePrivilegeDef.MOPUP_COUNT:
                value = cfg.mopupCount;
                break;
            case ePrivilegeDef.SPORT_BUY_COUNT:
                value = cfg.sportBuyCount;
                break;
            case ePrivilegeDef.SKILL_POINT_COUNT:
                value = cfg.skillPointCount;
                break;
            case ePrivilegeDef.EXPEDITION_COUNT:
                value = cfg.expeditionCount;
                break;
            case ePrivilegeDef.GOLD_MOPUP_OPEN:
                value = cfg.goldMopupOpen;
                break;
            case ePrivilegeDef.PEAK_SPORT_RESET_CD_OPEN:
                value = cfg.peakSportResetCDOpen;
                break;
            case ePrivilegeDef.ONEKEY_MOPUP_TEN_OPEN:
                value = cfg.onekeyMopupTenOpen;
                break;
            case ePrivilegeDef.ONEKEY_ADD_SPIRIT_OPEN:
                value = cfg.onekeyAddSpiritOpen;
                break;
            case ePrivilegeDef.EVER_SPECIAL_STORE1_OPEN:
                value = cfg.everSpecialStore1Open;
                break;
            case ePrivilegeDef.EVER_SPECIAL_STORE_2OPEN:
                value = cfg.everSpecialStore2Open;
                break;
            case ePrivilegeDef.THIRD_CHESTS_OPEN:
                value = cfg.thirdChestsOpen;
                break;
            case ePrivilegeDef.ARENA_RESET_CD_OPEN:
                value = cfg.arenaResetCDOpen;
                break;
            case ePrivilegeDef.FASHION_BUY_OPEN:
                value = cfg.fashionBuyOpen;
                break;
            case ePrivilegeDef.PEAK_ARENA_RESET_TIMES:
                value = cfg.peakArenaResetTimes;
                break;
            case ePrivilegeDef.SECRET_COPY_COUNT:
                value = cfg.secretCopyCount;
                break;
            case ePrivilegeDef.ARENA_RESET_TIMES:
                value = cfg.arenaResetTimes;
                break;
            case ePrivilegeDef.TRIAL1_COPY_RESET_TIMES:
                value = cfg.trial1CopyResetTimes;
                break;
            case ePrivilegeDef.TRIAL2_COPY_RESET_TIMES:
                value = cfg.trial2CopyResetTimes;
                break;
            case ePrivilegeDef.WARFARE_COPY_RESET_TIMES:
                value = cfg.warfareCopyResetTimes;
                break;
            case ePrivilegeDef.RESIGN_OPEN:
                value = cfg.resignOpen;
                break;
            case ePrivilegeDef.PVESC_COPY_RESET_TIMES:
                value = cfg.copyCelestal;
                break;
            case ePrivilegeDef.TOWER_COPY_RESET_TIMES:
                value = cfg.towerResetTime;
                break;
            case ePrivilegeDef.BATTLETOWER_COPY_RESET_TIMES:
                value = cfg.battleTowerResetTimes;
                break;
        }
        return value;
    }

    public List<PrivilegeCfg> GetPrivilegeCfgList()
    {
        List<PrivilegeCfg> list = new List<PrivilegeCfg>();
        // Hashtable order is unspecified, so the keys are copied and sorted: keys 3, 0, 1 come out
        // as levels 0, 1, 3.
        var sortKeys = new ArrayList(m_PrivilegeCfgMap.Keys);
        sortKeys.Sort();
        foreach (int key in sortKeys)
        {
            list.Add((PrivilegeCfg)m_PrivilegeCfgMap[key]);
        }
        return list;
    }
}
