/*
 * Singleton that keeps the player's SDK uid and the current purchase details, and turns a purchase
 * request into a BaseCharge handed to SDKMgr.Pay. DoCharge first checks ChargeInfoHolder's switch
 * and shows a tip when charging is off. Otherwise it builds a ChargeParam from user data, phone
 * info, the parsed uid and the entrance id, and attaches it as JSON. Uid must be set before
 * DoCharge runs.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 在chargeHandler.cs中交接模块
/// </summary>
public class BaseChargeHandler
{
    private static BaseChargeHandler _instance;
    #region 支付所需数据
    private string uid;

    /// <summary>
    /// 订单ID
    /// </summary>
    public string OrderId;
    /// <summary>
    /// 人民币
    /// </summary>
    public float currencyAmount;

    /// <summary>
    /// 虚拟币
    /// </summary>
    public float virtuaCoinAmount;

    /// <summary>
    /// 物品名称
    /// </summary>
    public string goodsName;

    public List<string> pay_Info = new List<string>();//充值信息
    #endregion

    #region 构造方法
    private BaseChargeHandler()
    {

    }

    public static BaseChargeHandler Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new BaseChargeHandler();
            }
            return _instance;
        }
    }

    public string Uid
    {
        get { return uid; }
        set { uid = value; }
    }

    /// <summary>
    /// Returns the text after the first '#', so "a#12#b" gives "12"; a null uid gives an empty
    /// string, and a uid must contain a '#' or indexing [1] throws.
    /// </summary>
    private string ParseUid()
    {
        if (null == uid)
        {
            return string.Empty;
        }
        string result = uid.Split('#')[1];
        return result;
    }
    #endregion

    /// <summary>
    ///为支付数据赋值 
    /// </summary>
    /// <param name="OrderId"></param>
    public void GetPayInfo(string OrderId, float currencyAmount, float virtuaCoinAmount, string goodsName)
    {
        // Only stores the four values in public fields; no other method of this class reads them.
        this.OrderId = OrderId;
        this.currencyAmount = currencyAmount;
        this.virtuaCoinAmount = virtuaCoinAmount;
        this.goodsName = goodsName;
    }
    public void DoCharge(string productId, string productName, string productDesc, int price, int buyNum, int channelItemId, int iOSPayment, string friendId = null)
    {
        // When charging is off, the localized tip (with a config fallback text) is shown and
        // nothing is sent.
        if (!ChargeInfoHolder.Instance.get().IsChargeOn)
        {
            UIMsgTips.Show(CONFIG_chineseString.ChineseString.GetWithDefault("CHARGE_CLOSE_TIPS", ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("134").Text));
            return;
        }
        // The BaseCharge constructor already fills server and role data; SetChargeInfo below
        // refreshes them before applying the product fields.
        BaseCharge baseCharge = new BaseCharge();
        string uid = ParseUid();
        baseCharge.SetUid(uid);
        var chargeParam = new ChargeParam();
        chargeParam.productId = productId;
        chargeParam.friendId = friendId;
        UserData data = NSGameData.GameData.GetUserDataByDataHolder();
        // Without user data, zoneId stays 0 and roleId stays null.
        if (data != null)
        {
            chargeParam.zoneId = data.ZoneId;
            chargeParam.roleId = data.UserId;
        }

        var phoneInfo = LogService.getPhoneInfo();
        if (phoneInfo != null)
        {
            chargeParam.imei = phoneInfo.Imei;
            chargeParam.sysVer = phoneInfo.SystemVersion;
        }

        chargeParam.accountId = uid;                  //临时数据
        
        chargeParam.chargeEntrance = ChargeEntranceRecordMgr.Instance.GetEntranceId().ToString();
        // The whole ChargeParam becomes the JSON string carried in BaseCharge.privateField.
        string privateFieldParam = LitJson.JsonMapper.ToJson(chargeParam);
        baseCharge.SetChargeInfo(productId, productName, productDesc, price, buyNum, privateFieldParam, channelItemId, iOSPayment);
        SDKMgr.GetInstance().Pay(baseCharge);
    }

    public void DoChargeSuccess()
    {
        UIEventSystem.UIEventMgr.Raise(ChargeEvent.ChargeInfoSyn.ToString(), null);
    }
}
