/*
 * Defines the one request code this activity's protobuf messages carry, TAKE_GIFT with wire number
 * 1.
 */
using System;
using ProtoBuf;

namespace activityExchange
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RequestType")]
    public enum RequestType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"TAKE_GIFT", Value=1)]
      TAKE_GIFT = 1,
    }
    
}
