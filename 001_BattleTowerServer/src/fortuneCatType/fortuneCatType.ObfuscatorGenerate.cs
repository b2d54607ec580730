/*
 * Numbers this feature's protobuf request kinds from 1 to 4. The attribute Value and the C#
 * constant agree for every member, so either can be used in code.
 */
using System;
using ProtoBuf;

namespace fortuneCatType
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RequestType")]
    public enum RequestType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"GET_GOLD", Value=1)]
      GET_GOLD = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"VIEW_OTHER_PLAYER", Value=2)]
      VIEW_OTHER_PLAYER = 2,
      [global::ProtoBuf.ProtoEnum(Name=@"ActivityGetRecord", Value=3)]
      ActivityGetRecord = 3,
      [global::ProtoBuf.ProtoEnum(Name=@"ActivityRollMoney", Value=4)]
      ActivityRollMoney = 4,
    }
    
}
