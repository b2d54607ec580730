/// <summary>
/// One row of sprite attachment attributes, found by SpriteAttachAttrCfgHelper under the key
/// "planId_level"; besides the two attribute strings it carries eight reserved string columns, FK1
/// to FK8, which nothing shown here reads.
/// </summary>
public class SpriteAttachAttrCfg
{
	///<summary>索引ID***::::</summary>
	public readonly string id;
	///<summary>物品方案ID***::::</summary>
	public readonly int planId;
	///<summary>属性等级***::::</summary>
	public readonly int level;
	///<summary>属性变化-数值为主  载体属性***::::</summary>
	public readonly string attrData;
	///<summary>属性变化-百分比为主***::::</summary>
	public readonly string precentAttrData;
	///<summary>预留***::::</summary>
	public readonly string FK1;
	///<summary>预留***::::</summary>
	public readonly string FK2;
	///<summary>预留***::::</summary>
	public readonly string FK3;
	///<summary>预留***::::</summary>
	public readonly string FK4;
	///<summary>预留***::::</summary>
	public readonly string FK5;
	///<summary>预留***::::</summary>
	public readonly string FK6;
	///<summary>预留***::::</summary>
	public readonly string FK7;
	///<summary>预留***::::</summary>
	public readonly string FK8;

}
