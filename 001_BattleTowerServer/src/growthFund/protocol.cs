#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace growthFund
{

    /// <summary>
    /// Growth fund request codes start at 1, so default(EGrowthFundRequestType), which is 0,
    /// matches no member; a field of this type that is never assigned holds no valid request.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"EGrowthFundRequestType")]
    public enum EGrowthFundRequestType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUY_GROWTH_FUND", Value=1)]
      BUY_GROWTH_FUND = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"GET_GROWTH_FUND_GIFT", Value=2)]
      GET_GROWTH_FUND_GIFT = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"GET_GROWTH_FUND_REWARD", Value=3)]
      GET_GROWTH_FUND_REWARD = 3,
            
      /// <summary>
      /// Only the number is serialized, so renaming a member keeps the wire format, but changing
      /// its Value breaks decoding between peers that were built with different numbers.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"NOTIFY_BOUGHT_COUNT_CHANGE", Value=4)]
      NOTIFY_BOUGHT_COUNT_CHANGE = 4,
    }

    /// <summary>
    /// Any failure maps to the single code FAIL = 2, so this enum cannot say why an operation
    /// failed.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"EGrowthFundResultType")]
    public enum EGrowthFundResultType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=1)]
      SUCCESS = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"FAIL", Value=2)]
      FAIL = 2,
    }

}

namespace limitHeroType
{

    /// <summary>
    /// Shares its simple name with saloonService.RequestType, and both define Click with different
    /// numbers (7 here, 4 there). Code that imports both namespaces must qualify the type to get
    /// the right numbering.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"RequestType")]
    public enum RequestType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"GAMBLE", Value=1)]
      GAMBLE = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"GET_REWARDS", Value=2)]
      GET_REWARDS = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"VIEW_RANK", Value=3)]
      VIEW_RANK = 3,
      /// <summary>
      /// Gamble (4) differs from GAMBLE (1) only in letter case. C# treats them as separate members
      /// with separate wire values, so a switch case on one never matches a message that carries
      /// the other.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"Gamble", Value=4)]
      Gamble = 4,
      [global::ProtoBuf.ProtoEnum(Name=@"RankInfo", Value=5)]
      RankInfo = 5,
      [global::ProtoBuf.ProtoEnum(Name=@"TakeBox", Value=6)]
      TakeBox = 6,
      [global::ProtoBuf.ProtoEnum(Name=@"Click", Value=7)]
      Click = 7,
    }

    /// <summary>
    /// The only enum in this file that starts at 0, so default(GambleType) is SINGLE. A GambleType
    /// field that is never assigned reads as a single gamble, not as an invalid value.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"GambleType")]
    public enum GambleType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"SINGLE", Value=0)]
      SINGLE = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"TEN", Value=1)]
      TEN = 1,
      [global::ProtoBuf.ProtoEnum(Name=@"OnceLimitHero", Value=2)]
      OnceLimitHero = 2,
    }

}

namespace magicSecret
{

    /// <summary>
    /// Magic secret request codes run from 1 to 16 with no gaps, so Enum.IsDefined is true for
    /// every integer in that range.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"msRequestType")]
    public enum msRequestType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"GET_MS_RANK", Value=1)]
      GET_MS_RANK = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ENTER_MS_FIGHT", Value=2)]
      ENTER_MS_FIGHT = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"GET_MS_SINGLE_REWARD", Value=3)]
      GET_MS_SINGLE_REWARD = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"GET_MS_SWEEP_REWARD", Value=4)]
      GET_MS_SWEEP_REWARD = 4,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EXCHANGE_BUFF", Value=5)]
      EXCHANGE_BUFF = 5,
            
      [global::ProtoBuf.ProtoEnum(Name=@"OPEN_REWARD_BOX", Value=6)]
      OPEN_REWARD_BOX = 6,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CHANGE_ARMY", Value=7)]
      CHANGE_ARMY = 7,
            
      [global::ProtoBuf.ProtoEnum(Name=@"GET_SCORE_REWARD", Value=8)]
      GET_SCORE_REWARD = 8,
            
      [global::ProtoBuf.ProtoEnum(Name=@"GET_SELF_MS_RANK", Value=9)]
      GET_SELF_MS_RANK = 9,
            
      [global::ProtoBuf.ProtoEnum(Name=@"GIVE_UP_REWARD_BOX", Value=10)]
      GIVE_UP_REWARD_BOX = 10,
            
      [global::ProtoBuf.ProtoEnum(Name=@"GIVE_UP_BUFF", Value=11)]
      GIVE_UP_BUFF = 11,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SET_BUFF_SELECT_ABLE", Value=12)]
      SET_BUFF_SELECT_ABLE = 12,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SET_BOX_OPEN_ABLE", Value=13)]
      SET_BOX_OPEN_ABLE = 13,
            
      [global::ProtoBuf.ProtoEnum(Name=@"GET_HEROS_FIGHT", Value=14)]
      GET_HEROS_FIGHT = 14,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EXCHANGE_SWEEP_BUFF", Value=15)]
      EXCHANGE_SWEEP_BUFF = 15,
            
      [global::ProtoBuf.ProtoEnum(Name=@"GIVE_UP_SWEEP_BUFF", Value=16)]
      GIVE_UP_SWEEP_BUFF = 16,
    }

    /// <summary>
    /// SUCCESS is 1, as in the other result enums, but the failure numbers belong to this enum
    /// only. DATA_ERROR is 10 here and 2 in teamBattle.TBResultType, so raw integers must not be
    /// compared across namespaces.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"msResultType")]
    public enum msResultType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=1)]
      SUCCESS = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"TIMES_NOT_ENOUGH", Value=2)]
      TIMES_NOT_ENOUGH = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"LOW_LEVEL", Value=3)]
      LOW_LEVEL = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CONDITION_UNREACH", Value=4)]
      CONDITION_UNREACH = 4,
            
      [global::ProtoBuf.ProtoEnum(Name=@"NO_REWARD_CAN_GET", Value=5)]
      NO_REWARD_CAN_GET = 5,
            
      [global::ProtoBuf.ProtoEnum(Name=@"NO_REWARD_BOX", Value=6)]
      NO_REWARD_BOX = 6,
            
      [global::ProtoBuf.ProtoEnum(Name=@"NOT_ENOUGH_GOLD", Value=7)]
      NOT_ENOUGH_GOLD = 7,
            
      [global::ProtoBuf.ProtoEnum(Name=@"NOT_ENOUGH_STAR", Value=8)]
      NOT_ENOUGH_STAR = 8,
            
      [global::ProtoBuf.ProtoEnum(Name=@"NO_EXCHANGE_BUFF", Value=9)]
      NO_EXCHANGE_BUFF = 9,
            
      /// <summary>
      /// The highest result code here, so values 1 to 10 cover every defined outcome; 0 or 11 would
      /// not be named.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"DATA_ERROR", Value=10)]
      DATA_ERROR = 10,
    }

}

namespace saloonService
{

    /// <summary>
    /// Has the same pairs as EGrowthFundResultType (SUCCESS 1, FAIL 2), but it is a distinct type.
    /// Converting between the two needs an explicit cast, even though the numbers line up.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ResultType")]
    public enum ResultType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=1)]
      SUCCESS = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"FAIL", Value=2)]
      FAIL = 2
    }

    /// <summary>
    /// Members use mixed-case names rather than the upper-case style of the other request enums.
    /// The Name given in each attribute is the one that appears in schemas, so it must be kept as
    /// written.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"RequestType")]
    public enum RequestType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"Enter", Value=1)]
      Enter = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"Leave", Value=2)]
      Leave = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"UpdatePosition", Value=3)]
      UpdatePosition = 3,
      [global::ProtoBuf.ProtoEnum(Name=@"Click", Value=4)]
      Click = 4
    }

    /// <summary>
    /// Values run from 1 to 3. The default 0 is not a defined saloon, so a message that leaves this
    /// field at its C# default carries a value with no name.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"SaloonType")]
    public enum SaloonType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"WorldBoss", Value=1)]
      WorldBoss = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"GroupComp", Value=2)]
      GroupComp = 2,
      [global::ProtoBuf.ProtoEnum(Name=@"SaloonTeaHouse", Value=3)]
      SaloonTeaHouse = 3,
    }

}

namespace teamBattle
{

    /// <summary>
    /// Team battle request codes have gaps: 21, 26, 27, 31, 34 and 36 have no member. A loop from 1
    /// to the highest value, 39, or an array indexed by these codes, will meet numbers for which
    /// Enum.IsDefined returns false.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"TBRequestType")]
    public enum TBRequestType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"SYN_TEAM_BATTLE", Value=1)]
      SYN_TEAM_BATTLE = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"NON_SYN_TEAM_BATTLE", Value=2)]
      NON_SYN_TEAM_BATTLE = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SAVE_TEAM_INFO", Value=3)]
      SAVE_TEAM_INFO = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CREATE_TEAM", Value=4)]
      CREATE_TEAM = 4,
            
      [global::ProtoBuf.ProtoEnum(Name=@"JOIN_TEAM", Value=5)]
      JOIN_TEAM = 5,
            
      [global::ProtoBuf.ProtoEnum(Name=@"LEAVE_TEAM", Value=6)]
      LEAVE_TEAM = 6,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ACCEPT_INVITE", Value=7)]
      ACCEPT_INVITE = 7,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SET_TEAM_FREE_JION", Value=8)]
      SET_TEAM_FREE_JION = 8,
            
      [global::ProtoBuf.ProtoEnum(Name=@"KICK_OFF_MEMBER", Value=9)]
      KICK_OFF_MEMBER = 9,
            
      [global::ProtoBuf.ProtoEnum(Name=@"INVITE_PLAYER", Value=10)]
      INVITE_PLAYER = 10,
            
      [global::ProtoBuf.ProtoEnum(Name=@"START_FIGHT", Value=11)]
      START_FIGHT = 11,
            
      [global::ProtoBuf.ProtoEnum(Name=@"INFORM_FIGHT_RESULT", Value=12)]
      INFORM_FIGHT_RESULT = 12,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SCORE_EXCHANGE", Value=13)]
      SCORE_EXCHANGE = 13,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SAVE_MEMBER_POSITION", Value=14)]
      SAVE_MEMBER_POSITION = 14,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUY_TIMES", Value=15)]
      BUY_TIMES = 15,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ADD_ROBOT", Value=16)]
      ADD_ROBOT = 16,
            
      [global::ProtoBuf.ProtoEnum(Name=@"GET_CAN_JION_TEAMS", Value=17)]
      GET_CAN_JION_TEAMS = 17,
            
      [global::ProtoBuf.ProtoEnum(Name=@"JION_TEAM_SINGLE_HARD", Value=18)]
      JION_TEAM_SINGLE_HARD = 18,
            
      [global::ProtoBuf.ProtoEnum(Name=@"JION_TEAM_ALL_HARD", Value=19)]
      JION_TEAM_ALL_HARD = 19,
      [global::ProtoBuf.ProtoEnum(Name=@"AFTER_INTER_BACK", Value=20)]
      AFTER_INTER_BACK = 20,
      /// <summary>
      /// FastEntry takes 22 because 21 is left unassigned, so adding a member at 21 would not shift
      /// any existing value.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"FastEntry", Value=22)]
      FastEntry = 22,
      [global::ProtoBuf.ProtoEnum(Name=@"INIT_VIEW", Value=23)]
      INIT_VIEW = 23,
      [global::ProtoBuf.ProtoEnum(Name=@"INVITE_MSG", Value=24)]
      INVITE_MSG = 24,
      [global::ProtoBuf.ProtoEnum(Name=@"InBattle", Value=25)]
      InBattle = 25,
      [global::ProtoBuf.ProtoEnum(Name=@"MutilTeamEntry", Value=28)]
      MutilTeamEntry = 28,
      [global::ProtoBuf.ProtoEnum(Name=@"RequestTeamList", Value=29)]
      RequestTeamList = 29,
      [global::ProtoBuf.ProtoEnum(Name=@"SaveArmy", Value=30)]
      SaveArmy = 30,
      [global::ProtoBuf.ProtoEnum(Name=@"SaveSelect", Value=32)]
      SaveSelect = 32,
      [global::ProtoBuf.ProtoEnum(Name=@"SingleTeamEntry", Value=33)]
      SingleTeamEntry = 33,
      /// <summary>
      /// Requests from here on keep skipping numbers (35, then 37 to 39). A new member needs an
      /// unused integer, and reusing one of the skipped values is the only way to fill the gaps.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"TBT_Req_Finish", Value=35)]
      TBT_Req_Finish = 35,
      [global::ProtoBuf.ProtoEnum(Name=@"TB_BATTLE_FINISH", Value=37)]
      TB_BATTLE_FINISH = 37,
      [global::ProtoBuf.ProtoEnum(Name=@"TB_QUEST_TEAM_LIST", Value=38)]
      TB_QUEST_TEAM_LIST = 38,
      [global::ProtoBuf.ProtoEnum(Name=@"TeamReqBuyGoods", Value=39)]
      TeamReqBuyGoods = 39,
    }

    /// <summary>
    /// Team battle result codes skip 6, so Enum.IsDefined(typeof(TBResultType), 6) is false even
    /// though 5 and 7 are both defined.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"TBResultType")]
    public enum TBResultType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=1)]
      SUCCESS = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DATA_ERROR", Value=2)]
      DATA_ERROR = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DIAMOND_NOT_ENOUGH", Value=3)]
      DIAMOND_NOT_ENOUGH = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"VIP_NOT_ENOUGH", Value=4)]
      VIP_NOT_ENOUGH = 4,
      [global::ProtoBuf.ProtoEnum(Name=@"NO_TIMES", Value=5)]
      NO_TIMES = 5,
      [global::ProtoBuf.ProtoEnum(Name=@"TEAM_FULL", Value=7)]
      TEAM_FULL = 7,
      /// <summary>
      /// TEAM_NOT_EXIST at 8 is the highest team battle result code. Any larger number read into
      /// this enum keeps its integer value but has no member name.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"TEAM_NOT_EXIST", Value=8)]
      TEAM_NOT_EXIST = 8,
    }

}
#pragma warning restore CS1591, CS0612, CS3021, IDE1006
