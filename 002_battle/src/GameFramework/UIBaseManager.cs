/*
 * Adapts a generic view manager to an NGUI-based interface by casting integer ids to ViewID and
 * forwarding to the base show, close, destroy and popup calls, with Lua-driven views shown through
 * LuaViewAdapter. OnCreateManager installs AssetUtil delegates, so the base loader finds each
 * view's prefab and Lua path in PrefabMap config. Every loaded view gets a UIPanel, and views
 * receive collider backgrounds whose click handler depends on their collider mode and view type. A
 * hidden lock layer under the popup root swallows input while it is active. A comparer orders
 * panels by ascending depth.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

namespace GameFramework
{
    public class UIBaseManager : UIExtManager
    {
        /// <summary>
        /// Neither mask field is assigned in this class; both are passed to
        /// UIUtility.AddColliderBgToTarget whenever a Normal or WithBg collider background is
        /// built.
        /// </summary>
        protected UIAtlas m_MaskAtlas;
        protected string m_MaskName;
        public string MaskName
        {
            get
            {
                return m_MaskName;
            }
        }
        public UIBaseManager()
            : base()
        {

        }
        /// <summary>
        /// The integer is cast to ViewID without a range check, and the call passes an empty prefab
        /// path and null for the remaining arguments.
        /// </summary>
        public void Show(int viewId, GameObject root)
        {
            ShowView((ViewID)viewId, string.Empty, root, null, null);
        }

        public void Close(int viewId)
        {
            CloseView((ViewID)viewId, null);
        }

        public void CreateAddToPopupList(ViewID viewId, GameObject viewRoot)
        {
            CreateViewToPopupList(viewId, viewRoot, null, null);
        }

        public void Destroy(int viewId)
        {
            DestroyView((ViewID)viewId, null);
        }

        public void OnReadyToShow(int viewId, GameObject viewRoot)
        {
            OnReadyToShow((ViewID)viewId, string.Empty, viewRoot, null, null);
        }

        #region add lua view

        public void ShowLuaView(int viewId)
        {
            // An empty prefab path is passed here, while the overloads below forward a
            // caller-supplied path, data and recover event.
            base.ShowView<LuaViewAdapter>((ViewID)viewId, string.Empty, null, null);
        }

        public void ShowLuaView(int viewId, string prefabPath)
        {
            base.ShowView<LuaViewAdapter>((ViewID)viewId, prefabPath, null, null);
        }

        public void ShowLuaView(int viewId, ViewData data,
            UIActiveEvent recoverEvent)
        {
            ShowView<LuaViewAdapter>((ViewID)viewId, string.Empty, data, recoverEvent);
        }

        public void ShowLuaView(int viewId, string prefabPath,
            ViewData viewData, UIActiveEvent recoverEvent)
        {
            ShowView<LuaViewAdapter>((ViewID)viewId, prefabPath, viewData, recoverEvent);
        }

        #endregion

        protected override void OnCreateManager()
        {
            base.OnCreateManager();
            // Both delegates are set after the base setup runs, so later loads go through
            // AssetManager.LoadRes and resolve paths through getPrefabPathByViewId below.
            AssetUtil.LoadRescouce = new AssetUtil.LoadResFunc(AssetManager.Instance.LoadRes);
            AssetUtil.GetPathByViewID = new AssetUtil.GetPathFunc(getPrefabPathByViewId);
        }

        protected override void CheckLoadedView(GameObject view)
        {
            // Unity's bool conversion also treats destroyed objects as false, so these return
            // without touching them.
            if (!view)
            {
                return;
            }
            UIPanel panel = view.GetComponent<UIPanel>();
            // A UIPanel is added only when the root lacks one, so each loaded view ends up with
            // its own panel for depth handling.
            if (panel == null)
            {
                view.AddComponent<UIPanel>();
            }
        }

        private ViewDeployData getPrefabPathByViewId(ViewID viewId)
        {

            PrefabMap cfg = PrefabMapHelper.Instance.GetCfg((int)viewId);

            // ViewDeployData is filled field by field, so every field must be assigned on both
            // branches before the return compiles.
            ViewDeployData deployData;

            if (cfg != null)
            {

                deployData.prefabPath = cfg.Path;
                deployData.luaPath = cfg.LuaPath;
                // An IsEnable of 0 means enabled; any other value, such as 1, gives isEnable
                // false.
                deployData.isEnable = (cfg.IsEnable == 0 ? true : false);
            }
            else
            {
                // A view with no config entry gets empty paths and still counts as enabled.
                deployData.prefabPath = string.Empty;
                deployData.luaPath = string.Empty;
                deployData.isEnable = true;
            }

            return deployData;
        }

        public bool IsNormalView(ViewID viewID)
        {
            View view =  GetView(viewID);

            // An unknown view returns false, the same as a view of another type.
            if (view == null || view.ViewType != UIViewType.Normal)
                return false;

            return true;
        }

        public void SetPopupViewWithDefaultCloseEvent(UIBaseView view)
        {

            Transform msk = UIUtility.GetViewBgClickObject(view);

            if (msk)
            {
                // Assignment replaces any onClick handler already on the mask object. Nothing is
                // hooked when no mask object is found.
                UIEventListener.Get(msk.gameObject).onClick = PopupViewMaskBgClickEvent;
            }

        }

        protected override int SetupTargetMinPanel(GameObject obj, int depth, UIViewType viewType)
        {
            return UIUtility.SetupTargetMinPanel(obj, depth, viewType);
        }

        protected override int SetdownTargetMinPanel(GameObject obj, int depth, UIViewType viewType)
        {
            return UIUtility.SetdownTargetMinPanel(obj, depth, viewType);
        }

        protected override void createLockView()
        {
            // The lock layer is built only once and then reused.
            if (m_LockView)
                return;
            m_LockView = new GameObject();
            m_LockView.name = "Lock_Layer";

            UIPanel lockPanel = m_LockView.AddComponent<UIPanel>();
            lockPanel.depth = LOCK_VIEW_DEPTH;

            GameObjectUtil.AddChildToTarget(m_UIPopUpViewRoot, m_LockView.transform);

            Transform bg = new GameObject("ViewBg").transform;

            GameObjectUtil.AddChildToTarget(m_LockView.transform, bg);


            // The widget depth is int.MaxValue so it sits above every other widget in the lock
            // panel.
            UIWidget uiMask = NGUITools.AddWidget<UIWidget>(bg.gameObject, int.MaxValue);
            Transform uiMaskTransform = uiMask.transform;
            UIStretch stretch = uiMaskTransform.gameObject.AddComponent<UIStretch>();

            stretch.style = UIStretch.Style.Both;
            // Stretching to 1.5 times the screen on both axes leaves no edge uncovered, and the
            // collider added next catches clicks across that area.
            stretch.relativeSize = new Vector2(1.5f, 1.5f);

            NGUITools.AddWidgetCollider(uiMaskTransform.gameObject);

            // The layer starts hidden, so input is blocked only while it is active.
            m_LockView.SetActive(false);

        }

        public override void AddColliderBgForView(View baseView)
        {
            UIViewColliderMode mode = baseView.ColliderMode;

            // AbsColloder views get no background, and any existing mask is removed.
            if (mode == UIViewColliderMode.AbsColloder)
            {
                if (baseView.HasMask)
                    UIUtility.RemoveColloderBgInTarget(baseView);
                return;
            }

            Action<GameObject> eventHandler = null;

            if (baseView.UseDefaultColliderEvent)
            {
                switch (baseView.ViewType)
                {
                    case UIViewType.Normal:
                        eventHandler = NormalViewMaskBgClickEvent;
                        break;
                    case UIViewType.PopUp:
                        eventHandler = PopupViewMaskBgClickEvent;
                        break;
                    // Other view types keep a null handler.
                    default:
                        break;
                }
            }
            else
            {
                // The lambda captures baseView, so each click is forwarded to that view's own
                // collider event.
                eventHandler = (GameObject o) =>
                {
                    baseView.ExecuteColliderEvent();
                };
            }

            if (mode == UIViewColliderMode.Normal)
            {
                // Normal passes true and WithBg passes false as the fourth argument. Modes other
                // than these three add nothing.
                UIUtility.AddColliderBgToTarget(baseView, m_MaskName, m_MaskAtlas, true, eventHandler);
                return;
            }

            if (mode == UIViewColliderMode.WithBg)
            {
                UIUtility.AddColliderBgToTarget(baseView, m_MaskName, m_MaskAtlas, false, eventHandler);
            }

        }
    }

    class CompareSubPanels : IComparer<UIPanel>
    {
        /// <summary>
        /// A shared static instance serves every caller because the comparer holds no state. It
        /// sorts panels by ascending depth.
        /// </summary>
        public static CompareSubPanels instance = new CompareSubPanels();
        public int Compare(UIPanel left, UIPanel right)
        {
            return (left.depth - right.depth);
        }
    }
}
