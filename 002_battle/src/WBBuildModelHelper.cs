/*
 * Places the world boss model in the scene and turns taps on it into entry to the lineup screen.
 * SetBossModel finds the object named "Boss", reuses or adds WorldBossMono, applies the model id
 * and the position, rotation and scale from WBCfg, and registers OncClickBoss. That handler opens
 * WBEmbattleLogic only in the FightStart state once the fight cooldown is over, and shows a tip
 * otherwise.
 */
using GameFramework;
using LuaInterface;
using WorldBoss;
using UnityEngine;
using System;

public class WBBuildModelHelper
{
    private static WBBuildModelHelper helper = new WBBuildModelHelper();
    public static WBBuildModelHelper Instance
    {
        get { return helper; }
    }

    public void AddRefreshIconCom(GameObject obj)
    {
        obj.ReuseOrAdd<WBMainIcon>();
    }

    WorldBossMono bossModel;
    public void SetBossModel(int modelID, WBCfg cfg)
    {
        var bossGo = GameObject.Find("Boss");
        bossModel = bossGo.ReuseOrAdd<WorldBossMono>();
        bossModel.SetBossModel(modelID);
        // Position2 needs at least three comma-separated integers; the middle one is ignored and
        // the boss stands at y 0. Example: "3,5,-2" gives (3, 0, -2).
        var pos = cfg.Position2.Split(',');
        var position = new Vector3(int.Parse(pos[0]), 0, int.Parse(pos[2]));
        bossModel.SetPosition(position);
        var rotation = new Vector3(0, cfg.Rotation2, 0);
        bossModel.SetRotation(rotation);
        bossModel.SetScale(cfg.Scale2);

        bossModel.SetBossClickEvt(OncClickBoss);
    }

    void OncClickBoss(GameObject go)
    {
        var data = WBDataHolder.Instance.Get();

        if (data.State != WBState.FightStart)
        {
            UIMsgTips.Show(CodeChineseHelper.instance.GetCfg("1054").Text);
            return;
        }

        var userData = WBUserDataHolder.Instance.Get();
        // The cooldown end time is compared against server time, so a positive remainder means the
        // player must still wait.
        var cdLeft = userData.FightCdTime - TimeUtil.GetServerTime();
        if (cdLeft > 0)
        {
            UIMsgTips.Show(CodeChineseHelper.instance.GetCfg("1055").Text);
            return;
        }
        WBEmbattleLogic.ShowView();
    }
}
