/// <summary>
/// Lists integer codes for kinds of consumable item. It also defines ConsumeCfg, the consumable row
/// type, which adds use, money, level and text fields to BaseItemCfg.
/// </summary>
internal class ConsumeType
{
	public const int CONSUME_TYPE_GEM = 8 ;					//宝石
	public const int CONSUME_TYPE_STRENGTH = 9 ;		//体力
	public const int CONSUME_TYPE_MAGIC_STONE = 10 ;	//魔兽石
	public const int CONSUME_TYPE_EXP = 11 ;			//经验珠
	public const int CONSUME_TYPE_ENCHANT = 12 ;		//附魔
	public const int CONSUME_TYPE_POWER = 13 ;			//进化难度符
	public const int CONSUME_TYPE_SWEEP_TICKET = 14 ;	//扫荡符
	public const int CONSUME_TYPE_SELL = 15 ;			//出售直接添加游戏币
	public const int CONSUME_TYPE_VIP = 16 ;			//VIP勾玉，不能直接使用，主要用于购买，充值排行
	public const int CONSUME_TYPE_TREASURE_BOX = 17 ;	// 宝箱
	public const int CONSUME_TYPE_FORGE_STONE = 18;     // 锻造石
    public const int CONSUME_TYPE_FORGE_SOUL = 19;		// 锻造魂
    public const int CONSUME_TYPE_ADVANCE_MATERIAL = 20;		// 凡灵进阶材料
    public const int CONSUME_TYPE_AWAKEING_MATERIAL = 21;		// 幻灵觉醒材料
	public const int CONSUME_TYPE_COMMON_SOUL = 24;             //通用武魂
	public const int CONSUME_TYPE_COMMON_GOLDEXCHANGE = 26;		//金币兑换的身体部件
}

/// <summary>
/// ItemCfgHelper loads these rows into its id-keyed item table and returns them for ids it classes
/// as consumable; GetItemSpitById reads itemspit from them.
/// </summary>
public class ConsumeCfg : BaseItemCfg
{
	public int isUse;
	public int magicForgeExp;
	public int value;
	public string itemspit;
    public int moneyType;
    public int useLevel; 
}
