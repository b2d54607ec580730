/*
 * Describes one battle participant, hero or monster, apart from its scene object: ids, model,
 * skills, magic item, fashion, fight attributes, slot and offset. Three constructors fill it from
 * a local RoleCfg, from a server ArmyHero for a monster, or from a server ArmyHero for a player
 * role. Each of them takes the name and builds the FightForce from config. Both player paths apply
 * the magic item's stats to the FightForce only for the main player. The static helpers turn skill
 * id lists into SkillItem lists with listener ids and also serve monsters.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CONFIG_role;
using GameFramework;

namespace battle
{
	public class BattleRoleData
	{
		// 是否为玩家角色
		private bool m_IsMainPlayer;
		// role server uid track this role
		private string m_UUID;
		// json config id
		private string m_TemplateId;
		// role config id
		private int m_ModelID;
		// skill item
		private List<SkillItem> m_SkillItemList;
		// magic
		private ArmyMagic m_MagicData;
		// fashion
		private BattleFashionData m_FashionData;
		// fight data
		private FightForce m_FightForce;
		// name 
		private string m_Name;
		// index
		private int m_Position;
		// 位置偏移
		private Vector3 m_PositionOffset;
		
		public BattleRoleData(CONFIG_role.RoleCfg roleCfg, bool isMainPlayer, int position, FightForce fightForce = null, tagMagicData magicData = null)
		{
			m_IsMainPlayer = isMainPlayer;

			// Local roles have no server id, so the config roleId serves as both UUID and template
			// id.
			m_UUID = roleCfg.roleId;
			m_TemplateId = roleCfg.roleId;
			m_ModelID = roleCfg.modelId;
			m_Name = roleCfg.name;
			m_Position = position;
			m_PositionOffset = Vector3.zero;
			//战力相关数据
			m_FightForce = fightForce;
			// A supplied FightForce is kept as is; otherwise one is computed from the role config.
			if (fightForce == null)
			{
				m_FightForce = FightForceFactory.CreateRoleFightForce (roleCfg);
			}

			m_SkillItemList = CreateRoleSkillItems(roleCfg);
			m_MagicData = ConvertTagMagicToArmyMagic(magicData);
			m_FashionData = new BattleFashionData();

			if (m_MagicData != null && isMainPlayer)
			{
				SetMagicAttribute(ref m_FightForce, ref m_MagicData);
			}
		}

		public BattleRoleData(ArmyHero armyInfo)
		{
			// A null ArmyHero returns early and leaves every field at its default, including the
			// skill list and fashion.
			if (armyInfo == null)
			{
				return;
			}

			// The monster config is looked up by the instance id, not the template id, and
			// supplies the name and base stats.
			Monster monsterCfg = ICfgHelper<MonsterHelper, Monster>.instance.GetCfg (armyInfo.RoleBaseInfo.Id);

			m_IsMainPlayer = false;

			m_UUID = armyInfo.RoleBaseInfo.Id;
			m_TemplateId = armyInfo.RoleBaseInfo.TemplateId;
			m_ModelID = armyInfo.RoleBaseInfo.ModeId;

			
			// The server skill list is copied into a new list, so later changes to
			// armyInfo.SkillList do not reach this role; the SkillItem objects themselves are
			// shared.
			m_SkillItemList = new List<SkillItem> ();
			for (int i = 0; i < armyInfo.SkillList.Count; i++) {
				m_SkillItemList.Add(armyInfo.SkillList[i]);
			}

			m_Name = monsterCfg.name;
			m_Position = armyInfo.Position;
			m_PositionOffset = new Vector3(armyInfo.PositionOffset.X, armyInfo.PositionOffset.Y, armyInfo.PositionOffset.Z);
			
			m_FightForce = FightForceFactory.CreateMonsterFightForce (armyInfo.AttrData, armyInfo.RoleBaseInfo, armyInfo.CurAttrData, monsterCfg);
			m_MagicData = null;
			// Monsters get a fashion object with every model id at 0, so the loader uses their
			// base model.
			m_FashionData = buildArmyFashion(null);
		}

		//初始化服务端兵团数据战斗数据接口
		public BattleRoleData (ArmyHero armyInfo, bool isMainPlayer, ArmyMagic magicData= null, ArmyFashion fashionData = null)
		{
			if (armyInfo == null)
			{
				return;
			}
			
			// The role config is chosen by model id and star level and supplies only the name and
			// FightForce base; ids and skills come from the server data.
			RoleCfg roleCfg = ICfgHelper<RoleCfgHelper, RoleCfg>.instance.GetByModelIdAndStar (armyInfo.RoleBaseInfo.ModeId, armyInfo.RoleBaseInfo.StarLevel);


			m_IsMainPlayer = isMainPlayer;
			// 客户端唯一标示
			m_UUID = armyInfo.RoleBaseInfo.Id;
			
			// config id
			m_TemplateId = armyInfo.RoleBaseInfo.TemplateId;
			
			// model Id
			m_ModelID = armyInfo.RoleBaseInfo.ModeId;
			m_SkillItemList = new List<SkillItem> ();
			for (int i = 0; i < armyInfo.SkillList.Count; i++) {
				m_SkillItemList.Add(armyInfo.SkillList[i]);
			}
			
			m_Name = roleCfg.name;
			m_Position = armyInfo.Position;
			m_PositionOffset = new Vector3(armyInfo.PositionOffset.X, armyInfo.PositionOffset.Y, armyInfo.PositionOffset.Z);
			
			//战力相关数据
			m_FightForce = FightForceFactory.CreateRoleFightForce (armyInfo.AttrData, armyInfo.RoleBaseInfo, armyInfo.CurAttrData, roleCfg);

			m_MagicData = magicData;
			m_FashionData = buildArmyFashion(fashionData);

			if (m_MagicData != null && isMainPlayer)
			{
				SetMagicAttribute(ref m_FightForce, ref m_MagicData);
			}
			
		}
		
		
		/// <summary>
		/// Looks up the MagicCfg by the item's model id. If it is missing, the error is logged and
		/// magic is switched off on the FightForce; otherwise magic is switched on and its stats
		/// applied with the stored percent.
		/// </summary>
		private static void SetMagicAttribute(ref FightForce fightForce, ref ArmyMagic magicData)
		{
			MagicCfg magic = ItemCfgHelper.instance.GetConfig(magicData.ModelId) as MagicCfg;
			if (magic == null)
			{
				Debug.LogError("magicCfg == null  magicData.ModelId "+magicData.ModelId);
				fightForce.SetMagicState(false);
				return;
			}
			fightForce.SetMagicState(true);
			fightForce.SetMagic(magic, magicData.MagicPercent);
		}


		#region  data operator
		
		public static List<string> CreateRoleSkillListener(RoleCfg roleCfg)
		{
			List<string> listenerIds = new List<string>();
			
			List<string> skillIdList = ICfgHelper<RoleCfgHelper,RoleCfg>.instance.GetAllSkill(roleCfg.roleId);
			for ( int i = 0; i < skillIdList.Count; i++)
			{
				if (string.IsNullOrEmpty(skillIdList[i]))
				{
					continue;
				}
				
				SkillCfg skillCfg = ICfgHelper<SkillCfgHelper,SkillCfg>.instance.GetCfg(skillIdList[i]);
				if (skillCfg == null)
				{
					continue;
				}
				
				// Every piece of the '|'-split listener string is added, including empty ones.
				string[] keys = skillCfg.listenerIds.Split('|');
				listenerIds.AddRange(keys);
			}
			
			return listenerIds;
		}
		
		public static List<SkillItem> CreateRoleSkillItems(RoleCfg roleCfg)
		{
			List<string> skillIdList = ICfgHelper<RoleCfgHelper,RoleCfg>.instance.GetAllSkill(roleCfg.roleId);
			
			return CreateSkillItems(skillIdList);
		}
		
		public static List<SkillItem> CreateSkillItems(List<string> ids)
		{
			List<SkillItem> skillItemList = new List<SkillItem>();
			string skillId = "";
			SkillCfg skillCfg = null;
			
			for (int i = 0; i < ids.Count; i++)
			{
				// The index i passed to SkillItem counts every input slot, including skipped ones:
				// for ids ["A", "", "B"], item B gets index 2, so each item keeps its slot number.
				if (string.IsNullOrEmpty(ids[i]))
				{
					continue;
				}
				
				skillId = ids[i];
				skillCfg = ICfgHelper<SkillCfgHelper,SkillCfg>.instance.GetCfg(skillId);
				
				if ( skillCfg == null )
				{
					continue;
				}
				
				List<string> _listenerList = new List<string>();
				// Listener ids are split on '|' and empty pieces dropped, so "L1||L2" yields L1
				// and L2.
				string[] keys = skillCfg.listenerIds.Split('|');

				for ( int j = 0; j < keys.Length; j++)
				{
					if ( string.IsNullOrEmpty(keys[j]))
					{
						continue;
					}

					_listenerList.Add(keys[j]);
				}
				
				SkillItem skillItem = new SkillItem(skillId, 
				                              skillId, 
				                              skillId, 
				                              skillCfg.level, 
				                              i, 
				                              skillCfg.skillRate, 
				                              skillCfg.extraDamage,
				                              skillCfg.skillDamage,
				                              _listenerList);
				skillItemList.Add(skillItem);
			}
			
			return skillItemList;
		}
		#endregion
		
		private static ArmyMagic ConvertTagMagicToArmyMagic(tagMagicData magicData)
		{
			if (magicData == null)
			{
				return null;
			}

			int magicPercent = 1;
			
			// The item's value2 extended attribute is parsed as the magic percent.
			int.TryParse(magicData.getExtendAttr(ItemBag.EItemAttributeType.value2),out magicPercent);
			
			return new ArmyMagic(magicData.modelId, magicPercent);
		}
		
		private static BattleFashionData buildArmyFashion(ArmyFashion fashion)
		{
			BattleFashionData fashionData = new BattleFashionData();
			// Without fashion data every model id stays 0 and the wing name stays null. With it,
			// the suit model is resolved from career and gender, and the wing lookup returns its
			// name along with the id.
			if ( fashion != null)
			{
				FashionService.FashionUsed fashionUsed = new FashionService.FashionUsed();
				fashionUsed.SuitId = fashion.SuitId;
				fashionUsed.WingId = fashion.WingId;
				fashionUsed.PetId = fashion.PetId;

				fashionData.Suit.modelId = FashionHelperExt.GetSuitModelId(fashionUsed, (eCareerType)fashion.Career, (eSex)fashion.Gender);
				fashionData.Pet.modelId = FashionHelperExt.GetPetModelId(fashionUsed);

				string wingName;
				fashionData.Wing.modelId = FashionHelperExt.GetWingModelID(fashionUsed, out wingName);
				fashionData.Wing.name = wingName;
			}
				
			return fashionData;
		}

		public string UUID
		{
			get
			{
				return m_UUID;
			}
		}

		public string TemplateID
		{
			get
			{
				return m_TemplateId;
			}
		}

		public int ModelID
		{
			get
			{
				return m_ModelID;
			}
		}

		public List<SkillItem> SkillItems
		{
			get
			{
				return m_SkillItemList;
			}
		}

		public ArmyMagic MagicData
		{
			get
			{
				return m_MagicData;
			}
		}

		public BattleFashionData FashionData
		{
			get
			{
				return m_FashionData;
			}
		}

		public FightForce FightForce
		{
			get
			{
				return m_FightForce;
			}
		}

		public string Name
		{
			get
			{
				return m_Name;
			}
		}

		public int Position
		{
			get
			{
				return m_Position;
			}
		}

		public Vector3 PositionOffset
		{
			get
			{
				return m_PositionOffset;
			}
		}

		public bool IsMainPlayer
		{
			get
			{
				return m_IsMainPlayer;
			}
		}
	}
}
