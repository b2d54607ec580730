
/*
 * The world boss lineup screen, built on EmbattleBaseLogic with a single-team panel. ShowView runs
 * the base Init on one shared static instance and then resolves copyCfg from the current boss
 * data; copyCfg is the level that BeginBattleCallback and RequestCopyBattle enter. Its own
 * one-second timer runs only while WBBattleReadyViewLogic reports auto-fight. It counts loopTime
 * down from setting CountDownTime and shows it, and at zero it saves the formation and requests
 * the battle. Going back or changing magic cancels auto-fight in the ready logic.
 */
using GameFramework;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

using UIEventSystem;

using WorldBoss;
using NSGameData;

using battle;
using LuaInterface;

public class WBEmbattleLogic : EmbattleBaseLogic, GameFramework.ITimerBehaviour
{
    private static WBEmbattleLogic emBattleLogic = new WBEmbattleLogic();


    public static void ShowView()
    {
        emBattleLogic.Init(-1);
        emBattleLogic.UpdataView();
    }

    private CopyCfg copyCfg;
    private List<tagRoleData> m_AllheroList;
    private tagPlayerData m_PlayerData;

    private TimerInfo m_TimeInfo;

    private float loopTime;

    protected override void InitData()
    {
        // The timer event is added only once; afterwards only its stop flag changes with
        // auto-fight.
        if (m_TimeInfo == null)
        {
            m_TimeInfo = new TimerInfo(this, 1f, 0, false);
            m_TimeInfo.stop = false;
            TimerManager.Instance.AddTimerEvent(m_TimeInfo);
        }

        checkAutoFight();

        m_AllheroList = DeepCopyUtil.ReflectionCopy(NSGameData.GameData.Instance.getAllHeroList().ToList<tagRoleData>());
        m_PlayerData = NSGameData.GameData.MainRole;
        m_EmbattleView.SetRivalTeamPanelActive(false);
        m_EmbattleView.SetSingleTeamPanelActive(true);

        InitDefaultData();
    }

    void checkAutoFight()
    {
        var isAutoFight = WBBattleReadyViewLogic.Instance.IsAutoFight();
        // The timer pauses when auto-fight is off; otherwise the countdown restarts from the
        // configured value each time the screen opens.
        m_TimeInfo.stop = !isAutoFight;
        if(isAutoFight)
        {
            var setCfg = WBSettingCfgHelper.instance.GetCfg("1");
            loopTime = setCfg.CountDownTime;
        }
    }

    protected override void UpdateRolePanel()
    {
        m_EmbattleView.UpdateAllRolePanel(GetPlayerRoleInfo(m_PlayerData, m_CurrentEmbattlePos),
        GetEmbattleRoleInfoList(m_AllheroList, m_CurrentEmbattlePos));
    }

    public override void MagicChangeCallback()
    {
        base.MagicChangeCallback();
        WBBattleReadyViewLogic.Instance.CancelAutoFight();
        m_EmbattleView.SetCountDownText(-1);
    }

    /// <summary>
    /// When boss data is missing, a tip shows and copyCfg keeps whatever value it had before.
    /// </summary>
    void UpdataView()
    {
        var data = WBDataHolder.Instance.Get();
        if (data == null)
        {
            Debug.LogError("世界boss数据为null");
            UIMsgTips.Show(CodeChineseHelper.instance.GetCfg("1056").Text);
            return;
        }
        var monsterCfg = MonsterCfgMgr.Instance.GetById(data.MonsterCfgId);
        var cfg = WBCfgHelper.instance.GetCfg(data.WbcfgId);
        copyCfg = CopyCfgHelper.Instance.GetCopyCfg(cfg.CopyId);
    }

    public override void BeginBattleCallback()
    {
        DefaultBeginBattleCallback(copyCfg.levelID, RequestCopyBattle);
    }

    protected override BattleCommon.eBattlePositionType GetPositionType()
    {
        return BattleCommon.eBattlePositionType.POSITION_WORLD_BOSS;
    }

    protected override string GetPositionKey()
    {
        return "world_boss";
    }

    /// <summary>
    /// Hero UUIDs are collected in selection order. copyCfg is resolved again just before the
    /// request, and the timer stops only after the server accepts entry.
    /// </summary>
    void RequestCopyBattle()
    {
        List<string> uuids = new List<string>();
        for (int i = 0; i < m_SelectList.Count; i++)
        {
            uuids.Add(m_SelectList[i].UUID);
        }
        UpdataView();
        WBFightHelper.GetHelper().ApplyEnterBattle(uuids, copyCfg, () => { m_TimeInfo.stop = true; });
    }

    /// <summary>
    /// Backing out stops the auto countdown here and also cancels auto-fight on the ready screen,
    /// so the screen will not reopen on its own.
    /// </summary>
    public override void BackCallback()
    {
        base.BackCallback();
        m_TimeInfo.stop = true;
        WBBattleReadyViewLogic.Instance.CancelAutoFight();
    }

    /// <summary>
    /// Example with CountDownTime 10: the first tick shows 9, and the tenth reaches 0, which saves
    /// the current selection under the world_boss key and requests the battle.
    /// </summary>
    public void TimerUpdate()
    {
        if (WBBattleReadyViewLogic.Instance.IsAutoFight() == false) return;
        loopTime--;

        m_EmbattleView.SetCountDownText((int)loopTime);
        if(loopTime == 0)
        {
            EmbattleFormationLogic.Save(m_SelectList, GetPositionType(), GetPositionKey(), null, null);
            RequestCopyBattle();
        }
    }
}
