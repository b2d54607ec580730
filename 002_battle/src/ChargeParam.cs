/// <summary>
/// Purchase context (product, entrance, friend, device, zone, role, account) that DoCharge fills
/// and serialises with LitJson into BaseCharge.privateField.
/// </summary>
public class ChargeParam
{
    public string productId { get; set; }
    public string chargeEntrance { get; set; } //充值入口 0表示不知道改传啥
    public string friendId { get; set; }
    public ChargeOrderInfo orderInfo { get; set; }

    public string imei { get; set; }

    public string sysVer { get; set; }

    public int zoneId { get; set; }

    public string roleId { get; set; }

    public string accountId { get; set; }

    public ChargeParam()
    {
    }
}
