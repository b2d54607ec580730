/*
 * AttrData holds one role's attribute values in private fields and exposes them read-only;
 * PhysiqueAttack is the one exception. RoleAttrData groups a hero id, base and total AttrData, a
 * fighting value and an attribute log. RoleAttrDataHolder builds RoleAttrData with
 * DataSynHelper.ToObject. Log turns the raw log into colored display text.
 */
using System;
using dataEncode;

/// <summary>
/// Apart from the PhysiqueAttack setter, nothing in the class writes these fields, so they keep
/// their defaults unless something outside fills them.
/// </summary>
public class AttrData
{
	//生命值
	private long life;
	//能量值
	private int energy;

	//物理攻击
	private int physiqueAttack;
	//法术攻击
	private int spiritAttack;
	//物理防御
	private int physiqueDef;
	//法术防御
	private int spiritDef;
	//glance 额外添加属性
	//物免
	[IgnoreEncodeField]
	private int exemptPhysiqueDef;
	//法免
	[IgnoreEncodeField]
	private int exemptSpiritDef;
	//吸血
	private int attackVampire;
	//暴击
	private int critical;
	//暴伤
	private int criticalHurt;
	//韧度
	private int toughness;
	//生命加成
	private int lifeReceive;
	//闪避
	private int dodge;
	//命中率
	private int hit;
	//回复加成
	private int energyReceive;
	//受击回能
	private int struckEnergy;
	//攻击回能
	private int attackEnergy;
	//转能
	private int energyTrans;
	//减免伤害
	private int cutHurt;
	//减少暴击伤害
	private int cutCritHurt;
	//治疗抗性
	private int resist;
	//增益治疗
	private int addCure;
	//抗增益治疗
	private int cutCure;
	//治疗强度
	[IgnoreEncodeField]
	private int treatStrengthen;
	//生命成長
	private int lifeGrowUp;
	//物理攻击成长
	private int pAttackGrowUp;
	//法术攻击成長
	private int sAttackGrowUp;
	//物理防御成长
	private int physicqueDefGrowUp;
	//法术防御成长
	private int spiritDefGrowUp;
    //每秒恢复变身能量
	private int energyPerSecond;
	//攻击速度
	private float attackSpeed;
	//攻击伤害
	private float attackHurt;
	//初始能量
	private int initEnergy;
	//释放技能后的能量
	private int energyAfterRelease;
	
	/// <summary>
	/// Looks a value up by field name through BeanOperationUtil and returns it as a float.
	/// </summary>
	public float GetByName(string filedName)
    {
		return BeanOperationUtil.GetValueByName(this, filedName);
    }

	public long Life
	{
		get { return life; }
	}

	public int Energy
	{
		get { return energy; }
	}

	/// <summary>
	/// Physical attack when it is positive, otherwise spirit attack. Physique 0 with spirit 350
	/// gives 350. Physique 120 with spirit 350 gives 120.
	/// </summary>
	public int Attack
	{
		get
		{
			if(physiqueAttack > 0)
			{
				return physiqueAttack;
			}
			return spiritAttack;
		}
	}

	public int PhysiqueDef
	{
		get { return physiqueDef; }
	}

	public int SpiritDef
	{
		get { return spiritDef; }
	}

	public int AttackVampire
	{
		get { return attackVampire; }
	}

	public int Critical
	{
		get { return critical; }
	}

	public int CriticalHurt
	{
		get { return criticalHurt; }
	}

	public int Toughness
	{
		get { return toughness; }
	}

	public int LifeReceive
	{
		get { return lifeReceive; }
	}

	public int Dodge
	{
		get { return dodge; }
	}

	public int Hit
	{
		get { return hit; }
	}

	public int EnergyReceive
	{
		get { return energyReceive; }
	}

	public int StruckEnergy
	{
		get { return struckEnergy; }
	}

	public int AttackEnergy
	{
		get { return attackEnergy; }
	}

	public int EnergyTrans
	{
		get { return energyTrans; }
	}

	public float AttackSpeed
	{
		get { return attackSpeed; }
	}

	public float AttackHurt
	{
		get { return attackHurt; }
	}

	public int CutHurt
	{
		get { return cutHurt; }
	}

	public int CutCritHurt
	{
		get { return cutCritHurt; }
	}

	public int Resist
	{
		get { return resist; }
	}

	public int AddCure
	{
		get { return addCure; }
	}

	public int CutCure
	{
		get { return cutCure; }
	}

	public int LifeGrowUp
	{
		get { return lifeGrowUp; }
	}

	/// <summary>
	/// Same rule as Attack: physical growth if positive, otherwise spirit growth.
	/// </summary>
	public int AttackGrowUp
	{
		get
		{
			if(pAttackGrowUp > 0)
			{
				return pAttackGrowUp;
			}
			return sAttackGrowUp;
		}
	}

	public  int PhysicqueDefGrowUp
	{
		get { return physicqueDefGrowUp; }
	}

	public int SpiritDefGrowUp
	{
		get { return spiritDefGrowUp; }
	}

	public int EnergyPerSecond
	{
		get { return energyPerSecond; }
	}

	/// <summary>
	/// The setter truncates toward zero, so 12.9 is stored as 12 and -3.7 as -3.
	/// </summary>
	public float PhysiqueAttack
	{
		get { return physiqueAttack; }
		set { physiqueAttack = (int)value; }
	}

	public float SpiritAttack
	{
		get { return spiritAttack; }
	}

	public int InitEnergy => initEnergy;

	public int EnergyAfterRelease => energyAfterRelease;
}
/// <summary>
/// Every field has only a getter, so the whole object is expected to be filled by deserialization.
/// </summary>
public class RoleAttrData
{
	private string heroId = null;
	//角色基础总属性
	private AttrData roleBaseTotalData = null;
	//角色总属性数据
	private AttrData totalData = null;
	//战力
	private int fighting;
	//属性计算明细
	private string log;
	
	public string HeroId
	{
		get { return heroId; }
	}

	public AttrData RoleBaseTotalData
	{
		get{ return roleBaseTotalData; }
	}

	public AttrData TotalData
	{
		get { return totalData; }
	}

	public int Fighting
	{
		get { return fighting; }
	}
	
	/// <summary>
	/// Expects '\n'-separated lines of the form "section-key:value;key:value;". For example,
	/// "base-life:100;hit:5;" becomes a yellow "base--" followed by green
	/// "&lt;name&gt;：100；&lt;name&gt;：5；". The names come from GameUtil.GetAttrName. Empty lines
	/// and empty pairs are skipped, and a null or empty log gives an empty string.
	/// </summary>
	public string Log
	{
		get
		{
			string res = string.Empty;
			if(string.IsNullOrEmpty(log)){
				return res;
			}
			string[] items = log.Split('\n');
			foreach (var item in items)
			{
				if(item.Equals(string.Empty))
				{
					continue;
				}
				// Only the text between the first and second '-' is parsed as attributes.
				string attrStr = item.Split('-')[1];
				res += "<color=yellow>"+item.Split('-')[0]+"--</color><color=green>";
				string[] attrs = attrStr.Split(';');
				foreach (var attr in attrs)
				{
					if(attr.Equals(string.Empty))
					{
						continue;
					}
					string chName = GameUtil.GetAttrName(attr.Split(':')[0]);
					// Keys with no display name are left out of the output.
					if(!string.IsNullOrEmpty(chName))
					{
						res += chName+"："+attr.Split(':')[1]+"；";
					}
				}
				res += "</color>\n";
			}

			return res;
		}
	}
}
