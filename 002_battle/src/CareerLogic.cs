/*
 * Runs the career and sex change screen through one shared static instance. Show opens the view,
 * wires the toggle and button callbacks, and InitData seeds the selection from a snapshot of the
 * main role. Each toggle change goes through dataChange, which builds a fresh CareerData that the
 * view renders and that prices the confirmation. Confirming either sends a first career choice or,
 * after a yes/no box showing the cost, sends the change request. On success, succeedChange shows
 * the before and after states, returns equipment materials as rewards, re-initializes the screen
 * and fires RoleModelChangedNotification.
 */
using CONFIG_RewardInfoCfg;
using FP;
using NSGameData;
using UnityEngine;
using System;
using System.Collections.Generic;
using GameFramework;
using MultiTasks;

public class CareerLogic
{
    private CareerView view;
    private eCareerType career;
    private CareerData data;
    private RoleAdvanceBaseInfo role;
    private eSex sex = eSex.None;

    /// <summary>
    /// Subscribers reach this stream through RoleModelChangedNotification; it fires only at the end
    /// of succeedChange.
    /// </summary>
    private FRP.EventStreamPower<object> roleModelChanged = FRP.EventStream.Create<object>();

    public static FRP.IEventStream<object> RoleModelChangedNotification
    {
        get { return logic.roleModelChanged; }
    }


    /// <summary>
    /// Every static entry point works on this one instance, so the view, the role snapshot and the
    /// selection persist between openings.
    /// </summary>
    private static CareerLogic logic = new CareerLogic();

    public static void Show(UICareerType type)
    {
        // When a Lua override is registered under this name, it replaces the whole method and none
        // of the C# steps run. succeedChange, OnChangeSuccess and CheckForceSelectCareer follow
        // the same pattern.
        if (CSharpFunctionToLua.Check("CareerLogic", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("CareerLogic", "Show", new object[] { type });
            return;
        }

        // The view is replaced only when the career view is not already showing, but the events
        // are re-bound and the data re-initialized either way.
        if (!UIManager.Instance.IsOnShowing(ViewID.Career))
            logic.view = CareerView.ShowView();
        logic.ActiveEvents();
    }

    void ActiveEvents()
    {
        view.closeBtnOnClick = delegate() { UIManager.Instance.CloseView(view); };
        view.sureOnClick = sureOnClick;
        view.SexToggleOnChange = SexToggleOnChange;
        view.CareerToggleOnChange = CareerToggleOnChange;
        view.BindEvents();
        InitData();
    }

    private void CareerToggleOnChange(eCareerType career, bool value)
    {
        // Toggles report both selection and deselection; only the newly selected one updates
        // state.
        if (!value)
            return;

        this.career = career;
        dataChange(sex, career);
    }

    void SexToggleOnChange(eSex sex, bool value)
    {
        if (!value)
            return;
        this.sex = sex;
        if (view != null)
        {
            view.sexOnChange(sex);
        }
        dataChange(sex, career);
    }

    void InitData()
    {
        if (view)
        {
            role = new RoleAdvanceBaseInfo(GameData.MainRole);
            career = role.career;
            sex = role.sex;
            // A main role with no career has not yet made its first career choice.
            bool isFromRookie = (career == eCareerType.None);
                    
            if (isFromRookie)
            {
                // Next(1, 5) returns 1 to 4 inclusive, so the screen preselects one of those four
                // career values at random.
                career = (eCareerType)new System.Random().Next(1, 5);

                view.sexOnChange(sex);
            }
            else
            {
                view.setCurCareer(role.career);
                view.SexToggle(sex);
            }
            view.CareerToggle(career);
            view.InitViewBtnState();
            // Building the data here means the view has something to render before any toggle is
            // touched.
            dataChange(sex, career);
        }
    }

    void sureOnClick()
    {
        // Reads the live main role rather than the snapshot in role.
        bool isFromRookie = (NSGameData.GameData.MainRole.Career == eCareerType.None);
        if (isFromRookie)   //选择职业原画
        {
            if (view == null)
            {
                view.sureBtnEnable = true;
            }

            NetMsg_RoleInfo.SendSelectCareerRole((int) career);
        }
        else
        {
            string msg = string.Empty;
            // Picks a config key by what changed. The last key covers both fields differing, and
            // it is also used when neither differs.
            if (career == role.career && sex != role.sex)
            {
                msg = "64"; //只改变 性别要有花费
            }
            else if (career != role.career && sex == role.sex)
            {
                msg = "65"; //只改变 职业要有花费
            }
            else
            {
                msg = "66"; //两个都便要花费
            }

            msg = ChineseCfgHelper.instance.GetString(msg);

            // Puts the current cost into the "[1]" placeholder, so a cost of 200 turns "[1]" into
            // "200".
            msg = msg.Replace("[1]", data.needCost.ToString());

            UIMsgBox.Show(msg, ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("115").Text,
            eMsgBoxType.MB_YESNO, sureClickBack);
        }
    }

    void sureClickBack(eMsgBoxType nType)
    {
        if (nType == eMsgBoxType.MB_YES)
        {
            if (GameUtil.checkEnoughByType(eSpecialItemId.Gold, data.needCost))
                return;

            // The button stays disabled after the request until dataChangeAndRefreshUI runs again;
            // that happens through InitData after a successful change.
            view.sureBtnEnable = false;
            NetMsg_RoleInfo.SendChangeRole(career, sex);
        }
    }

    void dataChangeAndRefreshUI(eSex sex)
    {
        if (view == null)
            return;
        // The sure button is enabled exactly when the selection equals the snapshot role's sex and
        // career.
        view.sureBtnEnable = (sex == role.sex && career == role.career);
        view.RefreshView(data);
    }

    void dataChange(eSex sex, eCareerType career)
    {
        CareerData data = new CareerData();
        data.sex = sex;
        data.career = career;
        // The config is chosen by the selected sex and career together with the snapshot role's
        // star.
        var cfg = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetCfg(sex, career, role.star);

        List<string> ids = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetSkill(cfg.roleId);

        data.modelId = cfg.modelId;
        // Skill levels come from the hero's own stored skills, while ids come from the target role
        // config, so each kept skill maps by its Order onto the new config's skill id.
        var skillList = GameData.Instance.GetHeroSkillList(role.uuid);
        data.setSkills(ids, skillList);

        // The field is replaced only after the new data is fully built.
        this.data = data;
        dataChangeAndRefreshUI(sex);
    }

    public static void succeedChange()
    {
        if (CSharpFunctionToLua.Check("CareerLogic", "succeedChange"))
        {
            CSharpFunctionToLua.CallLuaFunction("CareerLogic", "succeedChange", new object[0]);
            return;
        }

        if(logic.view == null)
        {
            return;
        }
        // The order matters here. The after snapshot and the unchanged logic.role are compared
        // first, and only then does OnChangeSuccess call InitData, which overwrites role.
        var after = new RoleAdvanceBaseInfo(GameData.MainRole);

        RoleAdvanceSucceedLogic.Show(logic.role, after, RoleAdvanceSucceedLogic.Ttile.Career);

        OnChangeSuccess();

        RoleLogic.UpdateRole(GameData.MainRole.TemplateId, true);

        ((FRP.IEventStreamSink<object>)logic.roleModelChanged).Fire();
    }

    /// <summary>
    /// 改变职业或者性别成功后，可能有装备要退换，退换材料，需要增加提示
    /// </summary>
    public static void OnChangeSuccess()
    {
        if (CSharpFunctionToLua.Check("CareerLogic", "OnChangeSuccess"))
        {
            CSharpFunctionToLua.CallLuaFunction("CareerLogic", "OnChangeSuccess", new object[0]);
            return;
        }

        // Starts from the materials computed for the pre-change equipment.
        var equipReturnItemDic = RoleMgr.backAdvanceMate(logic.role.equips);

        bool isChanged = false;
        var cfgsBefore = ICfgHelper<RoleQualityCfgHelper, RoleQualityCfg>.instance.GetEquipList(logic.role.qualityId);
        var cfgsAfter = ICfgHelper<RoleQualityCfgHelper, RoleQualityCfg>.instance.GetEquipList(GameData.MainRole.QualityId);
        // Compares the old and new equipment type lists slot by slot; the first mismatch marks the
        // equipment as changed.
        for (int i = 0; i < cfgsBefore.Count; i++)
        {
            //转职之后武器着装的类型不一样了，会把之前穿着装备退换
            if (!cfgsBefore[i].Equals(cfgsAfter[i]))
            {
                isChanged = true;
                break;
            }
        }

        if (isChanged)
        {
            // When the types differ, each old equipment's ModelId is added with a count of 1.
            foreach (var item in logic.role.equips)
            {
                equipReturnItemDic.Add(item.ModelId, 1);
            }
        }

        //加入到奖励物品中去
        if (equipReturnItemDic != null && equipReturnItemDic.Count > 0)
        {
            List<TagItemInfo> rewardItems = new List<TagItemInfo>();
            foreach (var keyValue in equipReturnItemDic)
            {
                TagItemInfo item = new TagItemInfo();
                item.itemID = keyValue.Key;
                item.itemNum = keyValue.Value;
                rewardItems.Add(item);
            }
            ShowRewardLogic.ShowRewardView(RewardInfoCfg.RewardID.SelectCareer, rewardItems, true);
        }

        // Re-reads the updated main role, so the snapshot and the selection reflect the new career
        // and sex.
        logic.InitData();
    }

    /// <summary>
    /// 检查的职业的转职的角色是否可选择职业
    /// </summary>
    /// <returns></returns>
    public static bool CheckForceSelectCareer()
    {
        if (CSharpFunctionToLua.Check("CareerLogic", "CheckForceSelectCareer"))
        {
            object result = CSharpFunctionToLua.CallLuaFunction("CareerLogic", "CheckForceSelectCareer", new object[0]);
            return (bool)CSharpFunctionToLua.ConvertReturnValue(result, "bool");
        }

        // With RookieFlag 1 and level 10, the forced screen opens and the method returns true; at
        // level 9, it returns false without showing anything.
        if (GameData.MainRole.RookieFlag <= 1 && GameData.MainRole.Level >= 10)
        {
            //说明该角色可以选择职业
            Show(UICareerType.Force);
            return true;
        }
        return false;
    }
}
