/*
 * Holds the asset paths of the game's configuration tables, reads single JSON files, and reports
 * asynchronous loading progress, all on a shared object reached through the static instance
 * property. Table helpers such as AttributeCfgHelper and CopyBuyLevelCfgHelper take one path field
 * from ConfigMgr.instance and pass it to CfgCsvHelper.load. LoadConfig fetches a TextAsset through
 * AssetManager and parses it with LitJson. Progress runs from the max and cfgLoaded counters
 * through MonitorAsynLoadProgress, which reports once if loaded already reaches max and otherwise
 * polls on a loop until it does; InitConfig and StopAsynLoad both enter it. ReLoadAll sets isInit
 * and starts a coroutine whose only work is to invoke the callback it is given.
 */
using UnityEngine;
using System;
using LitJson;
using System.Collections.Generic;

public class ConfigMgr
{
    public bool isNotEditor;

    private Queue<string> queue = new Queue<string>();
    /// <summary>
    /// Total that loading progress is measured against. GetMax returns it, and
    /// MonitorAsynLoadProgress re-reads it on every tick, so it may grow while loading runs.
    /// </summary>
    private int max;

    /// <summary>
    /// Set by Init, which ReLoadAll calls, and cleared by Clear. It is public, so callers can check
    /// it directly.
    /// </summary>
    public bool isInit;
    /// <summary>
    /// Marked volatile so each read in GetCfgLoaded fetches the current stored value rather than
    /// one cached earlier. This matters because the monitor loop polls it repeatedly while loading
    /// may advance it.
    /// </summary>
    private volatile int cfgLoaded;
    /// <summary>
    /// Set by StopAsynLoad before it starts watching progress; Clear and Reset leave it as it is.
    /// </summary>
    private bool isStopAsynLoading;
    /// <summary>
    /// Guards InitConfig so that only the first call after construction or after Reset starts a
    /// progress monitor; later calls get an immediate (1, 1).
    /// </summary>
    private bool isInitConfig;

    /// <summary>
    /// The runtime runs this static initializer once, before the class's statics are first used, so
    /// every call to instance returns this one object.
    /// </summary>
    private static readonly ConfigMgr m_instance = new ConfigMgr();
    /// <summary>
    /// Static and initially false. PeekAsynLoading returns it, so it reads true only after
    /// something assigns it.
    /// </summary>
    private static bool asynLoadFinished = false;


    public static ConfigMgr instance
    {
        get
        {
            return m_instance;
        }
    }

    //路径
    public string m_charatorClips = "Assets/Config/charatorClips.json";					//角色剪辑点
    /// <summary>
    /// Every path field is a public, writable string starting with Assets/Config. Helpers such as
    /// AttributeCfgHelper read their path when they are constructed, so assigning a new value only
    /// affects a table whose helper has not been built yet or is reloaded afterwards.
    /// </summary>
    public string m_WindowCfg = "Assets/Config/window/window.csv";						//弹窗配置
	public string m_SkillFeeCfg = "Assets/Config/skillCfg/SkillFeeCfg.csv";						//技能配置
	public string m_Rolecfg = "Assets/Config/role/RoleCfg.csv";						//角色配置
	public string m_BattleCfg = "Assets/Config/battle/BattleCfg.csv";					//战斗配置
	/// <summary>
	/// Sits directly under Assets/Config with an all-lowercase file name. The string is used as
	/// written, so its case and folder must match the asset's.
	/// </summary>
	public string m_HeroSkillFeeCfg = "Assets/Config/heroskillfeecfg.csv";				//英雄技能战斗配置
	public string m_CamRoleTransCfg = "Assets/Config/CamRoleTrans/CamRoleTrans.csv";	//英雄界面镜头变换参数
	public string m_HeroGroupCfg = "Assets/Config/hero/heroGroupCfg.csv";				//英雄阵营皇帝加成配置
	public string m_CopyBuyLevelCfg = "Assets/Config/copy/cfgbuylevel.csv";                  
	/// <summary>
	/// Read by AttributeCfgHelper's ReLoad. The file lives in the copy folder, like
	/// m_CopyBuyLevelCfg above, which CopyBuyLevelCfgHelper reads in its constructor.
	/// </summary>
	public string m_AttributeCfg = "Assets/Config/copy/Attribute.csv";                       
	public string m_ConsumeCfg = "Assets/Config/item/Consume.csv";                           
	public string m_HeroEquipCfg = "Assets/Config/item/HeroEquip.csv";                        
	public string m_PieceCfg = "Assets/Config/item/Piece.csv";                              
	public string m_MagicCfg = "Assets/Config/item/Magic.csv";                             
	public string m_GemCfg = "Assets/Config/item/Gem.csv";                                  
	public string m_SoulStoneCfg = "Assets/Config/item/SoulStone.csv";                        
	public string m_SpecialItemCfg = "Assets/Config/item/SpecialItem.csv";                      
	public string m_LevelCfg = "Assets/Config/LevelCfg/LevelCfg.csv";                                    
	public string m_RoleQualityCfg = "Assets/Config/role/RoleQualityCfg.csv";                     
	public string m_RoleQualityColorCfg = "Assets/Config/role/RoleQualityColorCfg.csv";              
	public string m_HeroBuySkillInfocfg = "Assets/Config/cfgbuySkill/cfgbuySkill.csv";                 
	/// <summary>
	/// The field name says MagicWeapon, but the path points to MagicNew/MagicExp.csv, while
	/// m_MagicSmeltCfg and m_MagicPropertyCfg below use the MagicWeapon folder. The string decides
	/// which file is read.
	/// </summary>
	public string m_MagicWeaponCfg = "Assets/Config/MagicNew/MagicExp.csv";   //成功作为法宝升级配置   
	public string m_MagicSmeltCfg = "Assets/Config/MagicWeapon/MagicSmelt.csv";                   
	public string m_MagicPropertyCfg = "Assets/Config/MagicWeapon/MagicProperty.csv";              
	public string m_CopyCfg = "Assets/Config/copy/copy.csv";                                
	public string m_ItemShowCfg = "Assets/Config/copy/ItemsShow.csv";                          
	public string m_ItemProbability = "Assets/Config/copy/ItemProbability.csv";                  
	public string m_EnemyCfg = "Assets/Config/copy/Enemys.csv";                               
	public string m_BuyCoinCfg = "Assets/Config/cfgBuyCoin/cfgbuycoin.csv";                    
	public string m_StoryBattleCfg = "Assets/Config/story/StoryBattle.csv";                   
    public string m_PrivilegeCfg = "Assets/Config/vip/PrivilegeCfg.csv";                 		//vip	
    public string m_RechargeCfg = "Assets/Config/vip/RechargeCfg.csv";                 			//vip售价
    public string m_ItemGain = "Assets/Config/item/ItemGain.csv";
    public string m_ItemSort = "Assets/Config/item/ItemSort.csv";							//道具类别说明
	public string m_map = "Assets/Config/copy/map.csv";     								//地图配置
	public string m_RoleUpgradeCfg = "Assets/Config/roleUpgrade/roleUpgrade.csv";			//英雄升级
	public string m_RoleEquipAttachCfg = "Assets/Config/role/EquipAttachCfg.csv";			//武将装备附加属性
	public string m_PublicDataCfg = "Assets/Config/PublicData/publicdata.csv";				//最高战力及战力书数据
	public string m_HeroRatingCfg = "Assets/Config/HeroRating/HeroRatingCfg.csv";			//英雄评分配置
	public string m_RankingCfg = "Assets/Config/ranking/ranking.csv";						//排行榜
	public string m_ChangeRoleInfoCfg = "Assets/Config/PlayerCfg/ChangeRoleInfoCfg.csv";	//角色修改配置
    public string m_VersionConfig = "Assets/Config/Version/VersionConfig.csv";				//版本控制配置
    public string m_heroTransformCfg = "Assets/Config/hero/heroTransformCfg.csv";			//英雄变身配置1
    public string m_HeroCampCfg = "Assets/Config/hero/heroCamp.csv";						//英雄阵营第1
	public string m_EquipComposeCfg = "Assets/Config/item/ComposeCfg.csv";					//装备合成
	public string m_DailyActivityCfg = "Assets/Config/dailyActivity/dailyActivity.csv";		//日常活动
	public string m_ArenaRuleCfg = "Assets/Config/arena/arenaRule.csv";						//竞技场根机规则配置
	public string m_ArenaPrizeCfg = "Assets/Config/arena/arenaPrize.csv";     				//竞技场奖励配置
	public string m_PeakArenaScoreCfg = "Assets/Config/arena/peakArenaScore.csv";			//巅峰竞技场积分表
	public string m_PeakArenaPrizeCfg = "Assets/Config/arena/peakArenaPrize.csv";			//巅峰竞技场奖励排名表
	public string m_ArenaHistoryRewardCfg = "Assets/Config/arena/arenaRank.csv";			//竞技场历史排名奖励配置
	public string m_ModelSetting = "Assets/Config/modelSetting/ModelSettingCfg.csv";     	//模型配置表
	public string m_StoreCfg = "Assets/Config/store/StoreCfg.csv";							//商店
	public string m_CommodityCfg = "Assets/Config/store/CommodityCfg.csv";					//商品
	public string m_GiftCfg = "Assets/Config/copy/gift.csv";     							//通关奖励配置
	public string m_UnendingWarCfg = "Assets/Config/UnendingWar/UnendingWarCfg.csv";		//无终战
	public string m_UnendingWarInfoCfg = "Assets/Config/UnendingWar/UnendingWarInfoCfg.csv";		//无终战
	public string m_TowerAwardCfg = "Assets/Config/tower/TowerAward.csv";					//千重楼各阶段奖励
	public string m_StatuePositionCfg = "Assets/Config/worship/statuePosition.csv";			//雕像阵位配置
	public string m_WorshipRewardCfg = "Assets/Config/worship/worshipReward.csv";			//膜拜相关配置
	public string m_TowerRoleRevert = "Assets/Config/tower/TowerRoleRevert.csv";		    //领悟大衍功法等级对应的百分比
	public string m_TowerMapCfg = "Assets/Config/tower/TowerMap.csv";							//千重楼地图配置
	public string m_GambleCfg = "Assets/Config/Gamble/gamble.csv";							//千重楼随机事件
	public string m_CareerCfg = "Assets/Config/PlayerCfg/CareerCfg.csv";					//击杀怪物相关配置
	public string m_SecretCfg = "Assets/Config/secretArea/secretCfg.csv";					//秘境配置表
	public string m_SecretFindExpend = "Assets/Config/secretArea/findSecretExpend.csv";		//秘境消耗配置表
	public string m_SecretBuyCoin = "Assets/Config/secretArea/buySecretCoin.csv";			//秘境购买银币表
	public string m_LoadingHeroCfg = "Assets/Config/Loading/LoadingHeroCfg.csv";			//界面加载对应英雄图片配置
	public string m_InlayCfg = "Assets/Config/Inlay/InlayCfg.csv";							//镶嵌表

    public string m_ErrorCfg = "Assets/Config/error/ErrorCfg.csv";

	public string m_FetterCfg = "Assets/Config/fetter/FetterCfg.csv";					 	//fetter配置
    public string m_FetterRoleCfg = "Assets/Config/fetter/FetterRoleCfg.csv";

    //开服活动
	public string m_FrshActCfg = "Assets/Config/fresherActivity/FresherActivityCfg.csv";				//开服登录
    public string m_FrshActFinalRewardCfg = "Assets/Config/fresherActivity/FresherActivityFinalRewardCfg.csv";	//终极奖励登录


	//公会配置
	public string m_GroupSkillCfg = "Assets/Config/Group/GroupSkillCfg.csv";					//公会技能配置
	public string m_GroupSkillLevelCfg = "Assets/Config/Group/GroupSkillLevelCfg.csv";			//公会技能等级
	public string m_GroupAuthorityCfg = "Assets/Config/Group/AuthorityCfg.csv";					//公会权限配置
	public string m_GroupDonateCfg = "Assets/Config/Group/DonateCfg.csv";						//公会捐献配置

	public string m_GroupIconCfg = "Assets/Config/Group/GroupIconCfg.csv";						//公会Icon配置
	public string m_GroupDonateTypeCfg = "Assets/Config/Group/DonateType.csv";					//公会捐献财产类型
	public string m_GroupFunctionCfg = "Assets/Config/Group/FunctionCfg.csv";					//公会权限功能

    public string m_GroupBaseCfg = "Assets/Config/Group/GroupBaseConfigCfg.csv";				//公会本地配置
    public string m_GroupLevelCfg = "Assets/Config/Group/GroupLevelCfg.csv";					//公会等级配置
    public string m_GroupLogCfg = "Assets/Config/Group/GroupLog.csv";							//公会日志配置



    //Activity	活动配置
    public string m_ActivityCountTypeCfg = "Assets/Config/Activity/ActivityCountTypeCfg.csv";						// 累计登录活动	
    public string m_ActivityCountTypeSubCfg = "Assets/Config/Activity/ActivityCountTypeSubCfg.csv";				// 累计登录活动子											
    public string m_ActivityExchangeTypeCfg = "Assets/Config/Activity/ActivityExchangeTypeCfg.csv";				// 兑换码活动
    public string m_ActivityExchangeTypeSubCfg = "Assets/Config/Activity/ActivityExchangeTypeSubCfg.csv";			// 兑换码活动子
    public string m_ActivityRedEnvelopeTypeCfg = "Assets/Config/Activity/ActivityRedEnvelopeTypeCfg.csv";			// 红包活动
    public string m_ActivityRedEnvelopeTypeSubCfg = "Assets/Config/Activity/ActivityRedEnvelopeTypeSubCfg.csv";		// 红包活动子


    //礼包配置
    public string m_ComGiftCfg = "Assets/Config/Gift/ComGiftCfg.csv";												//普通、每日礼包

	public string m_ChargeCfg = "Assets/Config/Charge/ChargeCfg.csv";												//双倍返利充值
	public string m_FirstChargeCfg = "Assets/Config/Charge/FirstChargeCfg.csv";										//首充奖励
	public string m_ActivityTimeCardCfg = "Assets/Config/Activity/ActivityTimeCardTypeCfg.csv";						//月卡活动
	public string m_ActivityTimeCardSubItemCfg = "Assets/Config/Activity/ActivityTimeCardTypeSubCfg.csv";			//月卡活动总配置
	public string m_ActivityRateTypeCfg = "Assets/Config/Activity/ActivityRateTypeCfg.csv";							//充值满增							
	public string m_ActivityDailyTypeCfg = "Assets/Config/Activity/ActivityDailyCountTypeCfg.csv";						//日累计登录
	public string m_ActivityDailyTypeSubCfg = "Assets/Config/Activity/ActivityDailyCountTypeSubCfg.csv";				//日累计登录详细配置
	public string m_ActivityTimeCountTypeCfg = "Assets/Config/Activity/ActivityTimeCountTypeCfg.csv";					//时限累计登录
	public string m_ActivityTimeCountTypeSubCfg = "Assets/Config/Activity/ActivityTimeCountTypeSubCfg.csv";			//时现累计登录详细配置
	public string m_ActivityVitalityTypeCfg = "Assets/Config/Activity/ActivityVitalityTypeCfg.csv";					//活跃度
	public string m_ActivityVitalityTypeSubCfg = "Assets/Config/Activity/ActivityVitalityTypeSubCfg.csv";			//活跃度细配置
    public string m_VipGiftCfg = "Assets/Config/Charge/VipGiftCfg.csv";												//VIP每日礼包

	public string m_ActivityRankTypeCfg = "Assets/Config/Activity/ActivityRankTypeCfg.csv";     						//充值排行
	public string m_ActivityRankTypeSubCfg = "Assets/Config/Activity/ActivityRankTypeSubCfg.csv";     				//充值排行子配置

	/// <summary>
	/// The file name is spelled FortunCat, as is the sub-table on the next line. The string is used
	/// as written, so renaming it to match the field name would point at a different asset.
	/// </summary>
	public string m_ActivityFortuneCatCfg = "Assets/Config/Activity/ActivityFortunCatTypeCfg.csv";     				//招财猫配置
	public string m_ActivityFortuneCatSubCfg = "Assets/Config/Activity/ActivityFortunCatTypeSubCfg.csv";     		//招财猫子配置
	
	public string m_ActivityDailyDiscountTypeCfg = "Assets/Config/Activity/ActivityDailyDiscountTypeCfg.csv";      //每日折扣配置
	public string m_ActivityDailyDiscountItemCfg = "Assets/Config/Activity/ActivityDailyDiscountItemCfg.csv";      //每日折扣子配置

	public string m_ActivityDailyChargeTypeCfg = "Assets/Config/Activity/ActivityDailyChargeCfg.csv";				//每日累计充值配置
	public string m_ActivityDailyChargeTypeSubCfg = "Assets/Config/Activity/ActivityDailyChargeSubCfg.csv";		//每日累计充值子配置

	public string m_ActivityLimitHeroCfg = "Assets/Config/Activity/ActivityLimitHeroCfg.csv";          			//限时武将配置
	public string m_ActivityLimitHeroBoxCfg = "Assets/Config/Activity/ActivityLimitHeroBoxCfg.csv";      		//限时武将宝箱配置
	public string m_ActivityLimitHeroRankCfg = "Assets/Config/Activity/ActivityLimitHeroRankCfg.csv";      		//限时武将排行配置
	public string m_ActivityLimitHeroGamblePlanCfg = "Assets/Config/Activity/ActivityLimitGamblePlanCfg.csv";	//限时武将计划卡配置

	/// <summary>
	/// The three retrieve-reward paths sit one folder deeper, in Activity/ActivityRetrieveReward,
	/// and their file names differ from the field names.
	/// </summary>
	public string m_ActivityRetrieveRewardCfg = "Assets/Config/Activity/ActivityRetrieveReward/RewardsBack.csv";				//资源找回
	public string m_ActivityRetrieveNormalCfg = "Assets/Config/Activity/ActivityRetrieveReward/NorRewardsList.csv";			//资源找回普通配置
	public string m_ActivityRetrievePerfectCfg = "Assets/Config/Activity/ActivityRetrieveReward/PerRewardsList.csv";			//资源找回完美配置

	public string m_ActivityGrowthFundBasicCfg = "Assets/Config/Activity/ActivityGrowthFund/GrowthFundBasic.csv";				//成长基金基础配置
	public string m_ActivityGrowthFundGiftCfg = "Assets/Config/Activity/ActivityGrowthFund/GrowthFundGift.csv";				//成长基金礼包类型配置
	public string m_ActivityGrowthFundRewardCfg = "Assets/Config/Activity/ActivityGrowthFund/GrowthFundReward.csv";			//成长基金领取奖励配置


    public string m_ActivitySortCfg = "Assets/Config/Activity/ActivitySortCfg.csv";			//活动排序配置


    //随从突破系统
    public string m_FixEquipCfg = "Assets/Config/fixEquip/FixEquipCfg.csv";						//突破配置
    /// <summary>
    /// This path points into the hero folder, not fixEquip like its neighbours; the folder in the
    /// string is what decides the file.
    /// </summary>
    public string m_FixEquipHeroTranformCfg = "Assets/Config/hero/heroFixEquipCamera.csv";		//英雄突破镜头
    public string m_FixNormEquipLevelCfg = "Assets/Config/fixEquip/FixNormEquipLevelCfg.csv";	//装备强化1	
    public string m_FixNormEquipLevelCost = "Assets/Config/fixEquip/FixNormEquipLevelCost.csv";	//装备强化2	
    public string m_FixNormEquipQualityCfg = "Assets/Config/fixEquip/FixNormEquipQualityCfg.csv";//装备进阶1	
    public string m_FixNormEquipStarCfg = "Assets/Config/fixEquip/FixNormEquipStarCfg.csv";	    //装备升星1
    public string m_FixExpEquipLevelCfg = "Assets/Config/fixEquip/FixExpEquipLevelCfg.csv";	    //技能升级2
    public string m_FixExpEquipLevelCost = "Assets/Config/fixEquip/FixExpEquipLevelCost.csv";   //技能升级1
    public string m_FixExpEquipQualityCfg = "Assets/Config/fixEquip/FixExpEquipQualityCfg.csv";//技能进阶1	
    public string m_FixExpEquipStarCfg = "Assets/Config/fixEquip/FixExpEquipStarCfg.csv";	    //技能升星1



    //公会秘境
    public string m_GroupSecretViewTypeCfg = "Assets/Config/GroupSecret/GroupSecretViewTypeCfg.csv";                //公会秘境界面类型配置
    public string m_GroupSecretResourceCfg = "Assets/Config/GroupSecret/GroupSecretResourceCfg.csv";                //公会秘境资源配置
    public string m_GroupSecretBaseCfg = "Assets/Config/GroupSecret/GroupSecretBaseCfg.csv";                        //公会秘境基础配置
    public string m_GroupSecretMainViewCfg = "Assets/Config/GroupSecret/GroupSecretMainViewCfg.csv";                //公会秘境主界面配置
    public string m_GroupSecretMemberAddtionCfg = "Assets/Config/GroupSecret/GroupSecretMemberAddition.csv";        //公会秘境成员加成配置




    //无终之战
    public string m_magicChapterCfg = "Assets/Config/UnendingWar/magicChapterCfg.csv";        //无终之战功法
    /// <summary>
    /// The field name reads Bouns while the file is buffBonus.csv; only the string value is used as
    /// the path.
    /// </summary>
    public string m_buffBounsCfg = "Assets/Config/UnendingWar/buffBonus.csv";                 //无终之战连杀
    public string m_dungeonScoreCfg = "Assets/Config/UnendingWar/dungeonScore.csv";           //无终之战积分
    public string m_fabaoBuffCfg = "Assets/Config/UnendingWar/fabaoBuff.csv";                 //无终之战法宝
    public string m_magicScoreRankCfg = "Assets/Config/UnendingWar/magicScoreRank.csv";       //无终之战排行榜
    public string m_dungeonDataCfg = "Assets/Config/UnendingWar/dungeonsData.csv";            //无终之战关卡

	//入口配置
	public string m_EntranceCfg = "Assets/Config/entranceConfig/EntranceCfg.csv";			//入口配置

	//关卡配置
	public string m_SceneCfg = "Assets/Config/copy/scenecfg.csv";							//关卡错误配置

    //公会副本
    public string m_GroupCopyMapCfg = "Assets/Config/GroupCopy/GroupCopyMapCfg.csv";                //公会副本地图配置
    public string m_GroupCopyLevelCfg = "Assets/Config/GroupCopy/GroupCopyLevelCfg.csv";			//公会副本关卡配置
	public string m_GroupCopyDonate = "Assets/Config/GroupCopy/GroupCopyDonateCfg.csv";				//公会副本资助配置

	public string m_FetterMagicEquipConditionCfg = "Assets/Config/HeroFetters/magicEquipConditionCfg.csv";		//禁闭领悟技能的类型


    //跨服竞技场 TeamBattle
    public string m_TeamBattleTeamCfg = "Assets/Config/TeamBattle/team.csv";
    public string m_TeamBattleMonsterCombinationCfg = "Assets/Config/TeamBattle/monsterCombination.csv";
    public string m_TeamBattleStoreCfg = "Assets/Config/TeamBattle/teamStore.csv";
    public string m_TeamBattleCostCfg = "Assets/Config/TeamBattle/cost.csv";


    //技能小提示内容配置
    public string m_ReleaseSkillTips = "Assets/Config/ReleaseSkillTips/ReleaseSkillTipsCfg.csv";


	//章节怪文
	public string m_CopyChapterReward = "Assets/Config/copy/CopyChapterRewardCfg.csv";

    //公会组队战
    public string m_RandomBossCfg = "Assets/Config/RandomBoss/RandomBossCfg.csv";

    //公会战
    public string m_GCompChampionRewardCfg = "Assets/Config/GroupCompetition/GCompChampionRewardCfg.csv";
    public string m_GCompGeneralCfg = "Assets/Config/GroupCompetition/GCompGeneralCfg.csv";
    public string m_GCompGroupScoreCfg = "Assets/Config/GroupCompetition/GCompGroupScoreCfg.csv";
    /// <summary>
    /// Like m_GCompWinRewardCfg, the file name here does not follow the GComp…Cfg pattern of its
    /// neighbours. To find the asset, search by the string, not by the field name.
    /// </summary>
    public string m_GCompKillRewardCfg = "Assets/Config/GroupCompetition/PersonalKillRankReward.csv";
    public string m_GCompPersonalScoreCfg = "Assets/Config/GroupCompetition/GCompPersonalScoreCfg.csv";
    public string m_GCompScoreRewardCfg = "Assets/Config/GroupCompetition/GCompScoreRewardCfg.csv";
    public string m_GCompTimeCfg = "Assets/Config/GroupCompetition/GCompTimeCfg.csv";
    public string m_GCompWinRewardCfg = "Assets/Config/GroupCompetition/PersonalContinueWinRankReward.csv";
	public string m_GCompGroupRewardCfg = "Assets/Config/GroupCompetition/GCompGroupRewardCfg.csv";

    public string m_3DBossPos = "Assets/Config/copy/3dboss.csv";

    //神功
    public string m_MagicTypeCfg = "Assets/Config/MagicNew/MagicTypeCfg.csv";                  //法宝类别
    public string m_MagicHandbookCfg = "Assets/Config/MagicNew/MagicHandbookDisplay.csv";      //图鉴
    public string m_MagicInheritFactorCfg = "Assets/Config/MagicNew/MagicInheritFactor.csv";   //强化
    public string m_MagicAptitudeCfg = "Assets/Config/MagicNew/MagicAptitude.csv";             //资质
    public string m_MagicLevelFightCfg = "Assets/Config/SystemFightingExpected/MagicLevelFighting.csv";          //等级
    public string m_MagicQualityFightCfg = "Assets/Config/SystemFightingExpected/MagicQualityFighting.csv";          //品阶
    /// <summary>
    /// Grouped with the MagicNew paths but points into MagicWeapon, just as m_MagicLevelFightCfg
    /// and m_MagicQualityFightCfg point into SystemFightingExpected.
    /// </summary>
    public string m_MagicAptitudeFightCfg = "Assets/Config/MagicWeapon/MagicAptitudeCoefficient.csv";            //资质
    public string m_MagicSmeltMaterialCfg = "Assets/Config/MagicNew/MagicSmeltMaterial.csv";            //合成
    public string m_MagicCameraCfg = "Assets/Config/MagicNew/MagicCamera.csv";            //镜头

	//巅峰竞技场
	public string m_PeakArenaScoreRewardCfg = "Assets/Config/PeakArena/peakArenaScoreReward.csv";

	//神器养成
	public string m_SpriteAttachCfg = "Assets/Config/SpriteAttach/SpriteAttachCfg.csv";                        //神器配置
	public string m_SpriteAttachAttrCfg = "Assets/Config/SpriteAttach/SpriteAttachAttrCfg.csv";                //神器星级属性配置
	public string m_SpriteAttachLevelCostCfg = "Assets/Config/SpriteAttach/SpriteAttachLevelCost.csv";         //神器升级材料配置
	public string m_SpriteAttachRoleCfg = "Assets/Config/SpriteAttach/SpriteAttachRoleCfg.csv";				   //神器形象

	//充值送代币
	public string m_ChargeRebateCfg = "Assets/Config/Activity/chargeRebate.csv";

	//世界BOSS
	public string m_WBTaskCfg = "Assets/Config/worldBoss/WBTaskCfg.csv";
	public string m_WBRankAwardCfg = "Assets/Config/worldBoss/WBRankAwardCfg.csv";
	public string m_WBCfg = "Assets/Config/worldBoss/WBCfg.csv";
	public string m_WBBuyBuffCfg = "Assets/Config/worldBoss/WBBuyBuffCfg.csv";
	public string m_WBSettingCfg = "Assets/Config/worldBoss/WBSettingCfg.csv";

	//战斗按钮动画配置
	public string m_BattleBtnAniCfg = "Assets/Config/mainCity/BattleBtnAniCfg.csv";

    //灵魂石兑换比例配置
    public string m_CommonSoulExchangeRateCfg = "Assets/Config/CommonSoul/ExchangeRate.csv";

    //神功宝降临
	public string m_ShenGongBaoCfg = "Assets/Config/EvilBaoArrive/EvilBaoArriveCfg.csv";
	public string m_ShenGongBaoSubCfg = "Assets/Config/EvilBaoArrive/EvilBaoArriveSubCfg.csv";


	public string m_ActivityChargeRankCfg = "Assets/Config/Activity/ActivityChargeRank/ActivityChargeRankCfg.csv";
	public string m_ActivityChargeRankSubCfg = "Assets/Config/Activity/ActivityChargeRank/ActivityChargeRankSubCfg.csv";

    /// <summary>
    /// Not the same as m_charatorClips near the top. That one is a .json file, the format
    /// LoadConfig parses, while this is a .csv.
    /// </summary>
    public string m_CharactorClipsCfg = "Assets/Config/CharactorClips/CharactorClipsCfg.csv";
    public string m_SoundEffectCfg = "Assets/Config/EffectSoundPath/EffectSoundPathCfg.csv";
    public string m_CSharpToLuaFunctionCfg = "Assets/Config/CSharpFunctionToLua/CSharpToLuaFunctionCfg.csv";             //CSharp调用LUA入口函数配置
    public string m_CodeChinese = "Assets/Config/CodeChinese/CodeChinese.csv";

    public string m_Openfunc = "Assets/Config/openLevelLimit/openfunc.csv";             

    private List<Action> LoadConfigAction = new List<Action>();

    public void Init()
    {
        // Only raises isInit and loads nothing. ReLoadAll calls it before starting the reload
        // coroutine, and Clear lowers the flag again.
        isInit = true;
    }

    /// <summary>
    /// 重新加载所有逻辑配置
    /// </summary>
    public System.Collections.IEnumerator ReLoad(Action notifyFinish)
    {
        // notifyFinish runs on the coroutine's first step, before the yield, so the caller hears
        // of completion in the same step that starts it. A null delegate would throw a
        // NullReferenceException here.
        notifyFinish();
        // The yield makes the body an iterator: nothing, notifyFinish included, runs until the
        // coroutine runner first advances it, and the coroutine ends on the following step.
        yield return 0;
    }

    #region 战斗相关配置
    public void InitBattle()
    {

    }

    private void ReLoadBattle()
    {

    }
    #endregion

	#region 通用加载配置方法
    /// <summary>
    /// 加载指定路径的json配置
    /// </summary>
    public JsonData LoadConfig(string strPath)
    {
        // The as cast gives null both when LoadRes finds nothing and when it returns an object
        // that is not a TextAsset, so both cases take the error branch below.
        TextAsset textJson = AssetManager.Instance.LoadRes(strPath, typeof(TextAsset), false) as TextAsset;
        if( textJson == null ) 
        {
            // Failure is logged with the path and reported as null rather than thrown, so every
            // caller must check the result before indexing into it.
            Debug.LogError("[ConfigMgr] LoadConfig failed, path : " + strPath);
            return null;
        }

        // Parses the whole text into a LitJson JsonData tree. For example, m_charatorClips, the
        // one .json path in this class, is a file of this kind.
        return JsonMapper.ToObject(textJson.text);
    }
	#endregion

    /// <summary>
    /// 清理
    /// </summary>
    public void Clear()
    {
        // Only these two flags are reset. isInitConfig stays set, so after Clear a call to
        // InitConfig still reports (1, 1) at once unless Reset is called too.
        isInit = false;
        isNotEditor = false;
    }

    internal void ReLoadAll(Action action)
    {
        // Init runs first so isInit is already true when the coroutine starts. The action is
        // passed on to ReLoad, which invokes it on the coroutine's first step.
        Init();
		GameFramework.ThreadManager.Instance.StartCoroutine(ReLoad(action));
    }

	public int GetCfgLoaded()
    {
        // Copies the volatile field into a local so that exactly one read is made;
        // MonitorAsynLoadProgress compares this value with GetMax.
        int ret = cfgLoaded;
        return ret;
    }

    public int GetMax()
	{
		return max;
	}

	public void StopAsynLoad(Action onFinished) 
    {
        // The flag is raised before monitoring begins, so it is already set when onFinished runs,
        // even when that happens immediately.
        isStopAsynLoading = true;
        // Intermediate ticks are ignored; onFinished is called only when loaded reaches max. If
        // loading is already complete, MonitorAsynLoadProgress invokes this callback at once, so
        // onFinished runs before StopAsynLoad returns.
        MonitorAsynLoadProgress((loaded, max) =>
            {
                if (loaded >= max)
                {
                    onFinished();
                }
            });
    }

    /// <summary>
    /// Clears only the InitConfig guard, so the next InitConfig call starts a new progress monitor
    /// instead of answering (1, 1).
    /// </summary>
    public void Reset() { isInitConfig = false; }

    public void InitConfig(Action<int, int> updateProgressAct)
    {
        if (isInitConfig)
        {
            // A repeat call is answered with a fixed (1, 1), meaning fully loaded, without reading
            // cfgLoaded or max.
            updateProgressAct(1, 1);
            return;
        }

        // The guard is set before monitoring starts, so a call made from inside updateProgressAct
        // is answered with (1, 1) rather than starting a second monitor.
        isInitConfig = true;
        MonitorAsynLoadProgress(updateProgressAct);
    }

    public void MonitorAsynLoadProgress(Action<int, int> updateProgressAct)
    {
        // These locals hide the max field; the lambda below captures and overwrites the locals,
        // never the field.
        int max = GetMax();
        int loaded = GetCfgLoaded();
        // Early exit: the callback runs once and no loop starts. For example, with max 0 and
        // loaded 0 the test passes and updateProgressAct receives (0, 0).
        if (loaded >= max)
        {
            updateProgressAct(loaded, max);
            return;
        }

        // Declared before the lambda so that the lambda captures this variable, which RunLoop
        // fills through its out parameter. The lambda reads it only when a tick runs.
        Action cancel = null;
        // Each tick re-reads both counters, so a max that changes during loading is picked up.
        // With max 10, a tick at loaded 4 reports (4, 10) and the loop continues; a tick at loaded
        // 10 reports (10, 10) and then cancels.
        Action updateProgress = () =>
        {
            max = GetMax();
            loaded = GetCfgLoaded();
            updateProgressAct(loaded,max);
            if (loaded >= max)
            {
                // Cancelling happens only after the final (loaded, max) report, so the callback
                // always sees the completed counts.
                cancel();
                cancel = null;
            }
        };

        // RunLoop receives 0.05f and the tick, and returns through out the action stored in
        // cancel, which the tick calls once loading completes.
        MultiTasks.AsynUITask.RunLoop(0.05f, updateProgress, out cancel);
    }

    /// <summary>
    /// 查看异步数据加载是否完成
    /// </summary>
    public bool PeekAsynLoading()
    {
        // Returns the static flag, which starts false and reads true only after something assigns
        // it. It is separate from the cfgLoaded and max counters.
        return asynLoadFinished;
    }
}
