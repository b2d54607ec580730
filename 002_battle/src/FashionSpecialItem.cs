//时装道具配置，是先有的需求然后才合并成道具礼包表，所以这里需要转换一下。
public class FashionSpecialItem : BaseItemCfg
{
    /// <summary>
    /// ItemCfgHelper.ReLoad loads this CSV keyed by id, and GetConfig names it in its error log.
    /// </summary>
    public const string cfgfilename = "Assets/Config/item/FashionSpecialItem.csv";
    public string femaleIcon;
}
