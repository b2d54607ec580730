/********************************************************************
	purpose:	Proposal：
                修改前自行进行使用者确认
                BaseView不允许再次被继承，以防止毁灭。
                它里面定义了View的完整声明周期，Virtual方法在什么时机被调用非常之重要。
                改变它，会造成全局会对View产生非预期的影响。
*********************************************************************/

using System;
using System.Collections.Generic;
using UnityEngine;
using GameFramework;
using UIEventSystem;
using FP;
using FRP;

namespace FRP
{
/// <summary>
/// 使用FRP特性的View方法集。
/// Usage:
/// -1- 实现BaseView接口，其中IView最好不要实现任何其他View的接口以避免界面之间的耦合。
/// -2- 调用ShowView时使用注入的方式把数据流出入Data的value中，并注入Init和ClearReactiveEvent。
/// </summary>
/// <typeparam name="ViewClass"></typeparam>
/// <typeparam name="IView"></typeparam>
/// <typeparam name="Idata"></typeparam>
public abstract class BaseView<ViewClass, IView, IData> : UIBaseView
				where ViewClass : BaseView<ViewClass, IView, IData>, IView
				where IView : ICloseableView

{
	#region UnityFields 非裸露unity字段
	#endregion
	#region PrivateFields 私有字段
	/// <summary>
	/// Static per closed generic type, so every screen of one ViewClass shares one ViewID, one
	/// backup stream and one close subscription.
	/// </summary>
	protected static ViewID ViewID;
	private IEventStream<IData> dataUpdator;
	protected EventStreamPower<object> dip;
	protected EventStreamPower<object> _HideEvt;
	private Action cancel;
	private static Action cancelCloseSub;
    private static bool forceClear = false;
    private Action<ViewClass> setReactiveEvents;
	private bool initState = false;
    private bool hasInitReactive = false;
    private bool isClearing = false;
    private static ViewData _data = new ViewData();  	

    /// <summary>
    /// Last data stream seen by any instance of this screen type, reused when a later show arrives
    /// without its own stream.
    /// </summary>
    private static IEventStream<IData> backup;
    #endregion
    #region VirutalFunctions 虚函数集
    protected abstract void BindElements ();
    protected abstract void UpdateDataAndUI (IData data);
    protected abstract void InitReactiveEvents ();
    protected abstract void ClearReactiveEvents ();
    /// <summary>
    /// 关于对是优化效率还是拿界面上的值还是优先保证用户体验的问题
    /// 某些界面
    /// </summary>
    protected bool autoRefreshWhenActive = true;
    #endregion
    #region PublicFunc 公共接口

    /// <summary>
    /// Runs once per closed generic type, so each screen type registers its own logout handler that
    /// clears its statics.
    /// </summary>
    static BaseView()
    {
        UIEventMgr.Register(Main.GameMainEvent.OnLogout.ToString(), ClearOnLogout);
    }

    #endregion
    #region 可选虚函数（继承类可选）

    protected virtual void LateBindElements() { }
    protected virtual void LateInitReactiveEvents() { }
    protected virtual void LateClearReactiveEvents() { }
    protected virtual void AfterShowView() { }
    protected virtual void BeforeHideView() { }
	protected virtual void OnRecover() {}

	#endregion
	#region Properties 属性

    protected IData DataSample
    {
        get
        {
            // Falls back to the shared backup stream when this instance has none, and keeps it for
            // later reads.
            dataUpdator = dataUpdator ?? backup;
            return dataUpdator != null ? dataUpdator.Sample() : default(IData);
        }
    }
	public IEventStream<object> OnClose{ get{ return dip; } }
	#endregion

	/// <summary>
	/// Opens the screen on a data stream and the setup of its reactive events, handed to InitData
	/// through the shared ViewData. With clearOnHide, the default (callers that keep them pass false), the
	/// reactive events are cleared each time the screen hides, so a screen shown again sets them up once. A screen
	/// shown without a setup gets an empty one, so that its close stream is still heard and closes it.
	/// </summary>
	public static void Show(IEventStream<IData> dataStream, Action<ViewClass> setReactive = null, bool clearOnHide = true)
	{
		forceClear = clearOnHide;
		_data.data = FP.Tuple.Create(dataStream, setReactive ?? delegate { });
		UIManager.Instance.ShowView<ViewClass>(BaseView<ViewClass,IView,IData>.ViewID, _data);
	}

	public static void Close()
	{
		UIManager.Instance.CloseView (BaseView<ViewClass,IView,IData>.ViewID);
	}

	/// <summary>
	/// 界面的被初次生成的入口方法，对传递方式坐了进一步的统一与梳理。使用者传入typetree（List（2））
	/// </summary>
	/// <param name="viewData">View data.</param>
	protected sealed override void InitData(ViewData viewData)
	{
        base.InitData(viewData);
		// The caller must pass an FP.Tuple of a data stream and a setup action; any other payload
		// leaves prm null and the next line throws.
		FP.Tuple<IEventStream<IData>, Action<ViewClass>> prm = viewData.data as FP.Tuple<IEventStream<IData>, Action<ViewClass>>;
		dataUpdator = prm.p1;
		setReactiveEvents = prm.p2;
		_data.data = null;
		// Not yet set up: the next OnShowView runs setReactiveEvents, so the screen's buttons work on its
		// first show too.
		initState = false;
	}

	protected sealed override void OnActive ()
	{
		base.OnActive ();
        // When autoRefreshWhenActive is false, reactivation skips the data refresh and only calls
        // Activated.
        if(autoRefreshWhenActive)
        {
            if (dataUpdator != null)
                UpdateDataAndUI(dataUpdator.Sample());
            else
                GameDebug.LogError("data stream is null!");
        }
        Activated();
    }
    /// <summary>
    /// 如果使用OnActive将会覆盖autoRefreshWhenActive，请继承Activated。
    /// </summary>
    protected virtual void Activated()
    {

    }

    void InitEventStream()
    {
        // Guard so reactive events are wired once per show cycle; OnHideView with forceClear, or
        // ClearPrivate, resets it.
        if (hasInitReactive) return;
		_HideEvt = EventStream.Create<object> ();
        InitReactiveEvents();
        LateInitReactiveEvents();
        hasInitReactive = true;
    }

	#region 声明周期开始
	protected sealed override void OnBindViewElements()
	{
        base.OnBindViewElements();
		BindElements();
		LateBindElements();
	}

	protected sealed override void OnShowView()
	{
        base.OnShowView();
		InitEventStream ();

        // A missing stream is taken from the backup; a present one becomes the new backup for the
        // next show.
        if (dataUpdator == null)
            dataUpdator = backup;
        else
            backup = dataUpdator;

        // Drops any earlier subscription first so a repeated show does not leave two subscribers
        // updating the UI.
        cancel = cancel.DoOnceNull();
        if (dataUpdator != null) {
			cancel = dataUpdator.SubscribeAndFire ((data, isClose) => {
				if(isClose) return;
				// Data pushed while the screen is hidden is ignored; OnActive samples the stream
				// again when it comes back.
				if(!IsOnShowing)
					return;

                UpdateDataAndUI(data);
            });
        } else {
            GameDebug.LogError("data stream is null!");
        }

        AfterShowView();

        // Only runs after OnHideView has reset initState, so a re-shown screen runs
        // setReactiveEvents again.
        if (!initState && setReactiveEvents != null)
        {
            setReactiveEvents(this as ViewClass);
			initState = true;

			// Only one close subscription exists per screen type; ClearOnClose resets it so the
			// next show can subscribe again.
			if(cancelCloseSub == null)
			{
				cancelCloseSub += OnClose.Subscribe (ClearOnClose);
			}
        }
    }

	protected sealed override void OnHideView(Action callbackAction)
	{
		//跟设计者确认过，打开子界面却未关闭主界面可能会导致子界面内存泄漏，
		//为了后续使用方便，在显示子么面时强行设置主界面initState = false;
		initState = false;

        BeforeHideView();
        base.OnHideView(callbackAction);
		// Fired after base.OnHideView so listeners see the screen already hidden.
		_HideEvt.FireNonNull (null);

		if(forceClear)
		{
			ClearReactiveEvents ();
			hasInitReactive = false;
		}
	}

	//UI消失时立刻销毁会导致UI AI清除UI的引用，会引起UI高奔溃率;应该挪到UI析构时再清除
	protected virtual void OnDestroy()
	{
		// Clearing waits until destroy rather than hide, as the comment above explains.
		ClearPrivate();
        ClearBackup();
    }

    void ClearBackup()
    {
        if (!RefreshBackSeqData)
            ClearStatic();
    }

    void ClearPrivate()
    {
        dataUpdator = null;
        cancel = cancel.DoOnceNull();
        ClearReactiveEvents();
        LateClearReactiveEvents();
        _HideEvt = _HideEvt.CloseOnceNull();
        hasInitReactive = false;
        // The type's close subscription is on this screen's close stream: the next screen of the type makes its own.
        cancelCloseSub = cancelCloseSub.DoOnceNull();
    }

    void ClearOnClose(object arg1, bool isClose)
    {
        // Reentrancy guard: CloseView below can fire the close stream again and call back into
        // this method.
        if (isClearing) return;
        isClearing = true;
        cancelCloseSub = null;
        try
        {
            // A plain fire on the close stream closes the screen; only the stream's close event
            // clears its state.
            if (!isClose && this != null && IsOnShowing)
                uiManager.CloseView(this);
            if (isClose)
            {
                ClearPrivate();
                ClearBackup();
            }
        }
        finally
        {
            isClearing = false;
        }
    }

    static void ClearStatic()
    {
        _data.data = null;
        backup = null;
        forceClear = false;
    }

    static void ClearOnLogout(string arg1, object arg2)
    {
        // The event name is checked again, so the handler ignores any other event name it
        // receives.
        if (arg1.Equals(Main.GameMainEvent.OnLogout.ToString()))
        {
            ClearStatic();
        }
    }
	#endregion
}
}
