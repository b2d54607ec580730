using System;
using ProtoBuf;

namespace groupCompetition
{
    /// <summary>
    /// Request kinds and PUSH_ kinds share one numbering here: the PUSH_ members take 4, 6 and 7
    /// between the others. The numbers must match the server's exactly.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GCBattleReqType")]
    public enum GCBattleReqType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"BATTLE_START", Value=1)]
      BATTLE_START = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"UPLOAD_HP_INFO", Value=2)]
      UPLOAD_HP_INFO = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BATTLE_END", Value=3)]
      BATTLE_END = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"PUSH_HP_INFO", Value=4)]
      PUSH_HP_INFO = 4,
            
      /// <summary>
      /// The member name and its Name string are kept identical. The wire carries only 5.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MATCH_GROUP_SOCRE", Value=5)]
      MATCH_GROUP_SOCRE = 5,
            
      [global::ProtoBuf.ProtoEnum(Name=@"PUSH_BATTLE_RESULT", Value=6)]
      PUSH_BATTLE_RESULT = 6,
            
      [global::ProtoBuf.ProtoEnum(Name=@"PUSH_MEMBER_SCORE", Value=7)]
      PUSH_MEMBER_SCORE = 7,
      [global::ProtoBuf.ProtoEnum(Name=@"MATCH_GROUP_SCORE", Value=8)]
      MATCH_GROUP_SCORE = 8,
      [global::ProtoBuf.ProtoEnum(Name=@"PUSH_BATTLE_ARMY_HP_INFO", Value=9)]
      PUSH_BATTLE_ARMY_HP_INFO = 9,
      [global::ProtoBuf.ProtoEnum(Name=@"PUSH_TEAM_BATTLE_MEMBER_RESULT", Value=10)]
      PUSH_TEAM_BATTLE_MEMBER_RESULT = 10,
      [global::ProtoBuf.ProtoEnum(Name=@"UPLOAD_BATTLE_ARMY_HP_INFO", Value=11)]
      UPLOAD_BATTLE_ARMY_HP_INFO = 11,
    }
    
    /// <summary>
    /// NONE = 0 is default(GCBattleResult), so an unset result reads as NONE, not as a win or a
    /// loss.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GCBattleResult")]
    public enum GCBattleResult
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"NONE", Value=0)]
      NONE = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"WIN", Value=1)]
      WIN = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"LOSE", Value=2)]
      LOSE = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DRAW", Value=3)]
      DRAW = 3,
      [global::ProtoBuf.ProtoEnum(Name=@"BattleResultWin", Value=4)]
      BattleResultWin = 4,
      [global::ProtoBuf.ProtoEnum(Name=@"FAIL", Value=5)]
      FAIL = 5,
      [global::ProtoBuf.ProtoEnum(Name=@"GCLOSE", Value=6)]
      GCLOSE = 6,
      [global::ProtoBuf.ProtoEnum(Name=@"GCTIE", Value=7)]
      GCTIE = 7,
      [global::ProtoBuf.ProtoEnum(Name=@"GCWIN", Value=8)]
      GCWIN = 8,
      [global::ProtoBuf.ProtoEnum(Name=@"GC_BATTLE_RESULT_DRAW", Value=9)]
      GC_BATTLE_RESULT_DRAW = 9,
      [global::ProtoBuf.ProtoEnum(Name=@"GC_BATTLE_RESULT_LOSE", Value=10)]
      GC_BATTLE_RESULT_LOSE = 10,
      [global::ProtoBuf.ProtoEnum(Name=@"GC_BATTLE_RESULT_WIN", Value=11)]
      GC_BATTLE_RESULT_WIN = 11,
      [global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=17)]
      SUCCESS = 17,
      [global::ProtoBuf.ProtoEnum(Name=@"TIE", Value=18)]
      TIE = 18,
    }
    
    /// <summary>
    /// There are 32 request kinds, numbered 1 to 32 with no gaps. GCBattleReqType also starts at 1,
    /// so a bare number means something only together with its enum.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GCRequestType")]
    public enum GCRequestType
    {
            
      /// <summary>
      /// Enter and leave are 1 and 2. InPrepareArea is a separate kind, 30.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"EnterPrepareArea", Value=1)]
      EnterPrepareArea = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"LeavePrepareArea", Value=2)]
      LeavePrepareArea = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"InformPreparePosition", Value=3)]
      InformPreparePosition = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"LiveMsg", Value=4)]
      LiveMsg = 4,
            
      [global::ProtoBuf.ProtoEnum(Name=@"PlaybackMsg", Value=5)]
      PlaybackMsg = 5,
            
      [global::ProtoBuf.ProtoEnum(Name=@"AllGuess", Value=6)]
      AllGuess = 6,
            
      [global::ProtoBuf.ProtoEnum(Name=@"NewGuess", Value=7)]
      NewGuess = 7,
            
      [global::ProtoBuf.ProtoEnum(Name=@"GetPlayersBaseInfo", Value=8)]
      GetPlayersBaseInfo = 8,
            
      [global::ProtoBuf.ProtoEnum(Name=@"GetMatchView", Value=9)]
      GetMatchView = 9,
            
      [global::ProtoBuf.ProtoEnum(Name=@"GetSelectionData", Value=10)]
      GetSelectionData = 10,
            
      [global::ProtoBuf.ProtoEnum(Name=@"GetCanGuessMatch", Value=11)]
      GetCanGuessMatch = 11,
            
      /// <summary>
      /// Each ready, matching or personal-matching start is followed by its cancel on the next
      /// number: 12/13, 19/20, 21/22, 23/24.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"SetTeamReady", Value=12)]
      SetTeamReady = 12,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CancelTeamReady", Value=13)]
      CancelTeamReady = 13,
            
      [global::ProtoBuf.ProtoEnum(Name=@"LeaveTeam", Value=14)]
      LeaveTeam = 14,
            
      [global::ProtoBuf.ProtoEnum(Name=@"InviteMember", Value=15)]
      InviteMember = 15,
            
      [global::ProtoBuf.ProtoEnum(Name=@"KickMember", Value=16)]
      KickMember = 16,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CreateTeam", Value=17)]
      CreateTeam = 17,
            
      [global::ProtoBuf.ProtoEnum(Name=@"AdjustTeamMember", Value=18)]
      AdjustTeamMember = 18,
            
      [global::ProtoBuf.ProtoEnum(Name=@"StartMatching", Value=19)]
      StartMatching = 19,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CancelMatching", Value=20)]
      CancelMatching = 20,
            
      [global::ProtoBuf.ProtoEnum(Name=@"StartRandomMatching", Value=21)]
      StartRandomMatching = 21,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CancelRandomMatching", Value=22)]
      CancelRandomMatching = 22,
            
      [global::ProtoBuf.ProtoEnum(Name=@"PersonalMatching", Value=23)]
      PersonalMatching = 23,
            
      [global::ProtoBuf.ProtoEnum(Name=@"PersonalCancelMatching", Value=24)]
      PersonalCancelMatching = 24,
            
      [global::ProtoBuf.ProtoEnum(Name=@"LeaveLivePage", Value=25)]
      LeaveLivePage = 25,
            
      [global::ProtoBuf.ProtoEnum(Name=@"GetKillRank", Value=26)]
      GetKillRank = 26,
            
      [global::ProtoBuf.ProtoEnum(Name=@"GetWinRank", Value=27)]
      GetWinRank = 27,
            
      [global::ProtoBuf.ProtoEnum(Name=@"GetScoreRank", Value=28)]
      GetScoreRank = 28,
            
      [global::ProtoBuf.ProtoEnum(Name=@"GetGroupScoreRank", Value=29)]
      GetGroupScoreRank = 29,
            
      [global::ProtoBuf.ProtoEnum(Name=@"InPrepareArea", Value=30)]
      InPrepareArea = 30,
            
      [global::ProtoBuf.ProtoEnum(Name=@"GetNewestScore", Value=31)]
      GetNewestScore = 31,
            
      [global::ProtoBuf.ProtoEnum(Name=@"GetFightInfoInScene", Value=32)]
      GetFightInfoInScene = 32,
      [global::ProtoBuf.ProtoEnum(Name=@"GC_CANCEL_QUEUE", Value=48)]
      GC_CANCEL_QUEUE = 48,
      [global::ProtoBuf.ProtoEnum(Name=@"GC_CANCEL_RANDOM", Value=49)]
      GC_CANCEL_RANDOM = 49,
      [global::ProtoBuf.ProtoEnum(Name=@"GC_RANDOM_CHALLENGE", Value=50)]
      GC_RANDOM_CHALLENGE = 50,
      [global::ProtoBuf.ProtoEnum(Name=@"GET_MIX_RANK_LIST", Value=51)]
      GET_MIX_RANK_LIST = 51,
      [global::ProtoBuf.ProtoEnum(Name=@"PREPARED_FINISH", Value=56)]
      PREPARED_FINISH = 56,
      [global::ProtoBuf.ProtoEnum(Name=@"REQ_TYPE_GROUP_SCORE_ON_PREPARE_DATA", Value=57)]
      REQ_TYPE_GROUP_SCORE_ON_PREPARE_DATA = 57,
      [global::ProtoBuf.ProtoEnum(Name=@"_E_GC_GET_GROUPSCORE_RANK", Value=60)]
      _E_GC_GET_GROUPSCORE_RANK = 60,
      [global::ProtoBuf.ProtoEnum(Name=@"_E_GC_GET_KILLNUM_RANK", Value=61)]
      _E_GC_GET_KILLNUM_RANK = 61,
      [global::ProtoBuf.ProtoEnum(Name=@"_E_GC_GET_PERSONSCORE_RANK", Value=62)]
      _E_GC_GET_PERSONSCORE_RANK = 62,
      [global::ProtoBuf.ProtoEnum(Name=@"_E_GC_GET_WINCOUNT_RANK", Value=63)]
      _E_GC_GET_WINCOUNT_RANK = 63,
    }
    
    /// <summary>
    /// SUCCESS = 1, so default(GCResultType), which is 0, is neither success nor a named error.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GCResultType")]
    public enum GCResultType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=1)]
      SUCCESS = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DATA_ERROR", Value=2)]
      DATA_ERROR = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"COIN_NOT_ENOUGH", Value=3)]
      COIN_NOT_ENOUGH = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"NO_SAME_SCENE", Value=4)]
      NO_SAME_SCENE = 4,
      [global::ProtoBuf.ProtoEnum(Name=@"GC_SUCCESS", Value=9)]
      GC_SUCCESS = 9,
      [global::ProtoBuf.ProtoEnum(Name=@"_E_GC_SUCCESS", Value=11)]
      _E_GC_SUCCESS = 11,
    }
    
    /// <summary>
    /// Status values run from 1 to 5 and 0 names no status.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TeamStatusType")]
    public enum TeamStatusType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"Kicked", Value=1)]
      Kicked = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BecomeLeader", Value=2)]
      BecomeLeader = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CanMatch", Value=3)]
      CanMatch = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"StartMatch", Value=4)]
      StartMatch = 4,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CancelMatch", Value=5)]
      CancelMatch = 5,
    }
    
}
