/*
 * Draws one row of the score ranking list. bindElement caches the row's title sprite, rank label,
 * portrait, career sign, name and score label, and must run before showItem. showItem hides the
 * row for null data; otherwise it fills the widgets and, when the row belongs to the logged-in
 * role, records the rank in UnendingWarLogic.myRanking as a side effect.
 */
using UnityEngine;
using GameFramework;
using magicSecret;

public class UIMagicFamIntegralRankingItem : MonoBehaviour
{
    UISprite designationSprite; //称号
    UILabel rankingLabel;       // 排名
    UITexture headTexture;
    UISprite roleProfession;    // 职业图标
    UILabel roleName;           // 玩家名称
    UILabel integralLabel;      // 积分
    Transform me;

    public UIMagicFamIntegralRankingItem() { }

    public void bindElement()
    {
        me = this.transform;
        designationSprite = me.Find("Title").GetComponent<UISprite>();
        rankingLabel = me.Find("Label").GetComponent<UILabel>();
        headTexture = me.Find("head/Texture").GetComponent<UITexture>();
        roleProfession = me.Find("head/icon").GetComponent<UISprite>();
        roleName = me.Find("name").GetComponent<UILabel>();
        integralLabel = me.Find("MyIntegral").GetComponent<UILabel>();
    }

    public void showItem(int ranking, MSScoreRankItem data)
    {
        if (data == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);

        MSScoreRankItem _data = data;

        // The ranking view passes i+1 for list index i, so the first row records rank 1; the value
        // is stored exactly as given.
        if (_data.userId == NSGameData.GameData.MainRole.UserId)
        {
            UnendingWarLogic.myRanking = ranking;
        }

        designationSprite.spriteName = _data.title;
        rankingLabel.text = "" + ranking;
        headTexture.mainTexture = SpriteUtil.GetHeadImageTexture(_data.headImage);
        string JobSprite = string.Empty;

        // Same career mapping as the team summary: 1 to 4 choose their own sprite, and anything
        // else shows the career-1 sign.
        switch (_data.job)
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
        roleProfession.spriteName = JobSprite;
        roleName.text = _data.userName;
        integralLabel.text = "" + _data.totalScore;
    }
}
