//充值的平台订单信息
public class ChargeOrderInfo                                             
{
    public ChargeOrderInfo()
    {
    }
    /// <summary>
    /// Order id string; ChargeParam.orderInfo can hold one, but DoCharge leaves it unset.
    /// </summary>
    public string orderId { get; set; }
}
