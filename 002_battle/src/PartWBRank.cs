/*
 * Displays one row of the world boss damage ranking: player name, damage with its share of a total
 * HP, and rank. The top three ranks use a sprite and lower ranks use a number label. Awake binds
 * the child widgets by name. GetPrefab loads the row prefab that the ranking grid instantiates,
 * and UpdateItem fills one row per entry.
 */
using GameFramework;
using UnityEngine;

public class PartWBRank : MonoBehaviour
{
    //玩家图标信息
    const string roleNamePath = "Name";
    const string roleDamagePath = "Damage";
    const string rankSpritePath = "RankingSprite";
    const string rankIndexPath = "Ranking";

    const string prefabPath = "Assets/UIPrefab/MainCity/WorldBoss/Part_WBRank.prefab";

    UILabel m_RoleName;
    UILabel m_RoleDamage;
    UISprite m_RankSprite;
    UILabel m_RankIndex;

    private void Awake()
    {
        BindElement();
    }

    void BindElement()
    {
        m_RoleName = gameObject.FindThenScript<UILabel>(roleNamePath);
        m_RoleDamage = gameObject.FindThenScript<UILabel>(roleDamagePath);
        m_RankSprite = gameObject.FindThenScript<UISprite>(rankSpritePath);
        m_RankIndex = gameObject.FindThenScript<UILabel>(rankIndexPath);
    }

    public static GameObject GetPrefab()
    {
        return (GameObject)AssetManager.Instance.LoadRes(prefabPath, typeof(GameObject),false);
    }

    public void UpdateItem(IHurtData data, int index, long totalHP)
    {
        // A total HP of zero or less leaves the row untouched, so the percentage below never
        // divides by it.
        if (totalHP <= 0)
        {
            GameDebug.Log("服务器发送的上一个世界boss总HP小于0");
            return;
        }

        // index is zero-based. Indexes 0 to 2 show sprites named "1" to "3", and index 3 shows the
        // label "4".
        if (index > 2)
        {
            m_RankIndex.gameObject.SetActive(true);
            m_RankSprite.gameObject.SetActive(false);
            m_RankIndex.text = (index + 1).ToString();
        }
        else
        {
            m_RankIndex.gameObject.SetActive(false);
            m_RankSprite.gameObject.SetActive(true);
            m_RankSprite.spriteName = (index + 1).ToString();
        }

        m_RoleName.text = data.GetRoleName();
        // Damage 2500 against totalHP 10000 gives 0.25, which the P format prints as 25.00% in the
        // current culture's style.
        var percent = ((double)data.GetRoleDamage() / (double)totalHP);
        m_RoleDamage.text = WBMainViewLogic.GetTenThousandStr(data.GetRoleDamage()) + "(" + string.Format("{0:P}", percent) + ")" ;
    }


}
