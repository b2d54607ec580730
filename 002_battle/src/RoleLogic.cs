/*
 * Drives the role detail window through one lazily created instance that holds the shown role, its
 * config, the equipment icon list, skill-point state and pending advancement materials. Static
 * entry points open the window or a tab, or scan the activated roles and open the first one that
 * meets an assistant condition. Show parses a model id from a template id and creates the
 * RoleView. ActiveEvent binds every button callback and calls UpdateRole, which loads the role by
 * model id and runs SetRoleData to rebuild the model, equipment, evolution and skill displays.
 * Server result handlers such as SucceedWear, SucceedAdvance, SuccessEvolution and
 * UpdateSkillPoint re-run UpdateRole and add effects or floating attribute tips. Most public
 * methods first check CSharpFunctionToLua for an entry under this class and method name and, when
 * one exists, forward their arguments to CallLuaFunction and skip the C# body.
 */
using UnityEngine;
using System.Collections;
using GameFramework;
using NSGameData;
using CONFIG_role;
using CONFIG_RedPoint;
using System.Collections.Generic;
using System;
using CONFIG_skillCfg;
using MultiTasks;
using System.Linq;
using RoleData;
using GuideView;
using InterLayer;

class RoleLogic
{
    /// <summary>
    /// Singleton instance, created by the logic property on first use and set to null on logout, so
    /// the next access builds a fresh one.
    /// </summary>
    private static RoleLogic _ins;
    /// <summary>
    /// Equipment icon data for the shown role's slots, looked up by equipIndex. RefreshEquipView
    /// replaces it, func updates it in place, and Clear nulls it.
    /// </summary>
    List<EquipIconData> equips = new List<EquipIconData>(6);
    /// <summary>
    /// Numeric model id taken from the part of a template id before the first '_', for example
    /// "1001_2" gives 1001. UpdateRole looks the role up by this value.
    /// </summary>
    private int modelId;
    /// <summary>
    /// Material item id mapped to count, filled from RoleMgr.backAdvanceMate just before an advance
    /// request. ShowAdvanceMate and GetAdvanceMate turn it into a reward list.
    /// </summary>
    private Dictionary<int, int> materailDic;
    /// <summary>
    /// Id of the equipment last opened through EquipItemOnClick. SucceedWear uses it to find the
    /// attributes to float.
    /// </summary>
    private int curEquipId;
    private RoleView view;
    private tagRoleData role;
    private RoleCfg cfg;
    /// <summary>
    /// Snapshot of the role taken on each advance click. RoleAdvanceLogic.Show receives it as the
    /// before state.
    /// </summary>
    private RoleAdvanceBaseInfo preAdvanceRole;
    private SkillPointInfo skillPointInfo;
    /// <summary>
    /// Template id of the role at the moment of SucceedAdvance. It is static, and AfterEquipDispare
    /// uses it to find the advanced role when a different role is now shown.
    /// </summary>
    private static string advanceRoleId;
    //刷新版本保持一致
    private string upgradeStarUUId;
    /// <summary>
    /// Static unsubscribe action for the item bag subscription made in the constructor. It is reset
    /// through DoOnceNull on logout.
    /// </summary>
    private static Action cancel;
    /// <summary>
    /// Unsubscribe handle for the FastUpgradeLogic close subscription made in addExpOnClick.
    /// </summary>
    private Action cancelNotification;
    /// <summary>
    /// Runs once per singleton creation. It subscribes to item bag updates and registers a logout
    /// handler that tears the singleton down.
    /// </summary>
    private RoleLogic()
    {
        if (CSharpFunctionToLua.Check("RoleLogic", "RoleLogic"))
        {
            CSharpFunctionToLua.CallLuaFunction("RoleLogic", "RoleLogic", new object[0]);
            return;
        }
        // Updates that arrive with notify set are ignored. All others re-evaluate the equipment
        // icon states through func.
        cancel += ItemBagDataHolder.ItemDataUpdator.Subscribe((args, notify) =>
        {
            if (notify)
                return;
            func();
        });

        UIEventSystem.UIEventMgr.Register(Main.GameMainEvent.OnLogout.ToString(), (string arg1, object arg2) =>
        {
            if (arg1.Equals(Main.GameMainEvent.OnLogout.ToString()))
            {
                // Cancel the item subscription first, then clear and drop the instance. The next
                // logic access then reconstructs it and subscribes again.
                cancel = cancel.DoOnceNull();
                if (_ins != null) _ins.Clear();
                _ins = null;
            }
        });
    }

    /// <summary>
    /// Lazy accessor: every static method reaches instance state through it, so it creates the
    /// singleton if needed and never returns null.
    /// </summary>
    static RoleLogic logic
    {
        get
        {
            if (_ins == null) _ins = new RoleLogic();
            return _ins;
        }
    }

    /// <summary>
    /// Releases the fast-upgrade subscription and the equipment and material collections when the
    /// instance is dropped on logout.
    /// </summary>
    void Clear()
    {
        cancelNotification = cancelNotification.DoOnceNull();
        if (equips != null)
        {
            equips.Clear();
        }
        equips = null;
        if (materailDic != null)
        {
            materailDic.Clear();
        }
        materailDic = null;
    }

    #region 界面初始化逻辑
    /// <summary>
    /// 根据cfg刷新界面显示
    /// </summary>
    /// <param name="cfgroleId"></param>
    public static void Show(string cfgroleId=null)
    {
        if (CSharpFunctionToLua.Check("RoleLogic", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("RoleLogic", "Show", new object[] { cfgroleId });
            return;
        }
        // With no argument, the main role's own template is shown.
        if (cfgroleId == null)
            cfgroleId = GameData.MainRole.TemplateId;
        // Skill-point state is reset so UpdateSkillPoint re-creates it and calls ShowSkillHeadInfo
        // again for this opening.
        RoleListLogic.ResetCurList();
        logic.skillPointInfo = null;
        logic.modelId = int.Parse(cfgroleId.Split('_')[0]);
        // The view is created and bound only on the first open. If the window is already showing,
        // only modelId changes here, and the display is refreshed later by other callers such as
        // UpdateRole.
        if (!UIManager.Instance.IsOnShowing(ViewID.Role))
        {
            // ActiveEvent is handed to ShowView and also run directly. Bindings and the first
            // refresh therefore exist before the model action plays and before the red-point
            // listeners attach.
            logic.view = RoleView.ShowView(logic.ActiveEvent);
            logic.ActiveEvent(logic.view);
            logic.view.model.PlayAction(true, true);
            // All three red-point types route to SetRedPointState, which picks the indicator by
            // node type.
            RedPointManager.Instance.AddRedPointEvent(RedPointMap.RedPointType.ROLE_WINDOW_ADVANCED, logic.view, logic.SetRedPointState);
            RedPointManager.Instance.AddRedPointEvent(RedPointMap.RedPointType.ROLE_WINDOW_UPGRADE_STAR, logic.view, logic.SetRedPointState);
            RedPointManager.Instance.AddRedPointEvent(RedPointMap.RedPointType.HOME_WINDOW_FIX_EQUIP, logic.view, logic.SetRedPointState);
        }
    }

    public static void ShowSkillTag()
    {
        if (CSharpFunctionToLua.Check("RoleLogic", "ShowSkillTag"))
        {
            CSharpFunctionToLua.CallLuaFunction("RoleLogic", "ShowSkillTag", new object[0]);
            return;
        }
        // Show may keep an already open view, and the toggle then switches that view to the skill
        // tab.
        Show();
        logic.view.SetToggle(RoleView.ToggleType.Skill);
    }
    public static void ShowFetterTag()
    {
        if (CSharpFunctionToLua.Check("RoleLogic", "ShowFetterTag"))
        {
            CSharpFunctionToLua.CallLuaFunction("RoleLogic", "ShowFetterTag", new object[0]);
            return;
        }
        Show();
        logic.view.SetToggle(RoleView.ToggleType.Fetter);
    }
    public static void ShowForAssistantUpgradeSkill()
    {
        if (CSharpFunctionToLua.Check("RoleLogic", "ShowForAssistantUpgradeSkill"))
        {
            CSharpFunctionToLua.CallLuaFunction("RoleLogic", "ShowForAssistantUpgradeSkill", new object[0]);
            return;
        }
        // Returns the role's template id when some unlocked skill (level above zero) is below the
        // role level, has a next skill id, and has a fee config whose coin cost is no more than
        // the main role's coin. Otherwise it returns an empty string.
        Func<tagRoleData, string> conditioning = (role) =>
        {
            List<SkillItem> skillList = GameData.Instance.GetHeroSkillList(role.UUID);
            foreach (var skill in skillList)
            {
                if (skill.Level <= 0 || skill.Level >= role.Level)
                    continue;
                var cfg = ICfgHelper<SkillCfgHelper, SkillCfg>.instance.GetCfg(skill.SkillId);
                if (cfg.nextSillId == string.Empty)
                    continue;
                // The fee table is chosen by 1 for the main player's data and 0 for any other
                // role.
                int playerType = (role is tagPlayerData) ? 1 : 0;
                var skillfee = ICfgHelper<SkillFeeCfgHelper, SkillFeeCfg>.instance.GetSkillFeeCfg(playerType, skill.Order, skill.Level);
                if (skillfee == null || skillfee.coin > GameData.MainRole.Coin)
                    continue;
                return role.TemplateId;
            }
            return string.Empty;
        };
        // The skill tab is selected only when a role was found and opened.
        if (ShowForAssistant(conditioning))
        {
            AsynUITask.Run(() =>
            {
                logic.view.SetToggle(RoleView.ToggleType.Skill);
            });
        }
        else
        {
            // Shown when no activated role satisfies the condition.
            UIMsgTips.ShowText(ChineseCfgHelper.instance.GetString("TipsNoSkillNeedToUpgrade"));
        }
    }

    public static void ShowForAssistantUpgradeStar()
    {
        if (CSharpFunctionToLua.Check("RoleLogic", "ShowForAssistantUpgradeStar"))
        {
            CSharpFunctionToLua.CallLuaFunction("RoleLogic", "ShowForAssistantUpgradeStar", new object[0]);
            return;
        }
        // Qualifies a role when its config has a next role id, the soul stone count reaches
        // risingNumber, and coin covers upNeedCoin. For example, 30 stones against risingNumber 30
        // passes.
        Func<tagRoleData, string> conditioning = (role) =>
        {
            var cfg = ICfgHelper<RoleCfgHelper, RoleCfg>.instance.GetCfg(role.TemplateId);
            if (string.IsNullOrEmpty(cfg.nextRoleId))
                return string.Empty;
            int count = GameData.Instance.GetItemCountByModelId(cfg.soulStoneId);
            if (count >= cfg.risingNumber && GameData.MainRole.Coin >= cfg.upNeedCoin)
                return role.TemplateId;
            return string.Empty;
        };
        ShowForAssistant(conditioning);
    }

    public static void ShowForAssistantWearEquip()
    {
        if (CSharpFunctionToLua.Check("RoleLogic", "ShowForAssistantWearEquip"))
        {
            CSharpFunctionToLua.CallLuaFunction("RoleLogic", "ShowForAssistantWearEquip", new object[0]);
            return;
        }
        // Qualifies a role when any of its equipment icons is in the Green_CanWear or
        // Green_CanCompose state.
        Func<tagRoleData, string> conditioning = (role) =>
        {
            List<EquipIconData> iconDatas = RoleMgr.GetEquipIconDataList(role.TemplateId);
            for (int i = 0; i < iconDatas.Count; i++)
            {
                EquipIconData icon = iconDatas[i];
                if (icon.state == EquipItemState.Green_CanWear || icon.state == EquipItemState.Green_CanCompose)
                {
                    return role.TemplateId;
                }
            }
            return string.Empty;
        };
        ShowForAssistant(conditioning);
    }

    /// <summary>
    /// Walks RoleMgr.ActivateRoleCfgIds in order and keeps the first non-empty template id returned
    /// by the condition. It returns false without opening anything when the list is empty or no
    /// role qualifies.
    /// </summary>
    static bool ShowForAssistant(Func<tagRoleData, string> func)
    {

        string roleTempId = string.Empty;
        var activeIds = RoleMgr.ActivateRoleCfgIds;
        foreach (var item in activeIds)
        {
            // The check runs before each call, so the loop stops on the iteration after a match. A
            // match on the last id is still kept.
            if (!roleTempId.Equals(string.Empty))
                break;
            tagRoleData role = GameData.Instance.GetHeroByTempId(item);
            roleTempId = func(role);
        }
        if (roleTempId.Equals(string.Empty))
            return false;
        RoleListLogic.ResetCurList();
        Show(roleTempId);
        return true;
    }

    /**
    根据cfg刷新界面显示默认会调用
    */
    void ActiveEvent(GameFramework.View activeView)
    {

        view = activeView as RoleView;

        view.advanceBtnOnClick = advanceBtnOnClick;
        view.fixEquipBtnOnClick = fixEquipBtnOnClick;
        view.careerBtnOnClick = careerBtnOnClick;
        view.preEquipBtnOnClick = preEquipBtnOnClick;
        view.attrBtnOnClick = AttrBtnOnClick;
        view.evolutionBtnOnClick = evolutionBtnOnClick;
        view.gemBtnOnClick = gemBtnOnClick;
        view.attachBtnOnClick = attachBtnOnClick;
        view.WhichBtnOnClick = WhichBtnOnClick;
        view.buyBtnOnClick = buyBtnOnClick;
        view.addExpOnClick = addExpOnClick;
        view.bgBtnOnClick = bgBtnOnClick;
        view.evaluationBtnOnClick = evaluationBtnOnClick;
        // The first data refresh runs before view.Init. After that, OnShow re-runs UpdateRole each
        // time the view is shown, and OnActiveView refreshes the skill button effects.
        UpdateRole();
        view.Init();
        view.OnShow = UpdateRole;
        view.OnActiveView = OnActiveUpdate;

        // Skill info is requested from the server every time the view is bound.
        NetMsg_Skill.SendQuerySkillInfo();
    }

    void OnActiveUpdate()
    {
        RefreshSkillBtnEffect();
    }

    /// <summary>
    /// Switches the shown role to the given template id. It refreshes and plays the action only
    /// when a view exists, and a null id is ignored.
    /// </summary>
    public static void UpdateRole(string roleId, bool isPlayAction = true, bool isPlaySound = true)
    {
        if (CSharpFunctionToLua.Check("RoleLogic", "UpdateRole"))
        {
            CSharpFunctionToLua.CallLuaFunction("RoleLogic", "UpdateRole", new object[] { roleId, isPlayAction, isPlaySound });
            return;
        }
        if (roleId != null)
        {
            logic.modelId = int.Parse(roleId.Split('_')[0]);
            if (logic.view)
            {
                UpdateRole();
                logic.view.model.PlayAction(isPlayAction, isPlaySound);
            }
        }
    }

    /// <summary>
    /// Reloads the role for the current modelId and rebuilds the view. Both overloads check
    /// CSharpFunctionToLua under the same name "UpdateRole".
    /// </summary>
    public static void UpdateRole()
    {
        if (CSharpFunctionToLua.Check("RoleLogic", "UpdateRole"))
        {
            CSharpFunctionToLua.CallLuaFunction("RoleLogic", "UpdateRole", new object[0]);
            return;
        }
        if (logic.view)
        {
            logic.role = GameData.Instance.GetRoleDataByModelId(logic.modelId);
            // When no role matches the model id, the view keeps its previous content and no red
            // points are resynced.
            if (logic.role != null)
            {
                logic.SetRoleData();
                RedPointDataSync.Instance.ManualSyncWithType(RedPointMap.RedPointType.ROLE_WINDOW_ADVANCED);
                RedPointDataSync.Instance.ManualSyncWithType(RedPointMap.RedPointType.ROLE_WINDOW_UPGRADE_STAR);
                RedPointDataSync.Instance.ManualSyncWithType(RedPointMap.RedPointType.HOME_WINDOW_FIX_EQUIP);
            }
        }
    }
    #endregion

    #region 技能的响应方法
    /// <summary>
    /// 消息响应刷新界面显示（技能升级返回）
    /// </summary>
    /// <param name="response"></param>
    public static void HandleUpgradeSkillResponse(SkillService.SkillResponse response)
    {
        if (CSharpFunctionToLua.Check("RoleLogic", "HandleUpgradeSkillResponse"))
        {
            CSharpFunctionToLua.CallLuaFunction("RoleLogic", "HandleUpgradeSkillResponse", new object[] { response });
            return;
        }
        // On a failed upgrade, the top bar coin is reset to MainRole.Coin. This replaces the
        // buffered remaining coin that SkillGradeOnClick displays.
        if (!string.IsNullOrEmpty(response.failReason))
        {
            UIMainTopBar.Instance.UpdateCoin(GameData.MainRole.Coin);
        }

        // Remaining points are applied whether or not the upgrade failed.
        UpdateSkillPoint(response.remainSkillPoints, response.remainSeconds, response.recoverSkillPoints);
    }

    /// <summary>
    /// 刷新技能列表
    /// </summary>
    public static void UpdateSkillPoint(int remainSkillPoint, int remainSeconds, int recoverSkillPoints)
    {
        if (CSharpFunctionToLua.Check("RoleLogic", "UpdateSkillPoint"))
        {
            CSharpFunctionToLua.CallLuaFunction("RoleLogic", "UpdateSkillPoint", new object[] { remainSkillPoint, remainSeconds, recoverSkillPoints });
            return;
        }
        // Created lazily. Show nulls it on every opening, so the head info is shown once per
        // opening.
        if (logic.skillPointInfo == null)
        {
            logic.skillPointInfo = new SkillPointInfo();
            if (logic.view)
            {
                logic.view.ShowSkillHeadInfo();
            }
        }

        bool isChange = false;
        // The maximum skill points comes from the privilege data. The change flags are not read.
        int maxSkillPoint = Privilege.PrivilegeDataMgr.GetIntVal(Privilege.HeroPrivilegeNames.SKILL_POINT_MAX, out isChange);
        int totalSeconds = Privilege.PrivilegeDataMgr.GetIntVal(Privilege.HeroPrivilegeNames.SKILL_POINT_SECOND, out isChange);

        logic.skillPointInfo.RemainSkillPoint = remainSkillPoint;
        logic.skillPointInfo.RemainSeconds = remainSeconds;
        logic.skillPointInfo.RecoverPoints = recoverSkillPoints;
        logic.skillPointInfo.MaxSkillPoint = maxSkillPoint;

        if (logic.view)
        {
            logic.view.ShowSkillCoutDown();
            logic.view.RefreshSkillCount(logic.skillPointInfo);
            RefreshSkillList();
        }
    }
    #endregion

    #region 装备升级
    /// <summary>
    /// Plays the wear feedback for one slot. The attributes come from curEquipId, which
    /// EquipItemOnClick set.
    /// </summary>
    public static void SucceedWear(int index)
    {
        if (CSharpFunctionToLua.Check("RoleLogic", "SucceedWear"))
        {
            CSharpFunctionToLua.CallLuaFunction("RoleLogic", "SucceedWear", new object[] { index });
            return;
        }
        if (logic.view)
        {
            logic.view.ItemEffect(index);
            UpdateRole();
            logic.view.model.PlayEffect1();
            GameFramework.SoundManager.Instance.PlayEffectSound("Assets/Sounds/UI/UI_warequip.mp3", true, false);
            string attri = ItemCfgHelper.instance.GetEquipAttriByIdBank(logic.curEquipId, 0);
            // The attribute text holds one attribute per line, and each line becomes its own
            // floating tip.
            string[] attriNums = attri.Split('\n');
            foreach (string str in attriNums)
            {
                UIFloatTips.Show(str, 0.5f, Color.green, logic.view.ID, logic.view.modelEvent.transform);
            }
        }
    }

    public static void OneKeySucceedWear(int index)
    {
        if (CSharpFunctionToLua.Check("RoleLogic", "OneKeySucceedWear"))
        {
            CSharpFunctionToLua.CallLuaFunction("RoleLogic", "OneKeySucceedWear", new object[] { index });
            return;
        }
        if (logic.view)
        {
            logic.view.ItemEffect(index);
            // UpdateRole runs SetRoleData, which replaces logic.equips through RefreshEquipView,
            // so the lookup below searches the refreshed list by slot index.
            UpdateRole();
            logic.view.model.PlayEffect1();
            var equipCfg = logic.equips.Find(s => s.equipIndex == index);
            string attri = ItemCfgHelper.instance.GetEquipAttriByIdBank(equipCfg.id, 0);
            string[] attriNums = attri.Split('\n');
            foreach (string str in attriNums)
            {
                UIFloatTips.Show(str, 0.5f, Color.green, logic.view.ID, logic.view.modelEvent.transform);
            }
        }
    }
    #endregion

    /// <summary>
    /// 一键穿戴装备，成功后播放穿戴声音
    /// </summary>
    public static void PlayEquipSucceedWearVoice()
    {
        if (CSharpFunctionToLua.Check("RoleLogic", "PlayEquipSucceedWearVoice"))
        {
            CSharpFunctionToLua.CallLuaFunction("RoleLogic", "PlayEquipSucceedWearVoice", new object[0]);
            return;
        }
        GameFramework.SoundManager.Instance.PlayEffectSound("Assets/Sounds/UI/UI_warequip.mp3", true, false);
    }

    #region 升阶
    /// <summary>
    /// Pops the reward view with the recorded advancement materials, but only while the role window
    /// is showing and the material map is non-empty.
    /// </summary>
    private static void ShowAdvanceMate()
    {
        if (UIManager.Instance.IsOnShowing(ViewID.Role) && logic.materailDic != null && logic.materailDic.Count > 0)
        {
            List<TagItemInfo> rewards = new List<TagItemInfo>();

            foreach (var kvp in logic.materailDic)
            {
                TagItemInfo tagItemInfo = new TagItemInfo();
                tagItemInfo.itemID = kvp.Key;
                tagItemInfo.itemNum = kvp.Value;
                rewards.Add(tagItemInfo);
            }

            ShowRewardLogic.ShowRewardView(CONFIG_RewardInfoCfg.RewardInfoCfg.RewardID.EquipAttach, rewards);
        }
    }

    /// <summary>
    /// Gives the same material list as ShowAdvanceMate under the same conditions, and returns null
    /// otherwise.
    /// </summary>
    public static List<TagItemInfo> GetAdvanceMate()
    {
        if (UIManager.Instance.IsOnShowing(ViewID.Role) && logic.materailDic != null && logic.materailDic.Count > 0)
        {
            List<TagItemInfo> matList = new List<TagItemInfo>();
            foreach (var kvp in logic.materailDic)
            {
                TagItemInfo tagItemInfo = new TagItemInfo();
                tagItemInfo.itemID = kvp.Key;
                tagItemInfo.itemNum = kvp.Value;
                matList.Add(tagItemInfo);
            }
            return matList;
        }
        return null;
    }

    /// <summary>
    /// Handles a successful advance and needs logic.role and logic.view to be set. The template id
    /// is recorded before UpdateRole so AfterEquipDispare can still find the advanced role.
    /// </summary>
    public static void SucceedAdvance(string activeSkillId = null)
    {
        if (CSharpFunctionToLua.Check("RoleLogic", "SucceedAdvance"))
        {
            CSharpFunctionToLua.CallLuaFunction("RoleLogic", "SucceedAdvance", new object[] { activeSkillId });
            return;
        }
        advanceRoleId = logic.role.TemplateId;
        // Hides the equipment preview before refreshing.
        logic.bPreEquipShow = false;

        UpdateRole();
        logic.view.model.PlayEffect2();
        logic.view.model.PlayAction(true, false);

        // This local cancel closes the gamble mask. It is separate from the static field with the
        // same name.
        Action cancel = UIGambleMask.Show();

        // After the advance motion finishes, the mask is closed, the attribute tips and advance
        // panel appear, and then the material rewards appear.
        logic.view.AdvancePlayMotion(() =>
        {
            cancel = cancel.DoOnceNull();
            AfterEquipDispare(activeSkillId);
            ShowAdvanceMate();
        });
    }
    #endregion

    /// <summary>
    /// Handles a successful star upgrade. UpdateRole runs first so cfg already holds the new config
    /// when DealUpgradeStarResult reads cfg.roleId.
    /// </summary>
    public static void SuccessEvolution()
    {
        if (CSharpFunctionToLua.Check("RoleLogic", "SuccessEvolution"))
        {
            CSharpFunctionToLua.CallLuaFunction("RoleLogic", "SuccessEvolution", new object[0]);
            return;
        }
        if (logic.view)
        {
            UpdateRole();
            Main.Instance.StartCoroutine(logic.DealUpgradeStarResult());
            logic.view.model.PlayEffect2();
            logic.view.model.PlayAction(true, false);
        }

    }

    /// <summary>
    /// Redraws the skill list from the server list, but only while the view is showing. It reads
    /// logic.role, so a role must already be loaded.
    /// </summary>
    public static void RefreshSkillList()
    {
        if (CSharpFunctionToLua.Check("RoleLogic", "RefreshSkillList"))
        {
            CSharpFunctionToLua.CallLuaFunction("RoleLogic", "RefreshSkillList", new object[0]);
            return;
        }
        if (logic.view && logic.view.IsOnShowing)
        {
            List<SkillItem> skillList = GameData.Instance.GetHeroSkillList(logic.role.UUID);
            logic.view.RefreshSkillList(skillList, logic.role.Level, logic.SkillGradeOnClick);
        }
    }

    /// <summary>
    /// 拿UpgradeSkillBufferData升级技能的缓存刷新显示
    /// </summary>
    public static void RefreshSkillBtnEffect()
    {
        if (CSharpFunctionToLua.Check("RoleLogic", "RefreshSkillBtnEffect"))
        {
            CSharpFunctionToLua.CallLuaFunction("RoleLogic", "RefreshSkillBtnEffect", new object[0]);
            return;
        }
        List<SkillItem> serverSkillList = GameData.Instance.GetHeroSkillList(logic.role.UUID);
        List<SkillItem> effectSkillList = new List<SkillItem>();

        Dictionary<int, int> skillBuff = UpgradeSkillBufferData.instance.GetCurrentUpgradeSkillList();
        if (skillBuff == null || skillBuff.Count == 0)
        {
            effectSkillList = new List<SkillItem>(serverSkillList);
        }
        else
        {
            foreach (var item in serverSkillList)
            {
                int order = 0;
                // The buffer is keyed by the skill id parsed as an integer. For example, SkillId
                // "3" at level 5 with buffer {3: 2} is shown at level 7. Skills whose id does not
                // parse are left out when the buffer is non-empty.
                if (int.TryParse(item.SkillId, out order))
                {
                    SkillItem temp = null;
                    if (skillBuff.ContainsKey(order))//这一档的技能有升级缓存
                        temp = new SkillItem(item.Id, item.OwnerId, item.SkillId, item.Level + skillBuff[order], item.Order, item.SkillRate, item.ExtraDamage, item.SkillDamage);
                    else
                        temp = new SkillItem(item.Id, item.OwnerId, item.SkillId, item.Level, item.Order, item.SkillRate, item.ExtraDamage, item.SkillDamage);
                    effectSkillList.Add(temp);
                }
            }
        }
        logic.view.SetSkillBtnEffect(effectSkillList);
    }

    #region 事件处理

    /// <summary>
    /// Opens fast upgrade for the current role. Any earlier close subscription is dropped first, so
    /// only one is live. When fast upgrade closes, the role is refreshed and the subscription
    /// removes itself.
    /// </summary>
    void addExpOnClick()
    {
        FastUpgradeLogic.Show(role.UUID);
        cancelNotification = cancelNotification.DoOnceNull();
        cancelNotification += FastUpgradeLogic.SubscribeClose((arg1, arg2) =>
        {
            UpdateRole();
            cancelNotification = cancelNotification.DoOnceNull();
        });
    }

    void bgBtnOnClick()
    {
        HeroStoryView.Show(role.ModelID);
    }

    void evaluationBtnOnClick()
    {
        UIManager.Instance.ShowView<CardsEvaluationView>(ViewID.UI_CardsEvaluationView);
    }


    void buyBtnOnClick()
    {
        // 该功能开放等级
        bool isEnough = Privilege.PrivilegeDataMgr.CheckIsEnable(Privilege.HeroPrivilegeNames.SKILL_POINT_NUM);
        if (!isEnough)
            return;

        // The purchase config is chosen by the next purchase number, for example 2 after one
        // earlier purchase. A missing config ends the flow silently.
        int nNum = GameData.MainRole.BuyHeroSkillTimes + 1;
        HeroCfgBuySkill buycfg = ICfgHelper<HeroCfgBuySkillHelper, HeroCfgBuySkill>.instance.GetHeroBuySkillCfg(nNum);
        if (buycfg == null)
            return;

        // Placeholders {1} and {2} in the localized text are replaced with the point count and the
        // price, each wrapped in [caa787]...[-] markup.
        string msg = ChineseCfgHelper.instance.GetString("BUY_HERO_SKILL").Replace("{1}", "[caa787]"+buycfg.skillpoint + "[-]");
        msg = msg.Replace("{2}", "[caa787]"+buycfg.needPurse + "[-]");

        UIMsgBox.FuncDelegate onBought = new UIMsgBox.FuncDelegate(
            (eMsgBoxType type) =>
            {
                // 购买技能点
                if (type == eMsgBoxType.MB_YES)
                {
                    tagPlayerData playerData = GameData.MainRole;
                    // A true result from GameUtil.checkEnoughByType ends the handler without a
                    // request. evolutionBtnOnClick uses the same pattern before SendUpgradeStar.
                    if (GameUtil.checkEnoughByType(eSpecialItemId.Gold, buycfg.needPurse))
                    {
                        return;
                    }

                    // The purchase is sent only when skill-point info exists and fewer than one
                    // point remains.
                    if (skillPointInfo != null && skillPointInfo.RemainSkillPoint < 1)
                    {
                        NetMsg_Skill.SendBuySkillPoint();
                    }
                }
            }
            );

        UIMsgBox.Show(msg, ChineseCfgHelper.instance.GetString("MESSAGE_TITLE"), eMsgBoxType.MB_YESNO, onBought);
    }


    /// <summary>
    /// With at least 6 equipped items the button advances the role, and otherwise it requests a
    /// one-key wear. The snapshot is taken before either path so RoleAdvanceLogic can show the
    /// before state.
    /// </summary>
    void advanceBtnOnClick()
    {
        preAdvanceRole = new RoleAdvanceBaseInfo(role);
        if (this.bCanAdvance)
        {
            RoleQualityCfg roleQualityCfg = ICfgHelper<RoleQualityCfgHelper, RoleQualityCfg>.instance.GetCfg(role.QualityId);

            // A quality with no next id cannot advance. The tip depends on the career.
            if (string.IsNullOrEmpty(roleQualityCfg.nextId))
            {
                UIMsgTips.Show(GetAdvanceFailTips(role.Career));
                return;
            }

            // Materials are computed from the current equipment before the request, because
            // ShowAdvanceMate displays them after success.
            materailDic = RoleMgr.backAdvanceMate(role.GetEquipList().ToList());

            NetMsg_Equip.SendAdvance(role.UUID);
        }
        else
        {
            NetMsg_Equip.SendOneKeyWearEquip(role.UUID);
        }
    }

    void fixEquipBtnOnClick()
    {
        FixEquipMainLogic.Instance.Show(false, role.UUID);
    }

    /// <summary>
    /// A role with career None gets the change-career tip, and any other career gets the max-level
    /// tip.
    /// </summary>
    private string GetAdvanceFailTips(eCareerType careerType)
    {
        if (careerType == eCareerType.None)
        {
            return ChineseCfgHelper.instance.GetString("HeroAdvanceChangeCareer");
        }
        else
        {
            return ChineseCfgHelper.instance.GetString("HeroAdvanceMaxLevel");
        }
    }

    void careerBtnOnClick()
    {
        // Opens career selection only when the feature is open and
        // CareerLogic.CheckForceSelectCareer returns false.
        if(OpenLevelLimitHelper.instance.CheckOpenIsTips(eOpenLevelType.CAREER) && !CareerLogic.CheckForceSelectCareer())
        {
            CareerLogic.Show(UICareerType.Normal);
        }
    }

    void preEquipBtnOnClick()
    {
        // The setter re-checks the quality config before showing the preview.
        bPreEquipShow = !bPreEquipShow;
    }

    void AttrBtnOnClick()
    {
        HeroAttrLogic.Instance.Show();
    }

    void evolutionBtnOnClick()
    {
        // Only the main role is gated by the SOUL open level. Other roles go straight to the stone
        // check.
        if(role != null && NSGameData.GameData.Instance.IsMainRole(role.UUID))
        {
            if (!OpenLevelLimitHelper.instance.CheckOpenIsTips(eOpenLevelType.SOUL))
            {
                return;
            }            
        }

        int count = GameData.Instance.GetItemCountByModelId(cfg.soulStoneId);
        // Too few soul stones opens the item source view. For roles other than the main role, the
        // model id is also passed.
        if (count < cfg.risingNumber)
        {
            if(!GameData.Instance.IsMainRole(role.UUID))
            {
                ItemGainLogic.Show(cfg.soulStoneId, role.ModelID);
            }
            else
            {
                ItemGainLogic.Show(cfg.soulStoneId);
            }
        }
        else
        {
            // A config without a next role id is the last star.
            if (string.IsNullOrEmpty(cfg.nextRoleId))
            {
                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("851").Text);
            }
            else
            {
                // The confirm text is built from localized texts "852" and "853" with upNeedCoin
                // placed between them.
                UIMsgBox.Show(
                    ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("852").Text+cfg.upNeedCoin+ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("853").Text,
                    ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("115").Text,
                    eMsgBoxType.MB_YESNO,
                    (type) =>
                    {
                        if (type == eMsgBoxType.MB_YES)
                        {
                            if (GameUtil.checkEnoughByType(eSpecialItemId.Coin, cfg.upNeedCoin))
                                return;
                            NetMsg_Hero.SendUpgradeStar(role.UUID);
                        }
                    });
            }
        }
    }

    void gemBtnOnClick()
    {
        InlayLogic.show(cfg.roleId);
    }

    void attachBtnOnClick()
    {
        SpriteAttachMainLogic.Instance.ShowView(role.UUID);
    }

    /// <summary>
    /// Cycles to the neighbouring role in RoleListLogic.curRoleList and wraps at both ends. With 4
    /// roles, Left from index 0 goes to 3 and Right from index 3 goes to 0. If the current role is
    /// not in the list (index -1), Left goes to 3 and Right goes to 0.
    /// </summary>
    void WhichBtnOnClick(RoleView.WhichBtnEvent obj)
    {
        string tempId = string.Empty;
        List<tagRoleData> roleList = RoleListLogic.curRoleList;
        int index = roleList.FindIndex(s => s.UUID == role.UUID);
        switch (obj)
        {
            case RoleView.WhichBtnEvent.Left:
                index = index > 0 ? index - 1 : roleList.Count - 1;
                tempId = roleList[index].TemplateId;

                break;

            case RoleView.WhichBtnEvent.Right:
                index = index < roleList.Count - 1 ? index + 1 : 0;
                tempId = roleList[index].TemplateId;
                break;
        }

        // Sends NetMsg_Skill.SendUpgradeSkill before switching, as SkillGradeOnClick does when
        // coin runs short or the points reach zero.
        NetMsg_Skill.SendUpgradeSkill();
        // Floating tips and model effects are cleared only when the model actually changes.
        if (logic.modelId != roleList[index].ModelID)
        {
            UIFloatTips.Clear();
            logic.view.model.HideAllEffect();
        }

        logic.modelId = roleList[index].ModelID;
        if (logic.view)
        {
            UpdateRole();
            logic.view.model.PlayAction();
        }
    }

    /// <summary>
    /// Opens equipment info for the clicked slot. The open-level gate depends on whether the role
    /// is the main role. The equipment id is remembered for SucceedWear.
    /// </summary>
    void EquipItemOnClick(GameObject go, bool isRealClick)
    {
        if (role == null)
            return;
        eOpenLevelType type = GameData.Instance.IsMainRole(role.UUID) ? eOpenLevelType.PLAYER_WEAR_EQUIP : eOpenLevelType.HERO_WEAR_EQUIP;
        if (!OpenLevelLimitHelper.instance.CheckOpenIsTips(type))
        {
            return;
        }
        PartEquipItem part = go.GetComponent<PartEquipItem>();
        EquipIconData data = equips.Find(s => s.equipIndex == part.nIndex);
        EquipInfoLogic.Show(role, data);
        curEquipId = data.id;
    }

    /// <summary>
    /// Buffers a one-level skill upgrade locally instead of sending it right away. It spends one
    /// skill point and the fee, updates the view, and sends the buffered upgrades when the points
    /// run out or coin is short.
    /// </summary>
    void SkillGradeOnClick(int order)
    {

        if (skillPointInfo == null)
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("855").Text);
            return;
        }
        if (skillPointInfo.RemainSkillPoint < 1)
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("856").Text);
            return;
        }

        // The order is used as an index into view.partSkillList to get the clicked skill.
        SkillItem skillData = view.partSkillList[order].skill;
        if (skillData.Level <= 0 || !OpenLevelLimitHelper.instance.CheckOpenIsTips(eOpenLevelType.SKILL_OPEN))
        {
            return;
        }

        // A skill cannot exceed the role's level. For example, a level 20 skill on a level 20 role
        // stops here.
        if (skillData.Level >= role.Level)
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("858").Text);
            return;
        }

        // 获取下级配置
        SkillCfg nextCfg = ICfgHelper<SkillCfgHelper, SkillCfg>.instance.GetCfg(skillData.SkillId);
        if (string.IsNullOrEmpty(nextCfg.nextSillId))
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("859").Text);
            return;
        }
        // 升级消耗
        var cost = ICfgHelper<SkillFeeCfgHelper, SkillFeeCfg>.instance.GetSkillFeeCfg((role is tagPlayerData) ? 1 : 0, skillData.Order, skillData.Level);
        if (cost == null)
            return;
        // The cost is compared with the buffered remaining coin, not MainRole.Coin, so earlier
        // unsent clicks count. On a shortfall, the buffer is sent first and the confirm's right
        // button opens the gold popup.
        if (cost.coin > UpgradeSkillBufferData.instance.GetRestCoin())
        {
            NetMsg_Skill.SendUpgradeSkill();

            var msgbox = UIMsgBox.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("41").Text, null, eMsgBoxType.MB_YESNO, null);
            msgbox.SetRightBtnClickedDelegate(btn =>
            {
                UIGoldpointLogic.instance.ShowPopup(null);
            });
            return;
        }
        // This is a local decrement. UpdateSkillPoint later overwrites it with the server value.
        skillPointInfo.RemainSkillPoint -= 1;

        int id = 0;
        // A non-numeric skillEffectId leaves id at 0.
        int.TryParse(nextCfg.skillEffectId, out id);
        UpgradeSkillBufferData.instance.UpgradeSkillOnce(role.UUID, id, cost.coin);
        UIMainTopBar.Instance.UpdateCoin(UpgradeSkillBufferData.instance.GetRestCoin());
        if (skillPointInfo.RemainSkillPoint == 0)
        {
            NetMsg_Skill.SendUpgradeSkill();
        }

        if (logic.view)
        {
            logic.view.HideSkillCountDown();
            logic.view.RefreshSkillCount(skillPointInfo);
            logic.view.model.PlayEffect1();

            // 刷新技能
            RoleAttrData ratd = GameData.GetAttrDatabyDataHolder(role.UUID);
            // The displayed item is built through FakeSkillItem with the level raised by one and
            // the next skill id. skillData is then pointed at a new SkillItem copied from it.
            FakeSkillItem fsi = new FakeSkillItem();
            BeanCopyUtil.Copy(fsi, skillData);
            fsi.level++;
            fsi.skillId = nextCfg.nextSillId;
            skillData = new SkillItem();
            BeanCopyUtil.Copy(skillData, fsi);
            logic.view.RefreshSkillItem(skillData, role.Level);

            // Redraws the other skills, since their state may depend on the changed points and
            // coin.
            logic.view.RefreshSkillItemExceptForOrder(skillData.Order);
        }
    }
    #endregion

    #region 属性
    /// <summary>
    /// 装备是否预览
    /// </summary>
    public bool bPreEquipShow
    {
        get
        {
            if (CSharpFunctionToLua.Check("RoleLogic", "GettPreEquipShow"))
            {
                object result = CSharpFunctionToLua.CallLuaFunction("RoleLogic", "GettPreEquipShow", new object[0]);
                return (bool)CSharpFunctionToLua.ConvertReturnValue(result, "bool");
            }
            return view.equipPre.gameObject.activeSelf;
        }

        set
        {
            if (CSharpFunctionToLua.Check("RoleLogic", "SettPreEquipShow"))
            {
                CSharpFunctionToLua.CallLuaFunction("RoleLogic", "SettPreEquipShow", new object[] { value });
                return;
            }

            if (!value)
            {
                view.equipPre.gameObject.SetActive(value);
            }
            else
            {
                bool bShowPre = false;

                RoleQualityCfg roleCfg = ICfgHelper<RoleQualityCfgHelper, RoleQualityCfg>.instance.GetCfg(qualityId);

                bShowPre = roleCfg != null;

                view.equipPre.gameObject.SetActive(bShowPre);
            }
        }
    }

    /// <summary>
    /// Uses the loaded role's quality id. If no role is loaded, it falls back to the role config's
    /// quality id.
    /// </summary>
    string qualityId
    {
        get
        {
            if (CSharpFunctionToLua.Check("RoleLogic", "GetqualityId"))
            {
                object result = CSharpFunctionToLua.CallLuaFunction("RoleLogic", "GetqualityId", new object[0]);
                return (string)CSharpFunctionToLua.ConvertReturnValue(result, "string");
            }

            string id = string.Empty;

            if (role != null)
            {
                id = role.QualityId;
            }
            else
            {
                id = cfg.qualityId;
            }

            return id;
        }
    }

    /// <summary>
    /// 判断是否可以升阶
    /// </summary>
    bool bCanAdvance
    {
        get
        {
            if (CSharpFunctionToLua.Check("RoleLogic", "GetbCanAdvance"))
            {
                object result = CSharpFunctionToLua.CallLuaFunction("RoleLogic", "GetbCanAdvance", new object[0]);
                return (bool)CSharpFunctionToLua.ConvertReturnValue(result, "bool");
            }
            return role != null && role.GetEquipNum() >= 6;
        }
    }

    public static SkillPointInfo SkillHeadInfo
    {
        get { return logic.skillPointInfo; }
    }
    #endregion

    #region 功能
    /// <summary>
    /// 刷新英雄数据
    /// </summary>
    private void SetRoleData()
    {
        cfg = ICfgHelper<RoleCfgHelper, RoleCfg>.instance.GetCfg(role.TemplateId);

        view.RefreshView(role,cfg);

        // The main player gets its own model builder, and every other role is built from its model
        // id.
        if (role is tagPlayerData)
        {
            view.model.CreateMainRoleModel();
        }
        else
        {
            view.model.CreateModel(role.ModelID);
        }
        RefreshStrong();

        RefreshEquipView();

        view.ShowAdvanceEffcet(bCanAdvance);

        RoleQualityCfg roleCfg = ICfgHelper<RoleQualityCfgHelper, RoleQualityCfg>.instance.GetCfg(qualityId);

        // Assigning the property to itself re-runs the setter. A preview that is shown but has no
        // config for the new quality is hidden.
        this.bPreEquipShow = bPreEquipShow;
        view.equipPre.RoleQualityCfg = roleCfg;


        RefreshSkillList();
        HeroFetterLogic.Instance.FireData();
    }

    /// <summary>
    /// Redraws the evolution section from the config's risingNumber and the role's star. It does
    /// nothing until cfg, role and view are all set.
    /// </summary>
    public static void RefreshStrong()
    {
        if (CSharpFunctionToLua.Check("RoleLogic", "RefreshStrong"))
        {
            CSharpFunctionToLua.CallLuaFunction("RoleLogic", "RefreshStrong", new object[0]);
            return;
        }
        if (logic.cfg != null && logic.role != null && logic.view != null)
        {
            logic.view.RefreshEvolution(logic.cfg, logic.cfg.risingNumber, logic.role.Star);
        }
    }

    /// <summary>
    /// Replaces the equipment icon list for the config's role id and redraws it with
    /// EquipItemOnClick as the click handler.
    /// </summary>
    public static void RefreshEquipView()
    {
        if (CSharpFunctionToLua.Check("RoleLogic", "RefreshEquipView"))
        {
            CSharpFunctionToLua.CallLuaFunction("RoleLogic", "RefreshEquipView", new object[0]);
            return;
        }
        if (logic.view != null)
        {
            logic.equips = RoleMgr.GetEquipIconDataList(logic.cfg.roleId);
            logic.view.RefreshEquipList(logic.equips, logic.EquipItemOnClick);
        }
    }

    /// <summary>
    /// Floats the stat gains between the previous and current role configs, masks input for 1.5
    /// seconds, and then shows the star panel for the upgraded role. It stops if the view is gone
    /// after the wait.
    /// </summary>
    IEnumerator DealUpgradeStarResult()
    {
        //升星表现效果特殊处理，不向别的界面开放，uuid之类的接口
        RoleCfg beforeCfg = ICfgHelper<RoleCfgHelper, RoleCfg>.instance.GetBeforeConfig(cfg.roleId);
        RoleCfg nextRoleCfg = ICfgHelper<RoleCfgHelper, RoleCfg>.instance.GetCfg(cfg.roleId);
        // Each entry maps an attribute key to its increase and appears as "name + value".
        var attriDic = RoleMgr.GetDiffernetial(nextRoleCfg, beforeCfg);
        foreach (var attri in attriDic)
        {
            string str = GameUtil.GetAttrName(attri.Key) + " + " + attri.Value;
            UIFloatTips.Show(str, 0.5f, Color.green, ViewID.Role, view.modelEvent.transform);
        }

        upgradeStarUUId = role.UUID;
        GuidanceView.ShowAsMask(1.5f);
        yield return new WaitForSeconds(1.5f);
        if (view == null)
            yield break;
        tagRoleData starRole = GameData.Instance.GetRoleDataByUUID(upgradeStarUUId);
        if (starRole != null)
        {
            UIUpgareStar.Show(starRole);
        }
    }

    #region 界面后面显示动效
    /// <summary>
    /// 穿戴装备后面显示属性改变动效
    /// </summary>
    public static void AfterEquipDispare(string activeSkillId = null)
    {
        if (CSharpFunctionToLua.Check("RoleLogic", "AfterEquipDispare"))
        {
            CSharpFunctionToLua.CallLuaFunction("RoleLogic", "AfterEquipDispare", new object[] { activeSkillId });
            return;
        }
        if (logic.view == null)
            return;

        tagRoleData advanceRole = logic.role;
        // If another role is now shown, the advanced role is looked up by the recorded template
        // id.
        if (!logic.role.TemplateId.Equals(advanceRoleId))
        {
            advanceRole = GameData.Instance.GetHeroByTempId(advanceRoleId);
        }

        // The attributes come from the quality before the role's current one.
        RoleQualityCfg preCfg = ICfgHelper<RoleQualityCfgHelper, RoleQualityCfg>.instance.getBeforeConfig(advanceRole.QualityId);

        var dic = ICfgHelper<RoleQualityCfgHelper, RoleQualityCfg>.instance.GetEquipAndQualityAttr(preCfg.id);

        // Runs when the view's after-update motion calls back. It re-resolves the captured role if
        // its template no longer matches advanceRoleId.
        Action recall = () =>
        {
            if (logic.view == null)
                return;
            if (!advanceRole.TemplateId.Equals(advanceRoleId))
            {
                advanceRole = GameData.Instance.GetHeroByTempId(advanceRoleId);
            }
        };
        logic.view.AfterUpdateMotion(recall);
        foreach (var item in dic)
        {
            string str = GameUtil.GetAttrName(item.Key);
            // Attributes whose name resolves to an empty string are not shown.
            if (!str.Equals(string.Empty))
            {
                string value = str + " +" + item.Value;
                UIFloatTips.Show(value, 0.5f, Color.green, logic.view.ID, logic.view.modelEvent.transform);
            }
        }
        RoleAdvanceBaseInfo nextInfo = new RoleAdvanceBaseInfo(advanceRole);
        RoleAdvanceLogic.Show(logic.preAdvanceRole, nextInfo, RoleAdvanceLogic.Ttile.Advance, activeSkillId);
    }
    #endregion
    /// <summary>
    /// A red point shows only when the node has an entry for the shown role's template id. The node
    /// type picks which indicator to set, and other types are ignored.
    /// </summary>
    private void SetRedPointState(InterLayer.RedPointNode node)
    {
        bool isShow = false;
        if (logic.role != null)
        {
            string roleId = logic.role.TemplateId;
            if (node.ContainsKey(roleId))
            { 
                isShow = node.IsShow(roleId);
            }
        }

        if (node.GetNodeType() == RedPointMap.RedPointType.ROLE_WINDOW_ADVANCED)
        {
            view.SetAdvanceHot(isShow);
        }
        else if (node.GetNodeType() == RedPointMap.RedPointType.ROLE_WINDOW_UPGRADE_STAR)
        {
            view.SetEvolutionHot(isShow);
        }
        else if (node.GetNodeType() == RedPointMap.RedPointType.HOME_WINDOW_FIX_EQUIP)
        {
            view.SetFixequipHot(isShow);
        }
    }

    /// <summary>
    /// Called on item bag changes. It recomputes each icon's state in place and redraws the list
    /// without passing a click handler. It does nothing when no view exists.
    /// </summary>
    static void func()
    {
        if (logic.view == null)
            return;
        foreach (var item in logic.equips)
        {
            item.UpdateState();
        }
        logic.view.RefreshEquipList(logic.equips);
    }

    /// <summary>
    /// Reading logic creates the singleton if needed, so the null branch is never reached. The
    /// result is null whenever no role is loaded.
    /// </summary>
    public static tagRoleData GetCurRoleData()
    {
        if (logic != null)
            return logic.role;
        return null;
    }
    #endregion
}
