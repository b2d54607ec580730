/*
 * Controller for the main magic view, kept as one shared instance from SingletonPool so its
 * MagicMainViewData survives between openings. Most public methods first ask CSharpFunctionToLua
 * whether a Lua function exists for this class and method name. If one does, the method forwards
 * its arguments, converts any return value, and skips the C# body. Otherwise button handlers and
 * setters change the view data, and Fire pushes it to the view's UpdateView, which InitViewEvent
 * registers. Setters only change data; UpdateView or a click handler has to fire for the view to
 * change.
 */
using System;
using System.Collections.Generic;
using GameFramework;
using NSGameData;

public class MagicMainLogic
{
    private MagicMainViewData m_ViewData = new MagicMainViewData();

    public static MagicMainLogic Instance()
    {
        return SingletonPool.Get<MagicMainLogic>();
    }

    /// <summary>
    /// Static, so the Lua check uses the type name; when Lua handles the call, the C# view is never
    /// opened.
    /// </summary>
    public static void Show()
    {
        if (CSharpFunctionToLua.Check(typeof(MagicMainLogic).Name, "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction(typeof(MagicMainLogic).Name, "Show");
            return;
        }

        MagicMainView.Show(Instance().InitViewEvent);
    }

    /// <summary>
    /// With reset true, the selection returns to the main role's current magic in the upgrade view
    /// with check-more off; with false, the previous selection is kept. Handlers are wired first so
    /// that Register and Fire render the view at once with complete data.
    /// </summary>
    private void InitViewEvent(MagicMainView view, bool reset)
    {
        if (view)
        {
            view.SetViewOnShowEvent(OnShowViewEvent);
            view.SetViewWillDestroyEvent(ViewWillDestroyEvent);
            view.SetUpgradeBtnEvent(ClickUpgradeBtnEvent);
            view.SetAdvanceBtnEvent(ClickAdvanceBtnEvent);
            view.SetSmeltBtnEvent(ClickSmeltBtnEvent);
            view.SetInheritBtnEvent(ClickInheritBtnEvent);
            view.SetHandbookBtnEvent(ClickHandbookBtnEvent);
            view.SetCloseBtnClickEvent(OnClickCloseBtnEvent);
            if (reset)
                SetViewData();

            m_ViewData.Register(view.UpdateView);
            m_ViewData.Fire();
        }
    }

    public void TackMagicEvent()
    {

    }

    /// <summary>
    /// Builds a preview battle from a fixed copy config, with the main role alone fighting with an
    /// ArmyMagic built from the given model ID and 1. It then enters that copy's level with
    /// GameSceneType.MainCity.
    /// </summary>
    public void OnClickBtnWatch(int magicModelID)
    {
        if (CSharpFunctionToLua.Check(GetType().Name, "OnClickBtnWatch"))
        {
            CSharpFunctionToLua.CallLuaFunction(GetType().Name, "OnClickBtnWatch", magicModelID);
            return;
        }
        var copyCfg = CopyCfgHelper.Instance.GetCopyCfg(194002);
        BattleDataMgr.Instance.SetBattleData(copyCfg, 0);
        var roleList = new List<tagRoleData>();
        var role = GameData.MainRole;
        roleList.Add(role);
        BattleDataMgr.Instance.SetBattleRoleData(roleList, new ArmyMagic(magicModelID, 1));

        BattleDataMgr.Instance.EnterBattle(copyCfg.levelID, GameSceneType.MainCity);
    }

    private void OnClickCloseBtnEvent()
    {
        // Clearing the new-compose set on close removes every New mark the next time the list is
        // drawn.
        m_ViewData.ClearNewComposeData();
    }

    private void OnShowViewEvent(MagicMainView view)
    {
        UpdateView();
    }

    private void ViewWillDestroyEvent()
    {
        // Drops the view data and the MagicViewFactory state together when the view is destroyed.
        m_ViewData.ClearData();
        MagicViewFactory.Instance.Clear();
    }

    public void ClickSelctViewTypeBtn(MagicTypeCfg cfg)
    {
        if (CSharpFunctionToLua.Check(GetType().Name, "ClickSelctViewTypeBtn"))
        {
            CSharpFunctionToLua.CallLuaFunction(GetType().Name, "ClickSelctViewTypeBtn", cfg);
            return;
        }
        // Clicking the already selected type does nothing, so the selection and check-more state
        // survive.
        if (m_ViewData.SelectMagicType == (MagicType)cfg.Id)
        {
            return;
        }
        var magics = MagicUtil.GetUserMagicByType((MagicType)cfg.Id);
        // Selects the first magic of the new type. If that type has none, the old selected magic
        // stays while the type still changes.
        if (magics.Count > 0)
        {
            m_ViewData.SetSelectMagic(magics[0].id);
            var magiccfg = ItemCfgHelper.instance.GetConfig(magics[0].modelId) as MagicCfg;
            // A piece as the first magic forces the upgrade view. This path writes the view data
            // directly and so bypasses the Lua route of SetSelectMagic.
            if (magiccfg.magicType == (int)MagicType.Piece)
            {
                m_ViewData.SetSelectViewType(MagicViewType.UpgradeView);
            }
        }
        m_ViewData.SetSelectMagicType((MagicType)cfg.Id);
        m_ViewData.SetCheckMoreState(false);
        m_ViewData.Fire();
    }

    public void ClickUpgradeBtnEvent()
    {
        if (CSharpFunctionToLua.Check(GetType().Name, "ClickUpgradeBtnEvent"))
        {
            CSharpFunctionToLua.CallLuaFunction(GetType().Name, "ClickUpgradeBtnEvent");
            return;
        }

        // Does nothing while no view is selected; otherwise only the right side is refreshed.
        if (m_ViewData.SeletViewType == MagicViewType.None)
        {
            return;
        }
        m_ViewData.SetOnlyUpdateRightView(true);
        m_ViewData.SetSelectViewType(MagicViewType.UpgradeView);
        m_ViewData.Fire();
    }

    public void ClickAdvanceBtnEvent()
    {
        if (CSharpFunctionToLua.Check(GetType().Name, "ClickAdvanceBtnEvent"))
        {
            CSharpFunctionToLua.CallLuaFunction(GetType().Name, "ClickAdvanceBtnEvent");
            return;
        }
        var lmt = OpenLevelLimitHelper.instance.GetOpenLevelLimitCfg(eOpenLevelType.NEWMAGIC_ADVANCE);
        var level = lmt.minLevel;
        // The check is a strict less-than. With a minimum level of 30, a level 29 role gets the
        // tip with 30 formatted in and nothing changes, while a level 30 role passes.
        if (GameData.MainRole.Level < level)
        {
            UIMsgTips.Show(string.Format(CodeChineseHelper.instance.GetCfg("824").Text, level));
            return;
        }

        // Re-clicking the open view returns without firing.
        if (m_ViewData.SeletViewType == MagicViewType.AdvanceView)
        {
            return;
        }
        m_ViewData.SetOnlyUpdateRightView(true);
        m_ViewData.SetSelectViewType(MagicViewType.AdvanceView);
        m_ViewData.Fire();
    }

    public void ClickSmeltBtnEvent()
    {
        if (CSharpFunctionToLua.Check(GetType().Name, "ClickSmeltBtnEvent"))
        {
            CSharpFunctionToLua.CallLuaFunction(GetType().Name, "ClickSmeltBtnEvent");
            return;
        }
        var lmt = OpenLevelLimitHelper.instance.GetOpenLevelLimitCfg(eOpenLevelType.NEWMAGIC_SMELT);
        var level = lmt.minLevel;
        // Same level gate as advance, using the smelt limit and its own tip text.
        if (GameData.MainRole.Level < level)
        {
            UIMsgTips.Show(string.Format(CodeChineseHelper.instance.GetCfg("825").Text, level));
            return;
        }

        if (m_ViewData.SeletViewType == MagicViewType.SmeltView)
        {
            return;
        }
        m_ViewData.SetOnlyUpdateRightView(true);
        m_ViewData.SetSelectViewType(MagicViewType.SmeltView);
        m_ViewData.Fire();
    }

    public void ClickInheritBtnEvent()
    {
        if (CSharpFunctionToLua.Check(GetType().Name, "ClickInheritBtnEvent"))
        {
            CSharpFunctionToLua.CallLuaFunction(GetType().Name, "ClickInheritBtnEvent");
            return;
        }
        // Inherit has no level gate, only the same-view check.
        if (m_ViewData.SeletViewType == MagicViewType.InheritView)
        {
            return;
        }
        m_ViewData.SetOnlyUpdateRightView(true);
        m_ViewData.SetSelectViewType(MagicViewType.InheritView);
        m_ViewData.Fire();
    }

    public void ClickHandbookBtnEvent()
    {
        if (CSharpFunctionToLua.Check(GetType().Name, "ClickHandbookBtnEvent"))
        {
            CSharpFunctionToLua.CallLuaFunction(GetType().Name, "ClickHandbookBtnEvent");
            return;
        }
        // Opens the handbook through its own logic; this view's data is untouched.
        MagicHandbookLogic.Show();
    }

    private void SetViewData()
    {
        m_ViewData.SetCheckMoreState(false);
        // Both selections come from the main role's current magic; the magic type is derived from
        // its model ID.
        m_ViewData.SetSelectMagic(GameData.MainRole.GetMagic().id);
        m_ViewData.SetSelectMagicType(MagicUtil.GetMagicTypeByModelID(GameData.MainRole.GetMagic().modelId));
        m_ViewData.SetSelectViewType(MagicViewType.UpgradeView);
    }

    /// <summary>
    /// Setter only; nothing is redrawn until UpdateView or another handler fires.
    /// </summary>
    public void SetSelectViewType(MagicViewType type)
    {
        if (CSharpFunctionToLua.Check(GetType().Name, "SetSelectViewType"))
        {
            CSharpFunctionToLua.CallLuaFunction(GetType().Name, "SetSelectViewType", type);
            return;
        }
        m_ViewData.SetSelectViewType(type);
    }

    public MagicViewType GetSelectViewType()
    {
        if (CSharpFunctionToLua.Check(GetType().Name, "GetSelectViewType"))
        {
            var ret = CSharpFunctionToLua.CallLuaFunction(GetType().Name, "GetSelectViewType");
            // Lua returns are converted by type name and then cast, so the Lua side must return a
            // value convertible to MagicViewType.
            var retValue = (MagicViewType)CSharpFunctionToLua.ConvertReturnValue(ret, "MagicViewType");
            return retValue;
        }
        return m_ViewData.SeletViewType;
    }

    /// <summary>
    /// Pieces force the upgrade view through this class's SetSelectViewType, so that step can also
    /// be routed to Lua; other types keep the current view.
    /// </summary>
    public void SetSelectMagic(string magic)
    {
        if (CSharpFunctionToLua.Check(GetType().Name, "SetSelectMagic"))
        {
            CSharpFunctionToLua.CallLuaFunction(GetType().Name, "SetSelectMagic", magic);
            return;
        }
        m_ViewData.SetSelectMagic(magic);
        var item = MagicUtil.GetMagicByID(magic);
        var cfg = (MagicCfg)ItemCfgHelper.instance.GetConfig(item.modelId);
        if (cfg.magicType == (int)MagicType.Piece)
        {
            SetSelectViewType(MagicViewType.UpgradeView);
        }
    }

    public string GetSelectMagic()
    {
        if (CSharpFunctionToLua.Check(GetType().Name, "GetSelectMagic"))
        {
            var ret = CSharpFunctionToLua.CallLuaFunction(GetType().Name, "GetSelectMagic");
            var retValue = (string)CSharpFunctionToLua.ConvertReturnValue(ret, "string");
            return retValue;
        }
        return m_ViewData.SelectMagic;
    }

    public void SetSelectMagicType(MagicType type)
    {
        if (CSharpFunctionToLua.Check(GetType().Name, "SetSelectMagicType"))
        {
            CSharpFunctionToLua.CallLuaFunction(GetType().Name, "SetSelectMagicType", type);
            return;
        }
        m_ViewData.SetSelectMagicType(type);
    }

    public MagicType GetSelectMagicType()
    {
        if (CSharpFunctionToLua.Check(GetType().Name, "GetSelectMagicType"))
        {
            var ret = CSharpFunctionToLua.CallLuaFunction(GetType().Name, "GetSelectMagicType");
            var retValue = (MagicType)CSharpFunctionToLua.ConvertReturnValue(ret, "MagicType");
            return retValue;
        }
        return m_ViewData.SelectMagicType;
    }

    public void SetCheckMoreState(bool state)
    {
        if (CSharpFunctionToLua.Check(GetType().Name, "SetCheckMoreState"))
        {
            CSharpFunctionToLua.CallLuaFunction(GetType().Name, "SetCheckMoreState", state);
            return;
        }
        m_ViewData.SetCheckMoreState(state);
    }

    public bool GetCheckMoreState()
    {
        if (CSharpFunctionToLua.Check(GetType().Name, "GetCheckMoreState"))
        {
            var ret = CSharpFunctionToLua.CallLuaFunction(GetType().Name, "GetCheckMoreState");
            var retValue = (bool)CSharpFunctionToLua.ConvertReturnValue(ret, "bool");
            return retValue;
        }
        return m_ViewData.CheckMore;
    }

    public void SetOnlyUpdateRightView(bool state)
    {
        if (CSharpFunctionToLua.Check(GetType().Name, "SetOnlyUpdateRightView"))
        {
            CSharpFunctionToLua.CallLuaFunction(GetType().Name, "SetOnlyUpdateRightView", state);
            return;
        }
        m_ViewData.SetOnlyUpdateRightView(state);
    }

    public void SetResetLeftScroll(bool state)
    {
        if (CSharpFunctionToLua.Check(GetType().Name, "SetResetLeftScroll"))
        {
            CSharpFunctionToLua.CallLuaFunction(GetType().Name, "SetResetLeftScroll", state);
            return;
        }
        m_ViewData.SetResetLeftScroll(state);
    }

    public bool GetResetLeftScroll()
    {
        if (CSharpFunctionToLua.Check(GetType().Name, "GetResetLeftScroll"))
        {
            var ret = CSharpFunctionToLua.CallLuaFunction(GetType().Name, "GetResetLeftScroll");
            var retValue = (bool)CSharpFunctionToLua.ConvertReturnValue(ret, "bool");
            return retValue;
        }
        return m_ViewData.ResetLeftScroll;
    }

    public void SetJustComposeMagic(string magicId)
    {

    }

    public void AddNewComposeMagic(string magicId)
    {
        if (CSharpFunctionToLua.Check(GetType().Name, "AddNewComposeMagic"))
        {
            CSharpFunctionToLua.CallLuaFunction(GetType().Name, "AddNewComposeMagic", magicId);
            return;
        }
        // LookNewMagic removes one new-compose ID, and the close handler clears them all.
        m_ViewData.AddNewComposeMagic(magicId);
    }

    public bool CheckMagicInNewCompose(string magicId)
    {
        if (CSharpFunctionToLua.Check(GetType().Name, "CheckMagicInNewCompose"))
        {
            var ret = CSharpFunctionToLua.CallLuaFunction(GetType().Name, "CheckMagicInNewCompose", magicId);
            var retValue = (bool)CSharpFunctionToLua.ConvertReturnValue(ret, "bool");
            return retValue;
        }
        // Membership test on the view data's NewCompose collection, used by list cells for their
        // New mark.
        return m_ViewData.NewCompose.Contains(magicId);
    }

    public void LookNewMagic(string magicId)
    {
        // Has no Lua check and does not fire, so the New mark stays until the next refresh.
        m_ViewData.RemoveNewComposeMagic(magicId);
    }

    public void UpdateView()
    {
        if (CSharpFunctionToLua.Check(GetType().Name, "UpdateView"))
        {
            CSharpFunctionToLua.CallLuaFunction(GetType().Name, "UpdateView");
            return;
        }
        // Fire pushes the data to the update function registered in InitViewEvent.
        m_ViewData.Fire();
    }

    public void ShowViewMask()
    {
        if (CSharpFunctionToLua.Check(GetType().Name, "ShowViewMask"))
        {
            CSharpFunctionToLua.CallLuaFunction(GetType().Name, "ShowViewMask");
            return;
        }

        // Acts only when the UI_MagicNew view exists and is showing; otherwise the call does
        // nothing.
        var view = UIManager.Instance.GetView(ViewID.UI_MagicNew) as MagicMainView;
        if (null != view && view.IsOnShowing)
        {
            view.ShowViewMask();
        }
    }

    /// <summary>
    /// Static like Show, so it works without the instance; it forwards the ID to the showing view's
    /// inherit selection.
    /// </summary>
    public static void RefreshInheritView(string magicId)
    {
        if (CSharpFunctionToLua.Check(typeof(MagicMainLogic).Name, "RefreshInheritView"))
        {
            CSharpFunctionToLua.CallLuaFunction(typeof(MagicMainLogic).Name, "RefreshInheritView", magicId);
            return;
        }
        var view = UIManager.Instance.GetView(ViewID.UI_MagicNew) as MagicMainView;
        if (null != view && view.IsOnShowing)
        {
            view.SetInheritSelectMagic(magicId);
        }

    }
}
