/*
 * Shows a team leader's summary: bineElement caches the portrait, VIP label, career sign and name
 * label, and updateInfo, which needs those cached fields, fills them from a TeamInfo.
 */
using UnityEngine;

public class MainRoleInfo : MonoBehaviour
{
    UITexture icon;
    UILabel vipLevel;
    UISprite profession;
    UILabel nameLabel;
    Transform me;
    public void bineElement()
    {
        me = this.transform;
        icon = me.Find("Texture").GetComponent<UITexture>();
        vipLevel = me.Find("vip/Label").GetComponent<UILabel>();
        profession = me.Find("sign").GetComponent<UISprite>();
        nameLabel = me.Find("name").GetComponent<UILabel>();
    }

    public void updateInfo(MagicFamTeamInfo.TeamInfo info)
    {
        string JobSprite = string.Empty;

        int type = info.Career;

        // Careers 1 to 4 each pick their own sign sprite; any other value, including 0, falls back
        // to the career-1 sprite.
        switch (type)
        {
            case 1:
                JobSprite = "JiaoBiao_LiShi_01";
                break;
            case 2:
                JobSprite = "JiaoBiao_Xingzhe_01";
                break;
            case 3:
                JobSprite = "JiaoBiao_FuShi_01";
                break;
            case 4:
                JobSprite = "JiaoBiao_JiSi_01";
                break;
            default:
                JobSprite = "JiaoBiao_LiShi_01";
                break;
        }
        profession.spriteName = JobSprite;

        icon.mainTexture = SpriteUtil.GetHeadImageTexture(info.HeadId);
        vipLevel.text = "" + info.Vip;
        nameLabel.text = info.Name;
    }
}
