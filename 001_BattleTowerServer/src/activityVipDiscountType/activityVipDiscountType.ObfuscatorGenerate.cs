/*
 * Defines the one request code this activity's protobuf messages carry, BUY_ITEM with wire number
 * 1.
 */
using System;
using ProtoBuf;

namespace activityVipDiscountType
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RequestType")]
    public enum RequestType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUY_ITEM", Value=1)]
      BUY_ITEM = 1
    }
    
}
