/*
 * Turns a finished battle into its result flow. HandleBattleResult gathers damage and deaths into
 * a static BattleClearingData. The single instance then plays result music and, at once or after
 * 2.5 seconds, calls the handler registered in m_LogicDic for the copy's level type. Most handlers
 * report the outcome through SendBattleResultMsg and open the win view from the server reply, or
 * open the lose view at once; others hand off to mode modules or send their own messages. Most
 * methods first ask CSharpFunctionToLua.Check for a Lua override of that method name and, if one
 * exists, forward their arguments to Lua and return without running the C# body.
 */
using battle;
using GameFramework;
using MultiTasks;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using vector2 = UnityEngine.Vector2;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// Holds the two dispatch tables and the pending delayed-view action. The static handler fields
/// cache lambdas that capture no locals, so each is built on first use and reused for every later
/// battle.
/// </summary>
public class BattleResultLogicMgr
{
    /// <summary>
    /// Action returned by AsynUITask.Run for the delayed result view; it is set only when Show
    /// defers the view.
    /// </summary>
    private System.Action cancel;
    /// <summary>
    /// Shared error handler for every SendBattleResultMsg request. It is built on the first send
    /// and reused afterwards.
    /// </summary>
    static System.Action<int, string> __switch_error;
    /// <summary>
    /// Cached win callbacks, one per copy type, each of which only opens the win view.
    /// </summary>
    static System.Action<CopyService.MsgCopyResponse> __switch_onCopy;
    static System.Action<CopyService.MsgCopyResponse> __switch_onTrial;
    static System.Action<CopyService.MsgCopyResponse> __switch_onCelestial;
    static System.Action<CopyService.MsgCopyResponse> __switch_onArena;
    static System.Action<CopyService.MsgCopyResponse> __switch_onHonour;
    static System.Action<CopyService.MsgCopyResponse> __switch_onTower;
    static System.Action<CopyService.MsgCopyResponse> __switch_onTowerLevel;
    /// <summary>
    /// Empty completion callback for the team battle finish message.
    /// </summary>
    static System.Action __switch_no;
    /// <summary>
    /// Callback for the random boss end-battle reply, which passes the reward info to the result
    /// window.
    /// </summary>
    static System.Action<RandomBoss.BattleRewardInfo> __switch_onEndbattle;
    static System.Action<CopyService.MsgCopyResponse> __switch_onCommonPve;
    static System.Action<CopyService.MsgCopyResponse> __switch_onCommonPvp;
    static System.Action<CopyService.MsgCopyResponse> __switch_onCommonMutilPvp;

    /// <summary>
    /// Maps a copy level type to its result handler, which is called with the win flag and the
    /// remaining time. The table is filled once in the constructor.
    /// </summary>
    private Dictionary<int, System.Action<bool , int>> m_LogicDic = new Dictionary<int, System.Action<bool , int>>();
    /// <summary>
    /// Maps a level type to its result music; a type with no entry falls back to PlayDefaultSound.
    /// </summary>
    private Dictionary<int, System.Action<bool , int>> m_SoundDic = new Dictionary<int, System.Action<bool , int>>();

    /// <summary>
    /// Dictionary.Add throws on a repeated key, so each copy type may be registered only once. A
    /// duplicate here would throw during static initialization and make the class unusable. NORMAL
    /// and STORY share CopyBattleResult, and both peak arena types share PeakArenaBattleResult.
    /// </summary>
    private BattleResultLogicMgr()
    {
        m_LogicDic.Add(CopyType.COPY_TYPE_NORMAL, CopyBattleResult);
        m_LogicDic.Add(CopyType.COPY_TYPE_STORY, CopyBattleResult);
        
        m_LogicDic.Add(CopyType.COPY_TYPE_FORTUNE, FortuneBattleResult);
        m_LogicDic.Add(CopyType.COPY_TYPE_TRIAL, TrialBattleResult);
        m_LogicDic.Add(CopyType.COPY_TYPE_CELESTIAL, CelestialBattleResult);
        m_LogicDic.Add(CopyType.COPY_TYPE_ARENA, ArenaBattleResult);
        m_LogicDic.Add(CopyType.COPY_TYPE_PEAK_ARENA, PeakArenaBattleResult);
        
        m_LogicDic.Add(CopyType.COPY_TYPE_GLORY_WAR,HonourBattleResult);
        m_LogicDic.Add(CopyType.COPY_TYPE_HONOURPEAK_ARENA,PeakArenaBattleResult);
        m_LogicDic.Add(CopyType.COPY_TYPE_TOWER, TowerBattleResult);
        m_LogicDic.Add(CopyType.COPY_TYPE_WARFARE, WarfareBattleResult);
        m_LogicDic.Add(CopyType.COPY_TYPE_BATTLETOWER, HandleBattleTowerResult); 

        m_LogicDic.Add(CopyType.COPY_TYPE_BattleTower_Boss, HandleBattleTowerBossResult); 
        m_LogicDic.Add(CopyType.COPY_TYPE_GROUP_SECRET, HandleBattleGroupSecretResult);
        m_LogicDic.Add(CopyType.COPY_TYPE_GROUP_BOSS, HandlerBattleGroupBossResult); 
        m_LogicDic.Add(CopyType.COPY_RANDOM_BOSS, CopyRandomBossResult);
        m_LogicDic.Add(CopyType.COPY_TYPE_GROUP_COMPETITION, HandlerBattleGroupCompetitionResult);

        m_LogicDic.Add(CopyType.COPY_TYPE_WORLDBOSS, HandlerWorldBossResult); 
        m_LogicDic.Add(CopyType.COPY_TYPE_COMMON_PVE, HandlerCommonPveResult);
        m_LogicDic.Add(CopyType.COPY_TYPE_COMMON_PVP, HandlerCommonPvpResult);
        m_LogicDic.Add(CopyType.COPY_TYPE_COMMON_MUTIL_PVP, HandlerCommonMutilPvpResult);

        // FORTUNE and RANDOM_BOSS share PlayFortuneSound, which plays the win music whatever the
        // outcome.
        m_SoundDic.Add(CopyType.COPY_TYPE_FORTUNE, PlayFortuneSound);
        m_SoundDic.Add(CopyType.COPY_TYPE_CELESTIAL, PlayCelestialSound);
        m_SoundDic.Add(CopyType.COPY_TYPE_GROUP_BOSS, PlayGroupBossSound);
        m_SoundDic.Add(CopyType.COPY_RANDOM_BOSS, PlayFortuneSound);
        // This entry goes into the logic table, not the sound table, so team battles get the
        // default win or lose music.
        m_LogicDic.Add(CopyType.COPY_TEAM_BATTLE, TeamBattleResult);

    }


    /// <summary>
    /// The instance created when the type is initialized; HandleBattleResult routes all of its work
    /// through it.
    /// </summary>
    private static BattleResultLogicMgr m_BattleResultLogicMgr = new BattleResultLogicMgr();

    /// <summary>
    /// Snapshot of the finished battle that the handlers read. It is replaced on each full
    /// HandleBattleResult run and never cleared here. SendBattleResultMsg returns early while it is
    /// null, but Show and the handlers read it without a check, so HandleBattleResult must run
    /// first.
    /// </summary>
    public static BattleClearingData clearingData { get; set; }

    /// <summary>
    /// Entry point at battle end. status decides win or loss in Show, and isImmedShow chooses
    /// whether the view opens at once or after 2.5 seconds.
    /// </summary>
    public static void HandleBattleResult(BattleEnums.eBattleStatus status, bool isImmedShow)
    {
        // When a Lua override exists, none of the steps below run, including building the
        // snapshot.
        if (CSharpFunctionToLua.Check("BattleResultLogicMgr", "HandleBattleResult"))
        {
            CSharpFunctionToLua.CallLuaFunction("BattleResultLogicMgr", "HandleBattleResult", new object[] { status, isImmedShow });
            return;
        }
        // Rate control is cleaned before the early exit below, so the cleanup runs even when no
        // result is shown.
        BattleRateControlLogic.Clean();
        // When no result screen is wanted, the player goes back to the main scene and clearingData
        // keeps its previous value.
        if (BattleInfo.Instance.NoNeedShowBattleResult)
        {
            MainCityOpenWindow.BackMainSceen(null);
            return;
        }
        // Players and monsters are merged so that each character's damage is recorded together
        // with whether it died without revival. Handlers later read this back through
        // clearingData.hurtValues.
        List<Character> list = new List<Character>();
        list.AddRange(PlayerMgr.Instance.GetPlayerList());
        list.AddRange(PlayerMgr.Instance.GetMonsterList());
        foreach (Character c in list)
        {
            DamageSumMgr.Instance.AddCharacterDamageValue(c, CharacterUtil.IsDieWithOutRivival(c));
        }
        // Stars fall with player deaths: 0 deaths give 3 stars, 1 death gives 2, and 2 or more
        // give 1.
        int starLevel = 3;
        if (PlayerMgr.Instance.PlayerDeadCount > 1)
        {
            starLevel = 1;
        }
        else if (PlayerMgr.Instance.PlayerDeadCount == 1)
        {
            starLevel = 2;
        }
        // The result mode is finished before the snapshot is taken.
        ResultDataControl.GetMode().FinishBattle();
        // The snapshot holds the item list, the damage list, the star level, the copy id, and
        // round and time values taken from BattleInfo and UIBattleMgr.
        clearingData = new BattleClearingData(BattleInfo.Instance.m_ItemList, DamageSumMgr.Instance.ListHurtValue, starLevel, BattleInfo.Instance.CopyID, UIBattleMgr.instance.getCurrentRound(), UIBattleMgr.instance.GetRestTime(), BattleInfo.Instance.TotalRound, BattleInfo.Instance.TotalCostTime);
        m_BattleResultLogicMgr.Show(status, isImmedShow);
    }

    /// <summary>
    /// Marks the level record and starts the result music at once. It then opens the result view
    /// either immediately or 2.5 seconds later, so with the delay the music comes before the view.
    /// </summary>
    public void Show(BattleEnums.eBattleStatus status, bool isImmedShow)
    {
        if (CSharpFunctionToLua.Check("BattleResultLogicMgr", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("BattleResultLogicMgr", "Show", new object[] { status, isImmedShow });
            return;
        }
        // copyCfg is used without a null check, so the copy id in clearingData must have a config.
        CopyCfg copyCfg = CopyCfgHelper.Instance.GetCopyCfg(clearingData.levelId);
        int remainTime = clearingData.m_RestTime;
        // Any status other than Win counts as a loss from here on.
        bool isWin = (status == BattleEnums.eBattleStatus.Win? true : false);
        TagCopyLevelRecord levelRecord = CopyDataMgr.Instance.GetCopyLevelRecordByLevelID(copyCfg.levelID);
        if (levelRecord != null)
        {
            // The record state becomes 1 on a win and -1 on a loss; a level with no record is
            // skipped.
            levelRecord.state = isWin ? (sbyte)1 : (sbyte)-1;
        }
		
		PlaySound(copyCfg,isWin,remainTime);
		if (isImmedShow)
        {
            ShowView(copyCfg, isWin, remainTime);
        }
        else
        {
            // The returned action is kept in cancel, and when the delay ends the callback
            // reassigns it through DoOnceNull. copyCfg, isWin and remainTime are captured, so the
            // view uses the values from this call.
            cancel = AsynUITask.Run(2.5f, ()=> {
                ShowView(copyCfg, isWin, remainTime);
                cancel = cancel.DoOnceNull();
            });
        }
    }

    //播放战斗胜利音乐
    public void PlaySound(CopyCfg cfg, bool isWin, int remainTime)
    {
        if (CSharpFunctionToLua.Check("BattleResultLogicMgr", "PlaySound"))
        {
            CSharpFunctionToLua.CallLuaFunction("BattleResultLogicMgr", "PlaySound", new object[] { cfg, isWin, remainTime });
            return;
        }
        // Background music is stopped first so that the result track replaces it. The table entry
        // for the level type, or the default, then picks the track.
        SoundManager.Instance.StopBgSound();
		if(m_SoundDic.ContainsKey(cfg.levelType))
		{
			m_SoundDic[cfg.levelType](isWin, remainTime);
		}else{ 
			PlayDefaultSound(isWin,remainTime);
		}
    }

    /// <summary>
    /// Plays the UI win effect when the result view opens; a loss gets no effect here.
    /// </summary>
    private void PlaySoundOnShowView(bool isWin)
    {
        if (CSharpFunctionToLua.Check("BattleResultLogicMgr", "PlaySoundOnShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("BattleResultLogicMgr", "PlaySoundOnShowView", new object[] { isWin });
            return;
        }
        //播放战胜音效
        if (isWin)
        {
            GameFramework.SoundManager.Instance.PlayEffectSound("Assets/Sounds/UI/UI_Win.mp3",true,false);
        }
    }

    /// <summary>
    /// Runs the handler registered for the level type and then the win effect. An unregistered type
    /// only logs an error, so there is no result view and no server report.
    /// </summary>
    public void ShowView(CopyCfg cfg, bool isWin , int remainTime)
    {
        if (CSharpFunctionToLua.Check("BattleResultLogicMgr", "ShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("BattleResultLogicMgr", "ShowView", new object[] { cfg, isWin, remainTime });
            return;
        }

        if (m_LogicDic.ContainsKey(cfg.levelType))
        {
            m_LogicDic[cfg.levelType](isWin, remainTime);
            PlaySoundOnShowView(isWin);
            return;
        }
        GameDebug.LogError(string.Format("BattleResultLogicMgr::ShowView type = {0}结算界面不存在！", cfg.levelType));
    }

    /// <summary>
    /// Works out the outcome from the snapshot and writes it through the ref flag: isWin ends true
    /// only when no unit of the computer group is still alive. Dead entries are skipped, so with
    /// one computer unit alive and all the others dead, palyerList holds one id and isWin becomes
    /// false.
    /// </summary>
    public void Balance(ref bool isWin)
    {
        List<string> monsterList = new List<string>();
        List<string> palyerList = new List<string>();
        bool playerSite = true;
        bool monsterSite = true;
        bool controllSite = true;
        foreach (HurtValue hurtValue in clearingData.hurtValues)
        {
            bool dead = hurtValue.isDead;
            BattleCommon.ePlayerCamp camp = hurtValue.m_Camp;
            BattleCommon.ePlayerType playType = hurtValue.m_PlayerType;
            if (dead)
            {
                continue;
            }
            // Survivors of the computer group are collected in palyerList, and that list alone
            // decides the result below.
            if (camp == BattleCommon.ePlayerCamp.COMPUTER_GROUP)
            {
                palyerList.Add(hurtValue.roleId);
            } else if (camp == BattleCommon.ePlayerCamp.PLAYER_GROUP)
            {
                if (playType == BattleCommon.ePlayerType.PLAYER_MAIN)
                {
                    controllSite = false;
                }
                else
                {
                    monsterList.Add(hurtValue.roleId);
                }
            }
        }
        if (monsterList.Count == 0 && controllSite != false)
        {
            monsterSite = true;
        } else
        {
            monsterSite = false;
        }

        if (palyerList.Count == 0)
        {
            playerSite = true;
        } else
        {
            playerSite = false;
        }

        isWin = playerSite;
    }

    /// <summary>
    /// Builds a battle-clearing request for stanceId from clearingData and sends it. callback runs
    /// only when the server answers BATTLE_CLEAR; any other answer, or an error other than 408,
    /// opens the lose view with 1. reqCallback lets a caller add fields before sending.
    /// </summary>
    private void SendBattleResultMsg(int stanceId, System.Action<CopyService.MsgCopyResponse> callback, int clearCount = 1, CopyService.EBattleStatus battleStatus = CopyService.EBattleStatus.WIN, System.Action<CopyService.MsgCopyRequest> reqCallback = null)
    {
        if (CSharpFunctionToLua.Check("BattleResultLogicMgr", "SendBattleResultMsg"))
        {
            CSharpFunctionToLua.CallLuaFunction("BattleResultLogicMgr", "SendBattleResultMsg", new object[] { stanceId, callback, battleStatus, reqCallback });
            return;
        }
        // Without a snapshot nothing is sent, and the callback never runs.
        if (clearingData == null)
        {
            return;
        }

        CopyService.MsgCopyRequest request = new CopyService.MsgCopyRequest();
        request.tagBattleData = new CopyService.TagBattleData();
        request.requestType = CopyService.ERequestType.BATTLE_CLEARING;
        request.tagBattleData.levelId = stanceId;
        request.tagBattleData.starLevel = clearingData.starLevel;
        // The same status fills both battleStatus and fightResult.
        request.tagBattleData.battleStatus = battleStatus;
        // Clearing time defaults to 1, but warfare levels send the current round instead; for
        // example, a battle that ends in round 4 sends 4.
        request.tagBattleData.battleClearingTime = 1;
        request.tagBattleData.fightResult = battleStatus;
        request.tagBattleData.fightTime = clearingData.m_BattleTotalTime;
        CopyCfg copyCfg = CopyCfgHelper.Instance.GetCopyCfg(stanceId);
        if (copyCfg != null)
        {
            if (copyCfg.levelType == CopyType.COPY_TYPE_WARFARE)
            {
                request.tagBattleData.battleClearingTime = clearingData.m_nCurRound;
            }
        }

        // For every level except 110000, the UUIDs of the team at index 0 are added as hero ids,
        // leaving out the main player.
        if (stanceId != 110000)
        {
            List<BattleRoleData> battleData = BattleRoleControl.Instance.GetOurTeamRoleDataWithIndex(0);
            for (int i = 0; i < battleData.Count; i++)
            {
                if (battleData[i].IsMainPlayer)
                {
                    continue;
                }
                request.tagBattleData.heroId.Add(battleData[i].UUID);
            }
        }
        // reqCallback runs after all the defaults are set, so it can override them;
        // FortuneBattleResult uses it to attach fortune data.
        if (reqCallback != null)
        {
            reqCallback(request);
        }

        BaseTask task = RequestSender.SendMessage(MsgDef.Command.Copy_Result_REQ, request, (int cmdId, int seqId, CopyService.MsgCopyResponse responseMsg) =>
        {
            if (responseMsg.eResultType == CopyService.EResultType.BATTLE_CLEAR)
            {
                // upHeroId from the response is stored on BattleInfo before the callback runs.
                BattleInfo.Instance.m_UpHeroID = responseMsg.tagBattleClearingResult.upHeroId;
                if (callback != null)
                {
                    callback(responseMsg);
                }
            } else
            {
                CopyBattleResultLogic.ShowLoseView(1);
            }

        }, __switch_error ?? (__switch_error = (int arg1, string arg2) =>
        {
            // Error code 408 returns silently with no lose view. Any other code is logged, shown
            // as a tip and ends in the lose view.
            if (arg1 == 408 )
            {
                return;
            }
            
            string errMsg = string.Format("副本结算服务器错误, {0}-{1}", arg1, arg2);
            Debug.LogError(errMsg);
            UIMsgTips.Show(errMsg);
            CopyBattleResultLogic.ShowLoseView(1);
        }), false);

        task.SenderSeqPopupEvent = UISeqPopupExecuteEvent.Wait;
    }

    /// <summary>
    /// On a win, the win view opens only after the server confirms the clearing. On a loss, the
    /// FAIL report is sent with no callback and the lose view opens at once without waiting for the
    /// reply.
    /// </summary>
    private void CopyBattleResult(bool isWin, int remainTime)
    {
        if (CSharpFunctionToLua.Check("BattleResultLogicMgr", "CopyBattleResult"))
        {
            CSharpFunctionToLua.CallLuaFunction("BattleResultLogicMgr", "CopyBattleResult", new object[] { isWin, remainTime });
            return;
        }
        if (isWin)
        {
            int copyId = clearingData.levelId;
            SendBattleResultMsg(copyId, __switch_onCopy ?? (__switch_onCopy = (CopyService.MsgCopyResponse resp) =>
            {
                CopyBattleResultLogic.ShowWinView();
            }));
        }
        else
        {
            SendBattleResultMsg(clearingData.levelId, null, 1, CopyService.EBattleStatus.FAIL);
            CopyBattleResultLogic.ShowLoseView(remainTime);
        }
    }

    /// <summary>
    /// Same flow as CopyBattleResult, with its own cached win callback.
    /// </summary>
    private void TrialBattleResult(bool isWin, int remainTime)
    {
        if (CSharpFunctionToLua.Check("BattleResultLogicMgr", "TrialBattleResult"))
        {
            CSharpFunctionToLua.CallLuaFunction("BattleResultLogicMgr", "TrialBattleResult", new object[] { isWin, remainTime });
            return;
        }
        if (isWin)
        {
            int copyId = clearingData.levelId;
            SendBattleResultMsg(copyId, __switch_onTrial ?? (__switch_onTrial = (CopyService.MsgCopyResponse resp) =>
            {
                CopyBattleResultLogic.ShowWinView();
            }));
        }
        else
        {
            SendBattleResultMsg(clearingData.levelId, null, 1, CopyService.EBattleStatus.FAIL);
            CopyBattleResultLogic.ShowLoseView(remainTime);
        }
    }

    /// <summary>
    /// Ignores isWin: the result is always reported as WIN, and the fortune view opens from the
    /// server reply. The current result mode must be FortuneResultData; otherwise the method logs
    /// an error and sends nothing, so no view appears.
    /// </summary>
    private void FortuneBattleResult(bool isWin, int remainTime)
    {
        if (CSharpFunctionToLua.Check("BattleResultLogicMgr", "FortuneBattleResult"))
        {
            CSharpFunctionToLua.CallLuaFunction("BattleResultLogicMgr", "FortuneBattleResult", new object[] { isWin, remainTime });
            return;
        }
        battle.FortuneResultData resultData = ResultDataControl.GetMode() as battle.FortuneResultData;
        if (resultData == null)
        {
            Debug.LogError("[聚宝之地结算数据错误！]");
            return;
        }

        // These lambdas capture resultData, so they are built on each call rather than cached in a
        // static field.
        SendBattleResultMsg(clearingData.levelId, (CopyService.MsgCopyResponse resp) =>
        {
            FortuneBattleResultLogic.ShowView(resultData);
        }, 1, CopyService.EBattleStatus.WIN, (CopyService.MsgCopyRequest obj) =>
        {
            // Gold, hurt and kill figures from the result mode are copied into the request before
            // it is sent.
            CopyService.FortuneResult data = new CopyService.FortuneResult();
            data.gainGoldCount = resultData.gainGoldCount;
            data.gainGoldPercent = resultData.gainGoldPercent;
            data.totalHurt = resultData.totalHurt;
            data.killMonsterCount = resultData.killMonsterCount;
            data.deductGoldCount = resultData.deductGoldCount;
            obj.tagBattleData.fortuneResult = data;
        });
    }

    /// <summary>
    /// A win counts only with time left: isWin with remainTime 0 is reported as FAIL and shows the
    /// lose view, the same rule PlayCelestialSound uses for music.
    /// </summary>
    private void CelestialBattleResult(bool isWin, int remainTime)
    {
        if (CSharpFunctionToLua.Check("BattleResultLogicMgr", "CelestialBattleResult"))
        {
            CSharpFunctionToLua.CallLuaFunction("BattleResultLogicMgr", "CelestialBattleResult", new object[] { isWin, remainTime });
            return;
        }
        if (isWin && remainTime > 0)
        {
            int copyId = clearingData.levelId;
            SendBattleResultMsg(copyId, __switch_onCelestial ?? (__switch_onCelestial = (CopyService.MsgCopyResponse resp) =>
            {
                CopyBattleResultLogic.ShowWinView();
            }));
        }
        else
        {
            SendBattleResultMsg(clearingData.levelId, null, 1, CopyService.EBattleStatus.FAIL);
            CopyBattleResultLogic.ShowLoseView(remainTime);
        }
    }

    private void ArenaBattleResult(bool isWin, int remainTime)
    {
        if (CSharpFunctionToLua.Check("BattleResultLogicMgr", "ArenaBattleResult"))
        {
            CSharpFunctionToLua.CallLuaFunction("BattleResultLogicMgr", "ArenaBattleResult", new object[] { isWin, remainTime });
            return;
        }
        if (isWin)
        {
            int copyId = clearingData.levelId;
            SendBattleResultMsg(copyId, __switch_onArena ?? (__switch_onArena = (CopyService.MsgCopyResponse resp) =>
            {
                CopyBattleResultLogic.ShowWinView();
            }));
        }
        else
        {
            SendBattleResultMsg(clearingData.levelId, null, 1, CopyService.EBattleStatus.FAIL);
            CopyBattleResultLogic.ShowLoseView(remainTime);
        }

        // Apart from the copy report above, the arena service receives 1 or 0 together with the
        // enemy UUID and the damage list, whatever the outcome.
        int nResult = isWin ? 1 : 0;
        IEnumerable<HurtValue> hurtValue = clearingData.hurtValues;
        NetMsg_Arena.SendMsgArenaFightFinish(ArenaMgr.instance.GetArenaEnemyUUID(), nResult, hurtValue);
    }

    /// <summary>
    /// Both peak arena types pass the whole result to the peak arena logic; no copy report is sent
    /// here.
    /// </summary>
    private void PeakArenaBattleResult(bool isWin, int remainTime)
    {
        if (CSharpFunctionToLua.Check("BattleResultLogicMgr", "PeakArenaBattleResult"))
        {
            CSharpFunctionToLua.CallLuaFunction("BattleResultLogicMgr", "PeakArenaBattleResult", new object[] { isWin, remainTime });
            return;
        }
        PeakArena.PeakArenaDataMgr.PeakArenaLogic.BattleFinishHandler(isWin, remainTime);
    }

    /// <summary>
    /// Unlike the other copy handlers, the lose view here waits for the server reply to the FAIL
    /// report. That lambda captures remainTime, so it is built on each call.
    /// </summary>
    private void HonourBattleResult(bool isWin, int remainTime)
    {
        if (isWin)
        {
            int copyId = clearingData.levelId; 
            SendBattleResultMsg(copyId, __switch_onHonour ?? (__switch_onHonour = (CopyService.MsgCopyResponse resp) =>
            {
                CopyBattleResultLogic.ShowWinView();
            }));
        }
        else
        {
            SendBattleResultMsg(clearingData.levelId, (CopyService.MsgCopyResponse resp) =>
            {
                CopyBattleResultLogic.ShowLoseView(remainTime);
            }, 1, CopyService.EBattleStatus.FAIL );
        }
    }
    

    /// <summary>
    /// Handles two cases from the level config. Tower levels report to both the copy service and
    /// the tower service. Level 190004 of another type reports only a win to the copy service.
    /// </summary>
    private void TowerBattleResult(bool isWin, int remainTime)
    {
        if (CSharpFunctionToLua.Check("BattleResultLogicMgr", "TowerBattleResult"))
        {
            CSharpFunctionToLua.CallLuaFunction("BattleResultLogicMgr", "TowerBattleResult", new object[] { isWin, remainTime });
            return;
        }
        CopyCfg cfg = CopyCfgHelper.Instance.GetCopyCfg(clearingData.levelId);
        BattleClearingData data = BattleResultLogicMgr.clearingData;
        if (cfg.levelType == CopyType.COPY_TYPE_TOWER)
        {
            IEnumerable<HurtValue> hurtValue = data.hurtValues;
            if (isWin)
            {
                int copyId = data.levelId;
                SendBattleResultMsg(copyId, __switch_onTower ?? (__switch_onTower = (CopyService.MsgCopyResponse resp) =>
                {
                    CopyBattleResultLogic.ShowWinView();
                }));
                // The tower service gets SUCESS or FAIL plus the damage list, alongside the copy
                // report.
                NetMsg_Tower.SendTowerEndFight(towerSucess.SUCESS, hurtValue);
            }
            else
            {
                SendBattleResultMsg(clearingData.levelId, null, 1, CopyService.EBattleStatus.FAIL);
                CopyBattleResultLogic.ShowLoseView(remainTime);
                NetMsg_Tower.SendTowerEndFight(towerSucess.FAIL, hurtValue);
            }
        }
        else
        if (cfg.levelID == 190004)
        {
            IEnumerable<HurtValue> hurtValue = data.hurtValues;
            if (isWin)
            {
                int copyId = data.levelId;
                SendBattleResultMsg(copyId, __switch_onTowerLevel ?? (__switch_onTowerLevel = (CopyService.MsgCopyResponse resp) =>
                {
                    CopyBattleResultLogic.ShowWinView();
                }));
            }
            else
            {
                // A loss on this level sends no report and only opens the lose view.
                CopyBattleResultLogic.ShowLoseView(remainTime); 
            }
        }
    }

    /// <summary>
    /// Warfare results go only to the unending war service. A win sends the star level earned, for
    /// example 2 after one death. A loss sends 0 after the lose view opens.
    /// </summary>
    private void WarfareBattleResult(bool isWin, int remainTime)
    {
        if (CSharpFunctionToLua.Check("BattleResultLogicMgr", "WarfareBattleResult"))
        {
            CSharpFunctionToLua.CallLuaFunction("BattleResultLogicMgr", "WarfareBattleResult", new object[] { isWin, remainTime });
            return;
        }
        if (isWin)
        {
            NetMsg_UnendingWar.UniqueRewardRequest(UnendingWarLogic.GetCurDungeonKey(), clearingData.starLevel);
        }
        else
        {
            CopyBattleResultLogic.ShowLoseView(remainTime);
            NetMsg_UnendingWar.UniqueRewardRequest(UnendingWarLogic.GetCurDungeonKey(), 0);
        }
    }
    
    private void HandleBattleTowerResult(bool isWin, int remainTime)
    {
        if (CSharpFunctionToLua.Check("BattleResultLogicMgr", "HandleBattleTowerResult"))
        {
            CSharpFunctionToLua.CallLuaFunction("BattleResultLogicMgr", "HandleBattleTowerResult", new object[] { isWin, remainTime });
            return;
        }
        // Battle tower levels and their boss levels pass all result work to BattleTowerModule.
        BattleTowerModule.HandleBattleTowerResult(isWin, remainTime);
    }
	
    private void HandleBattleTowerBossResult(bool isWin, int remainTime)
    {
        if (CSharpFunctionToLua.Check("BattleResultLogicMgr", "HandleBattleTowerBossResult"))
        {
            CSharpFunctionToLua.CallLuaFunction("BattleResultLogicMgr", "HandleBattleTowerBossResult", new object[] { isWin, remainTime });
            return;
        }
        BattleTowerModule.HandleBattleTowerBossResult(isWin, remainTime);
    }
    private void HandleBattleGroupSecretResult(bool isWin, int remainTime)
    {
        if (CSharpFunctionToLua.Check("BattleResultLogicMgr", "HandleBattleGroupSecretResult"))
        {
            CSharpFunctionToLua.CallLuaFunction("BattleResultLogicMgr", "HandleBattleGroupSecretResult", new object[] { isWin, remainTime });
            return;
        }
        // The group secret, group boss and group competition handlers pass the damage list to
        // their helpers, which run the rest of the result.
        IEnumerable<HurtValue> hurtValues = clearingData.hurtValues;
        GroupSecretEmBattleHelper.HandleBattleGroupSecretResult(isWin,remainTime,hurtValues);
    }

    private void HandlerBattleGroupBossResult(bool isWin, int remainTime)
    {
        if (CSharpFunctionToLua.Check("BattleResultLogicMgr", "HandlerBattleGroupBossResult"))
        {
            CSharpFunctionToLua.CallLuaFunction("BattleResultLogicMgr", "HandlerBattleGroupBossResult", new object[] { isWin, remainTime });
            return;
        }
        IEnumerable<HurtValue> hurtValues = clearingData.hurtValues;
        // Group boss levels go through GroupCopyBattleHelper, using its
        // HandleBattleGroupSecretResult method.
        GroupCopyBattleHelper.HandleBattleGroupSecretResult(isWin,remainTime,hurtValues);
    }
    
    private void HandlerBattleGroupCompetitionResult(bool isWin, int remainTime)
    {
        if (CSharpFunctionToLua.Check("BattleResultLogicMgr", "HandlerBattleGroupCompetitionResult"))
        {
            CSharpFunctionToLua.CallLuaFunction("BattleResultLogicMgr", "HandlerBattleGroupCompetitionResult", new object[] { isWin, remainTime });
            return;
        }
        IEnumerable<HurtValue> hurtValues = clearingData.hurtValues;
        GCompEmbattleHelper.HandleBattleGroupCompetitionResult(isWin,remainTime,hurtValues);
    }

    /// <summary>
    /// Used for every level type without a sound entry; it plays the win or lose track as the
    /// background sound.
    /// </summary>
    private void PlayDefaultSound(bool isWin, int remainTime)
    {
        //播放战胜音效
        if (isWin)
        {
            GameFramework.SoundManager.Instance.PlayBgSound("Assets/Sounds/Scene/Battle/bg_win.mp3",false);
        }
        else
        {
            GameFramework.SoundManager.Instance.PlayBgSound("Assets/Sounds/Scene/Battle/bg_lose.mp3",false);
        }
    }

    /// <summary>
    /// Plays the win music whatever the outcome; fortune and random boss levels share it.
    /// </summary>
    private void PlayFortuneSound(bool isWin, int remainTime)
    {
		GameFramework.SoundManager.Instance.PlayBgSound("Assets/Sounds/Scene/Battle/bg_win.mp3",false);
    }

    /// <summary>
    /// Uses the same rule as CelestialBattleResult: a win with no time left gets the lose music.
    /// </summary>
    private void PlayCelestialSound(bool isWin, int remainTime)
    {
         if (!isWin || remainTime <= 0)
         {
             GameFramework.SoundManager.Instance.PlayBgSound("Assets/Sounds/Scene/Battle/bg_lose.mp3",false);
         }
         else
         {
             GameFramework.SoundManager.Instance.PlayBgSound("Assets/Sounds/Scene/Battle/bg_win.mp3",false);
         }
    }
    
    /// <summary>
    /// Group boss levels always get the win music.
    /// </summary>
    private void PlayGroupBossSound(bool isWin, int remainTime)
    {
        GameFramework.SoundManager.Instance.PlayBgSound("Assets/Sounds/Scene/Battle/bg_win.mp3", false);
    }

    /// <summary>
    /// Opens the win or lose view first, then reports the result to the team battle service as 1 or
    /// 0.
    /// </summary>
    private void TeamBattleResult(bool isWin, int remainTime)
    {
        if (CSharpFunctionToLua.Check("BattleResultLogicMgr", "TeamBattleResult"))
        {
            CSharpFunctionToLua.CallLuaFunction("BattleResultLogicMgr", "TeamBattleResult", new object[] { isWin, remainTime });
            return;
        }
        int m_Result = 0;
        if (isWin)
        {
            m_Result = 1;
            TeamBattleWinLogic.Show();
        }
        else
        {
            m_Result = 0;
            CopyBattleResultLogic.ShowLoseView(1);
        }

        teamBattle.TeamBattleReqMsg req = new teamBattle.TeamBattleReqMsg();
        req.reqType = teamBattle.TBRequestType.TB_BATTLE_FINISH;
        req.fightResult = m_Result;

        // The request is filled from the current team data, with the monster id sent as loopID and
        // the current wave as battleTime.
        TeamBattleModulesData dataMoudles = TeamBattleModulesData.Instance().GetCurData();
        req.hardID = dataMoudles.HardID;
        req.teamID = dataMoudles.TeamID;
        req.loopID = dataMoudles.MonsterID;
        req.battleTime = dataMoudles.CurWave;

        // The reply is ignored through a cached empty callback.
        NetMsg_TeamBatlle.SendBattleFinish(req, __switch_no ?? (__switch_no = () => {
        }));

    }
    /// <summary>
    /// Ignores isWin and remainTime: the boss damage is always reported, and the reward window
    /// opens from the reply.
    /// </summary>
    private void CopyRandomBossResult(bool isWin, int remainTime)
    {
        if (CSharpFunctionToLua.Check("BattleResultLogicMgr", "CopyRandomBossResult"))
        {
            CSharpFunctionToLua.CallLuaFunction("BattleResultLogicMgr", "CopyRandomBossResult", new object[] { isWin, remainTime });
            return;
        }
        float totalPercentHurt = 0;
        // GetTotalHurt returns one total and gives the percentage hurt through the out parameter.
        // Both values are logged using the configured format text.
        float totalp = RBFightEndLogic.Instance().GetTotalHurt(out totalPercentHurt);

        GameDebug.Log(string.Format(CodeChineseHelper.instance.GetCfg("344").Text,
            (RBModulesData.Instance()).BossServerId,
            totalPercentHurt,
            totalp));

        string bossServerId = RBModulesData.Instance().BossServerId;
        // The out value, not the return value, is sent. The cast truncates toward zero, so 1234.9
        // becomes 1234.
        long bosshurt = (long)totalPercentHurt;
        NetMsg_RandomBoss.SendEndbattle(bossServerId,bosshurt, __switch_onEndbattle ?? (__switch_onEndbattle = (RandomBoss.BattleRewardInfo reward) => {

            RBFightEndLogic.Show(reward);

        }));
    }
    private void HandlerWorldBossResult(bool isWin, int remainTime)
    {
        if (CSharpFunctionToLua.Check("BattleResultLogicMgr", "HandlerWorldBossResult"))
        {
            CSharpFunctionToLua.CallLuaFunction("BattleResultLogicMgr", "HandlerWorldBossResult", new object[] { isWin, remainTime });
            return;
        }
        // World boss results go entirely to WBFightHelper.
        WBFightHelper.GetHelper().ApplyExistBattle(isWin, remainTime);
    }

    /// <summary>
    /// Common PVE, PVP and multi PVP levels use the CopyBattleResult flow, each with its own cached
    /// win callback.
    /// </summary>
    private void HandlerCommonPveResult(bool isWin, int remainTime)
    {
        if (CSharpFunctionToLua.Check("BattleResultLogicMgr", "HandlerCommonPveResult"))
        {
            CSharpFunctionToLua.CallLuaFunction("BattleResultLogicMgr", "HandlerCommonPveResult", new object[] { isWin, remainTime });
            return;
        }
        if (isWin)
        {
            int copyId = clearingData.levelId;
            SendBattleResultMsg(copyId, __switch_onCommonPve ?? (__switch_onCommonPve = (CopyService.MsgCopyResponse resp) =>
            {
                CopyBattleResultLogic.ShowWinView();
            }));
        }
        else
        {
            SendBattleResultMsg(clearingData.levelId, null, 1, CopyService.EBattleStatus.FAIL);
            CopyBattleResultLogic.ShowLoseView(remainTime);
        }
    }
    /// <summary>
    /// Same flow as HandlerCommonPveResult, for PVP levels.
    /// </summary>
    private void HandlerCommonPvpResult(bool isWin, int remainTime)
    {
        if (CSharpFunctionToLua.Check("BattleResultLogicMgr", "HandlerCommonPvpResult"))
        {
            CSharpFunctionToLua.CallLuaFunction("BattleResultLogicMgr", "HandlerCommonPvpResult", new object[] { isWin, remainTime });
            return;
        }
        if (isWin)
        {
            int copyId = clearingData.levelId;
            SendBattleResultMsg(copyId, __switch_onCommonPvp ?? (__switch_onCommonPvp = (CopyService.MsgCopyResponse resp) =>
            {
                CopyBattleResultLogic.ShowWinView();
            }));
        }
        else
        {
            SendBattleResultMsg(clearingData.levelId, null, 1, CopyService.EBattleStatus.FAIL);
            CopyBattleResultLogic.ShowLoseView(remainTime);
        }
    }

    /// <summary>
    /// Same flow as HandlerCommonPveResult, for multi PVP levels.
    /// </summary>
    private void HandlerCommonMutilPvpResult(bool isWin, int remainTime)
    {
        if (CSharpFunctionToLua.Check("BattleResultLogicMgr", "HandlerCommonMutilPvpResult"))
        {
            CSharpFunctionToLua.CallLuaFunction("BattleResultLogicMgr", "HandlerCommonMutilPvpResult", new object[] { isWin, remainTime });
            return;
        }
        if (isWin)
        {
            int copyId = clearingData.levelId;
            SendBattleResultMsg(copyId, __switch_onCommonMutilPvp ?? (__switch_onCommonMutilPvp = (CopyService.MsgCopyResponse resp) =>
            {
                CopyBattleResultLogic.ShowWinView();
            }));
        }
        else
        {
            SendBattleResultMsg(clearingData.levelId, null, 1, CopyService.EBattleStatus.FAIL);
            CopyBattleResultLogic.ShowLoseView(remainTime);
        }
    }
}
