/// <summary>
/// Opens the payment-choice popup for one charge offer and turns each button into a purchase. Show
/// stores the offer on a single static instance and wires two callbacks. Both callbacks send the
/// same offer fields with ChargeType.Normal; they differ only in the payment type, IAP_TYPE or
/// SDK_TYPE. A second Show replaces the offer those callbacks use.
/// </summary>
public class IOSPaymentLogic
{
    private static IOSPaymentLogic _logic = new IOSPaymentLogic();

    public static void Show(ChargeCfg chargeCfg)
    {
        _logic.init(chargeCfg);
    }

    private ChargeCfg _chargeCfg;
    private void init(ChargeCfg chargeCfg)
    {
        _chargeCfg = chargeCfg;
        IOSPaymentView view = IOSPaymentView.Show();
        view.SetApplyPaymentCallback(appleyCallback);
        view.SetOtherPaymentCallback(otherCallback);
    }

    private void appleyCallback()
    {
        BaseChargeHandler.Instance.DoCharge(_chargeCfg.Id, _chargeCfg.ProductName, _chargeCfg.ProductDesc, _chargeCfg.MoneyCount, (int)ChargeType.Normal, _chargeCfg.ChannelItemId,(int)BaseCharge.IOSPaymentType.IAP_TYPE,null);
    }

    private void otherCallback()
    {
        BaseChargeHandler.Instance.DoCharge(_chargeCfg.Id, _chargeCfg.ProductName, _chargeCfg.ProductDesc, _chargeCfg.MoneyCount, (int)ChargeType.Normal, _chargeCfg.ChannelItemId, (int)BaseCharge.IOSPaymentType.SDK_TYPE,null);
    }
}
