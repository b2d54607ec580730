/// <summary>
/// Holds one equipment row: equip type, level, enchant limit and flat stat bonuses. ItemCfgHelper
/// returns these for ids between 700000 and 702000, both exclusive.
/// </summary>
public class HeroEquipCfg : BaseItemCfg
{
	public int equipType;
	public int level;  // 0有效   1需要战队等级开发
	public int enchantLimit;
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
}
