/// <summary>
/// One goods slot of the secret and tower stores; the store views rebuild their goods rows from
/// an array of these (ResetStoreGoodItems).
/// </summary>
public class MagicSecretShopGoodData
{
}
