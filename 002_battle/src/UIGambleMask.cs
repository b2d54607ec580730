/*
 * Shows a full-screen popup mask over the UI and returns an Action that closes it. One Show
 * overload fades the Background object in with TweenAlpha, holds it for continueTime through
 * MultiTasks.AsynUITask.Run, then fades it out and closes the view. The other overload keeps
 * Background at alpha 1/255 and, when lastTime is positive, closes the view after lastTime
 * seconds. The cancel field holds the handle of the pending timer; it is passed through DoOnceNull
 * before each new timer is stored, and again in OnHideView.
 */
using System;
using UnityEngine;
using GameFramework;

public class UIGambleMask : UIBaseView
{
	protected override void InitViewProperty()
	{
		base.InitViewProperty();

		// 设置界面类型
		this.ColliderMode = UIViewColliderMode.Normal;
		this.ShowMode = UIViewShowMode.ExtenalStandalone;
		this.ViewType = UIViewType.PopUp;
	}

	/// <summary> 关闭界面 </summary>
	public static void HideView()
	{
		UIManager.Instance.CloseView(ViewID.UIGambleMask);
	}

	private Action cancel;

	/// <summary>
	/// 显示界面的
	/// </summary>
	/// <param name="showTime">黑屏时间</param>
	/// <param name="continueTime">持续时间</param>
	/// <param name="hideTime">关闭时间</param>
	/// <returns></returns>
	public static Action Show(float showTime, float continueTime, float hideTime)
	{
		UIManager.Instance.ShowView<UIGambleMask>(ViewID.UIGambleMask);
		var ui = uiManager.GetView( ViewID.UIGambleMask) as UIGambleMask;
		if (ui)
		{
            ui.ShowView(showTime, continueTime, hideTime);
		}

		return () =>
		{
		    UIManager.Instance.CloseView(ViewID.UIGambleMask);
		};
	}

    /// <summary>
    /// For Show(0.3f, 1f, 0.5f), Background reaches alpha 1 after 0.3 s, stays for 1 s, fades to 0
    /// over 0.5 s, and the view closes about 1.8 s after the call.
    /// </summary>
    private void ShowView(float showTime,float continueTime,float hideTime)
    {
        GameObject bgObj = gameObject.FindCom("Background");
        var alpha = TweenAlpha.Begin(bgObj, showTime, 1);
        alpha.onFinished.Clear();
        alpha.AddOnFinished(delegate ()
        {
            bgObj.DestroyComs<TweenAlpha>();
            cancel.DoOnceNull();
            cancel = MultiTasks.AsynUITask.Run(continueTime, delegate
            {
                // If Background is gone by the time the hold ends, the fade-out is skipped and the
                // view closes at once.
                if (bgObj != null)
                {
                    var hideAlpha = TweenAlpha.Begin(bgObj, hideTime, 0);
                    hideAlpha.onFinished.Clear();
                    hideAlpha.AddOnFinished(() =>
                    {
                        bgObj.DestroyComs<TweenAlpha>();
                        uiManager.CloseView(ID);
                    });
                }
                else
                {
                    uiManager.CloseView(ID);
                }
            });
        });
    }

	/// <summary>
	/// 现实UI 遮罩
	/// </summary>
	/// <param name="lastTime">持续时间, 完成后自动关闭</param>
	/// <returns>(手动关闭)</returns>
	public static Action Show(float lastTime = 0)
	{
		UIManager.Instance.ShowView<UIGambleMask>(ViewID.UIGambleMask);
		var ui = uiManager.GetView(ViewID.UIGambleMask) as UIGambleMask;
		if (ui)
		{
			ui.ShowView(lastTime);
		}

		return () =>
		{
			UIManager.Instance.CloseView(ui);
		};
	}

	/// <summary>
	///  初始话界面
	/// </summary>
	/// <param name="lastTime">持续时间</param>
	private void ShowView(float lastTime)
	{
		// 如果设置为0.1的话，是有色界面
	    gameObject.FindThenScript<UISprite>("Background").alpha = 1 / 255f;

        // A lastTime of zero or less starts no timer, so the mask stays until the returned Action
        // or HideView closes it.
        if (lastTime > 0)
		{
			cancel.DoOnceNull();
			cancel = MultiTasks.AsynUITask.Run(lastTime, () =>
			{
				uiManager.CloseView(this.ID);
			});
		}
	}

    protected override void OnHideView(Action callbackAction)
    {
        base.OnHideView(callbackAction);
        cancel = cancel.DoOnceNull();
    }
}
