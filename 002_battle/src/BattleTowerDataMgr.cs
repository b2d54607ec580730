/*
 * Keeps one shared battle tower model and pushes it to views through an event stream. It also
 * sends every battle tower server request through a single common request message. Each request
 * helper wraps its sub-message into that message, and SendBattleTowerReq checks the reply with
 * CheckResponse and deserializes the typed body. The body then goes to an UpdateBattleTowerData
 * overload, which writes it into BattleTowerData and, in most cases, fires the stream. The manager
 * is created lazily and torn down on logout, which also resets the two logic classes.
 * ChallengeStart and ChallengeEnd share a flag, so an end request is sent only after a start reply
 * has armed it.
 */
using FRP;
public sealed partial class BattleTowerDataMgr
{
    /// <summary>
    /// The single mutable model that views and logic classes read. The Update overloads below write
    /// into it, and it is replaced only when Clear drops the manager and Instance builds a new one.
    /// </summary>
    private BattleTowerData _battleTowerData;

    //update battle tower data , push top-view to refresh ui data
    private FRP.EventStreamPower<BattleTower.IBattleTowerData > _dataStream;

    /// <summary>
    /// Holds the combined unsubscribe actions for the logout event and the view-show stream.
    /// DisposeData runs it once and drops it, so a rebuilt manager registers its own fresh
    /// handlers.
    /// </summary>
    private System.Action cancelLogout;

    /// <summary>
    /// Created by Instance on first access and set back to null by Clear.
    /// </summary>
    private static BattleTowerDataMgr _instance;

    /// <summary>
    /// Initializes a new instance of the <see cref="BattleTowerDataMgr"/> class.
    /// </summary>
    private BattleTowerDataMgr()
    {
        _dataStream = FRP.EventStream<BattleTower.IBattleTowerData>.Create( 1, null, null );

        _battleTowerData = new BattleTowerData();

        // Both subscriptions are combined into one delegate, so DisposeData can undo them with a
        // single call.
        cancelLogout += UIEventSystem.UIEventMgr.Register(Main.GameMainEvent.OnLogout.ToString(), OnLogout);

        // OnMainViewActive receives every view show and close event; it filters for the main view
        // itself.
        cancelLogout += GameFramework.UIBaseView.OnShowEventStream.Subscribe(OnMainViewActive);
    }

    /// <summary>
    /// Updates the battle tower data.
    /// </summary>
    /// <param name="resp">Resp.</param>
    public void UpdateBattleTowerData( BattleTowerServer.BattleTowerConfig resp, bool fireEvt = true )
    {
        // The config from a reply is stored whether or not views are told; passing fireEvt false
        // stores it silently.
        _battleTowerData.Update( resp );
        if ( fireEvt )
        {
            _dataStream.FireNonNull( _battleTowerData );
        }
    }

    public void UpdateBattleTowerData( BattleTowerServer.ResetRspMsg resp)
    {
        // The reset reply also rewinds the cached main view and challenge view replies inside the
        // model before the stream fires.
        _battleTowerData.Update( resp );
        _dataStream.FireNonNull( _battleTowerData );
    }

    void UpdateBattleTowerData( BattleTowerServer.OpenMainViewRspMsg resp)
    {
        _battleTowerData.Update( resp );
        _dataStream.FireNonNull( _battleTowerData );
    }

    void UpdateBattleTowerData( BattleTowerServer.OpenChallengeViewRspMsg resp)
    {
        _battleTowerData.Update( resp );
        _dataStream.FireNonNull( _battleTowerData );
    }

    void UpdateBattleTowerData( BattleTowerServer.GetFriendBattleTowerRankInfoRspMsg resp )
    {
        _battleTowerData.Update( resp );
        _dataStream.FireNonNull( _battleTowerData );
    }

    void UpdateBattleTowerData( BattleTowerServer.GetStrategyListRspMsg resp )
    {
        _battleTowerData.Update( resp );
        _dataStream.FireNonNull( _battleTowerData );
    }

    void UpdateBattleTowerData( BattleTowerServer.OpenTryLuckViewRspMsg resp )
    {
        _battleTowerData.Update( resp );
        _dataStream.FireNonNull( _battleTowerData );
    }

    void UpdateBattleTowerData( BattleTowerServer.SweepStartRspMsg resp )
    {
        _battleTowerData.Update( resp );
        _dataStream.FireNonNull( _battleTowerData );
    }

    void UpdateBattleTowerData( BattleTowerServer.SweepEndRspMsg resp)
    {
        _battleTowerData.Update( resp );
        _dataStream.FireNonNull( _battleTowerData );
    }

    void UpdateBattleTowerData( BattleTowerServer.UseLuckyKeyRspMsg resp )
    {
        _battleTowerData.Update( resp );
        _dataStream.FireNonNull( _battleTowerData );
    }

    void UpdateBattleTowerData( BattleTowerServer.ChallengeStartRspMsg resp)
    {
        // Only replaces the cached challenge copy id when the reply carries one. Unlike the other
        // overloads, this one fires no stream event; the flag set next is what ChallengeEnd checks
        // before it will send.
        _battleTowerData.Update( resp );
        // 标记 challenage request 开始
        _battleTowerData.isStartChallenage = true;
    }

    void UpdateBattleTowerData( BattleTowerServer.ChallengeEndRspMsg resp)
    {
        _battleTowerData.Update( resp );
        _dataStream.FireNonNull( _battleTowerData );
    }

    void UpdateBattleTowerData(BattleTowerServer.ChallengeBossEndRspMsg resp)
    {
        _battleTowerData.Update( resp );
        _dataStream.FireNonNull( _battleTowerData );
    }

    /// <summary>
    /// Exposes the concrete model to this program's logic classes, while DataStream hands views the
    /// interface type they bind to.
    /// </summary>
    public BattleTowerData battleTowerData
    {
        get { return _battleTowerData; }
    }

    public FRP.IEventStream<BattleTower.IBattleTowerData> DataStream
    {
        get { return _dataStream; }
    }

    
    /// <summary>
    /// Closes the stream and runs the logout and view-show unsubscribes, leaving both fields null.
    /// Clear nulls the singleton right after, so the next Instance access builds a new manager.
    /// </summary>
    void DisposeData()
    {
        _dataStream = _dataStream.CloseOnceNull();
        cancelLogout = cancelLogout.DoOnceNull();
    }

    #region static usages
    /// <summary>
    /// Gets the instance.
    /// </summary>
    /// <value>The instance.</value>
    public static BattleTowerDataMgr Instance
    {
        get
        {
            // Built on first access. After Clear, the next access creates a fresh manager with an
            // empty model, a new stream and new subscriptions.
            if (_instance == null)
                _instance = new BattleTowerDataMgr();
            return _instance;
        }
    }
    
    static void OnMainViewActive( ViewID arg1, bool isClose )
    {
        // Close events are ignored; only a view being shown can start the background sweep check.
        if (isClose)
        {
            return;
        }

        // Runs only when the shown view is the main view and the battle tower open-level check
        // passes. BackgroudCheckSweep then fetches main view data if none is cached yet.
        if ( arg1 == ViewID.MainView
            && OpenLevelLimitHelper.instance.CheckOpenIsTips( eOpenLevelType.BATTLETOWER, false )
            )
        {
            BattleTowerMainViewLogic.BackgroudCheckSweep();
        }
    }

    static void OnLogout( string arg1, object arg2 )
    {
        // The handler is registered under the logout event name and still compares the name it
        // receives before clearing anything.
        if (arg1.Equals(Main.GameMainEvent.OnLogout.ToString()))
        {
            // Drops the manager and its model, then resets the static countdown state of
            // BattleTowerMainViewLogic and the state of BattleTowerEmbattleLogic.
            Clear();
            BattleTowerMainViewLogic.Clear();
            BattleTowerEmbattleLogic.Clear();
        }
    }

    public static void Clear()
    {
        // When no manager exists, only the null assignment runs.
        if (_instance != null)
        {
            _instance.DisposeData();
        }

        _instance = null;
    }

    /// <summary>
    /// Builds a ranking entry from a role. isMainRole comes from a UUID lookup, and heroId starts
    /// as the role's image name.
    /// </summary>
    static BattleTowerServer.RankingHeroInfoMsg Adapt(tagRoleData data)
    {
        BattleTowerServer.RankingHeroInfoMsg msg = new BattleTowerServer.RankingHeroInfoMsg();
        msg.isMainRole = NSGameData.GameData.Instance.IsMainRole(data.UUID);
        msg.heroId = data.ImageName;
        msg.heroUUID = data.UUID;
        return msg;
    }
        
    /// <summary>
    /// Reuses the role overload through the cast, then replaces heroId with the battleIcon of the
    /// role config found by TemplateId. The override must come after the base call, which sets
    /// heroId itself.
    /// </summary>
    static BattleTowerServer.RankingHeroInfoMsg Adapt(tagPlayerData data)
    {
        BattleTowerServer.RankingHeroInfoMsg msg = Adapt((tagRoleData)data);

        CONFIG_role.RoleCfg cfg = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetCfg(data.TemplateId);
        msg.heroId = cfg.battleIcon;

        return msg;
    }
        
    /// <summary>
    /// Static request helpers. Each one builds the common request with its reqType, serializes any
    /// sub-message into reqBody, and passes a handler that writes the typed reply into the
    /// manager's model.
    /// </summary>
    public class NetMsg_BattleTower
    {
        /// <summary>
        /// The error tip.
        /// </summary>
        public static string errorTip = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg( "80" ).Text;

        /// <summary>
        /// Init this instance.
        /// </summary>
        public static void Init()
        {
        }

        /// <summary>
        /// Default failure handler used when a caller passes no onFailed. It shows the server
        /// message, or errorTip when that message is null or empty; the request type and code are
        /// ignored.
        /// </summary>
        static void HandleError(BattleTowerServer.ERequestType reqty, int ErrorCode, string ErrorMsg)
        {
            if ( string.IsNullOrEmpty( ErrorMsg ) )
            {
                UIMsgTips.ShowText( errorTip );
            }
            else
            {
                UIMsgTips.ShowText( ErrorMsg );
            }
        }

        static bool CheckResponse(BattleTowerServer.ERequestType reqty, int cmd, int seqID, BattleTowerServer.BattleTowerCommonRspMsg resp)
        {
            // Logged before any checks, so empty or mismatched replies still leave a trace. The
            // placeholders map resp to {2} and reqty to {3}.
            GameDebug.LogWithFormat( GameDebug.Color.red, "BattleTower request success,cmd={0},seqID={1},request type={3},response={2}",
                cmd, seqID, resp, reqty );

            if ( resp == null )
            {
                GameDebug.LogWithFormat( GameDebug.Color.red, "response error: empty response!" );
                return false;
            }

            // A reply whose reqType differs from the request's is rejected before anything in it
            // is applied.
            if ( reqty != resp.reqType )
            {
                GameDebug.LogWithFormat( GameDebug.Color.red,
                    "response type error reqty={0},response type={1}",
                    reqty, resp.reqType );
                return false;
            }

            // Every non-null, matching reply stores its config. The stream fires from here only
            // for RSP_FAIL replies, which never reach a handler. Passing replies go on to
            // handleResp, whose own update fires the stream, except ChallengeStart's.
            BattleTowerDataMgr.Instance.UpdateBattleTowerData( resp.config, resp.rspState == BattleTowerServer.EResponseState.RSP_FAIL );

            // A failed state makes the caller skip handleResp and successCallback and call
            // onFailed instead.
            if ( resp.rspState == BattleTowerServer.EResponseState.RSP_FAIL )
            {
                GameDebug.LogWithFormat( GameDebug.Color.red, "operation failed,response type={0}", reqty );

                return false;
            }
            return true;
        }

        /// <summary>
        /// Shared send path. handleResp and then successCallback run only when CheckResponse
        /// passes; handleResp may receive null. onFailed defaults to HandleError.
        /// </summary>
        static void SendBattleTowerReq<RespType>( BattleTowerServer.BattleTowerCommonReqMsg req, System.Action<RespType> handleResp, 
            System.Action successCallback, 
            System.Action< BattleTowerServer.ERequestType, int, string> onFailed ) where RespType :class
        {
            // Captured before the send so both callbacks compare against and report the request's
            // own type.
            BattleTowerServer.ERequestType reqty = req.reqType;

            // A null onFailed is replaced here, so the callbacks below can call it without a
            // check.
            if ( onFailed == null )
            {
                onFailed = HandleError;
            }

            // The first callback receives decoded common replies, and the second receives a
            // transport error code and message.
            RequestSender.SendMessage<BattleTowerServer.BattleTowerCommonReqMsg, BattleTowerServer.BattleTowerCommonRspMsg>(MsgDef.Command.BattleTower,
            req,
            (int cmd, int seqID, BattleTowerServer.BattleTowerCommonRspMsg resp) =>
            {
                if (CheckResponse(reqty, cmd, seqID, resp))
                {
                    if (handleResp != null)
                    {
                            // An empty rspBody gives the handler null. The model's Update
                            // overloads return early on null, and handlers that write into the
                            // reply check for null first.
                            RespType realResp = resp.rspBody == null ? null : ProtobufHelperExt.DeSerialize<RespType>(resp.rspBody);
                        handleResp(realResp);
                    }

                        // Runs after handleResp, so success callbacks read the already updated
                        // model; ReqChanllengeViewData callers, for example, read
                        // OpenChallengeViewRspMsg_.
                        successCallback.DoOnceNull();
                    }
                else
                {
                    // A refused, mismatched or empty reply is not handed to the handler: the
                    // handlers apply a reply as done (arm a started challenge, advance a floor).
                    if ( resp!=null && resp.tipsSpecified && !string.IsNullOrEmpty( resp.tips ) )
                    {
                        // The server's tip is logged and kept as LastErrorTip, which
                        // HandleBattleLogicError logs later. It is then passed on with code -1.
                        GameDebug.LogWarning( resp.tips );
                        BattleTowerDataMgr.Instance._battleTowerData.LastErrorTip = resp.tips;
                        onFailed( reqty, -1, resp.tips );
                    }
                    else
                    {
                        // With no tip, onFailed gets a null message, and the handlers fall back to
                        // their own default text.
                        onFailed(reqty, -1, null);
                    }
                }
            },
            (int ErrorCode, string ErrorMsg) =>
            {
                // Transport failures pass the sender's error code and message through unchanged.
                onFailed( reqty, ErrorCode, ErrorMsg );
            }, false);
        }

        public static void ReqMainViewData( System.Action successCallback,System.Action< BattleTowerServer.ERequestType, int, string> onFailed )
        {
            // Opening the main view needs no sub-message, so reqBody stays unset.
            var req = new BattleTowerServer.BattleTowerCommonReqMsg { reqType = BattleTowerServer.ERequestType.OPEN_MAIN_VIEW };

            SendBattleTowerReq<BattleTowerServer.OpenMainViewRspMsg>( req,
                delegate(BattleTowerServer.OpenMainViewRspMsg resp)
                {
                    BattleTowerDataMgr.Instance.UpdateBattleTowerData( resp );
                },
                successCallback,
                onFailed );       
        }

        public static void ReqChanllengeViewData( System.Action successCallback,System.Action<BattleTowerServer.ERequestType, int, string> onFailed )
        {
            var req = new BattleTowerServer.BattleTowerCommonReqMsg { reqType = BattleTowerServer.ERequestType.OPEN_CHALLENGE_VIEW };

            SendBattleTowerReq<BattleTowerServer.OpenChallengeViewRspMsg>( req, 
                delegate (BattleTowerServer.OpenChallengeViewRspMsg resp)
            {
                // Logs -1 instead of a copy id when the reply had no body.
                GameDebug.LogWithFormat( GameDebug.Color.blue, "OpenChallengeView return copyID:{0}",
                     (resp == null ? -1 : resp.copyId ));
                BattleTowerDataMgr.Instance.UpdateBattleTowerData( resp );
            },
                successCallback,
                onFailed );   
        }


        public static void GetFriendRankInfo( int pageIndex, System.Action successCallback, System.Action<BattleTowerServer.ERequestType, int, string> onFailed )
        {
            var req = new BattleTowerServer.BattleTowerCommonReqMsg { reqType = BattleTowerServer.ERequestType.GET_FRIEND_RANK_LIST };
            var subreq = new BattleTowerServer.GetFriendBattleTowerRankInfoReqMsg();
            // The model keeps a page only when it is the cached page index plus one, or when no
            // page is cached yet.
            subreq.pageIndex = pageIndex;

            req.reqBody = ProtobufHelperExt.Serialize( subreq );
            
            SendBattleTowerReq<BattleTowerServer.GetFriendBattleTowerRankInfoRspMsg>( req, 
                delegate (BattleTowerServer.GetFriendBattleTowerRankInfoRspMsg resp)
            {
                BattleTowerDataMgr.Instance.UpdateBattleTowerData( resp );
            },
                successCallback,
                onFailed );   
        }

        public static void GetStrategyList( int floor,  System.Action successCallback, System.Action<BattleTowerServer.ERequestType, int, string> onFailed )
        {
            var req = new BattleTowerServer.BattleTowerCommonReqMsg { reqType = BattleTowerServer.ERequestType.GET_STRATEGY_LIST };
            var subreq = new BattleTowerServer.GetStrategyListReqMsg();
            subreq.floor = floor;

            req.reqBody = ProtobufHelperExt.Serialize( subreq );
            
            SendBattleTowerReq<BattleTowerServer.GetStrategyListRspMsg>( req, 
                delegate (BattleTowerServer.GetStrategyListRspMsg resp)
                {
                    BattleTowerDataMgr.Instance.UpdateBattleTowerData( resp );
                },
                successCallback,
                onFailed );   
        }

        public static void ReqLuckViewData( System.Action successCallback, System.Action<BattleTowerServer.ERequestType, int, string> onFailed )
        {
            var req = new BattleTowerServer.BattleTowerCommonReqMsg { reqType = BattleTowerServer.ERequestType.OPEN_TRY_LUCK_VIEW };
            SendBattleTowerReq<BattleTowerServer.OpenTryLuckViewRspMsg>( req, 
                delegate(BattleTowerServer.OpenTryLuckViewRspMsg resp)
            {
                BattleTowerDataMgr.Instance.UpdateBattleTowerData( resp );
            },
                successCallback,
                onFailed );   
        }

        public static void SweepStart( int floor, System.Action successCallback, System.Action<BattleTowerServer.ERequestType, int, string> onFailed )
        {
            var req = new BattleTowerServer.BattleTowerCommonReqMsg { reqType = BattleTowerServer.ERequestType.SWEEP_START };
            var subreq = new BattleTowerServer.SweepStartReqMsg();
            // Floors below 1 are sent as 1; for example, 0 or -3 becomes 1, while 4 stays 4.
            subreq.floor = floor > 0 ? floor : 1;
            req.reqBody = ProtobufHelperExt.Serialize( subreq );
            
            SendBattleTowerReq<BattleTowerServer.SweepStartRspMsg>( req, 
                delegate (BattleTowerServer.SweepStartRspMsg resp)
                {
                    // A reply needing no sweep time schedules SignalSweepEnd. That call waits 0.3
                    // before sending SweepEnd, so the model update on the next line runs first.
                    if ( resp != null && resp.totalNeedSeconds <= 0 )
                    {
                        BattleTowerMainViewLogic.SignalSweepEnd();
                    }
                    BattleTowerDataMgr.Instance.UpdateBattleTowerData( resp );
                },
                successCallback,
                onFailed );   
        }

        public static void SweepEnd( System.Action successCallback, System.Action<BattleTowerServer.ERequestType, int, string> onFailed )
        {
            var req = new BattleTowerServer.BattleTowerCommonReqMsg { reqType = BattleTowerServer.ERequestType.SWEEP_END };

            SendBattleTowerReq<BattleTowerServer.SweepEndRspMsg>( req, 
            delegate (BattleTowerServer.SweepEndRspMsg resp)
            {
                BattleTowerDataMgr.Instance.UpdateBattleTowerData( resp );
            },
                successCallback,
                onFailed );       
        }

        public static void UseLuckKey( BattleTowerServer.EKeyType ty, int useNum, System.Action successCallback, System.Action<BattleTowerServer.ERequestType, int, string> onFailed )
        {
            var req = new BattleTowerServer.BattleTowerCommonReqMsg { reqType = BattleTowerServer.ERequestType.USE_LUCKY_KEY };
            var subreq = new BattleTowerServer.UseLuckyKeyReqMsg();
            subreq.keyType = ty;
            subreq.useNum = useNum;

            req.reqBody = ProtobufHelperExt.Serialize( subreq );
            
            SendBattleTowerReq<BattleTowerServer.UseLuckyKeyRspMsg>( req, 
                delegate(BattleTowerServer.UseLuckyKeyRspMsg resp)
                {
                    // The reply does not echo what was used, so the request's key type and count
                    // are copied in. The model subtracts useNum from the matching key count; for
                    // example, 5 gold keys with useNum 2 leave 3.
                    if (resp!=null)
                    {
                        resp.type = ty;
                        resp.useNum = useNum;
                    }
                    BattleTowerDataMgr.Instance.UpdateBattleTowerData( resp );
                },
                successCallback,
                onFailed );   
        }

        public static void Reset( System.Action successCallback, System.Action<BattleTowerServer.ERequestType, int, string> onFailed )
        {
            var req = new BattleTowerServer.BattleTowerCommonReqMsg { reqType = BattleTowerServer.ERequestType.RESET_BATTLE_TOWER_DATA };

            SendBattleTowerReq<BattleTowerServer.ResetRspMsg>( req, 
                delegate(BattleTowerServer.ResetRspMsg resp)
            {
                BattleTowerDataMgr.Instance.UpdateBattleTowerData( resp );
            },
                successCallback,
                onFailed );   
        }

        public static void ChallengeStart( int floor, int? copyId, System.Action successCallback, System.Action<BattleTowerServer.ERequestType, int, string> onFailed )
        {
            var req = new BattleTowerServer.BattleTowerCommonReqMsg { reqType = BattleTowerServer.ERequestType.CHALLENGE_START };
            var subreq = new BattleTowerServer.ChallengeStartReqMsg();
            subreq.floor = floor;
            // Without a copy id, the field keeps its default.
            if ( copyId.HasValue)
            {
                subreq.copyId = copyId.Value;
            }

            req.reqBody = ProtobufHelperExt.Serialize( subreq );
            
            SendBattleTowerReq<BattleTowerServer.ChallengeStartRspMsg>( req, 
                delegate(BattleTowerServer.ChallengeStartRspMsg resp)
            {
                BattleTowerDataMgr.Instance.UpdateBattleTowerData( resp );
            },
                successCallback,
                onFailed );   
        }

        public static void ChallengeEnd( System.Collections.Generic.IEnumerable<BattleTowerServer.RankingHeroInfoMsg> info, bool result, int floor,System.Action successCallback, System.Action<BattleTowerServer.ERequestType, int, string> onFailed )
        {
            // Refuses to send unless a ChallengeStart reply has armed the flag; the call only logs
            // and returns.
            if ( !BattleTowerDataMgr.Instance._battleTowerData.isStartChallenage )
            {
                var excep = new System.Exception();
                GameDebug.LogWithFormat( GameDebug.LogLevel.ERROR, "can not send challenge end request!\n{0}", excep.StackTrace );
                return;
            }
            
            // Cleared before sending, so even a failing end request needs a new start before
            // another end can be sent.
            BattleTowerDataMgr.Instance._battleTowerData.isStartChallenage = false;
            
            var req = new BattleTowerServer.BattleTowerCommonReqMsg { reqType = BattleTowerServer.ERequestType.CHALLENGE_END };
            var subreq = new BattleTowerServer.ChallengeEndReqMsg();
            subreq.floor = floor;
            subreq.result = result;
            // The hero list is copied into the repeated field of the sub-message.
            subreq.rankingHeroInfoMsg.AddRange( info );

            req.reqBody = ProtobufHelperExt.Serialize( subreq );

            SendBattleTowerReq<BattleTowerServer.ChallengeEndRspMsg>( req, 
                delegate(BattleTowerServer.ChallengeEndRspMsg resp)
            {
                // The reply is stamped with the request's result and floor. The model uses isWin
                // to advance the challenge group and floor to move sweepFloor and highestFloor.
                if ( resp != null )
                {
                    resp.isWin = result;
                    resp.floor = floor;
                }
                BattleTowerDataMgr.Instance.UpdateBattleTowerData( resp );
            },
                successCallback,
                onFailed );
        }

        public static void ChallengeBossStart( int bossId, System.Action successCallback, System.Action<BattleTowerServer.ERequestType, int, string> onFailed )
        {
            var req = new BattleTowerServer.BattleTowerCommonReqMsg { reqType = BattleTowerServer.ERequestType.CHALLENGE_BOSS_START };
            var subreq = new BattleTowerServer.ChallengeBossStartReqMsg();
            subreq.bossId = bossId;

            req.reqBody = ProtobufHelperExt.Serialize( subreq );
            
            // With a null handler, the reply body is never deserialized and the model is not
            // updated; only successCallback runs. The type argument just satisfies the class
            // constraint.
            SendBattleTowerReq<BattleTowerServer.BattleTowerCommonReqMsg>( req,
                null,
                successCallback,
                onFailed );   
        }

        public static void ChallengeBossEnd(bool result, int bossId,System.Action successCallback, System.Action<BattleTowerServer.ERequestType, int, string> onFailed )
        {
            var req = new BattleTowerServer.BattleTowerCommonReqMsg { reqType = BattleTowerServer.ERequestType.CHALLENGE_BOSS_END };
            var subreq = new BattleTowerServer.ChallengeBossEndReqMsg();
            subreq.bossId = bossId;
            subreq.result = result;

            req.reqBody = ProtobufHelperExt.Serialize( subreq );

            SendBattleTowerReq<BattleTowerServer.ChallengeBossEndRspMsg>( req, 
                delegate(BattleTowerServer.ChallengeBossEndRspMsg resp)
            {
                // The win flag and the boss id are copied in, because the model removes the boss
                // from every cached boss list only on a win.
                if ( resp != null )
                {
                    resp.isWin = result;
                    resp.bossUUID = bossId;
                }
                BattleTowerDataMgr.Instance.UpdateBattleTowerData( resp );
            },
                successCallback,
                onFailed );   
        }
    }
    #endregion //static usages

}
