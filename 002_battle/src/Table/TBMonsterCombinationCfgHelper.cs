/*
 * Loads the monster combination table and searches it by Id in GetAllCfg order.
 */
namespace Table
{
	public class TBMonsterCombinationCfgHelper : ICfgHelper<TBMonsterCombinationCfgHelper, TBMonsterCombinationCfg>
	{
		public override void ReLoad()
		{
			this.LoadByPath(ConfigMgr.instance.m_TeamBattleMonsterCombinationCfg);
		}
		/// <summary>
		/// Counts the rows whose Id matches: three rows with Id "m1" give 3, and an unknown id
		/// gives 0.
		/// </summary>
		public int GetTotalWave(string monsterId)
		{
			int totalWave =0;
			System.Collections.Generic.List<TBMonsterCombinationCfg> allMonsterCfg =GetAllCfg();
			foreach (TBMonsterCombinationCfg item in allMonsterCfg)
			{
				if (item.Id ==monsterId)
				{
					totalWave++;
				}
			}
			return totalWave;
		}


		/// <summary>
		/// Returns the first matching row, or logs an error and returns null.
		/// </summary>
		public TBMonsterCombinationCfg GetCfgByMonsterID(string monsterId)
		{
			System.Collections.Generic.List<TBMonsterCombinationCfg> allMonsterCfg =GetAllCfg();
			foreach (TBMonsterCombinationCfg item in allMonsterCfg)
			{
				if (item.Id ==monsterId)
				{
					return item;
				}
			}
			GameDebug.LogError(string.Format("不存在怪物id为{0}的数据，，。",monsterId));
			return null;
		}
	}
}
