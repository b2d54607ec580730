using System;

public class Summon
{
	///<summary>Id***</summary>	
	public readonly string Id;

	///<summary>类型***		0-足量统计类；	1-采集类</summary>
	public readonly int Type;

	///<summary>美术模型ID***</summary>	
	public readonly int modeId;

	///<summary>等级***</summary>	
	public readonly int level;

	///<summary>攻击加成***</summary>	
	public readonly float HeroAttackRate;

	///<summary>物理防御加成***</summary>	
	public readonly float HeroPhysicalDefenseRate;

	///<summary>魔法防御加成***</summary>	
	public readonly float HeroMagicDefenseRate;

	///<summary>生命加成***</summary>	
	public readonly float HeroLifeRate;

	///<summary>攻击下降比例***</summary>	
	public readonly float MonsterAttack;

	///<summary>物理防御下降比例***</summary>	
	public readonly float MonsterPhysicalDefense;

	///<summary>魔法防御下降比例***</summary>	
	public readonly float MonsterMagicDefense;

	///<summary>生命下降比例***</summary>	
	public readonly float MonsterLife;

	///<summary>隐藏***	0:不隐藏;    1:隐藏</summary>	
	public readonly int Hide;

	///<summary>出场特效***</summary>	
	public readonly int Enter;

	///<summary>死亡特效 版本使用***</summary>	
	public readonly int Die;

	///<summary>普通攻击***	1-物理攻击;   2-魔法/怒气攻击</summary>	
	public readonly string Normal;

	///<summary>主动技能1***</summary>	
	public readonly string Skill01;

	///<summary>主动技能2***</summary>	
	public readonly string Skill02;

	///<summary>主动技能3***</summary>	
	public readonly string Skill03;

	///<summary>主动技能4***</summary>	
	public readonly string Skill04;

	///<summary>被动技能5***</summary>	
	public readonly string Skill05;

	///<summary>技能开启条件参数***		playerHp=30&playerEnergy=10 只有当玩家生命小于30%or能量小于10时，被动技能生效(必须带逻辑类型 = >  <  =   逻辑的判断写在逻辑类的头部)&参数事先定义</summary>	
	public readonly string skillOpenCondition;

	///<summary>模型放大倍数***</summary>	
	public readonly float Scale;

	///<summary>攻击模式***</summary>	
	public readonly int attackType;

	///<summary>视野范围***</summary>	
	public readonly float viewRange;

	///<summary>移动速度***</summary>	
	public readonly float moveSpeed;

	///<summary>攻击距离***	攻击距离 应该大于等于viewRange 不要和 viewRange 公用一个 判断在视野范围内置于引起范围战斗</summary>	
	public readonly int AttackRange;

	///<summary>反应时间***	思考时间，类似于AI使用技能的判断频率</summary>	
	public readonly float reactionTime;

	///<summary>攻击时间节点***	攻击动作发起这个时间后的正式的攻击瞬间</summary>	
	public readonly float doHurt;

	///<summary>受击硬直***	受到伤害怪没有反应时间</summary>	
	public readonly float hardStraight;
  
	///<summary>穿透物理防御力***</summary>	
	public readonly int exemptPhysiqueDef;

	///<summary>穿透魔法防御力***</summary>	
	public readonly int exemptSpiritDef;

	///<summary>AI 组 ID***</summary>	
	public readonly int AIGroupId;

	#region 战斗力计算相关数值

	///<summary>物防***</summary>	
	public readonly int physiqueDef;

	///<summary>魔防***</summary>	
	public readonly int spiritDef;

	///<summary>攻击力吸血***</summary>	
	public readonly int attackVampire;

	///<summary>暴击伤害***</summary>	
	public readonly int criticalHurt;

	///<summary>暴击***</summary>	
	public readonly int critical;

	///<summary>增伤***</summary>	
	public readonly int toughness;

	///<summary>生命恢复能力***</summary>	
	public readonly int lifeReceive;

	///<summary>能量回复能力***</summary>	
	public readonly int energyReceive;

	///<summary>闪避***</summary>	
	public readonly int dodge;

	///<summary>命中***</summary>	
	public readonly int hit;

	///<summary>受击能量恢复***</summary>	
	public readonly int struckEnergy;

	///<summary>攻击能量恢复***</summary>	
	public readonly int attackEnergy;

	///<summary>能量回复效果***</summary>	
	public readonly int energyTrans;

	///<summary>抵抗***</summary>	
	public readonly int resist;

	///<summary>疗伤***</summary>	
	public readonly int addCure;

	///<summary>免疗***</summary>	
	public readonly int cutCure;

	///<summary>治疗强化***</summary>	
	public readonly int treatStrengthen;

	///<summary>免伤***</summary>	
	public readonly int cutHurt;

	///<summary>免暴***</summary>	
	public readonly int cutCritHurt;

	///<summary>成长生命***</summary>	
	public readonly int lifeGrowUp;

	///<summary>成长攻击***</summary>	
	public readonly int attackGrowUp;

	///<summary>成长物防***</summary>	
	public readonly int physicqueDefGrowUp;

	///<summary>成长魔防***</summary>	
	public readonly int spiritDefGrowUp;

	///<summary>物理攻击类型精灵的物理攻击***</summary>	
	public readonly int pAttackGrowUp;

	///<summary>物理攻击类型精灵的魔法攻击***</summary>	
	public readonly int sAttackGrowUp;

	///<summary>每秒能量回复***</summary>	
	public readonly int energyPerSecond;

	#endregion

	///<summary>攻击速度***	肉鸽使用***</summary>	
	public readonly int attackSpeed;

	///<summary>攻击收到伤害减少***	肉鸽使用***</summary>	
	public readonly int attackHurt;

	///<summary>初始化能量***	肉鸽使用;    进入战斗时，初始化能量</summary>	
	public readonly int initEnergy;

	///<summary>技能释放后的能量***	肉鸽使用;    每次角色使用后的初始化能量</summary>	
	public readonly int energyAfterRelease;
}
