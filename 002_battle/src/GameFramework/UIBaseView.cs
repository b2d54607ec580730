/*
 * Manages a UI view's shared services, panel layering and lifecycle notifications. Two static
 * accessors lazily fetch the UIManager and AssetManager from AppFacade and cache them for every
 * view. ReSortAllPanelDepth numbers this view's panels in sorted order and offsets their sorting
 * order by the view type. Four static event streams, built by InitFRP and closed by ClearFRP,
 * carry the ViewID of any view that is shown, hidden, activated or deactivated.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using FRP;

namespace GameFramework
{
    public class UIBaseView : UIExtView
    {
        private static UIManager m_UIManager;
        public static UIManager uiManager
        {
            get
            {
                // The negation uses the type's boolean conversion, so the lookup runs again
                // whenever the cached reference tests false, not only when it was never set.
                if (!m_UIManager)
                {
                    m_UIManager = AppFacade.Instance.GetManager<UIManager>("ViewManager");
                }

                return m_UIManager;
            }
        }

        private static AssetManager m_AssetManager;

        public static AssetManager assetManager
        {
            get
            {
                if (!m_AssetManager)
                {
                    m_AssetManager = AppFacade.Instance.GetManager<AssetManager>("AssetManager");
                }

                return m_AssetManager;
            }
        }

        #region 层级

        protected override void ReSortAllPanelDepth()
        {
            //基本偏移量
            int nOrderOffset = UIUtility.GetViewSortOrder(ViewType);

            // Panels take depths in list order, so the sort from GetPanelSorted decides stacking;
            // for example, offset 1000, MinDepth 10 and three panels give depths 10, 11, 12 and
            // sorting orders 1010, 1011, 1012.
            List<UIPanel> clpanelList = UIUtility.GetPanelSorted(gameObject, true);
            for (int i = 0; i < clpanelList.Count; i++)
            {
                clpanelList[i].depth = MinDepth + i;
                clpanelList[i].sortingOrder = nOrderOffset + clpanelList[i].depth;
            }
        }

        #endregion

        #region FRP

        private static FRP.EventStreamPower<ViewID> activeEventStream;
        private static FRP.EventStreamPower<ViewID> deactiveEventStream;
        private static FRP.EventStreamPower<ViewID> onshownEventStream;
        private static FRP.EventStreamPower<ViewID> onHideEventStream;


        public static FRP.EventStreamPower<ViewID> OnShowEventStream
        {
            get { return onshownEventStream; }
        }

        public static FRP.EventStreamPower<ViewID> OnHideEventStream
        {
            get { return onHideEventStream; }
        }

        /// <summary>
        /// 调用SetActive(true)时调用
        /// </summary>
        public static FRP.EventStreamPower<ViewID> OnActiveEventStream
        {
            get { return activeEventStream; }
        }

        /// <summary>
        /// 调用SetActive(false)时调用。
        /// </summary>
        public static FRP.EventStreamPower<ViewID> OnDeActiveEventStream
        {
            get { return deactiveEventStream; }
        }

        internal static void InitFRP()
        {
            // Only the show stream is checked because all four streams are created together here,
            // so one null field stands for the whole set.
            if(null == onshownEventStream)
            {
                activeEventStream = FRP.EventStream<ViewID>.Create(FRP.RemoveRule.KeepRelevant);
                deactiveEventStream = FRP.EventStream<ViewID>.Create(FRP.RemoveRule.KeepRelevant);
                onshownEventStream = FRP.EventStream<ViewID>.Create(FRP.RemoveRule.KeepRelevant);
                onHideEventStream = FRP.EventStream<ViewID>.Create(FRP.RemoveRule.KeepRelevant);
            }
        }

        internal  static void ClearFRP()
        {
            // Each field takes the value CloseOnceNull returns; a later InitFRP recreates the
            // streams only if the show stream field is then null.
            activeEventStream = activeEventStream.CloseOnceNull();
            deactiveEventStream = deactiveEventStream.CloseOnceNull();
            onshownEventStream = onshownEventStream.CloseOnceNull();
            onHideEventStream = onHideEventStream.CloseOnceNull();
        }

        /// <summary>
        /// The base handling runs before the event fires, so subscribers receive the ID after the
        /// view's own show logic has completed.
        /// </summary>
        protected override void OnShowView()
        {
            base.OnShowView();
            onshownEventStream.FireNonNull(this.ID);
        }

        protected override void OnHideView(Action callbackAction)
        {
            base.OnHideView(callbackAction);
            onHideEventStream.FireNonNull(ID);
        }

        protected override void OnActive()
        {
            base.OnActive();
            activeEventStream.FireNonNull(ID);
        }

        protected override void OnDeactive()
        {
            base.OnDeactive();
            deactiveEventStream.FireNonNull(ID);
        }

        #endregion
    }
}
