/*
 * Base class for a battle mode. It owns the list of IProcess steps and the two checker objects
 * that a subclass sets in its constructor. Its constructor hooks battle events: BEGIN runs the
 * opening setup, ROUND_BEGIN builds unit UI and starts the round, OUT_BATTLE asks the status
 * checker for the result, and CheckTimesUp asks the time-up checker. Start resets the shared
 * managers and loads config before calling BattleEventControl.Ready. Update then advances the
 * units and, through CheckEnd, raises Settle once a result has been held long enough. OnEnd tears
 * the shared singletons down.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace battle
{
    public class PorcessModeBase
    {
        protected int m_CopyId;//怪物组id
        protected CopyCfg m_CopyCfg;//组信息
        protected BattleEnums.eBattleStatus m_battleStatus;
        protected float _outBattleWinHoldTime = 2f;
        protected float _outBattleLoseHoldTime = 1f;
        protected float _outBattleHoldTimeCount = 0;
        /// <summary>
        /// Both checkers are assigned by subclass constructors and are only dereferenced when their
        /// events fire, so a mode that leaves one null fails at that point.
        /// </summary>
        protected IBattleTimeUpChecker timeUpChecker;
        protected IBattleStatusChecker statusChecker;
        /// <summary>
        /// ProcessManager.Init wires every entry here, but the queue is ordered by priority and
        /// request time, so the order of AddProcess calls does not set the run order.
        /// </summary>
        protected List<IProcess> listProcess = new List<IProcess>();
        public PorcessModeBase()
        {
            BattleEventRegisterControl.Register("DirectlyWin", DirectlyWin);
            BattleEventRegisterControl.Register(BattleEvent.BEGIN.ToString(), BeginBattle);
            BattleEventRegisterControl.Register(BattleEvent.ROUND_BEGIN.ToString(), RoundBegin);
            BattleEventRegisterControl.Register(BattleEvent.OUT_BATTLE.ToString(), OutBattle);
            // A time-up check replaces the current status with whatever the mode's time-up checker
            // returns, and CheckEnd then acts on it.
            BattleEventRegisterControl.Register(BattleEnums.eBattleStatus.CheckTimesUp.ToString(), delegate (string arg1, object arg2)
            {
                m_battleStatus = timeUpChecker.Check();
            });
        }
        protected virtual void InitBeginData()
        {
            UIBattleMgr.instance.Init(m_CopyCfg);
        }
        protected virtual void InitConfig(int round)
        {
            m_CopyId = BattleInfo.Instance.CopyID;
            m_CopyCfg = CopyCfgHelper.Instance.GetCopyCfg(m_CopyId);                //组配置
            StageControl.ChangeStageConfig(m_CopyId, round);                        //地形配置
        }
        protected virtual void InitExtModule()
        {
            StageControl.ChangeStageCamera(m_CopyId, BattleInfo.Instance.CurrentRound + 1);//摄像机配置
        }
        protected virtual void InitCheckers()
        {
            statusChecker.StartEventCheck();
        }

        #region 继续额外 step/尽量用配置实现，复用
        /// <summary>
        /// step1.起始
        /// </summary>
        public void Start()
        {
            OnStart();
            if (CameraMgr.Instance != null)
            {
                CameraMgr.Instance.Reset();
            }
            DamageSumMgr.Instance.Reset();
            PlayerMgr.Instance.Reset();
            StageEffectMgr.Instance.Reset();
            StageEnterMgr.Instance.Reset();
            CharacterStatusPool.Instance.Reset();

            InitConfig(BattleInfo.Instance.CurrentRound + 1);//初始化config
            InitExtModule();//初始化其他

            BattleEventControl.Ready();
        }

        /// <summary>
        /// step2.预览回合 开场
        /// </summary>
        private bool haveCheckEnd;
        private void BeginBattle(string type, object arg)
        {
            haveCheckEnd = false;
            InitBeginData();
            InitCheckers();//检查一下预警/外援那些
            LoadedBattleFinish();
        }
        private void LoadedBattleFinish()
        {
            CONFIG_battle.stage.UnLoad();
            BattleObjectPreLoader.LoadFinish();//本地配置加载完成
        }

        private void DirectlyWin(string arg1, object arg2)
        {
            // Iterates a private copy of the monster list, so the loop is unaffected by whatever
            // RemoveUnit does to PlayerMgr's own lists.
            List<Character> monsters = new List<Character>();
            monsters.AddRange(PlayerMgr.Instance.GetMonsterList());
            for (int t = 0; t < monsters.Count; ++t)
            {
                monsters[t].OnDestroy();
                PlayerMgr.Instance.RemoveUnit(monsters[t]);
            }
            BattleInfo.Instance.IsBossDead = true;
            UIEventSystem.UIEventMgr.Raise(BattleEnums.eBattleStatus.ImmedSettle.ToString(),BattleEnums.eBattleStatus.Win);
        }

        /// <summary>
        /// Works only when PlotCopyData.NeedBattleDebugEvent is set. W wins through DirectlyWin, L
        /// settles as Lose, and T zeroes the remaining time and settles as TimesUp. At most one key
        /// is handled per call, checked in that order.
        /// </summary>
        public void DebugEvent()
        {
            if (!PlotCopyData.NeedBattleDebugEvent)
            {
                return;
            }
            if (Input.GetKeyUp(KeyCode.W))
            {
                DirectlyWin(null, null);
            }
            else if (Input.GetKeyUp(KeyCode.L))
            {
                UIEventSystem.UIEventMgr.Raise(BattleEnums.eBattleStatus.ImmedSettle.ToString(), BattleEnums.eBattleStatus.Lose);
            }
            else if (Input.GetKeyUp(KeyCode.T))
            {
                UIBattleMgr.instance.SetRestTime(0);
                UIEventSystem.UIEventMgr.Raise(BattleEnums.eBattleStatus.ImmedSettle.ToString(),BattleEnums.eBattleStatus.TimesUp);
            }
        }

        /// <summary>
        /// 胜利
        /// </summary>
        private void CheckEnd()
        {
            if (m_battleStatus == BattleEnums.eBattleStatus.Win && _outBattleHoldTimeCount < _outBattleWinHoldTime)
            {
                _outBattleHoldTimeCount += Time.unscaledDeltaTime;
                return;
            }
            if (m_battleStatus == BattleEnums.eBattleStatus.Lose && _outBattleHoldTimeCount < _outBattleLoseHoldTime)
            {
                _outBattleHoldTimeCount += Time.unscaledDeltaTime;
                return;
            }

            if (!haveCheckEnd)
            {
                if (m_battleStatus == BattleEnums.eBattleStatus.Win || m_battleStatus == BattleEnums.eBattleStatus.TimesUp || m_battleStatus == BattleEnums.eBattleStatus.Lose)
                {
                    haveCheckEnd = true;
                    UIEventSystem.UIEventMgr.Raise(BattleEnums.eBattleStatus.Settle.ToString(), m_battleStatus);
                }
            }
        }

        /// <summary>
        /// Returns the live list rather than a copy; ProcessManager.Init reads it to wire each
        /// step's request action.
        /// </summary>
        public List<IProcess> GetProcesses()
        {
            return listProcess;
        }

        protected void AddProcess(IProcess process)
        {
            if(!listProcess.Contains(process))
            {
                listProcess.Add(process);
            }
        }

        public virtual void Update()
        {
            UpdateObjects();
            CheckEnd();
        }

        public virtual void AlwaysUpdate()
        {
            StageEffectMgr.Instance.OnUpdate();
        }

        protected virtual void UpdateObjects()
        {
            PlayerMgr.Instance.OnUpdate();
        }

        public virtual void OnStart()
        { }

        public virtual void OnEnd()
        {
            MagicMgr.Instance.Clean();
            PlayerMgr.Instance.CleanAllUnit();
            GameFramework.SoundManager.Instance.Clean();
            BattleRateControlLogic.Clean();
            UnitEffectControl.instance.Clean();
            BattleInfo.Instance.Clean();
            BattlePositionHelper.Clean();
            BattleMonsterControl.Instance.Clean();
            BattleRoleControl.Instance.Clean();
            PlotStatusMgr.Instance.TurnBattle();
            BattleEventRegisterControl.Clean();
            UIBattleMgr.instance.Clean();
            CONFIG_battle.monsterAI.UnLoad();       //解除AI配置的引用，暂时不从内存释放
            CONFIG_battle.skillEffect.UnLoad();     //解除技能配置的引用，暂时不从内存释放
            BattleSingletonPool.Clean();
        }

        /// <summary>
        /// Records the elapsed time and lets the status checker pick the outcome.
        /// TriggerRunForBattle also starts the run-for-battle flow, and in every case the status
        /// name is raised as a UI event.
        /// </summary>
        private void OutBattle(string type, object obj)
        {
            BattleInfo.Instance.RecordBattleTotalTime();
            m_battleStatus = statusChecker.OutBattleEventCheck();
            if (m_battleStatus == BattleEnums.eBattleStatus.TriggerRunForBattle)
            {
                BattleEventControl.RunForBattle();
            }
            UIEventSystem.UIEventMgr.Raise(m_battleStatus.ToString(), null);
        }

        public virtual void OnRoundBegin()
        { }
    
        /// <summary>
        /// Unit and boss UI for both sides is built before RunForBattle. The OnRoundBegin hook runs
        /// last, so subclasses see a round that has already started.
        /// </summary>
        public virtual void RoundBegin(string type, object arg)
        {
            UIUnitMgr.instance.InitUnitUI(PlayerMgr.Instance.GetPlayerList());
            UIUnitMgr.instance.InitUnitUI(PlayerMgr.Instance.GetMonsterList());
            UIBattleMgr.instance.InitBoss();
            UIBattleMgr.instance.OnRoundBegin();
            FightForceHandle.Check();
            BattleEventControl.RunForBattle();
            OnRoundBegin();
        }

        #endregion 必须重写额外step
    }
}
