/*
 * Shows a full-screen guidance overlay that points a hand, an optional dark cutout layer and an
 * optional character dialog at one target object. It reports the player's click on that target
 * back to the guide system through onFire or onCancel. Show checks the guide config and the
 * target, stores them in the static InitParam p, briefly masks the UI, and on a later tick opens
 * the view, where DoShowView copies p into instance fields and builds the overlay. While a guide
 * runs, the static cancel delegate collects its timers, stream subscriptions and listeners, and
 * CancelCurrent or OnDestroy releases them together. The static vstate (Init, Guiding, Masked)
 * links the static entry points to the view instance, and ShowAsMask and HideIfMasked also use
 * this view as a temporary input blocker.
 */
using System;
using static Main;
using LitJson;
using CONFIG_Guidance;
using CONFIG_chineseString;
using GuidanceImpl;
using FRP;
using MultiTasks;
using UIEventSystem;
using GameFramework;

namespace GuideView
{
    /// <summary>
    /// The view instance is always reached through UIManager by ViewID.GuidanceView. State that
    /// must outlive an instance (p, vstate, supporter, cancel, the retry counter) is kept in static
    /// fields.
    /// </summary>
    public sealed class GuidanceView : UIBaseView
    {
        /// <summary>
        /// Child name of the dark background node. The fade tween and the CutoutTexcoord component
        /// are read from this node, and ResetPosition looks it up again by this name.
        /// </summary>
        public const string darkBG = "DarkBackgroundHolder";

        public const int textBGdelta = 74;
        public const int imageDelta = 62;
        /// <summary>
        /// Threshold below which act.autoClickTime counts as off, so a configured 0 never schedules
        /// an automatic click.
        /// </summary>
        public const float MinValidFloat = 0.01f;

        /// <summary>
        /// Upper bound on how many times ResetPosition asks the cutout shader to recompute its hole
        /// during one guide. DoShowView resets the counter to this value.
        /// </summary>
        public const int MaxRepositionShaderCount = 90;

        /// <summary>
        /// Interval in seconds of the looping check in DoShowView, which cancels the guide once the
        /// target stops being clickable.
        /// </summary>
        public const float checkCliableTime = 5.0f;

        //热点图上图片的偏移量
        public const int handDelta = 35;

        //重复发送指引时控制次数以及时间间隔
        public const int retryMaxCount = 1;
        /// <summary>
        /// With retryMaxCount 1, a failed Show triggers at most one AllPlayData refresh 0.1 seconds
        /// later, and a later successful Show resets the counter. The same value is the masking
        /// time in Show and the default for ShowMask.
        /// </summary>
        public const float retryDelayTime = 0.1f;

        /// <summary>
        /// Probe offset added to the hand's local position in GetEulerAngle. It tests where the far
        /// corner of the hand sprite would land on screen before the hand's orientation is chosen.
        /// </summary>
        static readonly UnityEngine.Vector3 HandSquare = new UnityEngine.Vector3(202, 196);

        /// <summary>
        /// Fallback text for the wrong-target tip, used when the localized NewGuide_NonTargetTip
        /// string is absent. It is read once from CodeChineseCfg when the class is first
        /// initialized.
        /// </summary>
        public static string defaultNonTargetTip = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("63").Text;


        #region Members
        /// <summary>
        /// Instance copies of what Show put into p. DoShowView fills them and OnDestroy nulls them.
        /// </summary>
        private CONFIG_Guidance.Guidance guideCfg;
        private UnityEngine.GameObject targetObject;
        private UnityEngine.GameObject targetRoot;

        /// <summary>
        /// Holds the opposite of act.suspressDarkLayer. It controls whether the dark node is shown
        /// and whether ResetPosition refreshes the cutout shader.
        /// </summary>
        private bool isShowDarkLayer;
        private bool is2D;

        /// <summary>
        /// Path of the full-screen collider widget, written as view name plus "/" plus node name.
        /// It is set by the first AddColliderBox call and not changed afterwards.
        /// </summary>
        public static string BgWidgetName {
            get;
            private set;
        }

        /// <summary>
        /// onFire follows a completed target click unless a network request failed during it.
        /// onCancel covers every other way the guide ends.
        /// </summary>
        private System.Action onFire;
        private System.Action onCancel;
        /// <summary>
        /// Handles for the off-screen wait started by MonitorMovingInScreen and for the looping
        /// refresh alarm set in ResetPosition. DoShowView releases both before it sets up a new
        /// guide.
        /// </summary>
        private System.Action cancelMonitoringTarget;
        private System.Action cancelLoopingMonitor;
        /// <summary>
        /// Built once by CancelCurrent and reused by every later call, so repeated cancels schedule
        /// the same delegate instance.
        /// </summary>
        private System.Action scheduledCancel;

        #region Elements

        /// <summary>
        /// Root of the character dialog widget, created lazily by BindMMPart. It stays null until a
        /// Hand_MM or MM_Dialog act with a HandMMParam needs it.
        /// </summary>
        private UnityEngine.GameObject mmView;

        /// <summary>
        /// Click-to-continue hint, shown with its fade tween only for MM_Dialog acts.
        /// </summary>
        private UnityEngine.GameObject clickContinueObj;
        private TweenAlpha clickContinueTweenAlpha;

        /// <summary>
        /// One of the two body displays. mmPart is the built-in figure; heroPartTexture is used
        /// instead when the config supplies an icon.
        /// </summary>
        private UnityEngine.GameObject mmPart;

        private UITexture heroPartTexture;

        private UILabel mmName;

        /// <summary>
        /// The single full-screen widget made by AddColliderBox. It blocks touches to views below
        /// and carries the active click handler.
        /// </summary>
        private UIWidget colliderWidget;

        #endregion

        #region Run Status

        private bool isTweenStart;

        /// <summary>
        /// Handler installed on the collider widget. It decides whether a click hit the target and
        /// what happens when it did not.
        /// </summary>
        private System.Action<UnityEngine.GameObject> click;

        // some commands should be run before user's click to system, but can only be executed after the target is clicked.
        private string[] interceptCommand;

        /// <summary>
        /// Guards the strong-guide miss feedback, so repeated wrong clicks within one second do not
        /// restart the tip.
        /// </summary>
        private bool particalTipRunning;

        #endregion

        #region GameObject components

        /// <summary>
        /// darkBGNode, handGo and effectScaleTip are child objects found by name in
        /// OnBindViewElements. The "suofang" scale tip takes the place of the hand particle while
        /// the miss tip plays.
        /// </summary>
        private UnityEngine.GameObject darkBGNode;
        private TweenAlpha tweenFadein;

        private CutoutTexcoord cutoutShader;

        private UnityEngine.GameObject handGo;
        private UnityEngine.GameObject effectPartical;
        private UnityEngine.GameObject effectScaleTip;
        private UnityEngine.ParticleSystem particalTip;

        /// <summary>
        /// Label written only by ShowOffset, which prints hand and dialog offsets.
        /// </summary>
        private UILabel debugOffset;

        #endregion

        #region Static Members

        /// <summary>
        /// True while the chat view is unfolded. Show drops weak guides in that state.
        /// </summary>
        public static bool SpecialHide()
        {
            return chatviewState == ChatViewState.UnFold;
        }
        //数据提供者的state状态
        private static ChatViewState chatviewState = ChatViewState.Destroy;

        /// <summary>
        /// Static listeners for chat view state changes and failed network requests. Each bind runs
        /// the previous set through DoOnceNull before registering a new set.
        /// </summary>
        private static System.Action cancelEventMonitor;

        /// <summary>
        /// Teardown for the current guide. The 5-second loop, view stream subscriptions, hide and
        /// move monitors, logout listener, auto-click timer and tip timers are all appended here,
        /// and CancelCurrent, the click path or OnDestroy release them.
        /// </summary>
        private static System.Action cancel;

        /// <summary>
        /// Logout listener registered by Show. It is replaced on every Show and runs itself through
        /// DoOnceNull when logout fires.
        /// </summary>
        private static System.Action cancelLogoutMonitor;

        /// <summary>
        /// Hand-off record between the static Show call and the later DoShowView on the view
        /// instance. DoShowView copies it and clears its references right away.
        /// </summary>
        private struct InitParam
        {
            public CONFIG_Guidance.Guidance guideCfg;
            public UnityEngine.GameObject targetObject;
            public UnityEngine.GameObject targetRoot;
            public bool isShowDarkLayer;
            public bool is2D;
            public System.Action onFire;
            public System.Action onCancel;
        }
        /// <summary>
        /// OnUpdate also reads this record: a view in Init state with no pending p.guideCfg cancels
        /// itself.
        /// </summary>
        private static InitParam p;

        /// <summary>
        /// Provides clickability checks, view event streams and target lookup. Every Show sets it
        /// and OnDestroy nulls it; after that, OnUpdate cancels any guide still marked Guiding.
        /// </summary>
        private static GuidanceImpl.GuidanceSupport supporter;


        //local counter
        private UnityEngine.Vector3 lastTargetWorldPos = new UnityEngine.Vector3(-1, -1, -1);
        /// <summary>
        /// Counts down the cutout shader refreshes allowed in ResetPosition. repositionShader is
        /// toggled with F10 in OnUpdate.
        /// </summary>
        private int repositionCountDown = MaxRepositionShaderCount;
        private bool repositionShader = true;
        #endregion
        #endregion

        /// <summary>
        /// Checks the request and either gives up at once or queues the overlay. Every early exit
        /// passes onCancel to DoOnceNull, except the missing-callback case, which returns silently.
        /// When the target is missing or not clickable, one delayed AllPlayData refresh lets the
        /// guide be tried again.
        /// </summary>
        public static void Show(bool isStrongGuide, UnityEngine.GameObject targetObject, UnityEngine.GameObject targetRoot, string gameObjectName,
            System.Action onFire, System.Action onCancel, CONFIG_Guidance.Guidance guideCfg,
            bool is2D, GuidanceImpl.GuidanceSupport sup)
        {
            supporter = sup;
            if (guideCfg == null)
            {
                // uicomplan null -> cancel will be called softly
                onCancel.DoOnceNull();
                return;
            }

            if (guideCfg.isFinished())
            {
                onCancel.DoOnceNull();
                return;
            }

            var act = guideCfg.getCurrentAct();
            if (act == null)
            {
                onCancel.DoOnceNull();
                return;
            }

            if (onFire == null || onCancel == null)
            {
                return;
            }

            // Weak guides give way to an unfolded chat view; strong guides are still shown.
            if (chatviewState == ChatViewState.UnFold && !guideCfg.IsStrongGuide())
            {
                onCancel.DoOnceNull();
                return;
            }

            if (null == targetObject || !CheckClickable(targetObject, guideCfg, is2D))
            {
                //no target found
                onCancel.DoOnceNull();
                // Example: the first failure raises successiveRetryCount to 1 and queues the
                // refresh. A second failure in a row finds 1 < 1 false and queues nothing. The
                // lambda rechecks the counter, so a success in between, which resets it to 0,
                // suppresses the refresh.
                if (successiveRetryCount < retryMaxCount)
                {
                    successiveRetryCount++;
                    AsynUITask.Run(retryDelayTime, () => { if (successiveRetryCount > 0) AllPlayData.instance.Update(); });
                }

                return;
            }

            successiveRetryCount = 0;

            //显示view

            p.guideCfg = guideCfg;
            p.targetObject = targetObject;
            p.targetRoot = targetRoot;
            p.onFire = onFire;
            p.onCancel = onCancel;
            p.is2D = is2D;
            p.isShowDarkLayer = !act.suspressDarkLayer;


            // The view first opens in mask mode. With vstate Init, DoShowView only hides visuals
            // and blocks input, and an unmask is timed for retryDelayTime. vstate is then set to
            // Guiding, so the deferred task below reaches the full DoShowView path.
            vstate = ViewState.Init;
            ShowAsMask(GuidanceView.retryDelayTime);
            vstate = ViewState.Guiding;
            // On a later tick the pending unmask is dropped and the view is opened with
            // RecoverIsBug as its extra callback. DoShowView then builds the guide from p.
            AsynUITask.Run(() =>
            {
                cancelMasks = cancelMasks.DoOnceNull();
                vstate = ViewState.Guiding;
                GameFramework.UIManager.Instance.ShowView<GuidanceView>(ViewID.GuidanceView, null, RecoverIsBug);
                var view = uiManager.GetView(ViewID.GuidanceView) as GuidanceView;
                if (view) view.DoShowView();
            });


            // Replaces any earlier logout listener. On logout, the current view, if there is one,
            // is cancelled.
            cancelLogoutMonitor = cancelLogoutMonitor.DoOnceNull();
            cancelLogoutMonitor += UIEventMgr.Register(GameMainEvent.OnLogout.ToString(), (typ, arg) =>
            {
                if (typ.Equals(GameMainEvent.OnLogout.ToString()))
                {
                    cancelLogoutMonitor = cancelLogoutMonitor.DoOnceNull();
                    var gv = GameFramework.UIManager.Instance.GetView(ViewID.GuidanceView) as GuidanceView;
                    if (gv != null)
                    {
                        gv.CancelCurrent();
                    }
                }
            });

        }

        /// <summary>
        /// Closes the current guide only when it is weak and returns true if it did. A strong guide
        /// or an absent view gives false.
        /// </summary>
        public static bool CloseIfWeak()
        {
            var gv = GameFramework.UIManager.Instance.GetView(ViewID.GuidanceView) as GuidanceView;
            return gv != null && gv.closeIfWeak();
        }

        private bool closeIfWeak()
        {
            if (guideCfg != null && !guideCfg.IsStrongGuide())
            {
                CancelCurrent();
                return true;
            }
            return false;
        }
        /// <summary>
        /// Handed to ShowView in Show. When called, it logs errors, adding a second one if p still
        /// holds a config, and cancels the view it receives.
        /// </summary>
        static void RecoverIsBug(GameFramework.View view)
        {
            GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "GuidanceView should not be recoerver");
            if (p.guideCfg != null)
            {
                GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "GuidanceView last config data is not clear!");
            }
            var gv = view as GuidanceView;
            if (gv != null)
            {
                gv.CancelCurrent();
            }
        }

        /// <summary>
        /// expecially for 2D runing
        /// </summary>
        public static bool isInsideScreen(UnityEngine.Transform target, CONFIG_Guidance.Actions.HandDirectionEnum direction)
        {
            // The direction argument does not affect the result; only the transform's own screen
            // test is used.
            return target.isInsideScreen();
        }

        /// <summary>
        /// A target counts as clickable when it exists and, for every act type except MM_Dialog, is
        /// active and its act's mapped view passes supporter.CheckClickableView. An MM_Dialog act
        /// accepts an inactive target. Non-dialog acts need supporter to be set.
        /// </summary>
        private static bool CheckClickable(UnityEngine.GameObject targetObject, CONFIG_Guidance.Guidance guideCfg, bool is2D)
        {
            if (targetObject == null)
            {
                return false;
            }

            if (guideCfg.getCurrentAct().guideActType == CONFIG_Guidance.Actions.ActTypeEnum.MM_Dialog)
            {
                return true;
            }

            //when visibe 
            if (!targetObject.activeInHierarchy || !targetObject.activeSelf)
            {
                return false;
            }

            var act = guideCfg.getCurrentAct();
            if (act == null)
            {
                return false;
            }
            var targetID = act.mapViewID();

            //when has a interact view and target is not in that view
            if (!supporter.CheckClickableView(targetID))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The view builds its own collider box in AddColliderBox, so the framework collider is
        /// off.
        /// </summary>
        protected override void InitViewProperty()
        {
            base.InitViewProperty();
            ViewType = UIViewType.PopUp;
            ShowMode = UIViewShowMode.ExtenalStandalone;
            ColliderMode = UIViewColliderMode.None;
        }

        /// <summary>
        /// Debug helper that discards both offsets and keeps only the label text.
        /// </summary>
        private void ShowOffset(UnityEngine.Transform targetTran, UnityEngine.Transform handTran)
        {
            UnityEngine.Vector3 _;
            UnityEngine.Vector3 __;
            ShowOffset(targetTran, handTran, out _, out __);
        }

        //leave here for dubugging
        private void ShowOffset(UnityEngine.Transform targetTran, UnityEngine.Transform handTran, out UnityEngine.Vector3 handOffset, out UnityEngine.Vector3 mmOffset)
        {
            NGUIMath.OverlayPosition(debugOffset.transform, targetTran);
            UnityEngine.Vector3 handP = debugOffset.transform.localPosition;
            // The hand offset is the hand's local position minus the target's position in this
            // view's space. For example, a hand at (120, 40) and a target at (100, 0) print "20 ,
            // 40".
            handP = handTran.localPosition - handP;
            handOffset = handP;
            if (mmView != null)
            {
                UnityEngine.Vector3 mmP = mmView.transform.localPosition; ;
                mmOffset = mmP;
                debugOffset.text = string.Format("hand = {0} , {1}, mm = {2}, {3}", handP.x, handP.y, mmP.x, mmP.y);
            }
            else
            {
                debugOffset.text = string.Format("{0} , {1}", handP.x, handP.y);
                mmOffset = UnityEngine.Vector3.zero;
            }
        }

        /// <summary>
        /// Runs when the view binds its children. Unfolding the chat cancels the current guide.
        /// Folding it asks AllPlayData for a refresh next frame, so a dropped guide can come back.
        /// </summary>
        protected override void OnBindViewElements()
        {
            UnityEngine.GameObject go = this.gameObject;
            darkBGNode = go.FindCom(darkBG);

            tweenFadein = darkBGNode.GetComponent<TweenAlpha>();

            cutoutShader = darkBGNode.GetComponent<CutoutTexcoord>();

            handGo = go.FindCom("shou");

            effectPartical = handGo.FindCom("Particle System");
            effectScaleTip = go.FindCom("suofang");
            particalTip = effectScaleTip.GetComponent<UnityEngine.ParticleSystem>();

            debugOffset = go.FindThenScript<UILabel>("DebugOffset");

            cancelEventMonitor = cancelEventMonitor.DoOnceNull();
            cancelEventMonitor += UIEventMgr.Register(GameMainEvent.ChatViewChangeState.ToString(), (evt, state) =>
            {
                if (evt.Equals(GameMainEvent.ChatViewChangeState.ToString()))
                {
                    if (state is ChatViewState)
                    {
                        chatviewState = (ChatViewState)state;
                        switch (chatviewState)
                        {
                            case ChatViewState.UnFold:
                                CancelCurrent();
                                break;
                            case ChatViewState.Fold:
                                AllPlayData.instance.UpdateNextFrame();
                                break;
                        }
                    }
                }

            });
            // Failures raised during a forwarded click are counted here. ClickLogicCallback turns
            // a nonzero count into onCancel instead of onFire.
            cancelEventMonitor += UIEventMgr.Register(GuidanceImpl.SpecialEvent.FailNetworkRequest.ToString(), (evt, arg) => { failedNetworkCount++; });
        }

        /// <summary>
        /// Runs the act's intercept command at most once per guide. A null or empty array returns
        /// false; otherwise the result of RunCommand is returned. The field is cleared in both
        /// cases, so a later target click goes through normally.
        /// </summary>
        private bool DoInterceptCommand()
        {
            var ret = false;
            if (interceptCommand != null)
            {
                if (interceptCommand.Length > 0)
                {
                    ret = true;
                    ret = GuidanceImpl.GuidanceMgr.instance.RunCommand(interceptCommand);
                }
                interceptCommand = null;
            }
            return ret;
        }

        /// <summary>
        /// Forwards a click to target. For the real target, a successful intercept command takes
        /// the place of the click. failedNetworkCount is reset first, so only failures raised by
        /// this click decide between onFire and onCancel. If CallOnClick returns false, an OnClick
        /// message is sent instead. Exceptions are logged and not rethrown, so the guide flow goes
        /// on.
        /// </summary>
        private void CallOnClick(UnityEngine.GameObject target, bool isTarget)
        {
            try
            {
                if (isTarget && DoInterceptCommand())
                {
                    return;
                }

                failedNetworkCount = 0;

                if (!target.CallOnClick())
                {
                    target.SendMessage("OnClick", target, UnityEngine.SendMessageOptions.DontRequireReceiver);
                }
            }
            catch (Exception e)
            {
                GameDebug.LogException(e, "something wrong in fire on click event");
            }
        }

        /// <summary>
        /// Clears the references in p. isShowDarkLayer and is2D keep their values until the next
        /// Show overwrites them.
        /// </summary>
        private static void ClearTempStaticData()
        {
            p.onFire = null;
            p.onCancel = null;
            p.guideCfg = null;
            p.targetRoot = null;
            p.targetObject = null;
        }

        /// <summary>
        /// Adds the dialog widget once and caches its parts. MeiZi starts hidden, and DoShowView
        /// picks which body to show.
        /// </summary>
        private void BindMMPart()
        {
            if (mmView == null)
            {
                this.mmView = AddWidget(ViewID.UIGuideMM);

                this.mmPart = mmView.FindCom("MeiZi");
                this.heroPartTexture = mmView.FindThenScript<UITexture>("Hero");
                mmPart.SetActive(false);

                this.mmName = mmView.FindThenScript<UILabel>("PersonName");

                clickContinueObj = mmView.FindCom("ClickContinue");
                clickContinueTweenAlpha = clickContinueObj.GetComponent<TweenAlpha>();
            }
        }

        /// <summary>
        /// Builds the guide on the view instance. In Init or Masked state it only masks input.
        /// Otherwise it takes over p, releases what is left of the previous guide and rechecks
        /// clickability. Inside SafeRun it then lays out the hand, dark layer and dialog and
        /// registers each monitor on cancel; any exception there cancels the guide.
        /// </summary>
        protected void DoShowView()
        {
            if (vstate == ViewState.Init || vstate == ViewState.Masked)
            {
                MaskView();
                return;
            }

            this.targetObject = p.targetObject;
            this.targetRoot = p.targetRoot;
            this.guideCfg = p.guideCfg;
            this.onFire = p.onFire;
            this.onCancel = p.onCancel;
            this.isShowDarkLayer = p.isShowDarkLayer;
            this.is2D = p.is2D;
            ClearTempStaticData();

            //清除上一次修引导残余的数据信息
            cancelMonitoringTarget = cancelMonitoringTarget.DoOnceNull();
            cancelLoopingMonitor = cancelLoopingMonitor.DoOnceNull();


            if (!CheckClickable(this.targetObject, this.guideCfg, is2D))
            {
                CancelCurrent();
                return;
            }

            var root = gameObject;

            // Resets the miss tip, so the hand particle is visible when the guide starts.
            cancelParticalTip();
            // Finishes a click. Callbacks are taken out of the fields before CloseView, so
            // teardown started by closing finds none to fire; then ClickSuccess removes the target
            // monitor and disables the collider. preventCancel marks that a result is still owed,
            // the real click is forwarded, and ClickLogicCallback fires the restored callbacks
            // before they are cleared again.
            System.Action<bool, UnityEngine.Vector3, System.Action> clear = (TargetIsHit, clickPos, beforeResend) =>
            {
                cancel = cancel.DoOnceNull();
                var fireCb = TargetIsHit ? onFire : null;
                var cancelCb = TargetIsHit ? onCancel : null;
                if (TargetIsHit)
                {
                    onFire = null;
                    onCancel = null;
                }
                uiManager.CloseView(this);
                beforeResend();

                bool isClear = false;

                //检测到点击的物体是需要点击物体
                if (TargetIsHit)
                {
                    preventCancel();
                    this.CallOnClick(targetObject, true);
                    onFire = fireCb;
                    onCancel = cancelCb;
                    ClickLogicCallback();
                    onFire = null;
                    onCancel = null;
                }
                else
                {
                    var hitted = this.targetObject.simulateHit(clickPos, (hit) =>
                    {
                        if (hit != null)
                        {
                            if (isClear)
                            {
                                // because the delegate apply to every hit objects,  this protect make sure only fit
                                // for one
                                return;
                            }

                            isClear = true;

                            this.CallOnClick(hit, false);

                            isClear = false;
                        }
                    }, is2D);
                }

            };

            // below is the delegate of onClick
            click = (go) =>
            {
                // The hit test uses the pointer position, not the go argument, because the handler
                // sits on a widget that covers the whole screen.
                UnityEngine.Vector3 clickPos = UnityEngine.Input.mousePosition;
                bool TargetIsHit = this.targetObject.isHit(clickPos, is2D);

                if (TargetIsHit)
                {
                    clear(TargetIsHit, clickPos, ClickSuccess);                    
                }
                else
                {
                    // Weak-guide miss: the click is passed through to whatever lies under the
                    // pointer, and a refresh is scheduled one second later. The collider widget is
                    // hidden during the simulated hit so it cannot catch the hit itself, and the
                    // finally block shows it again even if a handler throws.
                    if (!guideCfg.IsStrongGuide())
                    {
                        AsynUITask.Run(1, () => AllPlayData.instance.Update());
                        // isClear is true only while CallOnClick runs, so a hit reported from
                        // inside that call is ignored.
                        bool isClear = false;
                        if (colliderWidget != null)
                        {
                            SetVisible(colliderWidget.gameObject, false);
                        }
                        try
                        {
                            this.targetObject.simulateHit(clickPos, (hit) =>
                            {
                                if (hit != null)
                                {
                                    if (isClear)
                                    {
                                        // because the delegate apply to every hit objects,  this protect make sure only fit
                                        // for one
                                        return;
                                    }
                                    isClear = true;

                                    this.CallOnClick(hit, false);

                                    isClear = false;
                                }
                            }, is2D);
                        }
                        finally
                        {
                            if (colliderWidget != null)
                            {
                                SetVisible(colliderWidget.gameObject, true);
                            }
                        }

                    }
                    else if (!particalTipRunning)
                    {
                        // Strong-guide miss: the click is swallowed, and a scale tip plus a
                        // message are shown for one second. When timeScale is 0.9 or lower, the
                        // unscaled timer is used so the tip still ends while time is slowed.
                        // cancelParticalTip is also added to cancel, so tearing down the guide
                        // resets the tip.
                        particalTipRunning = true;
                        SetVisible(effectPartical, false);
                        SetVisible(effectScaleTip, true);
                        UIMsgTips.Show(ChineseString.GetWithDefault("NewGuide_NonTargetTip", defaultNonTargetTip));
                        float timeSTop = 1f;
                        if (UnityEngine.Time.timeScale > 0.9f)
                        {
                            cancel += AsynUITask.Run(timeSTop, cancelParticalTip);
                        }
                        else
                        {
                            cancel += UnScaleUIThreadTimer.Schedule(timeSTop, cancelParticalTip);
                        }

                        cancel += cancelParticalTip;
                    }
                }
            };

            // Exceptions from the setup below, including the one thrown for unsupported act types,
            // reach the second lambda and cancel the guide.
            GameUtil.SafeRun(() =>
            {
                bool throwException = false;

                CONFIG_Guidance.Guidance.guideType type = guideCfg.guideTypeField;

                CONFIG_Guidance.Actions act = guideCfg.getCurrentAct();

                CONFIG_Guidance.Actions.ActTypeEnum actType = act.guideActType;

                CONFIG_Guidance.Actions.HandDirectionEnum handDirct = act.handDirection;

                SetVisible(darkBGNode, isShowDarkLayer);

                // The fade is reset now and played on a later tick, so the dark layer starts from
                // the tween's first frame.
                if ((isShowDarkLayer && act.isFadeIn) && tweenFadein != null)
                {
                    tweenFadein.ResetToBeginning();

                    AsynUITask.Run(
                        () =>
                        {
                            tweenFadein.PlayForward();
                        }
                    );
                }

                // MM needs no hand
                var needHand = !(actType == CONFIG_Guidance.Actions.ActTypeEnum.MM_Dialog || actType == CONFIG_Guidance.Actions.ActTypeEnum.ShowNothing);
                // The hand's alpha tween is restarted even when the hand is hidden.
                SetVisible(handGo, needHand);
                {
                    var handAlpha = handGo.GetComponent<TweenAlpha>();

                    handAlpha.ResetToBeginning();
                    AsynUITask.Run(
                        () =>
                        {
                            handAlpha.PlayForward();
                        }
                    );

                }

                var handTran = handGo.transform;
                var targetTran = targetObject.transform;

                // A false result means the hand landed off screen, and ResetPosition has already
                // queued a cancel. The target is then watched until it moves onto the screen, when
                // a refresh next frame lets the guide be shown again. The view is not made visible
                // in this case.
                if (!ResetPosition(handTran, targetTran, handDirct, act))
                {
                    // monitor moving of target for a while waiting its showing on-screen?
                    TargetMonitor.MonitorMovingInScreen(targetObject, () =>
                    {
                        AllPlayData.instance.UpdateNextFrame();
                        cancelMonitoringTarget = cancelMonitoringTarget.DoOnceNull();
                    }, out cancelMonitoringTarget);
                    return;
                }

                SetVisible(this.gameObject, true);

                // ShowNothing and Hand hide the dialog. Hand_MM and MM_Dialog need HandMMParam to
                // pick a Conductress config; without it, as with any other act type, setup throws.
                switch (actType)
                {
                    case CONFIG_Guidance.Actions.ActTypeEnum.ShowNothing:
                        SetVisible(mmView, false);
                        SetVisible(effectScaleTip, false);
                        interceptCommand = act.OtherExtraParam;
                        break;
                    case CONFIG_Guidance.Actions.ActTypeEnum.Hand:
                        SetVisible(mmView, false);
                        interceptCommand = act.OtherExtraParam;
                        break;
                    case CONFIG_Guidance.Actions.ActTypeEnum.Hand_MM:
                    case CONFIG_Guidance.Actions.ActTypeEnum.MM_Dialog:  //再叠加一层查看的框
                        {
                            interceptCommand = act.OtherExtraParam;
                            if (act.HandMMParam != null)
                            {
                                var mmConfig = CONFIG_Guidance.Conductress.GetByKey(act.HandMMParam.Value);

                                var mmOffsetX = mmConfig.offsetX;
                                var mmOffsetY = mmConfig.offsetY;
                                var mmContent = mmConfig.tip;

                                BindMMPart();
                                if (mmView != null)
                                {
                                    mmView.transform.localPosition = new UnityEngine.Vector3(mmOffsetX, mmOffsetY);
                                    var levelLabel = mmView.FindThenScript<UILabel>("Level");
                                    levelLabel.text = mmContent;

                                    // there're 2 parts of body display. full or half
                                    if (!string.IsNullOrEmpty(mmConfig.mmIcon))
                                    {
                                        // A non-empty mmIcon loads that texture at its native
                                        // pixel size in place of the built-in figure.
                                        this.mmPart.SetActive(false);
                                        this.heroPartTexture.LoadTexture(mmConfig.mmIcon);
                                        this.heroPartTexture.MakePixelPerfect();
                                        this.heroPartTexture.gameObject.SetActive(true);
                                    }
                                    else
                                    {
                                        this.mmPart.SetActive(true);
                                        this.heroPartTexture.gameObject.SetActive(false);
                                    }

                                    SetVisible(mmView, true);

                                    //mm出现需要播放Tween

                                    var mmTweenAlpha = mmView.GetComponent<TweenAlpha>();
                                    if (mmTweenAlpha != null)
                                    {
                                        mmTweenAlpha.ResetToBeginning();
                                        mmTweenAlpha.PlayForward();
                                    }

                                    //姓名
                                    if (mmName != null)
                                    {
                                        // The name label is hidden when personName is empty.
                                        mmName.gameObject.FastVisible(!string.IsNullOrEmpty(mmConfig.personName));
                                        mmName.text = mmConfig.personName;
                                    }
                                    var audio = mmConfig.audio;
                                    if (!string.IsNullOrEmpty(audio))
                                    {
                                        soundManager.PlayVoiceSound(GameFramework.AppConst.SoundRootPath + audio, CONFIG_Sound.SoundPriority.SoundType.MM_OR_PLOT_SOUND);
                                    }

                                    // Only MM_Dialog shows the click-to-continue hint and restarts
                                    // its tween.
                                    if (actType == CONFIG_Guidance.Actions.ActTypeEnum.MM_Dialog)
                                    {
                                        clickContinueObj.SetActive(true);
                                        isTweenStart = false;
                                        clickContinueTweenAlpha.ResetToBeginning();
                                        clickContinueTweenAlpha.PlayForward();
                                    }
                                    else
                                    {
                                        clickContinueObj.SetActive(false);
                                    }

                                }
                            }
                            else
                            {
                                throwException = true;
                            }
                            break;
                        }
                    default:
                        throwException = true;
                        break;
                }

                if (throwException)
                {
                    throw new Exception("Failed to Show New Guide");
                }

                // The full-screen collider now sends every click to click. The cutout hole is
                // refreshed and the reposition budget starts again at 90.
                UnityEngine.GameObject node = AddColliderBox(root);
                UIEventListener.Get(node).onClick = click;

                if (cutoutShader != null)
                {
                    cutoutShader.SignalUpdatePosition();
                }

                repositionCountDown = MaxRepositionShaderCount;

                // Auto Cancel self
                int count = 0;
                // Every 5 seconds the target is rechecked, and the guide is cancelled once it is
                // no longer clickable. Otherwise, while onCancel is still set, a hidden view is
                // made visible again. The loop handle is assigned to cancel, and the later
                // subscriptions are added to it.
                AsynUITask.RunLoop(checkCliableTime, () =>
                {
                    count++;

                    if (!CheckClickable(targetObject, guideCfg, is2D))
                    {
                        CancelCurrent();
                    }
                    else if (onCancel != null)
                    {
                        if (!gameObject.activeSelf)
                        {
                            SetVisible(this.gameObject, true);
                        }
                    }
                }, out cancel);

                IEventStream<ViewID> activeStream, otherStream, deactiveStream;
                supporter.GetEventStream(out activeStream, out otherStream, out deactiveStream);

                // The guide is cancelled when the target's view is deactivated, as long as the
                // event is not the stream closing.
                cancel += deactiveStream.Subscribe((deactiveID, isClose) =>
                {
                    if (isClose) return;
                    var cfgID = guideCfg.getCurrentAct();
                    var targetID = cfgID == null ? ViewID.Invaild : cfgID.mapViewID();
                    if (deactiveID == targetID)
                    {
                        CancelCurrent();
                    }
                });
                // Another view becoming active cancels the guide, unless it is the tip view, the
                // target's own view, or supporter still reports the target's view as clickable.
                cancel += activeStream.Subscribe((activeID, isClose) =>
                {
                    if (isClose) return;
                    var cfgID = guideCfg.getCurrentAct();
                    var targetID = cfgID == null ? ViewID.Invaild : cfgID.mapViewID();
                    if (activeID != ViewID.MsgTips
                        && activeID != targetID
                        &&
                        !supporter.CheckClickableView(targetID))
                    {
                        CancelCurrent();
                    }
                });

                // Hiding any ancestor of the target cancels the guide.
                cancel += AllPlayData.instance.HideStream.Subscribe((hideGo, isClose) =>
                {
                    if (isClose) return;
                    if (hideGo == null) return;
                    if (hideGo.isAncestor(targetObject))
                    {
                        CancelCurrent();
                    }
                });

                // Target movement only re-runs ResetPosition, which returns early when the
                // target's world position has not changed.
                cancel += TargetMonitor.MonitorMoving(targetObject, (movingTran, isClose) =>
                {
                    // localPosition is changing all the time because of the animation,
                    // so it is impossible to check position change with localPosition
                    if (isClose) return;
                    ResetPosition(handTran, targetTran, handDirct, act, true);
                }, targetRoot, act.target);

                // On logout the static chat and network listeners are released along with the
                // guide.
                cancel += UIEventSystem.UIEventMgr.Register(Main.GameMainEvent.OnLogout.ToString(), (evt, arg2) =>
                {
                    if (evt.Equals(Main.GameMainEvent.OnLogout.ToString()))
                    {
                        cancelEventMonitor = cancelEventMonitor.DoOnceNull();
                        CancelCurrent();
                    }
                });

                // A positive autoClickTime completes the guide as if the target were clicked,
                // timed on the unscaled timer. For example, 3 gives an automatic click 3 real
                // seconds after setup.
                if (act.autoClickTime > MinValidFloat)
                {
                    cancel += UnScaleUIThreadTimer.Schedule(act.autoClickTime,
                        () =>
                        {
                            clear(true, targetObject.transform.position, ClickSuccess);
                        });
                }
            }, (obj) =>
            {
                CancelCurrent();
            });
        }

        /// <summary>
        /// After a target click, the target monitor is removed and the state returns to Init. The
        /// collider stays in place but no longer receives clicks.
        /// </summary>
        private void ClickSuccess()
        {
            TargetMonitor.DeleteFrom(targetObject);
            vstate = ViewState.Init;
            DisableCollider();
        }

        private void preventCancel()
        {
            preventCancelOnDestroy = true;
        }

        /// <summary>
        /// Fires the owed result and clears the flag set by preventCancel. onCancel fires when a
        /// network request failed during the forwarded click; otherwise onFire fires.
        /// </summary>
        private void ClickLogicCallback()
        {
            preventCancelOnDestroy = false;
            if (failedNetworkCount > 0)
            {
                failedNetworkCount = 0;
                onCancel.DoOnceNull();
                return;
            }
            onFire.DoOnceNull();
        }

        /// <summary>
        /// Shows the hand particle again and hides the scale tip.
        /// </summary>
        private void cancelParticalTip()
        {
            particalTipRunning = false;
            SetVisible(effectPartical, true);
            SetVisible(effectScaleTip, false);
        }

        protected override void ViewWillDestroy()
        {
            base.ViewWillDestroy();
            OnDestroy();
        }

        /// <summary>
        /// Raised by the FailNetworkRequest listener and reset before each forwarded click.
        /// </summary>
        private int failedNetworkCount = 0;

        /// <summary>
        /// Set between forwarding the target click and firing its result. If the view is destroyed
        /// in that window, OnDestroy still delivers the result through ClickLogicCallback.
        /// </summary>
        private bool preventCancelOnDestroy = false;

        /// <summary>
        /// Pending unmask from ShowAsMask or HideIfMasked. It is replaced each time and dropped
        /// when Show takes over the view.
        /// </summary>
        private static System.Action cancelMasks;

        /// <summary>
        /// Final teardown. It fires the owed result: the click result if preventCancel was set,
        /// otherwise onCancel. It then releases cancel, clears pending end-of-frame work, and
        /// resets instance and static state, including supporter and vstate, so the next Show
        /// starts over.
        /// </summary>
        private void OnDestroy()
        {
            if (preventCancelOnDestroy)
            {
                ClickLogicCallback();
            }
            else
            {
                onCancel = onCancel.DoOnceNull();
            }

            cancel = cancel.DoOnceNull();

            AsynUITask.ClearEndFrameWorker();

            ClearTempStaticData();
            targetObject = null;
            targetRoot = null;

            mmView = null;

            colliderWidget = null;

            guideCfg = null;
            onFire = null;
            onCancel = null;
            cancelMonitoringTarget = null;
            cancelLoopingMonitor = null;
            scheduledCancel = null;
            click = null;
            interceptCommand = null;
            supporter = null;

            p.onFire = null;
            p.onCancel = null;
            p.guideCfg = null;
            p.targetRoot = null;
            p.targetObject = null;

            successiveRetryCount = 0;
            vstate = ViewState.Init;
        }

        private void DisableCollider()
        {
            // main purpose about ColliderBox is to prevent interaction with UI below current active views
            // branch function is to call back on-click function to do relative things
            UnityEngine.GameObject colliderBox = AddColliderBox(this.gameObject, false);

            // after on-click event occur, activity should not be aware of what is clicked
            UIEventListener.Get(colliderBox).onClick = null;
        }

        /// <summary>
        /// Cancelling is split in two. MaskUI hides the visuals and blocks input at once, while
        /// scheduledCancel later releases cancel, closes this view, fires onCancel, returns to Init
        /// and disables the collider.
        /// </summary>
        private void CancelCurrent()
        {
            if (scheduledCancel == null)
            {
                scheduledCancel = () =>
                {
                    cancel = cancel.DoOnceNull();
                    var isClosed = uiManager.CloseView(this);
                    onCancel = onCancel.DoOnceNull();
                    vstate = ViewState.Init;
                    DisableCollider();
                };
            }
            // cancel a few frames later to prevent onCancel from Destroying twice
            MaskUI();
            AsynUITask.ScheduleOnceEndFrame(scheduledCancel, 9);
        }

        /// <summary>
        /// Counts consecutive failed Show calls against retryMaxCount.
        /// </summary>
        static int successiveRetryCount = 0;

        /// <summary>
        /// Returns local Euler angles for the hand. The hand is moved by HandSquare, its viewport
        /// position is read, and then it is moved back. A viewport x above 1 puts 180 in the second
        /// component, and a y of 0.5 or more puts 180 in the first. For example, (1.2, 0.3) gives
        /// (0, 180) and (0.4, 0.8) gives (180, 0). With no layer camera and no UICamera.mainCamera
        /// the result is zero.
        /// </summary>
        static UnityEngine.Vector3 GetEulerAngle(UnityEngine.Transform tran)
        {
            if (tran == null)
            {
                return UnityEngine.Vector3.zero;
            }

            var cam = tran.getLayerCam();
            if (cam == null)
            {
                cam = UICamera.mainCamera;
            }

            if (cam == null)
            {
                return UnityEngine.Vector3.zero;
            }

            UnityEngine.Vector3 pos = tran.localPosition;
            tran.localPosition = pos + HandSquare;

            UnityEngine.Vector3 zeroRange = cam.WorldToViewportPoint(tran.position);

            // setup orientation
            CONFIG_Guidance.Actions.HandDirectionEnum orientation = zeroRange.x > 1 ? CONFIG_Guidance.Actions.HandDirectionEnum.Right : CONFIG_Guidance.Actions.HandDirectionEnum.Left;
            float yAngle = orientation == CONFIG_Guidance.Actions.HandDirectionEnum.Right ? 180 : 0;

            // setup upsidedown
            orientation = zeroRange.y < 0.5 ? CONFIG_Guidance.Actions.HandDirectionEnum.Up : CONFIG_Guidance.Actions.HandDirectionEnum.Down;
            float zAngle = orientation == CONFIG_Guidance.Actions.HandDirectionEnum.Down ? 180 : 0;


            tran.localPosition = pos;

            return new UnityEngine.Vector3(zAngle, yAngle);
        }

        /// <summary>
        /// Places the hand on the target plus the act's offsets and returns false if the hand ends
        /// up off screen. In 3D, act.targetPosition may name another anchor, found through
        /// supporter.
        /// </summary>
        private bool ResetPosition(UnityEngine.Transform handTran, UnityEngine.Transform targetTran,
            CONFIG_Guidance.Actions.HandDirectionEnum handDirct, CONFIG_Guidance.Actions act, bool allowDebug = false)
        {
            if (!is2D && !string.IsNullOrEmpty(act.targetPosition))
            {
                bool isTarget;
                UnityEngine.GameObject useless;
                UnityEngine.GameObject findTarget = supporter.FindTarget(act.targetPosition, out isTarget, out useless);
                if (isTarget && findTarget != null)
                {
                    targetTran = findTarget.transform;
                }
            }
            // A target whose world position has not changed returns true at once and skips the
            // screen test. lastTargetWorldPos starts at (-1, -1, -1), so the first call normally
            // lays out the hand.
            if (lastTargetWorldPos == targetTran.position)
            {
                return true;
            }
            lastTargetWorldPos = targetTran.position;


            NGUIMath.OverlayPosition(handTran, targetTran);
            UnityEngine.Vector3 targetOffset = handTran.localPosition;

            // The z of the overlay result is dropped. For example, an overlay of (100, 50, 7) with
            // offsets (-20, 30) puts the hand at (80, 80, 0).
            var newHandPosition = new UnityEngine.Vector3(targetOffset.x + act.offsetX, targetOffset.y + act.offsetY);
            handTran.localPosition = newHandPosition;

            handTran.localEulerAngles = GetEulerAngle(handTran);
            UnityEngine.Vector3 pos = handTran.localPosition;
            effectScaleTip.transform.localPosition = pos;

            // The cutout hole is refreshed only while the dark layer is shown, the F10 toggle is
            // on and the budget of 90 is not used up.
            if (isShowDarkLayer && repositionShader && repositionCountDown > 0)
            {
                repositionCountDown--;
                var cutoutT = gameObject.FindThenScript<CutoutTexcoord>(darkBG);
                if (cutoutT != null)
                {
                    cutoutT.SignalUpdatePosition();
                }
            }

            // An off-screen hand cancels the guide and sets a loop alarm on the target's monitor.
            // The alarm refreshes AllPlayData on its first 10 firings, then resets its count and
            // runs its own handle through DoOnceNull.
            if (!isInsideScreen(handTran, handDirct))
            {
                var viewID = act.mapViewID();
                CancelCurrent();
                var monitor = TargetMonitor.AddOrReuse(targetObject);
                if (monitor != null)
                {
                    // unlock touch
                    cancelLoopingMonitor.DoOnceNull();
                    int loopCount = 0;
                    cancelLoopingMonitor = monitor.SetLoopAlarm(15, () =>
                    {
                        loopCount++;
                        if (loopCount <= 10)
                        {
                            AllPlayData.instance.Update();
                        }
                        else
                        {
                            loopCount = 0;
                            cancelLoopingMonitor = cancelLoopingMonitor.DoOnceNull();
                        }
                    });
                }
                return false;
            }

            return true;
        }

        /// <summary>
        /// Check run every frame: a guide marked Guiding without supporter, or an Init view with
        /// nothing pending in p, is cancelled. F3 cancels by hand and F10 toggles cutout
        /// refreshing.
        /// </summary>
        protected override void OnUpdate()
        {
            base.OnUpdate();

            if ((vstate == ViewState.Guiding && supporter == null) || (vstate == ViewState.Init && p.guideCfg == null))
            {
                CancelCurrent();
            }

            if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.F3))
            {
                CancelCurrent();
                UIMsgTips.ShowText("New Guide Action Canceled!");
            }
            if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.F10))
            {
                repositionShader = !repositionShader;
            }
        }

        /// <summary>
        /// On resume from pause, asks AllPlayData for a refresh next frame.
        /// </summary>
        void OnApplicationPause(bool paused)
        {
            if (!paused)
            {
                AllPlayData.instance.UpdateNextFrame();
            }
        }

        /// <summary>
        /// Reuses or creates one widget under root, stretched to 1.5 times the screen on both axes.
        /// Its collider is enabled only when activeCollider is true.
        /// </summary>
        UnityEngine.GameObject AddColliderBox(UnityEngine.GameObject root, bool activeCollider = true)
        {
            if (colliderWidget == null)
            {
                colliderWidget = root.ReuseOrNGUIAddWidget();
            }

            UnityEngine.GameObject node = colliderWidget.gameObject;
            SetVisible(node, true);
            UIStretch stretch = node.ReuseOrAdd<UIStretch>();
            stretch.style = UIStretch.Style.Both;
            stretch.relativeSize = new UnityEngine.Vector2(1.5f, 1.5f);
            NGUITools.AddWidgetCollider(node, true);
            UnityEngine.Collider collider = node.GetComponent<UnityEngine.Collider>();
            if (collider != null)
            {
                collider.enabled = activeCollider;
            }

            if (BgWidgetName == null)
            {
                    BgWidgetName = base.name + "/" + node.name;
            }

            return node;
        }

        /// <summary>
        /// Shows or hides the hand, dark layer, scale tip and dialog together.
        /// </summary>
        void Mask(bool isVisible)
        {
            SetVisible(handGo, isVisible);
            SetVisible(darkBGNode, isVisible);
            SetVisible(effectScaleTip, isVisible);
            SetVisible(mmView, isVisible);
        }

        /// <summary>
        /// True once Show has queued a guide, even before the view has finished building it.
        /// </summary>
        public static bool isGuiding()
        {
            return vstate == ViewState.Guiding;
        }

        /// <summary>
        /// Empty click handler that swallows clicks while input is masked.
        /// </summary>
        static void InterceptEvent(UnityEngine.GameObject go)
        {

        }

        /// <summary>
        /// Turns the view into an input blocker: visuals hidden and the collider active with the
        /// swallowing handler.
        /// </summary>
        void MaskUI()
        {
            Mask(false);
            UnityEngine.GameObject node = AddColliderBox(gameObject);
            UIEventListener.Get(node).onClick = InterceptEvent;
        }
        /// <summary>
        /// Only an Init view moves to Masked. In any other state nothing changes.
        /// </summary>
        void MaskView()
        {
            if (vstate == ViewState.Init)
            {
                vstate = ViewState.Masked;
                MaskUI();
            }
        }

        /// <summary>
        /// Leaves Masked by restoring the visuals and closing the view. Any other state is left
        /// alone.
        /// </summary>
        void UnmaskView()
        {
            if (vstate == ViewState.Masked)
            {
                vstate = ViewState.Init;
                Mask(true);
                uiManager.CloseView(this);
            }
        }

        /// <summary>
        /// Init means idle, Guiding means a guide is queued or shown, and Masked means the view is
        /// only blocking input.
        /// </summary>
        enum ViewState
        {
            Init,
            Guiding,
            Masked,
        }

        static ViewState vstate = ViewState.Init;


        /// <summary>
        /// Opens the view as a mask and unmasks it on the next AsynUITask tick. It does nothing
        /// while guiding.
        /// </summary>
        static void ShowAsMaskOneFrame()
        {
            if (vstate == ViewState.Init || vstate == ViewState.Masked)
            {
                GameFramework.UIManager.Instance.ShowView<GuidanceView>(ViewID.GuidanceView);
                var view = uiManager.GetView(ViewID.GuidanceView) as GuidanceView;
                if (view)
                {
                    view.DoShowView();
                    cancelMasks = cancelMasks.DoOnceNull();
                    cancelMasks += AsynUITask.Run(() => { if (view != null) view.UnmaskView(); });
                }
            }
        }

        /// <summary>
        /// Unmasks after time seconds on the unscaled timer. A time of 0 or less falls back to
        /// unmasking on the next tick.
        /// </summary>
        public static void ShowAsMask(float time = -1f)
        {
            if (time <= 0)
            {
                ShowAsMaskOneFrame();
                return;
            }

            if (vstate == ViewState.Init || vstate == ViewState.Masked)
            {
                GameFramework.UIManager.Instance.ShowView<GuidanceView>(ViewID.GuidanceView);
                var view = uiManager.GetView(ViewID.GuidanceView) as GuidanceView;
                if (view)
                {
                    view.DoShowView();
                    cancelMasks = cancelMasks.DoOnceNull();
                    cancelMasks += UnScaleUIThreadTimer.Schedule(time, () => { if (view != null) view.UnmaskView(); });
                }
            }
        }

        /// <summary>
        /// Blocks input through UIManager.LockUI rather than through this view. It unlocks after
        /// time seconds, or 0.1 when time is not positive, and then runs onTimeEnd if one was
        /// given.
        /// </summary>
        public static void ShowMask(float time = retryDelayTime, System.Action onTimeEnd = null)
        {
            UIManager.Instance.LockUI();
            UnScaleUIThreadTimer.Schedule(time > 0 ? time : retryDelayTime,
            () =>
            {
                UIManager.Instance.UnlockUI();
                onTimeEnd.DoOnceNull();
            });
        }

        /// <summary>
        /// Drops any pending timed unmask and unmasks on the next tick instead.
        /// </summary>
        public static void HideIfMasked()
        {
            if (vstate == ViewState.Masked)
            {
                var view = UIManager.Instance.GetView(ViewID.GuidanceView) as GuidanceView;
                if (view != null)
                {
                    cancelMasks = cancelMasks.DoOnceNull();
                    cancelMasks += AsynUITask.Run(() => view.UnmaskView());
                }
            }
        }

        /// <summary>
        /// A null go is ignored. SetActive is called only when the current active flag differs from
        /// the one requested.
        /// </summary>
        private static void SetVisible(UnityEngine.GameObject go, bool isVisible)
        {
            if (go == null)
            {
                return;
            }

            bool isActive = go.activeSelf;
            if (isActive ^ isVisible)
            {
                go.SetActive(isVisible);
            }
        }
    }
}
