/*
 * Battle screen for the peak arena, used through IBattleView. It owns a BattleDownView and
 * forwards binding, show, hide, per-frame update, UI switching and disabling to it. ShowView opens
 * the view through UIManager and hands back the instance. UpdateView refreshes the timer, the
 * round label and both players' head blocks from a top-bar info object. While the view is showing,
 * Update ticks the down view and UIBattleMgr every frame. The drop-box, pause-button, view-mode
 * and title-round members do nothing, and GetUIItemDropBox returns null.
 */
using UnityEngine;
using GameFramework;
using System;


namespace battle
{
    public class PeakArenaBattleView : UIBaseView, IBattleView
    {
        private BattleDownView _downView;
        private UILabel _currentTime;
        public PeakArenaBattleView()
        {
            // The down view is built here so it already exists when OnBindViewElements binds it to
            // this view's gameObject.
            _downView = new BattleDownView();
        }
        
        public static PeakArenaBattleView ShowView()
        {
            UIManager.Instance.ShowView<PeakArenaBattleView>(ViewID.UI_Battle_PeakArena, null, null);
            // The instance is read back from the manager after showing; the as-cast yields null if
            // the registered view is not of this type.
            return uiManager.GetView(ViewID.UI_Battle_PeakArena) as PeakArenaBattleView;
        }

        protected override void OnViewFirstStartFinish()
        {
            base.OnViewFirstStartFinish();
        }

        protected override void OnBindViewElements()
        {
            _downView.OnBindViewElements(gameObject, ViewID.UI_Battle_PeakArena);
            // SetBattleTime writes to this label without a null check, so binding must happen
            // before any timer update.
            _currentTime = gameObject.FindCom("Round/time_bg/time").GetComponent<UILabel>();
        }

        protected override void OnShowView()
        {
            base.OnShowView();
            _downView.Show(true);
        }

        protected override void OnHideView(System.Action callbackAction)
        {
            base.OnHideView(callbackAction);
            _downView.Show(false);
        }
        public void SwitchUI()
        {
            _downView.SwitchUI();
        }
        public void UpdateView(IPeakBattleTopBarInfo info)
        {
            // A null info leaves the whole view unchanged, including the timer.
            if (info == null)
                return;

            SetBattleTime(BattleInfo.Instance.BattleTime);
            SetRoundInfo(info.ShowBattleNum);
            // The red block always gets the local player and the blue block the enemy.
            SetRoleInfo(gameObject.FindCom("Round/Red"), info.PlayerSelf);
            SetRoleInfo(gameObject.FindCom("Round/blue"), info.PlayerEnemy);
        }
        
        void Update()
        {
            // Skips all per-frame work, including the battle manager tick, while the view is
            // hidden.
            if (!IsOnShowing)
                return;
            _downView.Update();
            UIBattleMgr.instance.UpdateBattle();
        }

        private void SetRoundInfo(int roundCount)
        {
            UILabel roundLabel = gameObject.FindCom("Round/CurrentTimes/Label").GetComponent<UILabel>();
            // The config entry's text is the format string, and the round count is its first
            // argument.
            roundLabel.text = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("29").Text, roundCount);
        }


        private void SetRoleInfo(GameObject parent, IRoleHeadInfo info)
        {
            UILabel nameLabel = parent.FindCom("name").GetComponent<UILabel>();
            UISprite qualitySprite = parent.FindCom("Head/bg").GetComponent<UISprite>();
            GameObject icon = parent.FindCom("Head/icon");
            GameObject win = parent.FindCom("VictoryTimes");

            nameLabel.text = info.ShowName;
            GameUtil.LoadIconFromHeadCfg(icon, info.UserHeadIconPath, ViewID.UI_Battle_PeakArena);
            SpriteUtil.SetHeadFrameImage(qualitySprite, info.UserQualityFrameId);

            // Win pips are children named "1", "2", and so on, and pip i+1 shows when i < WinNum.
            // With WinNum 2 and three pips, "1" and "2" show and "3" hides. A WinNum of zero or
            // less hides every pip, and one above the child count shows them all.
            for (int i = 0; i < win.transform.childCount; i++)
            {
                GameObject obj = win.FindCom((i + 1).ToString());
                if (i < info.WinNum)
                    obj.SetActive(true);
                else
                    obj.SetActive(false);
            }
        }

        public void DisableUI()
        {
            UIUnitMgr.instance.DisableAllUnitUI();
            // Unit UI and the down view are both disabled here, while EnableUI restores only the
            // unit UI.
            _downView.DisableUI();
        }

        public void EnableUI()
        {
            UIUnitMgr.instance.EnableAllUnitUI();
        }

        public int GetLayer()
        {
            return gameObject.layer;
        }

        public void HideView()
        {
            GameFramework.UIManager.Instance.CloseViewOnly(this.ID, null);
        }

        public BattleDownView GetDownView()
        {
            return _downView;
        }

        /// <summary>
        /// Holds the last whole second written to the label, so the text is only rewritten when
        /// that second changes.
        /// </summary>
        int _time = 0;
        public void SetBattleTime(float time)
        {
            // Rounds up, so 12.1 and 12.6 both show 13 and 12.0 shows 12. Because _time starts at
            // 0, a first call with time at or below 0 writes nothing to the label.
            int t = (int)Mathf.Ceil(time);
            if (t == _time) return;

            _time = t;
            _currentTime.text = _time.ToString();
        }

        public void AddChildToView(GameObject child)
        {
            UIUtility.AddChildToTarget(gameObject, child);
        }


        public void SetDropBoxCount(int count)
        {}
        

        public void AddDropFloatTip(int count)
        { }

        public void SetViewMode(BattleViewType type)
        { }

        public void SetDropTipState(bool hasDropTip)
        { }
        
        public GameObject GetUIItemDropBox()
        {
            return null;
        }

        public void HidePauseButton()
        { }
        public void ShowPauseButton()
        { }
        public void UpdateTitleRound(int cur, int total)
        { }

      
    }
}
