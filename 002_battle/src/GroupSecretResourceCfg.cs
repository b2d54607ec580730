using System;

/// <summary>
/// Config row for one group-secret resource: display assets and text, resource type, time needed,
/// copy id, reward, keys needed to rob it, protect time and level group id. Only ResType can be
/// written; every other value is read-only.
/// </summary>
public class GroupSecretResourceCfg
{
    #region cfg
    int id;
    int gridId;
    String atlas;
    String icon;
    String rewardIcon;
    String resIcon;
    int resType;
    String name;
    String bg;
    int needTime;
    int copyId;
    int reward;
    int robNeedKeyNum;
    int protectTime;
    int levelGroupId;
    String runBg;
    String tips;

    public GroupSecretResourceCfg()
    {
    }

    public String RunBg
    {
        get { return runBg; }
    }

    public String ResIcon
    {
        get { return resIcon; }
    }

    public String RewardIcon
    {
        get { return rewardIcon; }
    }

    public int RobNeedKeyNum
    {
        get { return robNeedKeyNum; }
    }

    public int LevelGroupId
    {
        get { return levelGroupId; }
    }
    public int CopyId
    {
        get { return copyId; }
    }

    public int NeedTime
    {
        get { return needTime; }
    }
    
    public String Bg
    {
        get { return bg; }
    }

    public int Id
    {
        get { return id; }
    }
    public int GridId
    {
        get { return gridId; }
    }

    public String Atlas
    {
        get { return atlas; }
    }

    public String Icon
    {
        get { return icon; }
    }

    public int ResType
    {
        get { return resType; }
        // The only setter in this class. Setting it changes this object for every holder of the
        // reference.
        set { this.resType = value; }
    }

    public String Name
    {
        get { return name; }
    }
    public String Tips
    {
        get { return tips; }
    }

    public int Reward
    {
        get { return reward; }
    }
    
    public int ProtectTime
    {
        get { return protectTime; }
    }
    #endregion
}
