/// <summary>
/// Loads sort rows, each a type and a sort number, from a ConfigMgr path when ReLoad runs; the
/// constructor itself loads nothing.
/// </summary>
public class ItemSortCfgHelper : ICfgHelper<ItemSortCfgHelper, ItemSortCfg>
{
	public ItemSortCfgHelper()
	{
		
	}

	public override void ReLoad()
	{
		LoadByPath(ConfigMgr.instance.m_ItemSort, null);
	}
}

public class ItemSortCfg
{
	public int sType;
	public int sortNum;

}
