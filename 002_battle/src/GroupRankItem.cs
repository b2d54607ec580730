/*
 * One row of the guild ranking list. Awake finds the child widgets once. UpdateItem shows the
 * rank: places 1 to 3 get a medal sprite, and other places show the number in a label with the
 * sprite hidden. It then fills the name, level, experience and member count, and loads the guild
 * icon through GroupUtil.
 */
using UnityEngine;
using groupproto;


/// <summary>
/// 工会排名的子项
/// </summary>
public class GroupRankItem : MonoBehaviour
{
    private UISprite rankSprite;
    private UILabel rankLabel;
    private GameObject IconGo;
    private UILabel nameLabel;
    private UILabel levLabel;
    private UILabel expLabel;
    private UILabel numLabel;

    private void Awake()
    {
        GameObject go = this.gameObject;
        rankSprite = go.FindThenScript<UISprite>("PaiMing/Ming_1");
        rankLabel = go.FindThenScript<UILabel>("PaiMing/Ming_2");

        nameLabel = go.FindThenScript<UILabel>("Label");
        levLabel = go.FindThenScript<UILabel>("Label1/Label");
        expLabel = go.FindThenScript<UILabel>("Label2/Label");
        numLabel = go.FindThenScript<UILabel>("Label3/Label");

        IconGo = go.FindCom("Head/IconGo");
    }

    public void UpdateItem(GroupRankEntryInfo info)
    {
        // Ranks of 0 or below also enter this branch. They match none of the three cases, so
        // spriteName stays empty.
        if (info.rankIndex <= 3)
        {
            string spriteName = string.Empty;
            if (info.rankIndex == 1)
            {
                spriteName = "font_1st";
            }
            else if (info.rankIndex == 2)
            {
                spriteName = "font_2nd";
            }
            else if (info.rankIndex == 3)
            {
                spriteName = "font_3rd";
            }

            if (!string.IsNullOrEmpty(spriteName))
            {
                // Medal ranks show the sprite and hide the number label.
                rankSprite.spriteName = spriteName;
                GameObject spritePre = rankSprite.gameObject;
                spritePre.SetVisible(true);

                GameObject labelPre = rankLabel.gameObject;
                labelPre.SetVisible(false);
            }
            else
            {
                // Reached only for rankIndex 0 or below, which then shows as a plain number, for
                // example "0".
                rankSprite.spriteName = string.Empty;
                GameObject spritePre = rankSprite.gameObject;
                spritePre.SetVisible(false);

                GameObject labelPre = rankLabel.gameObject;
                labelPre.SetVisible(true);
                rankLabel.text = info.rankIndex.ToString();
            }
        }
        else
        {
            // For example, rankIndex 7 hides the sprite and shows "7".
            GameObject spritePre = rankSprite.gameObject;
            spritePre.SetVisible(false);

            GameObject labelPre = rankLabel.gameObject;
            labelPre.SetVisible(true);
            rankLabel.text = info.rankIndex.ToString();
        }

        nameLabel.text = info.groupName;
        levLabel.text = info.groupLevel.ToString();
        // The UITexture is looked up on every update, not cached in Awake.
        IconGo.GetComponent<UITexture>().mainTexture = GroupUtil.LoadGroupIcon(info.groupIcon);
        expLabel.text = info.groupExp.ToString();
        numLabel.text = info.groupMemberNum.ToString();
    }
}
