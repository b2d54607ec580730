/*
 * Stores the role data of our side and the enemy side as teams keyed by team index, each side with
 * its own forward-only cursor. Builders add roles with the AddRoleDataTo methods. Battle code then
 * reads the team at the cursor, advances with the Increment methods and checks the HasNextRound
 * methods. All of these compare the cursor with the number of teams, so team indices are expected
 * to run consecutively from 0. Clean empties both sides and resets both cursors.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CONFIG_role;
using GameFramework;

 namespace battle
{
	/*
	 * 用于保存我方队伍及怪物队伍的角色数据
	 */ 
	public class BattleRoleControl
	{
		private Dictionary<int, List<BattleRoleData>> _ourHeroTeamDic;
		private Dictionary<int, List<BattleRoleData>> _enemyHeroTeamDic;

		private int _ourHeroTeamIndex = 0;
		private int _enemyHeroTeamIndex = 0;

		private static BattleRoleControl instance = new BattleRoleControl();

		private Dictionary<BattleSceneType, Action> _createRoleControl;

		public static BattleRoleControl Instance
		{
			get
			{
				return instance;
			}
		}
		
		public BattleRoleControl()
		{
			_ourHeroTeamDic = new Dictionary<int, List<BattleRoleData>>();
			_enemyHeroTeamDic = new Dictionary<int, List<BattleRoleData>>();
		}
	
		public void Clean()
		{
			_ourHeroTeamDic.Clear();
			_enemyHeroTeamDic.Clear();
			
			_ourHeroTeamIndex = 0;
			_enemyHeroTeamIndex = 0;
		}

		// IMAG 记录 OurTeam 数据
		public void AddRoleDataToOurTeam(int teamIndex, BattleRoleData roleData)
		{
			if (roleData == null)
			{
				return;
			}

			// The first role for an index creates that team's list, and later roles with the same
			// index are appended in call order.
			if (!_ourHeroTeamDic.ContainsKey(teamIndex))
			{
				_ourHeroTeamDic[teamIndex] = new List<BattleRoleData>();
			}

			_ourHeroTeamDic[teamIndex].Add(roleData);
		}

		public List<BattleRoleData> GetTeamRoleDataFromOur()
		{
			if (_ourHeroTeamIndex < _ourHeroTeamDic.Count)
			{
				// Returns the stored list itself, so changes the caller makes show up in the team;
				// once the cursor is past the last team, a new empty list is returned instead.
				return _ourHeroTeamDic[_ourHeroTeamIndex];
			}
			return new List<BattleRoleData>();
		}

		public List<BattleRoleData> GetOurTeamRoleDataWithIndex(int index)
		{
			if (index < _ourHeroTeamDic.Count)
			{
				return _ourHeroTeamDic[index];
			}
			return new List<BattleRoleData>();
		}

		public List<BattleRoleData> GetOurTeamAllRoleData()
		{
			List<BattleRoleData> roleDataList = new List<BattleRoleData> ();

			_ourHeroTeamDic.foreachNoLeak((int key, List<BattleRoleData> value) => {
				roleDataList.AddRange(value);
			});

			return roleDataList;
		}

		public BattleRoleData GetMainPlayerByOurTeam()
		{
			// Reads the team one below the cursor, the team the cursor most recently moved past,
			// and returns its first role flagged as main player, or null if none is flagged.
			List<BattleRoleData> dataList = _ourHeroTeamDic[_ourHeroTeamIndex - 1];

			for (int i = 0 ; i < dataList.Count ; i ++ )
			{
				if (dataList[i].IsMainPlayer)
				{
					return dataList[i];
				}
			}
			return null;
		}

		public bool HasNextRoundByOurTeam()
		{
			return _ourHeroTeamIndex < _ourHeroTeamDic.Count;
		}
		// END

		// PATR 记录 EnemyTeam 数据
		public void AddRoleDataToEnemyTeam(int teamIndex, BattleRoleData roleData)
		{
			if (roleData == null)
			{
				return;
			}
			
			if (!_enemyHeroTeamDic.ContainsKey(teamIndex))
			{
				_enemyHeroTeamDic[teamIndex] = new List<BattleRoleData>();
			}
			_enemyHeroTeamDic[teamIndex].Add(roleData);
		}

		public List<BattleRoleData> GetTeamRoleDataFromEnemy()
		{
			if (_enemyHeroTeamIndex < _enemyHeroTeamDic.Count)
			{
				return _enemyHeroTeamDic[_enemyHeroTeamIndex];
			}
			return new List<BattleRoleData>();
		}

		public void ClearEnemyTeamRoleDataWithIndex(int index)
		{
			if (index < _enemyHeroTeamDic.Count)
			{
				// Empties the team but keeps its key, so Count, HasNextRound and the cursor checks
				// are unchanged.
				_enemyHeroTeamDic[index].Clear();
			}
		}

		public void ClearOurTeamRoleDataWithIndex(int index)
		{
			if (index < _ourHeroTeamDic.Count)
			{
				_ourHeroTeamDic[index].Clear();
			}
		}

		public List<BattleRoleData> GetEnemyTeamAllRoleData()
		{
			List<BattleRoleData> roleDataList = new List<BattleRoleData> ();
			
			_enemyHeroTeamDic.foreachNoLeak((int key, List<BattleRoleData> value) => {
				roleDataList.AddRange(value);
			});

			return roleDataList;
		}

		public BattleRoleData GetOurTeamRoleDataWithTemplateId(string nId)
		{
			BattleRoleData roleData = null;
			
			_ourHeroTeamDic.foreachNoLeak((int key, List<BattleRoleData> value) => {
				for (int i = 0; i < value.Count; i++)
				{
					// Matches by substring, so nId "12" matches a TemplateID of "1203"; the null
					// check keeps the first match found.
					if (roleData == null && value[i].TemplateID.Contains(nId) )
					{
						roleData = value[i];
					}
				}
			});

			return roleData;
		}

		public bool HasNextRoundByEnemyTeam()
		{
			return _enemyHeroTeamIndex < _enemyHeroTeamDic.Count;
		}
		// END

		public void IncrementOurTeamIndex()
		{
			_ourHeroTeamIndex++;
		}

		public void IncrementEnenyTeamIndex()
		{
			_enemyHeroTeamIndex++;
		}

		public int GetOurTeamIndex()
		{
			return _ourHeroTeamIndex;
		}

		public int GetEnemyTeamIndex()
		{
			return _enemyHeroTeamIndex;
		}
	}
}
