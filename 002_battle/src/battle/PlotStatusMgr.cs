/*
 * Holds the per-battle cutscene triggers and the current processing mode. For the current copy,
 * Init reads round-indexed plot types, time triggers, role/skill triggers and assist plot IDs, or
 * empties them all when the level was already passed with stars. Battle code then polls
 * CheckPlotInBattlePoint, CheckTimeTriggerPlot and CheckRoleTriggerPlot. A match goes through
 * TurnPlot, which records the mode and asks PlotPlayMgr to play; TurnBattle resets the mode. Role
 * triggers start through DelayExecuter objects that OnUpdate ticks while m_StartCount is set, and
 * getPlotUsePrefabPath lists assets for still-pending triggers.
 */
using System;
using System.Collections.Generic;
using System.Linq;

/**
 * @brief 战斗播放表现管理器。
 * @details 剧情表现以及战斗内某些表现的操作统一放到这里。
 */
namespace battle
{
    public class PlotStatusMgr
    {        
        /// <summary>
        /// Gate for OnUpdate. It is set when a time, role or assist trigger starts and cleared by
        /// Init and TurnBattle, so queued delayed plots count down only while it is true.
        /// </summary>
        private bool m_StartCount; 
        /// <summary>
        /// One entry per round index from PlotDesc, holding an eBattleProcessing value. 0 means no
        /// plot, and an entry is set to 0 once it has been used.
        /// </summary>
        private int[] m_PlotTrigger;
        /// <summary>
        /// Current mode, written by TurnPlot and TurnBattle. Only Strong_Plot makes IsInPlot true
        /// and blocks new triggers. Init does not reset it.
        /// </summary>
        private eBattleProcessing m_Process;
        /// <summary>
        /// Delayed plot starts queued by CheckRoleTriggerPlot. Only Init and ClearAllTrigger empty
        /// this list.
        /// </summary>
        private List<DelayExecuter> delayExecuterList = new List<DelayExecuter>();

        /// <summary>
        /// Time and role triggers keep config order, and only the first element is ever tested, so
        /// each trigger fires only after every earlier one has fired.
        /// </summary>
        private List<PlotTimeTrigger> m_TimeTrigger = new List<PlotTimeTrigger>();
        private List<PlotRoleTrigger> m_RoleTrigger = new List<PlotRoleTrigger>();
        /// <summary>
        /// Count of matching casts per skill ID, compared with ReleaseTimesStartCheck of the head
        /// role trigger. Only Init and ClearAllTrigger reset it.
        /// </summary>
        private Dictionary<string,int>releaseSkillTimes = new Dictionary<string,int>(); 
        /// <summary>
        /// Assist plot IDs that may still start. An ID is removed after it starts, so each plays
        /// once per Init.
        /// </summary>
        private List<string> assistInFightingTrigger = new List<string>();

        public PlotStatusMgr()
        { }

        public static PlotStatusMgr Instance
        {
            // Shared instance obtained from SingletonPool; all the state above lives on it.
            get { return SingletonPool.Get<PlotStatusMgr>(); }
        }

        //每次战斗初始化播放
        public void Init()
        {
            // The per-battle reset comes first, so the early return for passed levels still clears
            // delayed plots and skill counts.
            delayExecuterList.Clear();
            m_StartCount = false;
            releaseSkillTimes.Clear();

            TagCopyLevelRecord copyRecord = CopyDataMgr.Instance.GetCopyLevelRecordByLevelID(BattleInfo.Instance.CopyID);
            // A level already passed with at least one star gets no new cutscenes; the old trigger
            // lists are emptied, not rebuilt.
            if (copyRecord != null && copyRecord.passStar > 0)
            {
                m_PlotTrigger = new int[0];
                m_TimeTrigger.Clear();
                m_RoleTrigger.Clear();
                assistInFightingTrigger = new List<string>();
                return;
            }
            
            // Each loader replaces its own trigger set for the current copy ID.
            bool hasTimeTrigger = AddTimeTrigger();
            bool hasRoleTrigger = AddRoleTrigger();
            bool hasPlotTrigger = InitPlotTrigger();
            bool hasAssistTrigger = InitAssistInFightingTrigger();
        }

        // 每帧更新.
        public void OnUpdate()
        {
            if (!m_StartCount)
            {
                return;
            }

            if (delayExecuterList.Count == 0)
            {
                return;
            }

            // Count is read again on every pass, so an executer added during ticking is also
            // ticked in this loop. All executers get the same system delta time.
            for (int i = 0; i < delayExecuterList.Count; i++)
            {
                delayExecuterList[i].OnUpdate(TimeHelper.GetSystemDeltaTime());
            }
        }

        // 添加时间触发剧情
        private bool AddTimeTrigger()
        {
            m_TimeTrigger.Clear();

            // Time triggers are keyed by the copy ID as a string. Without a config entry, the
            // method returns false and the list stays empty.
            CONFIG_plot.TimeTriggerPlot plotConfig = CONFIG_plot.TimeTriggerPlot.GetByKey(BattleInfo.Instance.CopyID.ToString()) as CONFIG_plot.TimeTriggerPlot;
            if (GameObjectHelper.notNull(plotConfig))
            {
                // Only TimePoints and PlotPoints are checked for emptiness; PlotTypes and
                // RoundCount are split as they are.
                if (string.IsNullOrEmpty(plotConfig.TimePoints) || string.IsNullOrEmpty(plotConfig.PlotPoints))
                {
                    GameDebug.LogError("[PlotStatusMgr] == Method: addTimeTrigger === The Trigger TimePoints is Null!!! ");
                    return false;
                }
                string[] timePoints = plotConfig.TimePoints.Split(',');
                string[] plotPoints = plotConfig.PlotPoints.Split(',');
                string[] plotTypes = plotConfig.PlotTypes.Split(',');
                string[] roundCount = plotConfig.RoundCount.Split(',');

                int lenTimePoints = timePoints.Length;
                int lenPlotType = plotTypes.Length;
                int lenPlotPoints = plotPoints.Length;
                int lenRoundPoints = roundCount.Length;
                // playCount is the average of the four lengths, so the check below passes only
                // when all four are equal. Example: lengths 3,3,3,2 give 11/4 = 2, and TimePoints
                // 3 ≠ 2 fails; 3,3,3,3 gives 3 and passes.
                int playCount = (lenTimePoints + lenPlotType + lenPlotPoints + lenRoundPoints) / 4;

                //数组越界
                if (lenTimePoints != playCount || lenPlotPoints != playCount || lenPlotType != playCount || lenRoundPoints != playCount)
                {
                    GameDebug.LogError("[PlotStatusMgr] == Method: addTimeTrigger === The Trigger TimePoints length is not equals with the Plot Length!!!The TimePoints is " + lenTimePoints + " , The PlotPoints is " + lenPlotPoints + ", roundLen is " + lenRoundPoints + ", typeLen is " + lenPlotType);
                    return false;
                }

                for (int i = 0; i < timePoints.Length; i++)
                {
                    PlotTimeTrigger trigger = new PlotTimeTrigger();
                    // Unparsable text reads as 0, which fires at round start. A negative time is
                    // skipped here and then rejects the whole set at the count check below.
                    int triggerTime = getIntFromString(timePoints[i]);

                    if (triggerTime >= 0)
                    {
                        trigger.TriggerTime = triggerTime;
                        trigger.PlotId = plotPoints[i];
                        trigger.PlotType = getIntFromString(plotTypes[i]);
                        trigger.Round = getIntFromString(roundCount[i]);
                        m_TimeTrigger.Add(trigger);
                    }
                }

                // This is all-or-nothing. With times "5,-1", only one trigger is built against two
                // points, so the list is cleared and nothing from this config fires.
                if (m_TimeTrigger.Count != timePoints.Length)
                {
                    m_TimeTrigger.Clear();
                    GameDebug.LogError("[PlotStatusMgr] == Method: addTimeTrigger === The Count is Not Right ,Please Check the Config!!!");
                    return false;
                }
                return true;    
            }
            return false;
        }
        
        // 添加角色行为触发剧情
        private bool AddRoleTrigger()
        {
            m_RoleTrigger.Clear();
            
            CONFIG_plot.RoleTriggerPlot plotConfig = CONFIG_plot.RoleTriggerPlot.GetByKey(BattleInfo.Instance.CopyID.ToString()) as CONFIG_plot.RoleTriggerPlot;
            if (GameObjectHelper.notNull(plotConfig))
            {
                // Four fields must be non-empty. DelayTime, CheckType, ReleaseTimesStart,
                // PlotTypes and RoundCount are split without that check.
                if (string.IsNullOrEmpty(plotConfig.RoleModelId) || string.IsNullOrEmpty(plotConfig.SkillId) ||
                    string.IsNullOrEmpty(plotConfig.PlotPoints) || string.IsNullOrEmpty(plotConfig.PlayerCamp))
                {
                    GameDebug.LogError("[PlotStatusMgr] == Method: addRoleTrigger === The Trigger Parameters is Null!!! ");
                    return false;
                }

                string[] roleModelIdPoints = plotConfig.RoleModelId.Split(',');
                string[] skillIdPoints = plotConfig.SkillId.Split(',');
                string[] playerCampPoints = plotConfig.PlayerCamp.Split(',');
                string[] plotPoints = plotConfig.PlotPoints.Split(',');
                string[] plotTypes = plotConfig.PlotTypes.Split(',');
                string[] roundCount = plotConfig.RoundCount.Split(',');
                string[] delayTimePoints = plotConfig.DelayTime.Split(',');
                string[] checkTypePoints = plotConfig.CheckType.Split(',');
                string[] releaseTimesStartPoints = plotConfig.ReleaseTimesStart.Split(',');

				// Only RoleModelId is compared with the average of four lengths, yet the loop
				// reads all nine arrays at index i. Every list therefore needs at least as many
				// entries as RoleModelId; for example, lengths 2,2,2,2 give 2 and pass.
				int playCount = (plotPoints.Length + skillIdPoints.Length + playerCampPoints.Length + roleModelIdPoints.Length)/4 ;
                bool countRight = (roleModelIdPoints.Length == playCount);

                if (!countRight)
                {
                    GameDebug.LogError("[PlotStatusMgr] == Method: addRoleTrigger === The Trigger TimePoints length is not equals with the Plot Length!!!");
                    return false;
                }

                for (int i = 0; i < roleModelIdPoints.Length; i++)
                {
                    PlotRoleTrigger trigger = new PlotRoleTrigger();
                    int modelId = getIntFromString(roleModelIdPoints[i]);
                    // A model ID of 0, which includes unparsable text, skips the entry, and the
                    // count check below then drops the whole set.
                    if (modelId == 0)
                        continue;
                    trigger.RoleModelId = modelId;
                    trigger.PlotId = plotPoints[i];
                    trigger.PlotType = getIntFromString(plotTypes[i]);
                    trigger.PlayerCamp = getIntFromString(playerCampPoints[i]);
                    trigger.SkillId = skillIdPoints[i];
                    // Fields that fail to parse become 0. A CheckType of 0 waits for skill start,
                    // and a ReleaseTimesStartCheck below 1 can never match the cast count, which
                    // starts at 1.
                    trigger.DelayTime = getFloatFromString(delayTimePoints[i]);
                    trigger.Round = getIntFromString(roundCount[i]);
                    trigger.CheckType = getIntFromString(checkTypePoints[i]);
                    trigger.ReleaseTimesStartCheck = getIntFromString(releaseTimesStartPoints[i]);
                    m_RoleTrigger.Add(trigger);
                }

                if (m_RoleTrigger.Count != roleModelIdPoints.Length)
                {
                    m_RoleTrigger.Clear();
                    GameDebug.LogError("[PlotStatusMgr] == Method: addRoleTrigger === The Count is Not Right ,Please Check the Config!!!");
                    return false;
                }
                return true;
            }
            return false;
        }

        private bool InitPlotTrigger()
        {
            bool containPlot = false;
            string plotDesc = BattleInfo.Instance.PlotDesc;
            if (string.IsNullOrEmpty(plotDesc))
            {
                m_PlotTrigger = new int[0];
                return false;
            }

            // PlotDesc gives one comma-separated plot type per round index. "0,2,0" yields
            // [0,2,0], so only index 1 has a plot and the method returns true. Unparsable parts
            // become 0.
            string[] parse = plotDesc.Split(',');
            int roundCount = parse.Length;
            m_PlotTrigger = new int[roundCount];
            for (int i = 0; i < roundCount; ++i)
            {
                int plotIndex = 0;
                int.TryParse(parse[i], out plotIndex);
                m_PlotTrigger[i] = plotIndex;
                if (plotIndex > 0)
                {
                    containPlot = true;
                }
            }
            return containPlot;
        }

		private bool InitAssistInFightingTrigger()
        {
			assistInFightingTrigger.Clear();
            List<string> triggerInfo = CONFIG_plot.AssistInFightingPlot.GetAssistInFightingPlotList(BattleInfo.Instance.CopyID);
            if(triggerInfo == null || triggerInfo.Count <= 0)
            {
                return false;
            }
			// The returned list is stored by reference, so later Remove and Clear calls act on
			// that same list object.
			assistInFightingTrigger = triggerInfo;
            return true;
        }

        public void AssistInFightingPlotStart(CONFIG_plot.AssistInFightingPlot cfg)
        {
            // Ignored while a Strong_Plot is running, and for IDs already used or never listed.
            // The ID is consumed only when TurnPlot succeeds, so a failed start can be tried
            // again.
            if (IsInPlot())
            {
                return;
            }
            string plotId = cfg.triggerPlotId;
            eBattleProcessing plotType = (eBattleProcessing)cfg.plotType; 
            if (!assistInFightingTrigger.Contains(plotId))
            {
                return;
            }
            bool state = TurnPlot(plotId, plotType);
            if (state)
            {
                assistInFightingTrigger.Remove(plotId);
                m_StartCount = true;
                // The event carries m_Process, which TurnPlot has just set to plotType.
                UIEventSystem.UIEventMgr.Raise(PlotPlayMgrEnum.AssistInFightingPlotStart.ToString(), m_Process);
            }
            
        }

        public bool CheckAssistInFightingPlotStart(string plotId)
        {
            return assistInFightingTrigger.Contains(plotId);
        }

        //检查是否在剧情中
        public bool IsInPlot()
        {
            // Only Strong_Plot counts as being in a plot, so other plot modes do not block
            // TurnPlot or the trigger checks.
            if (m_Process == eBattleProcessing.Strong_Plot)
            {
                return true;
            }
            return false;
        }

        #region 工具方法

        /// <summary>
        /// int.TryParse leaves 0 for null, empty or non-numeric text, so bad config reads as 0.
        /// getFloatFromString does the same with 0f.
        /// </summary>
        private int getIntFromString(string str)
        {
            int result = 0;
            int.TryParse(str, out result);

            return result;
        }

        private float getFloatFromString(string str)
        {
            float result = 0f;
            float.TryParse(str, out result);

            return result;
        }

        #endregion

        /****
         * @brief 切入到播放剧情流程，新老流程切换
         * @param plotId 剧情ID, plotType 剧情表现类型
         */
        public bool TurnPlot(string plotId, eBattleProcessing plotType)
        {
            //判断是否已经处于剧情中,如果在剧情表现中，就不再响应流程转换
            if (IsInPlot())
            {
				return false;
            }
            // m_Process is set before StartPlay and kept whatever StartPlay returns. With a
            // Strong_Plot type, IsInPlot then stays true until TurnBattle.
            m_Process = plotType;
            return PlotPlayMgr.instance.StartPlay(plotId);            
        }

        /**
         * 切入到播放战斗流程
         */
        public void TurnBattle()
        {
            // Delayed plots queued earlier stay in their list but stop counting down until
            // m_StartCount is set again.
            m_Process = eBattleProcessing.None_Plot;
            m_StartCount = false;
        }

        //检查回合开始剧情表现
        public eBattleProcessing CheckPlotInBattlePoint(int index, bool shouldTurn = true)
        {
            // Forced auto fight suppresses round, time and role plots alike.
            if (BattleInfo.Instance.ForceAutoFight)
            {
                return eBattleProcessing.None_Plot;
            }
            
            if (m_PlotTrigger == null)
            {
                return eBattleProcessing.None_Plot;
            }

            // Out-of-range round indexes, including negative ones, return None_Plot.
            if (index >= 0 && index < m_PlotTrigger.Length)
            {
                int plotType = m_PlotTrigger[index];
                if (plotType > 0)
                {

                    if (shouldTurn)
                    {
                        // The entry is zeroed before TurnPlot, so a plot that fails to start is
                        // not retried. The plot ID is the copy ID, an underscore and the index:
                        // copy 1001 at index 2 gives "1001_2". With shouldTurn false, the entry is
                        // left as is and None_Plot is returned.
                        m_PlotTrigger[index] = 0;
                        bool result = TurnPlot(BattleInfo.Instance.CopyID + "_" + index, (eBattleProcessing)plotType);
                        if(result)
                        {
                           // Unlike time and role triggers, a round plot does not set
                           // m_StartCount.
                           return m_Process;
                        }
                        return eBattleProcessing.None_Plot;
                    }
                }
            }
            return eBattleProcessing.None_Plot;
        }

        //检查定时入场剧情
        public eBattleProcessing CheckTimeTriggerPlot()
        {
            if (BattleInfo.Instance.ForceAutoFight)
            {
                return eBattleProcessing.None_Plot;
            }
            //每次检查都应确保剧情表现中没有在播放剧情
            if (IsInPlot())
            {
                return eBattleProcessing.None_Plot;
            }
            if (m_TimeTrigger.Count == 0)
            {
                return eBattleProcessing.None_Plot;
            }

            // Only the head trigger is tested; later triggers wait until it fires.
            PlotTimeTrigger trigger = m_TimeTrigger[0];
            if (trigger == null)
            {
                return eBattleProcessing.None_Plot;
            }

            //在非指定回合播放表现，跳过
            if (trigger.Round != UIBattleMgr.instance.getCurrentRound())
            {
                return eBattleProcessing.None_Plot;
            }

            // Elapsed seconds this round are BattleTime minus rest time, e.g. 90 − 75 = 15. A
            // trigger time of 15 fires only while this value equals 15 exactly; a check made after
            // the value has moved past 15 does not fire it.
            int currentBattleTime = BattleInfo.Instance.BattleTime - UIBattleMgr.instance.GetRestTime();

            //=0表示进入本回合就会播放剧情，此外还需要按时间播放
            if (trigger.TriggerTime.Equals(0) || trigger.TriggerTime == currentBattleTime)
            {
                // The trigger is removed before TurnPlot, so a failed start drops it rather than
                // retrying it.
                m_TimeTrigger.Remove(trigger);
                if (TurnPlot(trigger.PlotId, (eBattleProcessing)trigger.PlotType))
                {
                    m_StartCount = true;
                    return m_Process;
                }

                return eBattleProcessing.None_Plot;
            }
            return eBattleProcessing.None_Plot;

        }
        //检查人物入场剧情
        public bool CheckRoleTriggerPlot(Character role, SkillCfgWraper skill, bool isSkillStart = false)
        {
            // Returns true as soon as a matching cast queues a delayed plot, not when the plot
            // actually starts.
            if (BattleInfo.Instance.ForceAutoFight)
            {
                return false;
            }
            //每次检查都应确保剧情表现中没有在播放剧情
            if (IsInPlot())
            {
                return false;
            }
            if (m_RoleTrigger.Count == 0)
            {
                return false;
            }
            if (role == null)
            {
                return false;
            }
            // Only the head role trigger is matched. The cast must come from a role with its model
            // ID and camp, in its round.
            PlotRoleTrigger trigger = m_RoleTrigger[0];
            if(trigger == null)
            {
                return false;
            }
            //在非指定回合播放表现，跳过
            if (trigger.Round != UIBattleMgr.instance.getCurrentRound())
            {
                return false;
            }

            if ((role.ModelId != trigger.RoleModelId)||((int)role.m_playerCamp != trigger.PlayerCamp))
            {
                return false;
            }

            // CheckType 0 matches only when isSkillStart is true; any other value matches only
            // when it is false.
            if((trigger.CheckType == 0 && !isSkillStart)|| (trigger.CheckType != 0 && isSkillStart != false))
            {
                return false;
            }

            string effectId = string.Empty;
            // The effect ID is the part of SkillId before the first underscore, so "30012_2" gives
            // "30012". With no SkillId, it is the effect config's Id.
            if (!StringUtils.isEmpty(skill.SkillId))
            {
                string[] strbuff = skill.SkillId.Split('_');
                if(strbuff.Length >0)
                {
                    effectId = strbuff[0];     
                }
            }
            else
            {
                if(skill.GetEffectCfg()!= null)
                {
                    effectId = skill.GetEffectCfg().Id.ToString();
                }
            }
            if (StringUtils.isEmpty(effectId))
            {
                return false;
            }
            if (!effectId.Equals(trigger.SkillId))
            {
                return false;
            }
            int times = 1;
            // Every matching cast by the right role and camp in the right round raises the count,
            // including casts below the threshold. With ReleaseTimesStartCheck 3, casts one and
            // two return false and the third queues the plot. The count is keyed by skill ID, so a
            // later trigger on the same skill continues from it.
            if (releaseSkillTimes.ContainsKey(trigger.SkillId))
            {
                times += releaseSkillTimes[trigger.SkillId];
                releaseSkillTimes.Remove(trigger.SkillId);
            }
            releaseSkillTimes.Add(trigger.SkillId, times);
            if (times != trigger.ReleaseTimesStartCheck)
            {
                return false;
            }

            string tplotId = trigger.PlotId;
            float delayTime = trigger.DelayTime;
            // The closure captures the trigger and plot ID. When the delay elapses, TurnPlot can
            // fail if a Strong_Plot has started meanwhile, and because the trigger is already
            // removed it is not retried.
            DelayExecuter delayExecutor = new DelayExecuter(delegate()
                {
                    eBattleProcessing process = (eBattleProcessing)trigger.PlotType;
                    if (TurnPlot(tplotId, process))
                    {
                        UIEventSystem.UIEventMgr.Raise(PlotPlayMgrEnum.RoleTriggerPlot.ToString(), process);
                    }
                }, delayTime);

            delayExecuterList.Add(delayExecutor);
            m_RoleTrigger.Remove(trigger);

            // Enables OnUpdate so the delay can count down.
            m_StartCount = true;

            return true;
        }

        public void ClearAllTrigger()
        {
            // Round-indexed plots and assist IDs are kept. The method also calls UIBattleMgr's
            // ExitGame.
            delayExecuterList.Clear();
            m_RoleTrigger.Clear();
            m_TimeTrigger.Clear();
            releaseSkillTimes.Clear();
            UIBattleMgr.instance.ExitGame();
        }

        #region 预加载 获取剧情所需的Prefab动态载入
        public List<string> getPlotUsePrefabPath()
        {
            var prefabPathList = new List<string>();

            int copyId = BattleInfo.Instance.CopyID;
            // Only rounds that have a plot, and role or time triggers not yet fired, are scanned.
            // Paths come out in that order with no duplicates.
            if (m_PlotTrigger != null)
            {
                for (int i = 0, k = m_PlotTrigger.Length; i < k; ++i)
                {
					if (m_PlotTrigger[i] == 0) continue;
					checkPlotPrefabPath(copyId + "_" + i, prefabPathList);
                }
            }
            if (m_RoleTrigger.Count > 0)
            {
                for (int i = 0, k = m_RoleTrigger.Count; i < k; ++i)
                {
                    var trigger = m_RoleTrigger[i];
                    if (trigger != null)
                        checkPlotPrefabPath(trigger.PlotId, prefabPathList);
                }
            }
            if (m_TimeTrigger.Count > 0)
            {
                for (int i = 0, k = m_TimeTrigger.Count; i < k; ++i)
                {
                    var trigger = m_TimeTrigger[i];
                    if (trigger != null)
						checkPlotPrefabPath(trigger.PlotId, prefabPathList);
                }
            }
            return prefabPathList;
        }
        private void checkPlotPrefabPath(string plotId, List<string> prefabPathList)
        {
            PlotCfgHelper cfgHelper = PlotCfgHelper.Instance;
            // LoadPlotConfig loads into the shared helper and GetPlotList then reads from it, so
            // the two calls must stay in this order. A plot that fails to load adds nothing.
            if (!cfgHelper.LoadPlotConfig(plotId))
				return;

            var pclist = cfgHelper.GetPlotList();
            if (pclist == null || pclist.Count <= 0)
				return;
            
            foreach (var item in pclist)
            {
                // The growing result list is passed as the exclusion list, so a path used by
                // several plot steps is added only once.
                var list = getPlotPrefabPathList(item.Value, prefabPathList);
                if (list == null)
                    continue;

                prefabPathList.AddRange(list);
            }
        }
        private List<string> getPlotPrefabPathList(PlotCfg cfg, List<string> hasPath)
        {
            if (cfg == null) return null;

            // Each action type maps to fixed asset paths. A path is added only when it is missing
            // from both hasPath and this local list, and action types without a case add nothing.
            var prefabPathList = new List<string>();

            switch (cfg.actionType)
            {
                case eActionType.CreateRole:
                {
                    var modelId = cfg.modelId;
						// For PLAYERTYPE_MONSTERALIAS the main role's model is used, so model 1203
						// gives "Assets/Model/Charactor/Prefab/1203.prefab". Without a main role,
						// the configured modelId stays.
						if (cfg.playType == BattleCommon.ePlayerType.PLAYERTYPE_MONSTERALIAS)
						{
							var role = NSGameData.GameData.MainRole;
							if (role != null)
							{
								modelId = role != null ? role.ModelID.ToString() : modelId;
							}
                    }
                    var path = "Assets/Model/Charactor/Prefab/" + modelId + ".prefab";
                    if (!hasPath.Contains(path) && !prefabPathList.Contains(path))
					{
						prefabPathList.Add(path);
					}
                }
                break;

                case eActionType.PlaySound:
                {
                    var path = "Assets/Sounds/Role/" + cfg.soundName + ".mp3";
                    if (!hasPath.Contains(path) && !prefabPathList.Contains(path))
                    {
                        prefabPathList.Add(path);
                    }
                }
                break;
                
                case eActionType.PlayEffect:
                {
                    var path = "Assets/Effect/Prefab/Action/" + cfg.effectName + ".prefab";
                    if (!hasPath.Contains(path) && !prefabPathList.Contains(path))
                    {
                        prefabPathList.Add(path);
                    }
                }
                break;

                //黑屏特效使用的黑屏背景
                case eActionType.BlackScreen:
                {
                    var path = "Assets/UIPrefab/MainCity/Basis/UI_Background.prefab";
                    if (!hasPath.Contains(path) && !prefabPathList.Contains(path))
                    {
                        prefabPathList.Add(path);
                    }
                }
                break;

                case eActionType.CameraAnimation:
                {
                    var path = "Assets/Model/Scenes/Prefab/"+cfg.cameraAnimationName+".prefab";

                    if (!hasPath.Contains(path) && !prefabPathList.Contains(path))
                    {
                        prefabPathList.Add(path);
                    }
                }
                break;

                case eActionType.PopupSay:
                {
                    var modelId = cfg.modelId;
                    if (cfg.playType == BattleCommon.ePlayerType.PLAYERTYPE_MONSTERALIAS)
                    {
                        var role = NSGameData.GameData.MainRole;
                        if (role != null)
                        {
                            modelId = role.ModelID.ToString();
                        }
                    }
                    // castScript is read only in the 2D branch below. The PrefabMapHelper entry is
                    // added only when it exists and has a path.
                    var castScript = CONFIG_plot.PlotBust.GetByKey(modelId);
                    var weatBord = PrefabMapHelper.Instance.GetCfg(129);
                    if (weatBord != null && weatBord.Path != null && !hasPath.Contains(weatBord.Path) && !prefabPathList.Contains(weatBord.Path))
                    {
                        prefabPathList.Add(weatBord.Path);
                    }
                    // 3D mode preloads the popup model prefab plus the character model; otherwise
                    // the bust image named by this model's PlotBust entry is preloaded.
                    if (cfg.use3DMode)
                    {
						var path = "Assets/UIPrefab/MainCity/Plot/3D_POPUP_MODEL.prefab";
						if (!hasPath.Contains(path) && !prefabPathList.Contains(path))
						{
							prefabPathList.Add(path);
						}
						
						path = "Assets/Model/Charactor/Prefab/" + modelId + ".prefab";
						if (!hasPath.Contains(path) && !prefabPathList.Contains(path))
						{
							prefabPathList.Add(path);
						}
                    }
                    else
                    {
                        var path = "Assets/Textures/PackIn/" + castScript.imageId + ".png";
                        if (!hasPath.Contains(path) && !prefabPathList.Contains(path))
                        {
                            prefabPathList.Add(path);
                        }
                    }
                }
                break;

				case eActionType.Speak:
				{
					// Speak preloads both the left and right bubble prefabs, whichever side the
					// step uses.
					var path = "Assets/UIPrefab/MainCity/Plot/UI_Bubble_Right.prefab";
					if (!hasPath.Contains(path) && !prefabPathList.Contains(path))
					{
						prefabPathList.Add(path);
					}

					path = "Assets/UIPrefab/MainCity/Plot/UI_Bubble_Left.prefab";
					if (!hasPath.Contains(path) && !prefabPathList.Contains(path))
					{
						prefabPathList.Add(path);
					}
				}
				break;

                //主要是跳过按钮 还有跳过使用的半透明背景和一文字
                case eActionType.IsShowSkip:
                {
                    //退出按钮
                    var path = PrefabMapHelper.Instance.GetCfg(130);
                    // As in PopupSay, a missing entry or a missing path adds nothing.
                    if (path != null && path.Path != null && !hasPath.Contains(path.Path) && !prefabPathList.Contains(path.Path))
                    {
                        prefabPathList.Add(path.Path);
                    }
                }
                break;

                case eActionType.Explain:
                {
                    var path = "Assets/UIPrefab/MainCity/Plot/UI_BlackSay.prefab";
                    if (!hasPath.Contains(path) && !prefabPathList.Contains(path))
                    {
                        prefabPathList.Add(path);
                    }
                }
                break;
                
                //扩散文本
                case eActionType.DynamicText:
                {
                    var path = PrefabMapHelper.Instance.GetCfg(169);
                    if (path != null && path.Path != null && !hasPath.Contains(path.Path) && !prefabPathList.Contains(path.Path))
                    {
                        prefabPathList.Add(path.Path);
                    }
                }
                break;
            }

            return prefabPathList;
        }
        #endregion
    }
}
