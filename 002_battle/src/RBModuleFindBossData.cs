/*
 * Singleton store, obtained through SingletonPool, of the challenge counts the boss list shows and
 * a boss model id; it keeps only what its setters give it.
 */
using UnityEngine;
using GameFramework;

public class RBModuleFindBossData
{
    string bossModelId;
    int totalCount ;
    int remainCount ;
    public int TotalCount {

        get { return totalCount; }
    }

    public int RemainCount
    {

        get
        {

            return remainCount;
        }

    }
    public string BossModelId
    {
        get{


            return bossModelId;
        }

    }

    public static RBModuleFindBossData Instance()
    {

        return SingletonPool.Get<RBModuleFindBossData>();
    }


    public void SetModuleFindBossId(string modelId)
    {

        bossModelId = modelId;
    }
    public void ClearFindBossData()
    {

        bossModelId = null;
    }

    public RBModuleFindBossData GetCurData()
    {

        return this;
    }

    /// <summary>
    /// RBMainViewData reads TotalCount and RemainCount on every access, so new counts appear at the
    /// next Fire.
    /// </summary>
    public void SetChallengeCount(int total,int remain)
    {

        totalCount = total;
        remainCount = remain;
    }
}
