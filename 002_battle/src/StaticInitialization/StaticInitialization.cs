/*
 * Gathers the game's start-up work in one place: network message handlers, data managers, timers,
 * event listeners and the ViewID registration of many views. Each step is a lambda or method group
 * wrapped in a StaticDelegateRunner field. Building an instance creates the runners in field
 * declaration order, and the constructor body then creates UIBaseInitializer last. doOnce is the
 * entry point that builds that instance.
 */
using static Main;
using UIEventSystem;

namespace StaticInitialization
{
    /// <summary>
    /// Per the region note below, start-up calls go here as new runner fields rather than into
    /// static constructors on the classes themselves.
    /// </summary>
    public class StaticInitialization
    {
        #region 静态初始化调用，必须写在这里统一处理，不允许自己写静态初始化构造函数
        /// <summary>
        /// Unlike the other runners, this one is assigned in the constructor body. It is therefore
        /// created after every field initializer in this class.
        /// </summary>
        private StaticDelegateRunner UIBaseInitializer;
        /// <summary>
        /// C# runs field initializers top to bottom, so this runner is created first. Moving a
        /// field changes when its runner is built relative to the others.
        /// </summary>
        private StaticDelegateRunner NetMsg_PlotRec_Initializer = new StaticDelegateRunner(() => { NetMsg_PlotRec.Init(); });
        private StaticDelegateRunner UIThreadEventMgrInitializer = new StaticDelegateRunner(() => { MultiTasks.UIThreadEventMgr.StaticInit(); });
        private StaticDelegateRunner GuidanceNetInitializer = new StaticDelegateRunner(() => { CONFIG_Guidance.GuidanceNet.Init(); });
        private StaticDelegateRunner RealTimeCounterInitializer = new StaticDelegateRunner(() => { MultiTasks.RealTimeCounter.Init(); });
        private StaticDelegateRunner SpecialEventInitializer = new StaticDelegateRunner(() => { SpecialEvent.Init(); });
        private StaticDelegateRunner UnScaleUIThreadTimerInitializer = new StaticDelegateRunner(() => { MultiTasks.UnScaleUIThreadTimer.Init(); });
        private StaticDelegateRunner CrashReportInitializer = new StaticDelegateRunner(() => { });
        private StaticDelegateRunner NetMsgBattleTowerInitializer = new StaticDelegateRunner(() => { BattleTowerDataMgr.NetMsg_BattleTower.Init(); });
        /// <summary>
        /// Passes the method group directly rather than wrapping it in a lambda; for a
        /// parameterless method both forms give the runner the same call.
        /// </summary>
        private StaticDelegateRunner InitNetMsgFashion = new StaticDelegateRunner(NetMsg_Fashion.registerEvents);
        private StaticDelegateRunner PrivilegeNetInitializer = new StaticDelegateRunner(() => { Privilege.PrivilegeDataMgr.NetMsg_Privilege.registerEvents(); });
        /// <summary>
        /// Registers a listener instead of doing work immediately, so the body of the inner handler
        /// runs only when the login event fires.
        /// </summary>
        private StaticDelegateRunner InitBattleTowerDataMgr = new StaticDelegateRunner(() =>
        {
            // The event key is the enum member name from ToString, here "OnLogin". The handler
            // ignores both arguments and discards the value it reads. Its only effect is whatever
            // the Instance getter does when accessed at login.
            UIEventMgr.Register((GameMainEvent.OnLogin).ToString(),(arg1, arg2) => { var temp =  BattleTowerDataMgr.Instance; });
        });
        /// <summary>
        /// The Init runners that follow pair a data or logic class with the InitViewID calls of its
        /// views, e.g. the battle tower, guild, peak arena, fashion and fight-up screens. A new
        /// view is added here as one more field of the same shape.
        /// </summary>
        private StaticDelegateRunner InitUIBattleTowerChestDescView = new StaticDelegateRunner(() => { UIBattleTowerChestDescView.InitViewID(); });
        private StaticDelegateRunner InitUIBattleTowerChestView = new StaticDelegateRunner(() => { UIBattleTowerChestView.InitViewID(); });
        private StaticDelegateRunner InitUIBattleTowerFriendView = new StaticDelegateRunner(() => { UIBattleTowerFriendView.InitViewID(); });
        private StaticDelegateRunner InitUIBattleTowerMainIntoView = new StaticDelegateRunner(() => { UIBattleTowerMainIntoView.InitViewID(); });
        private StaticDelegateRunner InitUIBattleTowerMainView = new StaticDelegateRunner(() => { UIBattleTowerMainView.InitViewID(); });
        private StaticDelegateRunner InitUIBattleTowerStrategyView = new StaticDelegateRunner(() => { UIBattleTowerStrategyView.InitViewID(); });
        private StaticDelegateRunner InitUIBattleTowerTipView = new StaticDelegateRunner(() => { UIBattleTowerTipView.InitViewID(); });
        private StaticDelegateRunner PrivilegeDataInitializer = new StaticDelegateRunner(() => { Privilege.PrivilegeDataMgr.Init(); });
        private StaticDelegateRunner CopySweepInitializer = new StaticDelegateRunner(() => { CopySweepLogic.Init(); });
        private StaticDelegateRunner InitUIGamblePreview = new StaticDelegateRunner(() => { UIGamblePreview.InitViewID(); });
        private StaticDelegateRunner InitGroupCountView = new StaticDelegateRunner(() => { GroupCountView.InitViewID(); });
        private StaticDelegateRunner InitGuildCreateView = new StaticDelegateRunner(() => { GroupCreationView.InitViewID(); });
        private StaticDelegateRunner InitGroupDonateView = new StaticDelegateRunner(() => { GroupDonateView.InitViewID(); });
        private StaticDelegateRunner InitGuildLogView = new StaticDelegateRunner(() => { GroupLogView.InitViewID(); });
        private StaticDelegateRunner InitGuildMainView = new StaticDelegateRunner(() => { GroupMainView.InitViewID(); });
        private StaticDelegateRunner InitGroupModifyIconView = new StaticDelegateRunner(() => { GroupModifyIconView.InitViewID(); });
        private StaticDelegateRunner InitGroupModifyNameView = new StaticDelegateRunner(() => { GroupModifyNameView.InitViewID(); });
        private StaticDelegateRunner InitGroupRankView = new StaticDelegateRunner(() => { GroupRankView.InitViewID(); });
        private StaticDelegateRunner InitGuildSettingView = new StaticDelegateRunner(() => { GroupSettingView.InitViewID(); });
        private StaticDelegateRunner InitUIEmbattle = new StaticDelegateRunner(() => { UIEmbattle.InitViewID(); });
        /// <summary>
        /// PeakArenaDataMgr.Init is created before the peak arena views register their ids, because
        /// fields are built in declaration order.
        /// </summary>
        private StaticDelegateRunner PeakArenaMgrInitializer = new StaticDelegateRunner(() => { PeakArena.PeakArenaDataMgr.Init(); });
        private StaticDelegateRunner InitPeakArenaView = new StaticDelegateRunner(() => { PeakArenaView.InitViewID(); });
        private StaticDelegateRunner InitPeakChoiceEnemyView = new StaticDelegateRunner(() => { PeakChoiceEnemyView.InitViewID(); });
        private StaticDelegateRunner InitPeakEnemyInfoView = new StaticDelegateRunner(() => { PeakEnemyInfoView.InitViewID(); });
        private StaticDelegateRunner InitPeakResultLose = new StaticDelegateRunner(() => { PeakResultLose.InitViewID(); });
        private StaticDelegateRunner InitUIPeakResultWin = new StaticDelegateRunner(() => { UIPeakResultWin.InitViewID(); });
        private StaticDelegateRunner FashionMgrInitializer = new StaticDelegateRunner(() => { FashionMgr.Init(); });
        private StaticDelegateRunner InitUIFashion = new StaticDelegateRunner(() => { UIFashion.InitViewID(); });
        private StaticDelegateRunner InitUIFashionDetail = new StaticDelegateRunner(() => { UIFashionDetail.InitViewID(); });
        private StaticDelegateRunner InitUIFashionRenew = new StaticDelegateRunner(() => { UIFashionRenew.InitViewID(); });
        private StaticDelegateRunner TaoistMgrInitializer = new StaticDelegateRunner(() => { TaoistMagic.TaoistDataMgr.Init(); });
        private StaticDelegateRunner InitTaoistView = new StaticDelegateRunner(() => { TaoistView.InitViewID(); });
        private StaticDelegateRunner AssistanceDataHolderInitializer = new StaticDelegateRunner(() => { AssistanceDataHolder.Init(); });
        private StaticDelegateRunner InitUIFightUpAdwardView = new StaticDelegateRunner(() => { UIFightUpAdwardView.InitViewID(); });
        private StaticDelegateRunner InitUIFightUpMainView = new StaticDelegateRunner(() => { UIFightUpMainView.InitViewID(); });
        private StaticDelegateRunner InitUIFightUpMethodView = new StaticDelegateRunner(() => { UIFightUpMethodView.InitViewID(); });
        private StaticDelegateRunner InitUnlockFuncLogic = new StaticDelegateRunner(() => { UnlockFuncLogic.Init(); });
        private StaticDelegateRunner InitUnlockFuncTip = new StaticDelegateRunner(() => { UnlockFuncTip.InitViewID(); });
        private StaticDelegateRunner UINoticeMainInitializer = new StaticDelegateRunner(() => { NoticeMainLogic.Init(); });
        private StaticDelegateRunner UINoticeInitializer = new StaticDelegateRunner(() => { UINoticeLogic.Init(); });
        #endregion

        public StaticInitialization()
        {
            // Pairs set-up with teardown. InitFRP runs inside this runner's delegate, and ClearFRP
            // is hooked to the OnDestroy event so the same state is cleared when that event fires.
            UIBaseInitializer = new StaticDelegateRunner(() => { GameFramework.UIBaseView.InitFRP(); UIEventMgr.Register(GameMainEvent.OnDestroy.ToString(), (typ, arg) => { GameFramework.UIBaseView.ClearFRP(); }); });
        }
        /// <summary>
        /// Builds and immediately drops an instance; constructing it is the whole point, since that
        /// creates every runner. The method keeps no flag of its own, so each call builds every
        /// runner again.
        /// </summary>
        public static void doOnce() { var i = new StaticInitialization(); }
    }
}
