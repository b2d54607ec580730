/*
 * Base MonoBehaviour for UI windows. It keeps a window's display rules in a UIViewProperty and
 * turns the internal Do* calls into guarded virtual lifecycle hooks for subclasses. Awake resets
 * the properties to defaults, then lets the subclass override them, bind elements, build the
 * optional 3D root and initialise; Start runs the first-start hook once. DoShow/DoHide and
 * DoActive/DoDeactive are pairs guarded by flags, so a repeated call is ignored. Derived flags
 * such as NeedToShowBackView are computed only from viewType and showMode, and DoDestroy removes
 * pooled entries, the object and its 3D root.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GameFramework
{
    public class View : Base, IView
    {
        #region field
        private ViewID      m_SelfViewID;
        private ViewID      m_PreViewID;

        /// <summary>
        /// Starts true, meaning inactive; DoActive clears it and DoDeactive sets it, so the first
        /// DoActive always reaches OnActive.
        /// </summary>
        private bool        _isLock = true;
        /// <summary>
        /// Starts false, so the first DoShow always runs, even if the GameObject is already active.
        /// </summary>
        private bool        _isShown;
        /// <summary>
        /// MinDepth and MaxDepth start at 1 and are only stored here; the comparers sort views by
        /// MinDepth.
        /// </summary>
        private int         _minDepth =1;
        private int         _maxDepth = 1;
        /// <summary>
        /// Set true by SetDefaultProperty during Awake and cleared after Start's hook.
        /// </summary>
        private bool        _isFirtStart = true;
        private bool        _hasMask = false;

        /// <summary>
        /// Created in SetDefaultProperty during Awake; every property that reads it throws
        /// NullReferenceException if used before Awake has run.
        /// </summary>
        protected UIViewProperty        m_ViewProperty;
        /// <summary>
        /// Exists only in Mix3DUIMode and is parented under the manager's 3D layer rather than this
        /// view, so show, hide, rename and destroy each handle it separately.
        /// </summary>
        protected GameObject            m_3DRoot;

        private bool m_LuaEnable = false;
        #endregion

        /// <summary>
        /// Holds a single callback; RegisterReturnLogic replaces it rather than adding to it, and
        /// ExecuteReturnLogic clears it after one run.
        /// </summary>
        private event Func<bool> returnPreLogic;

        #region properts
        /// <summary>
        /// 是否可以刷新该ui的背景的seqdata
        /// </summary>
        public bool RefreshBackSeqData
        {
            // True only for a non-disposable view that is neither Fixed nor PopUp and whose show
            // mode is not NormalView, NoNeedBackgroundView or ExtenalStandalone. Example: the
            // defaults (Normal, HideOther, not disposable) give true.
            get
            {
                if (m_ViewProperty.isDisposable)
                { 
                    return false;
                }
                if (m_ViewProperty.viewType == UIViewType.Fixed || m_ViewProperty.viewType == UIViewType.PopUp)
                {
                    return false; 
                }
                if (m_ViewProperty.showMode == UIViewShowMode.NormalView || m_ViewProperty.showMode == UIViewShowMode.NoNeedBackgroundView || m_ViewProperty.showMode == UIViewShowMode.ExtenalStandalone)
                {
                    return false;
                }
                return true;
            }
        }
        public ViewID ID
        {
            get { return m_SelfViewID; }
            // Setting the id also renames the 3D root to match it.
            set
            {
                m_SelfViewID = value;
                if (m_3DRoot)
                {
                    m_3DRoot.name = m_SelfViewID.ToString();
                }
            }
        }

        /// <summary>
        /// 是否为独立界面
        /// </summary>
        public bool IsStandaloneView
        {
            get 
            {
                // Fixed views are always standalone; other types are standalone only with
                // ExtenalStandalone mode.
                if (m_ViewProperty.viewType == UIViewType.Fixed)
                {
                    return true;
                }
 
                if (m_ViewProperty.showMode == UIViewShowMode.ExtenalStandalone) 
                {
                    // 独立的弹出框，点击close按钮时调用HideViewDirectly方法隐藏ui
                    return true; 
                }
                
                return false;
            }
        }
        
        /// <summary>
        /// 是否为起始界面
        /// </summary>
        public bool IsStartView
        {
            get
            { 
                return m_ViewProperty.isStartView; 
            }
            set
            {
                m_ViewProperty.isStartView = value;
            }
        }

        /// <summary>
        /// 能否直接“打开”该界面，而不通过界面之间的任何逻辑关系
        /// </summary>
        public bool CanSetCurrentView
        {
            get
            {
                // ExtenalStandalone is checked before type, so a PopUp with that mode returns
                // false. Otherwise Normal and PopUp return true, and Fixed or any other type
                // returns false.
                if (m_ViewProperty.showMode == UIViewShowMode.ExtenalStandalone)
                {
                    return false;
                }
                
                if (m_ViewProperty.viewType == UIViewType.PopUp)
                {
                    return true;
                }
                
                if (m_ViewProperty.viewType == UIViewType.Normal)
                {
                    return true;
                }
                return false;
            }
        }
        
        /// <summary>
        /// 是否能添加该界面到背景序列里
        /// </summary>
        public bool CanAddedToBackSeqShowTargets
        {
            get
            {
                // Uses the same exclusions as RefreshBackSeqData without the disposable check, so
                // a disposable HideOther Normal view can be added but not refreshed.
                if (m_ViewProperty.viewType == UIViewType.PopUp) return false;
                if (m_ViewProperty.viewType == UIViewType.Fixed) return false;
                if (m_ViewProperty.showMode == UIViewShowMode.NormalView || m_ViewProperty.showMode == UIViewShowMode.ExtenalStandalone || m_ViewProperty.showMode == UIViewShowMode.NoNeedBackgroundView)
                    return false;
                
                return true;
            }
        }
        
        /// <summary>
        /// 打开该界面时，判断是否要添加背景界面
        /// </summary>
        public bool NeedToShowBackView
        {
            get
            {
                // Requires both Normal type and NeedBackgroundView mode; a PopUp with that mode
                // returns false.
                if (m_ViewProperty.viewType == UIViewType.Normal && m_ViewProperty.showMode == UIViewShowMode.NeedBackgroundView)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// 打开该界面时，判断当前显示界面是否需要被隐藏
        /// </summary>
        public bool NeedToHideOthersView
        {
            get
            {
                // The default show mode is HideOther, so a view that never changes its mode hides
                // the others when it opens.
                if (m_ViewProperty.showMode == UIViewShowMode.HideOther ||
					m_ViewProperty.showMode == UIViewShowMode.NoNeedBackgroundView)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// 是否为锁定状态(活动状态)
        /// </summary>
        public bool IsLock
        {
            get { return _isLock; }
            set { _isLock = value; }
        }       

        /// <summary>
        /// 是否为显示状态
        /// </summary>
        public bool IsOnShowing { get { return viewManager.IsOnShowing(m_SelfViewID); } }

        /// <summary>
        /// ui是否被加上了mask组件
        /// </summary>
        public bool HasMask
        {
            get { return _hasMask; }
            set { _hasMask = value; }

        }
        public int MinDepth
        {
            get { return _minDepth; }
            set { _minDepth = value; }
        }
        public int MaxDepth
        {
            get { return _maxDepth; }
            set { _maxDepth = value; }
        }
        public ViewID PreViewID
        {
            get { return m_PreViewID; }
            private set { m_PreViewID = value; }
        }

        /// <summary>
        /// 是否是2D和3D混合模式（3D逻辑层ui）
        /// </summary>
        public bool Mix3DUIMode { get; set; }

        /// <summary>
        /// True only for a PopUp whose show mode is ExtenalStandalone.
        /// </summary>
        public bool NeedSortPopupView
        {
            get
            {
                if (m_ViewProperty.viewType == UIViewType.PopUp && m_ViewProperty.showMode == UIViewShowMode.ExtenalStandalone)
                {
                    return true;
                }
                return false;
            }
        }

        public UIActiveEvent RecoverEvent
        {
            get { return m_ViewProperty.recoverViewEvent; }
            set { m_ViewProperty.recoverViewEvent = value; }
        }

        /// <summary>
        /// Setting any handler, even null, turns off the default collider event; there is no
        /// getter, and only SetDefaultProperty turns the default back on.
        /// </summary>
        public Action ColliderEvent
        {
            set
            {
                m_ViewProperty.useDefaultColliderEvent = false;
                m_ViewProperty.colliderEvent = value;
            }
        }

        public bool UseDefaultColliderEvent { get { return m_ViewProperty.useDefaultColliderEvent; } }

        public UIViewType ViewType
        {
            get { return m_ViewProperty.viewType; }
            set { m_ViewProperty.viewType = value; }
        }

        public UIViewShowMode ShowMode
        {
            get { return m_ViewProperty.showMode; }
            set { m_ViewProperty.showMode = value; }
        }

        public UIViewColliderMode ColliderMode
        {
            get { return m_ViewProperty.colliderMode; }
            set { m_ViewProperty.colliderMode = value; }
        }

        public List<ViewID> MutexViewList
        {
            // Null by default; the setter stores the caller's list by reference, so later changes
            // to that list are seen here.
            get { return m_ViewProperty.mutexViewList; }
            set { m_ViewProperty.mutexViewList = value; }
        }

        /// <summary>
        /// 优先级数字越小，优先级越低。
        /// </summary>
        public int LevelPriority
        {
            // 0 by default; ComparePopupSequenceViews places higher values first.
            get { return m_ViewProperty.levelPriority; }
            set { m_ViewProperty.levelPriority = value; }
        }

        public bool IsDisposable
        {
            get { return m_ViewProperty.isDisposable; }
            set { m_ViewProperty.isDisposable = value; }
        }

        public bool IsFirstStart { get { return _isFirtStart; } }

        internal bool LuaEnable { get { return m_LuaEnable; } set { m_LuaEnable = value; } }

        #endregion

        #region lifecycle
        /// <summary>
        /// 当前界面打开时接收到Message
        /// </summary>
        /// <param name="message"></param>
        public virtual void OnMessage(IMessage message)
        {
        }
        #endregion

        #region General Interface For Explicit
        /// <summary>
        /// Passes straight through to the subclass's InitData override.
        /// </summary>
        internal void DoInitData(ViewData viewData)
        {
            InitData(viewData);
        }

        internal void DoResetView()
        {
            ResetView();
        }

        /// <summary>
        /// Activates the GameObject and the separate 3D root before OnShowView, so the hook runs on
        /// an active hierarchy; a call while already shown does nothing.
        /// </summary>
        internal void DoShow()
        {
            if (_isShown == true)
            {
                return;
            }
            _isShown = true;
            this.gameObject.SetActive(true);
            if (m_3DRoot)
            {
                m_3DRoot.SetActive(true);
            }
            OnShowView();
        }

        
        /// <summary>
        /// The callback runs only when the view was actually shown, so a call on a hidden view
        /// never invokes it; OnHideView always receives null rather than the callback.
        /// </summary>
        internal void DoHide(Action callbackAction=null)
        {
            if (_isShown == false)
            {
                return;
            }
            _isShown = false;
            this.gameObject.SetActive(false);
            if (m_3DRoot)
            {
                m_3DRoot.SetActive(false);
            }
            OnHideView(null);
            if (callbackAction != null) 
            {
                callbackAction();
            }
        }

        internal void DoActive()
        {
            if (!_isLock) { return; }
            _isLock = false;
            OnActive();
        }

        internal void DoDeactive()
        {
            if (_isLock) { return; }
            _isLock = true;
            OnDeactive();
        }

        /// <summary>
        /// Notifies Lua first, passing the view id as an int, and only then runs the C# recover
        /// event with this view.
        /// </summary>
        internal void DoRecoverEvent()
        {
            if (CSharpFunctionToLua.Check("View", "DoRecoverEvent"))
            {
                CSharpFunctionToLua.CallLuaFunction("View", "DoRecoverEvent", (int)this.ID);
            }

            if (m_ViewProperty.recoverViewEvent != null)
            {
                m_ViewProperty.recoverViewEvent(this);
            }
        }

        /// <summary>
        /// ViewWillDestroy runs before anything is removed, so subclasses still see their objects.
        /// Pool entries for this id are cleaned before the GameObject is destroyed, and the 3D root
        /// needs its own Destroy because it lives under another parent.
        /// </summary>
        internal void DoDestroy()
        {
            ViewWillDestroy();
            if (UIPoolManager.Instance != null)
            {
                UIPoolManager.Instance.Clean(m_SelfViewID);
            } 
            GameObject.Destroy(this.gameObject);
            if (m_3DRoot)
            {
                GameObject.Destroy(m_3DRoot);
                m_3DRoot = null;
            }
        }
        #endregion

        #region protected interface
        protected virtual void ReSortAllPanelDepth() { }

        /// <summary>
        /// The view hears these facade messages in OnMessage until RemoveMessages.
        /// </summary>
        protected void RegisterMessages(IView view, List<string> messages)
        {
            // The list is copied to an array, so later changes to the list do not change what is
            // registered.
            appFacade.RegisterViewCommands(view, messages.ToArray());
        }

        protected void RegisterMessage(IView view, string message)
        {
            appFacade.RegisterViewCommand(view, message);
        }

        protected void RemoveMessages(IView view, List<string> messages)
        {
            appFacade.RemoveViewCommands(view, messages.ToArray());
        }
        #endregion

        #region public interface
        /// <summary>
        /// 注册关闭当前界面、退回上一个界面时执行的逻辑
        /// </summary>
        public void RegisterReturnLogic(Func<bool> newLogic)
        {
            returnPreLogic = newLogic;
        }
        /// <summary>
        /// Returns the method name of the pending return callback, or an empty string when none is
        /// registered.
        /// </summary>
        public string ReturnFuncName()
        {
            if (returnPreLogic != null)
            {
                return returnPreLogic.Method.Name;
            }
            return string.Empty;
        }

        internal void SetDefaultProperty()
        {
            // Replaces the whole property object, so anything set earlier, including recover and
            // collider events, is lost. Awake calls this before InitViewProperty so that
            // subclasses can override these defaults.
            m_ViewProperty = new UIViewProperty();

            ///默认参数。
            m_ViewProperty.isStartView          = false;
            m_ViewProperty.isDisposable         = false;

            m_ViewProperty.viewType             = UIViewType.Normal;
            m_ViewProperty.showMode             = UIViewShowMode.HideOther;
            m_ViewProperty.colliderMode         = UIViewColliderMode.None;
            m_ViewProperty.colliderEvent        = null;
            m_ViewProperty.recoverViewEvent     = null;
            m_ViewProperty.levelPriority        = 0;
            m_ViewProperty.mutexViewList        = null;
            m_ViewProperty.useDefaultColliderEvent = true;

            _isFirtStart                        = true;
        }

        public bool CloseAndBackToPreView(Action onCompleted = null)
        {
            // The result is whatever the view manager's CloseView reports for this view;
            // onCompleted is passed through to it.
            bool hasHideCurrView = viewManager.CloseView(this, onCompleted);
            return hasHideCurrView;    
        }

        internal bool ExecuteReturnLogic()
        {
            // Returns false when nothing is registered; otherwise the callback is cleared after it
            // returns, whatever its result, so each registration runs at most once.
            if (returnPreLogic == null) { return false; }
            bool result = returnPreLogic();
            returnPreLogic = null;
            return result;
        }

        internal void ExecuteColliderEvent()
        {
            if (m_ViewProperty.colliderEvent != null)
            {
                m_ViewProperty.colliderEvent();
            }
        }

        internal void SetPreViewId(ViewID id)
        {
            m_PreViewID = id;
        }

        /// <summary>
        /// 若该panel界面还设置了特效层，不会隐藏掉
        /// </summary>
        internal void HideViewDirectly()
        {
            // Deactivates before hiding, so OnDeactive runs while the view is still shown.
            DoDeactive();
            DoHide(null);
        }
        #endregion

        #region lifecycle
        /// <summary>
        /// Does anything only when InitViewProperty has turned Mix3DUIMode on. The root is created
        /// once and reused, and a background returned by Init3DBackGround is parented under it.
        /// </summary>
        private void init3DUIView()
        {
            if (Mix3DUIMode == false)
            {
                return;
            }

            // Unity objects convert to bool, so this check is true both for null and for a
            // destroyed root.
            if (m_3DRoot == false)
            {
                m_3DRoot = new GameObject();
                GameObjectUtil.AddChildToTarget(viewManager.UI3DLayerRoot.transform, m_3DRoot.transform);
            }

            GameObject bkObj = Init3DBackGround();
            if (bkObj)
            {
                GameObjectUtil.AddChildToTarget(m_3DRoot.transform, bkObj.transform);
            }
        }

        /// <summary>
        /// The order matters: defaults first, then subclass overrides in InitViewProperty, which
        /// settle Mix3DUIMode before init3DUIView reads it; InitUIView runs last, after binding and
        /// the 3D root.
        /// </summary>
        void Awake()
        {
            SetDefaultProperty();       // 默认值被具体window覆盖
            InitViewProperty();
            OnBindViewElements();
            init3DUIView();
            InitUIView();
        }

        void Start()
        {
            // The flag is cleared only after the hook, so IsFirstStart is still true inside
            // OnViewFirstStartFinish.
            OnViewFirstStartFinish();
            _isFirtStart = false;
        }

        void Update()
        {
            OnUpdate();
        }
        #endregion

        #region implicit

        /// <summary>
        ///     窗口改为prefab+代码创建，减少一对prefab+cs的最小开销。 
        /// </summary>
        protected virtual void CreateView()
        {
        }

        /// <summary>
        /// 界面属性在初始化时Reset一下，ViewManager会根据配置以及界面自身的逻辑对一些属性进行调整，必要时提供set方法。
        /// 其它硬性数据不要放在这里，因为它会被调用多次。
        /// </summary>
        protected virtual void InitViewProperty()
        {
            // This is the only place Mix3DUIMode is reset; an override that skips the base keeps
            // the previous value, which is false on a fresh object.
            Mix3DUIMode = false;
        }


        protected virtual void OnBindViewElements()
        {
        }

        /// <summary>
        /// 执行该方法时，MixUI模式（Mix3DUIMode）未确定，暂时没想到合适的db去初始化3D背景板，所以暂时交由backView自行控制.
        /// </summary>
        protected virtual void InitUIView()
        {
        }

        protected virtual GameObject Init3DBackGround()
        {
            // A null return means no 3D background is attached.
            return null;
        }

        /// <summary>
        /// 外部调用
        /// </summary>
        /// <param name="viewData"></param>
        protected virtual void InitData(ViewData viewData)
        {
        }

        protected virtual void ResetView()
        {
        }

        /// <summary>
        /// 打开窗口时的生命周期方法
        /// </summary>
        protected virtual void OnShowView()
        {
            // Lua is told the view id every time the view is shown; an override must call the base
            // to keep this.
            if (LuaManager.Instance)
            {
                LuaManager.Instance.CallFunction("UIManager.OnShowView", (int)m_SelfViewID);
            }
        }

        protected virtual void OnActive()
        {
        }

        protected virtual void OnViewFirstStartFinish()
        {
            // Called once from Start; it notifies Lua through a different function from the one
            // OnShowView uses.
            if (LuaManager.Instance)
            {
                LuaManager.Instance.CallFunction("UIManager.CShapeShowView", (int)m_SelfViewID);
            }
        }

        protected virtual void OnUpdate()
        {
        }

        protected virtual void OnHideView(Action callbackAction = null)
        {
        }

        protected virtual void OnDeactive()
        {
        }

        protected virtual void ViewWillDestroy()
        {
           
        }
        #endregion
    }
}
