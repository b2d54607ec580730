/*
 * When the ready scene wakes, shows the battle-ready view, then checks whether the player is still
 * in death cooldown.
 */
using battle;
using GameFramework;
using UnityEngine;

public class WBReadyStartMono : MonoBehaviour
{
	public WBReadyStartMono () { }

	public void Awake()
	{
        WBData data = WBDataHolder.Instance.Get();
        if (data == null)
        {
            Debug.LogError("世界boss数据为null");
            return;
        }

        Monster monster = battle.MonsterCfgMgr.Instance.GetById(data.MonsterCfgId);
        WBCfg cfg = ICfgHelper<WBCfgHelper, WBCfg>.instance.GetCfg(data.WbcfgId);


		// Saloon setup and boss model placement wait for the ready view to pass in its unit UI
		// parent node.
		WBBattleReadyViewLogic.Instance.Show(
			(GameObject unitUIParentNode) => 
			{ 
				SaloonMgr.InitAfterSceneLoad(unitUIParentNode); 
				WBBuildModelHelper.Instance.SetBossModel(monster.modeId, cfg);
			});

		// Runs after Show, so a cooldown that is still running opens the revive view and grays the
		// camera on scene entry.
		WBReAliveLogic.Instance.checkReAlive();
	}
}
