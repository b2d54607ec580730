/*
 * Dispatches team creation by battle scene type through a table of actions built once, when the
 * static instance is created. General looks up the scene type and does nothing for types missing
 * from the table. Each entry creates the teams before calling EmbattleMgr to place them. PvE
 * builds only our team; PvP also builds the enemy team from server or local data.
 */
using GameFramework;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace battle{

	public class TeamMembersGenerateControl
	{
		private static TeamMembersGenerateControl _control = new TeamMembersGenerateControl();
		
		private TeamMembersGenerateControl()
		{
			InitCreateRoleControl();
		}
		
		public static void General(BattleSceneType sceneType)
		{
			if (!_control.types.ContainsKey(sceneType))
			{
				return;
			}

			_control.types[sceneType]();
		}
		
		/*
		 * 
		 * 初始化战斗类型 对应的方法
		 */ 
		private void InitCreateRoleControl()
		{ 
			types = new Dictionary<BattleSceneType, Action>();
			types.Add(BattleSceneType.PVE_NORMAL_LOCAL, () => {
				 TeamMembersGenerateFactory.CreateOurTeamWithPVE();
				  EmbattleMgr.Instance.EmbattlePlayerPosition();
			}
			);//本地PVE战斗
			
			types.Add(BattleSceneType.PVE_NORMAL_SERVER, () => {
				TeamMembersGenerateFactory.CreateOurTeamWithPVE();
				EmbattleMgr.Instance.EmbattlePlayerPosition();
			}
			);
			
			
			types.Add(BattleSceneType.PVP_NORMAL_SERVER, () => {
				TeamMembersGenerateFactory.CreateOurTeamWihtPVP();
				TeamMembersGenerateFactory.CreateEnemyTeamWithServerPVP();
				EmbattleMgr.Instance.EmbattleServerPVP();
			}
			);//PVP天界对战
			
			types.Add(BattleSceneType.PVP_NORMAL_LOCAL, () => {
				TeamMembersGenerateFactory.CreateOurTeamWihtPVP();
				TeamMembersGenerateFactory.CreateEnemyTeamWithLocalPVP();
				EmbattleMgr.Instance.EmbattleLocalPVP();
			}
			);//本地PVP 好友决斗
		}
		
		/// <summary>
		/// Filled only by InitCreateRoleControl, with one action per scene type.
		/// </summary>
		private Dictionary<BattleSceneType, Action> types;
	}
}
