/*
 * Shows the standard battle HUD: pause button, drop chest counter, timer, wave counter, a boss HP
 * bar with a trailing back bar, and a magic weapon banner. OnBindViewElements caches the widgets,
 * hides what the current mode does not use, and registers handlers for the battle-start event and
 * the magic show and close events. The Unity Update loop ticks the down view and battle UI each
 * frame, refreshes boss status in boss mode, and raises a plot check event about every half
 * second. FightSignView wraps one fight marker and its "Fighting" child so callers can show the
 * marker and its animation apart.
 */
using UnityEngine;
using System;
using GameFramework;

namespace battle
{
    /// <summary>
    /// 活动副本界面效果
    /// </summary>
    public class DefaultBattleView : UIBaseView, IBattleView
    {
        /// <summary>
        /// Created in the constructor so the down view exists before OnBindViewElements binds it.
        /// </summary>
        public BattleDownView m_DownView;
        UIButton m_PauseButton;
        GameObject m_DropBox;        //宝箱掉落
        UILabel m_DropBoxLabel;
        UILabel m_TimeLabel;         //时间
        UILabel m_RoundLabel;
        UISlider m_BossHPSlider;
        UISlider m_BossHPBackSlider;
        UISprite m_BossHPFore;
        UISprite m_BossHPBack;
        UILabel m_BossHpLabel;

        /// <summary>
        /// Set through SetDropTipState; AddDropFloatTip shows nothing while it is false.
        /// </summary>
        bool hasDropTip = false;   //是否需要掉落提示
        /// <summary>
        /// Seconds added up in Update since the last plot check.
        /// </summary>
        float checkTimeTriggerPlotDelta = 0;

        //魔笛剧情
        private Transform m_MagicWidget;

        #region 外部接口
        public DefaultBattleView()
        {
            m_DownView = new BattleDownView();
        }
        /// <summary>
        /// Opens the view by ID and returns the same instance cast to DefaultBattleView.
        /// </summary>
        public static DefaultBattleView ShowView()
        {
            UIManager.Instance.ShowView<DefaultBattleView>(ViewID.BattleNormalView);
            return UIManager.Instance.GetView(ViewID.BattleNormalView) as DefaultBattleView;
        }
        #endregion

        protected override void OnViewFirstStartFinish()
        {
            base.OnViewFirstStartFinish();
        }

        protected override void OnBindViewElements()
        {
            m_DownView.OnBindViewElements(gameObject, ViewID.BattleNormalView);
            //==== UI Init Begin =========================
            m_PauseButton = UIUtility.FindDeepChild(gameObject, "pause").GetComponent<UIButton>();
            // The pause button starts hidden until ShowPauseButton is called.
            m_PauseButton.gameObject.SetActive(false);

            initDropBox();
            //时间
            m_TimeLabel = transform.Find("Time/font").GetComponent<UILabel>();
            // The wave counter is shown only outside boss mode.
            gameObject.FindCom("Round").SetActive(!BattleInfo.Instance.IsBossMode);
            m_RoundLabel = transform.Find("Round/round_txt").GetComponent<UILabel>();
            //Boss副本和自动战斗关卡不计算波数进度
            if (BattleInfo.Instance.ForceAutoFight)
            {
                // In forced auto fight the wave row is hidden and the label dropped, so
                // UpdateTitleRound returns without writing.
                m_RoundLabel.transform.parent.gameObject.SetActive(false);
                m_RoundLabel = null;
            }
            //Boss进度条
            m_BossHPSlider = transform.Find("Boss_HP").GetComponent<UISlider>();
            m_BossHPBackSlider = m_BossHPSlider.transform.Find("HPBackBar").GetComponent<UISlider>();
            m_BossHPFore = m_BossHPSlider.transform.Find("Foreground").GetComponent<UISprite>();
            m_BossHPBack = m_BossHPSlider.transform.Find("Background").GetComponent<UISprite>();
            // The boss bar starts full and hidden; the IN_BATTLE handler shows it only in boss
            // mode.
            m_BossHPSlider.value = 1;
            m_BossHpLabel = m_BossHPSlider.transform.Find("HpCount").GetComponent<UILabel>();
            m_BossHPSlider.gameObject.SetActive(false);
            m_MagicWidget = transform.Find("MagicWidget");
            //==== UI Init END ===========================

            BattleViewUtil.SetPauseButtonEvent(m_PauseButton);

            //战斗开始的时候检查是否显示
            BattleEventRegisterControl.Register(BattleEvent.IN_BATTLE.ToString(), (type, _) =>
            {
                // Decides the boss bar's visibility when the battle starts, since boss mode is
                // known only then.
                if (BattleInfo.Instance.IsBossMode)
                    m_BossHPSlider.gameObject.SetActive(true);
                else
                    m_BossHPSlider.gameObject.SetActive(false);
            });


            /***魔笛剧情--设置魔笛剧情显示参数******/
            BattleEventRegisterControl.Register(eEnumBattleDownView.showMagic.ToString(), ShowMagic);
            // The magic banner is shown and hidden by these two down view events instead of direct
            // calls.
            BattleEventRegisterControl.Register(eEnumBattleDownView.closeMagic.ToString(), CloseMagic);
            /***魔笛剧情--设置魔笛剧情显示参数******/
        }

        /// <summary>
        /// Re-reads boss mode so the wave counter and boss bar match it after a switch, then lets
        /// the down view switch too.
        /// </summary>
        public void SwitchUI()
        {
            gameObject.FindCom("Round").SetActive(!BattleInfo.Instance.IsBossMode);
            m_BossHPSlider.gameObject.SetActive(BattleInfo.Instance.IsBossMode);
            m_DownView.SwitchUI();
        }

        /// <summary>
        /// Turns off unit UI and the down view when the view is hidden.
        /// </summary>
        protected override void OnHideView(Action action)
        {
            DisableUI();
            m_DownView.Show(false);
        }

        protected override void OnShowView()
        {
            base.OnShowView();
            m_DownView.Show(true);
        }

        #region 接口实现

        public void ShowPauseButton()
        {
            // Uses Unity's object truth test, so a pause button that is unassigned or destroyed is
            // skipped.
            if (m_PauseButton)
            {
                m_PauseButton.gameObject.SetActive(true);
            }
        }

        public void HidePauseButton()
        {
            if (m_PauseButton)
            {
                m_PauseButton.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 初始化掉落
        /// </summary>
        void initDropBox()
        {
            // The label is bound only outside forced auto fight; in auto fight the chest is hidden
            // and the label stays unset.
            m_DropBox = transform.Find("Goods").gameObject;
            if (!BattleInfo.Instance.ForceAutoFight)
            {
                m_DropBoxLabel = m_DropBox.transform.Find("font").GetComponent<UILabel>();
                m_DropBoxLabel.text = "0";
            }
            else
                m_DropBox.SetActive(false);
        }

        public void DisableUI()
        {
            UIUnitMgr.instance.DisableAllUnitUI();
            m_DownView.DisableUI();
        }

        public void EnableUI()
        {
            UIUnitMgr.instance.EnableAllUnitUI();
        }

        public void HideView()
        {
            UIManager.Instance.CloseViewOnly(ID, null);
        }

        public int GetLayer()
        {
            return gameObject.layer;
        }

        public BattleDownView GetDownView()
        {
            return m_DownView;
        }

        /// <summary>
        /// Writes the counter as current over total, for example 2 of 5 gives "2/5".
        /// </summary>
        public void UpdateTitleRound(int cur, int total)
        {
            if (m_RoundLabel == null)
            {
                return;
            }
            m_RoundLabel.text = cur + "/" + total;
        }

        /// <summary>
        /// Same timer format as the group view: 75.9 seconds shows "01:15", and 15 seconds or less
        /// turns the text red.
        /// </summary>
        public void SetBattleTime(float time)
        {
            int m = (int)time / 60;
            int s = (int)time % 60;
            if ((int)time <= 15)
                m_TimeLabel.color = ColorUtils.RGBToColor(226, 30, 15);
            else
                m_TimeLabel.color = Color.white;

            m_TimeLabel.text = String.Format("{0:D2}", m) + ":" + String.Format("{0:D2}", s);
        }

        public void AddChildToView(GameObject child)
        {
            UIUtility.AddChildToTarget(gameObject, child);
        }

        public void SetDropBoxCount(int count)
        {
            m_DropBoxLabel.text = count.ToString();
        }

        /// <summary>
        /// Shows a floating tip under the drop label only when tips are on and the count is
        /// negative, using the count's own text.
        /// </summary>
        public void AddDropFloatTip(int count)
        {
            if (!hasDropTip)
                return;
            if (count < 0)
            {
                UIFloatTips.Show(count.ToString(), 0.5f, BattleProperty.Instance.GoldColor, UIFloatTips.Direction.DOWN, ID
                    , m_DropBoxLabel.transform, 50);
            }
        }

        /// <summary>
        /// Unity calls this each frame; it does nothing while the view is hidden.
        /// </summary>
        void Update()
        {
            if (!IsOnShowing)
                return;
            m_DownView.Update();
            UIBattleMgr.instance.UpdateBattle();
            if (BattleInfo.Instance.IsBossMode)
                BattleViewUtil.UpdateBossStatus(m_BossHpLabel, m_BossHPFore, m_BossHPBack, m_BossHPSlider, m_BossHPBackSlider);
            checkTimeTriggerPlotDelta += TimeHelper.GetSystemDeltaTime();
            // Once more than 0.5 seconds have added up, for example 0.3 plus 0.3, the sum resets
            // to zero, dropping the excess, and the plot check event is raised.
            if (checkTimeTriggerPlotDelta > 0.5f)
            {
                checkTimeTriggerPlotDelta = 0;
                UIEventSystem.UIEventMgr.Raise(PlotPlayMgrEnum.CheckTimeTriggerPlot.ToString(), null);
            }
        }

        /// <summary>
        /// The battle view type's integer value, as a string, is the key into the drop config whose
        /// icon becomes the chest sprite.
        /// </summary>
        public void SetViewMode(BattleViewType type)
        {
            string tmpStr = ((int)type).ToString();
            CONFIG_battle.Drop tmpConfig = CONFIG_battle.Drop.GetByKey(tmpStr);
            UISprite tmpSprite = m_DropBox.FindCom("icon_chest").GetComponent<UISprite>();
            tmpSprite.spriteName = tmpConfig.icon;
            tmpSprite.MakePixelPerfect();
        }

        public void SetDropTipState(bool hasDropTip)
        {
            this.hasDropTip = hasDropTip;
        }

        public GameObject GetUIItemDropBox()
        {
            return m_DropBox;
        }

        /***魔笛剧情--设置魔笛剧情显示参数******/
        private void ShowMagic(string type, object obj)
        {
            m_MagicWidget.gameObject.SetActive(true);
            MagicCfg tmpLayoutCfg = ItemCfgHelper.instance.GetConfig(PlayerMgr.Instance.GetMainPlayer().magicData.ModelId) as MagicCfg;
            string[] strArr = tmpLayoutCfg.magicWordEffect.Split('/');
            string widgetPath = strArr[strArr.Length - 1].Split('.')[0];

            GameObject tmpComNumLayout = null;
            if (m_MagicWidget.FindChild(widgetPath) == null)
            {
                // The banner is loaded only the first time and kept under the magic widget, so
                // later shows find it by name.
                tmpComNumLayout = AssetManager.Instance.LoadRes(tmpLayoutCfg.magicWordEffect, typeof(GameObject), false) as GameObject;
                tmpComNumLayout.name = widgetPath;
                tmpComNumLayout.transform.parent = m_MagicWidget.transform;

                tmpComNumLayout.transform.localPosition = Vector3.zero;

                tmpComNumLayout.transform.localScale = Vector3.one;

                // Prologue battles shift the new banner 150 units to the left.
                if (BattleInfo.Instance.IsPrologueBattle())
                    tmpComNumLayout.transform.localPosition = new Vector3(-150, 0, 0);
            }
            else
                tmpComNumLayout = m_MagicWidget.FindChild(widgetPath).gameObject;

            tmpComNumLayout.gameObject.SetActive(true);

            Animator tmpAni = tmpComNumLayout.transform.FindChild("offset").GetComponent<Animator>();
            tmpAni.Play("MagicWeaponCome");

            UILabel tmpName = tmpComNumLayout.transform.FindChild("offset/Ani/FirstName").GetComponent<UILabel>();
            UILabel tmpName2 = tmpComNumLayout.transform.FindChild("offset/Ani/LastName").GetComponent<UILabel>();
            UITexture tmpMagicImage = tmpComNumLayout.transform.FindChild("offset/Ani/MagicImage").GetComponent<UITexture>();

            // The config name is split into its first character and the rest, for example "ABC"
            // gives "A" and "BC"; a one-character name leaves the second label empty.
            string name = tmpLayoutCfg.name.Substring(0, 1);
            string name2 = tmpLayoutCfg.name.Substring(1, tmpLayoutCfg.name.Length - 1);
            UnityEngine.Debug.Log("name2" + name2);
            string imageName = tmpLayoutCfg.imagename;
            UnityEngine.Debug.Log("imageName===" + imageName);
            UnityEngine.Debug.LogError(imageName);
            // The banner image is loaded from a fixed texture folder using the configured image
            // name.
            string imagePath = "Assets/Textures/UI/SmallTex/Magic/" + imageName + ".png";
            UnityEngine.Debug.Log(imagePath);

            Texture tmpText = AssetManager.Instance.LoadRes(imagePath, typeof(Texture), false) as Texture;

            tmpName.text = name;
            tmpName2.text = name2;
            tmpMagicImage.mainTexture = tmpText;
        }

        /// <summary>
        /// Only deactivates the banners, keeping them as children so ShowMagic can reuse them.
        /// </summary>
        private void CloseMagic(string type, object obj)
        {
            for (int i = 0; i < m_MagicWidget.childCount; i++)
                m_MagicWidget.GetChild(i).gameObject.SetActive(false);
        }
        /***魔笛剧情--设置魔笛剧情显示参数******/
        #endregion
    }
}

/// <summary>
/// Wraps one fight marker; OnBindViewElement must run before IsShow or IsAnimationShow, because
/// both use the objects it stores.
/// </summary>
internal class FightSignView
{
    private GameObject rootObj;
    private GameObject fightAnimation;

    public FightSignView()
    {
        
    }

    public void OnBindViewElement(GameObject rootObj)
    {
        this.rootObj = rootObj;
        // The animation is the "Fighting" child, so it can be turned off while the marker stays
        // visible.
        fightAnimation = rootObj.FindCom("Fighting");
    }

    public void IsShow(bool isShow)
    {
        rootObj.SetActive(isShow);
    }

    public void IsAnimationShow(bool isShow)
    {
        fightAnimation.SetActive(isShow);
    }
}
