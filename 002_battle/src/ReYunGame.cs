/*
 * Forwards game analytics reports from C# to the Android Java class com.reyun.sdk.ReYunGame
 * through Unity's JNI wrappers. A single persistent component is reached through Instance. Each
 * reporting method opens its own AndroidJavaClass handle and disposes it afterwards. Enum
 * arguments are turned into their member names, and values are reordered to match the Java
 * method's signature before one static call is made. Game_Init passes the application context
 * taken from Unity's current activity, and event attributes are packed into a java.util.HashMap
 * before they are sent.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ReYunGame : MonoBehaviour {
	/// <summary>
	/// 性别：男、女、其他     			
	/// </summary>
	public enum Gender 
	{
		/// <summary>
		/// Values reach Java by member name through Enum.GetName, not by number, so Gender.reyun_f
		/// is sent as "reyun_f" and renaming a member changes the string the Java side receives.
		/// </summary>
		reyun_m = 0,
		reyun_f = 1,
		reyun_o = 2
	}

	/// <summary>
	/// Sent the same way as Gender, by member name, so QuestStatus.reyun_done arrives as
	/// "reyun_done".
	/// </summary>
	public enum QuestStatus 
	{
		reyun_start    = 0, //任务开始
		reyun_done     = 1, //任务完成
		reyun_fail     = 2, //任务失败
	}

	private static ReYunGame _instance;
	public static ReYunGame Instance
	{
		get
		{
			// The test uses Unity's object bool conversion, so a component that has been destroyed
			// counts as missing and is looked up or recreated.
			if(!_instance)
			{
				// An instance already present in a loaded scene is reused before a new GameObject
				// is created.
				_instance = FindObjectOfType(typeof(ReYunGame)) as ReYunGame;
				if (!_instance)
				{
					var obj = new GameObject("ReYunGame");
					_instance = obj.AddComponent(typeof(ReYunGame)) as ReYunGame;
				}
			}
			return _instance;
		}
	}

	void Awake()
	{
		// Keeps the GameObject alive across scene loads, so Instance goes on returning the same
		// component after a scene change.
		DontDestroyOnLoad(this);
	}

	public static AndroidJavaObject getApplicationContext() {
		using (AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject activity = player.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				// The UnityPlayer class and activity wrappers are disposed when the using blocks
				// exit, but the returned context wrapper is not; the caller owns it.
				AndroidJavaObject context = activity.Call<AndroidJavaObject>("getApplicationContext");
				return context;
			}
		}
	}
	
	//初始化AppId 渠道sdk接口，游戏接入sdk后可使用该接口接收统计数据
	public void Game_Init(string appId, string channelId ) {
		using (AndroidJavaClass reYunGame = new AndroidJavaClass("com.reyun.sdk.ReYunGame"))
		{
			// The context obtained from the current activity goes in as the first Java argument,
			// ahead of the app and channel ids.
			reYunGame.CallStatic("initWithKeyAndChannelId",getApplicationContext(),appId,channelId);
		}
	}
	
	//注册统计接口     
	//account:玩家账号;
	//gender:玩家性别;
	//age:玩家年龄(纯数字,最小为1);
	//serverId:玩家服务器Id，类型为字符串；
	//accountType:玩家账号类型(如果游戏没有账号类型，默认为“reyun_account”);
	//rolename:玩家角色名;
	//注册是指游戏内创建角色后发生的行为， 具体的定义请联系客户经理;
	//开始注册前需要游戏方开发填充玩家在游戏内注册过程中需要填写的数据;
	//开始注册：调用leoud.sendRegisterInfo接口，需要注意的是该接口传入的是JSONObject类型的参数
	public void Game_Register(string account, Gender gender, string age, string serverId, string accountType, string rolename) {
		using (AndroidJavaClass reYunGame = new AndroidJavaClass("com.reyun.sdk.ReYunGame"))
		{
			string gender_str = System.Enum.GetName(typeof(Gender),gender);
			
			// The Java argument order is account, accountType, gender, age, serverId, rolename,
			// which differs from the C# parameter order, so both must be kept aligned if either
			// signature changes.
			reYunGame.CallStatic("setNRegisterWithAccountID",account,accountType,gender_str,age,serverId,rolename);
		}		
	}
	
	//登录统计接口
	//account:玩家账号;
	//level:玩家等级(纯数字)；
	//serverId:玩家服务器Id，类型为字符串；
	//rolename:玩家角色名;
	//gender:玩家性别;
	//age:玩家年龄(纯数字,最小为1);
	//登录是指游戏内的行为， 具体的定义请联系客户经理;
	//开始登录前需要游戏方开发填充玩家在游戏内登录过程中需要发送的数据;
	//开始登录：调用leoud.sendLoginInfo接口，需要注意的是该接口传入的是JSONObject类型的参数.
	public void Game_Login(string account, Gender genders, string age, string serverId, int level, string rolename) {
		using (AndroidJavaClass reYunGame = new AndroidJavaClass("com.reyun.sdk.ReYunGame"))
		{
			string gender_str = System.Enum.GetName(typeof(Gender),genders);

			// Here the Java order is account, level, serverId, rolename, gender, age, and level is
			// passed as an int while age stays a string.
			reYunGame.CallStatic("setNLoginWithAccountID",account,level,serverId,rolename,gender_str,age);
		}		
	}
	
	//支付统计接口，下单时初始化发送支付开始接口
	//transactionId: 交易ID，需直接将支付渠道生成的订单号传入该字段;
	//paymentType:支付方式，比如说信用卡，支付宝，游戏方一定要标准定义这个支付方式;
	//currencyType:支付币种;
	//currencyAmount:游戏币与人民币汇率;
	//virtualCoinAmount:游戏金额(虚拟货币金额);
	//iapName:游戏中将要购买的道具名徽;
	//iapAmount:道具购买数量;
	//发送时机： 实际支付行为中，差不多下单时调用。例如点充值时某个面额的东西，游戏方的支付按钮可能是某个支付渠道的某个付费方式，
	//充值渠道会发回资金金额和所使用的货币种类。要传入的参数中，transactionId 落实方式为所在充值渠道发回的单号，
	//welfaretype为所使用的充值种类，currencyAmount为实际交易金额，currencyAmount为该xx游戏在该充值渠道的折算比例，
	//virtualCoinAmount为实际交易金额乘以折算比例，iapName为该次充值的实际购买物品，iapAmount为购买物品数量。
	//历史参数含义：
	//transactionId 交易ID，需直接将支付渠道生成的订单号传入该字段;
	//welfaretype 支付渠道
	//paymentType 支付种类
	//currencyType 支付币种
	public void Game_SetPaymentStart(string transactionId,string paymentType,string currencyType, float currencyAmount,
	                          float virtualCoinAmount, string iapName,int iapAmount) {
		using (AndroidJavaClass reYunGame = new AndroidJavaClass("com.reyun.sdk.ReYunGame"))
		{
			// Arguments pass through in the same order as the C# parameters, with the floats and
			// the int boxed by Unity into Java primitives.
			reYunGame.CallStatic("setPaymentStart",transactionId,paymentType,
			                     currencyType,currencyAmount,virtualCoinAmount,iapName,iapAmount);
		}
	}
	
	//游戏支付统计接口，玩家支付成功时调用
	//transactionId:交易ID，需直接将支付渠道生成的订单号传入该字段;
	//paymentType:支付方式，比如说信用卡，支付宝，游戏方一定要标准定义这个支付方式;
	//currencyType:支付币种;
	//currencyAmount:游戏币与人民币汇率;
	//virtualCoinAmount:游戏金额(虚拟货币金额);
	//iapName:游戏中将要购买的道具名徽;
	//iapAmount:道具购买数量;
	//level:玩家等级;
	public void Game_SetPayment(string transactionId,string paymentType,string currencyType, float currencyAmount,
	                            float virtualCoinAmount, string iapName,int iapAmount, int level) {
		using (AndroidJavaClass reYunGame = new AndroidJavaClass("com.reyun.sdk.ReYunGame"))
		{
			// Uses the same arguments as setPaymentStart, with level appended last.
			reYunGame.CallStatic("setPayment",transactionId,paymentType,
			                     currencyType,currencyAmount,virtualCoinAmount,iapName,iapAmount,level);
		}
	}
	
	
	//经济统计接口，玩家发生某个消费时触发，也可以是游戏里某个物品一直在增减
	//比如点击购买名称为装备123的物品10个，这时就要发送reyun.setEconomy("xxx_item_equip_123",10,xxx);
	//也有可能是买入卖出的情况，那就会发正负两种，比如reyun.setEconomy(“xxx_item_equip_123_sold“,-10,xxxx),
	//reyun.setEconomy(“xxx_item_equip_123_buy“,10,xxxx)
	//但对于一些非游戏买卖情况，仅属于内部游戏循环一类，比如玩家在游戏里把设备!23分解成了物质5，游戏里只有物质5会变化，
	//那么reyun.setEconomy(“物质5“,3,xxxx)，此时在移动版可参考.
	//itemName:消费或者是获得的物品名称;
	//itemAmount:消费或者是获得的物品数量;
	//itemTotalPrice:所获得物品的价格;
	public void Game_SetEconomy(string itemName, int itemAmount, float itemTotalPrice) {
		using (AndroidJavaClass reYunGame = new AndroidJavaClass("com.reyun.sdk.ReYunGame"))
		{
			reYunGame.CallStatic("setEconomy", itemName, itemAmount, itemTotalPrice);
		}
	}
	
	//任务统计接口
	//questId:任务编号;
	//questStatu:任务状态;
	//questType:任务类型(可简要描述任务内容);
	//起始点的判定通过questSta来完成
	//任务状态的定义如下
	//QuestStatus.start = 任务开始
	//QuestStatus.fail  = 任务失败
	//QuestStatus.done  = 任务完成
	public void Game_Quest(string questId, QuestStatus questStatu, string questType) {
		using (AndroidJavaClass reYunGame = new AndroidJavaClass("com.reyun.sdk.ReYunGame"))
		{
			string questStatu_str = System.Enum.GetName(typeof(QuestStatus),questStatu);

			reYunGame.CallStatic("setNQuest",questId,questStatu_str,questType);
		}
	}
	
	//事件统计接口
	public struct strutDict
	{
		public string key;
		public string value;
	}

	public void Game_SetEvent (string eventName, Dictionary<string, string> dict) {
		// A null dictionary sends a null map; an empty, non-null dictionary still builds and sends
		// an empty HashMap.
		if (dict == null) {
			using (AndroidJavaClass reYunGame = new AndroidJavaClass("com.reyun.sdk.ReYunGame"))
			{
				reYunGame.CallStatic("setEvent",eventName,null);
			}
		} else {
			using (AndroidJavaClass reYunGame = new AndroidJavaClass("com.reyun.sdk.ReYunGame"))
			{
				using (AndroidJavaObject hashMap = new AndroidJavaObject("java.util.HashMap")) {
					// The put method ID is looked up once and reused for every pair in the loop
					// below.
					IntPtr methodId = AndroidJNIHelper.GetMethodID (hashMap.GetRawClass (), "put",
					                                                "(Ljava/lang/Object;Ljava/lang/Object;)Ljava/lang/Object;");
					
					// Reused on every iteration; both slots are overwritten before each put call.
					object[] args = new object[2];
					
					foreach (KeyValuePair<string, string> pair in dict) {
						// Each key and value is wrapped as a Java String, and both wrappers are
						// disposed right after put has been called with them.
						using (AndroidJavaObject strK = new AndroidJavaObject("java.lang.String", pair.Key)) {
							using (AndroidJavaObject strV = new AndroidJavaObject ("java.lang.String", pair.Value)) {
								args [0] = strK;
								args [1] = strV;
								
								// The value returned by put is ignored, and because Dictionary
								// keys are unique, no map entry is replaced.
								AndroidJNI.CallObjectMethod (hashMap.GetRawObject (), methodId, AndroidJNIHelper.CreateJNIArgArray (args));
							}
						}
					}
					// Sent while hashMap is still inside its using block, before the wrapper is
					// disposed.
					reYunGame.CallStatic("setEvent",eventName,hashMap);
				}
			}
		}
	}
	
	//获取设备ID
	public string Game_getDeviceId() {
		
		string deviceID = "unkonow";
		using (AndroidJavaClass reYunGame = new AndroidJavaClass("com.reyun.sdk.ReYunGame"))
		{
			// Returns whatever the Java getDeviceId call returns, replacing the initial string.
			deviceID = reYunGame.CallStatic<string>("getDeviceId");
			return deviceID;
		}
	}


	public void Game_setPrintLog(bool print) {
	}
}
