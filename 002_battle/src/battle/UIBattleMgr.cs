/*
 * Lazily created singleton that drives the battle HUD: it picks and shows the view for the level
 * type, keeps the round title, counts down battle time, tracks the main hero's magic bar, builds
 * the boss HP bar sprite list and pauses the game through Time.timeScale. The expected order is
 * Init with the level config, then ShowBattleView to create m_BattleView, then InitBattleView to
 * set the round title and timer and find the 2D camera. Most methods dereference m_BattleView
 * without a check, so they need ShowBattleView to have run first. UpdateBattle is the per-frame
 * entry point that advances the timer and the magic bar.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameFramework;
using ProtoBuf;
using UIEventSystem;
using LuaInterface;

namespace battle
{
    public class UIBattleMgr
    {
        private static UIBattleMgr m_Instance;
        private IBattleView m_BattleView = null;
        private UIUnitsView uiUnitsView;
        private Camera m_2DCamera;
        private UICamera m_UICamera;
        /// <summary>
        /// Seconds left in the current round; m_LastRestTime is reset only by initBattleTime,
        /// SetRestTime and the time-out branch, never on each tick.
        /// </summary>
        private float m_RestTime = 0;
        private float m_LastRestTime = 0;
        private float m_CountdownStartTime;
        private bool m_isPause = false;
        private bool m_EnableCountDown = false;
        /// <summary>
        /// Time.timeScale saved by PauseGame so that RecoverGame can restore it.
        /// </summary>
        private float m_oldTimeScale = 1;
        private Character m_Boss = null;
        private Character m_MainHero = null;
        /// <summary>
        /// Starts at -1 so the first UpdateMagicPoint always differs by more than 0.05 and pushes
        /// the bar to the view.
        /// </summary>
        private float m_MagicPercent = -1;
        private Character m_SummonUnit = null;
        private bool m_IsFullMagic = false;
        /// <summary>
        /// Sprite names for the boss HP bars; the last entry is the empty bar, and the entries
        /// before it are cycled through by ChangeBossHp.
        /// </summary>
        private List<string> m_BossHpBarList = new List<string>();
        public bool IsUIBattleEnable = false;
        private bool _isBattleFinish;
        /// <summary>
        /// 是否装备必杀技
        /// </summary>
        public bool IsEquipMagic
        {
            get;
            set;
        }
        public static UIBattleMgr instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new UIBattleMgr();
                }
                return m_Instance;
            }
        }

        /// <summary>
        /// Emptying m_BossHpBarList here lets InitBossHp fill it again for the next boss battle.
        /// </summary>
        public void Clean()
        {
            m_BattleView = null;
            m_BossHpBarList.Clear();
            m_EnableCountDown = false;
        }

        /// <summary>
        /// _isBattleFinish is reset before the FINISH handler is registered, so a FINISH raised
        /// during this battle stops EnableUI from turning the HUD back on.
        /// </summary>
        public void Init(CopyCfg copyCfg)
        {
            if (BattleInfo.Instance.IsBossMode)
            {
                InitBossHp();
            }
            InitData(copyCfg);
            _isBattleFinish = false;
            BattleEventRegisterControl.Register(BattleEvent.FINISH.ToString(),(string arg1,System.Object arg2)=>
            {
                _isBattleFinish =true;
            });
        }

        /// <summary>
        /// IsUIBattleEnable stays false until EnableUI runs, and IsEquipMagic is true only when the
        /// main player has a MagicSkill. The battle config key is the level ID plus "_1", so level
        /// 1001 reads "1001_1"; if no config is found, BattleTime keeps its previous value.
        /// </summary>
        private void InitData(CopyCfg copyCfg)
        {
            IsUIBattleEnable = false;
            m_MainHero = PlayerMgr.Instance.GetMainPlayer();
            if(!m_MainHero)
            {
                IsEquipMagic = false;
            }
            else
            {
                IsEquipMagic = (m_MainHero.skillControl.GetSkillWithType(SkillType.MagicSkill) != null);
            }
            m_IsFullMagic = false;
            if (copyCfg != null)
            {
                Battle cfg = ICfgHelper<BattleHelper, Battle>.instance.GetCfg(copyCfg.levelID + "_1");
                if (cfg != null)
                {
                    BattleInfo.Instance.BattleTime = cfg.time;
                }
            }
        }

        /// <summary>
        /// 创建血条贴图
        /// </summary>
        private void InitBossHp()
        {
            // The guard keeps repeated calls from adding the four names twice.
            if (m_BossHpBarList != null && m_BossHpBarList.Count > 0)
                return;
            m_BossHpBarList.Add("ect_blood_BOSS_bar_01");
            m_BossHpBarList.Add("ect_blood_BOSS_bar_02");
            m_BossHpBarList.Add("ect_blood_BOSS_bar_03");
            m_BossHpBarList.Add("ect_blood_BOSS_bar");    // Empty Bar
        }

        /// <summary>
        /// Rebuilds BattleInfo's sprite list with one bar per boss HP count, cycling through every
        /// name but the last, and then appends the empty bar. A count of 2 gives bar_01, bar_02,
        /// empty. A count of 5 gives multiple 1 and rem 2, so bar_01, bar_02, bar_03, bar_01,
        /// bar_02, empty. A count of 0 is logged and gives only the empty bar. A negative count
        /// gives a negative rem, which GetRange rejects with an exception.
        /// </summary>
        public void ChangeBossHp()
        {
            if (!BattleInfo.Instance.IsBossMode)
            {
                return;
            }
            BattleInfo.Instance.m_BossHpSpriteList.Clear();
            // The boss is fetched from PlayerMgr on each call, not taken from m_Boss.
            Character boss = PlayerMgr.Instance.GetBoss();
            int count = boss.GetHpCount();
            if (count <= 0)
            {
                Debug.LogError("Boss Hp Count Should not be zero or under zero !!!");
            }
            List<string> lst = BattleInfo.Instance.m_BossHpSpriteList;
            if (m_BossHpBarList == null || m_BossHpBarList.Count == 0)
            {
                InitBossHp();
            }
            if (count > 0 && count <= m_BossHpBarList.Count - 1)
            {
                lst.AddRange(m_BossHpBarList.GetRange(0, count));
                lst.Add(m_BossHpBarList[m_BossHpBarList.Count - 1]);
            }
            else
            {
                int multiple = count / (m_BossHpBarList.Count - 1);
                int rem = count % (m_BossHpBarList.Count - 1);
                for (int i = 0; i < multiple; ++i)
                {
                    lst.AddRange(m_BossHpBarList.GetRange(0, m_BossHpBarList.Count - 1));
                }
                lst.AddRange(m_BossHpBarList.GetRange(0, rem));
                lst.Add(m_BossHpBarList[m_BossHpBarList.Count - 1]);
            }
        }

        /// <summary>
        /// Each call creates the view again through CreateBattleView. The 2D camera is enabled only
        /// if InitUICamera has already found it.
        /// </summary>
        public void ShowBattleView()
        {
            m_BattleView = CreateBattleView(BattleInfo.Instance.LevelType);
            if (m_2DCamera)
            {
                m_2DCamera.enabled = true;
            }
            EnableUI();
        }

        /// <summary>
        /// Does nothing until a view exists; otherwise it recreates and re-enables the view through
        /// ShowBattleView and then applies the mode.
        /// </summary>
        public void ActiveBattleView(BattleViewType type = BattleViewType.CHEST_MODE)
        {
            if (m_BattleView == null)
                return;
            ShowBattleView();
            m_BattleView.SetViewMode(type);
        }

        /// <summary>
        /// Must follow ShowBattleView, because all three steps use m_BattleView and InitUICamera
        /// takes the camera layer from it.
        /// </summary>
        public void InitBattleView()
        {
            InitTitleRound(BattleInfo.Instance.TotalRound);
            initBattleTime();
            InitUICamera();
        }

        /// <summary>
        /// Once the battle has finished, later calls leave the HUD disabled.
        /// </summary>
        public void EnableUI()
        {
            if (_isBattleFinish)
            {
                return;
            }
            IsUIBattleEnable = true;
            m_BattleView.EnableUI();
        }

        public void DisableUI()
        {
            IsUIBattleEnable = false;
            m_BattleView.DisableUI();
        }

        /// <summary>
        /// Also clears IsUIBattleEnable through DisableUI. Passing false keeps the 2D camera
        /// rendering.
        /// </summary>
        public void HideBattleUIView(bool hide2DCamera = true)
        {
            if (m_BattleView == null)
                return;
            m_BattleView.HideView();
            if (hide2DCamera && m_2DCamera != null)
            {
                m_2DCamera.enabled = false;
            }
            DisableUI();
        }

        public void HidePauseButton()
        {
            m_BattleView.HidePauseButton();
        }

        public void ShowPauseButton()
        {
            m_BattleView.ShowPauseButton();
        }

        public void ShowBattleWorld()
        {
            PlayerMgr.Instance.ShowAllUnits();
            BattleScenceHelper.Instance.ShowScenesBuilding();
            if (CameraMgr.Instance)
                CameraMgr.Instance.gameObject.SetActive(true);
        }

        public void HideBattleWorld()
        {
            PlayerMgr.Instance.HideAllUnits();
            BattleScenceHelper.Instance.HideScenesBuilding();
            if (CameraMgr.Instance)
                CameraMgr.Instance.gameObject.SetActive(false);
        }

        /// <summary>
        /// Runs the search only once. Every child of that camera is destroyed on first use; Unity
        /// defers GameObject.Destroy to the end of the frame, so childCount stays fixed while the
        /// loop indexes it.
        /// </summary>
        private void InitUICamera()
        {
            if (!m_2DCamera)
            {
                m_2DCamera = NGUITools.FindCameraForLayer(m_BattleView.GetLayer());
                for (int i = 0; i < m_2DCamera.transform.childCount; ++i)
                {
                    GameObject.Destroy(m_2DCamera.transform.GetChild(i).gameObject);
                }
            }
        }

        public void AddUIChild(GameObject child)
        {
            UIUtility.AddChildToTarget(uiUnitsView.gameObject, child, false, ViewID.Invaild);
        }

        /// <summary>
        /// The first entry of the monster list is taken as the boss; m_Boss keeps its old value if
        /// the list is null or empty.
        /// </summary>
        public void InitBoss()
        {
            List<Character> lstMonster = PlayerMgr.Instance.GetMonsterList();
            if (lstMonster != null && lstMonster.Count > 0)
            {
                m_Boss = lstMonster[0];
            }
        }

        public Character GetBoss()
        {
            return m_Boss;
        }

        #region 显示变化

        /// <summary>
        /// Shows CurrentRound + 1, and AddRound shows CurrentRound after incrementing it, so both
        /// show the same number: with CurrentRound 0 the title reads 1, and after OnRoundBegin
        /// CurrentRound is 1 and the title still reads 1.
        /// </summary>
        public void InitTitleRound(int total)
        {
            m_BattleView.UpdateTitleRound(BattleInfo.Instance.CurrentRound + 1, total);
        }

        public Camera GetUICamera()
        {
            return this.m_2DCamera;
        }

        /// <summary>
        /// Scarecrow levels keep the running timer across rounds; every other level type restarts
        /// it from BattleTime, with the countdown stopped until StartTimeCount.
        /// </summary>
        public void AddRound()
        {
            BattleInfo.Instance.CurrentRound = BattleInfo.Instance.CurrentRound + 1;
            m_BattleView.UpdateTitleRound(BattleInfo.Instance.CurrentRound, BattleInfo.Instance.TotalRound);

            if (BattleInfo.Instance.LevelType != (int)BATTLE_TYPE.BT_SCARECROW)
                initBattleTime();
            m_CountdownStartTime = Time.time;
        }

        public void AddDropCount(int total, int count)
        {
            m_BattleView.SetDropBoxCount(total);
            m_BattleView.AddDropFloatTip(count);
        }

        public void ReduceDropCount(int total, int count)
        {
            m_BattleView.SetDropBoxCount(total);
            m_BattleView.AddDropFloatTip(-count);
        }

        /// <summary>
        /// The countdown is stopped here and runs only after StartTimeCount.
        /// </summary>
        private void initBattleTime()
        {
            m_RestTime = BattleInfo.Instance.BattleTime;
            m_LastRestTime = m_RestTime;
            m_EnableCountDown = false;
            m_BattleView.SetBattleTime(m_RestTime);
        }

        #region 处理UI

        public void SpurtMagicEnergy(Character unit)
        {
            m_BattleView.GetDownView().SpurtMagicEnergy(unit);
        }

        /// <summary>
        /// Resetting m_IsFullMagic lets the next UpdateMagicPoint activate the button again once
        /// the bar is full.
        /// </summary>
        public void DeactivedAllIconButton()
        {
            m_BattleView.GetDownView().DeactivedAllIconButton();
            m_IsFullMagic = false;
        }

        public GameObject GetUIItemDropBox()
        {
            return m_BattleView.GetUIItemDropBox();
        }

        public GameObject GetUIItemMagic()
        {
            return m_BattleView.GetDownView().GetUIItemMagic();
        }

        #endregion

        #region 处理召唤兽

        public void ActiveSummonMagic(Character summon)
        {
            if (!summon)
            {
                return;
            }
            m_SummonUnit = summon;
            m_BattleView.GetDownView().ShowMagicUI();
        }

        public void DeactiveSummonMagic()
        {
            m_SummonUnit = null;
            m_BattleView.GetDownView().HideMagicUI();
        }

        public Character GetSummon()
        {
            return m_SummonUnit;
        }
        #endregion

        /// <summary>
        /// CurrentRound is 1 during the first round after AddRound, so this returns a zero-based
        /// index.
        /// </summary>
        public int getCurrentRound()
        {
            return BattleInfo.Instance.CurrentRound - 1;
        }

        public bool IsLastRound()
        {
            return (BattleInfo.Instance.CurrentRound == BattleInfo.Instance.TotalRound) ? true : false;
        }

        public void SetRestTime(int time)
        {
            m_RestTime = time;
            m_LastRestTime = m_RestTime;
        }

        public int GetRestTime()
        {
            return (int)(m_RestTime);
        }

        public void StartTimeCount()
        {
            m_EnableCountDown = true;
        }

        public void PauseTimeCount()
        {
            m_EnableCountDown = false;
        }

        /// <summary>
        /// Tops the timer up to 90 s only when 20 s or less remain; above that the time is
        /// unchanged. Neither m_LastRestTime nor the view is updated here.
        /// </summary>
        public void RecoverTimeCount()
        {
            if (m_RestTime <= 20)
            {
                m_RestTime = 90;
            }
        }

        #region 处理必杀技
        /// <summary>
        /// Skipped while the main hero is missing or dead, or while any monster is entering. The
        /// bar is pushed to the view only when it moves more than 0.05 from the last value shown:
        /// from 0.40, a value of 0.44 is not shown, but 0.46 is. The button turns on when the
        /// percent is exactly 1 and turns off again once it drops below 1.
        /// </summary>
        public void UpdateMagicPoint()
        {
            if (m_MainHero == null || m_MainHero.IsDie())
            {
                return;
            }

            if (CharacterStatusPool.Instance.AnyMonsterEntering())
                return;

            float percent = m_MainHero.fightForceControl.Data.MagicPercent;
            if (Mathf.Abs(percent - m_MagicPercent) > 0.05f)
            {
                m_MagicPercent = percent;
                m_BattleView.GetDownView().UpdateMagicUI(percent);
            }

            //		发射必杀技, 能量条用光了
            if (m_IsFullMagic)
            {
                if (m_MainHero.fightForceControl.Data.MagicPercent < 1)
                {
                    m_IsFullMagic = false;
                    m_BattleView.GetDownView().DeactiveMagicButton(true);
                }
            }
            //		能量条已满
            else
            {
                if (m_MainHero.fightForceControl.Data.MagicPercent == 1)
                {
                    m_IsFullMagic = true;
                    m_BattleView.GetDownView().ActiveMagicButton();
                }
            }
        }

        public void StartMagicTime()
        {
            m_BattleView.GetDownView().StartMagicTime();
        }

        public float GetMagicPoint()
        {
            if (m_MainHero == null || m_MainHero.IsDie())
            {
                return 0;
            }
            return m_MainHero.fightForceControl.Data.MagicPercent;
        }

        public void UpdateMagicTime(int nTimeCount)
        {
            m_BattleView.GetDownView().UpdateMagicTime(nTimeCount);
        }

        public void CloseMagicTime()
        {
            m_BattleView.GetDownView().CloseMagicTime();
        }
        #endregion

        public bool IsPause()
        {
            return m_isPause;
        }

        public void HandleMainCharDeadUI()
        {
            m_BattleView.GetDownView().HandleMainCharDeadUI();
        }

        public void HandleHeroDeadUI(Character unit)
        {
            m_BattleView.GetDownView().HandleHeroDeadUI(unit);
        }

        public void RefreshUI()
        {
            m_BattleView.GetDownView().RefreshUI();
        }

        public void SwitchUI()
        {
            m_BattleView.SwitchUI();
        }

        /// <summary>
        /// RecoverGame and PauseGame do nothing when already in the requested state, so pausing
        /// twice cannot overwrite the saved time scale with 0.
        /// </summary>
        public void RecoverGame()
        {
            if (!m_isPause)
                return;
            m_isPause = false;
            Time.timeScale = m_oldTimeScale;
        }

        public void PauseGame()
        {
            if (m_isPause)
                return;
            m_isPause = true;
            m_oldTimeScale = Time.timeScale;
            Time.timeScale = 0;
        }

        /// <summary>
        /// Leaves the pause with a time scale of 1 rather than the one saved by PauseGame.
        /// </summary>
        public void ExitGame()
        {
            if (!m_isPause)
                return;
            m_isPause = false;
            m_oldTimeScale = 1;
            Time.timeScale = m_oldTimeScale;
        }

        #endregion

        /// <summary>
        /// Accumulates tick time so that the time-trigger plot check is raised about every 0.5 s.
        /// </summary>
        float checkTimeTriggerPlotDelta = 0.0f;
        public void OnRoundBegin()
        {
            AddRound();
            m_BattleView.GetDownView().RefreshUI();
        }

        public void OnRoundEnd()
        {
            DeactivedAllIconButton();
        }

        // Update BattleTime
        public void UpdateBattleTime()
        {
            if (!m_EnableCountDown)
            {
                return;
            }
            if (m_RestTime > 0)
            {
                m_RestTime -= TimeHelper.GetSystemDeltaTime();
                if (Mathf.Abs(m_LastRestTime - m_RestTime) > 1)
                {
                    m_BattleView.SetBattleTime(m_RestTime);
                }

                checkTimeTriggerPlotDelta += TimeHelper.GetSystemDeltaTime();
                if (checkTimeTriggerPlotDelta > 0.5f)
                {
                    checkTimeTriggerPlotDelta = 0.0f;
                    UIEventMgr.Raise(PlotPlayMgrEnum.CheckTimeTriggerPlot.ToString(), null);
                }
            }
            else
            {
                m_RestTime = 0;
                m_LastRestTime = m_RestTime;
                m_EnableCountDown = false;
                // time is over, so fail:
                UIEventMgr.Raise(BattleEnums.eBattleStatus.CheckTimesUp.ToString(), null);
            }
        }

        /// <summary>
        /// Per-frame entry point: advances the timer first, then the magic bar.
        /// </summary>
        public void UpdateBattle()
        {
            UpdateBattleTime();
            UpdateMagicPoint();
        }

        public void SetViewMode(BattleViewType type)
        {
            m_BattleView.SetViewMode(type);
        }

        public void SetDropTipState(bool hasDropTip)
        {
            m_BattleView.SetDropTipState(hasDropTip);
        }

        /// <summary>
        /// Level types 22, 8, 30 and 9 get their own views, and any other value gets the default
        /// view. The UI units view is shown with every type, because AddUIChild parents objects
        /// under it.
        /// </summary>
        private IBattleView CreateBattleView(int copyType)
        {
            IBattleView view = null;
            switch (copyType)
            {
                case 22:
                    view = PeakArenaBattleLogic.ShowView();
                    break;

                case 8:
                    view = TeamBattleFightLogic.ShowView();
                    break;

                case 30:
                    view = GroupCompetitionBattleLogic.Instance.ShowView();
                    break;

                case 9:
                    view = WorldBossLogic.Instance.ShowView();
                    break;
                default:
                    view = DefaultBattleView.ShowView();
                    break;
            }
            uiUnitsView = UIUnitMgr.instance.ShowUIUnitsView();
            return view;
        }

        /// <summary>
        /// Unlike most methods here, this one tolerates a missing view or down view.
        /// </summary>
        public void UpdataHeroComponentShow(List<Character> hideList, bool isShow = true)
        {
            if (m_BattleView == null)
                return;
            BattleDownView BatteView = m_BattleView.GetDownView();
            if (BatteView == null)
                return;
            BatteView.UpdataHeroComponentShow(hideList, isShow);
        }

        /// <summary>
        /// Fills the bar so that the next UpdateMagicPoint, seeing exactly 1, activates the magic
        /// button.
        /// </summary>
        public void FullMagicPoint()
        {
            if (m_MainHero == null || m_MainHero.IsDie())
            {
                return;
            }
            m_MainHero.fightForceControl.Data.MagicPercent = 1;
        }
    }
}
