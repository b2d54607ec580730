using Common;
using LumenWorks.Framework.IO.Csv;

/// <summary>
/// One row of the equipment attachment table. preId and nextId link the rows into a chain of
/// levels.
/// </summary>
public class RoleEquipAttachCfg
{
	
    /// <summary>
    /// id
    /// </summary>
	public int id;
	
    /// <summary>
    /// 前id
    /// </summary>
	public int preId;
	
    /// <summary>
    /// 后id
    /// </summary>
	public int nextId;
	
    /// <summary>
    /// 品质
    /// </summary>
	public int quality;
	
    /// <summary>
    /// 所需经验
    /// </summary>
	public int needExp;
	
    /// <summary>
    /// 所需金币
    /// </summary>
	public int needCoin;
	
    /// <summary>
    /// 属性百分比
    /// </summary>
	public int attriPercent;
	
    /// <summary>
    /// 星级
    /// </summary>
	public int starLevel;
}
