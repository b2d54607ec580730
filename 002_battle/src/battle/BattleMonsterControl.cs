/*
 * Builds and serves the enemy waves of a PvE copy from config. InitData reads one Battle row per
 * round, sorts the rows by Index and expands each into up to six BattleMonsterData stored under
 * consecutive keys from 0. It then passes the whole set to DropBoxMgr. Callers walk the waves with
 * a forward-only cursor: GetCurrentMonsterTeamData returns the wave at the cursor,
 * IncrementMonsterTeamIndex advances it and HasNextRound reports whether one is left. Clean must
 * run before InitData is called a second time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameFramework;

namespace battle
{
	public class BattleMonsterControl
	{

		private static BattleMonsterControl instance = new BattleMonsterControl();
		public static BattleMonsterControl Instance
		{
			get
			{
				return instance;
			}
		}

		// 因为字典本身的无序, 所以用List记录序列, 用于战斗

		private List<Battle> _battleDataList = new List<Battle>();
		private int _nextBattleIndex = 0;

		private Dictionary<int, List<BattleMonsterData>> _battleMonsterList = new Dictionary<int, List<BattleMonsterData>>();
		/// <summary>
		/// Sum of monsters over all waves, accumulated by InitData and zeroed by Clean.
		/// </summary>
		private int _totalUnitCount = 0;

		public BattleMonsterControl()
		{
		}

		public void Clean()
		{
			_battleDataList.Clear();
			_nextBattleIndex = 0;

			_battleMonsterList.Clear();
			_totalUnitCount = 0;
		}

		public void InitData()
		{
			int copyId = BattleInfo.Instance.CopyID;
			
			// The copy id is remapped before the row keys are built, so the waves can come from
			// another copy's monster config.
			copyId = CopyCfgHelper.Instance.GetMonsterCopyId(copyId);
			
			int totalRound = BattleInfo.Instance.TotalRound;
			for ( int i = 1; i < totalRound + 1; i++)
			{
				// Row keys are "<copyId>_<round>" for rounds 1 to TotalRound; for copy 1001 with 3
				// rounds the keys are "1001_1", "1001_2" and "1001_3", and rows that are not found
				// are skipped.
				string key = copyId.ToString() + "_" + i.ToString();
				Battle battleData = ICfgHelper<BattleHelper,Battle>.instance.GetCfg(key);
				
				if (battleData != null)
				{
					_battleDataList.Add(battleData);
				}
			}

			if (_battleDataList.Count == 0)
			{
				Debug.LogError("[BattleMonsterMgr] create enemy error ! enemy list is empty, copyId : " + copyId );
			}
			else
			{
				_battleDataList.Sort((Battle source, Battle target) =>
				                     {
										return source.Index.CompareTo(target.Index);
				                     });

				// battle index
				for ( int i = 0; i < _battleDataList.Count; i++)
	            {
	                Battle battleData = _battleDataList[i];

	                List<BattleMonsterData> bmList = new List<BattleMonsterData>();

	                AddMonsterToList(ref bmList, battleData);
	                // Keys are the sorted position, not the row's Index, so they run consecutively
	                // from 0 and the cursor can be compared with Count. Dictionary.Add throws on
	                // an existing key, which is why Clean must empty the dictionary before
	                // InitData runs again.
	                _battleMonsterList.Add(i, bmList);

	                _totalUnitCount += bmList.Count;
	            }
	            
	            // set drop item

	            DropBoxMgr.instance.RandDropItem( ref _battleMonsterList);
			}
            
			// TotalRound is overwritten with the number of waves actually built, which is 0 when
			// no row was found.
			BattleInfo.Instance.TotalRound = _battleMonsterList.Count;
		}

		public List<BattleMonsterData> GetAllMonster() {
			List<BattleMonsterData> all = new List<BattleMonsterData>();

			_battleMonsterList.foreachNoLeak((int arg1, List<BattleMonsterData> arg2) => {
				all.AddRange(arg2);
			});

			return all;
		}

		public bool HasNextRound()
		{
			return _nextBattleIndex < _battleMonsterList.Count;
		}

		public List<BattleMonsterData> GetCurrentMonsterTeamData()
		{
			if (_nextBattleIndex < _battleMonsterList.Count)
            {
                List<BattleMonsterData> bmList = _battleMonsterList[_nextBattleIndex];
                return bmList;
            }
            return null;
		}
		
		public void IncrementMonsterTeamIndex()
		{
			_nextBattleIndex++;
		}
		
		public int GetMonsterTeamIndex()
		{
			return _nextBattleIndex;
		}
		
		private void AddMonsterToList(ref List<BattleMonsterData> bmList, Battle battleData)
        {
            // Each row has six enemy slots, read from the fields Enemy_1 to Enemy_6 and their _x
            // and _z positions. An empty id, or an id with no monster config, leaves the slot out,
            // so a wave can hold fewer than six monsters.
            for (int i = 1; i < 7; i++)
            {
                string monsterId = null;
                battleData.GetByFieldName("Enemy_" + i, out monsterId);

                // Empty
                if (string.IsNullOrEmpty(monsterId))
                {
                    continue;
                }

                int posX = 0;
                battleData.GetByFieldName("Enemy_" + i + "_x", out posX);
                int posZ = 0;
                battleData.GetByFieldName("Enemy_" + i + "_z", out posZ);

                Monster monster = MonsterCfgMgr.Instance.GetById(monsterId);
                if (monster == null)
                {
                    Debug.LogError("[BattleMonsterMgr] addBM load monster cfg error monsterId : " + monsterId);
                    continue;
                }

                BattleMonsterData battleMData = new BattleMonsterData(monsterId,
                                                     posX,
                                                     posZ, monster);

                bmList.Add(battleMData);
            }
        }
	}
}
