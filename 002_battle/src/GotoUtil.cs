/*
 * Maps each GoToType value to the call that opens its feature, so other code can jump to a screen
 * by enum alone. GoToView keeps no state; each case hands off to a logic or manager class, either
 * through a static method or through a singleton instance, and then returns. Six of the cases
 * share PVEEntryLogic.GoIntoPveWithLvCheck and differ only in the integer passed. Values without a
 * case fall to default and do nothing.
 */
using UnityEngine;

/// <summary>
/// 跳转工具类
/// </summary>
public class GotoUtil
{
    /// <summary>
    /// 跳转到对应模块
    /// </summary>
    /// <param name="goToType"></param>
    public static void GoToView(GoToType goToType)
    {
        switch (goToType)
        {
            case GoToType.TO_COPY:
                MainCopyLogic.ShowNormalCopyView();
                break;
            case GoToType.TO_ELITE_COPY:
                MainCopyLogic.ShowEliteCopyView();
                break;
            case GoToType.TO_GAMBLE:
                GambleCity.instance.Show();
                break;
            case GoToType.TO_TOWER:
                // The integer is the only difference between the TO_TOWER, TO_JBZD, TO_LQSG,
                // TO_CELESTAL, TO_BATTLE_TOWER and TO_WARFARE cases, so changing it sends the
                // player to a different PVE entry; every one of these cases passes null as the
                // second argument.
                PVEEntryLogic.GoIntoPveWithLvCheck(5, null);
                break;
            case GoToType.TO_RECHARGE:
                VipLogic.Instance.ShowView(eChargeEntranceType.Charge);
                break;
            case GoToType.TO_JBZD:
                PVEEntryLogic.GoIntoPveWithLvCheck(3,null);
                break;
            case GoToType.TO_LQSG:
                PVEEntryLogic.GoIntoPveWithLvCheck(2, null);
                break;
            case GoToType.TO_CELESTAL:
                PVEEntryLogic.GoIntoPveWithLvCheck(4, null);
                break;
            case GoToType.TO_BATTLE_TOWER:
                PVEEntryLogic.GoIntoPveWithLvCheck(7, null);
                break;
            case GoToType.TO_WARFARE:
                PVEEntryLogic.GoIntoPveWithLvCheck(6, null);
                break;
            case GoToType.TO_HERO:
                RoleLogic.Show(null);
                break;
            case GoToType.TO_ARENA:
                ArenaMgr.instance.EnterArenaMainView();
                break;
            case GoToType.TO_TOWER_STORE:
                // The secret-store case makes the same call, with true as well; only the
                // eStoreType differs.
                StoreMgr.instance.ShowStoreView(eStoreType.Tower, true);
                break;
            case GoToType.TO_GROUP:
                GroupMainLogic.ShowGuildEntry();
                break;
            case GoToType.TO_MAGICWEAPON:
                MagicMainLogic.Show();
                break;
            case GoToType.TO_STRENGTHEN:
                // Reads NSGameData.GameData.MainRole at call time, so it needs the main role
                // loaded before this case is used.
                SpriteAttachMainLogic.Instance.ShowView(NSGameData.GameData.MainRole.UUID);
                break;
            case GoToType.TO_FRIEND:
                UIFriendLogic.Show();
                break;
            case GoToType.TO_BUYPOWER:
                // Unlike the other cases this opens no view here; it only sends a
                // SERVICE_BUY_POWER request through NetMsg_Main.
                NetMsg_Main.sendMainMsg(MainService.EMainServiceType.SERVICE_BUY_POWER);
                break;
            case GoToType.TO_POWER_RANK:
                UIRankingLogic.instance.GotoRanking(eRankingType.TEAM_FIGHTING_ALL);
                break;
            case GoToType.TO_ARENA_RANK:
                RankingUtils.OpenRankingByCareer();
                break;
            case GoToType.TO_SECRET_STORE:
                StoreMgr.instance.ShowStoreView(eStoreType.Secret, true);
                break;
            case GoToType.TO_HERO_SKILL:
                RoleLogic.ShowSkillTag();
                break;
            case GoToType.TO_HERO_FETTER:
                RoleLogic.ShowFetterTag();
                break;
            case GoToType.TO_FIXEQUIP:
                FixEquipMainLogic.Instance.Show(false,null);
                break;
            case GoToType.TO_TAOIST:
                TaoistMagic.TaoistDataMgr.TaoistLogic.ShowTaoistView();
                break;
            case GoToType.TO_INLAY:
                InlayLogic.show(null);
                break;
            case GoToType.TO_FASHION:
                FashionMgr.FashionLogic.ShowFashionView();
                break;
            case GoToType.TO_SEVEN_DAY_GIFT:
                UIDailyGifLogic.Show(false);
                break;
            case GoToType.TO_EvilBaoArrive:
                ShenGongBaoLogic.Show();
                break;
            // A GoToType value with no case here is ignored, so a new destination needs its own
            // case before it does anything.
            default:
                break;
        }
    }
}
