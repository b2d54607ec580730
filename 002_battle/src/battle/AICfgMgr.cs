/*
 * Stateless singleton that filters the monsterAI config table by AI group id.
 */
using System.Collections.Generic;
using CONFIG_battle;

namespace battle
{
		public class AICfgMgr
		{

			public AICfgMgr() {}
			private static readonly AICfgMgr instance = new AICfgMgr();

			public static AICfgMgr Instance {
					get {
							return instance;
					}	
			}
		
		
		/// <summary>
		/// Scans every monsterAI key on each call and returns a new list in key order; an unmatched
		/// id yields an empty list, not null.
		/// </summary>
		public List<monsterAI> GetByGroupId(int aigroupId)
		{
            List<monsterAI> resultList = new List<monsterAI>();
            foreach (string key in monsterAI.Keys())
			{
				monsterAI cfg = monsterAI.GetByKey(key);
				if (cfg.groupId == aigroupId)
				{
					resultList.Add(cfg);
				}
			}
			return resultList;
		}
		  
	
	}
}
