/*
 * Singleton record of the boss being fought. RBPartBossItem fills in the template id, server id
 * and remaining HP when fight is clicked, then stores the UUIDs of the heroes sent into battle
 * once the embattle reply arrives. BossServerId is read back by the same item for the embattle
 * request and as the battle's enemy id.
 */
using UnityEngine;
using System.Collections.Generic;
using GameFramework;

public class RBModulesData
{

    private string bossModelId ;
    private string bossServerId;
    private long bossRemainBlood;
    private List<string> fightHerosID;
    public List<string> FightHerosID
    {

        get { return fightHerosID; }
    }

    public static RBModulesData Instance()
    {

        return SingletonPool.Get<RBModulesData>();
    }

    public void SetFightHeros(List<string> heros)
    {

        // Keeps the caller's list by reference.
        fightHerosID = heros;
    }

    public void SetModuleBossId(string modelId,string bossId,long blood)
    {

        bossModelId = modelId;
        bossServerId = bossId;
        bossRemainBlood = blood;
    }

   

    public RBModulesData GetCurData()
    {

        return this;
    }


    public string BossModelId
    {
        get
        {


            return bossModelId;
        }

    }

    public string BossServerId
    {
        get
        {

            return bossServerId;
        }
    }

    public long BossRemainBlood
    {
        get
        {

            return bossRemainBlood;
        }
    }
}
