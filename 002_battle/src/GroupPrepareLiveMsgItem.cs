/*
 * Fills one row of the prepare screen's rank list from a GCompMixRankSyn entry.
 */
using groupCompetition;
using NSGameData;
using UnityEngine;

public class GroupPrepareLiveMsgItem : MonoBehaviour {

	private UILabel labelRank;
	private UISprite spriteRank;
	private UILabel labelName;
	private UILabel labelScore;
	private UILabel labelKill;
	private UILabel labelContinueWin;
    private GameObject meGO;
    
    public void Init()
	{
		// Each field is bound to the child name given here, not to a child matching the field's
		// own name, so the prefab's child names must stay as written.
		labelRank = gameObject.FindCom("RankLabel").GetComponent<UILabel>();
		spriteRank = gameObject.FindCom("RankSprite").GetComponent<UISprite>();
		labelName = gameObject.FindCom("Fighting").GetComponent<UILabel>();
		labelScore = gameObject.FindCom("GroupPoint").GetComponent<UILabel>();
		labelKill = gameObject.FindCom("CurrentStreak").GetComponent<UILabel>();
		labelContinueWin = gameObject.FindCom("PersonalPoint").GetComponent<UILabel>();
        meGO = gameObject.FindCom("Own");
    }

	public void UpdateView(GCompMixRankSyn rankInfo,int index)
	{
        // An empty sprite name makes the rank a numeric label; otherwise the sprite replaces the
        // label. For example, rank 7 with no sprite shows "7".
        string spriteName = GCompUtil.RankTop3SpriteName2(rankInfo.Rank);
		if(string.IsNullOrEmpty(spriteName))
		{
			labelRank.gameObject.SetActive (true);
			spriteRank.gameObject.SetActive (false);
			labelRank.text = rankInfo.Rank+"";
		}else{
			labelRank.gameObject.SetActive (false);
			spriteRank.gameObject.SetActive (true);
			spriteRank.spriteName = spriteName;
		}

		labelName.text = rankInfo.UserName;
		labelScore.text = rankInfo.Score+"";
		labelKill.text = rankInfo.Kill+"";
		labelContinueWin.text = rankInfo.ContinueWin+"";

        // The own-row marker shows only when this row belongs to the main role and sits at index
        // 0.
        meGO.SetActive(rankInfo.UserId.Equals(GameData.MainRole.UserId) && index == 0);
    }
}
