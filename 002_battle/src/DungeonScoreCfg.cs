/*
 * Holds one score-reward row: bonus id, score, reward text, and a background colour kept both as
 * text and as a parsed Color.
 */
using UnityEngine;

public class DungeonScoreCfg {

    private int bonusId;
    private int score;
    private string reward;
    //使用文本
    public string frontBgColor;
    /// <summary>
    /// DungeonScoreCfgHelper.ReLoad fills this from frontBgColor; until then it stays at the
    /// default Color.
    /// </summary>
    public Color parsedFrontBgColor;

    public DungeonScoreCfg() {

    }

    public int BonusId {
        get { return bonusId; }
    }

    public int Score {
        get { return score; }
    }

    public string Reward {
        get { return reward; }
    }
}
