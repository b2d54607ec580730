/// <summary>
/// Config row for a magic item (法宝). Its string fields hold raw delimited text that callers parse
/// themselves.
/// </summary>
public class MagicCfg : BaseItemCfg
{
	//property        = _('属性', 'int','')               #属性
	public int property;
	//smeltperc       = _('炼化奖励', 'int','')           #炼化奖励
	public int smeltperc;
	//trainItemId     = _('选中后的钟爱物品', 'string',''),.   #但官话从该表中 读取钟爱的物品  可以配多个
	public string trainItemId;
	//skillId         = _('技能', 'int','')               #技能
	public int skillId;
	//itemspit        = _('本命护符产出的物品', 'string','')     #物品（用字符拼接，方便配置）
	public string itemspit;
	//energyReceive    = _('使用法宝耗能'  , 'int','')      #耗能
	public int energyReceive;
	//attackType   =        _('攻击类型'   ,'int','')                 #所有法宝都配置0，只有虎魂法宝配置1
	public int attackType;
	//struckEnergy     =        _('撞击能量'   ,'int',''  )     #本命护符撞击时恢复的能量
	public int struckEnergy;
	//magicType       = _('法宝类型', 'int','')           #法宝类型（ 标记本命护符法宝用1表示，其他法宝用0表示）
	public int magicType;
	//composeItemID   = _('可以合成得物品id', 'int','')      #可以合成得物品id
	public int composeItemID;
	//composeNeedNum  = _('需要多少个碎片', 'int','')        #需要多少个碎片
	public int composeNeedNum;
	//composeCostCoin = _('花费银两', 'int','')             #花费银两
	public int composeCostCoin;
	//inlayLimit      = _('限制计算', 'string','')       #限制计算各项属性
	/// <summary>
    /// eg:  72#0#0#0#0#0;7#0#0#0#0#0.....（key,type,level,achievementType,achievementId,progress）
	/// </summary>
	public string inlayLimit;
	//hideAttr        = _('隐性属性', 'string','')       #隐性属性：    字段名#概率#数值
	public string hideAttr; //7_3000_1000_0_0_0
	//initialEnergy   = _('初始能量', 'int','')           #初始能量
	public int initialEnergy;
	//skillId_passive = _('被动技能', 'string',''),       #被动技能 目前只有虎魂法宝可以配置被动技能
	public string skillId_passive;
	//Skill_UnLock  = _('技能槽解锁规则', 'string',''),  #技能槽解锁规则  珍宝阁1级解锁1个新技能槽 30级解锁2个新技能槽 
	public string Skill_UnLock;
	//upMagic   =          _('进阶成本',’string’,’’）  #珍宝阁1级 进阶成本为同为珍宝阁的2级 进阶，需要消耗1000钱+20个珍宝阁2级的元器币    珍宝阁10级时，满阶  不能进阶
	public string upMagic;
	//uplevel   =          _('同为珍宝阁的元器币数量')  #珍宝阁1级 进阶成本为同为珍宝阁的2级 进阶，需要消耗1000钱+20个珍宝阁2级的元器币    珍宝阁10级时，满阶  不能进阶
	public int uplevel;
	//goods          = _('炼化材料', 'string','')           #炼化材料，配置英雄id和对应材料
	public string goods; //只读字段，需映射
	//decomposeGoods = _('分解材料', 'string','')           #分解材料，配置英雄id和对应材料
	public string decomposeGoods; //只读字段，需映射
	//coefficient    = _('转换系数', 'float','')           #转换系数
	public float coefficient;
	//conversionGoods   = _('转换材料', 'string','')        #转换材料，配置英雄id和对应材料
	public string conversionGoods; //只读字段，需映射
	//upMagicCost       = _('进阶所需费用', 'int','')       #进阶所需金钱， 为铜钱数
	public int upMagicCost;
	//upMagicMoneyType  = _('进阶货币类型', 'int','')       #进阶货币类型，统一为铜钱用于计算的 ，配置为1就好
	public int upMagicMoneyType;
	//模型id
	public int modleId;
	//消失时间
	public float disappearTime;
	//释放效果
	public string magicRelease;
	public int type;
	public string qualityName;
	public int firstAptitude;
	public string magicWordEffect;
	public int energyAfterRelease;

}

/// <summary>
/// 道具Scheme的扩展函数
/// </summary>
public static class MagicItemExt
{
	//获取法宝等级， 依据物品属性机制，读取中间第3项用作等级
	public static int GetLevel(this tagItemData curSelectMagic)
	{
		// The config lookup result is not used; the level comes only from the item's extend
		// attribute.
		MagicCfg magic = ItemCfgHelper.instance.GetConfig (curSelectMagic.modelId) as MagicCfg;
		// A missing or unparsable attribute keeps the initial level 1.
		int level = 1;
		int parsed;
		if (int.TryParse(curSelectMagic.getExtendAttr(ItemBag.EItemAttributeType.Magic_Level), out parsed))
		{
			level = parsed;
		}
		return level;
	}

	//获取法宝当前经验值
	public static int GetCurrentExp(this tagItemData itemData)
	{
		int exp = 0;
		int.TryParse(itemData.getExtendAttr(ItemBag.EItemAttributeType.Magic_Exp), out exp);
		return exp;
	}
}
