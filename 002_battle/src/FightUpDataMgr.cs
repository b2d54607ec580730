/*
 * Keeps the client's fight-growth state in a lazily created singleton and publishes it to views
 * through an event stream. Server data comes in three ways: a pushed sync message, a registered
 * data-sync handler, or a request response. Each path ends in an UpdateFightGrowthData overload,
 * which stores the message in the shared FightGrowthData object and then fires that object on the
 * stream. The view-logic classes request fresh data before opening the main or reward view, check
 * power and materials locally before asking the server to upgrade, and hand DataStream to the
 * views. A logout event clears the singleton, closing the stream and cancelling the logout
 * registration, so the next Instance access builds a new manager.
 */
using System.Collections.Generic;
using FightGrowth;
using FP;
using FRP;

using NSGameData;




public partial class FightUpDataMgr
{
    //--------------------------------Data Manager--------------------------------

    EventStreamPower<IFightUpData> _dataStream;

    /// <summary>
    /// Exposed as IEventStream so outside code can subscribe, while only the update methods of this
    /// class fire it.
    /// </summary>
    public IEventStream<IFightUpData> DataStream
    {
        get { return _dataStream; }
    }


    /// <summary>
    /// Holds the unregister action returned by UIEventMgr.Register in the constructor; DisposeData
    /// runs it so a cleared manager no longer reacts to logout.
    /// </summary>
    System.Action cancelLogout;
    /// <summary>
    /// Each field is replaced with its helper's return value, so the stream is closed and the
    /// logout registration cancelled.
    /// </summary>
    void DisposeData()
    {
        _dataStream = _dataStream.CloseOnceNull();
        cancelLogout = cancelLogout.DoOnceNull();
    }

    /// <summary>
    /// Created on first access. After Clear, the next access constructs a new manager, which
    /// registers for logout again and starts with an empty FightGrowthData.
    /// </summary>
    public static FightUpDataMgr Instance
    {
        get
        {
            if (null == _instance)
            {
                _instance = new FightUpDataMgr();
            }

            return _instance;
        }
    }

    /// <summary>
    /// Disposes only when an instance exists, then drops the reference either way.
    /// </summary>
    public static void Clear()
    {
        if (_instance != null)
            _instance.DisposeData();
        _instance = null;
    }

    /// <summary>
    /// Handles only the logout event, matched by comparing the event name string.
    /// </summary>
    static void OnLogout(string arg1, object arg2)
    {
        if (arg1.Equals(Main.GameMainEvent.OnLogout.ToString()))
        {
            Clear();
        }
    }

    /// <summary>
    /// Private constructor: Instance is the only way to obtain a manager, and each new manager gets
    /// its own stream, data object and logout registration.
    /// </summary>
    FightUpDataMgr()
    {
        _dataStream = FRP.EventStream<IFightUpData>.Create();
        _FightGrowthData = new FightGrowthData();
  
        cancelLogout = UIEventSystem.UIEventMgr.Register(Main.GameMainEvent.OnLogout.ToString(), OnLogout);
    }

    static FightUpDataMgr _instance;
}



//--------------------------------------------------------------Net Msg---------------------------------------------------------------

public partial class FightUpDataMgr
{
    public class NetMsg_FightGrowth
    {
        /// <summary>
        /// One empty message reused as the request body by both requests below.
        /// </summary>
        static FightGrowth.EmptyMessage ShareEmpty = new FightGrowth.EmptyMessage();
        /// <summary>
        /// Shows the server message as a tip unless the code is 403 or the message is empty.
        /// </summary>
        static void HandleError(int code, string msg)
        {
            if (code != 403 && !string.IsNullOrEmpty(msg))
                UIMsgTips.Show(msg);
        }

        /// <summary>
        /// Registers the push handler and the data-sync handler; both feed the same update
        /// overloads.
        /// </summary>
        public static void Init()
        {
            MessageMonitor.AddMessageEvent((int)MsgDef.Command.MSG_USER_FIGHTING_GROWTH_DATASYN, OnPushData);      //["SC_USER_FIGHTING_GROWTH_DATASYN"] = 193,-- 战斗力成长数据同步
            NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.SYN_USER_FIGHTING_GROWTH, DataSynHelper.WrapSynFunc<FightUpDataHolder>());
        }

        static void OnPushData(int cmd, byte[] data)
        {
           // A push with no payload is ignored.
           if (data == null)
                return;

            // The payload is deserialized and routed through the same overload a main-view
            // response uses.
            UserFightingGrowthSynData fightingSyndata = ProtobufHelperExt.DeSerialize<UserFightingGrowthSynData>(data);

            FightUpDataMgr.Instance.UpdateFightGrowthData(fightingSyndata);
        }

        /// <summary>
        /// On success the response is stored and fired before success runs. On failure a warning is
        /// always logged; if a failed callback is supplied it replaces the default HandleError tip.
        /// </summary>
        public static void RequestMainViewData(System.Action success = null, System.Action<int, string> failed = null)
        {
            RequestSender.SendMessage<FightGrowth.EmptyMessage, FightGrowth.UserFightingGrowthSynData>(
             MsgDef.Command.MSG_USER_FIGHTING_GROWTH_DATA,
             ShareEmpty,
             (cmd, seqId, resp) => {
                 FightUpDataMgr.Instance.UpdateFightGrowthData(resp);
                 success.DoOnceNull();
             },
             (errCode, errMsg) => {
                 GameDebug.LogWithFormat(GameDebug.LogLevel.WARNING, "failed,code:{0},msg:{1}", errCode, errMsg);
                 if (failed != null)
                 {
                     failed(errCode, errMsg);
                 }
                 else
                 {
                     HandleError(errCode, errMsg);
                 }
             }
             );
        }

        /// <summary>
        /// The response is stored even when it reports no success, so callers check its success
        /// flag themselves, as UIFightUpAdwardViewLogic does.
        /// </summary>
        public static void RequestUpgrade(System.Action success, System.Action<int, string> failed = null)
        {
            RequestSender.SendMessage<FightGrowth.EmptyMessage, FightGrowth.UpgradeFightingTitleResponse>(
             MsgDef.Command.MSG_UPGRADE_FIGHTING_TITLE,
             ShareEmpty,
             (cmd, seqId, resp) => {
                 FightUpDataMgr.Instance.UpdateFightGrowthData(resp);
                 success.DoOnceNull();
             },
             (errCode, errMsg) => {
                 GameDebug.LogWithFormat(GameDebug.LogLevel.WARNING, "failed,code:{0},msg:{1}", errCode, errMsg);
                 if (failed != null)
                 {
                     failed(errCode, errMsg);
                 }
                 else
                 {
                     HandleError(errCode, errMsg);
                 }
             }
             );
        }
    }

    //------------------------------------------------------------Net Msg End ---------------------------------------------------------------
}
public partial class FightUpDataMgr
{
/// <summary>
/// Holds the last non-null message of each type received; each field stays null until its first
/// update.
/// </summary>
public sealed class ServerState
{
    public UpgradeFightingTitleResponse _UpgradeFightingTitleResponse;
    public UpgradeItemRequired _UpgradeItemRequired;
    public UserFightingGrowthWaySynData _UserFightingGrowthWaySynData;
    public UserFightingGrowthSynData _UserFightingGrowthSynData;
}

/// <summary>
/// The one mutable object fired on the stream; its getters expose the stored messages through
/// interfaces.
/// </summary>
public class FightGrowthData : IFightUpData
{
    ServerState _ServerData = new ServerState();

    string lastupkey;
    public string LastUpKey
    {
        get
        {
            return lastupkey;
        }
        // Rebuilds LastUpRewards for the new title key. The old entries are cleared first, then
        // the title's rewards string is parsed by ParsePairIntList with ';' and ',' as separators,
        // and each parsed pair becomes one UpRewardItem. An unknown key leaves the list empty, or
        // null if it was never created.
        set
        {
            lastupkey = value;

            if (LastUpRewards != null)
                LastUpRewards.Clear();

            var titlecfg = CONFIG_FightingGrowth.FightingGrowthTitle.GetByKey(value);
            if (titlecfg != null)
            {
                var rewards = titlecfg.rewards.ParsePairIntList(';', ',');
                if (LastUpRewards == null)
                    LastUpRewards = new List<IFightUpAdvanceData>();
                for (int i = 0; i < rewards.Count; i++)
                {
                    LastUpRewards.Add(new UpRewardItem(rewards[i]));
                }
            }
        }
    }
    /// <summary>
    /// Filled only by the LastUpKey setter.
    /// </summary>
    public List<IFightUpAdvanceData> LastUpRewards { get; set; }
    public IUpgradeFightingTitleResponse UpgradeFightingTitleResponse_
    {
        get
        {
            return _ServerData._UpgradeFightingTitleResponse;
        }
    }
    public IUpgradeItemRequired UpgradeItemRequired_
    {
        get
        {
            return _ServerData._UpgradeItemRequired;
        }
    }
    public IUserFightingGrowthWaySynData UserFightingGrowthWaySynData_
    {
        get
        {
            return _ServerData._UserFightingGrowthWaySynData;
        }
    }
    public IUserFightingGrowthSynData UserFightingGrowthSynData_
    {
        get
        {
            return _ServerData._UserFightingGrowthSynData;
        }
    }

    /// <summary>
    /// A null message is ignored, so the data from the previous update is kept.
    /// </summary>
    public void Update(UpgradeFightingTitleResponse resp)
    {
        if (resp == null)
            return;

        _ServerData._UpgradeFightingTitleResponse = resp;
    }
    public void Update(UpgradeItemRequired resp)
    {
        if (resp == null)
            return;

        _ServerData._UpgradeItemRequired = resp;
    }
    public void Update(UserFightingGrowthWaySynData resp)
    {
        if (resp == null)
            return;

        _ServerData._UserFightingGrowthWaySynData = resp;
    }
    public void Update(UserFightingGrowthSynData resp)
    {
        if (resp == null)
            return;

        _ServerData._UserFightingGrowthSynData = resp;
    }
}
}
//--------------------------------Data Manager End--------------------------------
public partial class FightUpDataMgr
{
    FightGrowthData _FightGrowthData;


    /// <summary>
    /// Stores first and then fires, so subscribers read the new data from the fired object. The
    /// fire happens even when a null response left the data unchanged.
    /// </summary>
    public void UpdateFightGrowthData(UpgradeFightingTitleResponse resp)
    {
        _FightGrowthData.Update(resp);
        _dataStream.FireNonNull(_FightGrowthData);
    }
    public void UpdateFightGrowthData(UpgradeItemRequired resp)
    {
        _FightGrowthData.Update(resp);
        _dataStream.FireNonNull(_FightGrowthData);
    }
    public void UpdateFightGrowthData(UserFightingGrowthWaySynData resp)
    {
        _FightGrowthData.Update(resp);
        _dataStream.FireNonNull(_FightGrowthData);
    }
    public void UpdateFightGrowthData(UserFightingGrowthSynData resp)
    {
        _FightGrowthData.Update(resp);
        _dataStream.FireNonNull(_FightGrowthData);
    }
}
//---View 部分部分
public partial class FightUpDataMgr
{
    public class UIFightUpAdwardViewLogic
    {
        /// <summary>
        /// When no Lua override is found, sends the upgrade request, and only a successful response
        /// opens the reward view.
        /// </summary>
        public static void Show()
        {
            if (CSharpFunctionToLua.Check("UIFightUpAdwardViewLogic", "Show"))
            {
                CSharpFunctionToLua.CallLuaFunction("UIFightUpAdwardViewLogic", "Show");
                return;
            }

            NetMsg_FightGrowth.RequestUpgrade(
                () =>
                {
                    IUpgradeFightingTitleResponse resp = Instance._FightGrowthData.UpgradeFightingTitleResponse_;

                    if (resp != null && resp.success)
                    {
                        var syndata = Instance._FightGrowthData.UserFightingGrowthSynData_;
                        string key = syndata.currentUpKey;
                        // Must run before the view opens, because setting LastUpKey builds the
                        // reward list from the current title key in the sync data.
                        Instance._FightGrowthData.LastUpKey = key;

                        UIFightUpAdwardView.Show(Instance.DataStream, InitAdwardView);
                        // Lets title displays refresh after a successful upgrade.
                        UIEventSystem.UIEventMgr.Raise(TitleEvt.Refresh_Title.ToString());
                    }
                }
                );
        }

        static void InitAdwardView(IUIFightUpAdwardView view)
        {
        }
    }

    public class UIFightUpMainViewLogic
    {
        /// <summary>
        /// Loaded once on the first Show. Each tip is looked up by key, with the text of a
        /// CodeChineseCfg entry passed as the default.
        /// </summary>
        static string CanNotUpgradeTip, CanNotUpgradeTip2, NoNextTitleTip;
        public static void Show()
        {
            if (CSharpFunctionToLua.Check("FightUpDataMgr", "Show"))
            {
                CSharpFunctionToLua.CallLuaFunction("FightUpDataMgr", "Show");
                return;
            }

            //使用中文表关联
            if (CanNotUpgradeTip == null)
            {
                CanNotUpgradeTip = CONFIG_chineseString.ChineseString.GetWithDefault("FightingNeedFightLess", ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("996").Text);
                CanNotUpgradeTip2 = CONFIG_chineseString.ChineseString.GetWithDefault("FightingNeedMaterialLess", ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("997").Text);
                NoNextTitleTip = CONFIG_chineseString.ChineseString.GetWithDefault("FightUpNoNextTitle", ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("998").Text);
            }

            // The main view opens only after fresh data has arrived and been fired.
            NetMsg_FightGrowth.RequestMainViewData(
                () =>
                {
                   UIFightUpMainView.Show(Instance.DataStream, InitMainView);
                }
                );
        }

        /// <summary>
        /// Wires the three main-view events; each handler returns early when the event signals a
        /// close.
        /// </summary>
        static void InitMainView(UIFightUpMainView view)
        {
            //突破
            view.OnAdvanceBtnClick.Subscribe(
            (arg1, isClose) =>
            {
                if (isClose)
                {
                    return;
                }

                // Checks run in this order: sync data present, next title exists, power,
                // materials. The first failed check shows its tip and stops.
                var syndata = Instance._FightGrowthData.UserFightingGrowthSynData_;
                if (syndata == null)
                {
                    return;
                }

                if (!syndata.hasNextTitle)
                {
                    UIMsgTips.Show(NoNextTitleTip);
                    return;
                }

                // 战斗力
                bool flag = false;
                var curpower = FightPowerHelper.GetNormalCopyFiveRoleFightPower();
                // For example, a current power of 12000 against a fightingRequired of 15000 gives
                // false and shows CanNotUpgradeTip.
                flag = curpower >= syndata.fightingRequired;
                if (!flag)
                {
                    UIMsgTips.Show(CanNotUpgradeTip);
                    return;
                }

                //材料
                if (syndata.UpgradeItemRequiredCount > 0)
                {
                    //检查材料是否够
                    IEnumerable<IUpgradeItemRequired> reqlist = syndata.UpgradeItemRequiredList;
                    // Inventory snapshot searched for each non-currency requirement.
                    IEnumerable<tagItemData> itemlist = NSGameData.GameData.Instance.GetItemList();

                    // flag enters the loop true from the power check. Each requirement overwrites
                    // it, and the loop stops at the first shortfall.
                    foreach (var one in reqlist)
                    {
                        var reqpart = one;
                        var itemtype = ItemCfgHelper.GetItemTypeById((int)reqpart.itemCfgId);
                        if (itemtype.Equals(ItemBag.EItemTypeDef.price))
                        {
                            // Price-type requirements compare item id 2 against Gold and id 1
                            // against Coin; any other price id leaves flag as it was.
                            if (reqpart.itemCfgId == 2u)
                            {
                                flag = NSGameData.GameData.MainRole.Gold >= (int)reqpart.itemCount;
                            }
                            else if (reqpart.itemCfgId == 1u)
                            {
                                flag = (int)NSGameData.GameData.MainRole.Coin >= (int)reqpart.itemCount;
                            }

                            if (!flag)
                                break;
                        }
                        else
                        {
                            var item = itemlist.Find(data => data.modelId == reqpart.itemCfgId);
                            // A missing item counts as zero. For example, needing 5 while holding
                            // 3 sets flag false and breaks.
                            var counts = item == null ? 0 : item.count;
                            flag = counts >= reqpart.itemCount;
                            if (!flag)
                                break;
                        }
                    }
                }



                // Also true when no materials are required, since flag still holds the power
                // result.
                if (flag)
                {
                    UIFightUpAdwardViewLogic.Show();
                }
                else
                {
                    UIMsgTips.Show(CanNotUpgradeTip2);
                }
            }
            );


            //点击道具
            view.OnFightUpProgressPartgetMethodClick.Subscribe(
                (arg, isClose) =>
                {
                    if (isClose)
                    {
                        return;
                    }

                    // Opens the gain-ways view for the clicked progress entry.
                    UIFightUpMethodViewLogic.Show(arg);
                }
                );

            //点击前往
            view.OnFightUpProgressPartupgradeClick.Subscribe(
                (arg, isClose) =>
                {
                    if (isClose)
                    {
                        return;
                    }

                    // arg.p1 is cast to the way-sync interface, and its gotoType is converted to
                    // GoToType for navigation.
                    GoToType gototype = (GoToType)(int)((IUserFightingGrowthWaySynData)arg.p1).gotoType;//前往类型
                    GotoUtil.GoToView(gototype);
                }
                );
        }
    }

    public class UIFightUpMethodViewLogic
    {
        /// <summary>
        /// Rebuilt on each Show from the entry's gain ways and reset to null when the method view
        /// closes.
        /// </summary>
        public static List<IFightUpChannelPartData> LastWayUpArg { get; set; }

        public static void Show(FP.Tuple<IFightUpProgress, int>  arg)
        {
            if (CSharpFunctionToLua.Check("UIFightUpMethodViewLogic", "Show"))
            {
                CSharpFunctionToLua.CallLuaFunction("UIFightUpMethodViewLogic", "Show", arg);
                return;
            }

            IFightUpProgress wayupdata = arg.p1;
            if (wayupdata == null)
            {
                return;
            }

            var gainway = ((IUserFightingGrowthWaySynData)wayupdata).GainWayList;//获得途径
            // Capacity is taken from GainWayCount, then each gain-way id is wrapped as one channel
            // entry.
            LastWayUpArg = new List<IFightUpChannelPartData>(((IUserFightingGrowthWaySynData)wayupdata).GainWayCount);
            foreach (var one in gainway)
            {
                LastWayUpArg.Add(new FightUpChannelPartData((int)one));
            }

            // LastWayUpArg is filled before the view opens.
            UIFightUpMethodView.Show(Instance.DataStream, InitMethodView);
        }

        static void InitMethodView(IUIFightUpMethodView view)
        {
            view.OnClose.Subscribe(
                  (arg1, arg2) =>
                  {
                      LastWayUpArg = null;
                  }
                  );

            view.OnFightUpChannelPartChannelItem.Subscribe(
                (arg1, isClose) =>
                {
                    if (isClose)
                    {
                        return;
                    }

                    // 前往类型
				    var cfg = arg1.p1.WayConfig;
				    // Entries without a way config do nothing when clicked.
				    if (cfg != null)
				    {
					    GotoUtil.GoToView(cfg.key);
				    }
			    }
                );
        }
    }
}
//-------------Event
public partial class FightUpDataMgr
{
    /// <summary>
    /// Raised by its name string after a successful upgrade.
    /// </summary>
    public enum TitleEvt
    {
        Refresh_Title,
    }
}
//-------------Event end
//-------View 部分部分 结束
//---------------------------
