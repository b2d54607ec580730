using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameFramework
{
    /// <summary>
    /// Opens, stacks and closes the views: each view id has one View, loaded on first show under
    /// the root of its UIViewType. A Normal view that hides others records them in the back
    /// sequence, so closing it shows them again; pop-ups queued with CreateViewToPopupList are
    /// shown one at a time by ExecutePopupEvent.
    /// </summary>
    public class ViewManager : Manager
    {
        protected const int NORMAL_VIEW_DEPTH = 1;
        protected const int TOP_VIEW_DEPTH = 2000;
        protected const int LOCK_VIEW_DEPTH = 3000;

        protected Dictionary<ViewID, View> m_AllViews = new Dictionary<ViewID, View>();
        protected Dictionary<ViewID, Type> m_AllViewIdTypes = new Dictionary<ViewID, Type>();
        protected Dictionary<ViewID, View> m_ShownViews = new Dictionary<ViewID, View>();
        protected Stack<BackViewSequenceData> m_BackSequence = new Stack<BackViewSequenceData>();
        protected List<View> m_SeqPopupViews = new List<View>();
        protected ViewID m_DefaultViewId = ViewID.Invaild;

        protected Transform m_UIRoot;
        protected Transform m_UINormalViewRoot;
        protected Transform m_UIFixedViewRoot;
        protected Transform m_UIPopUpViewRoot;
        protected Transform m_UI3DLayerRoot;
        protected Camera m_UICamera;
        protected GameObject m_LockView;

        private ViewID m_CurrentViewId = ViewID.Invaild;
        private int m_LockCount;
        private bool m_PopupWaiting;

        public ViewManager()
        {
        }

        public Transform UIRoot { get { return m_UIRoot; } }
        public Transform UI3DLayerRoot { get { return m_UI3DLayerRoot; } }
        public Camera UICamera { get { return m_UICamera; } }

        void Awake()
        {
            CreateRoots();
            OnCreateManager();
        }

        #region roots

        /// <summary>
        /// Uses the scene's "UI Root" (and its Camera) when there is one; otherwise builds them
        /// under this manager. The view roots sit under the UI root.
        /// </summary>
        private void CreateRoots()
        {
            GameObject root = GameObject.Find("UI Root");
            if (!root)
            {
                root = new GameObject("UI Root");
                GameObjectUtil.AddChildToTarget(transform, root.transform);
            }
            m_UIRoot = root.transform;

            Transform cameraTrans = m_UIRoot.Find("Camera");
            if (!cameraTrans)
            {
                cameraTrans = new GameObject("Camera").transform;
                GameObjectUtil.AddChildToTarget(m_UIRoot, cameraTrans);
            }
            m_UICamera = cameraTrans.GetComponent<Camera>();
            if (!m_UICamera)
            {
                m_UICamera = cameraTrans.gameObject.AddComponent<Camera>();
            }

            // The view roots stand beside the UI camera, not under it: a battle clears the children of its UI layer's camera.
            m_UINormalViewRoot = CreateRoot(m_UIRoot, "NormalViewRoot");
            m_UIFixedViewRoot = CreateRoot(m_UIRoot, "FixedViewRoot");
            m_UIPopUpViewRoot = CreateRoot(m_UIRoot, "PopUpViewRoot");
            m_UI3DLayerRoot = CreateRoot(m_UIRoot, "UI3DLayerRoot");
        }

        private static Transform CreateRoot(Transform parent, string name)
        {
            Transform t = parent.Find(name);
            if (!t)
            {
                t = new GameObject(name).transform;
                GameObjectUtil.AddChildToTarget(parent, t);
            }
            return t;
        }

        public Transform GetTargetRoot(UIViewType viewType)
        {
            switch (viewType)
            {
                case UIViewType.Fixed:
                    return m_UIFixedViewRoot;
                case UIViewType.PopUp:
                    return m_UIPopUpViewRoot;
                default:
                    return m_UINormalViewRoot;
            }
        }

        #endregion

        #region overridables

        protected virtual void OnCreateManager()
        {
            createLockView();
        }

        /// <summary>Loads the view's prefab (or takes the View on viewRoot) and registers it.</summary>
        protected virtual View OnLoadViewPrefab(ViewID viewId, string prefabPath, GameObject viewRoot = null)
        {
            View view = viewRoot != null ? viewRoot.GetComponent<View>() : null;
            if (view == null)
            {
                Type type;
                if (!m_AllViewIdTypes.TryGetValue(viewId, out type))
                {
                    return null;
                }
                GameObject go = viewRoot != null ? viewRoot : new GameObject(viewId.ToString());
                CheckLoadedView(go);
                view = go.AddComponent(type) as View;
            }
            view.ID = viewId;
            GameObjectUtil.AddChildToTarget(GetTargetRoot(view.ViewType), view.transform);
            m_AllViews[viewId] = view;
            return view;
        }

        protected virtual void CheckLoadedView(GameObject view)
        {
        }

        protected virtual int SetupTargetMinPanel(GameObject obj, int depth, UIViewType viewType)
        {
            return depth;
        }

        protected virtual int SetdownTargetMinPanel(GameObject obj, int depth, UIViewType viewType)
        {
            return depth;
        }

        protected virtual void createLockView()
        {
        }

        public virtual void AddColliderBgForView(View baseView)
        {
        }

        #endregion

        #region show

        public T ShowView<T>(ViewID viewId, UIActiveEvent recoverEvent) where T : View
        {
            return ShowView<T>(viewId, string.Empty, null, recoverEvent);
        }

        public T ShowView<T>(ViewID viewId, ViewData viewData = null, UIActiveEvent recoverEvent = null) where T : View
        {
            return ShowView<T>(viewId, string.Empty, viewData, recoverEvent);
        }

        public T ShowView<T>(ViewID viewId, string prefabPath, ViewData viewData = null, UIActiveEvent recoverEvent = null) where T : View
        {
            m_AllViewIdTypes[viewId] = typeof(T);
            return ShowView(viewId, prefabPath, null, viewData, recoverEvent) as T;
        }

        /// <summary>
        /// Shows the view, loading it first if needed; returns null when it cannot be loaded. The
        /// caller initialises the view it gets back, so its recover event is kept for the view's
        /// later recovery (back sequence, scene return, pop-up queue) and not run here.
        /// </summary>
        public View ShowView(ViewID viewId, string prefabPath, GameObject root, ViewData viewData, UIActiveEvent recoverEvent)
        {
            return ShowView(viewId, prefabPath, root, viewData, recoverEvent, false);
        }

        private View ShowView(ViewID viewId, string prefabPath, GameObject root, ViewData viewData, UIActiveEvent recoverEvent, bool recover)
        {
            View view = PrepareView(viewId, prefabPath, root, viewData, recoverEvent, !recover);
            if (view == null)
            {
                return null;
            }
            ShowPreparedView(view, true, recover);
            return view;
        }

        /// <summary>Loads and initialises the view without showing it.</summary>
        public void OnReadyToShow(ViewID viewId, string prefabPath, GameObject root, ViewData viewData, UIActiveEvent recoverEvent)
        {
            View view = PrepareView(viewId, prefabPath, root, viewData, recoverEvent);
            if (view != null && !IsOnShowing(viewId))
            {
                view.gameObject.SetActive(false);
            }
        }

        private View PrepareView(ViewID viewId, string prefabPath, GameObject root, ViewData viewData, UIActiveEvent recoverEvent, bool initData = true)
        {
            View view = GetView(viewId);
            if (view == null)
            {
                view = OnLoadViewPrefab(viewId, prefabPath, root);
                if (view == null)
                {
                    return null;
                }
            }
            if (recoverEvent != null)
            {
                view.RecoverEvent = recoverEvent;
            }
            // A recovered view is given no data (none is saved for it): its recover event sets it up again.
            if (initData) view.DoInitData(viewData);
            if (viewData != null && viewData.forceResetView)
            {
                view.DoResetView();
            }
            return view;
        }

        private void ShowPreparedView(View view, bool recordBack, bool recover = true)
        {
            if (view.MutexViewList != null)
            {
                foreach (ViewID mutex in view.MutexViewList)
                {
                    if (mutex != view.ID && IsOnShowing(mutex))
                    {
                        CloseViewOnly(mutex);
                    }
                }
            }

            if (view.CanSetCurrentView && !IsOnShowing(view.ID) && view.NeedToHideOthersView)
            {
                HideOthersFor(view, recordBack);
            }
            // A view that needs its background view keeps the Normal view it is drawn over.
            View current = GetCurrentShownView();
            if (view.NeedToShowBackView && current != null && current != view && current.ViewType == UIViewType.Normal)
            {
                view.SetPreViewId(current.ID);
            }

            PlaceOnTop(view);
            AddColliderBgForView(view);

            m_ShownViews[view.ID] = view;
            view.DoShow();
            view.DoActive();
            if (view.CanSetCurrentView)
            {
                m_CurrentViewId = view.ID;
            }
            if (recover)
            {
                view.DoRecoverEvent();
            }
        }

        /// <summary>
        /// Hides the shown Normal views under the new one; when the view keeps a back sequence the
        /// hidden top view is recorded so that closing the new view shows it again.
        /// </summary>
        private void HideOthersFor(View view, bool recordBack)
        {
            View top = GetCurrentShownView();
            if (recordBack && top != null && top != view && view.CanAddedToBackSeqShowTargets && top.CanAddedToBackSeqShowTargets)
            {
                BackViewSequenceData data = new BackViewSequenceData();
                data.targetViewId = view.ID;
                data.targetViewRecoverEvent = view.RecoverEvent;
                data.viewMinDepth = view.MinDepth;
                data.backShowTarget = new RecoverViewData();
                data.backShowTarget.viewId = top.ID;
                data.backShowTarget.viewMinDepth = top.MinDepth;
                data.backShowTarget.recoverEvent = top.RecoverEvent;
                m_BackSequence.Push(data);
                view.SetPreViewId(top.ID);
            }

            foreach (View shown in new List<View>(m_ShownViews.Values))
            {
                if (shown != view && shown.ViewType == UIViewType.Normal)
                {
                    HideView(shown);
                }
            }
        }

        private void PlaceOnTop(View view)
        {
            int depth = NORMAL_VIEW_DEPTH;
            foreach (View shown in m_ShownViews.Values)
            {
                if (shown != view && shown.ViewType == view.ViewType && shown.MaxDepth + 1 > depth)
                {
                    depth = shown.MaxDepth + 1;
                }
            }
            view.MinDepth = depth;
            int next = SetupTargetMinPanel(view.gameObject, depth, view.ViewType);
            view.MaxDepth = Math.Max(depth, next - 1);
        }

        private void HideView(View view)
        {
            m_ShownViews.Remove(view.ID);
            view.DoDeactive();
            view.DoHide(null);
        }

        public View GetView(ViewID viewId)
        {
            View view;
            if (m_AllViews.TryGetValue(viewId, out view) && view)
            {
                return view;
            }
            m_AllViews.Remove(viewId);
            return null;
        }

        public bool IsOnShowing(ViewID viewId)
        {
            View view;
            return m_ShownViews.TryGetValue(viewId, out view) && view;
        }

        public View GetCurrentShownView()
        {
            View view;
            if (m_CurrentViewId != ViewID.Invaild && m_ShownViews.TryGetValue(m_CurrentViewId, out view) && view)
            {
                return view;
            }
            return null;
        }

        public ViewID GetCurrentShownViewId()
        {
            View view = GetCurrentShownView();
            return view != null ? view.ID : ViewID.Invaild;
        }

        /// <summary>Shows the top entry of the back sequence (after a scene's views are restored).</summary>
        protected void ShowViewsForStack()
        {
            if (m_BackSequence.Count == 0)
            {
                return;
            }
            BackViewSequenceData data = m_BackSequence.Peek();
            // A view the scene load destroyed comes back only through its recover event, which sets it up
            // again; one its caller set up (no recover event, e.g. the embattle) is dropped for what it hid.
            if (GetView(data.targetViewId) == null && data.targetViewRecoverEvent == null)
            {
                m_BackSequence.Pop();
                ShowViewsForStack();
                return;
            }
            Type type;
            if (GetView(data.targetViewId) == null && !m_AllViewIdTypes.TryGetValue(data.targetViewId, out type))
            {
                return;
            }
            ShowView(data.targetViewId, string.Empty, null, null, data.targetViewRecoverEvent, true);
        }

        #endregion

        #region close

        public bool CloseView(ViewID viewId, Action onCompleted = null)
        {
            View view = GetView(viewId);
            if (view == null)
            {
                return false;
            }
            return CloseView(view, onCompleted);
        }

        /// <summary>
        /// Hides the view and, unless its return logic took over, shows the view it had hidden
        /// (or the default view when nothing else is left). Returns false when it was not shown.
        /// </summary>
        public bool CloseView(View view, Action onCompleted = null)
        {
            if (view == null || !IsOnShowing(view.ID))
            {
                if (onCompleted != null) onCompleted();
                return false;
            }

            bool handled = view.ExecuteReturnLogic();
            HideView(view);
            if (view.IsDisposable)
            {
                DestroyView(view.ID);
            }

            if (!handled)
            {
                ShowBackTarget(view);
            }
            if (m_CurrentViewId == view.ID)
            {
                m_CurrentViewId = ViewID.Invaild;
                View top = null;
                foreach (View shown in m_ShownViews.Values)
                {
                    // The top normal view: a pop-up left over nothing, taken as current, kept the default view from
                    // coming back when that view closed.
                    if (shown.CanSetCurrentView && shown.ViewType == UIViewType.Normal && (top == null || shown.MinDepth > top.MinDepth)) top = shown;
                }
                if (top != null) m_CurrentViewId = top.ID;
            }
            if (onCompleted != null) onCompleted();
            return true;
        }

        private void ShowBackTarget(View closed)
        {
            if (m_BackSequence.Count > 0 && m_BackSequence.Peek().targetViewId == closed.ID)
            {
                BackViewSequenceData data = m_BackSequence.Pop();
                View back = GetView(data.backShowTarget.viewId);
                if (back != null)
                {
                    // Its background view comes back under it.
                    View pre = back.NeedToShowBackView ? GetView(back.PreViewID) : null;
                    if (pre != null && !IsOnShowing(pre.ID)) ShowPreparedView(pre, false);
                    if (data.backShowTarget.recoverEvent != null) back.RecoverEvent = data.backShowTarget.recoverEvent;
                    ShowPreparedView(back, false);
                }
                return;
            }
            if (closed.ViewType == UIViewType.Normal && closed.NeedToHideOthersView && GetCurrentShownView() == null
                && m_DefaultViewId != ViewID.Invaild && m_DefaultViewId != closed.ID)
            {
                View def = GetView(m_DefaultViewId);
                if (def != null)
                {
                    ShowPreparedView(def, false);
                }
            }
        }

        /// <summary>Hides the view without showing any other in its place.</summary>
        public void CloseViewOnly(ViewID viewId, Action onCompleted = null)
        {
            View view = GetView(viewId);
            if (view != null && IsOnShowing(viewId))
            {
                HideView(view);
                if (m_CurrentViewId == viewId) m_CurrentViewId = ViewID.Invaild;
            }
            if (onCompleted != null) onCompleted();
        }

        public void DestroyView(ViewID viewId, Action onCompleted = null)
        {
            View view = GetView(viewId);
            if (view != null)
            {
                if (IsOnShowing(viewId)) HideView(view);
                m_AllViews.Remove(viewId);
                m_SeqPopupViews.Remove(view);
                view.DoDestroy();
            }
            if (onCompleted != null) onCompleted();
        }

        /// <summary>Hides every view (destroying them when destroy is set) and forgets the back sequence.</summary>
        public void ClearAllView(bool destroy)
        {
            foreach (View view in new List<View>(m_AllViews.Values))
            {
                if (!view) continue;
                if (destroy) DestroyView(view.ID);
                else if (IsOnShowing(view.ID)) HideView(view);
            }
            m_ShownViews.Clear();
            m_BackSequence.Clear();
            m_CurrentViewId = ViewID.Invaild;
            ClearSeqPopupList();
        }

        public void ClearBackSequence()
        {
            m_BackSequence.Clear();
        }

        #endregion

        #region popup sequence

        public T CreateViewToPopupList<T>(ViewID viewId, ViewData viewData = null, UIActiveEvent recoverEvent = null) where T : View
        {
            m_AllViewIdTypes[viewId] = typeof(T);
            return CreateViewToPopupList(viewId, null, viewData, recoverEvent) as T;
        }

        public T CreateViewToPopupList<T>(int viewId, ViewData viewData = null, UIActiveEvent recoverEvent = null) where T : View
        {
            return CreateViewToPopupList<T>((ViewID)viewId, viewData, recoverEvent);
        }

        /// <summary>
        /// Loads the view into the pop-up queue (highest LevelPriority first); it is shown at once
        /// when nothing is showing from the queue and the queue is not waiting.
        /// </summary>
        public View CreateViewToPopupList(ViewID viewId, GameObject viewRoot, ViewData viewData, UIActiveEvent recoverEvent)
        {
            View view = PrepareView(viewId, string.Empty, viewRoot, viewData, recoverEvent);
            if (view == null)
            {
                return null;
            }
            if (!IsOnShowing(viewId))
            {
                view.gameObject.SetActive(false);
            }
            if (!m_SeqPopupViews.Contains(view))
            {
                m_SeqPopupViews.Add(view);
                m_SeqPopupViews.Sort(ComparePopupSequenceViews.instance);
            }
            if (!m_PopupWaiting && !AnySeqPopupShowing())
            {
                ExecutePopupEvent(UISeqPopupExecuteEvent.ToShow);
            }
            return view;
        }

        public T GetSequencePopupView<T>(ViewID viewId) where T : View
        {
            foreach (View view in m_SeqPopupViews)
            {
                if (view && view.ID == viewId) return view as T;
            }
            return null;
        }

        /// <summary>
        /// ToShow shows the next queued pop-up, Wait holds the queue until the next ToShow, Clean
        /// empties it.
        /// </summary>
        public void ExecutePopupEvent(UISeqPopupExecuteEvent ev)
        {
            switch (ev)
            {
                case UISeqPopupExecuteEvent.Wait:
                    m_PopupWaiting = true;
                    break;
                case UISeqPopupExecuteEvent.Clean:
                    ClearSeqPopupList();
                    break;
                default:
                    m_PopupWaiting = false;
                    m_SeqPopupViews.RemoveAll(v => !v);
                    if (m_SeqPopupViews.Count > 0 && !AnySeqPopupShowing())
                    {
                        View next = m_SeqPopupViews[0];
                        m_SeqPopupViews.RemoveAt(0);
                        ShowPreparedView(next, true);
                    }
                    break;
            }
        }

        private bool AnySeqPopupShowing()
        {
            foreach (View view in m_SeqPopupViews)
            {
                if (view && IsOnShowing(view.ID)) return true;
            }
            return false;
        }

        protected void ClearSeqPopupList()
        {
            m_SeqPopupViews.Clear();
            m_PopupWaiting = false;
        }

        #endregion

        #region depth, lock, mask

        /// <summary>Puts a widget added to the view just above the view's panels.</summary>
        public void AdjustChildViewDepth(View view, GameObject child)
        {
            if (view == null || !child) return;
            int next = SetupTargetMinPanel(child, view.MaxDepth + 1, view.ViewType);
            if (next - 1 > view.MaxDepth) view.MaxDepth = next - 1;
        }

        public void RefreshViewDepth(ViewID viewId, GameObject child)
        {
            AdjustChildViewDepth(GetView(viewId), child);
        }

        /// <summary>Shows the lock layer that blocks clicks; calls nest with UnlockUI.</summary>
        public void LockUI()
        {
            m_LockCount++;
            if (m_LockView) m_LockView.SetActive(true);
        }

        public void UnlockUI()
        {
            if (m_LockCount > 0) m_LockCount--;
            if (m_LockCount == 0 && m_LockView) m_LockView.SetActive(false);
        }

        /// <summary>A click on a Normal view's mask closes the current view.</summary>
        protected void NormalViewMaskBgClickEvent(GameObject go)
        {
            View view = GetCurrentShownView();
            if (view != null) CloseView(view);
        }

        /// <summary>A click on a pop-up's mask closes the top pop-up.</summary>
        protected void PopupViewMaskBgClickEvent(GameObject go)
        {
            View top = null;
            foreach (View view in m_ShownViews.Values)
            {
                if (view.ViewType == UIViewType.PopUp && (top == null || view.MinDepth > top.MinDepth)) top = view;
            }
            if (top != null) CloseView(top);
        }

        #endregion
    }
}
