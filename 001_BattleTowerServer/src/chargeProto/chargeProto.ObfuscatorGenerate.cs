using System;
using ProtoBuf;

namespace chargeProto
{
    /// <summary>
    /// There are seven request kinds, numbered 1 to 7 with no gaps. The numbers are what go on the
    /// wire, so append new kinds and never reuse one.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RequestType")]
    public enum RequestType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"Charge", Value=1)]
      Charge = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"FirstChargeReward", Value=2)]
      FirstChargeReward = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BuyVipGift", Value=3)]
      BuyVipGift = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"TimeCard", Value=4)]
      TimeCard = 4,
            
      /// <summary>
      /// The friend month card pair is 5 to read and 6 to send.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"GetFriendMonthCardInfo", Value=5)]
      GetFriendMonthCardInfo = 5,
            
      [global::ProtoBuf.ProtoEnum(Name=@"SendFriendMonthCard", Value=6)]
      SendFriendMonthCard = 6,
            
      [global::ProtoBuf.ProtoEnum(Name=@"GetChargeCfg", Value=7)]
      GetChargeCfg = 7,
      [global::ProtoBuf.ProtoEnum(Name=@"COLLECT_VIP_LEVEL_GIFTS", Value=8)]
      COLLECT_VIP_LEVEL_GIFTS = 8,
      [global::ProtoBuf.ProtoEnum(Name=@"GET_ALL_CONFIG", Value=9)]
      GET_ALL_CONFIG = 9,
      [global::ProtoBuf.ProtoEnum(Name=@"GainFirstRewardReq", Value=11)]
      GainFirstRewardReq = 11,
    }
    
}
