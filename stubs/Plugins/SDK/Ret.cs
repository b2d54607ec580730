// Stand-in for anysdk.Ret (AnySDK IAP plug-in): the result codes a payment reports to the listener.
namespace anysdk
{
    public enum Ret
    {
        Ret_PaySuccess = 0,
        Ret_PayFail = 1,
        Ret_PayCancel = 2,
        Ret_PayTimeOut = 3,
        PayResult_OrderExist = 4,
        PayResult_RepeatProductConfirm = 5,
    }
}
