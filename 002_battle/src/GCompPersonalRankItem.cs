/*
 * Binds one personal ranking row to its widgets and fills it from a server rank entry. Init must
 * run once before UpdateView, and GetRankSpriteName decides whether the rank appears as a sprite
 * or as text.
 */
using UnityEngine;
using groupCompetition;
using NSGameData;

public class GCompPersonalRankItem : MonoBehaviour
{    
    private UISprite spriteRank;
    private UILabel labelRank;
    private UILabel labelGroup;
    private UILabel labelUserName;
    private UITexture texUserIcon;
    private UILabel labelValue;
    private GameObject meGO;
        
    public void Init()
    {
        spriteRank = gameObject.FindCom("RankSign").GetComponent<UISprite>();
        labelRank = gameObject.FindCom("RankLabel").GetComponent<UILabel>();
        labelGroup = gameObject.FindCom("Group").GetComponent<UILabel>();
        labelUserName = gameObject.FindCom("Head/Name").GetComponent<UILabel>();
        texUserIcon = gameObject.FindCom("Head/icon").GetComponent<UITexture>(); 
        labelValue = gameObject.FindCom("PersonalPoint").GetComponent<UILabel>();
        meGO = gameObject.FindCom("Own");
    }

    public void UpdateView(GCompRankItem rankItem, int index)
    {
        labelGroup.text = rankItem.groupName;
        labelUserName.text = rankItem.userName;
        labelValue.text = rankItem.value.ToString();

        string spriteName = GetRankSpriteName(rankItem.rank);
        // No sprite name means the rank is outside 1 to 3: rank 7 shows "7", and rank 0 shows a
        // config text looked up by key instead of a number.
        if (string.IsNullOrEmpty(spriteName))
        {
            spriteRank.gameObject.SetActive(false);
            labelRank.gameObject.SetActive(true);
            labelRank.text = rankItem.rank != 0 ? rankItem.rank.ToString() : ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("295").Text;
        }
        else
        {
            spriteRank.spriteName = spriteName;
            spriteRank.gameObject.SetActive(true);
            labelRank.gameObject.SetActive(false);
        }
        texUserIcon.mainTexture = GCompUtil.LoadPlayerHeadIcon(rankItem.headImage);
        // Marks the row that belongs to the logged-in player by comparing user IDs.
        meGO.SetActive(rankItem.userId.Equals(GameData.MainRole.UserId));
    }

    /// <summary>
    /// Maps ranks 1, 2 and 3 to their sprite names; every other rank, including 0 and negatives,
    /// gives an empty string.
    /// </summary>
    private string GetRankSpriteName(int rank)
    {
        if (rank == 1)
            return "font_1st";
        if (rank == 2)
            return "font_2nd";
        if (rank == 3)
            return "font_3rd";
        return string.Empty;
    }

}
