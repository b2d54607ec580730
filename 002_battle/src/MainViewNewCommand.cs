/*
 * Routes the main screen's button clicks, each sent as a message whose body string names the
 * button, to the call that opens the matching screen or sends the matching request. Some cases
 * first raise an Entrance event with a ViewID before showing the view. Others go ahead only when
 * OpenLevelLimitHelper.CheckOpenByInt passes for that feature's id string, and do nothing
 * otherwise. A body string that matches no case is ignored, since the switch has no default.
 */
using UnityEngine;
using GameFramework;

public class MainViewNewCommand : ControllerCommand {
    public MainViewNewCommand() {
    }
    public override void Execute(IMessage message) {
        // The message body is turned to a string and matched exactly, so a button rename must also
        // change its case label here.
        switch (message.Body.ToString()) {
            case "OnClickBtnBattle":
                UIEventSystem.UIEventMgr.Raise(EntranceEvent.Entrance.ToString(), ViewID.MainView);
                // Sweep item info is cleared before the normal copy view opens.
                CopySweepItemInfo.Clear();
                MainCopyLogic.ShowNormalCopyView();
                break;
            case "OnClickBtnBackPack":
                // Raises the entrance event and opens the bag only when the level check passes;
                // otherwise the click has no effect.
                if(OpenLevelLimitHelper.instance.CheckOpenByInt("1")) {
                    UIEventSystem.UIEventMgr.Raise(EntranceEvent.Entrance.ToString(), ViewID.UIItemBag);
                    ItemBagLogic.ShowBagView();
                }
                break;
            case "OnClickBtnTaoist":
                TaoistMagic.TaoistDataMgr.TaoistLogic.ShowTaoistView();
                break;
            case "OnClickBtnMagic":
                MagicMainLogic.Show();
                break;
            case "OnClickBtnNotice":
                NoticeMainLogic.ShowNoticeFromClickEvent();
                break;
            case "OnClickBtnSetUp":
                UISystemSettingWin.Show();
                break;
            case "OnClickBtnFashion":
                FashionMgr.FashionLogic.ShowFashionView();
                break;
            case "OnClickBtnEmail":
                UIEmailLogic.instance.Show();
                break;
            case "OnClickBtnGroup":
                GroupMainLogic.ShowGuildEntry();
                break;
            case "OnClickBtnFriend":
                UIFriendLogic.Show();
                break;
            case "OnClickBtnTask":
                if (OpenLevelLimitHelper.instance.CheckOpenByInt("26")) {
                    UIEventSystem.UIEventMgr.Raise(EntranceEvent.Entrance.ToString(), ViewID.Task);
                    TaskView.Show();
                }
                break;
            case "OnClickBtnRole":
                UIEventSystem.UIEventMgr.Raise(EntranceEvent.Entrance.ToString(), ViewID.Role);
                RoleListLogic.Show();
                break;
            case "OnClickBtnRanking":
                UIRankingLogic.instance.Show();
                break;
            case "OnClickBtnShenGongBao":
                ShenGongBaoLogic.Show();
                break;
            case "OnClickBtnSign":
                UISignLogic.RequestShowSign();
                break;
            case "OnClickBtnStore":
                StoreMgr.instance.ShowStoreView(eStoreType.General);
                break;
            case "OnClickBtnGamble":
                GambleCity.instance.Show();
                break;
            case "OnClickBtnFortuneCat":
                FortuneCatLogic.Instance.ShowView();
                break;
            case "OnClickBtnLoginReward":
                ActivityMainLogic.Instance.Show();
                break;
            case "OnClickBtnActivity":
                UIEventSystem.UIEventMgr.Raise(EntranceEvent.Entrance.ToString(), ViewID.FrshAct);
                FrshActLoigc.Show();
                break;
            case "OnClickBtnSevenDays":
                UIDailyGifLogic.Show();
                break;
            case "OnClickBtnFirstRecharge":
                // A player already at VipView.MAX_VIP is sent to GambleCity instead. Anyone else
                // sees the privilege page for the next level, so VIP 3 opens level 4.
                if (NSGameData.GameData.MainRole.Vip == VipView.MAX_VIP) {
                    GambleCity.instance.Show();
                } else {
                    VipLogic.Instance.ShowVipPrivilegeView(NSGameData.GameData.MainRole.Vip + 1);
                }
                break;
            case "OnClickBtn_Strong":
                FightUpDataMgr.UIFightUpMainViewLogic.Show();
                break;
            case "OnClickBtnPreferential":
                PrecisionMarketMainLogic.Show();
                break;
            case "OnClickBtnLittleHelper":
                UIMainView.AssistantMgr.GoToCurrentFunc();
                break;
            case "OnClickBtnHead":
                // The head button sends a settings request with type 5 and the given text label
                // instead of opening a view directly.
                NetMsg_Setting.SendMsgSettingRequestByInt(5, "获取信息");
                break;
            case "OnClickBtnVip":
                VipLogic.Instance.ShowViewByInt(1);
                break;
            case "OnClickBtnExercise":
                if (OpenLevelLimitHelper.instance.CheckOpenByInt("60")) {
                    PVEEntryLogic.show();
                }
                break;
            case "OnClickBtnArena":
                if (OpenLevelLimitHelper.instance.CheckOpenByInt("21")) {
                    UIPVPEntry.Show(false);
                }
                break;
            case "OnClickBtnFormation":
                MainViewEmbattleLogic.ShowView();
                break;
            case "OnClickBtnUnlock":
                UnlockFuncLogic.OnUnlockClickMainView();
                break;
            case "OnClickBtnLimit":
                ActivityLimitHeroLogic.Instance.ShowView();
                break;
            case "OnClickBtnRandomBoss":
                // The first callback opens the random boss main view, and the second raises an
                // event to recheck that button's state.
                NetMsg_RandomBoss.SendEntryView(() => {
                    RBMainLogic.Show();
                }, () => {
                    UIEventSystem.UIEventMgr.Raise(NetMsg_RandomBossEvent.CheckRandomBossBtnState.ToString());
                });
                break;
            case "OnClickBtnGroupCompetition":
                GCompMainLogic.Instance.ShowView();
                break;
            case "OnClickBtnWorldBoss":
                WBMainViewLogic.showView();
                break;
            case "OnClickBtnEveryRecharge":
                UINoticeLogic.ShowEveryChargeActi();
                break;
            case "OnClickBtnRechargeReward":
                UINoticeLogic.ShowChargeRewardActi();
                break;
            case "OnClickBtnInlay":
                InlayLogic.show(NSGameData.GameData.MainRole.TemplateId);
                break;
            // Raises an update for the group-competition icon instead of opening a screen.
            case "BtnGroupCompetitionParent":
                UIEventSystem.UIEventMgr.Raise(eGCompMainIcon.UpdateComponent.ToString());
                break;
            case "openHonourShop":
                // Opens the same store view as OnClickBtnStore, with the honour store type.
                StoreMgr.instance.ShowStoreView(eStoreType.Honour);
                break;
        }
    }
}
