/*
 * Holds one hero's stats for display and combat. Identity and level come from a RoleBaseInfo,
 * attribute values from GameData's attribute records, and static traits from the role config. The
 * info constructor copies base info first, then pulls the current attribute record for that id and
 * subscribes to the global attribute-update event, keeping only records whose HeroId matches.
 * CreateByRoleBaseData then overlays config values, which override the model, career and energy
 * fields set earlier. Equipment queries and the Life and Energy properties read GameData live
 * instead of cached fields, and CancelAllListeners or the finalizer detaches the listener.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
/// <summary>
/// 游戏角色属性
/// </summary>
public class tagRoleData : IHeroData
{

    /// <summary>
    /// UpdateWithBaseInfo must run first, because the attribute lookup and the listener's filter
    /// both use the m_sRoleGUID it sets. With null info the id stays empty, so the lookup uses an
    /// empty id and later events match only a record with an empty HeroId.
    /// </summary>
    public tagRoleData(RoleBaseInfo info)
    {
        unsubscribeUpdateAttrInfo.DoOnceNull();

        //角色基础属性
        UpdateWithBaseInfo(info);

        //获取 属性数据
        RoleAttrData attrData = NSGameData.GameData.GetAttrDatabyDataHolder(m_sRoleGUID);
        //属性更新
        UpdateAttrData(attrData);

        //注册属性更新回调
        unsubscribeUpdateAttrInfo = UIEventSystem.UIEventMgr.Register(RoleData.RoleUpdateEvent.AttrInfoUpdate.ToString(), 
            (string typ, object arg) =>
        {
            // Every instance receives every attribute event. UpdateAttrData discards records for
            // other heroes, and an argument that is not a RoleAttrData becomes null and is
            // ignored.
            UpdateAttrData(arg as RoleAttrData);
        });


    }

    /// <summary>
    /// Leaves every field at its initializer value and registers no attribute listener.
    /// </summary>
    public tagRoleData()
    {
    }

    /// <summary>
    /// Null info changes nothing. tagPlayerData also calls this for main-role updates, so the same
    /// fields refresh for the player.
    /// </summary>
    protected void UpdateWithBaseInfo(RoleBaseInfo info)
    {
        if (info == null) return;

        //角色ID
        m_sRoleGUID = info.Id;

        //模板ID
        m_sTemplateId = info.TemplateId;

        //模型ID
        m_ModelID = info.ModeId;

        //角色等级
        m_nLevel = info.Level;

        //角色星级
        m_nStar = info.StarLevel;

        //角色品质
        m_sQualityId = info.QualityId;

        //角色当前经验值
        m_nCurExp = info.Exp;

        //角色当前职业
        m_nCareer = (eCareerType)info.CareerType;
    }
    /// <summary>
    /// Applies a full attribute snapshot from RoleBaseTotalData plus the fighting value; a null
    /// record or one for another hero id is skipped.
    /// </summary>
    private void UpdateAttrData(RoleAttrData attrData)
    {
        if (attrData == null || !attrData.HeroId.Equals(m_sRoleGUID)) return;
        var attr = attrData.RoleBaseTotalData;

        m_nFighting = attrData.Fighting;

        // When the object is built through CreateByRoleBaseData, the energy values here are
        // overwritten by config right after construction, until the next attribute event reapplies
        // them.
        m_nLife = attr.Life;
        m_nEnergy = attr.Energy;
        m_nAttack = attr.Attack;
        m_nPhysiqueDef = attr.PhysiqueDef;
        m_nSpiritDef = attr.SpiritDef;
        m_nAttackVampire = attr.AttackVampire;
        m_nCritical = attr.Critical;
        m_nCriticalHurt = attr.CriticalHurt;
        m_nToughness = attr.Toughness;
        m_nLifeReceive = attr.LifeReceive;

        m_nDodge = attr.Dodge;
        m_nHit = attr.Hit;
        m_nEnergyReceive = attr.EnergyReceive;
        m_nStruckEnergy = attr.StruckEnergy;
        m_nAttackEnergy = attr.AttackEnergy;
        m_nEnergyTrans = attr.EnergyTrans;

        m_nAttackSpeed = attr.AttackSpeed;
        m_nCriticalHurt = attr.CriticalHurt;
        m_nResist = attr.Resist;
        m_nAddCure = attr.AddCure;
        m_nCutCure = attr.CutCure;
        m_nLifeGrowUp = attr.LifeGrowUp;
        m_nAttackGrowUp = attr.AttackGrowUp;
        m_nPhysicqueDefGrouUp = attr.PhysicqueDefGrowUp;
        m_nSpiritDefGrowUP = attr.SpiritDefGrowUp;
    }

    /// <summary>
    /// tagPlayerData overrides this to release its own subscriptions before calling here.
    /// </summary>
    public virtual void CancelAllListeners()
    {
        unsubscribeUpdateAttrInfo = unsubscribeUpdateAttrInfo.DoOnceNull();
    }

    /// <summary>
    /// Releases the attribute subscription if the object is finalized without an explicit
    /// CancelAllListeners call. It runs on the finalizer thread at a time the garbage collector
    /// chooses.
    /// </summary>
    ~tagRoleData()
    {
        CancelAllListeners();
    }

    /// <summary>
    /// 创建角色数据
    /// </summary>
    /// <param name="info"></param>
    /// <returns></returns>
    public static tagRoleData CreateByRoleBaseData(RoleBaseInfo info)
    {
        tagRoleData roleData = new tagRoleData(info);

        // Config is looked up by the template id just copied from info; a missing config leaves
        // only base-info and attribute values.
        CONFIG_role.RoleCfg cfg = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetCfg(roleData.TemplateId);
        roleData.InitRoleWithCfg(cfg);
        return roleData;
    }

    /// <summary>
    /// 根据配置初始化角色数据
    /// </summary>
    /// <param name="roleCfg"></param>
    public void InitRoleWithCfg(CONFIG_role.RoleCfg roleCfg)
    {
        if (roleCfg == null) return;

        // Config wins over RoleBaseInfo for model id and career, and over the attribute record for
        // energy, struck energy and attack energy, because this runs after the constructor.
        m_ModelID = roleCfg.modelId;
        m_nCareer = (eCareerType)roleCfg.careerType;
        m_nHeroCamp = roleCfg.camp;
        m_sName = roleCfg.name;
        m_sImageName = roleCfg.battleIcon;
        m_nStruckEnergy = roleCfg.struckEnergy;
        m_nAttackEnergy = roleCfg.attackEnergy;
        m_sAttackId = roleCfg.attackId;
        m_nEnergy = roleCfg.energy;
        m_nAttackType = roleCfg.attackType;
        m_nDoHurt = roleCfg.doHurt;
        m_nHardStraight = roleCfg.hardStraight;
    }

    /// <summary>
    /// Equipment is not stored on this object; each call asks GameData by this role's id, so
    /// results follow the global store.
    /// </summary>
    public EquipItem GetEquipCopyByModelID(int modelID)
    {
        return NSGameData.GameData.Instance.GetEquipCopyByModelID(m_sRoleGUID, modelID);
    }

    public IEnumerable<EquipItem> GetEquipList()
    {
        return NSGameData.GameData.Instance.GetEquipList(m_sRoleGUID);
    }

    public int GetEquipNum()
    {
        return NSGameData.GameData.Instance.GetEquipNum(m_sRoleGUID);
    }

    public bool IsHaveEquip(int modelID)
    {
        return NSGameData.GameData.Instance.IsHaveEquip(m_sRoleGUID, modelID);
    }
    #region 公有字段
    /// <summary>
    /// Returns the live list, so callers can change it in place.
    /// </summary>
    public List<int> BuffList { get { return m_BuffList; } }


    /// <summary>
    /// Same value as m_sRoleGUID, the key used for attribute and equipment lookups.
    /// </summary>
    public string UUID { get { return m_sRoleGUID; } }

    /// <summary>
    /// 模板ID
    /// </summary>
    public string TemplateId { get { return m_sTemplateId; } }

    /// <summary>
    /// 游戏类型
    /// </summary>
    public ePlayerType PlayType { get { return m_ePlayType; } }

    /// <summary>
    /// 职业类型
    /// </summary>
    public eCareerType Career { get { return m_nCareer; } }

    /// <summary>
    /// 角色姓名
    /// </summary>
    public string Name { get { return m_sName; } }

    /// <summary>
    /// 角色阵营
    /// </summary>
    public int Camp { get { return m_nCamp; } }

    /// <summary>
    /// 角色英雄派别
    /// </summary>
    public int HeroCamp { get { return m_nHeroCamp; } }

    /// <summary>
    /// 角色生命值
    /// </summary>
    public long Life { get { return NSGameData.GameData.GetAttrDatabyDataHolder(m_sRoleGUID).TotalData.Life; } }

    /// <summary>
    /// 角色能量值
    /// </summary>
    public int Energy { get { return NSGameData.GameData.GetAttrDatabyDataHolder(m_sRoleGUID).TotalData.Energy; } }

    /// <summary>
    /// 物理攻击
    /// int
    /// </summary>
    public int Attack { get { return m_nAttack; } }

    /// <summary>
    /// 物理防御
    /// </summary>
    public int PhysiqueDef { get { return m_nPhysiqueDef; } }

    /// <summary>
    /// 魔法防御
    /// </summary>
    public int SpiritDef { get { return m_nSpiritDef; } }

    /// <summary>
    /// 攻击吸血
    /// </summary>
    public int AttackVampire { get { return m_nAttackVampire; } }

    /// <summary>
    /// 暴击几率
    /// </summary>
    public int Critical { get { return m_nCritical; } }

    /// <summary>
    /// 暴击伤害  
    /// </summary>
    public int CriticalHurt { get { return m_nCriticalHurt; } }

    /// <summary>
    /// 韧性
    /// </summary>
    public int Toughness { get { return m_nToughness; } }

    /// <summary>
    /// 生命恢复
    /// </summary>
    public int LifeReceive { get { return m_nLifeReceive; } }

    /// <summary>
    /// 能量恢复
    /// </summary>
    public int EnergyReceive { get { return m_nEnergyReceive; } }

    /// <summary>
    /// 每秒能量转生命
    /// </summary>
    public int EnergyTrans { get { return m_nEnergyTrans; } }

    /// <summary>
    /// 攻速
    /// </summary>
    public float AttackSpeed { get { return m_nAttackSpeed; } }

    /// <summary>
    /// 生命成长
    /// </summary>
    public float LifeGrowUp { get { return m_nLifeGrowUp; } }

    /// <summary>
    /// 攻击成长
    /// </summary>
    public float AttackGrowUp { get { return m_nAttackGrowUp; } }

    /// <summary>
    /// 物理防御成长
    /// </summary>
    public float PhysicqueDefGrouUp { get { return m_nPhysicqueDefGrouUp; } }

    /// <summary>
    /// 魔法防御成长
    /// </summary>
    public float SpiritDefGrowUP { get { return m_nSpiritDefGrowUP; } }

    /// <summary>
    /// 闪避
    /// </summary>
    public float Dodge { get { return m_nDodge; } }

    /// <summary>
    /// 命中
    /// </summary>
    public float Hit { get { return m_nHit; } }

    /// <summary>
    /// 附魔经验
    /// </summary>
    public int EnchantExp { get { return m_nEnchantExp; } }

    /// <summary>
    /// 被攻击获得能量
    /// </summary>
    public int StruckEnergy { get { return m_nStruckEnergy; } }

    /// <summary>
    /// 攻击获得能量
    /// </summary>
    public int AttackEnergy { get { return m_nAttackEnergy; } }

    /// <summary>
    /// 技能等级
    /// </summary>
    public int SkillLevel { get { return m_nSkillLevel; } }

    /// <summary>
    /// 攻击类型 
    /// </summary>
    public int AttackType { get { return m_nAttackType; } }

    /// <summary>
    /// 攻击伤害
    /// </summary>
    public int AttackHurt { get { return m_nAttackHurt; } }

    /// <summary>
    /// 减免伤害
    /// </summary>
    public int CutHurt { get { return m_nCutHurt; } }

    /// <summary>
    /// 减免暴击伤害 
    /// </summary>
    public int CutCritHurt { get { return m_nCutCritHurt; } }

    /// <summary>
    /// 抗性
    /// </summary>
    public int Resist { get { return m_nResist; } }

    /// <summary>
    /// 增加治疗效果
    /// </summary>
    public int AddCure { get { return m_nAddCure; } }

    /// <summary>
    /// 降低治疗效果 
    /// </summary>
    public int CutCure { get { return m_nCutCure; } }

    /// <summary>
    /// 等级
    /// </summary>
    public int Level { get { return m_nLevel; } }

    /// <summary>
    /// 当前等级经验
    /// </summary>
    public long CurExp { get { return m_nCurExp; } }

    /// <summary>
    /// 升级经验
    /// </summary>
    public long UpgradeExp
    {
        get
        {
            // Read from the level config for the current level on each access; the result is 0
            // when no entry exists.
            LevelCfg levelCfg = ICfgHelper<LevelCfgHelper, LevelCfg>.instance.GetLevelCfg(m_nLevel, true);
            return levelCfg == null ? 0 : levelCfg.playerUpgradeExp;
        }
    }

    /// <summary>
    /// 星级
    /// </summary>
    public int Star { get { return m_nStar; } }

    /// <summary>
    /// Alias of Star; both read m_nStar.
    /// </summary>
    public int StarLevel { get { return m_nStar; } }

    /// <summary>
    /// 品质
    /// </summary>
    public string QualityId { get { return m_sQualityId; } }

    /// <summary>
    /// 形象名称
    /// </summary>
    public string ImageName { get { return m_sImageName; } }

    /// <summary>
    /// 剩余金币购买次数 
    /// </summary>
    public int BuyCoinTimes { get { return m_nBuyCoinTimes; } }

    /// <summary>
    /// 剩余英雄技能购买次数
    /// </summary>
    public int BuyHeroSkillTimes { get { return m_nBuyHeroSkillTimes; } }

    /// <summary>
    /// 模型ID
    /// </summary>
    public int ModelID { get { return m_ModelID; } }

    /// <summary>
    /// 攻击ID
    /// </summary>
    public string AttackId { get { return m_sAttackId; } }

    /// <summary>
    /// 硬直
    /// </summary>
    public float HardStraight { get { return m_nHardStraight; } }

    /// <summary>
    /// 攻击伤害系数 
    /// </summary>
    public float DoHurt { get { return m_nDoHurt; } }

    /// <summary>
    /// 每日任务刷新次数
    /// </summary>
    public int remainTaskNum { get { return m_remainTaskNum; } }

    /// <summary>
    /// 伤害反射
    /// </summary>
    public int DamageReflect { get { return m_nDamageReflect; } }

    /// <summary>
    /// 护甲穿透
    /// </summary>
    public int ArmorPentration { get { return m_nArmorPentration; } }

    /// <summary>
    /// Alias of CurExp; both read m_nCurExp.
    /// </summary>
    public long Exp { get { return m_nCurExp; } }
    /// <summary>
    /// Starts at -1 and changes only through this setter.
    /// </summary>
    public int TeamId
    {
        get { return _teamID; }
        set { _teamID = value; }
    }

    /// <summary>
    /// Settable combat slot, 0 until a caller assigns one.
    /// </summary>
    public int Position { get { return _position; } set { _position = value; } }

    /// <summary>
    /// 英雄名片头像
    /// </summary>
    public string HeadImage
    {
        // Through a tagRoleData-typed reference this returns empty even for a tagPlayerData, whose
        // own HeadImage hides rather than overrides this non-virtual property.
        get { return string.Empty; }
    }

    #endregion

    #region protected成员变量
    /// <summary>
    /// Empty rather than null by default, so lookups and equality checks made before the first
    /// update compare against an empty id.
    /// </summary>
    protected string m_sRoleGUID = string.Empty;                                    // 玩家全局唯一ID
    protected string m_sTemplateId = string.Empty;                                  // 玩家 基本属性模板ID
    protected string m_sName = string.Empty;                                        // 玩家姓名          
    protected ePlayerType m_ePlayType;                                              //游戏类型         

    protected eCareerType m_nCareer;                                            // 职业
    protected int m_nCamp;                                                      // 阵营
    protected int m_nHeroCamp;                                                  // 英雄派别

    /// <summary>
    /// Stays -1 until base info or config supplies a model; tagPlayerData counts only a positive
    /// previous id as a real model change.
    /// </summary>
    protected int m_ModelID = -1;

    /// <summary>
    /// Cached from RoleBaseTotalData.Life, while the Life property reads TotalData from GameData
    /// instead.
    /// </summary>
    protected long m_nLife = 0;                                                   // 生命值
    protected int m_nCurrentLife = 0;                                            // 当前生命值
    protected int m_nCurEnergy = 0;                                              // 当前能量值
    /// <summary>
    /// Cached from attribute records or config, while the Energy property reads TotalData from
    /// GameData.
    /// </summary>
    protected int m_nEnergy = 0;                                                // 当前能量值
    protected int m_nAttack = 0;                                                // 物理攻击
    protected int m_nPhysiqueDef = 0;                                           // 物理防御
    protected int m_nSpiritDef = 0;                                             // 魔法防御
    protected int m_nAttackVampire = 0;                                         // 攻击吸血
    protected int m_nCritical = 0;                                              // 暴击
    protected int m_nCriticalHurt = 0;                                          // 暴击伤害
    protected int m_nToughness = 0;                                             // 韧性
    protected int m_nLifeReceive = 0;                                           // 生命恢复
    protected int m_nEnergyReceive = 0;                                         // 能量恢复
    protected int m_nEnergyTrans = 0;                                           // 每秒能量转生命值

    protected float m_nAttackDistance = 0;                                      // 攻击距离
    protected float m_nAttackSpeed = 0;                                         // 攻速
    protected float m_nMoveSpeed = 0;                                           // 移动速度
    protected float m_nLifeGrowUp = 0;                                          // 生命成长
    protected float m_nAttackGrowUp = 0;                                        // 攻击成长
    protected float m_nPhysicqueDefGrouUp = 0;                                  // 物理防御成长
    protected float m_nSpiritDefGrowUP = 0;                                     // 魔法防御成长

    protected float m_nDodge = 0;                                               // 闪避
    protected float m_nHit = 0;                                                 // 命中

    protected int m_nEnchantExp = 0;                                            // 附魔经验

    protected int m_nStruckEnergy = 0;                                          // 被攻击获得的能量
    protected int m_nAttackEnergy = 0;                                          // 攻击获得能量

    protected int m_nSkillLevel = 0;                                            // 技能等级
    protected int m_nAttackType = 0;                                            // 攻击类型

    protected int m_nAttackHurt = 0;                                            // 攻击伤害
    protected int m_nCutHurt = 0;                                               // 减免伤害
    protected int m_nCutCritHurt = 0;                                           // 减免暴击伤害

    protected int m_nResist = 0;                                                // 抗性
    protected int m_nAddCure = 0;                                               // 增加治疗效果
    protected int m_nCutCure = 0;                                               // 降低治疗效果

    protected int m_nLevel = 0;                                                 // 等级

    protected long m_nCurExp = 0;                                               // 当前经验
    protected long m_nUpgradeExp = 0;                                           // 升级经验

    protected int m_nStar = 0;                                                  // 星级
    protected string m_sQualityId;                                              // 品质
    protected string m_sImageName;                                              // 模型的icon

    protected int m_nBuyCoinTimes = 0;                                          // 剩余金币购买次数
    protected int m_nBuyHeroSkillTimes = 0;                                     // 剩余英雄技能购买次数

    protected string m_sAttackId;                                               // 攻击ID

    protected List<int> m_BuffList = new List<int>();                           //角色Buff列表

    /// <summary>
    /// Set from attrData.Fighting on each applied attribute record.
    /// </summary>
    protected int m_nFighting = 0;

    /// <summary>
    /// 恢复时间 每多少秒恢复。
    /// </summary>
    protected float m_nReactionTime = 0;
    /// <summary>
    /// 硬直
    /// </summary>
    protected float m_nHardStraight;

    /// <summary>
    /// 攻击伤害系数
    /// </summary>
    protected float m_nDoHurt;

    /// <summary>
    /// 每日任务刷新次数
    /// </summary>
    protected int m_remainTaskNum;

    /// <summary>
    /// 伤害反射
    /// </summary>
    protected int m_nDamageReflect = 0;
    /// <summary>
    /// 护甲穿透
    /// </summary>
    protected int m_nArmorPentration = 0;


    /// <summary>
    /// Unsubscribe action for the attribute listener; the info constructor sets it and
    /// CancelAllListeners passes it through DoOnceNull.
    /// </summary>
    protected System.Action unsubscribeUpdateAttrInfo;

    /// <summary>
    /// combat position
    /// </summary>
    protected int _position;
    #endregion

    #region 伙伴信息 数据
    protected int _teamID = -1;
    #endregion
}
