/// <summary>
/// One row of the guild asset table: an asset key and the item id that holds that asset.
/// </summary>
public class AssetCfg
{
    public int id;

    public int itemId;
}
