/*
 * Drives one row of the arena score-reward list: the threshold score, up to four reward icons and
 * a claim button. Awake binds the children and pre-creates hidden icons, and SetData fills them
 * from a config entry. UpdateItem or Reset then switch the row between not reached, claimable and
 * claimed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Arena;
using UnityEngine;
using Object = System.Object;

public class ArenaScoreItem : MonoBehaviour
{
    private UILabel labelScore;
    private Transform parenTransform;
    private GameObject isGetRewardGo;
    private GameObject noGetRewardGo;
    private UIButton rewardBth;
    private GameObject lineGo;
    private GameObject bgGo;
    private bool isFirst;
    private CONFIG_arena.arenaScore scoreData;
    private List<PartItemIcon> goods = new List<PartItemIcon>();
    /// <summary>
    /// Number of icons pre-created in Awake; reward entries beyond the icons actually created are
    /// not shown.
    /// </summary>
    int NUM = 4;

    private void Awake()
    {
        labelScore = gameObject.FindThenScript<UILabel>("Number/Label");
        parenTransform = gameObject.FindCom("Table").transform;
        isGetRewardGo = gameObject.FindCom("Yiwancheng");
        noGetRewardGo = gameObject.FindCom("Shanweidaoda");
        rewardBth = gameObject.FindThenScript<UIButton>("BtnReward");
        lineGo = gameObject.FindCom("Number/Sprite");
        bgGo = gameObject.FindCom("BG");

        EventDelegate.Add(rewardBth.onClick, rewardBtnClick);

        PartItemIcon id;
        // Icons that fail to create are skipped, so goods can end up shorter than NUM.
        for (int i = 0; i < NUM; i++)
        {
            id = PartItemIcon.GetItemIcon(parenTransform, true, true);
            if (id == null)
            {
                continue;
            }
            id.name = "goodItem";
            id.bPressShowTip = true;
            id.gameObject.SetActive(false);
            goods.Add(id);
            id.transform.localScale = new Vector3(0.8f,0.8f,0.8f);
        }
    }
    
    /// <summary>
    /// The reward string holds comma-separated id_num pairs, and pair i fills icon i. Example:
    /// "10_3,20_1" shows icon 0 as item 10 with 3 and icon 1 as item 20 with 1. An icon is made
    /// visible even when its pair fails to parse, but SetData runs only when both parts parse.
    /// </summary>
    void parseReward(string str)
    {
        string[] strs = str.Split(',');
        int count = goods != null ? goods.Count : 0;
        string[] tStr;
        int id, num;
        PartItemIcon item;
        for (int i = 0, max = strs.Count(); i < max; i++)
        {
            tStr = strs[i].Split('_');
            if (i >= count)
            {
                continue;
            }
            item = goods[i];
            if (item == null)
            {
                continue;
            }
            item.gameObject.SetActive(true);
            if (int.TryParse(tStr[0], out id) && int.TryParse(tStr[1], out num))
            {
                item.SetData(id, num);
            }
        }
    }

    /// <summary>
    /// Puts the row back into the not-reached state before UpdateItem decides its real state.
    /// </summary>
    public void Reset()
    {
        lineGo.SetActive(false);
        isGetRewardGo.SetActive(false);
        rewardBth.gameObject.SetActive(false);
        noGetRewardGo.SetActive(true);
    }

    /// <summary>
    /// Stores the key in ArenaEmbattleLogic.ScoreId before sending the claim request; does nothing
    /// until SetData has run.
    /// </summary>
    private void rewardBtnClick()
    {
        if (scoreData != null)
        {
            ArenaEmbattleLogic.ScoreId = scoreData.key;
            NetMsg_Arena.SendMsgArenaScoreReward(scoreData.key);
        }
    }

    public CONFIG_arena.arenaScore GetData()
    {
        return scoreData;
    }

    public void SetData(CONFIG_arena.arenaScore score, bool First)
    {
        isFirst = First;
        scoreData = score;
        parseReward(score.reward);
        labelScore.text = score.score.ToString();
        // Alternate-row background: key 3 gives 3 % 2 = 1 and shows it, key 4 hides it, and
        // negative odd keys give -1 and hide it too.
        bgGo.SetActive(score.key % 2 > 0);
    }

    /// <summary>
    /// For a reached threshold, isReward true shows the claim button and false shows the claimed
    /// marker. The not-reached marker is hidden either way, and the connecting line appears on
    /// every row except the first.
    /// </summary>
    public void UpdateItem(int id, bool isReward)
    {
        rewardBth.gameObject.SetActive(isReward);
        isGetRewardGo.SetActive(!isReward);
        noGetRewardGo.SetActive(false);
        if (!isFirst)
        {
            lineGo.SetActive(true);
        }
    }
}
