/// <summary>
/// Holds one gem row: flat stat bonuses, compose data (target item id, needed count, cost), a level
/// and a gem level, then percent stat bonuses. ItemCfgHelper loads these rows keyed by id and
/// returns them from GetConfig for ids between 800000 and 801000, both exclusive.
/// </summary>
public class GemCfg : BaseItemCfg
{
	public int life;
	public int attack;
	public int physiqueDef;
	public int spiritDef;
	public int attackVampire;
	public int critical;
	public int criticalHurt;
	public int toughness;
	public int lifeReceive;
	public int energyReceive;
	public int energyTrans;
	public int attackSpeed;
	public int gemType;
	public int composeItemID;
	public int composeNeedNum;
	public int composeCost;
	public int level; //随innerCode 的前三位， 不填表示是通用宝石， 表示为装备用的宝石
	public int gemLevel;//宝石等级  0 普通宝石  1 高级宝石  2 头奖宝石
	
	public int lifePercent;
	public int attackPercent;
	public int physicqueDefPercent;
	public int spiritDefPercent;
	public int attackVampirePercent;
	public int criticalPercent;
	public int criticalHurtPercent;
	public int toughnessPercent;
	public int lifeReceivePercent;
	public int energyReceivePercent;
	public int energyTransPercent;
	public int attackSpeedPercent;
	public int cutHurtPercent;
	public int resistPercent;
	public int addCurePercent;
	public int cutCurePercent;
}
