/*
 * Drives the equipment attach screen through one shared static instance that keeps the selected
 * role uuid and the open EquipAttachView, and sends attach requests from that view's buttons. Show
 * and UpdateData first ask CSharpFunctionToLua whether a Lua version is registered; if one is,
 * they hand the call to it and stop. Show checks the open-level gate and stores the role. It opens
 * the view and wires its callbacks through ActiveEvent only when the view is not already showing.
 * The button handlers check gold, coin, remaining experience and chosen materials before calling
 * NetMsg_Equip.
 */
using System.Collections.Generic;
using GameFramework;
using UnityEngine;

public class EquipAttachLogic {

    /// <summary>
    /// The static entry points all work through this one instance, so roleuuid and view persist
    /// from one call to the next.
    /// </summary>
    private static EquipAttachLogic logic = new EquipAttachLogic();

    public EquipAttachView view;
    public static void Show(string roleuuid) {
        if (CSharpFunctionToLua.Check("EquipAttachLogic", "Show")) {
            CSharpFunctionToLua.CallLuaFunction("EquipAttachLogic", "Show", new object[] { roleuuid });
            return;
        }
        if (!OpenLevelLimitHelper.instance.CheckOpenIsTips(eOpenLevelType.EQUIP_ATTACH)) {
            return;
        }
        logic.roleuuid = roleuuid;
        if (!UIManager.Instance.IsOnShowing(ViewID.UIEquipAttach)) {
            // ActiveEvent is passed to ShowView and is also called directly right after, so the
            // callback wiring and the first refresh run here.
            logic.view = EquipAttachView.ShowView(logic.ActiveEvent);
            logic.ActiveEvent(logic.view);
        }
    }

    private string roleuuid;

    public static void UpdateData(bool isRealClick = false, string roleuuid = null) {
        if (CSharpFunctionToLua.Check("EquipAttachLogic", "UpdateData")) {
            CSharpFunctionToLua.CallLuaFunction("EquipAttachLogic", "UpdateData", new object[] { isRealClick, roleuuid });
            return;
        }
        if (logic.view) {
            int index = -1;
            // A non-null roleuuid means a role switch: the stored role is replaced, the chosen
            // materials are cleared and index -1 is sent. Otherwise the view's current equipIndex
            // is kept.
            if (roleuuid != null) {
                logic.roleuuid = roleuuid;
                logic.view.ClearMaterials();
                index = -1;
            } else {
                index = logic.view.equipIndex;
            }

            logic.view.RefreshView(isRealClick, index, logic.roleuuid);
        }
    }

    private void ActiveEvent(View activeView) {
        view = activeView as EquipAttachView;
        // On hide, the role is looked up by the stored uuid and RoleLogic.UpdateRole is called
        // with its template id.
        view.HideView = () =>
        {
            var data = NSGameData.GameData.Instance.GetRoleDataByUUID(roleuuid);
            RoleLogic.UpdateRole(data.TemplateId, false, false);
        };
        view.AttachBtnOnClick = AttachBtnOnClick;
        view.OneKeyAttackBtnOnClick = OneKeyAttackBtnOnClick;
        view.ChooseRoleOnClick = ChooseRoleOnClick;
        view.RefreshView(false, -1, roleuuid);
        view.ClearMaterials();
    }

    private void ChooseRoleOnClick()
    {
        UIEquipAttachChooseRole.Show();
    }

    private void OneKeyAttackBtnOnClick() {
        //特权检查是否允许一键操作
        var enablePrivi = Privilege.PrivilegeDataMgr.CheckIsEnable(Privilege.HeroPrivilegeNames.eOneKey, true);
        if (!enablePrivi) {
            return;
        }
        //金币检查
        if (GameUtil.checkEnoughByType(eSpecialItemId.Gold, view.needGold)) {
            return;
        }
        //是否还有经验提示
        if (view.curCfg.needExp == 0) {
            view.GridSay(EquipAttachView.full_level);
            return;
        }
        //消耗看来只能计算了。
        var msgbox = UIMsgBox.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("871").Text
            + view.needGold + ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("872").Text,
            null, eMsgBoxType.MB_YESNO);
        // The one-key request is sent only when the right button of the yes/no box is clicked,
        // using the equip index and role as they are at click time.
        msgbox.SetRightBtnClickedDelegate(
            (GameObject btn) => {
                NetMsg_Equip.SendOneKeyAttach(view.equipIndex, roleuuid);
            Debug.Log("One strength equip");
        });
    }

    /// <summary>
    /// 强化
    /// </summary>
    void AttachBtnOnClick() {
        var origin = ItemCfgHelper.instance.getHeroEquipCfg(view.curEquipItem.nId);

        //白装检测
        if (origin.quality == 0) {
            view.GridSay(EquipAttachView.white_cannot_attach);
            return;
        }

        //消耗金额检测
        if (GameUtil.checkEnoughByType(eSpecialItemId.Coin, view.needCoin)) {
            return;
        }

        //没经验可加了
        if (view.curCfg.needExp == 0) {
            view.GridSay(EquipAttachView.full_level);
            return;
        }

        //没加材料吧
        if (view.needCoin == 0) {
            view.GridSay(EquipAttachView.select_material);
            return;
        }

        //发送消息
        var mates = new List<EquipService.TagMate>();
        // Each useMaterials entry becomes one TagMate, with the key as id and the value as count.
        foreach (var it in view.useMaterials) {
            var mate = new EquipService.TagMate();
            mate.id = it.Key;
            mate.count = it.Value;
            mates.Add(mate);
        }
        NetMsg_Equip.SendAttach(view.equipIndex, mates, roleuuid);
    }
}
