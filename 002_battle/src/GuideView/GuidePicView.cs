/*
 * A popup guide-picture view that closes on a click. Show stores a control code before opening the
 * view. On close, code 1 resumes the battle through RecoverGame; other codes only close the view.
 * While the view is open, each update rotates the camera from touches. Releasing a press on the
 * mask child under ViewBg, which is named by the view ID, also closes it.
 */
using UnityEngine;
using battle;
using GameFramework;

namespace GuideView
{
    public class GuidePicView : UIBaseView
    {
        /// <summary>
        /// Static, so the value from the latest Show applies to whichever instance closes next.
        /// </summary>
        private static int ctrl;
        private GameObject maskObj;

        public static void Show(int controlType = 0)
        {
            ctrl = controlType;
            UIManager.Instance.ShowView<GuidePicView>(ViewID.GuidePictureView);
        }

        protected override void InitViewProperty()
        {
            base.InitViewProperty();
            SetPopupViewProperty();
            ColliderEvent = ClickHandler;
        }

        protected override void OnUpdate()
        {
            base.OnUpdate();
            CameraMgr.Instance.TouchToRotateCamera();
        }

        protected override void OnShowView()
        {
            base.OnShowView();

            // The mask is searched for only until found; later shows reuse the cached object.
            if (!this.maskObj)
            {
                Transform maskInst = this.transform.Find("ViewBg/" + this.ID);
                if (maskInst)
                {
                    this.maskObj = maskInst.gameObject;
                }
            }

            if (this.maskObj)
            {
                UIEventListener.Get(this.maskObj).onPress = this.OnPress;
            }
        }

        private void OnPress(GameObject obj, bool isPress)
        {
            // Acts on release, not on press-down.
            if (isPress)
            {
                return;
            }

            this.ClickHandler();
        }

        private void ClickHandler()
        {
            uiManager.CloseView(this);
            switch (ctrl)
            {
                case 1:
                    {
                        UIBattleMgr.instance.RecoverGame();
                        break;
                    }
            }
        }
    }
}
