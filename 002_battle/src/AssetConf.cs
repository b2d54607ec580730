/// <summary>
/// Keys of the guild asset table: the two guild currencies a screen can spend (asset 1, asset 2).
/// </summary>
public enum AssetConf
{
    PARAM_ASSET_1 = 1,
    PARAM_ASSET_2 = 2,
}
