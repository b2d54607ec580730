/// <summary>
/// Holds one monster definition: name and art, combat stats, energy rules, skill ids, drops and
/// growth values, each described by its own comment. Every field is readonly and nothing in this
/// class assigns one, so an instance built with new Monster() holds only nulls and zeros.
/// MonsterHelper is the config helper declared over this type and points at monster.csv. Skills,
/// drop, quality and several other ids are kept as strings, so code doing arithmetic on them must
/// parse them first; life alone is a long.
/// </summary>
public class Monster
{
	/// <summary>Id**</summary>
	public readonly string Id;

	/// <summary>名字**</summary>
	public readonly string name;

	/// <summary>类型**	0-单位怪;	1-场景怪</summary>
	public readonly int type;

	/// <summary>镜像模式编号**</summary>
	public readonly int mirrorModel;

	/// <summary>怪物大小半径**</summary>
	public readonly float volumeRadius;

	/// <summary>文本说明**</summary>
	public readonly string description;

	/// <summary>美术模型***</summary>
	public readonly int modeId;

	/// <summary>出场特效**</summary>
	public readonly int Enter;

	/// <summary>死亡特效 版本使用**</summary>
	public readonly int Die;

	/// <summary>普通技能**     1-物理攻击;  2-魔法\怒气攻击</summary>
	public readonly string Normal;

	/// <summary>技能1**</summary>
	public readonly string Skill01;

	/// <summary>技能2**</summary>
	public readonly string Skill02;

	/// <summary>技能3**</summary>
	public readonly string Skill03;

	/// <summary>技能4**</summary>
	public readonly string Skill04;

	/// <summary>技能5**</summary>
	public readonly string Skill05;

	/// <summary>头像**</summary>
	public readonly string Chartlet;

	/// <summary>头像框ID**</summary>
	public readonly string headID;

	/// <summary>大小**</summary>
	public readonly float scale;

	/// <summary>等级**</summary>
	public readonly int level;

	/// <summary>攻击模式**</summary>
	public readonly int attackType;

	/// <summary>视野范围**</summary>
	public readonly float viewRange;

	/// <summary>移动速度**</summary>
	public readonly float moveSpeed;

	/// <summary>攻击距离**</summary>
	public readonly int AttackRange;

	/// <summary>反应时间**	思考时间，类似于AI使用技能的判断频率</summary>
	public readonly float reactionTime;

	/// <summary>攻击时间节点**</summary>
	public readonly float doHurt;

	/// <summary>受击硬直**	受到伤害怪没有反应时间</summary>
	public readonly float hardStraight;

	/// <summary>血量**</summary>
	public readonly long life;
	/// <summary>攻击力**</summary>
	public readonly int Attack;

	/// <summary>物理防御力**</summary>
	public readonly int physiqueDef;

	/// <summary>魔法防御力**</summary>
	public readonly int spiritDef;

	/// <summary>穿透物理防御力**</summary>
	public readonly int exemptPhysiqueDef;

	/// <summary>穿透魔法防御力**</summary>
	public readonly int exemptSpiritDef;

	/// <summary>血条数**</summary>
	public readonly int HpCount;

	/// <summary>AI 组 ID**</summary>
	public readonly int AIGroupId;

	/// <summary>能量**</summary>
	public readonly int energy;

	/// <summary>能量回复增加**</summary>
	public readonly int energyReceive;

	/// <summary>每秒能量回复**</summary>
	public readonly int energyPerSecond;

	/// <summary>能量回复效果增加**</summary>
	public readonly int energyTrans;

	/// <summary>能量回复效果系数**</summary>
	public readonly string energyTransFactor;

	/// <summary>攻击能量恢复**</summary>
	public readonly int attackEnergy;

	/// <summary>被攻击能量恢复**</summary>
	public readonly int beatenEnergy;

	/// <summary>受击能量恢复**</summary>
	public readonly int struckEnergy;

	/// <summary>掉落**</summary>
	public readonly string drop;

	/// <summary>品质编号**</summary>
	public readonly string qualityId;

	/// <summary>星级**</summary>
	public readonly int starLevel;

	/// <summary>名称图**</summary>
	public readonly string imageName;

	/// <summary>等比放大系数**</summary>
	public readonly float proportion;

	/// <summary>重量**</summary>
	public readonly int weight;

	/// <summary>复制ID**</summary>
	public readonly int copyId;

	/// <summary>开发**</summary>
	public readonly string realdevelop;

	/// <summary>材质特性ID***</summary>
	public readonly string shaderAttri;

	/// <summary>吸血**</summary>
	public readonly int attackVampire;

	/// <summary>暴击**</summary>
	public readonly int critical;

	/// <summary>暴击伤害***</summary>
	public readonly int criticalHurt;

	/// <summary>增伤**</summary>
	public readonly int toughness;

	/// <summary>生命恢复能力**</summary>
	public readonly int lifeReceive;

	/// <summary>命中***</summary>
	public readonly int hit;

	/// <summary>闪避***</summary>
	public readonly int dodge;

	/// <summary>免伤***</summary>
	public readonly int cutHurt;

	/// <summary>免暴***</summary>
	public readonly int cutCritHurt;

	/// <summary>抵抗**</summary>
	public readonly int resist;

	/// <summary>疗伤***</summary>
	public readonly int addCure;

	/// <summary>免疗***</summary>
	public readonly int cutCure;

	/// <summary>生命成长***</summary>
	public readonly int lifeGrowUp;

	/// <summary>物防成长***</summary>
	public readonly int physicqueDefGrowUp;

	/// <summary>魔防成长***</summary>
	public readonly int spiritDefGrowUp;

	/// <summary>攻速**</summary>
	public readonly int attackSpeed;

	/// <summary>攻击收到伤害降低百分率**</summary>
	public readonly int attackHurt;

	/// <summary>治疗强化**</summary>
	public readonly int treatStrengthen;

	/// <summary>初始化能量**</summary>
	public readonly int initEnergy;

	/// <summary>技能释放后的能量**</summary>
	public readonly int energyAfterRelease;
}
