/*
 * Hosts the fixed layer of the equipment-fixing screen, which has three parts: a top bar, a slide
 * menu and a small chat view. The static helpers go through GetView, which opens the layer if it
 * is not showing, so calling them has the side effect of showing it. UpdateWithCfg applies a
 * PrefabMap's three show settings. Each Toggle method sets a part's visibility and also tells that
 * part's logic class. OnBindViewElements finds the three parts and hands them to their logic
 * classes; OnShowView then hides all three until a config or caller shows them.
 */
using UnityEngine;
using GameFramework;
using System;

namespace FixLayer
{
    /// <summary>
    /// 整备页面的组合界面
    /// </summary>
    public class FixLayerView : UIBaseView
    {
        private GameObject slideMenuObj;
        private GameObject topbarObj;
        private GameObject chatViewObj;

        /// <summary>
        /// Checks the layer view's own game object, not chatViewObj. It returns false when the view
        /// is missing, when its object is inactive in the hierarchy, or when IsTruelyActive is
        /// false.
        /// </summary>
        public static bool IsChatViewTruelyActive()
        {
            FixLayerView view = UIManager.Instance.GetView(ViewID.FixLayerView) as FixLayerView;
            if (!view)
            {
                return false;
            }
            if (view.gameObject == null || !view.gameObject.activeInHierarchy || !view.gameObject.IsTruelyActive())
            {
                return false;
            }
            return true;
        }

        public static void UpdateWithCfg(PrefabMap prefabCfg)
        {
            // Nothing is applied while the loading view is showing.
            if (UIManager.Instance.IsOnShowing(ViewID.UI_loading)) return;

            FixLayerView view = GetView();
            if (!view) return;

            // Maps each setting to a toggle: Open shows the part, Close hides it, and any other
            // value leaves the part as it is.
            Action<int, Action<bool>> setState = (typeVal, callback) =>
            {
                OprationType type = (OprationType)typeVal;
                GameDebug.LogWithFormat(GameDebug.Color.white, "[FixLayerView] view={1}, type = {0}", type, prefabCfg.ViewID);
                if (type == OprationType.Open)
                {
                    callback(true);
                }
                else if (type == OprationType.Close)
                {
                    callback(false);
                }
            };
            setState((int)prefabCfg.IsShowSliderMenu, view.ToggleSlideMenyState);
            setState((int)prefabCfg.IsShowTopBar, view.ToggleTopBarState);
            setState((int)prefabCfg.IsShowChatView, view.ToggleChatViewState);
        }

        private static FixLayerView GetView()
        {
            if (!uiManager.IsOnShowing(ViewID.FixLayerView))
            {
                UIManager.Instance.ShowView<FixLayerView>(ViewID.FixLayerView);
            }

            return UIManager.Instance.GetView(ViewID.FixLayerView) as FixLayerView;
        }

        /// <summary>
        /// 显示聊天框
        /// </summary>
        /// <param name="isShow"></param>
        /// <returns></returns>
        public static bool ShowChatViewByState(bool isShow)
        {
            // Sets only the chat object's visibility, without calling MinChatLogic the way
            // ToggleChatViewState does; returns false when there is no view or no chat object.
            FixLayerView view = GetView();
            if (view == null || view.chatViewObj == null) return false;
            view.chatViewObj.SetVisible(isShow);
            return true;
        }

        /// <summary>
        /// 检查是否需要隐藏聊天框
        /// </summary>
        public static void CheckChatViewNeedHide()
        {
            FixLayerView view = GetView();
            if (!view) return;
            view.ResetChatView();
        }

        protected override void OnShowView()
        {
            base.OnShowView();

            // note: 解决状态没有及时更新问题.
            ToggleSlideMenyState(false);
            ToggleChatViewState(false);
            ToggleTopBarState(false);
            GameDebug.LogWithFormat(GameDebug.Color.red, "FixLayerView OnShowView");
        }

        /// <summary>
        /// Unlike the other two toggles, this one has no null check, so topbarObj must already be
        /// bound.
        /// </summary>
        private void ToggleTopBarState(bool isShow)
        {
            topbarObj.SetVisible(isShow);
            UIMainTopBar.ToggleShowStatwByState(isShow);
        }

        private void ToggleChatViewState(bool isShow)
        {
            if (chatViewObj == null) return;
            chatViewObj.SetVisible(isShow);
            if (isShow) MinChatLogic.UpdateMinChatView();
            else MinChatLogic.HideView();
        }
        
        private void ToggleSlideMenyState(bool isShow)
        {
            if (slideMenuObj == null) return;
            slideMenuObj.SetVisible(isShow);
            UIMainSlideMenu.ShowWithState(isShow, slideMenuObj);
        }

        /// <summary>
        /// The parts are found by child name here, and the Toggle methods return early while the
        /// slide menu or chat object is still null.
        /// </summary>
        protected override void OnBindViewElements()
        {
            base.OnBindViewElements();
            topbarObj = this.gameObject.FindCom("PART_ToolsBar");
            slideMenuObj = this.gameObject.FindCom("PART_SlideMenu");
            chatViewObj = this.gameObject.FindCom("MinChatView");

            UIMainTopBar.UpdateWithObj(topbarObj);
            UIMainSlideMenu.UpdateWithObj(slideMenuObj);
            MinChatLogic.InitChatView(chatViewObj);

            GameDebug.LogWithFormat(GameDebug.Color.red, "FixLayerView OnBindViewElements");
        }

        protected override void OnUpdate()
        {
            base.OnUpdate();
        }

        protected override void InitViewProperty()
        {
            base.InitViewProperty();
            // Sets the view type to Fixed and the show mode to DoNothing.
            ViewType = UIViewType.Fixed;
            ShowMode = UIViewShowMode.DoNothing;
        }

        protected override void InitUIView()
        {
            base.InitUIView();

            // 更新topBar数据
            if (this == null || this.gameObject == null)
            {
                return;
            }

            // Finds the top bar again and refreshes its data each time the view is initialised,
            // independent of OnBindViewElements.
            topbarObj = this.gameObject.FindCom("PART_ToolsBar");
            UIMainTopBar.UpdateWithObj(topbarObj);
            UIMainTopBar.Instance.UIUpdateView();
        }

        void OnDestroy()
        {
            // Clears the shared top bar instance when this view is destroyed.
            UIMainTopBar.Instance.Clear();
        }

        /// <summary>
        /// 重置聊天框
        /// </summary>
        private void ResetChatView()
        {
            // Deactivates the chat object only when IsTruelyActive reports it is not truly active;
            // a truly active chat stays as it is.
            if (chatViewObj.IsTruelyActive()) return;
            chatViewObj.SetActive(false);
        }
    }
}
