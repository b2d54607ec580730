/*
 * One row of the battle log. It picks a title template by whether the hit was final, then fills
 * the content template with the boss name and the damage.
 */
using UnityEngine;

public class RBPartCrusadeDetailItem : MonoBehaviour {
    private UILabel m_TitleLabel;
    private UILabel m_ContentLabel;
    /// <summary>
    /// Templates are read once for each component when it is created. The titles take the player
    /// name as {0}; the content takes the boss name as {0} and the damage as {1}.
    /// </summary>
    private string m_CrusadeDes1 = CodeChineseHelper.instance.GetCfg("732").Text;
    private string m_CrusadeDes2 = CodeChineseHelper.instance.GetCfg("733").Text;
    private string m_CrusadeDes3 = CodeChineseHelper.instance.GetCfg("734").Text;

    private void Awake()
    {
        var root = gameObject;
        m_TitleLabel = root.FindThenScript<UILabel>("Name");
        m_ContentLabel = root.FindThenScript<UILabel>("Harm");
    }

    public void ShowItem(BattleNewsData data,string bossname)
    {
        bool hitFinal = data.FinalHit;
        string playerName = data.PlayerName;
        long damage = data.Damage;
        string monsterName = bossname;
        if (hitFinal)
        {
            m_TitleLabel.text = string.Format(m_CrusadeDes1, playerName);
        }
        else
        {
            m_TitleLabel.text = string.Format(m_CrusadeDes2, playerName);
        }
        m_ContentLabel.text = string.Format(m_CrusadeDes3, monsterName, damage);
    }
}
