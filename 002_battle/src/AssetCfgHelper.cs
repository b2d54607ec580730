/// <summary>
/// Guild asset table: maps an AssetConf key to the item id of that asset.
/// </summary>
public class AssetCfgHelper : ICfgHelper<AssetCfgHelper, AssetCfg>
{
    private const string ASSET_CFG_PATH = "Assets/Config/Asset/asset.csv";

    public override void ReLoad()
    {
        this.LoadByPath(ASSET_CFG_PATH, null);
    }

    /// <summary>
    /// A key with no row gives 0.
    /// </summary>
    public int GetAssetId(AssetConf conf)
    {
        AssetCfg cfg = this.GetCfg(((int)conf).ToString());
        return cfg != null ? cfg.itemId : 0;
    }
}
