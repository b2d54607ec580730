/*
 * Holds the QuickSDK-facing data types and the handler that drives the Android activity. OrderInfo
 * and GameRoleInfo are plain field bags. QUICKHandler implements ISDKHandler by calling activity
 * methods for login, logout and pay, and leaves the other members empty. BaseCharge carries one
 * purchase: its constructor fills server, game name, role and defaults, SetChargeInfo refreshes
 * those defaults and applies the product fields, and DataToJson serialises every field.
 * QUICKHandler.Pay reads a BaseCharge, builds a JSON string of ids, Base64-encodes it and passes
 * it to the activity's pay method.
 */
using System;
using System.Text;
using UnityEngine;

#region QuickSDK.pay

public class OrderInfo
{
    public string goodsID; //商品ID
    /// <summary>
    /// The initializer reads GameController's account data whenever an OrderInfo is constructed, so
    /// that data must already exist.
    /// </summary>
    private string guid = GameController.Instance().AccountData.accountId;     //玩游戏的登陆角色的账户ID？
    public string goodsName;//商品显示名称
    public string goodsDesc; //商品的描述
    public double price; //商品金额      单位 分 （需要保留俩位小数）
    public double amount; //商品的虚拟货币兑换比例（1人民币=？虚拟货币）
    public int count; //购买数量
    public string quantifier;//商品数量单位(比如钻石为：个)
    public string cpOrderID; //游戏厂商订单号
    public string callbackUrl; //支付回调地址  当前支付渠道提供的支付回调地址
    public string extrasParams; //透传的参数

    public OrderInfo()
    {
    }
}

#endregion
#region QuickSDK.login

public class GameRoleInfo
{
    public string serverName; //区服名称

    public string serverID;
    public string gameRoleName; //角色名
    public string gameRoleID;
    public string gameRoleBalance; //角色当前余额(渠道商一般要求传入：角色的余额。需要账户，VIP情况)
    public string vipLevel; //vip等级
    public string gameRoleLevel; //角色等级
    public string partyName; //帮派
    public string roleCreateTime; //角色创建时间，建议传时间戳
    
    public string gameRoleGender; //性别，分为男、女
    public string gameRolePower; //角色战力
    public string partyId; //帮派ID
    public string professionId; //角色职业ID
    public string profession; //角色职业名
    public string partyRoleId; //帮派角色ID
    public string partyRoleName; //帮派角色名
    public string friendlist; //角色好友关系列表，用,分割

    public GameRoleInfo()
    {
    }
}

#endregion
public class QUICKHandler : ISDKHandler
{
    bool blnNotify = false;
    private bool needRelogin = true;
    /// <summary>
    /// Returns true in every case; needRelogin is not changed anywhere in this class.
    /// </summary>
    public bool NeedRelogin()
    {
        return needRelogin;
    }
    public void AccountSwitch()
    {

    }

    public void Exit()
    {

    }

    public void InitSDK()
    {
    }

    public void Login()
    {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.miviren.dzfs.CustomPlayerActivity"))
            {
                using (AndroidJavaObject jo = jc.CallStatic<AndroidJavaObject>("getActivity"))
                {
                    jo.Call("onLogin");
                    Debug.Log("gameobject  login");
                }
            }
    }

    /// <summary>
    /// Logout calls the activity method named login.
    /// </summary>
    public void Logout()
    {

        using (AndroidJavaClass jc = new AndroidJavaClass("com.miviren.dzfs.CustomPlayerActivity"))
        {
            using (AndroidJavaObject jo = jc.CallStatic<AndroidJavaObject>("getActivity"))
            {
                jo.Call("login");
                Debug.Log("gameobject  login");
            }
        }
    }

    public void Submit(string roleId, string roleName, string roleLevel, string zoneId, string zoneName, SDKRoleTimeInfo sdkTimeInfo, string dataType, string ext)
    {

    }

    public int sdkType
    {
        get { return (int) eSDKType.QUICK; }
    }

    /// <summary>
    /// Encoding.Default is reached through UnicodeEncoding, so the bytes follow the runtime's
    /// default encoding rather than UTF-16.
    /// </summary>
    public static string Base64Encode(string message)
    {
        byte[] bytes = UnicodeEncoding.Default.GetBytes(message);
        return Convert.ToBase64String(bytes);
    }
    
    public string Pay(BaseCharge baseCharge)
    {

       string  ZoneId = baseCharge.serverId.ToString();
       string RoleId = NSGameData.GameData.MainRole.UserId;
       string ItemId = baseCharge.productId;
       string ItemName = baseCharge.productName;
       // Integer division drops the remainder, so a price of 650 gives 6.
       int  MoneyNum1 = baseCharge.price / 100;//接收到的分数，除以100 得到人民币元数。String转换
       string MoneyNum2 = MoneyNum1.ToString();
       string roleName = baseCharge.roleName;
       tagZoneInfo info = ZoneListMgr.instance.LastZone;
       string serverName = info.zoneName;
       string roleLevel = serverName;
       // A double-quote character used to hand-build the JSON below.
       string OObbpath = "\"";
       string channelName = "addr";

       // For zone 3, role "r1" and product "p6" this yields
       // {"zoneId":"3","roleId":"r1","productId":"p6","ChannelId":"addr"}.
       string update = "{" + OObbpath + "zoneId" + OObbpath + ":" + OObbpath + ZoneId + OObbpath + "," + OObbpath + "roleId" + OObbpath + ":" + OObbpath + RoleId + OObbpath + "," + OObbpath + "productId" + OObbpath + ":" + OObbpath + ItemId + OObbpath + "," + OObbpath + "ChannelId" + OObbpath + ":" + OObbpath + channelName + OObbpath+ "}";
       string newPath = Base64Encode(update);
       using (AndroidJavaClass jc = new AndroidJavaClass("com.miviren.dzfs.CustomPlayerActivity"))
       {
           using (AndroidJavaObject jo = jc.CallStatic<AndroidJavaObject>("getActivity"))
           {
               // Arguments reach the activity in this order: zone, item, role, encoded extra, role
               // name, server name; Pay returns an empty string in every case.
               jo.Call("pay", ZoneId,ItemId,RoleId,newPath, roleName,serverName);
               Debug.Log("gameobject  pay");
           }
       }
        return string.Empty;
    }
    

}

public class BaseCharge
{
    public string gameName;
    public string productId;
    public string productName;
    public string productDesc;
    public int price; //单位：分
    public int ratio;
    public int buyNum;
    public int coinNum;
    public int serverId;
    public string uid;
    public string roleId;
    public string roleName;
    public int roleLevel;
    public string giftId;
    public string privateField;

    public int channelItemId; //渠道快速充值项目Id

    public int iOSPayment;

    public BaseCharge()
    {
        // Reads ZoneListMgr's last zone and NSGameData's main role, so both must be loaded before
        // a BaseCharge is created.
        InitBaseData();
    }

    void InitBaseData()
    {
        serverId = ZoneListMgr.instance.GetLastZone().zoneId;
        gameName = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("135").Text;
        // ratio and coinNum are fixed defaults that no method here changes later.
        ratio = 100;
        coinNum = 10;
        giftId = string.Empty;
        var data = NSGameData.GameData.MainRole;
        roleId = data.UserId;
        roleName = data.UserName;
        privateField = string.Empty;
        // Defaults to IAP; SetChargeInfo overwrites it with the caller's value.
        iOSPayment = (int)IOSPaymentType.IAP_TYPE;

    }

    public void SetUid(string uid)
    {
        this.uid = uid;
    }

    public void SetChargeInfo(string productId, string productName, string productDesc,
        int price, int buyNum, string param, int channelItemId, int iOSPayment)
    {
        // Running this again refreshes server, role, privateField and iOSPayment; uid is not
        // touched, so SetUid may come before or after this call.
        InitBaseData();
        this.price = price;
        this.buyNum = buyNum;
        this.productId = productId;
        this.productName = productName;
        this.productDesc = productDesc;

        this.privateField = param;
        this.channelItemId = channelItemId;
        this.iOSPayment = iOSPayment;
    }

    /// <summary>
    /// roleLevel is not assigned in this class, so it serialises as 0 unless it is set from
    /// outside.
    /// </summary>
    public string DataToJson()
    {
        LitJson.JsonData data = new LitJson.JsonData();
        data["gameName"] = gameName;
        data["productId"] = productId;
        data["productName"] = productName;
        data["productDesc"] = productDesc;
        data["price"] = price; //充值价格
        data["ratio"] = ratio; //默认是100
        data["buyNum"] = buyNum;
        data["coinNum"] = coinNum;
        data["serverId"] = serverId;
        data["uid"] = uid;
        data["roleId"] = roleId;
        data["roleName"] = roleName;
        data["roleLevel"] = roleLevel;
        data["giftId"] = giftId;
        data["privateField"] = privateField;
        data["channelItemId"] = channelItemId;
        data["iOSPayment"] = iOSPayment;

        return data.ToJson();
    }

    public enum IOSPaymentType
    {
        IAP_TYPE = 0,
        SDK_TYPE = 1,
        BOTH_IAP_SDK = 2
    }
}
