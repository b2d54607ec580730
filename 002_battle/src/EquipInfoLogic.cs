/*
 * Controls an equipment detail popup through one static EquipInfoLogic instance that all static
 * entry points share. Each static entry and each view event first checks whether a Lua function of
 * the same name is registered; if one is, it hands the call over and stops. Show stores the role
 * and item, restarts EquipComposeLogic.pathList with this item's id and opens the view.
 * ActiveEvent then wires callbacks and picks the button type, which also sets showGain or
 * showCompose, and attaches the matching gain or compose component. EquipOnClick acts on that
 * button type: it shows gain paths, closes the view or sends a wear request.
 */
using UnityEngine;
using GameFramework;

public class EquipInfoLogic
{
    #region Logic

    /// <summary>
    /// Button modes are chosen by GetBtnType from the item's state; EquipOnClick acts only on
    /// GetPath, OK and Wear.
    /// </summary>
    public enum EquipBtnType
    {
        OK,//确定，只一个按钮时的状态
        GetPath,//获得途径
        Gray_Wear,//灰色（不可在这里穿戴）穿戴按钮（不用了）
        Wear,//绿色（可在这里穿戴）穿戴按钮
        Compose,//合成，点击合成
    }

    public enum ComponentType
    {
        ItemGain,//装备获取途径
        Compose,//装备合成界面
    }

    private EquipInfoView view;
    private tagRoleData role;
    private EquipIconData equipItem;
    private bool showCompose = false;
    /// <summary>
    /// Set by GetBtnType or EquipOnClick and reset by ActiveEvent before each button choice.
    /// </summary>
    public static bool showGain = false;
    public static bool tweenEnable = false;//3D动画
    /// <summary>
    /// Single shared instance whose fields the static methods read and write, so one item's details
    /// are tracked at a time.
    /// </summary>
    private static EquipInfoLogic logic = new EquipInfoLogic();
    #endregion

    #region StaticFunction

    /// <summary>
    /// 显示装备详情界面
    /// </summary>
    /// <param name="role">人物角色，具有人物唯一标识Id，当穿戴时，确定穿戴到哪个人物上</param>
    /// <param name="equipItem">物品Item</param>
    public static void Show(tagRoleData role, EquipIconData equipItem)
    {
        // When Lua provides Show, it takes the whole call and nothing below runs.
        if (CSharpFunctionToLua.Check("EquipInfoLogic", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("EquipInfoLogic", "Show", new object[] { role, equipItem });
            return;
        }


        logic.role = role;
        logic.equipItem = equipItem;
        // The path list restarts with just this item's id.
        EquipComposeLogic.pathList.Clear();
        EquipComposeLogic.pathList.Add(equipItem.id);

        tweenEnable = true;
        // If the view is already showing, only the stored role and item change here. Otherwise the
        // view is opened with ActiveEvent as its callback, and the setup also runs at once on the
        // returned view.
        if (!UIManager.Instance.IsOnShowing(ViewID.EquipInfo))
        {
            logic.view = UIManager.Instance.ShowView<EquipInfoView>(ViewID.EquipInfo, ActiveEvent);
            ActiveEvent();
        }
    }

    public static void ActiveEvent(View activeView)
    {
        if (CSharpFunctionToLua.Check("EquipInfoLogic", "ActiveEvent"))
        {
            CSharpFunctionToLua.CallLuaFunction("EquipInfoLogic", "ActiveEvent", new object[] { activeView });
            return;
        }
        // Callback form: stores the view handed back by the UI manager, then runs the shared
        // setup.
        logic.view = activeView as EquipInfoView;
        ActiveEvent();
    }

    private static void ActiveEvent()
    {
        // Without a view, the setup stops after logging an error.
        if (logic.view == null)
        {
            GameDebug.LogError("EquipInfoLogic ActiveEvent----------load view fail");
            return;
        }

        logic.view.EquipOnClick = logic.EquipOnClick;
        // Flags are cleared before GetBtnType because that call sets them. The checks below then
        // pick the gain panel first, the compose panel second, or otherwise a position reset.
        logic.showCompose = false;
        showGain = false;

        logic.view.btnType = logic.GetBtnType(logic.equipItem);
        logic.view.RemoveAllComponents();
        logic.view.SetOnShowViewEvent(logic.OnShowViewEvent);
        logic.view.SetHideViewEvent(logic.HideViewEvent);
        logic.view.RefreshView(logic.role.Level, logic.equipItem);

        if (showGain)
        {
            CopySweepItemInfo.UpdateData(logic.equipItem.id, 1);
            logic.view.AddComponent(ComponentType.ItemGain, logic.equipItem.id);
        }
        else if (logic.showCompose)
        {
            logic.view.AddComponent(ComponentType.Compose, logic.equipItem.id);
        }
        else
        {
            logic.view.ResetViewPosition();
        }
    }

    /// <summary>
    /// 获取按钮类型
    /// </summary>
    /// <param name="equip"></param>
    /// <returns></returns>
    private EquipBtnType GetBtnType(EquipIconData equip)
    {
        EquipItemState state = equip.state;
        EquipBtnType type = EquipBtnType.OK;
        // Reads the stored equipItem's state. Can-wear states give Wear, and compose states set
        // showCompose. MateAvailable composes when ComposeMgr allows it and shows gain paths
        // otherwise. NotEnough shows gain paths, and every other state gives OK.
        switch (equipItem.state)
        {
            case EquipItemState.Green_CanWear:
            case EquipItemState.Gray_CanWear:
                type = EquipBtnType.Wear;
                break;
            case EquipItemState.Green_CanCompose:
            case EquipItemState.Gray_CanCompose:
            case EquipItemState.NotEnoughCompose:
                showCompose = true;
                type = EquipBtnType.Compose;
                break;
            case EquipItemState.MateAvailable:
                if (ComposeMgr.instance.CheckEquipCompose(equip.id))
                {
                    showCompose = true;
                    type = EquipBtnType.Compose;
                    break;
                }
                showGain = true;
                type = EquipBtnType.GetPath;
                break;
            case EquipItemState.NotEnough:
                type = EquipBtnType.GetPath;
                showGain = true;
                break;
            default:
                type = EquipBtnType.OK;
                break;
        }
        return type;
    }

    /// <summary>
    /// 穿戴成功的处理
    /// </summary>
    public static void SucceedWear()
    {
        if (CSharpFunctionToLua.Check("EquipInfoLogic", "SucceedWear"))
        {
            CSharpFunctionToLua.CallLuaFunction("EquipInfoLogic", "SucceedWear", new object[0]);
            return;
        }
        // Also used by the OK button and BlankAreaClicked to close the stored view.
        UIManager.Instance.CloseView(logic.view, null);
    }

    /// <summary>
    /// 点击装备获取界面背景
    /// </summary>
    public static void BlankAreaClicked()
    {
        if (CSharpFunctionToLua.Check("EquipInfoLogic", "BlankAreaClicked"))
        {
            CSharpFunctionToLua.CallLuaFunction("EquipInfoLogic", "BlankAreaClicked", new object[0]);
            return;
        }
        // Sweep item info is cleared before the view closes.
        ClearData();
        SucceedWear();
    }

    /// <summary>
    /// 清空数据
    /// </summary>
    static void ClearData()
    {
        CopySweepItemInfo.Clear();
    }
    #endregion

    void EquipOnClick()
    {
        // GetPath adds the gain component only once, since later clicks find it in
        // view.components. OK closes the view, and Wear sends a request for role.UUID and the
        // item's equipIndex. Compose and Gray_Wear take no action here.
        switch (view.btnType)
        {
            case EquipBtnType.GetPath:
                if (!view.components.ContainsKey(ComponentType.ItemGain))
                {
                    showGain = true;
                    tweenEnable = true;
                    CopySweepItemInfo.UpdateData(equipItem.id, 1);
                    view.AddComponent(ComponentType.ItemGain, equipItem.id);
                }
                break;
            case EquipBtnType.OK:
                SucceedWear();
                break;
            case EquipBtnType.Wear:
                NetMsg_Equip.SendWearEquipment(role.UUID, equipItem.equipIndex);
                break;
        }
    }

    /// <summary>
    /// 刷新装备界面的显示
    /// </summary>
    public static void RefreshEquipBtn()
    {
        if (CSharpFunctionToLua.Check("EquipInfoLogic", "RefreshEquipBtn"))
        {
            CSharpFunctionToLua.CallLuaFunction("EquipInfoLogic", "RefreshEquipBtn", new object[0]);
            return;
        }
        // Refreshes only while a live view is showing; a destroyed Unity view counts as false in
        // this check.
        if (logic.view && UIManager.Instance.IsOnShowing(ViewID.EquipInfo))
        {
            logic.view.RefreshEquipBtn(logic.equipItem.id);
        }
    }

    #region Event

    public void OnShowViewEvent(EquipInfoView view)
    {
        if (CSharpFunctionToLua.Check("EquipInfoLogic", "OnShowViewEvent"))
        {
            CSharpFunctionToLua.CallLuaFunction("EquipInfoLogic", "OnShowViewEvent", new object[] { view });
            return;
        }
        // ShowBackDepth runs only for a live view.
        if (view)
        {
            EquipComposeLogic.ShowBackDepth();
        }
    }

    public void HideViewEvent(EquipInfoView view)
    {
        if (CSharpFunctionToLua.Check("EquipInfoLogic", "HideViewEvent"))
        {
            CSharpFunctionToLua.CallLuaFunction("EquipInfoLogic", "HideViewEvent", new object[] { view });
            return;
        }
        // The hide event closes the given view through the UI manager.
        if (view)
        {
            UIManager.Instance.CloseView(view, null);
        }
    }
    #endregion
}
