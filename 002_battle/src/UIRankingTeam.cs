/*
 * Draws the lineup rows of a ranking response. Up to three team objects, "team1" to "team3", are
 * filled from teamData, and each team has up to four hero slots plus a magic slot. Slots with no
 * data are hidden. The rank type from the response is kept in a field so SetTeam can choose
 * whether to show the team background. After filling, RepositionTable queues the layout refreshes
 * with AsynUITask.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UIRankingTeam
{
    private GameObject teamGridGo;
    private eRankingType rankType;
    public UIRankingTeam(GameObject mTeamGo)
    {
        teamGridGo = mTeamGo;
    }

    public void UpdateTeamList(RankService.MsgRankResponse response)
    {
        // rankType has to be stored before SetTeam runs, because SetTeam reads it to decide on
        // teamBg.
        rankType = (eRankingType)response.rankType;
        for (var i = 0; i < 3; i++)
        {
            GameObject teamGo = teamGridGo.transform.Find("team" + (i + 1)).gameObject;
            // A null teamData hides all three rows. Entries beyond the third are never shown.
            if (response.baseRankInfo.teamData != null && i < response.baseRankInfo.teamData.Count)
            {
                SetTeam(teamGo, response.baseRankInfo.teamData[i]);
                teamGo.SetActive(true);
            }
            else
            {
                teamGo.SetActive(false);
            }
        }
        RepositionTable();
    }

    /// <summary>
    /// The actions are queued innermost first: the hero grids, then each team table, then the outer
    /// grid. Each outer layout therefore comes after the layouts of its children.
    /// </summary>
    private void RepositionTable()
    {
        List<Action> actionList = new List<Action>();
        actionList.Add(delegate ()
        {
            //刷新Hero
            for (var j = 0; j < 3; j++)
            {
                GameObject teamGo = teamGridGo.transform.Find("team" + (j + 1)).gameObject;
                teamGo.transform.Find("heros").GetComponent<UIGrid>().repositionNow = true;
            }
        });
        actionList.Add(delegate ()
        {
            //刷新team
            for (var j = 0; j < 3; j++)
            {
                GameObject teamGo = teamGridGo.transform.Find("team" + (j + 1)).gameObject;
                teamGo.GetComponent<UITable>().repositionNow = true;
            }
        });
        actionList.Add(delegate ()
        {
            teamGridGo.GetComponent<UIGrid>().repositionNow = true;
        });
        MultiTasks.AsynUITask.Run(actionList);
    }

    private void SetTeam(GameObject teamGo, RankService.RankingTeamData teamData)
    {
        for (var i = 0; i < 4; i++)
        {
            GameObject heroGo = teamGo.transform.Find("heros/hero" + (i + 1)).gameObject;

            // Hero entries beyond the fourth are ignored, and unused slots are hidden.
            if (i < teamData.heroList.Count)
            {
                setHero(heroGo, teamData.heroList[i]);
                heroGo.SetActive(true);
            }
            else
            {
                heroGo.SetActive(false);
            }
        }

        GameObject magicGo = teamGo.transform.Find("heros/magic").gameObject;
        setMagic(magicGo, teamData.magicData);

        // teamBg is hidden only for TEAM_FIGHTING_ALL and AREN and shown for every other type.
        if (rankType == eRankingType.TEAM_FIGHTING_ALL || rankType == eRankingType.AREN)
        {
            teamGo.transform.Find("teamBg").gameObject.SetActive(false);
        }
        else
        {
            teamGo.transform.Find("teamBg").gameObject.SetActive(true);
        }
    }

    private void setHero(GameObject heroGo, RankService.RankingHeroData heroData)
    {
        GameUtil.LoadHeadIcon(heroGo.FindCom("head"), heroData.heroHead);
        heroGo.transform.Find("quality").GetComponent<UISprite>().spriteName = SpriteUtil.GetHeroQuality(heroData.quality);
        heroGo.transform.Find("level").GetComponent<UILabel>().text = heroData.level.ToString();

        
        var stars = heroGo.FindThenScript<UIGrid>("stars");
        // starLevel is passed as both star arguments.
        PartStar.UpdateStarShow(stars, heroData.starLevel, heroData.starLevel);
    }
    private void setMagic(GameObject magicGo, RankService.RankingMagicData magicData)
    {
        // Without magic data or an image the slot is left untouched and keeps whatever it showed
        // before.
        if (magicData != null && magicData.magicImage != null)
        {
            GameUtil.SetAtlas(magicGo.FindCom("head"), magicData.magicImage);
            UILabel magicLevel = magicGo.transform.FindChild("Level").GetComponent<UILabel>();
            string str = magicLevel.text;
            // The label is kept up to and including its last '.' and the level is appended. For
            // example, "Lv.3" with level 5 becomes "Lv.5". A label with no dot is replaced by the
            // bare number.
            if (str.Contains("."))
            {
                str = str.Remove(str.LastIndexOf(".") + 1);

                magicLevel.text = str + magicData.magicLevel;
            }
            else
            {
                magicLevel.text = magicData.magicLevel.ToString();
            }
        }
    }
}
