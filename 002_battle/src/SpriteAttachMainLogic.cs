/*
 * A singleton controller for the attachment main screen that holds one SpriteAttachMainViewData
 * and shares it with the view. The constructor registers handlers for slot selection, hero
 * selection, server sync and unlock, plus a logout handler that releases every registration
 * through cancelAction. ShowView either hands off to Lua or checks the open level, picks a hero,
 * fills the view data and opens the view; ViewActiveEvent then wires the buttons and draws it.
 * Later view actions come back as events, update viewData, and raise view events to redraw.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UIEventSystem;
using GameFramework;

public class SpriteAttachMainLogic
{
    private SpriteAttachMainViewData viewData = new SpriteAttachMainViewData();
    /// <summary>
    /// Combined delegate of the unregister actions returned by each Register call.
    /// </summary>
    private Action cancelAction;

    public SpriteAttachMainLogic()
    {
        cancelAction += UIEventMgr.Register(SpriteAttachToLogicEvent.SelectSpriteAttachItem.ToString(), SelectSpriteAttachItem);
        cancelAction += UIEventMgr.Register(SpriteAttachToLogicEvent.SelectHero.ToString(), SelectHero);
        cancelAction += UIEventMgr.Register(SpriteAttachToLogicEvent.ServerSynData.ToString(), SynServerData);
        cancelAction += UIEventMgr.Register(Main.GameMainEvent.OnLogout.ToString(), (a, b) => { ClearAction(); });
		cancelAction += UIEventMgr.Register(SpriteAttachToLogicEvent.SendUnlock.ToString(), ReqUnlock);
    }

    public static SpriteAttachMainLogic Instance
    {
        get
        {
            return SingletonPool.Get<SpriteAttachMainLogic>();
        }
    }

    public void ShowView(string heroUUid = null)
    {
        // When a Lua version is registered, the whole C# path is skipped.
        if (CSharpFunctionToLua.Check("SpriteAttachMainLogic", "ShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("SpriteAttachMainLogic", "ShowView", heroUUid);
            return;
        }

        string tipString = string.Empty;
        bool isOpen = OpenLevelLimitHelper.instance.CheckOpenNotOpenTip(eOpenLevelType.EQUIP_ATTACH, out tipString);
        if (!isOpen)
        {
            UIMsgTips.Show(tipString);
            return;
        }

        // A null or empty UUID falls back to the main role; if that is also empty, no view opens.
        if (string.IsNullOrEmpty(heroUUid))
        {
            heroUUid = NSGameData.GameData.MainRole.UUID;
        }
        if (string.IsNullOrEmpty(heroUUid))
        {
            return;
        }
        InitViewData(heroUUid);
        SpriteAttachMainView.ShowView(ViewActiveEvent);
    }

    private void ViewActiveEvent(View activeView)
    {
        SpriteAttachMainView view = activeView as SpriteAttachMainView;
        if (view == null)
        {
            return;
        }
        view.SetBtnCloseCallback(() => { UIManager.Instance.CloseView(ViewID.UI_SpriteAttach); });
        // The lambda reads viewData when clicked, so it passes the selection current at click
        // time.
        view.SetBtnAttachCallback(() => { SpriteAttachUpgradeLogic.Instance.ShowView(viewData.SelectedSpriteAttachId, viewData.SelectedHeroId); });
        view.SetViewData(viewData);
        view.UpdateView();
        view.ToSpecifyHero();
    }

    /// <summary>
    /// Setting SelectedHeroId rebuilds the item list through its setter, and then the first item
    /// becomes the selection. This relies on the hero having at least one attachment item.
    /// </summary>
    private void SelectHero(string eventType, object data)
    {
        string uuid = data as string;
        viewData.SelectedHeroId = uuid;
        List<SpriteAttachItem> list = viewData.GetSpriteAttachItems();
        viewData.SelectedSpriteAttachId = list[0].SpriteAttachId;
        UIEventMgr.Raise(SpriteAttachToViewEvent.UpdateMainView.ToString(), null);
    }

    private void ClearAction()
    {
        cancelAction.DoOnceNull();
    }

    /// <summary>
    /// Rebuilds the item list for the current hero from SpriteAttachHolder; it raises no redraw
    /// itself.
    /// </summary>
    private void SynServerData(string eventType, object data)
    {
        viewData.InitSpriteAttachItems();
    }

    private void SelectSpriteAttachItem(string eventType, object data)
    {
        int id = (int)data;
        viewData.SelectedSpriteAttachId = id;
        UIEventMgr.Raise(SpriteAttachToViewEvent.UpdateFullView.ToString(), null);
    }

    /// <summary>
    /// Heroes is set before SelectedHeroId because the hero setter immediately rebuilds the items
    /// that list[0] reads.
    /// </summary>
    private void InitViewData(string heroUUid)
    {
        viewData.Heroes = RoleMgr.AllActivateRoleDataList;
        viewData.SelectedHeroId = heroUUid;
        List<SpriteAttachItem> list = viewData.GetSpriteAttachItems();
        viewData.SelectedSpriteAttachId = list[0].SpriteAttachId;
    }

	/// <summary>
	/// Sends an Unlock request for the given slot, using the selected hero's model id. On success
	/// the full view redraws, FailedSendBack is ignored silently, and FailedTip shows the server's
	/// message when one is present.
	/// </summary>
	private void ReqUnlock(string eventType, object data)
	{
		int spriteAttachId = (int)data;
        SpriteAttach.SpriteAttachRequest req = new SpriteAttach.SpriteAttachRequest();
        req.requestType = SpriteAttach.eSpriteAttachRequestType.Unlock;
        tagRoleData heroData = NSGameData.GameData.Instance.GetRoleDataByUUID(viewData.SelectedHeroId);
        req.heroModelId = heroData.ModelID;
        req.spriteAttachId = spriteAttachId;
        Action<int, int, SpriteAttach.SpriteAttachResponse> callback = (arg1, arg2, rsp) =>
        {
            if (rsp.reslutType == SpriteAttach.eSpriteAttachResultType.Success)
            {
                UIEventMgr.Raise(SpriteAttachToViewEvent.UpdateFullView.ToString(), null); 
            }
            else
            {
                if (rsp.reslutType == SpriteAttach.eSpriteAttachResultType.FailedSendBack)
                {
                    return;
                }
                if (rsp.reslutType == SpriteAttach.eSpriteAttachResultType.FailedTip)
                {
                    if (!string.IsNullOrEmpty(rsp.reslutValue))
                    {
                        UIMsgTips.Show(rsp.reslutValue);
                    }
                }
            }
        };
        RequestSender.SendMessage<SpriteAttach.SpriteAttachRequest, SpriteAttach.SpriteAttachResponse>(MsgDef.Command.SpriteAttachRequest, req, callback, null);
	}
}
