/*
 * Holds the synced player record list as a lazily created singleton, fed by Syn and replaced on
 * logout. The first record is treated as the current player's data. MagicFamChapterDataHolder
 * reads it through getFirstData for MaxStageID. getTotalIntegral turns its scores into one total.
 */
using System.Collections.Generic;
using UIEventSystem;
using UnityEngine;

/// <summary>
/// 勋章个人数据-伏魔录
/// </summary>
public class MagicFamDataHolder
{
    private static MagicFamDataHolder _instance = null;

    private SynDataListHolder<UserMagicSecretData> UserdataListHolder = new SynDataListHolder<UserMagicSecretData>();


    private MagicFamDataHolder()
    {
        UIEventMgr.Register(Main.GameMainEvent.OnLogout.ToString(), (arg1, msg) =>
        {
            UserdataListHolder = new SynDataListHolder<UserMagicSecretData>();
        }
       );
    }

    public static MagicFamDataHolder Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new MagicFamDataHolder();
            }

            return _instance;
        }
    }

    public bool Syn(DataSyn.MsgDataSyn msgDataSyn)
    {
        return UserdataListHolder.Syn(msgDataSyn);
    }

    public UserMagicSecretData getFirstData()
    {
        List<UserMagicSecretData> temp = UserdataListHolder.getItemList();
        if (temp != null && temp.Count != 0)
        {
            return temp[0];
        }
        else
        {
            return null;
        }
    }

    
    /// <summary>
    /// 玩家总的勋章积分
    /// </summary>
    public int getTotalIntegral()
    {
        UserMagicSecretData data = getFirstData();
        // The total is 8% of HistoryScore, cut down to an int, plus TodayScore. For example, 1012
        // gives 80.96, cut to 80, and adding TodayScore 50 gives 130.
        return (int)(data.HistoryScore * 0.08) + data.TodayScore;
    }

}
