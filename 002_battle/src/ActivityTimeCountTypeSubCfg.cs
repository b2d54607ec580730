/*
 * Holds one row of the per-tier table, with a helper that loads the rows. Each row names its
 * activity through ParentCfg. It holds the count the timer runs down for that tier, the gift id
 * whose rewards the tier grants, and push settings. IsPush is true only when the stored value is
 * exactly 1.
 */
using GameFramework;

public class ActivityTimeCountTypeSubCfgHelper : ICfgHelper<ActivityTimeCountTypeSubCfgHelper, ActivityTimeCountTypeSubCfg>
{
    public override void ReLoad()
    {
        #region
        LoadByPath(ConfigMgr.instance.m_ActivityTimeCountTypeSubCfg);
        #endregion
    }
}

public class ActivityTimeCountTypeSubCfg
{
    int parentCfg;
    int id;
    string title;
    int count;
    string giftId;
    int isPush;
    string pushPath;
    int pushTimeDec;
    string pushGiftId;

    public bool IsPush
    {
        get { return isPush == 1; }
    }

    public string PushPath
    {
        get { return pushPath; }
    }

    public int PushTimeDec
    {
        get { return pushTimeDec; }
    }

    public string PushGiftId
    {
        get { return pushGiftId; }
    }

    public string GiftId
    {
        get { return giftId; }
    }

    public int Count
    {
        get { return count; }
    }

    public string Title
    {
        get { return title; }
    }

    public int ParentCfg
    {
        get { return parentCfg; }
    }

    public int Id
    {
        get { return id; }
    }
}
