using Common;
using UnityEngine;

namespace battle
{
	/// <summary>
	/// Singleton that fetches Monster records through ICfgHelper. A failed lookup is logged as a
	/// config error and returns null.
	/// </summary>
	public class MonsterCfgMgr
	{
		public MonsterCfgMgr()
		{

		}

		private static readonly MonsterCfgMgr instance = new MonsterCfgMgr();

		public static MonsterCfgMgr Instance
		{
			get
			{
				return instance;
			}
		}

		public Monster GetById(string monsterId)
		{
			Monster m = ICfgHelper<MonsterHelper, Monster>.instance.GetCfg(monsterId);

			if (m == null)
				GameUtil.ConfigErrorLog("ID ERROR:  can not get  MonsterCfg in Assets/Config/battle/monster.json ,  monsterId = " + monsterId, true);

			return m;
		}


		/// <summary>
		/// Model ids map to monster ids by adding the prefix, so model "101" looks up "m_101".
		/// </summary>
		public Monster GetByModelId(string modelId)
		{
			return GetById("m_" + modelId);
		}
	}
}
