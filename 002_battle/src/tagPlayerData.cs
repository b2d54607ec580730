/*
 * Holds the player's own account and currency data, layered on the role model. It folds the
 * UserData, UserGameData and MajorData streams, plus main-role base-info events, into cached
 * fields. After each applied record it republishes itself on tagPlayerDataStream, and it raises UI
 * events for attribute changes, level-ups, VIP rises and model or magic changes. Most properties
 * return the cached fields, while MaxPower and the inherited UpgradeExp consult config on each
 * read. The constructor chains every subscription into cancel, which CancelAllListeners releases;
 * Clear closes the outgoing stream.
 */
using UnityEngine;
using FRP;
using NSGameData;
using System.Collections.Generic;
using UIEventSystem;
using System;
using GlobalDefine;
using EquipService;

/// <summary>
/// 游戏玩家数据
/// 包含用户数据和游戏数据
/// </summary>
public class tagPlayerData : tagRoleData, IHeroData
{
    #region 系统数据
    /// <summary>
    /// 设置数据管理
    /// </summary>
    private SettingDataMgr m_SettingDataMgr;

    /// <summary>
    /// 签到数据
    /// </summary>
    private SignDataMgr m_signDataMgr;

    /// <summary>
    /// 每日膜拜数据
    /// </summary>
    private UIWorshipDataMgr m_worshipMgr;
    #endregion

    #region 基本游戏数据
    /// <summary>
    /// 性别
    /// </summary>
    private eSex m_nSex;
    /// <summary>
    /// vip等级
    /// </summary>
    private int m_nVip = -1;
    /// <summary>
    /// 金币
    /// </summary>
    private long m_nCoin;
    /// <summary>
    /// 钻石
    /// </summary>
    private int m_nGold;
    /// <summary>
    /// 充值数
    /// </summary>
    private int m_nRecharge = 0;
    /// <summary>
    /// 体力
    /// </summary>
    private int m_nPower = 0;

    /// <summary>
    /// 玩家头像
    /// </summary>
    private string m_sHeadId;

    /// <summary>
    /// 新手系数数据
    /// </summary>
    private int m_nRookieFlag = 0;

    private int m_nFreeChat = 0;

    /// <summary>
    /// 购买体力的次数
    /// </summary>
    private int m_nBuyPowerTimes = 0;

    /// <summary>
    /// 剩余技能次数
    /// </summary>
    private int m_nSkillPointCount = 0;

    /// <summary>
    /// 上一次技能点恢复的时间
    /// </summary>
    private long m_nLastRecoverSkillPointTime = 0;

    /// <summary>
    /// 头像框ID
    /// </summary>
    private string m_sHeadFrameId;

    /// <summary>
    /// 无尽战场金币
    /// </summary>
    private int m_nUnendingWarCoin = 0;

    /// <summary>
    /// 爬塔金币
    /// </summary>
    private int m_nTowerCoin = 0;

    /// <summary>
    /// 巅峰竞技场金币
    /// </summary>
    private int m_nPeakArenaCoin = 0;

    /// <summary>
    /// Guild id and name arrive with UserGameData, alongside the guild coin count.
    /// </summary>
    private string guildId;
    private string guildName;
    private int m_nGuildCoin = 0;

    /// <summary>
    /// 竞技场金币
    /// </summary>
    private int m_nArenaCoin = 0;

    /// <summary>
    /// 心魔觉醒碎片
    /// </summary>
    private int m_wakenPiece = 0;

    /// <summary>
    /// 心魔觉醒钥匙
    /// </summary>
    private int m_wakenKey = 0;

    /// <summary>
    /// 荣誉点
    /// </summary>
    private int m_honourCoin = 0;

    /// <summary>
    /// 技能次数
    /// </summary>
    int m_skillCount = 0;

    /// <summary>
    /// Together with m_skillCount, this is read and written only through its property; no update
    /// method here touches it, so it holds whatever a caller last set.
    /// </summary>
    long m_lastSkillUpdate = 0;

    /// <summary>
    /// 巅峰竞技场积分
    /// </summary>
    int peakArenaScore = 0;

    /// <summary>
    /// 魔戒数据
    /// </summary>
    tagMagicData m_Magic;

    private List<tagRoleData> m_heroList = new List<tagRoleData>();
    #endregion

    #region 核心代码
    /// <summary>
    /// Passing null through base(RoleBaseInfo) skips the base-info copy. The base constructor still
    /// looks up attribute data for the empty role id and registers the attribute listener.
    /// </summary>
    private tagPlayerData() : base((RoleBaseInfo)null)
    {
    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="tagStr">用户数据流</param>
    /// <param name="userStr">用户游戏数据流</param>
    /// <param name="majorStr">用户主要数据流</param>
    public tagPlayerData(
        IEventStream<UserData> tagStr,
        IEventStream<UserGameData> userStr,
        IEventStream<MajorData> majorStr) : base(null)
    {
        // Created before any subscription so the handlers below can fire on it. Because of
        // base(null), the role id stays empty until the first UserData or UserGameData record sets
        // it, and only then can the inherited attribute filter match this player.
        tagPlayerDataUpdator = EventStream<tagPlayerData>.Create(1);

        // Runs the delegate through DoOnceNull before the new unsubscribe actions are combined
        // into it with +=; CancelAllListeners handles the combined delegate the same way.
        cancel = cancel.DoOnceNull();
        //用户基础数据变更 流
        cancel += tagStr.Subscribe((arg1, arg2) =>
        {
            // A record is applied and republished only when the stream's flag is false; the
            // AttrUpdate UI event below is raised either way.
            if (false == arg2)
            {
                UpdateByUserData(arg1);
                ((IEventStreamSink<tagPlayerData>)tagPlayerDataUpdator).Fire(this);
            }

            UIEventMgr.Raise(PlayerData.PlayerUpdateEvents.AttrUpdate.ToString());
        });

        //用户游戏数据变更 流
        cancel += userStr.Subscribe((arg1, arg2) =>
        {
            // Same rule as the user stream: apply and fire only on a false flag, raise AttrUpdate
            // regardless.
            if (false == arg2)
            {
                UpdateByUserGameData(arg1);
                ((IEventStreamSink<tagPlayerData>)tagPlayerDataUpdator).Fire(this);
            }
            UIEventMgr.Raise(PlayerData.PlayerUpdateEvents.AttrUpdate.ToString());
        });

        //用户主要数据变更 流
        cancel += majorStr.Subscribe((arg1, arg2) =>
        {
            // Same rule again for the currency record.
            if (false == arg2)
            {
                UpdateByMajorData(arg1);
                ((IEventStreamSink<tagPlayerData>)tagPlayerDataUpdator).Fire(this);
            }
            UIEventMgr.Raise(PlayerData.PlayerUpdateEvents.AttrUpdate.ToString());
        });

        // The sign, setting and worship managers are created once here and handed out unchanged by
        // their getters.
        m_signDataMgr = new SignDataMgr();
        m_SettingDataMgr = new SettingDataMgr();
        m_worshipMgr = new UIWorshipDataMgr();


        //角色数据变更 流
        cancel += UIEventMgr.Register(RoleData.RoleDataUpdateEvent.BaseInfoUpdate.ToString(),
            (string typ, object arg) =>
            {
                // The event is global for every role; UpdateByRoleBaseInfo drops records that are
                // null or not for the main role.
                var info = arg as RoleBaseInfo;
                int oldModelID = m_ModelID;
                UpdateByRoleBaseInfo(info);
                // The check needs a positive previous id, so the first assignment from the default
                // -1 or from 0 stays silent. A change such as 1001 to 1002 logs and raises
                // UpdateModelID.
                if(oldModelID > 0 && oldModelID != m_ModelID)
                {
                    GameDebug.LogWithFormat(GameDebug.Color.red, "update model oldValue = {0}, info.ModeId = {1}", new object[] { oldModelID, info.ModeId });
                    UIEventMgr.Raise(PlayerData.PlayerUpdateEvents.UpdateModelID.ToString());
                }
            });
    }

    /// <summary>
    /// Closes only the outgoing player stream; the input subscriptions held in cancel stay attached
    /// until CancelAllListeners.
    /// </summary>
    public void Clear()
    {
        tagPlayerDataUpdator = tagPlayerDataUpdator.CloseOnceNull();
    }

    /// <summary>
    /// 角色数据流
    /// </summary>
    public IEventStream<tagPlayerData> tagPlayerDataStream
    {
        get { return tagPlayerDataUpdator; }
    }

    /// <summary>
    /// 注销监听
    /// </summary>
    public override void CancelAllListeners()
    {
        // Releases this class's stream and UI subscriptions first, then the base class's attribute
        // listener.
        cancel = cancel.DoOnceNull();
        base.CancelAllListeners();
    }

    /// 当前角色基本数据更新
    private void UpdateByRoleBaseInfo(RoleBaseInfo info)
    {
        // The main-role test is delegated to GameData rather than to this object's own IsMainRole.
        if (info == null || !NSGameData.GameData.Instance.IsMainRole(info.Id))
            return;

        int oldLevel = m_nLevel;

        UpdateWithBaseInfo(info);

        //升级提示
        if (oldLevel > 0 && oldLevel < m_nLevel)
        {
            UpgradeLogic.Show(oldLevel);
            UIEventMgr.Raise(PlayerData.PlayerUpdateEvents.PlayerUpgrade.ToString());
        }
    }
    private void UpdateByUserData(UserData data)
    {
        if (data == null) return;
        // Sets the role id that the inherited attribute filter and the equipment lookups key on;
        // UserGameData sets it too.
        m_sRoleGUID = data.UserId;
        m_sName = data.UserName;
        m_nSex = (eSex)data.Sex;
        int oldLevel = m_nVip;
        m_nVip = data.Vip;
        // VIP starts at -1 and the rise must start above 0. So -1 to 3 on first load and 0 to 1
        // stay silent, while 1 to 2 shows UIVipUpgrade.
        if (oldLevel < m_nVip && oldLevel > 0)
        { //显示当前vip等级的特权
            UIVipUpgrade.Show();
        }
        m_sHeadId = data.HeadImage;
    }

    /// <summary>
    /// 更新数据
    /// </summary>
    /// <param name="data"></param>
    private void UpdateByUserGameData(UserGameData data)
    {
        if (data == null) return;

        m_sRoleGUID = data.UserId;
        m_nPower = data.Power;
        m_nUpgradeExp = data.UpgradeExp;
        m_nBuyCoinTimes = data.BuyCoinTimes;
        m_nBuyPowerTimes = data.BuyPowerTimes;
        m_nBuyHeroSkillTimes = data.BuySkillTimes;

        m_nRookieFlag = data.RookieFlag;
        m_nFreeChat = data.FreeChat;
        m_remainTaskNum = data.TaskNum;
        // Overwrites the attack id that InitRoleWithCfg may have taken from config.
        m_sAttackId = data.AttackId;

        //新数据
        m_nRecharge = data.Recharge;
        m_sHeadFrameId = data.HeadFrame;
        m_nSkillPointCount = data.SkillPointCount;
        m_nLastRecoverSkillPointTime = data.LastRecoverSkillPointTime;

        m_nUnendingWarCoin = data.UnendingWarCoin;
        m_nTowerCoin = data.TowerCoin;
        m_nGuildCoin = data.GuildCoin;
        guildId = data.GuildId;
        guildName = data.GuildName;
        m_nPeakArenaCoin = data.PeakArenaCoin;
        m_nArenaCoin = data.ArenaCoin;

        m_wakenPiece = data.WakenPiece;
        m_wakenKey = data.WakenKey;
        m_honourCoin = data.HonourCoin;

        peakArenaScore = data.PeakArenaScore;
    }

    private void UpdateByMajorData(MajorData data)
    {
        if (data == null) return;
        // Only coin and gold come from this record; coin is kept as long, gold as int.
        m_nCoin = data.Coin;
        m_nGold = data.Gold;
    }

    /// <summary>
    /// Replaces the cached magic item and raises MagicUpdate with its model id, or 0 when
    /// CreateMagicItem returns null; the return value tells whether an item was created.
    /// </summary>
    public bool SyncMagicData(int maigcID, List<EquipService.EquipAttrData> ExtendAttr)
    {
        m_Magic = tagMagicData.CreateMagicItem(maigcID, ExtendAttr);
        int modelID = m_Magic == null ? 0 : m_Magic.modelId;
        UIEventMgr.Raise(PlayerData.PlayerUpdateEvents.MagicUpdate.ToString(), modelID);

        return m_Magic != null;
    }

    /// <summary>
    /// Unlike the id overload, the event argument here is the tagMagicData object itself, which is
    /// null when creation fails.
    /// </summary>
    public bool SyncMagicData(tagItemData magic)
    {
        m_Magic = tagMagicData.CreateMagicItem(magic);
        UIEventMgr.Raise(PlayerData.PlayerUpdateEvents.MagicUpdate.ToString(), m_Magic);

        return m_Magic != null;
    }

    public tagMagicData GetMagic()
    {
        return m_Magic;
    }

    /// <summary>
    /// Like lastSkillUpdate, this is plain storage that only callers change.
    /// </summary>
    public int skillCount
    {
        get { return m_skillCount; }
        set
        {
            m_skillCount = value;
        }
    }

    public long lastSkillUpdate
    {
        get { return m_lastSkillUpdate; }
        set
        {
            m_lastSkillUpdate = value;
        }
    }

    /// <summary>
    /// Combined unsubscribe actions for the three streams and the base-info listener.
    /// </summary>
    private System.Action cancel;

    /// <summary>
    /// Outgoing stream that re-emits this object after each applied record. It is exposed read-only
    /// as tagPlayerDataStream and closed by Clear.
    /// </summary>
    private FRP.EventStreamPower<tagPlayerData> tagPlayerDataUpdator;
    #endregion

    /// <summary>
    /// True only when every bit in flags is set: with open flags A|C, asking for A|B gives false,
    /// and asking with no bits gives true.
    /// </summary>
    public bool IsFunctionOpen(ePrivilegeDef flags)
    {
        return (m_functionOpenFlag & flags) == flags;
    }
    /// <summary>
    /// Replaces the whole flag set rather than adding bits to it.
    /// </summary>
    public void SetFunctionOpenFlag(ePrivilegeDef value)
    {
        m_functionOpenFlag = value;
    }

    /// <summary>
    /// Ordinal comparison against the stored role id; either side may be null.
    /// </summary>
    public bool IsMainRole(string idStr)
    {
        return string.Equals(m_sRoleGUID, idStr);
    }

    /// <summary>
    /// 获取设置数据管理
    /// </summary>
    public SettingDataMgr GetSettingDataMgr()
    {
        return m_SettingDataMgr;
    }

    public SignDataMgr GetSignDataMgr()
    {
        return m_signDataMgr;
    }

    public UIWorshipDataMgr GetWorshipMgr()
    {
        return m_worshipMgr;
    }

    ePrivilegeDef m_functionOpenFlag;

    public tagPlayerData Clone()
    {
        return (tagPlayerData)BeanCopyUtil.Clone(this);
    }

    #region 公共属性
    public string UserId
    {
        get { return m_sRoleGUID; }
    }

    public string UserName
    {
        get { return m_sName; }
    }

    public int Vip
    {
        get { return m_nVip; }
    }

    public eSex Sex
    {
        get { return m_nSex; }
    }

    public long Coin
    {
        get { return m_nCoin; }
    }

    public int Gold
    {
        get { return m_nGold; }
    }

    public int Power
    {
        get { return m_nPower; }
    }

    /// <summary>
    /// 体力上限
    /// </summary>
    public int MaxPower
    {
        // The upgrade table's cap for the current level, which the top bar shows; 0 when the level has no row.
        get
        {
            RoleUpgradeCfg cfg = RoleUpgradeCfgHelper.instance.GetConfig(Level);
            return cfg != null ? cfg.maxPower : 0;
        }
    }

    /// <summary>
    /// 购买体力的次数
    /// </summary>
    public int BuyPowerTimes
    {
        get { return m_nBuyPowerTimes; }
    }
    /// <summary>
    /// 购买英雄技能次数
    /// </summary>
    public int BuySkillTimes
    {
        // Reads the inherited m_nBuyHeroSkillTimes, also exposed as BuyHeroSkillTimes.
        get { return m_nBuyHeroSkillTimes; }
    }

    public int RookieFlag
    {
        get { return m_nRookieFlag; }
    }

    public int FreeChat
    {
        get { return m_nFreeChat; }
    }

    /// <summary>
    /// 每日任务刷新次数
    /// </summary>
    public int TaskNum
    {
        // Same value as the inherited remainTaskNum.
        get { return m_remainTaskNum; }
    }

    public int Recharge
    {
        get { return m_nRecharge; }
    }

    /// <summary>
    /// 头像框ID
    /// </summary>
    public string HeadFrame
    {
        get { return m_sHeadFrameId; }
    }

    public int SkillPointCount
    {
        get { return m_nSkillPointCount; }
    }

    public long LastRecoverSkillPointTime
    {
        get { return m_nLastRecoverSkillPointTime; }
    }

    /// <summary>
    /// 玩家头像
    /// </summary>
    public string HeadImage
    {
        get { return m_sHeadId; }
    }

    public int TowerCoin
    {
        get { return m_nTowerCoin; }
    }

    public string GuildId
    {
        get { return guildId; }
    }

    public string GuildName
    {
        get { return guildName; }
    }

    public long FreeChangeTime
    {
        // Reads m_FreeChangeTime, which no update method in this class writes.
        get { return m_FreeChangeTime; }
    }

    /// <summary>
    /// 竞技场币
    /// </summary>
    public int ArenaCoin
    {
        get { return m_nArenaCoin; }
    }

    public int GuildCoin
    {
        get { return m_nGuildCoin; }
    }

    /// <summary>
    /// 无尽战场币
    /// </summary>
    public int UnendingWarCoin
    {
        get { return m_nUnendingWarCoin; }
    }

    /// <summary>
    /// 巅峰竞技场币
    /// </summary>
    public int PeakArenaCoin
    {
        get { return m_nPeakArenaCoin; }
    }

    /// <summary>
    /// 心魔觉醒碎片
    /// </summary>
    public int WakenPiece
    {
        get
        {
            return m_wakenPiece;
        }
    }

    /// <summary>
    /// 心魔觉醒钥匙
    /// </summary>
    public int WakenKey
    {
        get { return m_wakenKey; }
    }

    /// <summary>
    /// 英魂币
    /// </summary>
    public int HonourCoin
    {
        get { return m_honourCoin; }
    }

    /// <summary>
    /// Auto-properties with their own storage, separate from the inherited m_nCurrentLife and
    /// m_nCurEnergy fields.
    /// </summary>
    public float CurrentLife { get; set; }
    public float CurEnergy { get; set; }

    public int PeakArenaScore
    {
        get { return peakArenaScore; }
    }


    #endregion

    #region 简易背包计数数据
    /// <summary>
    /// [NonSerialized] keeps this field out of serializers that honor the attribute.
    /// </summary>
    [System.NonSerialized]
    public System.Int64 m_FreeChangeTime = 0;            // 免费改名时间 
    #endregion
}
