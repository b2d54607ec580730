/*
 * Popup that shows the enemy team of the dungeon picked by selectDifficulty. show opens it through
 * UIManager with the team data, then passes the returned view straight to the callback so its
 * buttons get wired. OnBindViewElements caches the widgets under offset, and InitData casts
 * viewData.data to UIMagicFamDekaronViewData, writes the header in showMainView and builds one
 * AgentInfo row per enemy hero in updateShow, cloning the hidden Own template when a row is
 * missing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameFramework;
using magicSecret;
using NSGameData;

public class UIMagicFamIntegralRankingRoleInfoView : UIBaseView
{
    private Transform me;
    private UILabel title;
    private UILabel fightValue;
    private UILabel starlevel;
    private GameObject starObject;
    private UILabel starDes;
    private UILabel integral;
    private GameObject temp;
    private GameObject table;
    private GameObject closeObject;
    private GameObject fightBtn;

    List<AgentInfo> agents = new List<AgentInfo>();

    public UIMagicFamIntegralRankingRoleInfoView()
    {
    }

    public static UIMagicFamIntegralRankingRoleInfoView show(UIMagicFamDekaronViewData team, Action<UIMagicFamIntegralRankingRoleInfoView> viewOpeneven)
    {
        ViewData viewData = new ViewData();
        viewData.data = team;
        UIMagicFamIntegralRankingRoleInfoView infoView = UIManager.Instance.ShowView<UIMagicFamIntegralRankingRoleInfoView>(ViewID.UI_PlayerMessage, viewData, null);
        viewOpeneven(infoView);
        return infoView;
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        this.SetPopupViewProperty();
    }

    public void SetHideEvent(Action<UIMagicFamIntegralRankingRoleInfoView> action)
    {
        // Assigning onClick replaces any earlier handler, so calling this again rebinds the close
        // button rather than adding a second action.
        UIEventListener.Get(closeObject).onClick = delegate (GameObject a)
        {
            action(this);
        };
    }

    public void SetFightEvent(Action action)
    {
        UIEventListener.Get(fightBtn).onClick = delegate (GameObject a)
        {
            action();
        };
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();

        me = this.transform.Find("offset");

        fightBtn = me.Find("EnterMercConfig").gameObject;
        closeObject = me.Find("CloseBtn").gameObject;
        title = me.Find("Title/Label").GetComponent<UILabel>();
        fightValue = me.Find("Information/Gang").GetComponent<UILabel>();
        starDes = me.Find("Information/star").GetComponent<UILabel>();
        starObject = me.Find("Information/star/star5").gameObject;
        starlevel = me.Find("Information/star/number").GetComponent<UILabel>();
        integral = me.Find("Information/Rank").GetComponent<UILabel>();
        temp = me.Find("Own").gameObject;
        // The Own object serves only as the template for hero rows, so it stays hidden; the rows
        // built from it are switched on in updateShow.
        temp.SetActive(false);
        table = me.Find("HeroTable").gameObject;
    }

    protected override void InitData(ViewData viewData)
    {
        base.InitData(viewData);

        UIMagicFamDekaronViewData infos = (UIMagicFamDekaronViewData)viewData.data;

        showMainView(infos);
        updateShow(infos.currentStageInfo.SelectableDungeons[infos.selectDifficulty - 1].EnimyTeam);
    }

    private void showMainView(UIMagicFamDekaronViewData infos)
    {
        MSDungeonInfo gameInfo = infos.currentStageInfo.SelectableDungeons[infos.selectDifficulty - 1];
        MagicFamTeamInfo.TeamInfo info = gameInfo.EnimyTeam;

        title.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("1017").Text;
        fightValue.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("1018").Text + info.TeamFighting.ToString();
        // Star count and score start from 5 and the team's fighting value, and are overwritten
        // only when a dungeon config exists for the key.
        starlevel.text = "" + 5;
        integral.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("1019").Text + info.TeamFighting.ToString();
        DungeonsDataCfg dCfg = ICfgHelper<DungeonDataCfgHelper, DungeonsDataCfg>.instance.GetCfg(gameInfo.DungeonKey);
        if (dCfg != null)
        {
            starlevel.text = "" + dCfg.StarReward;
            integral.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("1019").Text + dCfg.Score;
        }

        string[] k = gameInfo.DungeonKey.Split('_');
        int guanqia = int.Parse(k[0]);
        // Only the last digit of the stage number is compared; for stage 23, _key is 3. When it
        // equals LASTSTAGE, the star icon and count are hidden and text 1015 replaces 1016.
        int _key = guanqia % 10;
        if (_key == UnendingWarLogic.LASTSTAGE)
        {
            starObject.SetActive(false);
            starlevel.gameObject.SetActive(false);
            starDes.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("1015").Text;
        }
        else
        {
            starObject.SetActive(true);
            starlevel.gameObject.SetActive(true);
            starDes.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("1016").Text;
        }
    }

    private void updateShow(MagicFamTeamInfo.TeamInfo info)
    {
        // With null info or no hero list nothing is touched, so rows from an earlier call stay as
        // they were.
        if (info != null && info.Hero != null)
        {
            agents.Clear();
            for (int i = 0; i < info.Hero.Count; i++)
            {
                // Rows are matched by the name Own_i, so an existing child is reused and only
                // missing indices get a clone of the template.
                GameObject s = table.FindCom("Own_" + i);
                if (null == s)
                {
                    s = temp.CloneGO(true);
                    UIUtility.AddChildToTarget(table, s);
                    s.name = "Own_" + i;
                }
                // The template is inactive and reused rows may have been hidden by an earlier
                // call, so each row is switched on here.
                s.SetActive(true);
                AgentInfo agent = s.GetComponent<AgentInfo>();
                if (null == agent)
                {
                    agent = s.AddComponent<AgentInfo>();
                }
                agent.bineElement();
                agent.updateInfo(info.Hero[i]);
                agents.Add(agent);
            }

            int childCount = table.transform.childCount;
            int agenCount = agents.Count;
            // Leftover rows from a longer earlier team are hidden; with 3 heroes and 5 children,
            // Own_3 and Own_4 are turned off.
            for (int i = agenCount; i < childCount; i++)
            {
                GameObject s = table.FindCom("Own_" + i);
                if (null != s)
                {
                    s.SetActive(false);
                }
            }
            // The table is enabled and told to reposition so that the active rows are laid out
            // again.
            table.GetComponent<UITable>().enabled = true;
            table.GetComponent<UITable>().repositionNow = true;
        }
    }
}
