/*
 * Popup that shows one assistant event. On show it takes the next event from AssistantMgr and
 * fills the title, content and button sprite from that event's config, or closes at once if there
 * is no config. Show opens the view and binds a confirm handler, which closes the view and then
 * receives the shown event's id. The close button only closes.
 */
using System;
using GameFramework;
using CONFIG_Assistant;
using UIEventSystem;
using NSGameData;

namespace UIMainView
{
	public class AssistantView:UIBaseView
	{
	    #region 控件绑定变量声明
	    private UILabel titleLabel;
	    private UILabel contentLabel;
	    private UILabel descLabel;
	    private UITexture bgTexture;
	    private UIButton confirmBtn;
	    private UIButton closeBtn;
	    #endregion

	    /// <summary>
	    /// The event shown by the latest OnShowView; a confirm click passes it to the handler.
	    /// </summary>
	    private Assistant.EventID eId;

	    private static Action ShowCallback;
	    /// <summary>
	    /// Write-only: each assignment rebinds the confirm click and replaces any earlier handler.
	    /// </summary>
	    private Action<Assistant.EventID> ConfirmBtnCallback
	    {
	        set
	        {
	            confirmBtn.SetClickEvent(() =>
	            {
	                UIManager.Instance.CloseView(ViewID.AssistantView);
	                // Closes first, then passes eId as it stands at click time; a null handler
	                // just closes.
	                if (value != null) value(eId);
	            });
	        }
	    }

	    public static void Show(Action<Assistant.EventID> btnHandler = null)
	    {
	        var view = UIManager.Instance.ShowView<AssistantView>(ViewID.AssistantView);
	        // Assigned on every call, even with a null handler, so confirm always closes the view.
	        view.ConfirmBtnCallback = btnHandler;
	    }

		#region 重写函数
		/////////////////////////////////////////规范代码，生命周期函数////////////////////////////////////////
		#region 生命周期
		/// <summary>
		/// 初始化视图属性
		/// </summary>
	    protected override void InitViewProperty()
	    {
	        base.InitViewProperty();
	        SetPopupViewProperty();
	    }

	    protected override void OnHideView(Action callbackAction)
		{
			
			base.OnHideView(callbackAction);
		}
		#endregion
		#region 控件绑定
		/// <summary>
		/// 绑定控件
		/// </summary>
		protected override void OnBindViewElements()
		{
	        base.OnBindViewElements();
	        var go = gameObject;
	        titleLabel = go.FindThenScript<UILabel>("titleLabel");
	        contentLabel = go.FindThenScript<UILabel>("contentLabel");
	        descLabel = go.FindThenScript<UILabel>("descLabel");
	        bgTexture = go.FindThenScript<UITexture>("bg");
	        confirmBtn = gameObject.FindThenScript<UIButton>("confirmBtn");
	        closeBtn = gameObject.FindThenScript<UIButton>("BtnClose");
	        closeBtn.SetClickEvent(() =>
	        {
	            UIManager.Instance.CloseView(ViewID.AssistantView);
	        });
		}
		#endregion
		#region 界面数据显示
		
		///界面数据显示
		protected override void OnShowView()
		{
			base.OnShowView();
		    // The event comes from AssistantMgr on every show, not from Show's caller.
		    eId = AssistantMgr.GetEventAndIgnore();

		    var cfg = Assistant.GetByKey(eId);
		    // With no config the view closes right away, leaving the labels untouched.
		    if (cfg == null)
		    {
                UIManager.Instance.CloseView(ViewID.AssistantView);
		        return;
		    }
			titleLabel.text = cfg.Title;
			contentLabel.text = cfg.Content;
			// The description is cleared on every show.
			descLabel.text = string.Empty;
			confirmBtn.normalSprite = cfg.BtnIconName;

		}
		
		
		#endregion
		#endregion
		}
	}
