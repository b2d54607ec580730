/*
 * Binds rank rows to their widgets. GCompGroupRankBattle draws a current score-ranking row,
 * GCompGroupRankChampion draws a past-champion row, and GCompGroupRankItem caches each row's child
 * widgets. The view calls SetRankItem and then UpdateView(index) on each entry, so rankItem must
 * be set first. The same pooled row object can show either kind over time, so each UpdateView sets
 * the visibility of the elements it relies on instead of trusting their earlier state.
 */
using UnityEngine;
using groupCompetition;

public class GCompGroupRankBattle : IGCompGroupRankInfo
{
    private GCompGroupRankItem rankItem;
    private groupCompetition.GCompGroupScoreRankItem groupInfo;

    public groupCompetition.GCompGroupScoreRankItem GroupInfo
    {
        get { return groupInfo; }
        set { groupInfo = value; }
    }

    public void SetRankItem(GCompGroupRankItem rankItem)
    {
        this.rankItem = rankItem;
    }

    /// <summary>
    /// Chooses between an empty slot (groupInfo null) and a filled one; index matters only for the
    /// empty slot, where the rank is index + 1.
    /// </summary>
    public void UpdateView(int index)
    {
        if (groupInfo == null)
        {            
            // Hiding HasGroupInfo also hides its children, including the champion-count label and
            // the group details, so those need no separate reset here.
            this.rankItem.hasGroupInfoGO.SetActive(false);         
            int rank = index + 1;
            rankItem.labelRank.text = rank.ToString();
            // Ranks 1 to 3 show a sprite and higher ranks a number: index 0 gives rank 1 with the
            // sprite shown and the label hidden, and index 4 gives rank 5 with the label "5"
            // shown.
            this.rankItem.labelRank.gameObject.SetActive(rank > 3);

            rankItem.spriteRank.gameObject.SetActive(rank <= 3);
            this.rankItem.spriteRank.spriteName = GCompUtil.RankTop3SpriteName(rank);
        }
        else
        {
            rankItem.waiting.SetActive(false);
            rankItem.hasGroupInfoGO.SetActive(true);
            // Hidden because a champion row may have shown it earlier on this reused item.
            this.rankItem.labelChampionNum.gameObject.SetActive(false);
            // Uses the server's ranking rather than the row index to choose between label and
            // sprite; the sprite name is set even when the sprite stays hidden.
            this.rankItem.labelRank.gameObject.SetActive(groupInfo.ranking > 3);
            this.rankItem.spriteRank.gameObject.SetActive(groupInfo.ranking <= 3);                
            this.rankItem.labelRank.text = groupInfo.ranking.ToString();
            this.rankItem.spriteRank.spriteName = GCompUtil.RankTop3SpriteName((int)groupInfo.ranking);
            this.rankItem.texRankIcon.mainTexture = GroupUtil.LoadGroupIcon(groupInfo.groupIcon);
            // An entry with an empty group name shows dashes in all text fields, with the
            // placeholder in place of the group block.
            if (string.IsNullOrEmpty(groupInfo.groupName))
            {
                this.rankItem.labelGroupName.text = "-";
                this.rankItem.label1.text = "-"; this.rankItem.label2.text = "-"; this.rankItem.label3.text = "-";
                this.rankItem.groupPlaceHodler.SetActive(true);
                this.rankItem.groupGO.SetActive(false);
            }
            else
            {
                this.rankItem.labelGroupName.text = groupInfo.groupName;
                this.rankItem.label1.text = groupInfo.fighting.ToString();
                this.rankItem.label2.text = groupInfo.currentScore.ToString();
                this.rankItem.label3.text = groupInfo.totalScore.ToString();
                this.rankItem.groupPlaceHodler.SetActive(false);
                this.rankItem.groupGO.SetActive(true);
            }
        }
    }
}

public class GCompGroupRankChampion : IGCompGroupRankInfo
{
    private GCompGroupRankItem rankItem;
    private groupCompetition.GCompHistoryChampion groupInfo;

    public groupCompetition.GCompHistoryChampion GroupInfo
    {
        get { return groupInfo; }
        set { groupInfo = value; }
    }

    public void SetRankItem(GCompGroupRankItem rankItem)
    {
        this.rankItem = rankItem;
    }

    /// <summary>
    /// Ignores index: a champion row shows no rank sprite or rank label and shows the session count
    /// instead.
    /// </summary>
    public void UpdateView(int index)
    {
        // 冠军
        rankItem.waiting.SetActive(false);
        rankItem.hasGroupInfoGO.SetActive(true);
        rankItem.spriteRank.gameObject.SetActive(false);
        rankItem.labelRank.gameObject.SetActive(false);
        rankItem.groupPlaceHodler.SetActive(false);
        rankItem.groupGO.SetActive(true);
        rankItem.labelChampionNum.gameObject.SetActive(true);//公会赛届数
        rankItem.labelGroupName.text = groupInfo.groupName;
        // Fills the session number into a format text that is looked up from the config table by
        // key.
        rankItem.labelChampionNum.text = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("530").Text, groupInfo.session);//第{0}届公会赛
        rankItem.label1.text = groupInfo.leaderName;//会长
        var desc = string.Empty;
        // Joins assistant names with newlines and no trailing newline, so names a, b and c appear
        // on three lines; an empty list leaves the label empty.
        for (int i = 0, count = groupInfo.assistantName.Count; i < count; ++i)
        {
            desc += groupInfo.assistantName[i];
            if (i < count - 1)
            {
                desc += "\n";
            }
        }
        rankItem.label2.text = desc; //前三名
        rankItem.label3.text = groupInfo.score.ToString();
        rankItem.texRankIcon.mainTexture = GroupUtil.LoadGroupIcon(groupInfo.groupIconId); 
    }
}

/// <summary>
/// Holds references to a row's child widgets, each found by its path under the row root.
/// </summary>
public class GCompGroupRankItem : MonoBehaviour
{
    public UILabel labelGroupName;
    public UILabel labelChampionNum;
    public UITexture texGroupIcon;
    public UISprite spriteRank;
    public UILabel labelRank;
    public UITexture texRankIcon;    
    public UILabel label1;
    public UILabel label2;
    public UILabel label3;
    public GameObject hasGroupInfoGO;
    public GameObject waiting;
    public GameObject groupPlaceHodler;
    public GameObject groupGO;

    /// <summary>
    /// Must run before any UpdateView on this row, and GetRankItemFromCache calls it right after
    /// adding the component. The paths are relative to the row prefab, so renaming a child in the
    /// prefab means updating the path here.
    /// </summary>
    public void Init()
    {
        labelGroupName = gameObject.FindCom("HasGroupInfo/Group/Name").GetComponent<UILabel>();
        labelChampionNum = gameObject.FindCom("HasGroupInfo/ThePrevious").GetComponent<UILabel>();
        spriteRank = gameObject.FindCom("RankSign").GetComponent<UISprite>();
        labelRank = gameObject.FindCom("RankLabel").GetComponent<UILabel>();
        texRankIcon = gameObject.FindCom("HasGroupInfo/Group/icon").GetComponent<UITexture>();
        label1 = gameObject.FindCom("HasGroupInfo/Fighting").GetComponent<UILabel>();
        label2 = gameObject.FindCom("HasGroupInfo/SinglePoint").GetComponent<UILabel>();
        label3 = gameObject.FindCom("HasGroupInfo/Total").GetComponent<UILabel>();        
        hasGroupInfoGO = gameObject.FindCom("HasGroupInfo");
        waiting = gameObject.FindCom("NoData");
        groupPlaceHodler = gameObject.FindCom("HasGroupInfo/GroupPlaceHolder");
        groupGO = gameObject.FindCom("HasGroupInfo/Group");
    }    
}
