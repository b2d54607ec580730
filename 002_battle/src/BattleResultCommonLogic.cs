/*
 * Static handlers for leaving a battle result screen and for filling its reward scroll view. Every
 * method first asks CSharpFunctionToLua whether a Lua function is registered under this class and
 * method name. If one is, the method forwards its arguments there and returns, so the C# body runs
 * only when no Lua function is registered. The four leave callbacks return to the main scene
 * without restoring earlier views and then open a follow-up screen. The two builders add one card
 * per player hero and one icon per reward item under the given parent.
 */
using GameFramework;
using System.Collections.Generic;
using UnityEngine;

public class BattleResultCommonLogic
{
    public static void LeaveForTwoCallback()
    {

        if (CSharpFunctionToLua.Check("BattleResultCommonLogic", "LeaveForTwoCallback"))
        {
            CSharpFunctionToLua.CallLuaFunction("BattleResultCommonLogic", "LeaveForTwoCallback");
            return;
        }

        // The role list is not opened directly but from the callback handed to
        // BackMainSceenNoRecoverView.
        MainCityOpenWindow.BackMainSceenNoRecoverView(() =>
        {
            RoleListLogic.Show();
        });
    }

    public static void LeaveForThreeCallback()
    {
        if (CSharpFunctionToLua.Check("BattleResultCommonLogic", "LeaveForThreeCallback"))
        {
            CSharpFunctionToLua.CallLuaFunction("BattleResultCommonLogic", "LeaveForThreeCallback");
            return;
        }
        MainCityOpenWindow.BackMainSceenNoRecoverView(() =>
        {
            RoleListLogic.Show();
        });
    }

    public static void LeaveForFourCallback()
    {
        if (CSharpFunctionToLua.Check("BattleResultCommonLogic", "LeaveForFourCallback"))
        {
            CSharpFunctionToLua.CallLuaFunction("BattleResultCommonLogic", "LeaveForFourCallback");
            return;
        }
        MainCityOpenWindow.BackMainSceenNoRecoverView(() =>
        {
            // Unlike the One, Two and Three callbacks, which open the role list, this one opens
            // MagicMainLogic.
            MagicMainLogic.Show();
        });
    }

    public static void LeaveForOneCallback()
    {
        if (CSharpFunctionToLua.Check("BattleResultCommonLogic", "LeaveForOneCallback"))
        {
            CSharpFunctionToLua.CallLuaFunction("BattleResultCommonLogic", "LeaveForOneCallback");
            return;
        }
        MainCityOpenWindow.BackMainSceenNoRecoverView(() =>
        {
            RoleListLogic.Show();
        });
    }

    // 佣兵 
    public static void AddHerosToScrollView(CopyCfg copyCfg, BattleClearingData battleClearingData, GameObject parent)
    {
        if (CSharpFunctionToLua.Check("BattleResultCommonLogic", "AddHerosToScrollView"))
        {
            CSharpFunctionToLua.CallLuaFunction("BattleResultCommonLogic", "AddHerosToScrollView", copyCfg, battleClearingData, parent);
            return;
        }

        // Only entries in the player camp whose type is Hero produce a card; every other hurt
        // entry is passed over.
        for (int i = 0; i < battleClearingData.hurtValues.Count; i++)
        {
            HurtValue hurtValue = battleClearingData.hurtValues[i];
            if (hurtValue.m_Camp == BattleCommon.ePlayerCamp.Player && hurtValue.m_PlayerType == BattleCommon.ePlayerType.Hero)
            {
                string resId = hurtValue.roleId;
                var roleId = resId;
                CONFIG_role.RoleCfg roleCfg = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetCfg(roleId);
                // heroOld comes from the battle's own team data, looked up by template id, while
                // hero comes from the global game data, looked up by uuid.
                battle.BattleRoleData heroOld = battle.BattleRoleControl.Instance.GetOurTeamRoleDataWithTemplateId(roleId);
                tagRoleData hero = NSGameData.GameData.Instance.GetHeroByUUId(hurtValue.uuid);
                // A hero missing from game data is skipped without logging, and the loop moves on
                // to the next entry.
                if (hero == null)
                    continue;
                LevelCfg levelCfg = ICfgHelper<LevelCfgHelper, LevelCfg>.instance.GetLevelCfg(hero.Level, true);
                // When any lookup fails, the error is logged with the role id and the whole method
                // returns. Cards for later heroes in hurtValues are then not added.
                if (roleCfg == null || heroOld == null || hero == null || levelCfg == null)
                {
                    UnityEngine.Debug.LogError(string.Format("BattleResultCommonLogic::SetHeroInfo 佣兵错误 ID = {0}", roleId));
                    return;
                }

                HeroBattleClearVo vo = new HeroBattleClearVo();
                vo.copyCfg = copyCfg;
                vo.heroCfg = roleCfg;
                vo.heroOld = heroOld;
                vo.hero = hero;
                vo.levelCfg = levelCfg;

                // Each card is a new part. Init attaches it under parent before UpdateData fills
                // it from the vo.
                HeroBattleClearPart item = new HeroBattleClearPart();
                item.Init(parent);
                item.UpdateData(vo);
            }
        }
    }
    
    /// <summary>
    /// 装备与道具道具
    /// </summary>
    public static void AddItemsToScrollView(CopyCfg copyCfg, BattleClearingData battleClearingData, GameObject parent, bool show = true)
    {
        // Checks and calls the Lua function named AddItemsToScrollView, passing the extra show
        // flag.
        if (CSharpFunctionToLua.Check("BattleResultCommonLogic", "AddItemsToScrollView"))
        {
            CSharpFunctionToLua.CallLuaFunction("BattleResultCommonLogic", "AddItemsToScrollView", copyCfg, battleClearingData, parent, show);
            return;
        }

        // Items are read from BattleDataMgr's battle item list; the passed battleClearingData is
        // not used by this path.
        List<TagItemInfo> items = BattleDataMgr.Instance.GetBattleItem();
        int count = items.Count;
        for (int i = 0; i < count; i++)
        {
            TagItemInfo info = items[i];
            if (info != null)
            {
                var icon = PartItemIcon.GetItemIcon(parent.transform, true, true);
                // Icons are named by their list index, so null entries leave gaps; for items [a,
                // null, b] the icons are named "0" and "2".
                icon.gameObject.name = i.ToString();
                icon.bPressShowTip = true;
                icon.SetData(info.itemID, info.itemNum, false);

                // When show is false the icons are still created and filled, but left inactive.
                icon.gameObject.SetActive(show);
            }
        }
    }
}
