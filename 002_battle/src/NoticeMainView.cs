/*
 * Displays the notice window: a grid of tabs and, for the current tab, either scrolling text or a
 * picture, plus an optional action button. It keeps no notice state of its own. NoticeMainViewData
 * is passed into UpdateView, which rebuilds the tab list and then the content. The show action and
 * the OK-button action are both supplied from outside through setters. Tab objects are reused by
 * name, and extra ones are hidden rather than destroyed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UIEventSystem;
using GameFramework;

public class NoticeMainView : UIBaseView
{
    /// <summary>
    /// Prefab taken from the UI pool when the grid has no tab object yet for an index.
    /// </summary>
    private const string NoticeButton_Path = "Assets/UIPrefab/MainCity/business/Part_NoticePage.prefab";
        private Action m_OnShowViewAction;
        private GameObject m_CloseBtn;
        private UIScrollView m_WordNoticeScroll;
        private GameObject m_SelectGridObject;
        private UIGrid m_SelectGridComponent;
        private GameObject m_WordTabObj;
        private UILabel m_TabTitle;
        private UILabel m_TabContent;
        private UITexture m_TabPic;
        private GameObject m_TabBtn;
        private GameObject m_TabBtnBg;
        private UILabel m_TabBtnLabel;
        private ListView m_ListView;
        private GameObject m_ScrollBar;
        /// <summary>
        /// Tab object names; the index is the notice's position in the sorted list, so the first
        /// tab is Part_NoticeItem_0.
        /// </summary>
        private string m_ItemName = "Part_NoticeItem_{0}";

        public static void Show(Action<NoticeMainView> initViewFunc)
        {
            // initViewFunc runs right away on the view ShowView returns and again whenever the
            // view becomes active, so it must tolerate being called twice.
            UIActiveEvent onUiActiveEvent = delegate(View activeView)
            {
                if (activeView)
                {
                    initViewFunc(activeView as NoticeMainView);
                }
            };
            NoticeMainView view = UIManager.Instance.ShowView<NoticeMainView>(ViewID.UIMainNotice, onUiActiveEvent);
            initViewFunc(view);
        }

        protected override void InitViewProperty()
        {
            base.InitViewProperty();
            base.SetNormalViewProperty();
            base.ShowMode = UIViewShowMode.NeedBackgroundView;
            base.ColliderMode = UIViewColliderMode.WithBg;
        }

        protected override void OnBindViewElements()
        {
            base.OnBindViewElements();
            // Every element is found by path under the offset child, so these paths must match the
            // prefab's hierarchy.
            GameObject gameObject = base.gameObject.FindCom("offset");
            this.m_CloseBtn = gameObject.FindCom("Close");
            this.m_SelectGridObject = gameObject.FindCom("Scroll View/Grid");
            this.m_SelectGridComponent = this.m_SelectGridObject.GetComponent<UIGrid>();
            this.m_WordTabObj = gameObject.FindCom("NoticeScroll View");
            this.m_WordNoticeScroll = this.m_WordTabObj.GetComponent<UIScrollView>();
            this.m_TabTitle = gameObject.FindThenScript<UILabel>("NoticeScroll View/Biaoti");
            this.m_TabContent = gameObject.FindThenScript<UILabel>("NoticeScroll View/Table/desLabel");
            this.m_TabPic = gameObject.FindThenScript<UITexture>("ActivityPicture");
            this.m_TabBtn = gameObject.FindCom("Btn");
            this.m_TabBtnBg = gameObject.FindCom("BG/bg1");
            this.m_TabBtnLabel = gameObject.FindThenScript<UILabel>("Btn/Label");
            this.m_ScrollBar = gameObject.FindCom("ScrollBar");
            // The close button closes this view by its own ID.
            UIEventListener.Get(this.m_CloseBtn).onClick = delegate(GameObject a)
            {
                ((ViewManager)uiManager).CloseView(this.ID, null);
            };
        }

        protected override void OnShowView()
        {
            base.OnShowView();
            // Nothing extra runs on show until SetOnShowViewEvent has been called.
            if (this.m_OnShowViewAction != null)
            {
                this.m_OnShowViewAction();
            }
        }

        public void SetOnShowViewEvent(Action action)
        {
            this.m_OnShowViewAction = action;
        }

        public void SetNoticeOKBtnEvent(Action action)
        {
            // The click handler is assigned rather than added, so a later call replaces the
            // earlier action.
            UIEventListener.Get(this.m_TabBtn).onClick = delegate(GameObject a)
            {
                action();
            };
        }

        public void UpdateView(NoticeMainViewData data)
        {
            // The tab list is drawn before the content, and both read the same CurTabData, so the
            // highlight matches the notice shown.
            this.UpdateSelectList(data);
            this.ShowView(data.CurTabData);
        }

        private void ShowView(NoticeMsg.tagNoticeInfo data)
        {
            // The button state is set for every type. For a type other than 0 or 1, only the error
            // is logged and the content area keeps what it showed before.
            this.ShowSwitchBtn(data);
            if (data.annonceType == 0)
            {
                this.ShowWordsNotice(data);
            }
            else if (data.annonceType == 1)
            {
                this.ShowPicNotice(data);
            }
            else
            {
                GameDebug.LogError(new object[] { "没有该类型的公告类型  ：" + data.annonceType });
            }
        }

        private void ShowWordsNotice(NoticeMsg.tagNoticeInfo data)
        {
            // Hides the picture and shows the text scroll and its bar. ResetPosition moves the
            // scroll back to its start, so a new notice does not open at the old offset.
            this.m_TabPic.gameObject.SetActive(false);
            this.m_WordTabObj.SetActive(true);
            this.m_ScrollBar.SetActive(true);
            this.m_TabTitle.text = data.announceTitle;
            this.m_TabContent.text = data.announceContent;
            this.m_WordNoticeScroll.ResetPosition();
        }


        private void ShowPicNotice(NoticeMsg.tagNoticeInfo data)
        {
            this.m_TabPic.gameObject.SetActive(true);
            this.m_WordTabObj.SetActive(false);
            this.m_ScrollBar.SetActive(false);
            // data.bg is used as the asset path; the as cast leaves mainTexture null if the loaded
            // asset is not a Texture.
            this.m_TabPic.mainTexture = GameFramework.UIBaseView.assetManager.LoadRes(data.bg, typeof(Texture), false) as Texture;
    }

        private void ShowSwitchBtn(NoticeMsg.tagNoticeInfo data)
        {
            // Only the value 1 shows the button and its background; any other value hides both,
            // though the label text is still set.
            this.m_TabBtn.SetActive(data.isShowButton == 1);
            this.m_TabBtnLabel.text = data.buttonText;
            this.m_TabBtnBg.SetActive(data.isShowButton == 1);
        }

        private void UpdateSelectList(NoticeMainViewData data)
        {
            List<NoticeMsg.tagNoticeInfo> noticeList = data.NoticeList;
            // Example: five notices reuse or create Part_NoticeItem_0 to Part_NoticeItem_4, each
            // shown and filled, and the one whose noticeId equals CurTabData's is marked selected.
            for (int i = 0; i < noticeList.Count; i++)
            {
                string tabName = string.Format(this.m_ItemName, i);
                GameObject target = this.m_SelectGridObject.FindCom(tabName);
                // A missing tab is taken from the UI pool, parented to the grid and renamed, so
                // the name lookup finds it on the next redraw.
                if (null == target)
                {
                    target = UIPoolManager.Instance.GetUIPrefab(NoticeButton_Path, ViewID.UI_MagicHandbook);
                    UIUtility.AddChildToTarget(this.m_SelectGridObject, target, false, ViewID.Invaild);
                    target.name = tabName;
                }
                target.SetActive(true);
                NoticeViewTab tab = target.ReuseOrAdd<NoticeViewTab>();
                // This needs CurTabData to be set, which SetViewData does before the first Fire.
                bool select = noticeList[i].noticeId == data.CurTabData.noticeId;
                tab.ShowItem(noticeList[i], select);
            }
            // Hides tabs left over from a longer earlier list: with 3 notices and 5 children,
            // Part_NoticeItem_3 and Part_NoticeItem_4 are deactivated.
            for (int j = noticeList.Count; j < this.m_SelectGridObject.transform.childCount; j++)
            {
                string tabName = string.Format(this.m_ItemName, j);
        GameObject tabObj = this.m_SelectGridObject.FindCom(tabName);
                if (null != tabObj)
                {
                    tabObj.SetActive(false);
                }
            }
            // Asks the grid to reposition its children after tabs were shown or hidden.
            this.m_SelectGridComponent.repositionNow = true;
        }
}
