/*
 * NGUI helpers for views. They search the child tree, reparent objects while resetting their
 * transform and layer, and give a view's panels consecutive depths and sorting orders. They also
 * add or remove a full-screen collider background node named ViewBg under a view's lowest panel,
 * and bind button and toggle clicks to callbacks or FRP event streams. Panel order comes from
 * GetPanelSorted, and GetViewSortOrder supplies the base sortingOrder for each view type.
 * View.HasMask is set by AddColliderBgToTarget, cleared by RemoveColloderBgInTarget, and checked
 * by GetViewBgClickObject.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using FRP;

namespace GameFramework
{
    public static class UIUtility
    {
        public const string ViewBgName = "ViewBg";
        /// <summary>
        /// 碰撞面板背景名字 
        /// </summary>
        public const string ViewColliderBgName = "ViewColliderBg";

        /// <summary>
        /// Tries Find on the direct children first, then recurses into each child in index order
        /// and returns the first hit. For example, if target has a direct child X and also an X
        /// under its first child, the direct one wins. Returns null when nothing matches.
        /// </summary>
        public static Transform FindDeepChild(Transform _target, string _childName)
        {
            Transform result = null;
            result = _target.Find(_childName);
            if (result == null)
            {
                for (int i = 0; i < _target.transform.childCount; i++)
                {
                    var t = _target.transform.GetChild(i);
                    result = FindDeepChild(t, _childName);
                    if (result != null)
                        return result;
                }
            }
            return result;
        }

        public static GameObject FindDeepChild(this GameObject _target, string _childName)
        {
            var result = FindDeepChild(_target.transform, _childName);
            // Same search as the Transform overload, returning the match's GameObject or null.
            return result == null?null:result.gameObject;
        }

        #region 父相关

        /// <summary>
        /// 添加子物体到目标物体下面
        /// </summary>
        /// <param name="target"></param>
        public static GameObject AddChildToTarget(this GameObject parent, GameObject child, bool refreshViewDepth = false, ViewID viewID = ViewID.Invaild)
        {
            // Returns null when either object is null or destroyed.
            if (child == null || !parent)
                return null;

            if (child)
            {
                AddChildToTarget(parent.transform, child.transform);
                if(refreshViewDepth)
                {
                    // The depth is refreshed only when refreshViewDepth is true and a real viewID
                    // is passed.
                    if (viewID != ViewID.Invaild)
                    {
                        UIManager.Instance.RefreshViewDepth(viewID, child);
                    }
                }

                return child;
            }
            return null;
        }

        private static void AddChildToTarget(Transform target, Transform child)
        {
            if (target == null || child == null)
                return;
            // Assigning parent keeps the world transform, so local scale, position and rotation
            // are reset afterwards to put the child at the parent's origin. The child and all its
            // descendants then take the parent's layer.
            child.parent = target;
            child.localScale = Vector3.one;
            child.localPosition = Vector3.zero;
            child.localEulerAngles = Vector3.zero;
            ChangeChildLayer(child, target.gameObject.layer);
        }

        /// <summary>
        /// 改变自己与孩子的层
        /// </summary>
        /// <param name="t"></param>
        /// <param name="layer"></param>
        public static void ChangeChildLayer(Transform t, int layer)
        {
            // Applies layer to t and, through recursion, to every descendant; inactive children
            // are included.
            t.gameObject.layer = layer;
            for (int i = 0; i < t.childCount; i++)
            {
                var item = t.GetChild(i);
                item.gameObject.layer = layer;
                ChangeChildLayer(item, layer);
            }
        }
        #endregion

        #region Panel 相关
        /// <summary>
        /// Adds depth to the current depth of every active UIWidget under obj, so the value works
        /// as an offset. For example, depths 0 and 2 with depth 10 become 10 and 12.
        /// </summary>
        public static void UpdateWidgetMinDepth(GameObject obj, int depth)
        {
            var widgets = obj.GetComponentsInChildren<UIWidget>();
            foreach(var widget in widgets)
            {
                widget.depth += depth;
            }
        }

        /// <summary>
        /// 设置根据depth把target下来的panes 向下递进
        /// </summary>
        /// <param name="target">根节点</param>
        /// <param name="depth">最低深度</param>
        /// <returns></returns>
        public static int SetdownTargetMinPanel(GameObject obj, int depth, UIViewType viewType)
        {
            // Walks the panels from the last in sort order to the first, inactive ones included,
            // giving them depth, depth-1, depth-2 and so on, with sortingOrder set to the base
            // plus the new depth. For example, three panels in a PopUp view at depth 10 get 10, 9
            // and 8 (orders 3010, 3009, 3008), and 7 is returned. With no panels, depth comes back
            // unchanged.
            int visibleViewSortOrder = GetViewSortOrder(viewType);

            var panelList = GetPanelSorted(obj, true);
            UIPanel subItem = null;
            if (panelList != null)
            {
                int step = 0;
                for (int i = panelList.Count - 1; i >= 0; i--)
                {
                    subItem = panelList[i];
                    subItem.depth = depth - step;
                    //redner time depth
                    subItem.sortingOrder = visibleViewSortOrder + subItem.depth;
                    step++;
                }
                return depth - step;
            }
            return depth;
        }

        /// <summary>
        /// 设置根据depth把target下来的panes 向上递进
        /// </summary>
        /// <param name="target">根节点</param>
        /// <param name="depth">最低深度</param>
        /// <returns></returns>
        public static int SetupTargetMinPanel(GameObject obj, int depth, UIViewType viewType)
        {
            // Counts upward from the first panel in sort order. For example, two panels in a
            // normal view at depth 5 get depths and orders 5 and 6, and 7 is returned as the next
            // free depth; with no panels, depth is returned as is.
            int visibleViewSortOrder = GetViewSortOrder(viewType);
            var panelList = GetPanelSorted(obj, true);
            
            UIPanel subItem = null;
            if (panelList != null)
            {
                int i = 0;
                //从下等到上
                for (i = 0; i < panelList.Count; i++)
                {
                    subItem = panelList[i];
                    subItem.depth = depth + i;
                    //redner time depth
                    subItem.sortingOrder = visibleViewSortOrder + subItem.depth;
                }
                return i + depth;
            }
            return depth;
        }

        /// <summary>
        /// 获取UIPanel最大深度的标记物
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        public static GameObject GetPanelDepthMaxMin(GameObject target, bool maxDepth, bool includeInactive)
        {
            // Picks the last (maxDepth) or first panel in CompareSubPanels order; null when target
            // has no UIPanel.
            var panelList = GetPanelSorted(target,includeInactive);
            if (panelList != null)
            {
                if (maxDepth)
                {
                    return panelList[panelList.Count - 1].gameObject;
                }
                else
                {
                    return panelList[0].gameObject;
                }
            }
            return null;
        }

        /// <summary>
        /// 获取root节点最大depth， 如果没有panel返回-1
        /// </summary>
        /// <param name="rootTrans"></param>
        /// <param name="includeInactive"></param>
        public static int GetMaxTargetDepth(Transform rootTrans, bool includeInactive = false)
        {
            if (rootTrans != null && rootTrans.gameObject != null)
            {
                return GetMaxTargetDepth(rootTrans.gameObject, includeInactive);
            }
            return -1;
        }

        /// <summary>
        /// 获取root节点最大depth， 如果没有panel返回-1
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="includeInactive"></param>
        public static int GetMaxTargetDepth(GameObject obj, bool includeInactive = false)
        {
            int maxDepth = -1;
            var panelList = GetPanelSorted(obj, includeInactive);
            if (panelList != null)
            {
                // Depth of the last panel in sort order, or -1 when none; inactive panels are
                // skipped unless includeInactive is set.
                return panelList[panelList.Count - 1].depth;
            }
            return maxDepth;
        }

        /// <summary>
        /// 获取在root节点下堆叠的最顶最底的View
        /// </summary>
        /// <param name="rootTrans"></param>
        /// <returns></returns>
        public static void GetTopAndBottomViewInNode(Transform rootTrans, ref View topView, ref View bottomView)
        {
            // Only active Views are used; when there are none, topView and bottomView keep the
            // values the caller passed in.
            View[] viewList = rootTrans.GetComponentsInChildren<View>(false);
            if (viewList.Length > 0)
            {
                List<View> compareViewList = new List<View>(viewList);
                compareViewList.Sort(CompareSubViews.instance);

                bottomView = compareViewList[0];
                topView = compareViewList[compareViewList.Count-1];
            }
        }

        /// <summary>
        /// 获取节点下所有的panel并排好序
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        public static List<UIPanel> GetPanelSorted(GameObject target, bool includeInactive = false)
        {
            // Includes target's own UIPanel. Returns null rather than an empty list when there are
            // none, so callers test for null instead of Count.
            var panels = target.transform.GetComponentsInChildren<UIPanel>(includeInactive);
            if (panels.Length > 0)
            {
                List<UIPanel> panelList = new List<UIPanel>(panels);
                panelList.Sort(CompareSubPanels.instance);
                return panelList;

            }
            return null;
        }
        #endregion

        /// <summary>
        /// Reverses AddColliderBgToTarget; a null or destroyed view is ignored.
        /// </summary>
        public static void RemoveColloderBgInTarget(View baseView)
        {
            if(!baseView)
            {
                return;
            }

            // HasMask is cleared even when no background is found. The whole subtree is searched
            // for ViewBgName. Destroy takes effect at the end of the frame, so the node
            // can still be found until then.
            baseView.HasMask = false;
            Transform transBg = UIUtility.FindDeepChild(baseView.transform, ViewBgName);
            if (transBg)
            {
                GameObject.Destroy(transBg.gameObject);
            }
        }

        /// <summary>
        /// Returns the first child of ViewBg, which is the widget AddColliderBgToTarget creates to
        /// carry the collider. Returns null when the view has no mask or no ViewBg node. ViewBg is
        /// expected to have at least one child.
        /// </summary>
        public static Transform GetViewBgClickObject(View baseView)
        {
            if (!baseView.HasMask) return null;
            Transform transBg = UIUtility.FindDeepChild(baseView.transform, ViewBgName);
            if (!transBg)
            {
                return null;
            }
            return transBg.GetChild(0);
        }

        /// <summary>
        /// 添加碰撞背景到页面的UI根节点下
        /// </summary>
        /// <param name="baseView">父窗口节点，背景会添加到最低depth的panel节点下</param>
        public static void AddColliderBgToTarget(View baseView, string maskName, UIAtlas altas, bool isTransparent, Action<GameObject> bgClickEvent = null)
        {
            if (!baseView)
            {
                return;
            }
            
            // Set before the lookup, so HasMask is true whether the background is created here or
            // reused.
            baseView.HasMask = true;
            Transform trans = UIUtility.FindDeepChild(baseView.transform, ViewBgName);
            if (trans == null)
            {
                //找到需要操作的panel的目标节点
                GameObject targetRootParent = UIUtility.GetPanelDepthMaxMin(baseView.gameObject, false, true);
                //如果不存在panel，则直接往移添加在target上，设定整个窗口的点击背景，后续的panel向上递进
                if (targetRootParent == null)
                {
                    targetRootParent = baseView.gameObject;
                }

                //添加新的背景节点到targetRootParent下面
                trans = new GameObject(ViewBgName).transform;
                // The new node gets the panel's origin and layer.
                UIUtility.AddChildToTarget(targetRootParent.transform, trans);

                UIWidget sprite = null;
                // An opaque mask needs an atlas, so the common core atlas is loaded when none is
                // passed.
                if (!isTransparent)
                {
                    if(!altas)
                    {
                        altas = UIAtlasUtil.Create("Assets/Common/Core.prefab");
                    }
                    sprite = NGUITools.AddSprite(trans.gameObject, altas, maskName, int.MaxValue);
                }
                else
                {
                    sprite = NGUITools.AddWidget<UIWidget>(trans.gameObject, int.MaxValue);
                }
                Transform spriteTrans = sprite.transform;
                UIStretch stretch = spriteTrans.gameObject.AddComponent<UIStretch>();
                stretch.style = UIStretch.Style.Both;
                // With Style.Both, relativeSize 1.5 makes the widget half again as large, in both
                // directions, as the area it stretches to.
                stretch.relativeSize = new Vector2(1.5f, 1.5f);
                // The int.MaxValue depth given at creation is replaced by -5, so the background
                // draws under any widget of the panel with a higher depth.
                sprite.depth = -5;

                //添加碰撞器,要在添加panel之后再添加碰撞区域，不然碰撞区域计算会出错
                NGUITools.AddWidgetCollider(spriteTrans.gameObject);

                if (null != bgClickEvent)
                {
                    UIEventListener.Get(spriteTrans.gameObject).onClick = bgClickEvent;
                    // The handler receives this GameObject, so naming it after the view ID lets
                    // the handler tell which view's background was clicked.
                    spriteTrans.gameObject.name = baseView.ID.ToString();
                }
            }
            else //已经存在了，直接设置
            {
                // When ViewBg already exists, only the click handler is replaced. Sprite, atlas
                // and transparency stay as they were, and a null bgClickEvent keeps the old
                // handler.
                if (trans.transform.childCount > 0)
                {
                    Transform spriteTrans = trans.transform.GetChild(0);
                    if (null != bgClickEvent)
                    {
                        UIEventListener.Get(spriteTrans.gameObject).onClick = bgClickEvent;
                    }
                }
            }
        }
#region 事件绑定
        /// <summary>
        /// 按钮事件绑定
        /// </summary>
        /// <param name="btn"></param>
        /// <param name="callback"></param>
        public static void SetButtonEventDelegate(this UIButton btn, EventDelegate.Callback callback, bool activeGO=true)
        {
            if (callback == null || btn == null)
                return;

            // An inactive button is activated only when activeGO is true.
            if (!btn.gameObject.activeSelf)
                btn.gameObject.SetActive(activeGO);

            // EventDelegate.Set replaces the existing onClick delegates instead of adding to them.
            EventDelegate.Set(btn.onClick, callback);
        }
        public static void SetGameObjectClickEvent(GameObject go, Action<GameObject> click)
        {
            if (!go)
                return;

            // Assigning onClick overwrites any handler already on this listener.
            UIEventListener.Get(go).onClick = click;
        }

        /// <summary>
        /// Toggle事件绑定
        /// </summary>
        /// <param name="btn"></param>
        /// <param name="callback"></param>
        public static void SetToggleEventDelegate(UIToggle btn, EventDelegate.Callback callback)
        {
            if (btn == null || callback == null)
                return;
            // Replaces the existing onChange delegates; UIToggle raises onChange whenever the
            // value changes, on or off.
            EventDelegate.Set(btn.onChange, callback);
        }

        /// <summary>
        /// 按钮状态
        /// </summary>
        /// <param name="btn"></param>
        /// <param name="isActive"></param>
        public static void ChangeButtonState(UIButton btn, bool isActive)
        {
            // Active shows the pressed sprite as the normal one, and inactive shows the disabled
            // sprite; btn must not be null.
            btn.normalSprite = isActive ? btn.pressedSprite : btn.disabledSprite;
        }

        public static int GetViewSortOrder(UIViewType viewType)
        {
            // Fixed and PopUp panels get 3001 added to their depth, and every other type gets 0.
            // For example, a PopUp panel at depth 4 sorts at 3005.
            if(viewType == UIViewType.Fixed ||viewType == UIViewType.PopUp)
            {
                //这个数要根据UIWindow里面的的fixedViewOrder来设置
                return 3001;
            }

            return 0;
        }

        public static int GetTopViewSortOrder()
        {
            // For example, a top view depth of 20 gives 3021.
            int viewOrder = GetViewSortOrder(UIViewType.PopUp);
            return viewOrder + UIManager.Instance.GetTopViewDepth();
        }

        /// <summary>
        /// 绑定按钮事件到委托
        /// </summary>
        /// <param name="go"></param>
        /// <param name="path"></param>
        /// <param name="act"></param>
        /// <returns></returns>
        public static FRP.EventStreamPower<T> BindUIButtonClickEvt<T>(this GameObject go, string path, Func<UIButton, T> act)
        {
            UIButton btn = go.FindThenScript<UIButton>(path);
            // When no button is found at path, the overload below returns null and no stream is
            // created.
            return BindUIButtonClickEvt<T>(btn, act);
        }

        public static FRP.EventStreamPower<T> BindUIButtonClickEvt<T>(this UIButton btn, Func<UIButton, T> act, Action callback = null)
        {
            if (btn != null)
            {
                FRP.EventStreamPower<T> evt = FRP.EventStream<T>.Create();
                // Each call creates a new stream. act runs at click time, so it sees the button's
                // state at that moment, and callback runs after the stream fires. Binding also
                // activates an inactive button, because activeGO defaults to true.
                SetButtonEventDelegate(btn, () =>
                {
                    evt.FireNonNull(act(btn));
                    if (callback != null)
                        callback();
                });
                return evt;
            }
            else
                return null;
        }

        /// <summary>
        /// 绑定Toggle事件到委托
        /// </summary>
        /// <param name="go"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        public static FRP.EventStreamPower<T> BindUIToggleClickEvt<T>(GameObject go, string path, Func<UIToggle,T> act)
        {
            UIToggle com = go.FindThenScript<UIToggle>(path);
            if (com != null)
            {
                FRP.EventStreamPower<T> evt = FRP.EventStream<T>.Create();
                // act's result is fired on every value change of the toggle.
                SetToggleEventDelegate(com, () =>
                {
                    evt.FireNonNull(act(com));
                });
                return evt;
            }
            return null;
        }

        public static FRP.EventStreamPower<UIButton> BindClickEvt(this GameObject go, string path = "", System.Action callback = null)
        {
            UIButton btn = go.FindThenScript<UIButton>(path);
            return BindClickEvt(btn, callback);
        }

        public static FRP.EventStreamPower<UIButton> BindClickEvt(this UIButton btn, System.Action callback = null)
        {
            if (btn == null)
                return null;
            FRP.EventStreamPower<UIButton> evt = FRP.EventStream<UIButton>.Create();
            SetButtonEventDelegate(btn, () =>
            {
                // Fires the button itself, then runs callback if one was given.
                evt.FireNonNull(btn);
                if (callback != null)
                    callback();
            });
            return evt;
        }

        public static FRP.EventStreamPower<UIToggle> BindClickEvt(this UIToggle btn)
        {
            if (btn == null)
                return null;
            FRP.EventStreamPower<UIToggle> evt = FRP.EventStream<UIToggle>.Create();
            SetToggleEventDelegate(btn, () =>
            {
                evt.FireNonNull(btn);
            });
            return evt;
        }

        //绑定按钮事件，无返回值的Action回调。
        public static void BindClickCallback(GameObject go, string path, Action callback)
        {
            UIButton btn = go.FindThenScript<UIButton>(path);
            if (btn == null) return;

            // Binds through GameObjectExtension.SetClickEvent rather than EventDelegate. Returns
            // without binding when no button is found, and callback is checked at click time, so a
            // null one makes clicks do nothing.
            GameObjectExtension.SetClickEvent(btn, () =>
            {
                if (callback != null)
                    callback();
            });
        }

#endregion
    }
}
