/*
 * Decides which class-field pairs take part in encoding, written as "Class-field". A check mapper
 * holds a fixed list parsed from a ';'-separated string and accepts only pairs on it. A generating
 * mapper accepts every pair and records it so Print can log the full list. NodeMaperMgr keeps one
 * lazily built check mapper each for ArmyInfo and AttrData, from the two lists it holds as fields.
 */
using System;
using System.Collections.Generic;
using System.Text;

using dataEncode;
namespace dataEncode
{
	/**
	 * node 映射器
	 *
	 */
	public class NodeMaper
	{
		private List<string> checkNodeList = new List<string>();
		
		private List<string> genNodeList = new List<string>();
		
		/// <summary>
		/// Defaults to check mode. The shared Instance keeps that mode with an empty list, so it
		/// accepts no pair.
		/// </summary>
		private NodeMaperState state = NodeMaperState.checkNode;
		
		
		private static readonly NodeMaper instance = new NodeMaper();
		private NodeMaper ()
		{	
		}
		
		public static NodeMaper Instance
		{
			get
			{
				return instance;
			}
		}
		
		public static NodeMaper NewCheckInstance(string fieldInfo)
		{
			NodeMaper nodeInfo = new NodeMaper();
			nodeInfo.state = NodeMaperState.checkNode;
			
			//解析数据
			string[] arrays = fieldInfo.Split(';');
			foreach(string node in arrays)
			{
				nodeInfo.checkNodeList.Add(node);
			}
			return nodeInfo;
		}
		
		public static NodeMaper NewGenInstance()
		{
			NodeMaper nodeParser = new NodeMaper();
			nodeParser.state = NodeMaperState.genNode;
			return nodeParser;
		}
		
		public bool CheckNode(string className, string fieldName)
		{
			string str = makeNodeInfo(className, fieldName);
			// In generating mode each pair is recorded once and the answer is always true, so
			// ClassInfo4Encode keeps every field.
			if(this.state == NodeMaperState.genNode)
			{
				//执行生成节点，那么构建之
				if(!this.genNodeList.Contains(str))
				{
					this.genNodeList.Add(str);
				}
				return true;
			}
			
			return this.checkNodeList.Contains(str);
		}
		
		private string makeNodeInfo(string className, string fieldName)
		{
			return className + "-" + fieldName;
		}
		
		public void Print()
		{
			// Sorted output in the same "Class-field;" form that NewCheckInstance parses, logged
			// through GameDebug.LogError.
			this.genNodeList.Sort();
			
			StringBuilder sb = new StringBuilder();
			foreach(string node in this.genNodeList)
			{
				sb.Append(node).Append(";");
			}
			
			GameDebug.LogError(sb.ToString());
		}
	}
	
	/**
	 * node 映射器
	 *
	 */
	public class NodeMaperMgr
	{
		/// <summary>
		/// Lists only AttrData pairs, so fields of nested types with other class names are all
		/// rejected by this mapper.
		/// </summary>
		private const string attrDataStr = "AttrData-life;AttrData-energy;AttrData-physiqueAttack;AttrData-spiritAttack;AttrData-physiqueDef;AttrData-spiritDef;AttrData-attackVampire;AttrData-critical;AttrData-criticalHurt;AttrData-toughness;AttrData-lifeReceive;AttrData-energyReceive;AttrData-struckEnergy;AttrData-attackEnergy;AttrData-energyTrans;AttrData-cutHurt;AttrData-cutCritHurt;AttrData-resist;AttrData-addCure;AttrData-cutCure;AttrData-lifeGrowUp;AttrData-pAttackGrowUp;AttrData-sAttackGrowUp;AttrData-physicqueDefGrowUp;AttrData-spiritDefGrowUp;AttrData-enchantExp;AttrData-skillLevel;AttrData-attackType;AttrData-dodge;AttrData-hit;AttrData-energyPerSecond;AttrData-attackSpeed;AttrData-attackHurt;";
		
		/// <summary>
		/// Covers ArmyInfo and the classes reached through its fields. A field missing here is left
		/// out of the digest, so adding an entry changes the digest of any ArmyInfo where that
		/// field has a value.
		/// </summary>
		private string armyInfoStr = "ArmyFashion-career;ArmyFashion-gender;ArmyFashion-petId;ArmyFashion-suitId;ArmyFashion-wingId;ArmyHero-attrData;ArmyHero-curAttrData;ArmyHero-fighting;ArmyHero-isPlayer;ArmyHero-position;ArmyHero-roleBaseInfo;ArmyHero-skillList;ArmyInfo-armyFashion;ArmyInfo-armyMagic;ArmyInfo-guildName;ArmyInfo-heroList;ArmyInfo-player;ArmyInfo-playerHeadImage;ArmyInfo-playerName;ArmyMagic-id;ArmyMagic-level;ArmyMagic-modelId;AttrData-addCure;AttrData-attackDistance;AttrData-attackEnergy;AttrData-attackHurt;AttrData-attackSpeed;AttrData-attackVampire;AttrData-critical;AttrData-criticalHurt;AttrData-cutCritHurt;AttrData-cutCure;AttrData-cutHurt;AttrData-dodge;AttrData-doHurt;AttrData-energy;AttrData-energyPerSecond;AttrData-energyReceive;AttrData-energyTrans;AttrData-hardStraight;AttrData-hit;AttrData-life;AttrData-lifeGrowUp;AttrData-lifeReceive;AttrData-moveSpeed;AttrData-pAttackGrowUp;AttrData-physicqueDefGrowUp;AttrData-physiqueAttack;AttrData-physiqueDef;AttrData-reactionTime;AttrData-resist;AttrData-sAttackGrowUp;AttrData-spiritAttack;AttrData-spiritDef;AttrData-spiritDefGrowUp;AttrData-struckEnergy;AttrData-toughness;AttrData-viewRange;AttrData-volumeRadius;CurAttrData-curEnergy;CurAttrData-curLife;CurAttrData-id;CurAttrData-maxEnergy;CurAttrData-maxLife;RoleBaseInfo-careerType;RoleBaseInfo-exp;RoleBaseInfo-id;RoleBaseInfo-level;RoleBaseInfo-modeId;RoleBaseInfo-qualityId;RoleBaseInfo-starLevel;SkillItem-buffId;SkillItem-extraDamage;SkillItem-id;SkillItem-level;SkillItem-order;SkillItem-ownerId;SkillItem-selfBuffId;SkillItem-skillDamage;SkillItem-skillId;SkillItem-skillRate;";	
		
		private NodeMaper armyInfo;
		private NodeMaper attrData;

		public NodeMaperMgr ()
		{
		}
		
		public static NodeMaperMgr Instance
		{
			get
			{
				return SingletonPool.Get<NodeMaperMgr>();
			}
		}
		
		public NodeMaper GetArmyInfo()
		{
			// Built on first request and reused afterwards; the parsed list never changes.
			if(this.armyInfo == null)
			{
				armyInfo = NodeMaper.NewCheckInstance(armyInfoStr);
			}
			
			return armyInfo;
		}
		
		public NodeMaper GetAttrData()
		{
			if(this.attrData == null)
			{
				attrData = NodeMaper.NewCheckInstance(attrDataStr);
			}
			
			return attrData;
		}
	}
}
