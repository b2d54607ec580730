/*
 * Makes the C# enum ViewID readable from Lua through the LuaState and ToLua binding APIs. Register
 * opens an enum table with BeginEnum, binds each name to a static getter with RegVar, adds the
 * IntToEnum conversion function with RegFunction, and closes the table with EndEnum, so it has to
 * run on a LuaState before any script reads ViewID. Each getter is a native callback that pushes
 * one enum member onto the Lua stack and returns 1, so Lua gets back one value. IntToEnum goes the
 * other way: it turns a Lua number into a ViewID without checking that a member with that value
 * exists.
 */
using System;
using LuaInterface;
/// <summary>
/// Holds no state. Every member is static, and the getters only run when Lua reads a name that
/// Register bound to them, so the class never has to be constructed.
/// </summary>
public class ViewIDWrap
{
    /// <summary>
    /// Takes the managed LuaState wrapper, while the callbacks below take the raw IntPtr state. The
    /// calls in here depend on their order: every RegVar and the RegFunction sit between BeginEnum
    /// and EndEnum, which is how they end up on the ViewID table that BeginEnum opens. Moving a
    /// registration outside that pair would detach it from ViewID.
    /// </summary>
    public static void Register(LuaState L)
    {
        // typeof(ViewID) ties the table to the enum type. The numbers Lua later receives come from
        // the enum declaration, not from the order of the lines below. Reordering, adding or
        // removing registrations therefore changes no member's value, only which names Lua can
        // reach.
        L.BeginEnum(typeof(ViewID));
        // Each RegVar pairs a Lua key with a getter and passes null for the setter, so only reads
        // are wired up. The string is the exact text scripts must use, and the method group must
        // exist in this class or the file does not compile. The key and the enum member inside the
        // getter are written separately, so a rename has to touch the string, the method name and
        // the pushed member together.
        L.RegVar("Invaild", get_Invaild, null);
        // The string and the getter are independent. If this string were changed and the getter
        // left alone, Lua would see the same StartUp value under a new key, and scripts using the
        // old key would no longer reach it.
        L.RegVar("StartUp", get_StartUp, null);
        L.RegVar("MainMenu", get_MainMenu, null);
        // BattleNormalView and the BattleBossView key on the next line are separate enum members
        // with separate getters. Lua code that picks one of them gets whichever value the enum
        // declaration assigns to that member, not a shared value.
        L.RegVar("BattleNormalView", get_BattleNormalView, null);
        L.RegVar("BattleBossView", get_BattleBossView, null);
        L.RegVar("BattlePause", get_BattlePause, null);
        L.RegVar("MainCopyView", get_MainCopyView, null);
        // EmbattleView is one of three similar keys in this table, along with NewEmbattleView and
        // Peak_EmbattleView further down. Each has its own getter and pushes its own member, so
        // scripts must name the exact one they want.
        L.RegVar("EmbattleView", get_EmbattleView, null);
        L.RegVar("CopyLevelDetailsView", get_CopyLevelDetailsView, null);
        L.RegVar("CopySweepView", get_CopySweepView, null);
        L.RegVar("BattleResultView", get_BattleResultView, null);
        L.RegVar("HurtInfoView", get_HurtInfoView, null);
        L.RegVar("BattleTowerMainView", get_BattleTowerMainView, null);
        // Lua matches keys case-sensitively and letter for letter, and UIPVEEntry and the
        // UIPVPEntry key two lines below differ by a single letter. A script typing one when it
        // means the other silently gets the other member's value.
        L.RegVar("UIPVEEntry", get_UIPVEEntry, null);
        L.RegVar("CareerArena", get_CareerArena, null);
        L.RegVar("UIPVPEntry", get_UIPVPEntry, null);
        L.RegVar("BattleTowerEnemyDetailView", get_BattleTowerEnemyDetailView, null);
        L.RegVar("UI_DailyActivityGet", get_UI_DailyActivityGet, null);
        L.RegVar("UIDailyView", get_UIDailyView, null);
        // UIPVETrial and UIPVETrial2 on the next line are distinct keys bound to distinct members.
        // The trailing digit is part of the key, not an index, so Lua cannot reach the second one
        // by arithmetic on the first.
        L.RegVar("UIPVETrial", get_UIPVETrial, null);
        L.RegVar("UIPVETrial2", get_UIPVETrial2, null);
        L.RegVar("UIPVETrialTipView", get_UIPVETrialTipView, null);
        L.RegVar("UIPVECelesTialIntro", get_UIPVECelesTialIntro, null);
        L.RegVar("UIPVETrialIntro", get_UIPVETrialIntro, null);
        // This key starts with "Ui" rather than the "UI" used by most keys around it. Because
        // lookups are case-sensitive, a script that writes a different casing does not reach
        // get_UiWuJinZhanHuoBattleResult.
        L.RegVar("UiWuJinZhanHuoBattleResult", get_UiWuJinZhanHuoBattleResult, null);
        L.RegVar("UIUnendingWar", get_UIUnendingWar, null);
        L.RegVar("UIUnendingWarTips", get_UIUnendingWarTips, null);
        // The "Gulid" spelling here and on the following keys up to UIGulidUpdataSet is the form
        // scripts have to use. Lookups by any other spelling do not reach these getters, and
        // GuildCreation and the other "Guild" keys further down are separate members.
        L.RegVar("UIGulid", get_UIGulid, null);
        L.RegVar("UIMemberMgr", get_UIMemberMgr, null);
        L.RegVar("UIOtherGulid", get_UIOtherGulid, null);
        L.RegVar("UIGulidActivity", get_UIGulidActivity, null);
        L.RegVar("UIGulidContribute", get_UIGulidContribute, null);
        L.RegVar("UIGulidEmail", get_UIGulidEmail, null);
        L.RegVar("UIGulidIconList", get_UIGulidIconList, null);
        L.RegVar("UIGulidLog", get_UIGulidLog, null);
        // UIGulidUpdataDes and UIGulidUpdataSet share a prefix but are separate members. Register
        // binds one getter to each, so they can carry different values.
        L.RegVar("UIGulidUpdataDes", get_UIGulidUpdataDes, null);
        L.RegVar("UIGulidUpdataSet", get_UIGulidUpdataSet, null);
        L.RegVar("UIApplyList", get_UIApplyList, null);
        // UIButtonShow, UIMemberButton2 and UIMemberButtonShow are three independent keys. The 2
        // in UIMemberButton2 belongs to the name itself, so scripts have to write it as shown.
        L.RegVar("UIButtonShow", get_UIButtonShow, null);
        L.RegVar("UIMemberButton2", get_UIMemberButton2, null);
        L.RegVar("UIMemberButtonShow", get_UIMemberButtonShow, null);
        // The store-related keys from here to UIAutoSellCommodity each get their own getter.
        // Adding another one means adding a RegVar here and a matching get_ method below, because
        // the RegVar call references the method group by name.
        L.RegVar("UIStoreView", get_UIStoreView, null);
        L.RegVar("UIStoreDetailView", get_UIStoreDetailView, null);
        L.RegVar("UIStoreTipsView", get_UIStoreTipsView, null);
        L.RegVar("UICommodityCell", get_UICommodityCell, null);
        L.RegVar("UIAutoSellView", get_UIAutoSellView, null);
        L.RegVar("UIAutoSellCommodity", get_UIAutoSellCommodity, null);
        L.RegVar("UIOtherRoleInfo", get_UIOtherRoleInfo, null);
        // Email and EmailContent carry no UI prefix. The prefix is not a rule of this table: each
        // key is simply the enum member's own name as written in the getter it is bound to.
        L.RegVar("Email", get_Email, null);
        L.RegVar("EmailContent", get_EmailContent, null);
        L.RegVar("Friend", get_Friend, null);
        L.RegVar("FriendPopUp", get_FriendPopUp, null);
        L.RegVar("Ranking", get_Ranking, null);
        L.RegVar("RankingDetailInfo", get_RankingDetailInfo, null);
        // The key is spelled UILoginBackGound, and Lua must use that exact spelling.
        // UILoginAndRegist on the next line follows the same rule.
        L.RegVar("UILoginBackGound", get_UILoginBackGound, null);
        L.RegVar("UILoginAndRegist", get_UILoginAndRegist, null);
        L.RegVar("UILoadGame", get_UILoadGame, null);
        L.RegVar("Worship", get_Worship, null);
        L.RegVar("WorshipIntro", get_WorshipIntro, null);
        L.RegVar("MonsterTipsView", get_MonsterTipsView, null);
        // Keys from here through MainView mix naming styles freely. Nothing in Register checks or
        // normalises names, so each key is only as consistent as the string typed for it.
        L.RegVar("UIGainHeroScene", get_UIGainHeroScene, null);
        L.RegVar("MapGiftView", get_MapGiftView, null);
        L.RegVar("GuidanceView", get_GuidanceView, null);
        // MainView and UI_MainViewNew further down are different members with different getters.
        // Code moving between them on the Lua side has to switch keys explicitly.
        L.RegVar("MainView", get_MainView, null);
        L.RegVar("UIRoleSkillIconTip", get_UIRoleSkillIconTip, null);
        L.RegVar("UIHeroExpConsume", get_UIHeroExpConsume, null);
        L.RegVar("Fashion", get_Fashion, null);
        L.RegVar("FashionItemTip", get_FashionItemTip, null);
        L.RegVar("UIMagicTips", get_UIMagicTips, null);
        // UIMagicWeapon and the New_UI_MagicWeapon key further down are two distinct members. Keys
        // beginning UIMagicWeapon here, such as Advance, Forge and Smelt, are likewise independent
        // of the UI_Magic keys registered later.
        L.RegVar("UIMagicWeapon", get_UIMagicWeapon, null);
        L.RegVar("UIMagicWeaponAdvance", get_UIMagicWeaponAdvance, null);
        L.RegVar("UIMagicWeaponForge", get_UIMagicWeaponForge, null);
        L.RegVar("UIMagicWeaponSmelt", get_UIMagicWeaponSmelt, null);
        L.RegVar("RoleLevelUpgrade", get_RoleLevelUpgrade, null);
        L.RegVar("UIHeroCampTips", get_UIHeroCampTips, null);
        // RoleAdvanceMateBack and RoleAdvance on the next line are two keys. Lua does not resolve
        // a key by prefix, so reading RoleAdvance never yields RoleAdvanceMateBack.
        L.RegVar("RoleAdvanceMateBack", get_RoleAdvanceMateBack, null);
        L.RegVar("RoleAdvance", get_RoleAdvance, null);
        L.RegVar("EquipCompose", get_EquipCompose, null);
        L.RegVar("EquipInfo", get_EquipInfo, null);
        L.RegVar("Career", get_Career, null);
        L.RegVar("Role", get_Role, null);
        L.RegVar("RoleList", get_RoleList, null);
        L.RegVar("UIEquipAttach", get_UIEquipAttach, null);
        L.RegVar("UIEquipAttachChooseRole", get_UIEquipAttachChooseRole, null);
        L.RegVar("UIUpdate", get_UIUpdate, null);
        L.RegVar("UIInlay", get_UIInlay, null);
        L.RegVar("UIInlayDes", get_UIInlayDes, null);
        L.RegVar("UIItemGain", get_UIItemGain, null);
        // The key is spelled UIUpgareStar, and scripts have to match that spelling for the read to
        // reach get_UIUpgareStar.
        L.RegVar("UIUpgareStar", get_UIUpgareStar, null);
        L.RegVar("CreateRole", get_CreateRole, null);
        L.RegVar("Task", get_Task, null);
        L.RegVar("Vip", get_Vip, null);
        L.RegVar("VipUpgrade", get_VipUpgrade, null);
        // The UITower keys from here to UITowerUnknowGift are separate from the BattleTower keys
        // registered earlier and later. Each pushes its own enum member.
        L.RegVar("UITowerView", get_UITowerView, null);
        L.RegVar("UITowerFightPanel", get_UITowerFightPanel, null);
        L.RegVar("UITowerGiftPanel", get_UITowerGiftPanel, null);
        L.RegVar("UIIntroducePanel", get_UIIntroducePanel, null);
        L.RegVar("UITowerUnknowGift", get_UITowerUnknowGift, null);
        // UIGuideForce, UIGuideMM and UIGuideBubble are registered as three unrelated keys. Their
        // shared prefix has no meaning to Register or to Lua lookup.
        L.RegVar("UIGuideForce", get_UIGuideForce, null);
        L.RegVar("UIGuideMM", get_UIGuideMM, null);
        L.RegVar("UIGuideBubble", get_UIGuideBubble, null);
        // The UISecret keys from here to UISecretPanel, and UISecretDefendPanel further down, are
        // not grouped in any table of their own. All of them live flat on the ViewID table that
        // BeginEnum opened.
        L.RegVar("UISecretFightPanel", get_UISecretFightPanel, null);
        L.RegVar("FindMotionPanel", get_FindMotionPanel, null);
        L.RegVar("UIResourceTypePanel", get_UIResourceTypePanel, null);
        L.RegVar("UISecretDefRecordPanel", get_UISecretDefRecordPanel, null);
        L.RegVar("UISecretDefGiftPanel", get_UISecretDefGiftPanel, null);
        L.RegVar("UISecretGuildPanel", get_UISecretGuildPanel, null);
        L.RegVar("UISecretGuildChatPanel", get_UISecretGuildChatPanel, null);
        L.RegVar("UISecretIntroducePanel", get_UISecretIntroducePanel, null);
        L.RegVar("UISecretPanel", get_UISecretPanel, null);
        L.RegVar("UIItemCompose", get_UIItemCompose, null);
        // UIMainTopBar is bound like any other key, with a getter and no setter. Being registered
        // here, after BeginEnum and before EndEnum, is what makes it visible as a ViewID field.
        L.RegVar("UIMainTopBar", get_UIMainTopBar, null);
        L.RegVar("UIItemBag", get_UIItemBag, null);
        L.RegVar("UIGamble", get_UIGamble, null);
        L.RegVar("UIGamblePreview", get_UIGamblePreview, null);
        L.RegVar("UIItemInfo", get_UIItemInfo, null);
        L.RegVar("UISellItem", get_UISellItem, null);
        L.RegVar("UIChat", get_UIChat, null);
        L.RegVar("UIChatRoleInfo", get_UIChatRoleInfo, null);
        L.RegVar("UIOpenLevelUnlock", get_UIOpenLevelUnlock, null);
        // UIMainPmd is used as it stands. Like every key here it is just the Lua-facing name for
        // the enum member its getter pushes.
        L.RegVar("UIMainPmd", get_UIMainPmd, null);
        L.RegVar("UISign", get_UISign, null);
        L.RegVar("UISignGainItem", get_UISignGainItem, null);
        // The UISignTips keys keep their underscore and suffix exactly, for example
        // UISignTips_Item and UISignTips_Hero. A script writing them without the underscore
        // reaches none of these getters.
        L.RegVar("UISignTips_Instruction", get_UISignTips_Instruction, null);
        L.RegVar("UISignTips_Item", get_UISignTips_Item, null);
        L.RegVar("UISignTips_Currency", get_UISignTips_Currency, null);
        L.RegVar("UISignTips_Hero", get_UISignTips_Hero, null);
        L.RegVar("GoldPoint", get_GoldPoint, null);
        L.RegVar("ContinuousGoldPoint", get_ContinuousGoldPoint, null);
        L.RegVar("UIPlotPopupSay", get_UIPlotPopupSay, null);
        L.RegVar("UIPlotSkip", get_UIPlotSkip, null);
        // UI_loading has a lowercase "l", unlike UI_LoadVersion and UILoadGame elsewhere. Lua
        // treats it as a separate key, and only this exact casing reaches get_UI_loading.
        L.RegVar("UI_loading", get_UI_loading, null);
        L.RegVar("UIArenaRecord", get_UIArenaRecord, null);
        L.RegVar("UISecretDefendPanel", get_UISecretDefendPanel, null);
        L.RegVar("UIGetReward", get_UIGetReward, null);
        L.RegVar("FloatTips", get_FloatTips, null);
        L.RegVar("MsgTips", get_MsgTips, null);
        // UIWaiting and NewUIWaiting on the next line are two members. The "New" prefix is part of
        // the key, not a modifier Lua applies.
        L.RegVar("UIWaiting", get_UIWaiting, null);
        L.RegVar("NewUIWaiting", get_NewUIWaiting, null);
        L.RegVar("UIChooseHeadBoxWin", get_UIChooseHeadBoxWin, null);
        L.RegVar("UIChooseHeadWin", get_UIChooseHeadWin, null);
        L.RegVar("UIClientSettingWin", get_UIClientSettingWin, null);
        L.RegVar("UIExchangeCodeWin", get_UIExchangeCodeWin, null);
        L.RegVar("UIRenameWin", get_UIRenameWin, null);
        L.RegVar("UISystemSettingWin", get_UISystemSettingWin, null);
        // UIMsgBox is one of four similar keys, along with UIMsgBoxIgnore, LuaMsgBox and
        // UIFixMsgBox further down. Each pushes its own member, so choosing among them is entirely
        // up to the script.
        L.RegVar("UIMsgBox", get_UIMsgBox, null);
        L.RegVar("UIArenaEnemyInfo", get_UIArenaEnemyInfo, null);
        L.RegVar("UIPeakArenaRecord", get_UIPeakArenaRecord, null);
        L.RegVar("UIArenaRules", get_UIArenaRules, null);
        L.RegVar("UIItemTips", get_UIItemTips, null);
        L.RegVar("UIGambleMask", get_UIGambleMask, null);
        L.RegVar("UIGambleReward", get_UIGambleReward, null);
        L.RegVar("UIRewardInfo", get_UIRewardInfo, null);
        // ArenaRankTipView and ArenaScoreView are registered next to the UIArena keys but share no
        // binding with them. Each has its own getter.
        L.RegVar("ArenaRankTipView", get_ArenaRankTipView, null);
        L.RegVar("ArenaScoreView", get_ArenaScoreView, null);
        L.RegVar("UINotice", get_UINotice, null);
        L.RegVar("UIDailyGif", get_UIDailyGif, null);
        L.RegVar("MapAnimationView", get_MapAnimationView, null);
        // The BattleTower keys from here to BattleTowerTipView extend the BattleTowerMainView and
        // BattleTowerEnemyDetailView keys registered near the top. Their place in this list has no
        // effect on their enum values.
        L.RegVar("BattleTowerMainIntoView", get_BattleTowerMainIntoView, null);
        L.RegVar("BattleTowerStrategyView", get_BattleTowerStrategyView, null);
        L.RegVar("BattleTowerChestView", get_BattleTowerChestView, null);
        L.RegVar("BattleTowerChestDescView", get_BattleTowerChestDescView, null);
        L.RegVar("BattleTowerFriendView", get_BattleTowerFriendView, null);
        L.RegVar("BattleTowerTipView", get_BattleTowerTipView, null);
        L.RegVar("FixLayerView", get_FixLayerView, null);
        // FrshAct and FrshActFinalReward further down are used as spelled. Scripts need the exact
        // form.
        L.RegVar("FrshAct", get_FrshAct, null);
        L.RegVar("AssistantView", get_AssistantView, null);
        L.RegVar("UISelectServer", get_UISelectServer, null);
        L.RegVar("FrshActFinalReward", get_FrshActFinalReward, null);
        L.RegVar("UIDynamicText", get_UIDynamicText, null);
        L.RegVar("UIPlayEffectView", get_UIPlayEffectView, null);
        L.RegVar("HeroPreview", get_HeroPreview, null);
        // From GroupMainView onward, the "Group" and "Guild" prefixes appear side by side. They
        // are separate keys bound to separate members, and no mapping between them exists here.
        L.RegVar("GroupMainView", get_GroupMainView, null);
        L.RegVar("GuildCreation", get_GuildCreation, null);
        L.RegVar("GuildIconSelect", get_GuildIconSelect, null);
        L.RegVar("GuildDonateView", get_GuildDonateView, null);
        L.RegVar("GuildSettingView", get_GuildSettingView, null);
        L.RegVar("GuildModifyName", get_GuildModifyName, null);
        L.RegVar("GuildModifyIcon", get_GuildModifyIcon, null);
        L.RegVar("GuildLog", get_GuildLog, null);
        L.RegVar("GroupCoutView", get_GroupCoutView, null);
        L.RegVar("GroupRankView", get_GroupRankView, null);
        L.RegVar("FastUpgrade", get_FastUpgrade, null);
        L.RegVar("BuyGoods", get_BuyGoods, null);
        L.RegVar("GroupSkillView", get_GroupSkillView, null);
        // New_UI_MagicWeapon is a different member from UIMagicWeapon above. The following
        // UI_Magic keys are also independent getters.
        L.RegVar("New_UI_MagicWeapon", get_New_UI_MagicWeapon, null);
        L.RegVar("UI_MagicStrengthenView", get_UI_MagicStrengthenView, null);
        L.RegVar("UI_MagicWeaponAutoSTView", get_UI_MagicWeaponAutoSTView, null);
        L.RegVar("UI_MagicAdancedSuccess", get_UI_MagicAdancedSuccess, null);
        // The GroupCopy keys are split across this block and a later one from GroupCopyDropView to
        // GroupCopyPriceApplyView. The split does not matter to Lua, since all of them land on the
        // same ViewID table.
        L.RegVar("GroupCopyMainView", get_GroupCopyMainView, null);
        L.RegVar("GroupCopyRewardDistLogView", get_GroupCopyRewardDistLogView, null);
        L.RegVar("GroupCopyMapView", get_GroupCopyMapView, null);
        L.RegVar("FashionRenew", get_FashionRenew, null);
        L.RegVar("FashionDetial", get_FashionDetial, null);
        L.RegVar("ArenaHistoryRankReward", get_ArenaHistoryRankReward, null);
        L.RegVar("ActivityMain", get_ActivityMain, null);
        L.RegVar("HeroStoryView", get_HeroStoryView, null);
        L.RegVar("FirstCharge", get_FirstCharge, null);
        L.RegVar("ActivityTimeCardRuleView", get_ActivityTimeCardRuleView, null);
        L.RegVar("VersionRewardView", get_VersionRewardView, null);
        L.RegVar("FightUpTipView", get_FightUpTipView, null);
        L.RegVar("HeroFettersView", get_HeroFettersView, null);
        // Underscored keys such as UI_UpdateDialog are ordinary Lua string keys. The underscore
        // carries no structure, and scripts index them directly as ViewID fields.
        L.RegVar("UI_UpdateDialog", get_UI_UpdateDialog, null);
        L.RegVar("UIBattleMask", get_UIBattleMask, null);
        L.RegVar("UI_OnlineGift", get_UI_OnlineGift, null);
        // The UI_GroupSecret keys are spread over several places in this list, including
        // UI_GroupSecretAcceptInvite, Entry and Enermy further down. They all register the same
        // way, so where each one sits is irrelevant.
        L.RegVar("UI_GroupSecretMain", get_UI_GroupSecretMain, null);
        L.RegVar("UI_UseTreasureBox", get_UI_UseTreasureBox, null);
        // The UIFix keys from here to UIFixAwakenPopupView, plus FixLayerView and UIFixMsgBox
        // elsewhere, are registered one by one. No shared prefix lookup exists.
        L.RegVar("UIFixEquip", get_UIFixEquip, null);
        L.RegVar("UIFixConsumeListView", get_UIFixConsumeListView, null);
        L.RegVar("UIFixGrowUpView", get_UIFixGrowUpView, null);
        L.RegVar("UIFixGrowUpPopupView", get_UIFixGrowUpPopupView, null);
        L.RegVar("UIFixAdvancePopupView", get_UIFixAdvancePopupView, null);
        L.RegVar("UIFixAwakenPopupView", get_UIFixAwakenPopupView, null);
        L.RegVar("UI_GroupSecretRecord", get_UI_GroupSecretRecord, null);
        L.RegVar("UI_GroupSecretRes", get_UI_GroupSecretRes, null);
        L.RegVar("UI_GroupSecretRule", get_UI_GroupSecretRule, null);
        L.RegVar("UI_GroupSecretTeam", get_UI_GroupSecretTeam, null);
        L.RegVar("FunctionUnlockTip", get_FunctionUnlockTip, null);
        L.RegVar("TaosistView", get_TaosistView, null);
        L.RegVar("UI_Feedback", get_UI_Feedback, null);
        L.RegVar("UI_GroupSecretInvite", get_UI_GroupSecretInvite, null);
        L.RegVar("UI_GroupSecretInviteDetails", get_UI_GroupSecretInviteDetails, null);
        L.RegVar("UI_Win_Fortune", get_UI_Win_Fortune, null);
        // NewEmbattleView sits beside EmbattleView above and Peak_EmbattleView below. All three
        // resolve to different members.
        L.RegVar("NewEmbattleView", get_NewEmbattleView, null);
        // PeakResult_Win and PeakResult_Lose are two keys with two getters. A script reads the one
        // matching the outcome it has, since Register provides no single parameterised accessor.
        L.RegVar("PeakResult_Win", get_PeakResult_Win, null);
        L.RegVar("PeakResult_Lose", get_PeakResult_Lose, null);
        L.RegVar("UIPeakArena", get_UIPeakArena, null);
        L.RegVar("UIPeakArenaEnemyInfo", get_UIPeakArenaEnemyInfo, null);
        L.RegVar("UIPeakArenaEnemys", get_UIPeakArenaEnemys, null);
        L.RegVar("UI_SimpleTeamPanel", get_UI_SimpleTeamPanel, null);
        // Part_GroupSecretReward starts with "Part_", unlike the surrounding UI_ keys. The key is
        // still a plain ViewID field.
        L.RegVar("Part_GroupSecretReward", get_Part_GroupSecretReward, null);
        L.RegVar("UI_MagicFamDekaron", get_UI_MagicFamDekaron, null);
        L.RegVar("UI_MagicRank", get_UI_MagicRank, null);
        L.RegVar("UI_PlayerMessage", get_UI_PlayerMessage, null);
        L.RegVar("UI_MagicSweepReward", get_UI_MagicSweepReward, null);
        L.RegVar("UI_MagicReward", get_UI_MagicReward, null);
        L.RegVar("UI_MagicChest", get_UI_MagicChest, null);
        L.RegVar("UI_BuffExchange", get_UI_BuffExchange, null);
        L.RegVar("UI_MagicPassChapter", get_UI_MagicPassChapter, null);
        L.RegVar("UI_MagicFamWin", get_UI_MagicFamWin, null);
        L.RegVar("UI_GroupSecretAcceptInvite", get_UI_GroupSecretAcceptInvite, null);
        L.RegVar("UI_Battle_PeakArena", get_UI_Battle_PeakArena, null);
        // The first three keys in this run use "GFight" with a capital F, while the keys from
        // UI_Gfight_LineupView on use "Gfight". Lua lookups are case-sensitive, so each key must
        // be written with its own casing.
        L.RegVar("UI_GFight_BidView", get_UI_GFight_BidView, null);
        L.RegVar("UI_GFight_MainView", get_UI_GFight_MainView, null);
        L.RegVar("UI_GFight_FightInfoView", get_UI_GFight_FightInfoView, null);
        L.RegVar("UI_Gfight_LineupView", get_UI_Gfight_LineupView, null);
        L.RegVar("UI_Gfight_ColligateRankView", get_UI_Gfight_ColligateRankView, null);
        L.RegVar("UI_Gfight_RuleView", get_UI_Gfight_RuleView, null);
        L.RegVar("UI_Gfight_PrepareView", get_UI_Gfight_PrepareView, null);
        L.RegVar("UI_Gfight_PressureView", get_UI_Gfight_PressureView, null);
        L.RegVar("UI_Gfight_PressureRateView", get_UI_Gfight_PressureRateView, null);
        L.RegVar("UI_Gfight_PressureRuleView", get_UI_Gfight_PressureRuleView, null);
        // UI_SimpleTeamPanel_GroupFight is distinct from UI_SimpleTeamPanel registered earlier.
        // The suffix is part of the key.
        L.RegVar("UI_SimpleTeamPanel_GroupFight", get_UI_SimpleTeamPanel_GroupFight, null);
        // UIMsgBoxIgnore is registered separately from UIMsgBox. Each reading returns its own
        // member's value.
        L.RegVar("UIMsgBoxIgnore", get_UIMsgBoxIgnore, null);
        L.RegVar("UI_Introduce", get_UI_Introduce, null);
        L.RegVar("UI_FAQ", get_UI_FAQ, null);
        L.RegVar("UI_Gfight_RewardView", get_UI_Gfight_RewardView, null);
        L.RegVar("UI_Common_Tips", get_UI_Common_Tips, null);
        L.RegVar("GroupCopyDropView", get_GroupCopyDropView, null);
        L.RegVar("GroupCopyDetailsView", get_GroupCopyDetailsView, null);
        L.RegVar("GroupCopyHarmRank", get_GroupCopyHarmRank, null);
        L.RegVar("GroupCopyGoResetButton", get_GroupCopyGoResetButton, null);
        L.RegVar("GroupCopyDonateView", get_GroupCopyDonateView, null);
        L.RegVar("GroupCopyBattleExit", get_GroupCopyBattleExit, null);
        L.RegVar("GroupCopyFindItemView", get_GroupCopyFindItemView, null);
        L.RegVar("GroupCopyApplyItem", get_GroupCopyApplyItem, null);
        L.RegVar("ServerDamageRank", get_ServerDamageRank, null);
        L.RegVar("GroupCopyRule", get_GroupCopyRule, null);
        // UI_HeroAttr and UI_FetterActive are placed between GroupCopy keys but bound like any
        // other key. Their position changes nothing about their values.
        L.RegVar("UI_HeroAttr", get_UI_HeroAttr, null);
        L.RegVar("UI_FetterActive", get_UI_FetterActive, null);
        L.RegVar("GroupCopyRewardDistView", get_GroupCopyRewardDistView, null);
        L.RegVar("GroupCopyPriceApplyView", get_GroupCopyPriceApplyView, null);
        L.RegVar("UI_OpenRedPacket", get_UI_OpenRedPacket, null);
        // The UI_TeamBattle keys from here on include one spelled UI_TeamBattleInviteFirendView,
        // and scripts have to match it exactly. UI_TeamBattleWinView and UI_Battle_TeamBattle
        // further down are also separate members.
        L.RegVar("UI_TeamBattleMainView", get_UI_TeamBattleMainView, null);
        L.RegVar("UI_TeamBattleTeamView", get_UI_TeamBattleTeamView, null);
        L.RegVar("UI_TeamBattleExchangeView", get_UI_TeamBattleExchangeView, null);
        L.RegVar("UI_TeamBattleExchangeItemView", get_UI_TeamBattleExchangeItemView, null);
        L.RegVar("UI_TeamBattleInviteFirendView", get_UI_TeamBattleInviteFirendView, null);
        L.RegVar("UI_TeamBattlePlayerView", get_UI_TeamBattlePlayerView, null);
        L.RegVar("UI_TeamBattleCreateView", get_UI_TeamBattleCreateView, null);
        L.RegVar("UI_TeamBattleJoinView", get_UI_TeamBattleJoinView, null);
        L.RegVar("UI_TeamBattleRuleView", get_UI_TeamBattleRuleView, null);
        L.RegVar("UIItemGainWithIcon", get_UIItemGainWithIcon, null);
        L.RegVar("UI_AdvancedSuccess", get_UI_AdvancedSuccess, null);
        L.RegVar("UI_Battle_TeamBattle", get_UI_Battle_TeamBattle, null);
        L.RegVar("UI_Chat_Setting", get_UI_Chat_Setting, null);
        L.RegVar("UI_Chat_EmoOrItem", get_UI_Chat_EmoOrItem, null);
        // WakenPieceExchangeView, FragmentBuy and StoreWatchView carry no prefix. As everywhere
        // here, the key is exactly the member name.
        L.RegVar("WakenPieceExchangeView", get_WakenPieceExchangeView, null);
        L.RegVar("FragmentBuy", get_FragmentBuy, null);
        L.RegVar("StoreWatchView", get_StoreWatchView, null);
        L.RegVar("UI_BattleTip", get_UI_BattleTip, null);
        // The key is spelled UI_RleaseSkillTips, and Lua has to match that spelling for the read
        // to reach its getter.
        L.RegVar("UI_RleaseSkillTips", get_UI_RleaseSkillTips, null);
        L.RegVar("UI_TeamBattleWinView", get_UI_TeamBattleWinView, null);
        L.RegVar("UI_FortuneCat", get_UI_FortuneCat, null);
        L.RegVar("UI_GroupSecretEntry", get_UI_GroupSecretEntry, null);
        // The key is spelled UI_GroupSecretEnermy, and only that exact spelling reaches
        // get_UI_GroupSecretEnermy.
        L.RegVar("UI_GroupSecretEnermy", get_UI_GroupSecretEnermy, null);
        L.RegVar("UI_LimitHero", get_UI_LimitHero, null);
        L.RegVar("UI_LimitHeroChest", get_UI_LimitHeroChest, null);
        L.RegVar("UI_MagicFamPlus", get_UI_MagicFamPlus, null);
        L.RegVar("UI_CopyChapterReward", get_UI_CopyChapterReward, null);
        L.RegVar("UI_CopyChapterRewardSimple", get_UI_CopyChapterRewardSimple, null);
        L.RegVar("UI_CopyBoxReward", get_UI_CopyBoxReward, null);
        L.RegVar("UI_Plot_BattleSay", get_UI_Plot_BattleSay, null);
        // UI_MainViewNew coexists with MainView. Both stay readable from Lua as long as both
        // RegVar lines remain.
        L.RegVar("UI_MainViewNew", get_UI_MainViewNew, null);
        L.RegVar("GuidePictureView", get_GuidePictureView, null);
        // The FightUp keys run from here to FightUpChannelPart, and FightUpTipView appears
        // earlier. FightUpAdward and FightUpPrivilgePart are spelled as shown and must be used
        // that way.
        L.RegVar("FightUpMain", get_FightUpMain, null);
        L.RegVar("FightUpAdward", get_FightUpAdward, null);
        L.RegVar("FightUpMethod", get_FightUpMethod, null);
        L.RegVar("FightUpProgressPart", get_FightUpProgressPart, null);
        L.RegVar("FightUpAdvancePart", get_FightUpAdvancePart, null);
        L.RegVar("FightUpPrivilgePart", get_FightUpPrivilgePart, null);
        L.RegVar("FightUpChannelPart", get_FightUpChannelPart, null);
        L.RegVar("UI_Plot_AssistEnter", get_UI_Plot_AssistEnter, null);
        L.RegVar("UI_OnlineGiftNotice", get_UI_OnlineGiftNotice, null);
        // The RB keys from here to RBFightEndView are used as they stand. Each is a separate
        // getter, just like the unprefixed keys.
        L.RegVar("RBEntryView", get_RBEntryView, null);
        L.RegVar("RBCrusadeView", get_RBCrusadeView, null);
        L.RegVar("RBMainView", get_RBMainView, null);
        L.RegVar("RBRecommendView", get_RBRecommendView, null);
        L.RegVar("RBRuleView", get_RBRuleView, null);
        L.RegVar("RBFightEndView", get_RBFightEndView, null);
        // The GComp keys in this block, plus GCompTeamResult, GCompStartBattleView, GCompGroupInfo
        // and GCompPMD further down, are independent fields. UI_GCompJoinView and its neighbours
        // near the end carry a "UI_" prefix and are different keys.
        L.RegVar("GCompAudition", get_GCompAudition, null);
        L.RegVar("GCompBattle", get_GCompBattle, null);
        L.RegVar("GCompMatchGuess", get_GCompMatchGuess, null);
        L.RegVar("GCompMatchGuessCreate", get_GCompMatchGuessCreate, null);
        L.RegVar("GCompCreateTeam", get_GCompCreateTeam, null);
        L.RegVar("GCompGroupRank", get_GCompGroupRank, null);
        L.RegVar("GCompPersonalRank", get_GCompPersonalRank, null);
        L.RegVar("GCompMain", get_GCompMain, null);
        L.RegVar("GCompReward", get_GCompReward, null);
        L.RegVar("GCompRule", get_GCompRule, null);
        L.RegVar("GCompGroupMatching", get_GCompGroupMatching, null);
        L.RegVar("GCompLivePlayback", get_GCompLivePlayback, null);
        L.RegVar("GCompPrepareView", get_GCompPrepareView, null);
        L.RegVar("GCompPersonalMatching", get_GCompPersonalMatching, null);
        L.RegVar("GCompBattleResult", get_GCompBattleResult, null);
        L.RegVar("UI_CopyRewardBox", get_UI_CopyRewardBox, null);
        L.RegVar("PrecisionMarketMainView", get_PrecisionMarketMainView, null);
        L.RegVar("UI_GuildMemberView", get_UI_GuildMemberView, null);
        L.RegVar("GCompTeamResult", get_GCompTeamResult, null);
        L.RegVar("GCompStartBattleView", get_GCompStartBattleView, null);
        L.RegVar("UI_MagicNew", get_UI_MagicNew, null);
        L.RegVar("UI_MagicInheritSelect", get_UI_MagicInheritSelect, null);
        L.RegVar("UI_MagicHandbook", get_UI_MagicHandbook, null);
        L.RegVar("UI_MagicFetter", get_UI_MagicFetter, null);
        L.RegVar("GCompGroupInfo", get_GCompGroupInfo, null);
        L.RegVar("GCompPMD", get_GCompPMD, null);
        // UI_BattleUnits and the UI_SpriteAttach keys follow the same one-key, one-getter pattern.
        // Adding a variant requires both a RegVar here and a get_ method below.
        L.RegVar("UI_BattleUnits", get_UI_BattleUnits, null);
        L.RegVar("UI_SpriteAttach", get_UI_SpriteAttach, null);
        L.RegVar("UI_SpriteAttachUpgrade", get_UI_SpriteAttachUpgrade, null);
        // The PeakArena keys here sit alongside UIPeakArena and its related keys registered
        // earlier. Lua sees all of them as flat, independent fields.
        L.RegVar("PeakArenaBattlefield", get_PeakArenaBattlefield, null);
        L.RegVar("PeakArenaBattlefieldDetail", get_PeakArenaBattlefieldDetail, null);
        L.RegVar("PeakArenaScoreReward", get_PeakArenaScoreReward, null);
        L.RegVar("UI_GiveMonthCard", get_UI_GiveMonthCard, null);
        // UI_Battle_WorldBoss and the WB keys that follow are used as they stand. Each WB key maps
        // to its own member.
        L.RegVar("UI_Battle_WorldBoss", get_UI_Battle_WorldBoss, null);
        L.RegVar("WB_MainView", get_WB_MainView, null);
        L.RegVar("WB_FightEndView", get_WB_FightEndView, null);
        L.RegVar("WB_BattleView", get_WB_BattleView, null);
        L.RegVar("WB_RuleView", get_WB_RuleView, null);
        L.RegVar("WB_RewardRuleView", get_WB_RewardRuleView, null);
        L.RegVar("WB_InspireView", get_WB_InspireView, null);
        L.RegVar("WB_ReAliveView", get_WB_ReAliveView, null);
        L.RegVar("UI_CountDown", get_UI_CountDown, null);
        L.RegVar("UI_LoadVersion", get_UI_LoadVersion, null);
        L.RegVar("UI_MagicBattleReplace", get_UI_MagicBattleReplace, null);
        L.RegVar("UI_CommonSoul", get_UI_CommonSoul, null);
        // Peak_EmbattleView is the third of the Embattle-style keys. Its getter pushes
        // ViewID.Peak_EmbattleView, not either of the other two.
        L.RegVar("Peak_EmbattleView", get_Peak_EmbattleView, null);
        L.RegVar("UI_GCompJoinView", get_UI_GCompJoinView, null);
        L.RegVar("UI_GCompTeamView", get_UI_GCompTeamView, null);
        // The key is spelled UI_GCompeInviteFirendView, with an extra "e" after GComp. Scripts
        // must copy it exactly.
        L.RegVar("UI_GCompeInviteFirendView", get_UI_GCompeInviteFirendView, null);
        L.RegVar("UI_ShenGongBao", get_UI_ShenGongBao, null);
        L.RegVar("UIMainNotice", get_UIMainNotice, null);
        L.RegVar("UI_RechargerankReward", get_UI_RechargerankReward, null);
        L.RegVar("UI_CardsEvaluationView", get_UI_CardsEvaluationView, null);
        // LuaMsgBox and UIFixMsgBox on the next line are two more message-box-like keys next to
        // UIMsgBox. None of them is an alias of another.
        L.RegVar("LuaMsgBox", get_LuaMsgBox, null);
        L.RegVar("UIFixMsgBox", get_UIFixMsgBox, null);
        L.RegVar("GangClifford", get_GangClifford, null);
        L.RegVar("GangCliffordChoice", get_GangCliffordChoice, null);
        // LuaRewardInfo, UIRewardLuaView, UIRewardInfo and UI_RechargerankReward are all distinct
        // keys. The Lua-side name decides which member a script gets.
        L.RegVar("LuaRewardInfo", get_LuaRewardInfo, null);
        L.RegVar("UI_YaoYiYao", get_UI_YaoYiYao, null);
        L.RegVar("UIRewardLuaView", get_UIRewardLuaView, null);
        // UI_PAYTYPE and UI_IOSPAYMENTVIEW are all uppercase after the prefix. Lua must use that
        // casing, and these are the last variables registered before the conversion function.
        L.RegVar("UI_PAYTYPE", get_UI_PAYTYPE, null);
        L.RegVar("UI_IOSPAYMENTVIEW", get_UI_IOSPAYMENTVIEW, null);
        // IntToEnum is registered as a function rather than a variable, so Lua calls it with an
        // argument instead of reading it as a field. It lives on the same ViewID table as the
        // members above.
        L.RegFunction("IntToEnum", IntToEnum);
        // Closes the table that BeginEnum opened. Any registration placed after this line would no
        // longer be attached to ViewID.
        L.EndEnum();
    }
    /// <summary>
    /// Marks the static method as callable from native code. Under ahead-of-time compilation, such
    /// as IL2CPP in Unity, a managed method handed to Lua as a function pointer needs this
    /// attribute naming its delegate type, here LuaCSFunction. Dropping it breaks the callback on
    /// those builds while it can still work under a JIT.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Invaild(IntPtr L)
    {
        // Reads nothing from the stack, so any arguments Lua passes along with the field read are
        // ignored. It pushes the enum member onto the stack of the Lua state that invoked this
        // callback.
        ToLua.Push(L, ViewID.Invaild);
        // Following the Lua C function convention, the return value counts the results left on top
        // of the stack. Returning 1 hands back the value just pushed, while 0 would leave the read
        // with no value.
        return 1;
    }
    /// <summary>
    /// Same shape as every getter below: one push, then return 1. Only the pushed member changes,
    /// and it has to match the key that Register bound to this method.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_StartUp(IntPtr L)
    {
        // If the StartUp member were removed from ViewID, compilation would fail on this line. If
        // only this method were removed, the RegVar call naming it in Register would fail instead.
        ToLua.Push(L, ViewID.StartUp);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_MainMenu(IntPtr L)
    {
        ToLua.Push(L, ViewID.MainMenu);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_BattleNormalView(IntPtr L)
    {
        // Pushes BattleNormalView; the next getter pushes BattleBossView. When getters are copied,
        // the member on this line is the one place that has to be edited, or both keys end up
        // pushing the same value.
        ToLua.Push(L, ViewID.BattleNormalView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_BattleBossView(IntPtr L)
    {
        ToLua.Push(L, ViewID.BattleBossView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_BattlePause(IntPtr L)
    {
        ToLua.Push(L, ViewID.BattlePause);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_MainCopyView(IntPtr L)
    {
        ToLua.Push(L, ViewID.MainCopyView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_EmbattleView(IntPtr L)
    {
        ToLua.Push(L, ViewID.EmbattleView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CopyLevelDetailsView(IntPtr L)
    {
        ToLua.Push(L, ViewID.CopyLevelDetailsView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CopySweepView(IntPtr L)
    {
        ToLua.Push(L, ViewID.CopySweepView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_BattleResultView(IntPtr L)
    {
        ToLua.Push(L, ViewID.BattleResultView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_HurtInfoView(IntPtr L)
    {
        ToLua.Push(L, ViewID.HurtInfoView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_BattleTowerMainView(IntPtr L)
    {
        ToLua.Push(L, ViewID.BattleTowerMainView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIPVEEntry(IntPtr L)
    {
        // The value Lua receives for UIPVEEntry is whatever the ViewID declaration assigns.
        // Renumbering the enum changes what scripts see without any edit to this file.
        ToLua.Push(L, ViewID.UIPVEEntry);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CareerArena(IntPtr L)
    {
        ToLua.Push(L, ViewID.CareerArena);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIPVPEntry(IntPtr L)
    {
        // Differs from get_UIPVEEntry by one letter in both the method name and the member. Each
        // getter must push its own member for the two keys to stay distinct.
        ToLua.Push(L, ViewID.UIPVPEntry);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_BattleTowerEnemyDetailView(IntPtr L)
    {
        ToLua.Push(L, ViewID.BattleTowerEnemyDetailView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_DailyActivityGet(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_DailyActivityGet);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIDailyView(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIDailyView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIPVETrial(IntPtr L)
    {
        // Pushes the UIPVETrial member; the next getter pushes UIPVETrial2. Copying this body
        // without changing the member would make both Lua keys yield the same value.
        ToLua.Push(L, ViewID.UIPVETrial);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIPVETrial2(IntPtr L)
    {
        // Pushes the UIPVETrial2 member, the only difference from the getter above.
        ToLua.Push(L, ViewID.UIPVETrial2);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIPVETrialTipView(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIPVETrialTipView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIPVECelesTialIntro(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIPVECelesTialIntro);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIPVETrialIntro(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIPVETrialIntro);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UiWuJinZhanHuoBattleResult(IntPtr L)
    {
        // The member name keeps the "Ui" casing of its key, and the method name repeats it, so the
        // string in Register, this method and the enum member all spell it the same way.
        ToLua.Push(L, ViewID.UiWuJinZhanHuoBattleResult);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIUnendingWar(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIUnendingWar);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIUnendingWarTips(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIUnendingWarTips);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIGulid(IntPtr L)
    {
        // Pushes UIGulid using the same spelling as its key. The getters that follow for the other
        // Gulid keys push their own members.
        ToLua.Push(L, ViewID.UIGulid);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIMemberMgr(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIMemberMgr);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIOtherGulid(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIOtherGulid);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIGulidActivity(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIGulidActivity);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIGulidContribute(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIGulidContribute);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIGulidEmail(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIGulidEmail);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIGulidIconList(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIGulidIconList);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIGulidLog(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIGulidLog);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIGulidUpdataDes(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIGulidUpdataDes);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIGulidUpdataSet(IntPtr L)
    {
        // Last of the Gulid getters. Each one in this run pushes a different member even though
        // their bodies are otherwise identical.
        ToLua.Push(L, ViewID.UIGulidUpdataSet);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIApplyList(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIApplyList);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIButtonShow(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIButtonShow);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIMemberButton2(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIMemberButton2);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIMemberButtonShow(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIMemberButtonShow);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIStoreView(IntPtr L)
    {
        // Getters carry no state between calls. Reading ViewID.UIStoreView twice from Lua runs
        // this method twice and pushes the same member each time.
        ToLua.Push(L, ViewID.UIStoreView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIStoreDetailView(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIStoreDetailView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIStoreTipsView(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIStoreTipsView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UICommodityCell(IntPtr L)
    {
        ToLua.Push(L, ViewID.UICommodityCell);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIAutoSellView(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIAutoSellView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIAutoSellCommodity(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIAutoSellCommodity);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIOtherRoleInfo(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIOtherRoleInfo);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Email(IntPtr L)
    {
        // Pushes Email. The missing UI prefix is mirrored in the method name, get_Email, which is
        // what the RegVar line refers to.
        ToLua.Push(L, ViewID.Email);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_EmailContent(IntPtr L)
    {
        ToLua.Push(L, ViewID.EmailContent);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Friend(IntPtr L)
    {
        ToLua.Push(L, ViewID.Friend);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_FriendPopUp(IntPtr L)
    {
        ToLua.Push(L, ViewID.FriendPopUp);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Ranking(IntPtr L)
    {
        ToLua.Push(L, ViewID.Ranking);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_RankingDetailInfo(IntPtr L)
    {
        ToLua.Push(L, ViewID.RankingDetailInfo);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UILoginBackGound(IntPtr L)
    {
        // Pushes the member spelled UILoginBackGound, matching both the Lua key and the method
        // name.
        ToLua.Push(L, ViewID.UILoginBackGound);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UILoginAndRegist(IntPtr L)
    {
        ToLua.Push(L, ViewID.UILoginAndRegist);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UILoadGame(IntPtr L)
    {
        ToLua.Push(L, ViewID.UILoadGame);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Worship(IntPtr L)
    {
        ToLua.Push(L, ViewID.Worship);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_WorshipIntro(IntPtr L)
    {
        ToLua.Push(L, ViewID.WorshipIntro);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_MonsterTipsView(IntPtr L)
    {
        ToLua.Push(L, ViewID.MonsterTipsView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIGainHeroScene(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIGainHeroScene);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_MapGiftView(IntPtr L)
    {
        ToLua.Push(L, ViewID.MapGiftView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GuidanceView(IntPtr L)
    {
        ToLua.Push(L, ViewID.GuidanceView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_MainView(IntPtr L)
    {
        // Pushes MainView, not UI_MainViewNew; that one has its own getter further down.
        ToLua.Push(L, ViewID.MainView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIRoleSkillIconTip(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIRoleSkillIconTip);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIHeroExpConsume(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIHeroExpConsume);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Fashion(IntPtr L)
    {
        ToLua.Push(L, ViewID.Fashion);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_FashionItemTip(IntPtr L)
    {
        ToLua.Push(L, ViewID.FashionItemTip);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIMagicTips(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIMagicTips);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIMagicWeapon(IntPtr L)
    {
        // Pushes UIMagicWeapon. New_UI_MagicWeapon has a separate getter and pushes a separate
        // member.
        ToLua.Push(L, ViewID.UIMagicWeapon);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIMagicWeaponAdvance(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIMagicWeaponAdvance);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIMagicWeaponForge(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIMagicWeaponForge);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIMagicWeaponSmelt(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIMagicWeaponSmelt);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_RoleLevelUpgrade(IntPtr L)
    {
        ToLua.Push(L, ViewID.RoleLevelUpgrade);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIHeroCampTips(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIHeroCampTips);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_RoleAdvanceMateBack(IntPtr L)
    {
        ToLua.Push(L, ViewID.RoleAdvanceMateBack);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_RoleAdvance(IntPtr L)
    {
        // Pushes RoleAdvance. get_RoleAdvanceMateBack just above pushes RoleAdvanceMateBack, so
        // the two keys stay distinct.
        ToLua.Push(L, ViewID.RoleAdvance);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_EquipCompose(IntPtr L)
    {
        ToLua.Push(L, ViewID.EquipCompose);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_EquipInfo(IntPtr L)
    {
        ToLua.Push(L, ViewID.EquipInfo);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Career(IntPtr L)
    {
        ToLua.Push(L, ViewID.Career);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Role(IntPtr L)
    {
        ToLua.Push(L, ViewID.Role);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_RoleList(IntPtr L)
    {
        ToLua.Push(L, ViewID.RoleList);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIEquipAttach(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIEquipAttach);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIEquipAttachChooseRole(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIEquipAttachChooseRole);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIUpdate(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIUpdate);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIInlay(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIInlay);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIInlayDes(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIInlayDes);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIItemGain(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIItemGain);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIUpgareStar(IntPtr L)
    {
        // Pushes the member spelled UIUpgareStar, exactly as the Lua key and method name spell it.
        ToLua.Push(L, ViewID.UIUpgareStar);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CreateRole(IntPtr L)
    {
        ToLua.Push(L, ViewID.CreateRole);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Task(IntPtr L)
    {
        ToLua.Push(L, ViewID.Task);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Vip(IntPtr L)
    {
        ToLua.Push(L, ViewID.Vip);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_VipUpgrade(IntPtr L)
    {
        ToLua.Push(L, ViewID.VipUpgrade);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UITowerView(IntPtr L)
    {
        ToLua.Push(L, ViewID.UITowerView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UITowerFightPanel(IntPtr L)
    {
        ToLua.Push(L, ViewID.UITowerFightPanel);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UITowerGiftPanel(IntPtr L)
    {
        ToLua.Push(L, ViewID.UITowerGiftPanel);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIIntroducePanel(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIIntroducePanel);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UITowerUnknowGift(IntPtr L)
    {
        ToLua.Push(L, ViewID.UITowerUnknowGift);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIGuideForce(IntPtr L)
    {
        // Every getter reads no arguments and leaves exactly one value, so none of them can fail
        // on argument checks. Only the push itself can be the source of an error.
        ToLua.Push(L, ViewID.UIGuideForce);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIGuideMM(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIGuideMM);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIGuideBubble(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIGuideBubble);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UISecretFightPanel(IntPtr L)
    {
        ToLua.Push(L, ViewID.UISecretFightPanel);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_FindMotionPanel(IntPtr L)
    {
        ToLua.Push(L, ViewID.FindMotionPanel);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIResourceTypePanel(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIResourceTypePanel);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UISecretDefRecordPanel(IntPtr L)
    {
        ToLua.Push(L, ViewID.UISecretDefRecordPanel);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UISecretDefGiftPanel(IntPtr L)
    {
        ToLua.Push(L, ViewID.UISecretDefGiftPanel);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UISecretGuildPanel(IntPtr L)
    {
        ToLua.Push(L, ViewID.UISecretGuildPanel);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UISecretGuildChatPanel(IntPtr L)
    {
        ToLua.Push(L, ViewID.UISecretGuildChatPanel);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UISecretIntroducePanel(IntPtr L)
    {
        ToLua.Push(L, ViewID.UISecretIntroducePanel);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UISecretPanel(IntPtr L)
    {
        // Last of the first UISecret run; UISecretDefendPanel has its own getter further down.
        ToLua.Push(L, ViewID.UISecretPanel);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIItemCompose(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIItemCompose);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIMainTopBar(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIMainTopBar);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIItemBag(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIItemBag);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIGamble(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIGamble);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIGamblePreview(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIGamblePreview);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIItemInfo(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIItemInfo);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UISellItem(IntPtr L)
    {
        ToLua.Push(L, ViewID.UISellItem);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIChat(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIChat);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIChatRoleInfo(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIChatRoleInfo);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIOpenLevelUnlock(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIOpenLevelUnlock);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIMainPmd(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIMainPmd);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UISign(IntPtr L)
    {
        ToLua.Push(L, ViewID.UISign);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UISignGainItem(IntPtr L)
    {
        ToLua.Push(L, ViewID.UISignGainItem);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UISignTips_Instruction(IntPtr L)
    {
        // The underscore in the member name matches the key UISignTips_Instruction. The getters
        // for the other three UISignTips keys each push their own suffix.
        ToLua.Push(L, ViewID.UISignTips_Instruction);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UISignTips_Item(IntPtr L)
    {
        ToLua.Push(L, ViewID.UISignTips_Item);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UISignTips_Currency(IntPtr L)
    {
        ToLua.Push(L, ViewID.UISignTips_Currency);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UISignTips_Hero(IntPtr L)
    {
        ToLua.Push(L, ViewID.UISignTips_Hero);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GoldPoint(IntPtr L)
    {
        ToLua.Push(L, ViewID.GoldPoint);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ContinuousGoldPoint(IntPtr L)
    {
        ToLua.Push(L, ViewID.ContinuousGoldPoint);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIPlotPopupSay(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIPlotPopupSay);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIPlotSkip(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIPlotSkip);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_loading(IntPtr L)
    {
        // Pushes UI_loading with its lowercase "l", matching its key. UI_LoadVersion further down
        // is a different member.
        ToLua.Push(L, ViewID.UI_loading);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIArenaRecord(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIArenaRecord);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UISecretDefendPanel(IntPtr L)
    {
        ToLua.Push(L, ViewID.UISecretDefendPanel);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIGetReward(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIGetReward);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_FloatTips(IntPtr L)
    {
        ToLua.Push(L, ViewID.FloatTips);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_MsgTips(IntPtr L)
    {
        ToLua.Push(L, ViewID.MsgTips);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIWaiting(IntPtr L)
    {
        // Pushes UIWaiting; the next getter pushes NewUIWaiting.
        ToLua.Push(L, ViewID.UIWaiting);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_NewUIWaiting(IntPtr L)
    {
        // Pushes NewUIWaiting, the only difference from the getter above.
        ToLua.Push(L, ViewID.NewUIWaiting);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIChooseHeadBoxWin(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIChooseHeadBoxWin);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIChooseHeadWin(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIChooseHeadWin);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIClientSettingWin(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIClientSettingWin);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIExchangeCodeWin(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIExchangeCodeWin);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIRenameWin(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIRenameWin);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UISystemSettingWin(IntPtr L)
    {
        ToLua.Push(L, ViewID.UISystemSettingWin);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIMsgBox(IntPtr L)
    {
        // Pushes UIMsgBox. The getters for UIMsgBoxIgnore, LuaMsgBox and UIFixMsgBox each push
        // their own member.
        ToLua.Push(L, ViewID.UIMsgBox);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIArenaEnemyInfo(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIArenaEnemyInfo);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIPeakArenaRecord(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIPeakArenaRecord);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIArenaRules(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIArenaRules);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIItemTips(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIItemTips);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIGambleMask(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIGambleMask);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIGambleReward(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIGambleReward);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIRewardInfo(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIRewardInfo);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ArenaRankTipView(IntPtr L)
    {
        ToLua.Push(L, ViewID.ArenaRankTipView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ArenaScoreView(IntPtr L)
    {
        ToLua.Push(L, ViewID.ArenaScoreView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UINotice(IntPtr L)
    {
        ToLua.Push(L, ViewID.UINotice);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIDailyGif(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIDailyGif);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_MapAnimationView(IntPtr L)
    {
        ToLua.Push(L, ViewID.MapAnimationView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_BattleTowerMainIntoView(IntPtr L)
    {
        // The BattleTower getters from here to get_BattleTowerTipView mirror their RegVar lines
        // one for one. A getter with no RegVar would compile but stay unreachable from Lua through
        // this table.
        ToLua.Push(L, ViewID.BattleTowerMainIntoView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_BattleTowerStrategyView(IntPtr L)
    {
        ToLua.Push(L, ViewID.BattleTowerStrategyView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_BattleTowerChestView(IntPtr L)
    {
        ToLua.Push(L, ViewID.BattleTowerChestView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_BattleTowerChestDescView(IntPtr L)
    {
        ToLua.Push(L, ViewID.BattleTowerChestDescView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_BattleTowerFriendView(IntPtr L)
    {
        ToLua.Push(L, ViewID.BattleTowerFriendView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_BattleTowerTipView(IntPtr L)
    {
        ToLua.Push(L, ViewID.BattleTowerTipView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_FixLayerView(IntPtr L)
    {
        ToLua.Push(L, ViewID.FixLayerView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_FrshAct(IntPtr L)
    {
        // Pushes FrshAct, as spelled in its key.
        ToLua.Push(L, ViewID.FrshAct);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AssistantView(IntPtr L)
    {
        ToLua.Push(L, ViewID.AssistantView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UISelectServer(IntPtr L)
    {
        ToLua.Push(L, ViewID.UISelectServer);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_FrshActFinalReward(IntPtr L)
    {
        ToLua.Push(L, ViewID.FrshActFinalReward);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIDynamicText(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIDynamicText);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIPlayEffectView(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIPlayEffectView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_HeroPreview(IntPtr L)
    {
        ToLua.Push(L, ViewID.HeroPreview);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GroupMainView(IntPtr L)
    {
        ToLua.Push(L, ViewID.GroupMainView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GuildCreation(IntPtr L)
    {
        ToLua.Push(L, ViewID.GuildCreation);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GuildIconSelect(IntPtr L)
    {
        ToLua.Push(L, ViewID.GuildIconSelect);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GuildDonateView(IntPtr L)
    {
        ToLua.Push(L, ViewID.GuildDonateView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GuildSettingView(IntPtr L)
    {
        ToLua.Push(L, ViewID.GuildSettingView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GuildModifyName(IntPtr L)
    {
        ToLua.Push(L, ViewID.GuildModifyName);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GuildModifyIcon(IntPtr L)
    {
        ToLua.Push(L, ViewID.GuildModifyIcon);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GuildLog(IntPtr L)
    {
        ToLua.Push(L, ViewID.GuildLog);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GroupCoutView(IntPtr L)
    {
        ToLua.Push(L, ViewID.GroupCoutView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GroupRankView(IntPtr L)
    {
        ToLua.Push(L, ViewID.GroupRankView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_FastUpgrade(IntPtr L)
    {
        ToLua.Push(L, ViewID.FastUpgrade);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_BuyGoods(IntPtr L)
    {
        ToLua.Push(L, ViewID.BuyGoods);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GroupSkillView(IntPtr L)
    {
        ToLua.Push(L, ViewID.GroupSkillView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_New_UI_MagicWeapon(IntPtr L)
    {
        // Pushes New_UI_MagicWeapon, unrelated to the UIMagicWeapon member pushed earlier.
        ToLua.Push(L, ViewID.New_UI_MagicWeapon);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_MagicStrengthenView(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_MagicStrengthenView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_MagicWeaponAutoSTView(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_MagicWeaponAutoSTView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_MagicAdancedSuccess(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_MagicAdancedSuccess);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GroupCopyMainView(IntPtr L)
    {
        ToLua.Push(L, ViewID.GroupCopyMainView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GroupCopyRewardDistLogView(IntPtr L)
    {
        ToLua.Push(L, ViewID.GroupCopyRewardDistLogView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GroupCopyMapView(IntPtr L)
    {
        ToLua.Push(L, ViewID.GroupCopyMapView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_FashionRenew(IntPtr L)
    {
        ToLua.Push(L, ViewID.FashionRenew);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_FashionDetial(IntPtr L)
    {
        ToLua.Push(L, ViewID.FashionDetial);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ArenaHistoryRankReward(IntPtr L)
    {
        ToLua.Push(L, ViewID.ArenaHistoryRankReward);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ActivityMain(IntPtr L)
    {
        ToLua.Push(L, ViewID.ActivityMain);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_HeroStoryView(IntPtr L)
    {
        ToLua.Push(L, ViewID.HeroStoryView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_FirstCharge(IntPtr L)
    {
        ToLua.Push(L, ViewID.FirstCharge);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ActivityTimeCardRuleView(IntPtr L)
    {
        ToLua.Push(L, ViewID.ActivityTimeCardRuleView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_VersionRewardView(IntPtr L)
    {
        ToLua.Push(L, ViewID.VersionRewardView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_FightUpTipView(IntPtr L)
    {
        ToLua.Push(L, ViewID.FightUpTipView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_HeroFettersView(IntPtr L)
    {
        ToLua.Push(L, ViewID.HeroFettersView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_UpdateDialog(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_UpdateDialog);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIBattleMask(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIBattleMask);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_OnlineGift(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_OnlineGift);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_GroupSecretMain(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_GroupSecretMain);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_UseTreasureBox(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_UseTreasureBox);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIFixEquip(IntPtr L)
    {
        // Starts the UIFix getters. Each pushes the member named after its own key.
        ToLua.Push(L, ViewID.UIFixEquip);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIFixConsumeListView(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIFixConsumeListView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIFixGrowUpView(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIFixGrowUpView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIFixGrowUpPopupView(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIFixGrowUpPopupView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIFixAdvancePopupView(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIFixAdvancePopupView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIFixAwakenPopupView(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIFixAwakenPopupView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_GroupSecretRecord(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_GroupSecretRecord);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_GroupSecretRes(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_GroupSecretRes);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_GroupSecretRule(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_GroupSecretRule);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_GroupSecretTeam(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_GroupSecretTeam);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_FunctionUnlockTip(IntPtr L)
    {
        ToLua.Push(L, ViewID.FunctionUnlockTip);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TaosistView(IntPtr L)
    {
        ToLua.Push(L, ViewID.TaosistView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_Feedback(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_Feedback);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_GroupSecretInvite(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_GroupSecretInvite);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_GroupSecretInviteDetails(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_GroupSecretInviteDetails);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_Win_Fortune(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_Win_Fortune);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_NewEmbattleView(IntPtr L)
    {
        // Pushes NewEmbattleView, separate from EmbattleView and Peak_EmbattleView.
        ToLua.Push(L, ViewID.NewEmbattleView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_PeakResult_Win(IntPtr L)
    {
        // Pushes PeakResult_Win; the next getter pushes PeakResult_Lose. Swapping the members
        // between these two would swap the values scripts see for the two keys.
        ToLua.Push(L, ViewID.PeakResult_Win);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_PeakResult_Lose(IntPtr L)
    {
        // Pushes PeakResult_Lose, the only difference from the getter above.
        ToLua.Push(L, ViewID.PeakResult_Lose);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIPeakArena(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIPeakArena);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIPeakArenaEnemyInfo(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIPeakArenaEnemyInfo);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIPeakArenaEnemys(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIPeakArenaEnemys);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_SimpleTeamPanel(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_SimpleTeamPanel);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Part_GroupSecretReward(IntPtr L)
    {
        ToLua.Push(L, ViewID.Part_GroupSecretReward);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_MagicFamDekaron(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_MagicFamDekaron);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_MagicRank(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_MagicRank);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_PlayerMessage(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_PlayerMessage);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_MagicSweepReward(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_MagicSweepReward);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_MagicReward(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_MagicReward);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_MagicChest(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_MagicChest);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_BuffExchange(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_BuffExchange);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_MagicPassChapter(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_MagicPassChapter);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_MagicFamWin(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_MagicFamWin);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_GroupSecretAcceptInvite(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_GroupSecretAcceptInvite);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_Battle_PeakArena(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_Battle_PeakArena);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_GFight_BidView(IntPtr L)
    {
        // Uses the capital-F "GFight" form, matching its key. The getters from
        // get_UI_Gfight_LineupView on use "Gfight".
        ToLua.Push(L, ViewID.UI_GFight_BidView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_GFight_MainView(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_GFight_MainView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_GFight_FightInfoView(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_GFight_FightInfoView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_Gfight_LineupView(IntPtr L)
    {
        // Uses the lowercase-f "Gfight" form, matching the key UI_Gfight_LineupView. A script
        // writing "GFight" here reaches no getter.
        ToLua.Push(L, ViewID.UI_Gfight_LineupView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_Gfight_ColligateRankView(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_Gfight_ColligateRankView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_Gfight_RuleView(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_Gfight_RuleView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_Gfight_PrepareView(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_Gfight_PrepareView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_Gfight_PressureView(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_Gfight_PressureView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_Gfight_PressureRateView(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_Gfight_PressureRateView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_Gfight_PressureRuleView(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_Gfight_PressureRuleView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_SimpleTeamPanel_GroupFight(IntPtr L)
    {
        // Pushes UI_SimpleTeamPanel_GroupFight, not the UI_SimpleTeamPanel member pushed by the
        // earlier getter.
        ToLua.Push(L, ViewID.UI_SimpleTeamPanel_GroupFight);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIMsgBoxIgnore(IntPtr L)
    {
        // Pushes UIMsgBoxIgnore, distinct from UIMsgBox.
        ToLua.Push(L, ViewID.UIMsgBoxIgnore);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_Introduce(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_Introduce);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_FAQ(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_FAQ);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_Gfight_RewardView(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_Gfight_RewardView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_Common_Tips(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_Common_Tips);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GroupCopyDropView(IntPtr L)
    {
        ToLua.Push(L, ViewID.GroupCopyDropView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GroupCopyDetailsView(IntPtr L)
    {
        ToLua.Push(L, ViewID.GroupCopyDetailsView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GroupCopyHarmRank(IntPtr L)
    {
        ToLua.Push(L, ViewID.GroupCopyHarmRank);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GroupCopyGoResetButton(IntPtr L)
    {
        ToLua.Push(L, ViewID.GroupCopyGoResetButton);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GroupCopyDonateView(IntPtr L)
    {
        ToLua.Push(L, ViewID.GroupCopyDonateView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GroupCopyBattleExit(IntPtr L)
    {
        ToLua.Push(L, ViewID.GroupCopyBattleExit);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GroupCopyFindItemView(IntPtr L)
    {
        ToLua.Push(L, ViewID.GroupCopyFindItemView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GroupCopyApplyItem(IntPtr L)
    {
        ToLua.Push(L, ViewID.GroupCopyApplyItem);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ServerDamageRank(IntPtr L)
    {
        ToLua.Push(L, ViewID.ServerDamageRank);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GroupCopyRule(IntPtr L)
    {
        ToLua.Push(L, ViewID.GroupCopyRule);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_HeroAttr(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_HeroAttr);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_FetterActive(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_FetterActive);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GroupCopyRewardDistView(IntPtr L)
    {
        ToLua.Push(L, ViewID.GroupCopyRewardDistView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GroupCopyPriceApplyView(IntPtr L)
    {
        ToLua.Push(L, ViewID.GroupCopyPriceApplyView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_OpenRedPacket(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_OpenRedPacket);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_TeamBattleMainView(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_TeamBattleMainView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_TeamBattleTeamView(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_TeamBattleTeamView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_TeamBattleExchangeView(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_TeamBattleExchangeView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_TeamBattleExchangeItemView(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_TeamBattleExchangeItemView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_TeamBattleInviteFirendView(IntPtr L)
    {
        // Pushes the member spelled UI_TeamBattleInviteFirendView, matching its key letter for
        // letter.
        ToLua.Push(L, ViewID.UI_TeamBattleInviteFirendView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_TeamBattlePlayerView(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_TeamBattlePlayerView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_TeamBattleCreateView(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_TeamBattleCreateView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_TeamBattleJoinView(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_TeamBattleJoinView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_TeamBattleRuleView(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_TeamBattleRuleView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIItemGainWithIcon(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIItemGainWithIcon);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_AdvancedSuccess(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_AdvancedSuccess);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_Battle_TeamBattle(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_Battle_TeamBattle);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_Chat_Setting(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_Chat_Setting);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_Chat_EmoOrItem(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_Chat_EmoOrItem);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_WakenPieceExchangeView(IntPtr L)
    {
        ToLua.Push(L, ViewID.WakenPieceExchangeView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_FragmentBuy(IntPtr L)
    {
        ToLua.Push(L, ViewID.FragmentBuy);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_StoreWatchView(IntPtr L)
    {
        ToLua.Push(L, ViewID.StoreWatchView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_BattleTip(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_BattleTip);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_RleaseSkillTips(IntPtr L)
    {
        // Pushes the member spelled UI_RleaseSkillTips, as in its key.
        ToLua.Push(L, ViewID.UI_RleaseSkillTips);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_TeamBattleWinView(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_TeamBattleWinView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_FortuneCat(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_FortuneCat);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_GroupSecretEntry(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_GroupSecretEntry);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_GroupSecretEnermy(IntPtr L)
    {
        // Pushes the member spelled UI_GroupSecretEnermy, as in its key.
        ToLua.Push(L, ViewID.UI_GroupSecretEnermy);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_LimitHero(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_LimitHero);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_LimitHeroChest(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_LimitHeroChest);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_MagicFamPlus(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_MagicFamPlus);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_CopyChapterReward(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_CopyChapterReward);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_CopyChapterRewardSimple(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_CopyChapterRewardSimple);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_CopyBoxReward(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_CopyBoxReward);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_Plot_BattleSay(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_Plot_BattleSay);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_MainViewNew(IntPtr L)
    {
        // Pushes UI_MainViewNew, which is separate from the MainView member pushed by
        // get_MainView.
        ToLua.Push(L, ViewID.UI_MainViewNew);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GuidePictureView(IntPtr L)
    {
        ToLua.Push(L, ViewID.GuidePictureView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_FightUpMain(IntPtr L)
    {
        ToLua.Push(L, ViewID.FightUpMain);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_FightUpAdward(IntPtr L)
    {
        // Pushes the member spelled FightUpAdward. The FightUp getters around it each push their
        // own member.
        ToLua.Push(L, ViewID.FightUpAdward);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_FightUpMethod(IntPtr L)
    {
        ToLua.Push(L, ViewID.FightUpMethod);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_FightUpProgressPart(IntPtr L)
    {
        ToLua.Push(L, ViewID.FightUpProgressPart);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_FightUpAdvancePart(IntPtr L)
    {
        ToLua.Push(L, ViewID.FightUpAdvancePart);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_FightUpPrivilgePart(IntPtr L)
    {
        // Pushes FightUpPrivilgePart as spelled in its key.
        ToLua.Push(L, ViewID.FightUpPrivilgePart);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_FightUpChannelPart(IntPtr L)
    {
        ToLua.Push(L, ViewID.FightUpChannelPart);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_Plot_AssistEnter(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_Plot_AssistEnter);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_OnlineGiftNotice(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_OnlineGiftNotice);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_RBEntryView(IntPtr L)
    {
        // The RB getters from here to get_RBFightEndView are used as they stand, one member each.
        ToLua.Push(L, ViewID.RBEntryView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_RBCrusadeView(IntPtr L)
    {
        ToLua.Push(L, ViewID.RBCrusadeView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_RBMainView(IntPtr L)
    {
        ToLua.Push(L, ViewID.RBMainView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_RBRecommendView(IntPtr L)
    {
        ToLua.Push(L, ViewID.RBRecommendView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_RBRuleView(IntPtr L)
    {
        ToLua.Push(L, ViewID.RBRuleView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_RBFightEndView(IntPtr L)
    {
        ToLua.Push(L, ViewID.RBFightEndView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GCompAudition(IntPtr L)
    {
        // The GComp getters in this run push GComp members. The UI_GComp getters near the end push
        // different members.
        ToLua.Push(L, ViewID.GCompAudition);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GCompBattle(IntPtr L)
    {
        ToLua.Push(L, ViewID.GCompBattle);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GCompMatchGuess(IntPtr L)
    {
        ToLua.Push(L, ViewID.GCompMatchGuess);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GCompMatchGuessCreate(IntPtr L)
    {
        ToLua.Push(L, ViewID.GCompMatchGuessCreate);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GCompCreateTeam(IntPtr L)
    {
        ToLua.Push(L, ViewID.GCompCreateTeam);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GCompGroupRank(IntPtr L)
    {
        ToLua.Push(L, ViewID.GCompGroupRank);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GCompPersonalRank(IntPtr L)
    {
        ToLua.Push(L, ViewID.GCompPersonalRank);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GCompMain(IntPtr L)
    {
        ToLua.Push(L, ViewID.GCompMain);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GCompReward(IntPtr L)
    {
        ToLua.Push(L, ViewID.GCompReward);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GCompRule(IntPtr L)
    {
        ToLua.Push(L, ViewID.GCompRule);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GCompGroupMatching(IntPtr L)
    {
        ToLua.Push(L, ViewID.GCompGroupMatching);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GCompLivePlayback(IntPtr L)
    {
        ToLua.Push(L, ViewID.GCompLivePlayback);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GCompPrepareView(IntPtr L)
    {
        ToLua.Push(L, ViewID.GCompPrepareView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GCompPersonalMatching(IntPtr L)
    {
        ToLua.Push(L, ViewID.GCompPersonalMatching);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GCompBattleResult(IntPtr L)
    {
        ToLua.Push(L, ViewID.GCompBattleResult);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_CopyRewardBox(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_CopyRewardBox);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_PrecisionMarketMainView(IntPtr L)
    {
        ToLua.Push(L, ViewID.PrecisionMarketMainView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_GuildMemberView(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_GuildMemberView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GCompTeamResult(IntPtr L)
    {
        ToLua.Push(L, ViewID.GCompTeamResult);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GCompStartBattleView(IntPtr L)
    {
        ToLua.Push(L, ViewID.GCompStartBattleView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_MagicNew(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_MagicNew);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_MagicInheritSelect(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_MagicInheritSelect);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_MagicHandbook(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_MagicHandbook);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_MagicFetter(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_MagicFetter);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GCompGroupInfo(IntPtr L)
    {
        ToLua.Push(L, ViewID.GCompGroupInfo);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GCompPMD(IntPtr L)
    {
        ToLua.Push(L, ViewID.GCompPMD);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_BattleUnits(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_BattleUnits);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_SpriteAttach(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_SpriteAttach);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_SpriteAttachUpgrade(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_SpriteAttachUpgrade);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_PeakArenaBattlefield(IntPtr L)
    {
        ToLua.Push(L, ViewID.PeakArenaBattlefield);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_PeakArenaBattlefieldDetail(IntPtr L)
    {
        ToLua.Push(L, ViewID.PeakArenaBattlefieldDetail);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_PeakArenaScoreReward(IntPtr L)
    {
        ToLua.Push(L, ViewID.PeakArenaScoreReward);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_GiveMonthCard(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_GiveMonthCard);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_Battle_WorldBoss(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_Battle_WorldBoss);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_WB_MainView(IntPtr L)
    {
        // The WB getters from here to get_WB_ReAliveView push one WB member each.
        // get_UI_Battle_WorldBoss above is separate from them.
        ToLua.Push(L, ViewID.WB_MainView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_WB_FightEndView(IntPtr L)
    {
        ToLua.Push(L, ViewID.WB_FightEndView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_WB_BattleView(IntPtr L)
    {
        ToLua.Push(L, ViewID.WB_BattleView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_WB_RuleView(IntPtr L)
    {
        ToLua.Push(L, ViewID.WB_RuleView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_WB_RewardRuleView(IntPtr L)
    {
        ToLua.Push(L, ViewID.WB_RewardRuleView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_WB_InspireView(IntPtr L)
    {
        ToLua.Push(L, ViewID.WB_InspireView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_WB_ReAliveView(IntPtr L)
    {
        ToLua.Push(L, ViewID.WB_ReAliveView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_CountDown(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_CountDown);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_LoadVersion(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_LoadVersion);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_MagicBattleReplace(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_MagicBattleReplace);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_CommonSoul(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_CommonSoul);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Peak_EmbattleView(IntPtr L)
    {
        // Pushes Peak_EmbattleView, the third Embattle-style member, independent of the other two.
        ToLua.Push(L, ViewID.Peak_EmbattleView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_GCompJoinView(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_GCompJoinView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_GCompTeamView(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_GCompTeamView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_GCompeInviteFirendView(IntPtr L)
    {
        // Pushes the member spelled UI_GCompeInviteFirendView, matching its key.
        ToLua.Push(L, ViewID.UI_GCompeInviteFirendView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_ShenGongBao(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_ShenGongBao);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIMainNotice(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIMainNotice);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_RechargerankReward(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_RechargerankReward);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_CardsEvaluationView(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_CardsEvaluationView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_LuaMsgBox(IntPtr L)
    {
        // Pushes LuaMsgBox, one of the four message-box-like members, each with its own getter.
        ToLua.Push(L, ViewID.LuaMsgBox);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIFixMsgBox(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIFixMsgBox);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GangClifford(IntPtr L)
    {
        ToLua.Push(L, ViewID.GangClifford);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GangCliffordChoice(IntPtr L)
    {
        ToLua.Push(L, ViewID.GangCliffordChoice);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_LuaRewardInfo(IntPtr L)
    {
        ToLua.Push(L, ViewID.LuaRewardInfo);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_YaoYiYao(IntPtr L)
    {
        ToLua.Push(L, ViewID.UI_YaoYiYao);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UIRewardLuaView(IntPtr L)
    {
        ToLua.Push(L, ViewID.UIRewardLuaView);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_PAYTYPE(IntPtr L)
    {
        // Pushes UI_PAYTYPE in the all-uppercase form its key uses.
        ToLua.Push(L, ViewID.UI_PAYTYPE);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UI_IOSPAYMENTVIEW(IntPtr L)
    {
        // Last variable getter. It pushes UI_IOSPAYMENTVIEW and, like all the others, returns one
        // value.
        ToLua.Push(L, ViewID.UI_IOSPAYMENTVIEW);
        return 1;
    }
    /// <summary>
    /// Bound to the Lua name IntToEnum by the RegFunction call in Register. Unlike the getters, it
    /// reads an argument, taking the number from stack slot 1.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int IntToEnum(IntPtr L)
    {
        // lua_tonumber yields a double, and the cast to int drops the fraction toward zero: 7.9
        // becomes 7 and -3.2 becomes -3. A string Lua can convert, such as "12", reads as 12. A
        // missing or non-convertible argument reads as 0. A double outside the int range gives an
        // unspecified int in this unchecked cast.
        int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
        // C# allows any int to be cast to an enum, so no lookup happens here. With arg0 equal to 5
        // the result is the member whose value is 5, if there is one; if no member has that value,
        // the result is still a ViewID carrying 5.
        ViewID o = (ViewID)arg0;
        // The value is typed ViewID, so it goes through the same ToLua.Push overload as the
        // getters. A value made here and a value read as ViewID.SomeKey are pushed the same way.
        ToLua.Push(L, o);
        // One result, the converted value. The argument stays below it on the stack, and Lua
        // discards it when the call returns, because only the top result counts.
        return 1;
    }
}
