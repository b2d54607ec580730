/// <summary>
/// 英雄获得界面数据
/// </summary>
public class HeroGainViewData
{
	public HeroGainViewData()
	{
		
	}

    /// <summary>
    /// 英雄ID 用于从stroyacg中读取剧情
    /// </summary>
    public string ModelId { get; set; }
}
