/// <summary>
/// 装备配置
/// </summary>
public class RoleEquipCfg : BaseItemCfg
{
	/// <summary>
	/// 装备部位类型  1神兵 2武衣 3 镇印 4头盔 5 式玉
	/// </summary>
	public int equipType;
	/// <summary>
	/// 职业限制
	/// </summary>
	public int careerType;
	/// <summary>
	/// 开放等级
	/// </summary>
	public int openLevel;
	/// <summary>
	/// 强化等级
	/// </summary>
	public int enchanceLevel;
	/// <summary>
	/// 生命
	/// </summary>
	public int life;
	/// <summary>
	/// 攻击 
	/// </summary>
	public int attack;
	/// <summary>
	/// 物防
	/// </summary>
	public int physicqueDef;
	/// <summary>
	/// 术防
	/// </summary>
	public int spiritDef;
	/// <summary>
	/// 攻击吸血
	/// </summary>
	public int attackVampire;
	/// <summary>
	/// 暴击
	/// </summary>
	public int critical;
	/// <summary>
	/// 暴击伤害
	/// </summary>
	public int criticalHurt;
	/// <summary>
	/// 抗暴
	/// </summary>
	public int toughness;
	/// <summary>
	/// 受疗倍率
	/// </summary>
	public int lifeReceive;
	/// <summary>
	/// 角色受到的能量倍率
	/// </summary>
	public int energyReceive;
	/// <summary>
	/// 角色CD 武魂转换能量的倍率
	/// </summary>
	public int energyTrans;
	/// <summary>
	/// 攻击速度
	/// </summary>
	public int attackSpeed;
	/// <summary>
	/// 伤害加成
	/// </summary>
	public int attackHurt;
	/// <summary>
	/// 伤害减免
	/// </summary>
	public int cutHurt;
	/// <summary>
	/// 暴击伤害减免
	/// </summary>
	public int cutCritHurt;
	/// <summary>
	/// 控制抵抗
	/// </summary>
	public int resist;
	/// <summary>
	/// 增益效果加成
	/// </summary>
	public int addCure;
	/// <summary>
	/// 减益效果减免
	/// </summary>
	public int cutCure;
	/// <summary>
	/// 隐性属性
	/// </summary>
	public string hideAttr;
	/// <summary>
	/// 镶嵌限制
	/// </summary>
	public string inlayLimit;
}
