/*
 * Prepares the battle scene at start: it initializes statistics, attaches a BattleMgr to this
 * object and copies the battle mode from BattleInfo.
 */
using UnityEngine;
using battle;

public class Scene_Battle : MonoBehaviour 
{
    public eBattleMode battleMode;

    // Use this for initialization
    void Start() 
    {
        StatisticsData.instance.Init();
        this.gameObject.AddComponent<BattleMgr>();
        battleMode = BattleInfo.Instance.battleMode;



    }
	
	
}
