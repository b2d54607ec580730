/*
 * Spawns an energy visual for each eligible enemy unit, ticks every live visual each frame and
 * drops finished ones; ClearMagicEnergyList destroys whatever is still alive and empties the list.
 */
using System.Collections.Generic;

using UnityEngine;

using battle;

public class UIEnemy
{
	private List<UIMagicEnergy> m_MaigcEnergyList = new List<UIMagicEnergy>();

	public void SpurtMagicEnergy(Character unit)
	{
		if (!battle.UIBattleMgr.instance.IsUIBattleEnable || unit.IsHide)
		{
			return;
		}
		Character mainPlayer = battle.PlayerMgr.Instance.GetMainPlayer();
		if (mainPlayer == null || mainPlayer.IsDie())
		{
			return;
		}
		if (unit.m_playerCamp != BattleCommon.ePlayerCamp.Enemy)
		{
			return;
		}
		UIMagicEnergy uimagicEnergy = new UIMagicEnergy();
		uimagicEnergy.ShowEnergy(unit);
		this.m_MaigcEnergyList.Add(uimagicEnergy);
	}

	public void OnUpdate()
	{
		UIMagicEnergy uimagicEnergy = null;
		// At most one finished entry, the last one found in this pass, is removed per call; any
		// other finished entries are removed on later calls.
		for (int i = 0; i < this.m_MaigcEnergyList.Count; i++)
		{
			this.m_MaigcEnergyList[i].OnUpdate();
			if (this.m_MaigcEnergyList[i].m_Finish)
			{
				uimagicEnergy = this.m_MaigcEnergyList[i];
			}
		}
		if (uimagicEnergy != null)
		{
			this.m_MaigcEnergyList.Remove(uimagicEnergy);
		}
	}

	public void ClearMagicEnergyList()
	{
		for (int i = 0; i < this.m_MaigcEnergyList.Count; i++)
		{
			this.m_MaigcEnergyList[i].Destroy();
		}
		this.m_MaigcEnergyList.Clear();
	}
}
