/// <summary>
/// One skill definition, the row type of SkillCfgHelper and SkillCfg.csv, with ids, texts, level,
/// stat changes and requirements; all fields are readonly and none is assigned in this class.
/// MagicAptitudeHelper parses skillEffectId and attrDesc with int.Parse, so for skills it handles
/// both must hold whole numbers. GetSkillEffectId picks between two effect ids depending on whose
/// view it is and on the camera effect logic.
/// </summary>
public class SkillCfg
{
	/// <summary>技能ID***</summary>
	public readonly string skillId;

	/// <summary>下一等级技能ID***	如果为空，代表无法升级</summary>
	public readonly string nextSillId;

	/// <summary>技能名称***</summary>	
	public readonly string name;

	/// <summary>技能描述***</summary>
	public readonly string desc;

	///<summary>属性描述***</summary>
	public readonly string attrDesc;

	/// <summary>特别说明浮空字***</summary>
	public readonly string floatTip;

	///<summary>技能属性:	0=物理攻击，1=魔法攻击，2=魔法辅助，3=辅助攻击，4=自动使用</summary>
	public readonly int property;

	///<summary>技能特效ID***</summary>
	public readonly string skillEffectId;
	/// <summary>
	/// Effect id returned by GetSkillEffectId whenever isSelf is false or the camera effect check
	/// fails.
	/// </summary>
	public readonly string skillEffectId2;
	
	///<summary>技能等级	**</summary>
	public readonly int level;

	///<summary>控制编号ID***</summary>
	public readonly string controlId;

	/// <summary>触发几率**</summary>
	public readonly float skillRate;

	/// <summary>额外伤害**</summary>
	public readonly int extraDamage;

	public readonly int skillDamage;
 
	///<summary>技能施放奖励怒气值**</summary>
	public readonly int skillEnergyRecover;
	

	///<summary>监听器***</summary>
	public readonly string listenerIds;

	///<summary>监听器参数***</summary>
	public readonly string optIds;

	///<summary>命中率额外增加***</summary>
	public readonly int hitRate;

	///<summary>生命恢复能力额外增加***</summary>
	public readonly int lifeReceive;

	///<summary>能量***</summary>
	public readonly int energy;

	///<summary>能量回复额外增加***</summary>
	public readonly int energyReceive;

	///<summary>能量回复效果额外增加***</summary>
	public readonly int energyTrans;

	///<summary>血量***</summary>
	public readonly int life;

	///<summary>物理防御力***</summary>
	public readonly int physiqueDef;

	///<summary>魔法防御力***</summary>
	public readonly int spiritDef;

	///<summary>攻击力***</summary>
	public readonly int attack;

	///<summary>吸血属性***</summary>
	public readonly int attackVampire;

	///<summary>暴击率***</summary>
	public readonly int critical;

	///<summary>暴击伤害***</summary>
	public readonly int criticalHurt;

	///<summary>增伤***</summary>
	public readonly int toughness;

	///<summary>命中能力***</summary>
	public readonly float hit;

	///<summary>闪避能力***</summary>
	public readonly float dodge;

	///<summary>攻速***</summary>
	public readonly int attackSpeed;

	///<summary>移动速度***</summary>
	public readonly int moveSpeed;

	///<summary>属性变化-数值为主***</summary>	
	public readonly string attrData;

	///<summary>属性变化-百分比为主***</summary>
	public readonly string precentAttrData;

	///<summary>需求精灵品质***</summary>
	public readonly int roleQuality;

	///<summary>需求精灵等级***</summary>
	public readonly int roleLevel;

	///<summary>图集***</summary>
	public readonly string atlas;

	///<summary>图标***</summary>
	public readonly string icon;

	public string GetSkillEffectId(bool isSelf)
    {
		// isSelf is tested first, so battle.CameraEffectLogic.Get() is only called when isSelf is
		// true.
		if(isSelf && battle.CameraEffectLogic.Get())
        {
			return skillEffectId;
        }

		return skillEffectId2;
    }
}
