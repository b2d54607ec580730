/*
 * Plays the prologue plot and hands over to the first battle when it ends. Start registers a
 * logout listener and an end-of-plot listener before starting the plot. The end listener prepares
 * first-battle data and the preloader, starts loading the battle scene and flags a forced end. It
 * then invokes each Action returned by the two registrations once and empties the list.
 */
using UnityEngine;
using System;
using InterLayer;
using System.Collections.Generic;


/// <summary>
/// discripte： 序幕场景管理器
/// </summary>
internal class PrologueSceneMgr : MonoBehaviour
{
    /// <summary>
    /// 蒙太奇cfg_id
    /// </summary>
    private const string plotId = "prologue";
    /// <summary>
    /// 申请强制结束序幕
    /// </summary>
    private bool isForceEnd = false;
    
    private List<Action> cancelList = new List<Action>();

    void Awake()
    {
        // The attribute language table is loaded in Awake, before Start begins the plot.
        CONFIG_AttributeLanguage.AttributeLanguageCfg.Load();
    }

    void Start()
    {
        Action logoutCancelAct = UIEventSystem.UIEventMgr.Register(Main.GameMainEvent.OnLogout.ToString(), (typ, arg) =>
        {
            if (typ.Equals(Main.GameMainEvent.OnLogout.ToString()))
            {
                isForceEnd = true;
            }
        });

        Action plotEndAct = UIEventSystem.UIEventMgr.Register(PlotPlayMgrEnum.EndPlot.ToString(), (typ, arg) =>
        {
            if (typ.Equals(PlotPlayMgrEnum.EndPlot.ToString()))
            {
                FirstBattleLogic.InitData();
                BattleObjectPreLoader.InitPreLoader();
                LoadSceneLogic.Show("201801", true, null, null, BattleObjectPreLoader.Load);
                isForceEnd = true;
                for (int i = 0, cnt = cancelList.Count; i < cnt; i++)
                {
                    cancelList[i].DoOnceNull();
                }
                cancelList.Clear();
            }
        });

        cancelList.Add(logoutCancelAct);
        cancelList.Add(plotEndAct);

        PlotPlayMgr.instance.StartPlay(plotId);
    }
}
