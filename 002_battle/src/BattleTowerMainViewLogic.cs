/*
 * Runs the battle tower screens and the flows behind their buttons: opening the main view,
 * challenges and their results, sweeps, resets, key chests and friend ranking. Each view init adds
 * its handlers to a local cancel delegate that runs when the view closes. Handlers send a request
 * through NetMsg_BattleTower and act in its success callback, reading the refreshed model. A
 * countdown loop drives sweep time and boss timers from the cached main view reply, ends a
 * finished sweep with a SweepEnd request, and stops itself when nothing is left to count. Rewards
 * carried by replies are shown once and then removed from them.
 */
using Privilege;
using System;
using System.Collections.Generic;
using System.Linq;
using FRP;

partial class BattleTowerDataMgr
{
public static class BattleTowerMainViewLogic
{
    /// <summary>
    /// Cancels the pending timeout of a friend page request; RestoreFriendRequestState runs and
    /// drops it.
    /// </summary>
    static System.Action cancelTimeOut;

    /// <summary>
    /// Non-null only while the countdown loop runs. CheckCountDown uses this as its running flag,
    /// and the main view gets it to show timing.
    /// </summary>
    static FRP.EventStreamPower<object> countdownEvt = null;

    /// <summary>
    /// Subscription made when the main view opens, which rechecks the countdown on every data
    /// event.
    /// </summary>
    static System.Action cancelCheckCountDown;
    /// <summary>
    /// Stops the countdown RunLoop when invoked.
    /// </summary>
    static System.Action cancelTimeCnt;

    /// <summary>
    /// True while the loop is counting down sweep time. It blocks resets and lets SignalSweepEnd
    /// fire just once when the time runs out.
    /// </summary>
    static bool isSweepStart = false;

    #region init start
    public static void HandleBattleTowerResult(bool isWin, int remainTime)
    {
        // A Lua function of the same name, when registered, replaces the whole C# handling.
        if (CSharpFunctionToLua.Check("BattleTowerMainViewLogic", "HandleBattleTowerResult"))
        { CSharpFunctionToLua.CallLuaFunction("BattleTowerMainViewLogic", "HandleBattleTowerResult", isWin, (object)remainTime); return; }
        var serverState = BattleTowerDataMgr.Instance._battleTowerData._ServerData;
        var dataState = BattleTowerDataMgr.Instance._battleTowerData._ClientViewData;
        var data = serverState._OpenMainViewRspMsg;
        // Without a cached main view reply, no challenge end is sent.
        if ( data == null )
        {
            return;
        }
        var tmp = new System.Collections.Generic.List<BattleTowerServer.RankingHeroInfoMsg>();

        // copy request embattle list
        var req = dataState.NormalEmbattleList.ShallowCopyCollection<string, System.Collections.Generic.List<string>>();

        var playerData = NSGameData.GameData.MainRole;
        // The main role always comes first in the hero list sent with the result.
        tmp.Add( BattleTowerDataMgr.Adapt( playerData ) );

        if ( req != null && req.Count > 0 )
        {
            // Embattled hero UUIDs that no longer resolve to a hero are skipped.
            foreach ( var item in req )
            {
                var hero = NSGameData.GameData.Instance.GetHeroByUUId( item );
                if ( hero == null )
                {
                    continue;
                }
                tmp.Add( BattleTowerDataMgr.Adapt( hero ) );
            }
        }

        var result = BattleResultLogicMgr.clearingData;
        // The battle result's current round is passed as ChallengeEnd's floor argument.
        var round = result.m_nCurRound;

        if ( !isWin )
        {
            // A loss marks the cached challenge view as broken before the request is sent, so
            // isBreak reads true even if the request fails.
            var openchallenage = serverState._OpenChallengeViewRspMsg;
            if ( openchallenage != null )
            {
                openchallenage.isBreak = true;
            }
        }

        // ChallengeEnd sends nothing unless ChallengeStart armed the flag; failures go to
        // HandleBattleLogicError, which shows the lose view.
        BattleTowerDataMgr.NetMsg_BattleTower.ChallengeEnd( tmp, isWin, round, delegate
        {
            if ( isWin )
            {
                var _ServerData = BattleTowerDataMgr.Instance._battleTowerData._ServerData;
                var resp = _ServerData._ChallengeEndRspMsg;

                // The reply's rewards are shown inside the win view and removed from the reply.
                AddRewardsToBattleResultView( resp,  CopyBattleResultLogic.ShowWinView );
                // After a win, the main view, key counts and challenge view are fetched again. The
                // challenge view reply brings the next copy id, and a failure there is only
                // logged.
                BattleTowerDataMgr.NetMsg_BattleTower.ReqMainViewData( null, null );

                RefreshLuckData();

                BattleTowerDataMgr.NetMsg_BattleTower.ReqChanllengeViewData( null, ShowPossibleBug );
            }
            else
            {
                // The lose view gets the caller's remainTime.
                CopyBattleResultLogic.ShowLoseView( remainTime );
            }

        }, HandleBattleLogicError );
    }

    public static void HandleBattleTowerBossResult(bool isWin, int remainTime)
    {
        // Checked under the name BattleTowerEmbattleLogic, unlike the normal result handler.
        if (CSharpFunctionToLua.Check("BattleTowerEmbattleLogic", "HandleBattleTowerBossResult"))
        { CSharpFunctionToLua.CallLuaFunction("BattleTowerEmbattleLogic", "HandleBattleTowerBossResult", isWin, (object)remainTime); return; }
        var dataState = BattleTowerDataMgr.Instance._battleTowerData._ClientViewData;

        // Uses the boss UUID the main view's fight handler stored before the fight.
        BattleTowerDataMgr.NetMsg_BattleTower.ChallengeBossEnd( isWin, dataState.lastChallengeBossUUID, delegate
        {
            if ( isWin )
            {
                var _ServerData = BattleTowerDataMgr.Instance._battleTowerData._ServerData;
                var resp = _ServerData._ChallengeBossEndRspMsg;

                AddRewardsToBattleResultView( resp, CopyBattleResultLogic.ShowWinView );
                BattleTowerDataMgr.NetMsg_BattleTower.ReqMainViewData( null, null );
                RefreshLuckData();
                BattleTowerDataMgr.NetMsg_BattleTower.ReqChanllengeViewData( null, ShowPossibleBug );
            }
            else
            {
                CopyBattleResultLogic.ShowLoseView( remainTime );
            }
        }, HandleBattleLogicError );
    }

    /// <summary>
    /// Temporarily adds reward items to the shared battle item list and calls finishedAct, then
    /// removes exactly the entries it added. The container's rewards are cleared, so
    /// CheckAllRewards will not show them again.
    /// </summary>
    static void AddRewardsToBattleResultView( BattleTowerServer.IRewardsContainer container, System.Action finishedAct )
    {
        System.Collections.Generic.List<TagItemInfo> showItems = null;
        System.Collections.Generic.List<TagItemInfo> addedList = null;
        if ( container != null )
        {
            var rwds = container.rewardInfoMsg;
            if ( rwds.Count > 0 )
            {
                var _ServerData = BattleTowerDataMgr.Instance._battleTowerData._ServerData;
                showItems = BattleDataMgr.Instance.GetBattleItem();
                // The shared list is emptied before the rewards are added, so the view shows only
                // these rewards.
                showItems.Clear();
                addedList = new System.Collections.Generic.List<TagItemInfo>( rwds.Count );
                foreach ( var item in rwds )
                {
                    TagItemInfo info = new TagItemInfo();
                    info.itemID = item.type;
                    info.itemNum = item.count;

                    showItems.Add( info );
                    addedList.Add( info );
                }
                GameDebug.LogWithFormat( GameDebug.LogLevel.INFO, "add reward count={0}", rwds.Count );
                rwds.Clear();
            }
        }        
        // Runs even without rewards, so the win view is always shown.
        finishedAct();

        // remove
        if ( showItems != null && addedList != null )
        {
            showItems.RemoveAll( ( item ) => addedList.Contains( item ) );
        }
    }
    static void HandleBattleLogicError( BattleTowerServer.ERequestType ty, int errorCode, string errorMsg )
    {
        var battleTowerData = BattleTowerDataMgr.Instance._battleTowerData;

        // A tip kept from a rejected reply is logged first, since errorMsg may be a transport
        // error instead.
        if ( !string.IsNullOrEmpty( battleTowerData.LastErrorTip ) )
        {
            GameDebug.LogWithFormat( GameDebug.LogLevel.ERROR, battleTowerData.LastErrorTip );
        }

        if ( string.IsNullOrEmpty( errorMsg ) )
        {
            UIMsgTips.Show( BattleTowerDataMgr.NetMsg_BattleTower.errorTip );
        }
        else
        {
            UIMsgTips.Show( errorMsg );
        }

        // Any failure to report a result ends on the lose view with 1.
        CopyBattleResultLogic.ShowLoseView( 1 );
    }

    #endregion init end

    /// <summary>
    /// Inits the chest desc view.
    /// </summary>
    static void InitChestDescView( IUIBattleTowerChestDescView descview )
    {
        System.Action ChestDescViewCancel = null;
        ChestDescViewCancel += descview.OnClose.Subscribe( ( a, b ) =>
        {
            // The cancel delegate removes the close subscription itself when the view closes.
            ChestDescViewCancel = ChestDescViewCancel.DoOnceNull();
        } );
    }

    #region chest 0-0
    static void InitChestView( IUIBattleTowerChestView view )
    {
        System.Action ChestViewCancel = null;

        // Either closing or hiding the chest view drops all of its subscriptions.
        ChestViewCancel += view.OnClose.Subscribe( ( a, b ) =>
        {
            ChestViewCancel = ChestViewCancel.DoOnceNull();
        } );
        ChestViewCancel += view.OnHide.Subscribe( (a, b) => {
            ChestViewCancel = ChestViewCancel.DoOnceNull();
        } );
        // 1 -->0
        ChestViewCancel += view.OntipBtnClick.NoCloseSubscribe( ( UIButton arg1 ) =>
        {
            FRP.BaseView<UIBattleTowerChestDescView, IUIBattleTowerChestDescView, BattleTower.IBattleTowerData>.Show( BattleTowerDataMgr.Instance.DataStream, InitChestDescView, false );
        } );

        // handle request
        ChestViewCancel += view.OnUseLuck.NoCloseSubscribe( ( req ) =>
        {
            var battleTowerData = BattleTowerDataMgr.Instance._battleTowerData;
            var luckKeyCount = battleTowerData.LuckKeyNumber( req.ty );
            // Requests are refused locally when the cached count of that key type is 0 or less;
            // the count comes from the last try-luck view reply.
            if ( luckKeyCount <= 0 )
            {
                UIMsgTips.Show( ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg( "346" ).Text );
                return;
            }
            // On success, ShowRewards reads the UseLuckyKey reply that the handler just stored.
            BattleTowerDataMgr.NetMsg_BattleTower.UseLuckKey( req.ty, req.number, ShowRewards, HandleLogicError );
        } );
    }

    static void ShowRewards()
    {
        var battleTowerData = BattleTowerDataMgr.Instance._battleTowerData;
        var resp = battleTowerData._ServerData._UseLuckyKeyRspMsg;
        // Rewards are shown once and then cleared from the reply. A reply without rewards shows
        // the text of code-table entry "347" instead.
        if ( resp != null && resp.RewardInfoMsgCount > 0 )
        {
            ShowRewards( resp.rewardInfoMsg );
            resp.rewardInfoMsg.Clear();
        }
        else
        {
            UIMsgTips.Show( ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg( "347" ).Text );
        }
    }

    #endregion chest

    #region friend 1-1

    // into view
    static void InitFriendView( IUIBattleTowerFriendView view )
    {
        if ( view == null )
        {
            return;
        }

        System.Action FriendViewCancel = null;

        // Closing resets the cached page to 0 and clears its rows. The next friend click then
        // requests page 1, which the model accepts because 0 + 1 = 1, and it refreshes the main
        // view.
        FriendViewCancel += view.OnClose.Subscribe( ( a, b ) =>
        {
            FriendViewCancel = FriendViewCancel.DoOnceNull();
            var data = BattleTowerDataMgr.Instance._battleTowerData._ServerData._GetFriendBattleTowerRankInfoRspMsg;
            if ( data != null )
            {
                data.pageIndex = 0;
                data.rankingRoleInfoMsg.Clear();
            }
            
            BattleTowerDataMgr.NetMsg_BattleTower.ReqMainViewData( null, null );
        } );

        FriendViewCancel += view.RequestFriend.NoCloseSubscribe( ( friendPageIndex ) =>
        {
            var battleTowerData = BattleTowerDataMgr.Instance._battleTowerData;

            // Only the page right after the cached one is requested; repeated or skipped page
            // indexes are ignored.
            if ( battleTowerData.LastFriendRankPageIndex + 1 == friendPageIndex )
            {
                var battleTowerState = battleTowerData._ClientViewData;

                // At most one page request is in flight at a time.
                if ( battleTowerState.isRequestingFriend )
                {
                    return;
                }

                battleTowerState.isRequestingFriend = true;

                // Success and failure both release the in-flight flag.
                BattleTowerDataMgr.NetMsg_BattleTower.GetFriendRankInfo( friendPageIndex, RestoreFriendRequestState, delegate(BattleTowerServer.ERequestType a, int b, string c)
                {
                    RestoreFriendRequestState();
                } );
                
                // The flag is also released after the AsynUITask delay of 10, in case no reply
                // arrives.
                cancelTimeOut += MultiTasks.AsynUITask.Run( 10, RestoreFriendRequestState );
            }
        } );
    }

    static void RestoreFriendRequestState()
    {
        // Cancels any pending timeout, so a later request does not have its flag released early.
        cancelTimeOut = cancelTimeOut.DoOnceNull();
        var battleTowerData = BattleTowerDataMgr.Instance._battleTowerData;
        var battleTowerState = battleTowerData._ClientViewData;
        battleTowerState.isRequestingFriend = false;
    }

    #endregion friend

    #region view 01-2 into view
    static void InitIntoView( IUIBattleTowerMainIntoView view )
    {
        if ( view == null )
        {
            return;
        }

        System.Action IntoViewCancel = null;

        // close
        IntoViewCancel += view.OnClose.Subscribe( ( a, b ) =>
        {
            IntoViewCancel = IntoViewCancel.DoOnceNull();
        } );

        // battle
        IntoViewCancel += view.OnbattleBtnClick.NoCloseSubscribe( ( UIButton arg1 ) =>
        {
            var battleTowerData = BattleTowerDataMgr.Instance._battleTowerData;
            var serverData = BattleTowerDataMgr.Instance._battleTowerData._ServerData;
            var data = serverData._OpenChallengeViewRspMsg;
            // The battle button does nothing until a challenge view reply is cached; its copy id
            // is the normal fight's copy.
            if ( data == null )
            {
                return;
            }

            ShowEmbattleLogic( data.copyId, BattleTowerEmbattleLogic.EmbattleType.Normal );
        } );

        // reset
        IntoViewCancel += view.OnresetBtnClick.NoCloseSubscribe( ( UIButton arg1 ) =>
        {
            ResetLogic( true );
        } );

        // open chest
        IntoViewCancel += view.OnchestBtnClick.NoCloseSubscribe( ( UIButton arg1 ) =>
        {
            OpenChestLogic( );
        } );

        // strategy
        IntoViewCancel += view.OnstrategyBtnClick.NoCloseSubscribe( ( UIButton arg1 ) =>
        {
            var battleTowerData = BattleTowerDataMgr.Instance._battleTowerData;
            // Strategies are fetched for the lowest floor of the current group, and the strategy
            // view opens only after they arrive.
            int floor = battleTowerData.MinFloor;
            BattleTowerDataMgr.NetMsg_BattleTower.GetStrategyList( floor, 
                () => {
                    FRP.BaseView<UIBattleTowerStrategyView, IUIBattleTowerStrategyView, BattleTower.IBattleTowerData>.Show( BattleTowerDataMgr.Instance.DataStream, InitStrategyView, false );
                }, HandleLogicError );
        } );
        
        // Rewards still held by cached replies are shown when this view opens.
        CheckAllRewards();

        AddIntoRedPointListener();
    }

    static void AddIntoRedPointListener()
    {
        // The red point for opening a chest is bound to the into view, if it is shown.
        var view = GameFramework.UIManager.Instance.GetView( ViewID.BattleTowerMainIntoView ) as UIBattleTowerMainIntoView;

        InterLayer.RedPointManager.Instance.AddRedPointEvent(
            CONFIG_RedPoint.RedPointMap.RedPointType.BATTLE_TOWER_WINDOW_OPEN_CHEST, view,
            ( InterLayer.RedPointNode node ) =>
            {
                CONFIG_RedPoint.RedPointMap.RedPointType nodeTp = node.GetNodeType( );
                if ( nodeTp == CONFIG_RedPoint.RedPointMap.RedPointType.BATTLE_TOWER_WINDOW_OPEN_CHEST
                    && null != view )
                {
                    view.UpdateHotPoint( node.IsShow( "default" ) );
                }
            } );
    }

    #endregion into view

    public static void Clear()
    {
        // Stops the countdown loop and its stream and forgets a running sweep. Called on logout.
        countdownEvt = countdownEvt.CloseOnceNull();
        cancelTimeCnt = cancelTimeCnt.DoOnceNull();
        cancelCheckCountDown = cancelCheckCountDown.DoOnceNull();
        isSweepStart = false;
    }

    public static void HandleLogicError( BattleTowerServer.ERequestType ty, int errorCode, string errorMsg )
    {
        string tip = errorMsg;
        // An empty server message falls back to the bad-network tip.
        if ( string.IsNullOrEmpty( errorMsg ) )
        {
            tip = NetworkConnectorMgr.BadNetworkTip;
        }
        UIMsgTips.Show( tip );
    }

    static bool CheckOpen()
    {
        return OpenLevelLimitHelper.instance.CheckOpenIsTips( eOpenLevelType.BATTLETOWER, false );
    }

    /// <summary>
    /// entry method
    /// </summary>
    public static void ShowBattleTowerMainView( )
    {
        if ( CheckOpen() )
        {
            // The main view opens only after its data arrives; a failure uses the default error
            // handler.
            BattleTowerDataMgr.NetMsg_BattleTower.ReqMainViewData( () =>
            {
                var battleTowerData = BattleTowerDataMgr.Instance._battleTowerData;
                // Subscribe-and-fire checks the countdown immediately and again on every later
                // data event.
                cancelCheckCountDown = BattleTowerDataMgr.Instance.DataStream.NoCloseSubscribeAndFire( ( arg1 ) =>
                {
                    CheckCountDown();
                } );
                FRP.BaseView<UIBattleTowerMainView, IUIBattleTowerMainView, BattleTower.IBattleTowerData>.Show( BattleTowerDataMgr.Instance.DataStream, InitMainView, false );
                CheckAllRewards();

                RefreshLuckData();
            }, null );
        }
        else
        {
            int minLvl = OpenLevelLimitHelper.instance.GetOpenLevelLimitCfg( eOpenLevelType.BATTLETOWER ).minLevel;
            // Shows the required level between two code-table texts.
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper,CodeChineseCfg>.instance.GetCfg("361").Text+minLvl+ICfgHelper<CodeChineseHelper,CodeChineseCfg>.instance.GetCfg("362").Text );
        }
    }

    static void RefreshLuckData()
    {
        BattleTowerDataMgr.NetMsg_BattleTower.ReqLuckViewData( null, null );
    }

    #region view 2-1
    static void InitMainView( IUIBattleTowerMainView view )
    {
        if ( view == null )
        {
            return;
        }

        System.Action MainViewCancel = null;

        // Each data event rechecks the countdown and hands the view the current countdownEvt,
        // which CheckCountDown may create or close.
        MainViewCancel += BattleTowerDataMgr.Instance.DataStream.NoCloseSubscribeAndFire( ( arg1 ) =>
        {
            CheckCountDown();
            view.SetCountdownTiming( countdownEvt );
        } );

        MainViewCancel += view.OnClose.Subscribe( ( a, b ) =>
        {
            MainViewCancel = MainViewCancel.DoOnceNull();
        } );

        view.OncloseClick.Subscribe( ( UIButton arg1 , bool isClose) =>
        {
            if ( !isClose )
            {
                PVEEntryLogic.PVEBackSend();
            }
        } );

        // challenage
        MainViewCancel += view.OnchallengeClick.NoCloseSubscribe( ( UIButton arg1 ) =>
        {
            BattleTowerDataMgr.NetMsg_BattleTower.ReqChanllengeViewData( delegate
            {
                var battleTowerData = BattleTowerDataMgr.Instance._battleTowerData;
                var msg = battleTowerData.OpenChallengeViewRspMsg_;
                // A positive group can still be challenged. Group 0, or -1 after the last group,
                // offers a reset instead if privileges leave reset uses.
                if ( msg.groupId > 0)
                {
                    FRP.BaseView<UIBattleTowerMainIntoView, IUIBattleTowerMainIntoView, BattleTower.IBattleTowerData>.Show(BattleTowerDataMgr.Instance.DataStream, InitIntoView, false);
                }
                else
                {
                    int leftCnt = battleTowerData.OpenMainViewRspMsg_ != null ? battleTowerData.OpenMainViewRspMsg_.leftResetTimes : 0;
                    int leftNextCnt = 0;
                    bool canUse = PrivilegeDataMgr.CheckCntByLeftCnt( PvePrivilegeNames.VipPastDayCanChallengeAgainCnt , leftCnt, out leftNextCnt, true );
                    if ( canUse )
                    {
                        UIMsgBox.Show( BattleTowerModule.ChallengeTopLevelReset, ( nType ) =>
                        {
                            if ( nType == eMsgBoxType.MB_YES )
                            {
                                ResetLogic( false );
                            }
                        }, UIMsgBox.SureStr, eMsgBoxType.MB_YESNO, null ).SetRightText( ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg( "363" ).Text );  // reset
                    }
                }
            }, HandleLogicError );  // go to challenage
        } );

        //sweep auto clear
        MainViewCancel += view.OnsweepBtnClick.NoCloseSubscribe( ( UIButton arg1 ) =>
        {
            RaidLogic( view );
        } );

        // reset point
        MainViewCancel += view.OnresetClick.NoCloseSubscribe( ( UIButton arg1 ) =>
        {
            ResetLogic( true );
        } );

        // to chest
        view.OnchestClick.ClearSubscribers();
        // ClearSubscribers on the previous line removes any earlier handlers, so a click opens the
        // chest only once.
        MainViewCancel += view.OnchestClick.NoCloseSubscribe( ( UIButton arg1 ) =>
        {
            OpenChestLogic();
        } );

        // rule
        MainViewCancel += view.OnruleClick.NoCloseSubscribe( ( UIButton arg1 ) =>
        {
            FRP.BaseView<UIBattleTowerTipView, IUIBattleTowerTipView, BattleTower.IBattleTowerData>.Show( BattleTowerDataMgr.Instance.DataStream, InitRuleView, false );
        } );
 
        // display friend ranks
        MainViewCancel += view.OnfriendClick.NoCloseSubscribe( ( UIButton arg1 ) =>
        {
            var battleTowerData = BattleTowerDataMgr.Instance._battleTowerData;
            int pageIndex = battleTowerData.LastFriendRankPageIndex;
            // With no cached page, the first request is for page 1.
            if ( pageIndex == 0 )
            {
                pageIndex++;
            }
            BattleTowerDataMgr.NetMsg_BattleTower.GetFriendRankInfo( pageIndex, () =>
{
    FRP.BaseView<UIBattleTowerFriendView, IUIBattleTowerFriendView, BattleTower.IBattleTowerData>.Show( BattleTowerDataMgr.Instance.DataStream, InitFriendView, false );
}, HandleLogicError );
        } );

        // do fight
        view.SetFightBtnHandler( ( arg ) =>
        {
            var battleTowerState = BattleTowerDataMgr.Instance._battleTowerData._ClientViewData;
            // Stored for InitCopyIntroView and the boss result handler, which run after the
            // details view.
            battleTowerState.lastChallengeBossCopyId = arg.bossCopyId;
            battleTowerState.lastChallengeBossUUID = arg.bossUUID;

            CopyLevelDetailsLogic.DirectShowView( arg.bossCopyId, false, InitCopyIntroView );
        } );

        MainViewCancel += PrivilegeDataMgr.pveData.NoCloseSubscribe( property =>
        {
            // A null privilege value is ignored.
            if ( property == null )
            {
                return;
            }

            var pve = PrivilegeDataMgr.pveData.Sample();
            if ( pve == null )
            {
                // Without a current privilege sample, the main view is fetched again, and failures
                // are ignored.
                BattleTowerDataMgr.NetMsg_BattleTower.ReqMainViewData( null, ( a, b, c ) => { } );
            }
            else
            {
                var asize = pve.GetPrivilegeValue( PvePrivilegeNames.VipPastDayCanChallengeAgainCnt );    // reset
                var bsize = property.GetPrivilegeValue( PvePrivilegeNames.VipPastDayCanChallengeAgainCnt );   // next group

                int aval = asize == null ? 0 : asize.value.ParseIntValue();
                int bval = bsize == null ? 0 : bsize.value.ParseIntValue();

                // The main view is fetched again when the new reset privilege is positive and
                // above the current one. For example, 2 → 3 fetches it, but 3 → 3 does not.
                if ( bval > 0 && bval > aval )
                {
                    BattleTowerDataMgr.NetMsg_BattleTower.ReqMainViewData( null, ( a, b, c ) => { } );
                }
            }
        } );

        CheckAllRewards();

        AddRedPointListener();
    }

    static void AddRedPointListener()
    {
        var view = GameFramework.UIManager.Instance.GetView( ViewID.BattleTowerMainView ) as UIBattleTowerMainView;

        InterLayer.RedPointManager.Instance.AddRedPointEvent(
            CONFIG_RedPoint.RedPointMap.RedPointType.BATTLE_TOWER_WINDOW_OPEN_CHEST, view,
            ( InterLayer.RedPointNode node ) =>
            {
                CONFIG_RedPoint.RedPointMap.RedPointType nodeTp = node.GetNodeType( );
                if ( nodeTp == CONFIG_RedPoint.RedPointMap.RedPointType.BATTLE_TOWER_WINDOW_OPEN_CHEST
                    && null != view )
                {
                    view.UpdateHotPoint( node.IsShow( "default" ) );
                }
            } );
    }

    static void InitCopyIntroView( ICopyLevelDetailsView view )
    {
        // A null view means the boss copy id had no details; only the id is logged.
        if ( view == null )
        {
            var battleTowerData = BattleTowerDataMgr.Instance._battleTowerData;
            var battleTowerState = battleTowerData._ClientViewData;
            GameDebug.LogWithFormat( GameDebug.LogLevel.ERROR, "invalid boss copy id:{0}", battleTowerState.lastChallengeBossCopyId );
            return;
        }

        view.SetEnterEmbattleDelegate( () =>
        {
            var battleTowerState = BattleTowerDataMgr.Instance._battleTowerData._ClientViewData;
            // The embattle view opens for the stored boss copy, in boss mode.
            ShowEmbattleLogic( battleTowerState.lastChallengeBossCopyId, BattleTowerEmbattleLogic.EmbattleType.Boss );
        } );
    }

    static void ShowEmbattleLogic( int copyId, BattleTowerEmbattleLogic.EmbattleType ty )
    {
        BattleTowerEmbattleLogic.Show( copyId, ty );
    }

    static void OpenChestLogic( )
    {
        // The chest view opens only after the key counts arrive.
        BattleTowerDataMgr.NetMsg_BattleTower.ReqLuckViewData( () =>
{
    FRP.BaseView<UIBattleTowerChestView, IUIBattleTowerChestView, BattleTower.IBattleTowerData>.Show( BattleTowerDataMgr.Instance.DataStream, InitChestView, false );
}, HandleLogicError );
    }

    static void RaidLogic( BattleTowerMainPanelLogic view )
    {
        var battleTowerData = BattleTowerDataMgr.Instance._battleTowerData;
        var mainveiwdata = battleTowerData.OpenMainViewRspMsg_;
        int leftTotalTime = 0;
        int sweepFloor = battleTowerData.MinFloor;
        if ( mainveiwdata != null )
        {
            leftTotalTime = mainveiwdata.sweepLeftTotalTime;
            // The sweep starts one floor above the last swept floor, and -1 becomes 1.
            sweepFloor = mainveiwdata.sweepFloor + 1;
        }

        if ( sweepFloor == 0 )
        {
            sweepFloor = 1; // fix
        }

        // Checks in order: no floor cleared yet, a sweep still running, then the next floor above
        // the highest cleared floor. For example, sweepFloor 9 with highest 10 sweeps floor 10,
        // while sweepFloor 10 gives 11, which is refused.
        if ( mainveiwdata.highestFloor == 0 )
        {
            UIMsgTips.Show( ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg( "364" ).Text );
            return;
        }
        if ( leftTotalTime > 0 )
        {
            UIMsgTips.Show( ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg( "365" ).Text );
            return;
        }
        if ( sweepFloor > mainveiwdata.highestFloor )
        {
            // The refusal text depends on whether resets are left.
            if ( mainveiwdata.leftResetTimes <= 0 )
            {
                UIMsgTips.Show( ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg( "366" ).Text );
            }
            else
            {
                UIMsgTips.Show( ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg( "367" ).Text );
            }
            return;
        }

        // A failure logs both floors, shows the server tip and fetches the main view again.
        BattleTowerDataMgr.NetMsg_BattleTower.SweepStart( sweepFloor, null, ( ty, arg2, tips ) =>
        {
            GameDebug.LogWithFormat( GameDebug.LogLevel.ERROR, "start Floor={0},current floor={1}",
    sweepFloor, mainveiwdata.sweepFloor );
            UIMsgTips.Show( tips );
            BattleTowerDataMgr.NetMsg_BattleTower.ReqMainViewData( null, null );
        } );
    }

    /// <summary>
    /// reset 
    /// </summary>
    /// <param name="showConfirmBox"></param>
    static void ResetLogic( bool showConfirmBox = true )
    {
        // Resets are refused while the countdown is running a sweep.
        if ( isSweepStart )
        {
            UIMsgTips.Show( ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg( "368" ).Text );
            return;
        }

        var battleTowerData = BattleTowerDataMgr.Instance._battleTowerData;

        int leftCnt = battleTowerData.OpenMainViewRspMsg_ != null ? battleTowerData.OpenMainViewRspMsg_.leftResetTimes : 0;
        int leftNextCnt = 0;
        // The privilege check decides whether a reset is allowed at all; when it is not, nothing
        // is shown.
        bool canUse = PrivilegeDataMgr.CheckCntByLeftCnt( PvePrivilegeNames.VipPastDayCanChallengeAgainCnt , leftCnt, out leftNextCnt, true );

        if ( canUse )
        {
            // A reset is refused when no floor has been cleared yet.
            if ( battleTowerData.OpenMainViewRspMsg_.highestFloor <= 0 )
            {
                UIMsgTips.Show( ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg( "369" ).Text );
            }
            else
            {
                if ( showConfirmBox )
                {
                    string text = ChineseCfgHelper.instance.GetString( "BATTLETOWERDREST_TIP" );
                    UIMsgBox.Show( text, ( nType ) =>
                    {
                        if ( nType == eMsgBoxType.MB_YES )
                        {
                            ResetAndRefresh();
                        }
                    }, UIMsgBox.SureStr, eMsgBoxType.MB_YESNO, null );
                }
                else
                {
                    ResetAndRefresh();
                }
            }
        }
    }

    static void ResetAndRefresh()
    {
        // Reset and the challenge view request are sent back to back without waiting for each
        // other.
        BattleTowerDataMgr.NetMsg_BattleTower.Reset( null, HandleLogicError );

        BattleTowerDataMgr.NetMsg_BattleTower.ReqChanllengeViewData( () =>
            {
                var battleTowerData = BattleTowerDataMgr.Instance._battleTowerData;
                var msg = battleTowerData.OpenChallengeViewRspMsg_;
                // A positive group after the reset closes the into view with a success tip;
                // otherwise the top-level text is shown.
                if ( msg.groupId > 0 )
                {
                    UIMsgTips.Show( ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg( "370" ).Text );                      // reset success
                    FRP.BaseView<UIBattleTowerMainIntoView, IUIBattleTowerMainIntoView, BattleTower.IBattleTowerData>.Close();
                }
                else
                {
                    UIMsgTips.Show( BattleTowerModule.ChallengeTopLevel );
                }
            }, ShowPossibleBug );
    }

    static void ShowPossibleBug( BattleTowerServer.ERequestType ty, int errorCode, string errorMsg )
    {
        // Only logs the cached copy id that later challenges may still use; nothing is shown to
        // the player.
        string tip = errorMsg;
        if ( string.IsNullOrEmpty( errorMsg ) )
        {
            tip = NetworkConnectorMgr.BadNetworkTip;
        }

        var battleTowerData = BattleTowerDataMgr.Instance._battleTowerData;
        var msg = battleTowerData.OpenChallengeViewRspMsg_;
        GameDebug.LogWithFormat( GameDebug.LogLevel.ERROR, "update ChanllengeViewData failed:{1}, it might force to use old copy ID:{0}",
            (msg==null?-1:msg.copyId), tip );
    }
    #endregion

    static void CheckAllRewards()
    {
        // Collects rewards from the sweep-end, challenge-end, main view and boss-end replies, and
        // clears each one so the rewards are shown only once.
        var battleTowerData = BattleTowerDataMgr.Instance._battleTowerData;
        var rewardInfoMsg = new List<BattleTowerServer.RewardInfoMsg>();
        var serverData = battleTowerData._ServerData;
        var sweep = serverData._SweepEndRspMsg;
        if (sweep != null &&sweep.RewardInfoMsgCount >0)
        {
            rewardInfoMsg.AddRange( sweep.rewardInfoMsg );
            sweep.rewardInfoMsg.Clear();
        }
        var maxiu = serverData._ChallengeEndRspMsg;
        if ( maxiu!=null && maxiu.RewardInfoMsgCount > 0 )
        {
            rewardInfoMsg.AddRange( maxiu.rewardInfoMsg );
            maxiu.rewardInfoMsg.Clear();
        }

        var openview = battleTowerData.OpenMainViewRspMsg_;
        if (openview!=null && openview.RewardInfoMsgCount > 0)
        {
            var main = serverData._OpenMainViewRspMsg;
            rewardInfoMsg.AddRange( main.rewardInfoMsg );
            main.rewardInfoMsg.Clear();
        }

        var bossdata = serverData._ChallengeBossEndRspMsg;
        if ( bossdata != null && bossdata.RewardInfoMsgCount > 0 )
        {
            rewardInfoMsg.AddRange( bossdata.rewardInfoMsg );
            bossdata.rewardInfoMsg.Clear();
        }
        
        // The reward view is called even when the collected list is empty.
        ShowRewards( rewardInfoMsg );
    }

    static void ShowRewards( System.Collections.Generic.List<BattleTowerServer.RewardInfoMsg> rewards )
    {
        List<TagItemInfo> showItems = new List<TagItemInfo>( );

        // update uppon rewards
        foreach ( var reward in rewards )
        {
            TagItemInfo info = new TagItemInfo( );
            info.itemID = reward.type;
            info.itemNum = reward.count;
            showItems.Add( info );
        }

        // Rewards become item entries, with the reward type as item id, shown under the battle
        // tower reward id.
        ShowRewardLogic.ShowRewardView( CONFIG_RewardInfoCfg.RewardInfoCfg.RewardID.battleTower, showItems );
    }

    public static void SignalSweepEnd()
    {
        BattleTowerServer.OpenMainViewRspMsg viewRsp = BattleTowerDataMgr.Instance._battleTowerData._ServerData._OpenMainViewRspMsg;
        if ( viewRsp != null )
        {
            // SweepEnd is sent after a 0.3 delay, so a model update already in progress, such as
            // SweepStart's, finishes first.
            const float time_offset = 0.3f;
            MultiTasks.AsynUITask.Run( time_offset,
                () =>
                {
BattleTowerDataMgr.NetMsg_BattleTower.SweepEnd( () =>
{
    var view = GameFramework.UIManager.Instance.GetView( ViewID.BattleTowerMainView );
    // Rewards and errors are shown only while the main view is on screen. The main view and key
    // data are fetched again either way.
    if ( view != null && view.IsOnShowing )
    {
        // check reward
        CheckAllRewards();
    }

    BattleTowerDataMgr.NetMsg_BattleTower.ReqMainViewData( null, null );
    RefreshLuckData();
}, ( reqType, errorCode, errorMsg ) =>
{
    var view = GameFramework.UIManager.Instance.GetView( ViewID.BattleTowerMainView );
    if ( view != null && view.IsOnShowing )
    {
        HandleLogicError( reqType, errorCode, errorMsg );
    }
} );
                } );
        }
    }

    public static void BackgroudCheckSweep( )
    {
        var battleTowerData = BattleTowerDataMgr.Instance._battleTowerData;
        var mainview = battleTowerData.OpenMainViewRspMsg_;
        // Fetches main view data only when none is cached, then checks the countdown.
        if ( mainview== null )
        {
            BattleTowerDataMgr.NetMsg_BattleTower.ReqMainViewData( CheckCountDown, null );
        }
    }

    static void CheckCountDown()
    {
        var serverState = BattleTowerDataMgr.Instance._battleTowerData._ServerData;
        var data = serverState._OpenMainViewRspMsg;
        // The loop runs while sweep time remains or any boss list has entries.
        if ( data != null && ( data.sweepLeftTotalTime > 0 || BattleTowerDataMgr.Instance._battleTowerData.AllBossInfoMsgCount > 0 ) )
        {
            // Already running: creating a second loop is avoided.
            if ( countdownEvt != null )
            {
                return;
            }
            countdownEvt = FRP.EventStream<object>.Create( 1, null, null );
            // Any previous loop is stopped before a new RunLoop with interval 1 starts.
            cancelTimeCnt = cancelTimeCnt.DoOnceNull();
            MultiTasks.AsynUITask.RunLoop( 1, CountdownLoopFun, out cancelTimeCnt );
            GameDebug.LogWithFormat( GameDebug.Color.cyan, "CheckCountDown start CountdownLoopFun" );
        }
        else
        {
            GameDebug.LogWithFormat( GameDebug.Color.cyan, "CheckCountDown cancel!" );
            countdownEvt = countdownEvt.CloseOnceNull();
            cancelTimeCnt = cancelTimeCnt.DoOnceNull();
        }
    }

    static void CountdownLoopFun()
    {
        var _ServerState = BattleTowerDataMgr.Instance._battleTowerData._ServerData;
        var data = _ServerState._OpenMainViewRspMsg;
        int boolen = 0;
        if ( data != null )
        {
            if ( data.sweepLeftTotalTime > 0 )
            {
                // One unit of sweep time passes per tick. For example, with 10 per floor, total 20
                // and 1 left on the floor, the tick leaves 19 and 0. The floor then advances and
                // its time resets to 10.
                data.sweepLeftTotalTime--;
                isSweepStart = true;
                if ( data.sweepFloorLeftTime > 0 )
                {
                    data.sweepFloorLeftTime--;
                }

                if ( data.sweepFloorLeftTime == 0 && data.sweepLeftTotalTime > 0 )
                {
                    data.sweepFloor++;
                    int timePerFloor = _ServerState.sweepTimePerFloor;
                    data.sweepFloorLeftTime = timePerFloor;
                }
            }
            else
            {
                // Counts as idle. The first idle tick after a running sweep sends SignalSweepEnd
                // just once.
                boolen++;
                if (isSweepStart)
                {
                    isSweepStart = false;
                    SignalSweepEnd();
                }
            }
        }

        int bmsg = BattleTowerDataMgr.Instance._battleTowerData.AllBossInfoMsgCount;
        List<BattleTowerServer.BossInfoMsg> tmp = new List<BattleTowerServer.BossInfoMsg>();
        // Each cached boss list whose timers report true counts as idle.
        if (BossInfoMsgExt.UpdateBossListRemainTime(data,ref tmp))
        {
            boolen++;
        }
        var challenge = _ServerState._ChallengeEndRspMsg;
        if (BossInfoMsgExt.UpdateBossListRemainTime(challenge,ref tmp))
        {
            boolen++;
        }
        var sweep = _ServerState._SweepStartRspMsg;
        if (BossInfoMsgExt.UpdateBossListRemainTime(sweep,ref tmp))
        {
            boolen++;
        }

        // Bosses dropped by their timers trigger a data event, so views and the countdown check
        // refresh.
        if (bmsg > BattleTowerDataMgr.Instance._battleTowerData.AllBossInfoMsgCount )
        {
            BattleTowerDataMgr.Instance._dataStream.Fire();
        }

        // All four idle counts together stop the loop; this can happen only when a main view reply
        // is cached.
        if (boolen == 4)
        {
            countdownEvt = countdownEvt.CloseOnceNull();
            cancelTimeCnt = cancelTimeCnt.DoOnceNull();
        }
        countdownEvt.FireNonNull( null );

    }

    #region //11-3
    static void InitStrategyView( IUIBattleTowerStrategyView view )
    {
        System.Action StrategyViewCancel = null;

        // Only unsubscribes its own close handler when the view closes.
        StrategyViewCancel += view.OnClose.Subscribe( ( a, b ) =>
        {
            StrategyViewCancel = StrategyViewCancel.DoOnceNull();
        } );
    }
    #endregion 11-3

    #region //11-4
    static void InitRuleView( IUIBattleTowerTipView view )
    {
        System.Action RuleViewCancel = null;

        RuleViewCancel += view.OnClose.Subscribe( ( a, b ) =>
        {
            RuleViewCancel = RuleViewCancel.DoOnceNull();
        } );
    }
    #endregion 11-4
}
}
