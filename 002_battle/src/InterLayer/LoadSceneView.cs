/*
 * Loading-screen view that shows a progress bar, a background texture and either a fixed message
 * or a random tip. LoadSceneLogic opens it through Show, sets the background and message, and then
 * hands its loading coroutine to SetCoroutine. That coroutine drives SetProgressValue until the
 * view is destroyed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameFramework;
using UIEventSystem;

namespace InterLayer
{
    /// <summary>
    /// 加载场景界面（该界面是对加载场景的封装,主要用于展示加载进度）
    /// </summary>
    public class LoadSceneView : GameFramework.UIBaseView
    {
        /// <summary>
        /// Signature of the coroutine factory passed to SetCoroutine.
        /// </summary>
        public delegate System.Collections.IEnumerator AsyncDelegate();

        private GameObject m_LoadBar;
        private UIProgressBar m_ProgressBar;
        private UILabel loadingTip;
        private UITexture m_MainBg;
        private UILabel loadingMessage;
        private bool showTips = false;
        public static LoadSceneView Show()
        {
            // Returns null if the view registered under UI_loading is not a LoadSceneView.
            UIManager.Instance.ShowView<LoadSceneView>(ViewID.UI_loading, null, null);
            return UIBaseView.uiManager.GetView(ViewID.UI_loading) as LoadSceneView;
        }
        protected override void OnBindViewElements()
        {
            GameObject oRoot = base.gameObject;

            m_LoadBar = oRoot.FindCom("Bar");
            
            GameObject container = m_LoadBar.FindCom("Pb");
            // The tip and message labels are children of the progress-bar object "Pb" under "Bar".
            loadingTip = container.FindThenScript<UILabel>("Tips");
            loadingMessage = container.FindThenScript<UILabel>("BanShuLabel");
            loadingTip.gameObject.FastVisible(false);
            m_ProgressBar = container.GetComponent<UIProgressBar>();
            m_MainBg = oRoot.FindThenScript<UITexture>("MainBG");
            m_ProgressBar.value = 0;

        }

        protected override void InitViewProperty()
        {
            base.InitViewProperty();
            ViewType = UIViewType.Normal;
            ShowMode = UIViewShowMode.ExtenalStandalone;
            ColliderMode = UIViewColliderMode.None;
        }
        public void SetBgInfo(string texture)
        {
            Texture tex = AssetManager.Instance.LoadRes("Assets/Textures/PackIn/LoadingBg/" + texture, typeof(Texture), false) as Texture;
            m_MainBg.mainTexture = tex;
        }
        public void SetBgTips(string text)
        {
            // Empty text switches to tip mode, and SetCoroutine then fills the tip label; any
            // other text is shown as a fixed message.
            if (string.IsNullOrEmpty(text))
            {
                showTips = true;
                loadingMessage.gameObject.SetActive(false);
                loadingTip.gameObject.SetActive(true);

            }else
            {
                showTips = false;
                loadingMessage.gameObject.SetActive(true);
                loadingMessage.text = text;
                loadingTip.gameObject.SetActive(false);
            }
        }

        public void SetProgressValue(float value)
        {
            m_ProgressBar.value = value;
        }
        public void SetCoroutine(AsyncDelegate routine)
        {
            string randomTips = CONFIG_LoadingText.LoadingTips.GetRandomTip();
            // A tip is shown only in tip mode, so SetBgTips must be called before this method.
            if (!string.IsNullOrEmpty(randomTips)&&showTips == true)
            {
                loadingTip.text = randomTips;
                loadingTip.gameObject.FastVisible(true);
            }
            // Started on viewManager rather than on this view, so the coroutine's lifetime is tied
            // to the manager's GameObject.
            viewManager.StartCoroutine(routine());
        }

        /// <summary>
        /// Drops references to scene objects so they are not reached after destruction.
        /// </summary>
        protected override void ViewWillDestroy()
        {
            m_MainBg = null;
            m_LoadBar = null;
            m_ProgressBar = null;
            m_MainBg = null;
        }
    }
}
