using Common;
using LumenWorks.Framework.IO.Csv;


/// <summary>
/// One row of the role quality table. Rows are keyed by id and chained through nextId.
/// </summary>
public class RoleQualityCfg
{
	
    /// <summary>
    /// 品质ID
    /// </summary>
	public string id;
	
    /// <summary>
    /// 下一品质ID
    /// </summary>
	public string nextId;
	
    /// <summary>
    /// 品质
    /// </summary>
	public int quality;
	
    /// <summary>
    /// 装备1
    /// </summary>
	public int equip1;
	
    /// <summary>
    /// 装备2
    /// </summary>
	public int equip2;
	
    /// <summary>
    /// 装备3
    /// </summary>
	public int equip3;
	
    /// <summary>
    /// 装备4
    /// </summary>
	public int equip4;
	
    /// <summary>
    /// 装备5
    /// </summary>
	public int equip5;
	
    /// <summary>
    /// 装备6
    /// </summary>
	public int equip6;
	
    /// <summary>
    /// 品质名
    /// </summary>
	public string qualityName;
	
    /// <summary>
    /// 职业名
    /// </summary>
	public string careerName;
	
    /// <summary>
    /// 职业图标
    /// </summary>
	public string careerIcon;
	
    /// <summary>
    /// 品质底图
    /// </summary>
	public string qualityBg;
    /// <summary>
    /// 玩家品质底图
    /// </summary>
	public string playerQualityBg;
	
    /// <summary>
    /// 生命
    /// </summary>
	public int life;
	
    /// <summary>
    /// 能量
    /// </summary>
	public int energy;
	
    /// <summary>
    /// 外功
    /// </summary>
	public int attack;
	
    /// <summary>
    /// 体防
    /// </summary>
	public int physiqueDef;
	
    /// <summary>
    /// 心防
    /// </summary>
	public int spiritDef;
	
    /// <summary>
    /// 吸血
    /// </summary>
	public int attackVampire;
	
    /// <summary>
    /// 暴击率(万分位)
    /// </summary>
	public int critical;
	
    /// <summary>
    /// 暴击增伤(万分位)
    /// </summary>
	public int criticalHurt;
	
    /// <summary>
    /// 韧性(万分位)
    /// </summary>
	public int toughness;
	
    /// <summary>
    /// 生命承受
    /// </summary>
	public int lifeReceive;
	
    /// <summary>
    /// 能量承受
    /// </summary>
	public int energyReceive;
	
    /// <summary>
    /// 被击回能量
    /// </summary>
	public int struckEnergy;
	
    /// <summary>
    /// 攻击回能量
    /// </summary>
	public int attackEnergy;
	
    /// <summary>
    /// 能量转化
    /// </summary>
	public int energyTrans;
	
    /// <summary>
    /// 增伤(%)
    /// </summary>
	public int cutHurt;
	
    /// <summary>
    /// 暴击增伤减免(万分)
    /// </summary>
	public int cutCritHurt;
	
    /// <summary>
    /// 效果命中(万分)
    /// </summary>
	public int resist;
	
    /// <summary>
    /// 效果抵抗(万分)
    /// </summary>
	public int addCure;
	
    /// <summary>
    /// 效果提升(%)
    /// </summary>
	public int cutCure;
	
    /// <summary>
    /// 生命成长
    /// </summary>
	public int lifeGrowUp;
	
    /// <summary>
    /// 外功成长
    /// </summary>
	public int attackGrowUp;
	
    /// <summary>
    /// 体防成长
    /// </summary>
	public int physicqueDefGrowUp;
	
    /// <summary>
    /// 心防成长
    /// </summary>
	public int spiritDefGrowUp;
	
    /// <summary>
    /// 强化经验
    /// </summary>
	public int enchantExp;
	
    /// <summary>
    /// 技能等级上线
    /// </summary>
	public int skillLevel;
	
    /// <summary>
    /// 攻击类型
    /// </summary>
	public int attackType;
	
    /// <summary>
    /// 闪避(万分位)
    /// </summary>
	public int dodge;
	
    /// <summary>
    /// 命中(万分位)
    /// </summary>
	public int hit;
	
    /// <summary>
    /// 能量/秒
    /// </summary>
	public int energyPerSecond;
	
    /// <summary>
    /// 硬直(万分比)
    /// </summary>
	public float hardStraight;
	
    /// <summary>
    /// 反应时间
    /// </summary>
	public float reactionTime;
	
    /// <summary>
    /// 攻击距离
    /// </summary>
	public float attackDistance;
	
    /// <summary>
    /// 攻击间隔
    /// </summary>
	public float attackSpeed;
	
    /// <summary>
    /// 移动速度
    /// </summary>
	public float moveSpeed;
	
    /// <summary>
    /// 攻击人物切换间隔时间
    /// </summary>
	public float attackHurt;
	
    /// <summary>
    /// 可视范围
    /// </summary>
	public float viewRange;
	
    /// <summary>
    /// 体型半径
    /// </summary>
	public float volumeRadius;
	
    /// <summary>
    /// 个人模块用(属性描述和值)
    /// </summary>
	public string attrData;
	
    /// <summary>
    /// 个人模块用(百分比)
    /// </summary>
	public string precentAttrData;
	
    /// <summary>
    /// 属性描述
    /// </summary>
	public string attrDesc;
}
