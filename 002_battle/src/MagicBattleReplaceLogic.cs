/*
 * Lets the player swap the magic used in battle: Show either hands its arguments to a Lua override
 * or keeps the close and take callbacks in static fields and opens MagicBattleReplaceView with
 * InitViewEvent as its setup callback. InitViewEvent loads the list from
 * MagicUtil.GetCanDressMagic into m_ViewData, wires the view's show and hide handlers and pushes
 * the first update. A replace click sends a take request, and the reply refreshes the list and
 * runs the take callback. Closing runs the close callback and clears both callbacks.
 */
using System;
using GameFramework;
using ItemBag;
using NSGameData;
using UIWidgets;

public class MagicBattleReplaceLogic
{
    /// <summary>
    /// The view's UpdateView is registered here in InitViewEvent, so each Fire pushes the current
    /// list to the open view.
    /// </summary>
    private MagicBattleReplaceViewData m_ViewData = new MagicBattleReplaceViewData();

    public static MagicBattleReplaceLogic Instance()
    {
        // Show and UpdateView both go through this pooled instance, so they share the same
        // m_ViewData.
        return SingletonPool.Get<MagicBattleReplaceLogic>();
    }

    /// <summary>
    /// Static so they survive between Show and the later click handlers, which run as instance
    /// methods. They are kept until the view is hidden, so each replacement in one session calls
    /// the take action again.
    /// </summary>
    private static Action<tagItemData> m_CloseAction;
    private static Action<tagItemData> m_TakeAction;
    public static void Show(Action<tagItemData> closeAction = null,
        Action<tagItemData> takeMagicHander = null,
        tagItemData selectThisMagic = null,
        Action<tagItemData, PartRewardItem> customSetPartItem = null,
        eMagicSelectType[] hideButtons = null,
        Action<UnityEngine.GameObject, UnityEngine.GameObject, tagItemData> customStateAct = null)
    {
        // With a Lua override registered, all six arguments go to Lua and neither the callbacks
        // nor the view are touched here.
        if (CSharpFunctionToLua.Check("MagicBattleReplaceLogic", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("MagicBattleReplaceLogic", "Show",
                new object[] { closeAction, takeMagicHander, selectThisMagic, customSetPartItem, hideButtons, customStateAct });
            return;
        }
        m_CloseAction = closeAction;
        m_TakeAction = takeMagicHander;
        MagicBattleReplaceView.Show(Instance().InitViewEvent);
    }

    private void InitViewEvent(MagicBattleReplaceView view)
    {
        if (view)
        {
            // Passes reset true on the first fill; UpdateView refreshes with reset false.
            SetViewData(true);
            view.SetOnShowViewEvent(OnShowViewEvent);
            view.SetHideViewEvent(ClickHideBtnEvent);
            m_ViewData.Register(view.UpdateView);
            m_ViewData.Fire();
        }
    }

    private void ClickHideBtnEvent()
    {
        UIManager.Instance.CloseView(ViewID.UI_MagicBattleReplace, null);
        if (m_CloseAction != null)
        {
            // Passes the role's current battle magic, so any replacement made while the view was
            // open is reflected.
            m_CloseAction.Invoke(GameData.MainRole.GetMagic());
        }
        // Cleared so a later Show without callbacks cannot run callbacks from this session.
        m_CloseAction = null;
        m_TakeAction = null;
    }

    private void OnShowViewEvent()
    {
        m_ViewData.Fire();
    }

    private void SetViewData(bool reset)
    {
        m_ViewData.SetViewData(MagicUtil.GetCanDressMagic(), reset);
    }

    public void UpdateView()
    {
        // Has the same Lua override check as Show, so the refresh can also be taken over from Lua.
        if (CSharpFunctionToLua.Check("MagicBattleReplaceLogic", "UpdateView"))
        {
            CSharpFunctionToLua.CallLuaFunction("MagicBattleReplaceLogic", "UpdateView", new object[0]);
            return;
        }
        SetViewData(false);
        m_ViewData.Fire();
    }

    public void ClickReplaceBtnEvent(tagItemData magicData)
    {
        if (CSharpFunctionToLua.Check("MagicBattleReplaceLogic", "ClickReplaceBtnEvent"))
        {
            CSharpFunctionToLua.CallLuaFunction("MagicBattleReplaceLogic", "ClickReplaceBtnEvent", new object[] { magicData });
            return;
        }
        // The lambda runs on the server's reply. It looks up the config again to name the magic in
        // the tip, rebuilds the list because the role's battle magic has changed, and runs the
        // take callback last so the callback sees the refreshed state.
        NetMsg_MagicModify.SendMsgMagicTake(magicData.id, () =>
        {
            var cfg = ItemCfgHelper.instance.GetConfig(magicData.modelId) as MagicCfg;
            UIMsgTips.Show(string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("821").Text, cfg.name));
            UpdateView();
            UIEventSystem.UIEventMgr.Raise(MagicViewEvent.NORMAL_CHANGE_MAGIC.ToString(), null);
            if (m_TakeAction != null)
            {
                m_TakeAction.Invoke(GameData.MainRole.GetMagic());
            }
        }
    );
    }
}
