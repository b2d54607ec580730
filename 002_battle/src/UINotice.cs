using UnityEngine;
using System;
using System.Collections.Generic;
using Lang;
using GameFramework;

public class UINotice : UIBaseView 
{

    private GameObject notice1;
    
    private GameObject notice2;
    
    private UIButton btnClose;
    
    private UIButton btnLogin;
    
    private UIButton btnActi;
	
	private List<NoticeMsg.tagNoticeInfo> infos = null;
	private List<CONFIG_mainmsg.NoticeCfg> msgList = null;
	private CONFIG_mainmsg.NoticeCfg cMsg = null;
	private NoticeMsg.tagNoticeInfo info = null;

    public static UINotice Show()
    {
        return UIManager.Instance.ShowView<UINotice>(ViewID.UINotice, null);
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        ViewType = UIViewType.PopUp;
        ShowMode = UIViewShowMode.NeedBackgroundView;
        ColliderMode = UIViewColliderMode.WithBg;
        // Tapping the background closes the pop-up and then hands over to the in-game notice
        // chain, the same as running out of activity notices.
        ColliderEvent = () =>
		{
			uiManager.CloseView(this.ID);
			NoticeMainLogic.ShowNoticeInGame(-1);
		};
    }

    protected override void OnHideView(Action callbackAction)
    {
        base.OnHideView(callbackAction);
    }

    protected override void OnBindViewElements()
    {
		notice1 = gameObject.FindCom ("notice1");
		notice2 = gameObject.FindCom ("notice2");

		btnLogin = notice1.FindCom ("LoadGameBtn").GetComponent < UIButton > ();

		btnActi = notice2.FindCom ("LoadGameBtn").GetComponent < UIButton > ();
       	btnClose = gameObject.FindCom ("notice2/Btn_close").GetComponent < UIButton > ();

		UIEventListener.Get (btnLogin.gameObject).onClick = (a) => {
			playerMsg (UINoticeLogic.NoticeType.Login);
            
		};
		UIEventListener.Get (btnClose.gameObject).onClick = (a) => {
			playerMsg (UINoticeLogic.NoticeType.Activity);	
		};
        // The activity pane's own button is hidden; the activity image is tapped instead, and the
        // close button moves to the next notice.
        btnActi.gameObject.SetActive(false);
	}

	public void ShowActiInfo(UINoticeLogic.NoticeType type, List<CONFIG_mainmsg.NoticeCfg> arrayList)
	{
		notice1.SetVisible(false);
		notice2.SetVisible(true);

		// The list is kept by reference and used up by playerMsg, so the caller's list empties as
		// notices are shown.
		msgList = arrayList;
	
		playerMsg (type);
	}
	
	public void ShowLoginInfo(UINoticeLogic.NoticeType type, List<NoticeMsg.tagNoticeInfo> list)
	{
		notice1.SetVisible(true);
		notice2.SetVisible(false);

        var Title = notice1.FindThenScript<UILabel>("Biaoti");

        var DescLabel = notice1.FindThenScript<UILabel>("Scroll View/Table/desLabel");

        if(Title != null && DescLabel != null) 
		{
			infos = list;

			playerMsg (type);
		}
	}
	
	private void playerMsg(UINoticeLogic.NoticeType type)
	{
		if(type == UINoticeLogic.NoticeType.Activity)
		{
			// Once the queue is empty the view closes, the in-game notice chain resumes and the
			// open-level tip for game notices is checked.
			if (null == msgList || msgList.Count == 0)
			{
				uiManager.CloseView(this.ID);
				NoticeMainLogic.ShowNoticeInGame(-1);
                OpenLevelLimitHelper.instance.CheckOpenIsTips(eOpenLevelType.GAME_NOTICE, false);
				return;
			}				
		
			// The tap handler uses the field cMsg, which holds whichever notice is currently
			// displayed.
			cMsg = msgList[0];
			
			UIEventListener.Get(gameObject.FindCom("notice2/bgImage")).onClick = (a) => {
				GoOtherView(cMsg);
			};
			
			// Each call shows the head of the queue and removes it, so pressing close moves on to
			// the next notice.
			msgList.RemoveAt(0);
			
			var DescLabel = notice2.FindThenScript<UILabel>("infoLabel");
			var ImgTexture = notice2.FindThenScript<UITexture>("bgImage");
			if(DescLabel != null && ImgTexture != null)
			{
				DescLabel.text = cMsg.title;
				// The picture is replaced only when it loads; otherwise the previous notice's
				// texture stays.
				var mat = AssetManager.Instance.LoadRes(cMsg.pic, typeof(Texture2D), false) as Texture2D;
				if (mat) {
					ImgTexture.mainTexture = mat;
				}
			}
		}
		else
		{
			// 没有下一条了，关掉
			if(null == infos || infos.Count == 0)
			{
				uiManager.CloseView(this.ID);
				return;
			}
			
			// The login list is used up the same way, one entry per call.
			info = infos[0];
			
			infos.RemoveAt(0);
			var Title = notice1.FindThenScript<UILabel>("Biaoti");
			var DescLabel = notice1.FindThenScript<UILabel>("Scroll View/Table/desLabel");
			if(Title != null && DescLabel != null) 
			{
			}
		}
	}
	
	public static void GoOtherView(CONFIG_mainmsg.NoticeCfg noticeCfg)
	{
		// gotoType is written "source:data". Source 0 means data is a GoToType number, e.g.
		// "0:12". Source 1 passes data as a string to the activity screen.
		if (string.IsNullOrEmpty(noticeCfg.gotoType))
			return;

		// GM给的活动公告
		string[] gotoType = noticeCfg.gotoType.Split(':');
		// A non-numeric source, or a missing data part when the source is 0 or 1, throws. Any
		// other source does nothing.
		int gotoSource = int.Parse(gotoType[0]);

		if (gotoSource == 0)
		{
			// 这是go to
			int gotoTypeData = int.Parse(gotoType[1]);	
			GotoUtil.GoToView((GoToType)gotoTypeData);
		}
		else if (gotoSource == 1)
		{
			ActivityMainLogic.Instance.Show(gotoType[1]);
		}

    }

}
