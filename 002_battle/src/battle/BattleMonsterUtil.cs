/*
 * Registers a monster unit's skills from its Monster config; a null config leaves the unit
 * untouched. Enter and die effects are added directly to the unit's skill control when their ids
 * are positive and resolve. The six skill slots go through BattleRoleData.CreateSkillItems, and
 * each resulting item then gets a skill wrapper and its listeners.
 */
using System;
using System.Collections.Generic;
using CONFIG_role;
using CONFIG_battle;
using GameFramework;

namespace battle
{
	public class BattleMonsterUtil
	{
		public BattleMonsterUtil ()
		{
		}

		public static void InitSkill( Character unit, Monster cfg )
		{
			if ( cfg == null )
			{
				return;
			}

			skillEffect effect = null;
			
			if ( cfg.Enter > 0 )
			{
				effect = SkillEffectCfgMgr.Instance.GetById(cfg.Enter.ToString());
				if ( effect != null )
				{
					// The effect's numeric Type is converted to SkillType, so each effect is
					// registered under the skill kind its config names.
					SkillType type = (SkillType)Enum.ToObject( typeof( SkillType ), effect.Type );

					unit.skillControl.AddSkill( type, new SkillCfgWraper( effect, null ) );
				}
			}

			if ( cfg.Die > 0 )
			{
				effect = SkillEffectCfgMgr.Instance.GetById(cfg.Die.ToString());
				if ( effect != null )
				{
					SkillType type = (SkillType)Enum.ToObject( typeof( SkillType ), effect.Type );
					
					unit.skillControl.AddSkill( type, new SkillCfgWraper( effect, null ) );
				}
			}
			
			List<string> skillIdList = new List<string>();
			skillIdList.Add( cfg.Normal );
			skillIdList.Add( cfg.Skill01 );
			skillIdList.Add( cfg.Skill02 );
			skillIdList.Add( cfg.Skill03 );
			skillIdList.Add( cfg.Skill04 );
			skillIdList.Add( cfg.Skill05 );
			
			List<SkillItem> skillItems = BattleRoleData.CreateSkillItems( skillIdList );
			
			for ( int i = 0; i < skillItems.Count; i++)
			{
				SkillItem skillItem = skillItems[i];

				// CreateSkillItems has already dropped unknown ids; this lookup fetches the config
				// again to get the wrapper's effect id.
				SkillCfg skillCfg =ICfgHelper<SkillCfgHelper,SkillCfg>.instance.GetCfg(skillItem.SkillId);
				
				if ( skillCfg == null )
				{
					continue;
				}
				
				UnitCreatorUtil.CreateSkillWraper(unit, skillItem, skillCfg, skillCfg.skillEffectId );
				
				UnitCreatorUtil.CreateSkillListeners( unit, skillItem.SkillListeners, skillItem.SkillId, skillItem.Level);
			}
		}
	}
}
