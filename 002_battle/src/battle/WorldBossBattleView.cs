/*
 * Runs the world-boss battle HUD as an IBattleView. ShowView opens it through UIManager under
 * UI_Battle_WorldBoss and returns the instance. OnBindViewElements finds the widgets, hides the
 * boss HP bar, skill panel, damage panel and pause button, and registers an IN_BATTLE handler that
 * reveals the panels. While the view is showing, Update drives the shared BattleDownView, calls
 * UIBattleMgr's battle update and, in boss mode, refreshes the boss HP bar.
 */
using UnityEngine;
using System;
using GameFramework;
using battle;

namespace battle
{
    public class WorldBossBattleView : UIBaseView, IBattleView
    {  
        /// <summary>
        /// Created in the constructor, so it already exists when the view binds, shows, hides and
        /// updates it.
        /// </summary>
        BattleDownView m_DownView;
        UIButton m_PauseButton;

        UILabel m_TimeLabel;
        UISlider m_BossHPSlider;
        UISlider m_BossHPBackSlider;
        UISprite m_BossHPFore;
        UISprite m_BossHPBack;
        UILabel m_BossHpLabel;
        GameObject m_BossSkillGo;
        GameObject m_DamageGo;
        UILabel m_DamageLabel;
        UILabel m_BufferCountLabel;
        /// <summary>
        /// Holds the one callback that ScheduleCallback runs.
        /// </summary>
        System.Action m_LoopCallback;
      
        public WorldBossBattleView()
        { 
            m_DownView = new BattleDownView();
        }

        public static WorldBossBattleView ShowView()
        {
            // The view is fetched back by the same id; the as cast yields null if the registered
            // view is of another type.
            UIManager.Instance.ShowView<WorldBossBattleView>(ViewID.UI_Battle_WorldBoss); 
            return uiManager.GetView(ViewID.UI_Battle_WorldBoss) as WorldBossBattleView;
        }

        protected override void OnBindViewElements()
        {
            base.OnBindViewElements();   
            // The down view is bound with this view's id and root object.
            m_DownView.OnBindViewElements(gameObject, ViewID.UI_Battle_WorldBoss);
            m_PauseButton = UIUtility.FindDeepChild(gameObject, "pause").GetComponent<UIButton>();
            // The pause button is hidden at bind time but still receives its pause handler below.
            m_PauseButton.gameObject.SetActive(false);
            m_TimeLabel = transform.Find("Time/font").GetComponent<UILabel>();
            m_BossHPSlider = transform.Find("Boss_HP").GetComponent<UISlider>();
            m_BossHPBackSlider = m_BossHPSlider.transform.Find("HPBackBar").GetComponent<UISlider>();
            m_BossHPFore = m_BossHPSlider.transform.Find("Foreground").GetComponent<UISprite>();
            m_BossHPBack = m_BossHPSlider.transform.Find("Background").GetComponent<UISprite>();
            // The HP bar starts full and stays hidden until the IN_BATTLE event fires.
            m_BossHPSlider.value = 1f;
            m_BossHpLabel = m_BossHPSlider.transform.Find("HpCount").GetComponent<UILabel>();
            m_BossHPSlider.gameObject.SetActive(false);
            m_BossSkillGo = gameObject.FindCom("Skill");
            m_BossSkillGo.SetActive(false); 
            m_DamageGo = gameObject.FindCom("damage");
            m_DamageGo.SetActive(false); 
            m_DamageLabel = m_DamageGo.FindCom("num").GetComponent<UILabel>();
            m_BufferCountLabel = m_BossSkillGo.FindCom("num").GetComponent<UILabel>();   
            BattleViewUtil.SetPauseButtonEvent(m_PauseButton);          
            // The handler shows the HP bar only in boss mode, while the skill and damage panels
            // are always shown; each call to OnBindViewElements registers it again.
            BattleEventRegisterControl.Register(BattleEvent.IN_BATTLE.ToString(), (x, y) =>
            {
                m_BossHPSlider.gameObject.SetActive(BattleInfo.Instance.IsBossMode);
                m_BossSkillGo.SetActive(true);
                m_DamageGo.SetActive(true);
            });  
        }

        protected override void OnHideView(Action callbackAction)
        {
            base.OnHideView(callbackAction); 
            // Unit UI and the down view are disabled after the base hide.
            DisableUI();
            m_DownView.Show(false);
        }  

        protected override void OnShowView()
        {
            base.OnShowView();
            m_DownView.Show(true);
        }

        void Update()
        {
            // Nothing, including UIBattleMgr's battle update, runs while the view is not showing.
            if (!IsOnShowing) return;
            m_DownView.Update();
            UIBattleMgr.instance.UpdateBattle();

            if (BattleInfo.Instance.IsBossMode)
            {
                BattleViewUtil.UpdateBossStatus(m_BossHpLabel, m_BossHPFore, m_BossHPBack, m_BossHPSlider, m_BossHPBackSlider);
            }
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

        public int GetLayer()
        {
            return gameObject.layer;
        }

        public BattleDownView GetDownView()
        {
            return m_DownView;
        }

        public void SetBattleTime(float time)
        {
            // The time is truncated before dividing: 75.9 gives m = 1 and s = 15, shown as
            // "01:15".
            int m = (int)time / 60;
            int s = (int)time % 60;

            // The threshold uses the truncated seconds, so 15.9 counts as 15 and switches to the
            // fixed RGB colour.
            if ((int)time <= 15)
            {
                m_TimeLabel.color = ColorUtils.RGBToColor(226, 30, 15);
            }else
            {
                m_TimeLabel.color = Color.white;
            }

            m_TimeLabel.text = string.Format("{0:D2}", m) + ":" + string.Format("{0:D2}", s);
        }

        public void AddChildToView(GameObject child)
        {
            AddWidget(child);
        }   

        public void UpdateDamageValue(long value)
        {
            // The label text is formatted by WBMainViewLogic.GetTenThousandStr.
            m_DamageLabel.text = WBMainViewLogic.GetTenThousandStr(value);
        }

        public void UpdateBufferValue(int count)
        {
            m_BufferCountLabel.text = count.ToString();
        }

        public void HideView()
        {
            // Closes this view by its own ID through CloseViewOnly.
            GameFramework.UIManager.Instance.CloseViewOnly(ID);
        }

        public Action Schedule(float time, Action callback)
        {
            m_LoopCallback = callback;            
            // The first call runs immediately and then repeats every time seconds. Calling
            // Schedule again replaces m_LoopCallback for every pending repetition, and the
            // returned action cancels all of them.
            InvokeRepeating("ScheduleCallback", 0.0f, time);
            return () => { CancelInvoke("ScheduleCallback"); };
        }

        /// <summary>
        /// InvokeRepeating and CancelInvoke find this method by its name string, so renaming it
        /// means updating both strings.
        /// </summary>
        void ScheduleCallback()
        {
            if (m_LoopCallback != null)
            {
                m_LoopCallback();
            }
        }

        #region unuse logic

        public void SwitchUI() { }
        public void SetDropBoxCount(int count) { }
        public void AddDropFloatTip(int count){ }
        public void SetViewMode(BattleViewType type){ }
        public void SetDropTipState(bool hasDropTip){ }
        public GameObject GetUIItemDropBox(){return null;}
        public void HidePauseButton(){ }
        public void ShowPauseButton(){ }
        public void UpdateTitleRound(int cur, int total) { }
        #endregion
    }
}
