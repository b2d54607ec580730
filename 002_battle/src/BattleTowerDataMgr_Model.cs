/*
 * Holds battle tower client state as the last reply of each server request type, plus view data
 * derived from config, and exposes it through IBattleTowerData. Each Update overload stores one
 * kind of reply and patches other cached replies, so the UI stays consistent without another
 * fetch. Sweep and challenge results merge their boss lists into the main view reply, a reset
 * rewinds sweep and group progress, and key use lowers the cached key counts. ClientViewState
 * recomputes the group's floor range from BattleTowerFloorCfg when the challenge group changes or
 * a recompute is forced. Null replies leave the model unchanged in every Update except Reset's,
 * which still patches the cached replies.
 */
using System.Collections.Generic;

partial class BattleTowerDataMgr
{
    public sealed class BattleTowerData : BattleTower.IBattleTowerData
    {
        /// <summary>
        /// Set by the manager when a ChallengeStart reply arrives and cleared when a ChallengeEnd
        /// request is sent.
        /// </summary>
        public bool isStartChallenage = false;

        /// <summary>
        /// Derived, view-side values and UI flags, kept apart from the raw server replies.
        /// </summary>
        public ClientViewState _ClientViewData;
        /// <summary>
        /// The raw server replies, one field per request type.
        /// </summary>
        public ServerState _ServerData;

        /// <summary>
        /// Initializes a new instance of the <see cref="BattleTowerData"/> class.
        /// </summary>
        public BattleTowerData()
        {
            _ServerData = new ServerState();
            _ClientViewData = new ClientViewState();
        }


        // IBattleTowerData
        /// <summary>
        /// page index of last friend rank info
        /// </summary>
        /// <value>The last index of the friend rank page.</value>
        public int LastFriendRankPageIndex
        {
            get
            {
                // 0 when no friend ranking has been fetched. The friend view also sets the cached
                // pageIndex back to 0 when it closes, so the next open asks for page 1.
                return _ServerData._GetFriendBattleTowerRankInfoRspMsg == null ? 0 :
                    _ServerData._GetFriendBattleTowerRankInfoRspMsg.pageIndex;
            }
        }
        /// <summary>
        /// last copy id of boss being challenged
        /// </summary>
        /// <value>The last id of the challenge boss.</value>
        public int LastChallengeBossId
        {
            // Written by the main view's fight handler before the boss copy details view is shown.
            get { return _ClientViewData.lastChallengeBossCopyId; }
        }
 
        public IEnumerable<string> NormalEmbattleList
        {
            get { return _ClientViewData.NormalEmbattleList; }
        }

        public IEnumerable<string> BossEmbattleList
        {
            get { return _ClientViewData.BossEmbattleList; }
        }

        /// <summary>
        /// battle tower floor size
        /// </summary>
        /// <value>The size of the battle tower floor.</value>
        public int battleTowerFloorSize
        {
            get { return _ClientViewData.battleTowerFloorSize; }
        }

        /// <summary>
        /// battle tower tips
        /// </summary>
        /// <value>The tip of the battle tower.</value>
        public string BattleTowerTip
        {
            // Read from the localized string table on every access.
            get { return ChineseCfgHelper.instance.GetString("BATTLETOWERDTIP"); }
        }

        public int MinFloor
        {
            get
            {
                // 0 until UpdateGroupCfg has run for a group that has floors.
                return _ClientViewData.MinFloor;
            }
        }

        public int MaxFloor
        {
            get
            {
                return _ClientViewData.MaxFloor;
            }
        }

        public IEnumerable<CONFIG_battleTower.BattleTowerFloorCfg> BattleGroup
        {
            get
            {
                return _ClientViewData.GroupCfgs;
            }
        }

        public int MaxUseKey
        {
            get
            {
                // Falls back to 1 when no main view reply is cached or UseKeyCount is not
                // specified. A sent value of 0 or less is also raised to 1; for example, 0 becomes
                // 1 and 3 stays 3.
                var resp = _ServerData._OpenMainViewRspMsg;
                int value = 1;
                if ( resp != null && resp.UseKeyCountSpecified )
                {
                    value = _ServerData._OpenMainViewRspMsg.UseKeyCount;
                }
                value = value > 0 ? value : 1;
                return value;
            }
        }

        public string BoxTipCfg
        {
            get
            {
                // Returns null when no main view reply is cached or the tip is not specified.
                string box = null;


                var resp = _ServerData._OpenMainViewRspMsg;
                if ( resp != null && resp.OpenBoxTipSpecified )
                {
                    string tipFmt = resp.OpenBoxTip;
                    try
                    {
                        // The server's format string gets MaxUseKey as argument {0}. A malformed
                        // format throws, which is logged, and null is returned.
                        box = string.Format( tipFmt, MaxUseKey );
                    }
                    catch ( System.Exception exc )
                    {
                        GameDebug.LogException( exc, "invalid config of open box tip from server" );
                    }
                }

                return box;
            }
        }

        /// <summary>
        /// Gets the number of the luck key.
        /// </summary>
        /// <returns>The luck key number.</returns>
        /// <param name="type">Ty.</param>
        public int LuckKeyNumber( BattleTowerServer.EKeyType type )
        {
            return _ServerData.LuckKeyNumber( type );
        }

        public bool isBreak
        {
            get {
                // A cached challenge view reply decides. Without one, the state counts as broken
                // only when the last challenge end was a loss.
                var challengeRsp =  _ServerData._OpenChallengeViewRspMsg;
                if ( challengeRsp != null )
                {
                    return challengeRsp.isBreak;
                }

                var lastChallengeRsp = _ServerData._ChallengeEndRspMsg;
                return lastChallengeRsp != null && !lastChallengeRsp.isWin;
            }
        }

        public bool isLastFightWin
        {
            get {
                var challengeRsp = _ServerData._ChallengeEndRspMsg;
                return challengeRsp != null && challengeRsp.isWin;
            }
        }

        public int AllBossInfoMsgCount
        {
            get 
            {
                // Sums the boss lists of the sweep-start, challenge-end and main view replies, in
                // the same order as AllBossInfoMsgList. Sweep and challenge lists are emptied once
                // merged into a cached main view reply. For example, with no main view reply, 1
                // sweep boss and 2 challenge bosses count as 3.
                int ret = 0;
                var sweepRsp = _ServerData._SweepStartRspMsg;
                if ( sweepRsp!=null )
                {
                    ret += sweepRsp.BossInfoMsgCount;
                }
                var challengeRsp = _ServerData._ChallengeEndRspMsg;
                if ( challengeRsp!=null )
                {
                    ret += challengeRsp.bossInfoMsg.Count;
                }
                var mainRsp = _ServerData._OpenMainViewRspMsg;
                if (mainRsp!=null )
                {
                    ret += mainRsp.bossInfoMsg.Count;
                }
                return ret;
            }
        }

        public IEnumerable<BattleTowerServer.IBossInfoMsg> AllBossInfoMsgList
        {
            // An iterator, so the cached replies are read when the caller enumerates, not when the
            // property is read.
            get 
            {
                var sweep = _ServerData._SweepStartRspMsg;
                if ( sweep != null )
                {
                    foreach ( var item in sweep.bossInfoMsg )
                    {
                        yield return item;
                    }
                }
                var challenge = _ServerData._ChallengeEndRspMsg;
                if (challenge != null)
                {
                    foreach ( var item in challenge.bossInfoMsg )
                    {
                        yield return item;
                    }
                }
                var main = _ServerData._OpenMainViewRspMsg;
                if ( main != null )
                {
                    foreach ( var item in main.bossInfoMsg)
                    {
                        yield return item;
                    }
                }
            }
        }

        /// <summary>
        /// Written by SendBattleTowerReq when a rejected reply carries a tip; nothing in the model
        /// clears it.
        /// </summary>
        public string LastErrorTip { get; set; }

        public BattleTowerServer.IBattleTowerConfig BattleTowerConfig_
        {
            // These accessors expose the cached reply objects through read-only interfaces, while
            // the Update methods mutate those same objects in place.
            get { return _ServerData._BattleTowerConfig; }
        }

        public BattleTowerServer.IResetRspMsg ResetRspMsg_
        {
            get { return _ServerData._ResetRspMsg; }
        }

        public BattleTowerServer.IOpenMainViewRspMsg OpenMainViewRspMsg_
        {
            get { return _ServerData._OpenMainViewRspMsg; }
        }

        public BattleTowerServer.IOpenChallengeViewRspMsg OpenChallengeViewRspMsg_
        {
            get { return _ServerData._OpenChallengeViewRspMsg; }
        }

        public BattleTowerServer.IGetFriendBattleTowerRankInfoRspMsg GetFriendBattleTowerRankInfoRspMsg_
        {
            get { return _ServerData._GetFriendBattleTowerRankInfoRspMsg; }
        }

        public BattleTowerServer.IGetStrategyListRspMsg GetStrategyListRspMsg_
        {
            get { return _ServerData._GetStrategyListRspMsg; }
        }

        public BattleTowerServer.IOpenTryLuckViewRspMsg OpenTryLuckViewRspMsg_
        {
            get { return _ServerData._OpenTryLuckViewRspMsg; }
        }

        public BattleTowerServer.ISweepStartRspMsg SweepStartRspMsg_
        {
            get { return _ServerData._SweepStartRspMsg; }
        }

        public BattleTowerServer.ISweepEndRspMsg SweepEndRspMsg_
        {
            get { return _ServerData._SweepEndRspMsg; }
        }

        public BattleTowerServer.IUseLuckyKeyRspMsg UseLuckyKeyRspMsg_
        {
            get { return _ServerData._UseLuckyKeyRspMsg; }
        }

        public BattleTowerServer.IChallengeEndRspMsg ChallengeEndRspMsg_
        {
            get { return _ServerData._ChallengeEndRspMsg; }
        }

        public BattleTowerServer.IChallengeBossEndRspMsg ChallengeBossEndRspMsg_
        {
            get { return _ServerData._ChallengeBossEndRspMsg; }
        }

        public void Update( BattleTowerServer.BattleTowerConfig resp)
        {
            if ( resp == null )
            {
                return;
            }
            _ServerData._BattleTowerConfig = resp;
        }

        public void Update( BattleTowerServer.ResetRspMsg resp )
        {
            // The cached main view and challenge replies are rewound even when the reset reply
            // itself is null. For example, leftResetTimes 2 becomes 1, and sweepFloor drops to 0.
            var data = _ServerData._OpenMainViewRspMsg;
            if ( data != null )
            {
                data.leftResetTimes--;
                data.sweepFloor = 0;
            }

            var required = _ServerData._OpenChallengeViewRspMsg;
            if ( required != null )
            {
                // Returns to group 1 and forces a group config recompute, because the group id may
                // already be 1 and would otherwise not count as a change.
                required.isBreak = false;
                required.groupId = 1;
            }
            Update( required, true );

            if ( resp == null )
            {
                return;
            }
            _ServerData._ResetRspMsg = resp;
        }

        public void Update( BattleTowerServer.OpenMainViewRspMsg resp )
        {
            if ( resp == null )
            {
                return;
            }
            // The main view reply replaces the previous one wholesale.
            _ServerData._OpenMainViewRspMsg = resp;

            // Dropping these two replies removes their boss lists and rewards from the totals, so
            // only the new main view list counts.
            _ServerData._SweepStartRspMsg = null;
            _ServerData._ChallengeEndRspMsg = null;
        }

        public void Update( BattleTowerServer.OpenChallengeViewRspMsg resp, bool forceRecompute = false )
        {
            if ( resp == null )
            {
                return;
            }

            bool changeGroup = false;
            // A group change is detected against the previously cached reply; with no previous
            // reply, the config is always computed.
            if ( _ServerData._OpenChallengeViewRspMsg == null || _ServerData._OpenChallengeViewRspMsg.groupId != resp.groupId )
            {
                changeGroup = true;
            }

            _ServerData._OpenChallengeViewRspMsg = resp;

            if ( forceRecompute || changeGroup )
            {
                // Recomputing rebuilds GroupCfgs and the floor range from the config table, so it
                // runs only on a change or when forced.
                _ClientViewData.UpdateGroupCfg( resp.groupId );
            }
        }

        public void Update( BattleTowerServer.GetFriendBattleTowerRankInfoRspMsg resp )
        {
            if ( resp == null )
            {
                return;
            }

            // The first page received is stored as is.
            if ( _ServerData._GetFriendBattleTowerRankInfoRspMsg == null )
            {
                _ServerData._GetFriendBattleTowerRankInfoRspMsg = resp;
            }
            else
            {
                // add the increment pageIndex
                var lastResp = _ServerData._GetFriendBattleTowerRankInfoRspMsg;
                // Only the next consecutive page is appended; the earlier rows are prepended to
                // it. With cached page 2, a page 3 reply keeps pages 2 and 3 together; a page 2 or
                // page 5 reply is dropped.
                if ( lastResp.pageIndex + 1 == resp.pageIndex )
                {
                    resp.rankingRoleInfoMsg.InsertRange( 0, lastResp.rankingRoleInfoMsg );
                    _ServerData._GetFriendBattleTowerRankInfoRspMsg = resp;
                }
                    
            }
        }

        public void Update( BattleTowerServer.GetStrategyListRspMsg resp )
        {
            if ( resp == null )
            {
                return;
            }
            _ServerData._GetStrategyListRspMsg = resp;
        }

        public void Update( BattleTowerServer.OpenTryLuckViewRspMsg resp )
        {
            if ( resp == null )
            {
                return;
            }
            _ServerData._OpenTryLuckViewRspMsg = resp;
        }

        public void Update( BattleTowerServer.SweepStartRspMsg resp )
        {
            if ( resp == null )
            {
                return;
            }

            // The reply is cached even without a main view reply. In that case its boss list stays
            // in place and counts toward AllBossInfoMsgCount.
            _ServerData._SweepStartRspMsg = resp;

            var data = _ServerData._OpenMainViewRspMsg;
            if ( data != null )
            {
                // The bosses move into the main view list and are cleared from the sweep reply, so
                // they are not counted twice.
                data.MergeBossList( resp );

                resp.bossInfoMsg.Clear();
                
                // Sweeping starts one floor above the last swept floor, and a stored -1 is raised
                // to floor 1. For example, sweepFloor 3, highestFloor 10 and 10 per floor give
                // floor 4 with 10 × (10 − 4 + 1) = 70 total.
                int sweepFloor = data.sweepFloor + 1;
                if (sweepFloor == 0)
                {
                    sweepFloor = 1;
                }

                // The countdown loop then decrements these values one unit per tick.
                int timePerFloor = _ServerData.sweepTimePerFloor;

                data.sweepLeftTotalTime = timePerFloor * (data.highestFloor - sweepFloor + 1);
                data.sweepFloorLeftTime = timePerFloor;
                data.sweepFloor = sweepFloor;
            }
        }

        public void Update( BattleTowerServer.SweepEndRspMsg resp )
        {
            if ( resp == null )
            {
                return;
            }
            _ServerData._SweepEndRspMsg = resp;
        }

        public void Update( BattleTowerServer.UseLuckyKeyRspMsg resp )
        {
            if ( resp == null )
            {
                return;
            }
            _ServerData._UseLuckyKeyRspMsg = resp;

            var data = _ServerData._OpenTryLuckViewRspMsg;
            if ( data != null )
            {
                // Key types not listed leave all counts unchanged.
                switch ( resp.type )
                {
                    case BattleTowerServer.EKeyType.KEY_COPPER:
                        data.copperKeyNum -= resp.useNum;
                        break;

                    case BattleTowerServer.EKeyType.KEY_SILVER:
                        data.silverKeyNum -= resp.useNum;
                        break;

                    case BattleTowerServer.EKeyType.KEY_GOLD:
                        data.goldKeyNum -= resp.useNum;
                        break;
                }
            }
        }

        public void Update( BattleTowerServer.ChallengeStartRspMsg resp )
        {
            // 使用服务器返回的数据替换copyID，之后再提交，服务器会重新接管这个copyID
            if (resp != null && resp.copyIdSpecified && resp.copyId != 0)
            {
                GameDebug.LogWithFormat( GameDebug.LogLevel.ERROR, "server signal to fix copyID!" );
                var data = _ServerData._OpenChallengeViewRspMsg;
                if ( data != null )
                {
                    data.copyId = resp.copyId;
                }
            }
        }

        public void Update( BattleTowerServer.ChallengeEndRspMsg resp )
        {
            if ( resp == null )
            {
                return;
            }
            // Stored before merging, so ChallengeEndRspMsg_ keeps the reply even after its boss
            // list is emptied.
            _ServerData._ChallengeEndRspMsg = resp;

            var mainitem = _ServerData._OpenMainViewRspMsg;
            if ( mainitem != null )
            {
                mainitem.MergeBossList( resp );
                resp.bossInfoMsg.Clear();
            }

            // next step
            var data = _ServerData._OpenChallengeViewRspMsg;
            // Only wins advance the challenge group. A loss leaves the group and copy id as they
            // were.
            if ( data != null && resp.isWin )
            {
                if ( resp.copyIdSpecified && resp.copyId != 0 )
                {
                    data.copyId = resp.copyId;
                }
                data.groupId++;
                // A group past the configured floors is marked -1. For example, with 30 configured
                // floors, group 10 stays because 10 × 3 = 30 is not above 30, while group 11 gives
                // 33 and becomes -1.
                if ( data.groupId * 3 > battleTowerFloorSize )
                {
                    data.groupId = -1;
                }
                // The same cached object is passed back, so no group change can be detected; the
                // force flag is what makes the floor range recompute.
                Update( data, true );
            }

            if ( resp.isWin )
            {
                var mainresp = _ServerData._OpenMainViewRspMsg;
                if ( mainresp != null )
                {
                    // A win moves sweepFloor to the floor just cleared and raises highestFloor
                    // only when that floor is higher.
                    mainresp.sweepFloor = resp.floor;
                    if ( mainresp.highestFloor < resp.floor )
                    {
                        mainresp.highestFloor = resp.floor;
                    }
                }
            }
        }

        public void Update( BattleTowerServer.ChallengeBossEndRspMsg resp)
        {
            if (resp == null)
            {
                return;
            }
            _ServerData._ChallengeBossEndRspMsg = resp;

            // Only a won boss fight removes the boss; a loss keeps it in every list.
            if ( resp.isWin )
            {
                DeleteBoss( resp.bossUUID );
            }
        }

        void DeleteBoss( int bossUUID )
        {
            // The boss is removed from each of the three cached replies that can hold boss lists;
            // these may be null.
            BossInfoMsgExt.DeleteBoss( _ServerData._OpenMainViewRspMsg, bossUUID );
            BossInfoMsgExt.DeleteBoss( _ServerData._SweepStartRspMsg, bossUUID );
            BossInfoMsgExt.DeleteBoss( _ServerData._ChallengeEndRspMsg, bossUUID );
        }

        /// <summary>
        /// A null list being checked is skipped. Otherwise, duplicates are removed from it against
        /// each container in the array, in order.
        /// </summary>
        void CheckDuplicate( BattleTowerServer.IBossListContainer checkingLst, BattleTowerServer.IBossListContainer[] againLst )
        {
            if ( checkingLst == null )
            {
                return;
            }

            foreach ( var oneAgainLst in againLst )
            {
                checkingLst.RemoveDuplicateBossAgainst( oneAgainLst );
            }
        }
    }

    /// <summary>
    /// Last server reply of each request type, or null until that reply arrives. The Update methods
    /// replace or patch these replies.
    /// </summary>
    public sealed class ServerState
    {
        public BattleTowerServer.BattleTowerConfig _BattleTowerConfig;

        public BattleTowerServer.ResetRspMsg _ResetRspMsg;

        public BattleTowerServer.OpenMainViewRspMsg _OpenMainViewRspMsg;

        public BattleTowerServer.OpenChallengeViewRspMsg _OpenChallengeViewRspMsg;

        public BattleTowerServer.GetFriendBattleTowerRankInfoRspMsg _GetFriendBattleTowerRankInfoRspMsg;

        public BattleTowerServer.GetStrategyListRspMsg _GetStrategyListRspMsg;

        public BattleTowerServer.OpenTryLuckViewRspMsg _OpenTryLuckViewRspMsg;

        public BattleTowerServer.SweepStartRspMsg _SweepStartRspMsg;

        public BattleTowerServer.SweepEndRspMsg _SweepEndRspMsg;

        public BattleTowerServer.UseLuckyKeyRspMsg _UseLuckyKeyRspMsg;

        public BattleTowerServer.ChallengeEndRspMsg _ChallengeEndRspMsg;
        
        public BattleTowerServer.ChallengeBossEndRspMsg _ChallengeBossEndRspMsg;

        public int LuckKeyNumber( BattleTowerServer.EKeyType type )
        {
            // Returns 0 when no try-luck view reply is cached or the key type is not one of the
            // three listed.
            int ret = 0;
            var data = _OpenTryLuckViewRspMsg;
            if ( data != null )
            {
                switch ( type )
                {
                    case BattleTowerServer.EKeyType.KEY_COPPER:
                        ret = data.copperKeyNum;
                        break;
                    case BattleTowerServer.EKeyType.KEY_SILVER:
                        ret = data.silverKeyNum;
                        break;
                    case BattleTowerServer.EKeyType.KEY_GOLD:
                        ret = data.goldKeyNum;
                        break;
                }
            }

            return ret;
        }

        public int sweepTimePerFloor
        {
            get 
            {
                var resp = _BattleTowerConfig;
                // Defaults to 10 unless the config specifies a positive per-floor sweep time.
                int ret = 10;
                if ( resp != null && resp.EveryFloorSweepTimeSpecified && resp.EveryFloorSweepTime > 0)
                {
                    ret = resp.EveryFloorSweepTime;
                }
                return ret;
            }
        }
    }

    public sealed class ClientViewState
    {
        /// <summary>
        /// Set while a friend page request is in flight, and cleared on success, failure or the
        /// timeout.
        /// </summary>
        public bool isRequestingFriend;

        public int lastChallengeBossCopyId;
        /// <summary>
        /// Sent as the boss id in ChallengeBossEnd after a boss fight.
        /// </summary>
        public int lastChallengeBossUUID;

        /// <summary>
        /// Read by HandleBattleTowerResult to build the hero list reported with a challenge end.
        /// </summary>
        public List<string> NormalEmbattleList;
        public List<string> BossEmbattleList;

        /// <summary>
        /// group cfg info
        /// </summary>
        public List<CONFIG_battleTower.BattleTowerFloorCfg> GroupCfgs = new List<CONFIG_battleTower.BattleTowerFloorCfg>();

        /// <summary>
        /// battle tower floor size in configration file
        /// </summary>
        public int battleTowerFloorSize = CONFIG_battleTower.BattleTowerFloorCfg.Keys().ToList().Count;
        
        /// <summary>
        /// Lowest and highest floor of the current challenge group, both 0 when the group has no
        /// floors.
        /// </summary>
        public int MinFloor;

        public int MaxFloor;
        
        /// <summary>
        /// Updates the group cfg.
        /// </summary>
        /// <param name="groupId">Group identifier.</param>
        public void UpdateGroupCfg( int groupId )
        {
            // Reset first, so a group with no matching floors leaves 0, 0 and an empty list.
            MinFloor = MaxFloor = 0;
            GroupCfgs.Clear( );

            // Config rows are matched by comparing their group id with the group number as a
            // string.
            string group = groupId.ToString( );
            var floorCfgs = CONFIG_battleTower.BattleTowerFloorCfg.Get( (kv) => kv.Value.groupId.Equals( group ) );

            foreach ( var kv in floorCfgs )
            {
                var cfg = kv.Value;
                // A value of 0 marks the minimum as unset. For example, floors 5, 4 and 6 give
                // MinFloor 4 and MaxFloor 6.
                if ( MinFloor > cfg.floor || MinFloor == 0 )
                {
                    MinFloor = cfg.floor;
                }

                if ( MaxFloor < cfg.floor )
                {
                    MaxFloor = cfg.floor;
                }
                GroupCfgs.Add( kv.Value );
            }
        }
    }
}
