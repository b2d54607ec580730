/*
 * Client state of one exchange entry, with the used count in Time. Its status rules come from its
 * config row and the player's items.
 */
using System.Collections.Generic;
using NSGameData;

public class ActivityExchangeTypeSubItem
{
    string cfgId;
    int time;
    bool isrefresh;

    public string CfgId
    {
        get { return cfgId; }
        set { cfgId = value; }
    }

    public int Time
    {
        get { return time; }
        set { time = value; }
    }

    public bool Isrefresh
    {
        get { return isrefresh; }
        set { isrefresh = value; }
    }

    public ActivityExchangeTypeSubCfg Cfg
    {
        get
        {
            ActivityExchangeTypeSubCfg cfg = ActivityExchangeTypeSubCfgHelper.instance.GetCfg(cfgId);
            // A missing row is logged and replaced with an empty config, so this property never
            // returns null.
            if (cfg==null)
            {
                GameDebug.LogError(string.Format("ActivityExchangeTypeSubCfgHelper 读取不到id ：{0}的数据。。", cfgId));
                return new ActivityExchangeTypeSubCfg();
            }
            return cfg;
        }
    }

    public ActivityStatus CalStatus()
    {
        // The limit is checked first: once time reaches Cfg.Time the entry is Finish even if the
        // items suffice, for example time 2 with a limit of 2. Otherwise CanTake requires every
        // required count to be owned.
        if (!ExchangeTimeNotMax())
        {
            return ActivityStatus.Finish;
        }

        if (ExchangeNeedEnough())
        {
            return ActivityStatus.CanTake;
        }

        return ActivityStatus.ConditionNotMatch;
    }

    public bool ExchangeTimeNotMax()
    {
        if (Cfg!=null)
        {
            return time < Cfg.Time;
        }
        GameDebug.LogError(string.Format("ActivityExchangeTypeSubCfgHelper 读取不到id ：{0}的数据。。", cfgId));
        return false;
    }


    public bool ExchangeNeedEnough()
    {
        bool enough = true;
        List<ActivityCfgGoods> need = Cfg.GetExchangeNeed();

        for (int i = 0; i < need.Count; i++)
        {
            int cloudCount = NSGameData.GameData.Instance.GetItemCountByModelId(need[i].GoodsId);
            if (cloudCount<need[i].GoodsCount)
            {
                enough = false;
            }
        }

        return enough;
    }
}
