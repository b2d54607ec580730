/*
 * Payment-choice popup view that pays through AnySDK's IAP plugin over one of two channels. Start
 * registers the view as the IAP listener, so results arrive in IAPExternalCall. GetPayInfo appends
 * the product id, name, description and a price string to pay_Info and shows the price.
 * WeiXinPayClick and AliPayClick set currentPayType and toggle the Select markers, then PayClick
 * sends pay_Info through alipay or wexinpay; these fill the products dictionary and call
 * payForProduct with a plugin id picked by index. On success the order id and amounts are reported
 * to ReYunGame.
 */
using UnityEngine;
using System.Collections.Generic;
using anysdk;
using System;
using GameFramework;

namespace anysdk
{
    public class anySdkIAPPlugin : UIBaseView
    {
        public enum PayType
        {
            WeiXin,//微信支付
            AliPay,//支付付
            CNY,//银行卡
        }
        /// <summary>
        /// Set only by GetInstance's scene search, not by Start.
        /// </summary>
        public static anySdkIAPPlugin instance;
        /// <summary>
        /// Reused across payments; each pay method overwrites the same keys.
        /// </summary>
        public Dictionary<string, string> products = new Dictionary<string, string>();
        AnySDKIAP _instance;

        public List<string> pay_Info = new List<string>();
        public PayType currentPayType;//选择的充值类型
        public GameObject WeixinPayButton;
        public GameObject AliPayButton;
        public UILabel price;
        public float currencyAmount;
        public float virtualCoinAmount;
        public GameObject closeButton;
        void Start()
        {
            _instance = AnySDKIAP.getInstance();
            // The string must match the name of the callback method, IAPExternalCall.
            _instance.setListener(this, "IAPExternalCall");  
        }
        public static anySdkIAPPlugin Show()
        {
            // Opens the view registered under ViewID.UI_PAYTYPE2 through UIManager and returns it.
            var view = UIManager.Instance.ShowView<anySdkIAPPlugin>(ViewID.UI_PAYTYPE2);
            return view;
        }
        /// <summary>
        /// 选择微信支付
        /// </summary>
        public void WeiXinPayClick()
        {
            currentPayType = PayType.WeiXin;
            ChangeView();
        }
        protected override void InitViewProperty()
        {
            base.InitViewProperty();
            ShowMode = UIViewShowMode.NeedBackgroundView;
            ViewType = UIViewType.PopUp;
            ColliderMode = UIViewColliderMode.WithBg;
            ColliderEvent = null;
        }
        /// <summary>
        /// 选择支付平台
        /// </summary>
        public void AliPayClick()
        {
            currentPayType = PayType.AliPay;
            ChangeView();
        }
        /// <summary>
        /// 选择支付平台界面
        /// </summary>
        void ChangeView()
        {
            // Each button needs a child named Select; any type other than AliPay, including CNY,
            // selects the WeiXin marker.
            if (currentPayType == PayType.AliPay)//选择支付宝支付时
            {
                //关闭微信支付的选择按钮
                WeixinPayButton.transform.Find("Select").gameObject.SetActive(false);
                //打开支付宝支付的选择按钮
                AliPayButton.transform.Find("Select").gameObject.SetActive(true);
            }
            else
            {
                //打开微信支付的选择按钮
                WeixinPayButton.transform.Find("Select").gameObject.SetActive(true);
                //关闭支付宝支付的选择按钮
                AliPayButton.transform.Find("Select").gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 支付
        /// </summary>
        public void PayClick(List<string> Info)
        {
            Debug.Log("chongzhi");
            // The Info argument is replaced by pay_Info, so a list passed in by the caller has no
            // effect.
            Info = pay_Info;//充值信息
            if (currentPayType == PayType.AliPay)
            {
                alipay(Info);//支付宝支付
            }
            else
            {
                wexinpay(Info);//微信支付
            }

        }
        /// <summary>
        /// 获得充值信息
        /// </summary>
        /// <param name="cfg"></param>
        public void GetPayInfo(ChargeCfg cfg)
        {
           
            // pay_Info is appended to, not cleared, so after a second call indices 0-3, which the
            // pay methods read, still hold the first product.
            pay_Info.Add(cfg.Id);
            // Index 1 joins gold count and product name, so 60 and "Gem" give "60Gem"; this string
            // also goes to ReYunGame.
            pay_Info.Add(cfg.GoldCount + cfg.ProductName);
            pay_Info.Add(cfg.ProductDesc);
            virtualCoinAmount = cfg.GoldCount;
            currencyAmount = cfg.MoneyCount;
            price = transform.Find("offset/PayType/Info/Money").GetComponent<UILabel>();
            string money = "0.01";//人民币金额
            price.text = "￥" + money.ToString();//人民币金额
            pay_Info.Add(money.ToString());
        }
        /// <summary>
        /// 关闭页面
        /// </summary>
        public void CloseViewClick()
        {
            Destroy(gameObject);
        }
        public static anySdkIAPPlugin GetInstance()
        {
            if (instance == null)
            {
                // Searches the scene with FindObjectOfType and caches the hit; if nothing is found
                // it stays null and the next call searches again.
                instance = (anySdkIAPPlugin)FindObjectOfType(typeof(anySdkIAPPlugin));
            }
            return instance;
        }
        /// <summary>
        /// 充值回调
        /// </summary>
        /// <param name="msg"></param>
        void IAPExternalCall(string msg)
        {
            Debug.Log("IAPExternalCall(" + msg + ")");
            //函数msg返回的json结构包含两个字段code和msg
            Dictionary<string, string> dict = AnySDKUtil.stringToDictionary(msg);
            int code = Convert.ToInt32(dict["code"]);
            string content = dict["msg"];
            switch (code)
            {
                case (int)Ret.Ret_PaySuccess:
                {
                    Debug.Log("IAPExternalCall(" + _instance.getOrderId(_instance.getPluginId()[0]) + ")");
                    // The reported order id comes from getOrderId, which passes AnySDK an empty
                    // plugin id.
                    string orderId = getOrderId();//订单id
                    // currencyAmount is divided by 100, so 600 becomes 6; the report uses fixed
                    // channel strings and counts of 1.
                    float money = currencyAmount / 100;
                    ReYunGame.Instance.Game_SetPayment(orderId, "anysdk" ,"PayType.CNY", money, virtualCoinAmount, pay_Info[1], 1, 1);
                    Debug.Log("retyunzhifu");
                    }
                    break;
                // Failure, cancel, timeout, existing-order and repeat-confirm codes are received
                // without any action.
                case (int)Ret.Ret_PayFail:
                    break;
                case (int)Ret.Ret_PayCancel:
                    break;
                case (int)Ret.Ret_PayTimeOut:
                    break;
                case (int)Ret.PayResult_OrderExist:
                    break;
                case (int)Ret.PayResult_RepeatProductConfirm:
                    break;
            }

        }
        /// <summary>
        /// 获得订单编号
        /// </summary>
        /// <returns></returns>
        public string getOrderId()
        {

            string order = _instance.getOrderId(string.Empty);
            Debug.Log("AnySDK@ getOrder id " + order);
            return order;

        }
        /// <summary>
        /// 支付宝支付
        /// </summary>
        /// <param name="_PayInfo"></param>
        public void alipay(List<string> _PayInfo)
        {
            Debug.Log("alipay");
            AnySDKIAP.getInstance().resetPayState();
            // Reads pay_Info positions 0-3, so GetPayInfo must run first or indexing throws.
            products["Product_Id"] = _PayInfo[0];
            products["Product_Name"] = _PayInfo[1];
            products["Product_Price"] = _PayInfo[3];
            products["Product_Count"] = "1";
            products["Product_Desc"] = _PayInfo[2];
            products["Coin_Name"] = "钻石";
            products["Coin_Rate"] = "10";
            products["Role_Id"] = NSGameData.GameData.MainRole.UserId;
            products["Role_Name"] = "test";
            products["Role_Grade"] = "1";
            products["Role_Balance"] = "1";
            products["Vip_Level"] = "1";
            products["Party_Name"] = "test";
            // Server id and name come from the PlayerPrefs keys serverNum and serverName; absent
            // keys give empty strings.
            products["Server_Id"] = PlayerPrefs.GetString("serverNum");
            products["Server_Name"] = PlayerPrefs.GetString("serverName");
            Debug.Log(PlayerPrefs.GetString("serverNum") + PlayerPrefs.GetString("serverName"));
            products["EXT"] = "test";
            List<string> pluginId = AnySDKIAP.getInstance().getPluginId();
            Debug.Log("chajianshuliang:" + pluginId.Count);
            // Uses the second plugin id, so at least two IAP plugins must be present; wexinpay
            // uses the first.
            AnySDKIAP.getInstance().payForProduct(products, pluginId[1]/*支付宝支付*/);
           
        }
        /// <summary>
        /// 微信支付
        /// </summary>
        /// <param name="_PayInfo"></param>
        public void wexinpay(List<string> _PayInfo)
        {
            Debug.Log("weixinpay");
            AnySDKIAP.getInstance().resetPayState();
            // Fills the same keys as alipay; the two methods differ only in the plugin index.
            products["Product_Id"] = _PayInfo[0];
            products["Product_Name"] = _PayInfo[1];
            products["Product_Price"] = _PayInfo[3];
            products["Product_Count"] = "1";
            products["Product_Desc"] = _PayInfo[2];
            products["Coin_Name"] = "钻石";
            products["Coin_Rate"] = "10";
            products["Role_Id"] = NSGameData.GameData.MainRole.UserId;
            products["Role_Name"] = "test";
            products["Role_Grade"] = "1";
            products["Role_Balance"] = "1";
            products["Vip_Level"] = "1";
            products["Party_Name"] = "test";
            products["Server_Id"] = PlayerPrefs.GetString("serverNum");
            products["Server_Name"] = PlayerPrefs.GetString("serverName");
            products["EXT"] = "test";
            Debug.Log(PlayerPrefs.GetString("serverNum") + PlayerPrefs.GetString("serverName"));
            List<string> pluginId = AnySDKIAP.getInstance().getPluginId();
            Debug.Log("chajianshuliang:" + pluginId.Count);
            // Index 0 is taken as the WeiXin plugin, so plugin order decides the channel.
            AnySDKIAP.getInstance().payForProduct(products, pluginId[0]/*微信支付*/);
        }
    }
}
