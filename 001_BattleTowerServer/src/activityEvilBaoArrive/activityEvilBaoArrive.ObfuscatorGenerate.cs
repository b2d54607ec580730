/*
 * Defines the single protobuf request code for this activity, TAKE_GIFT = 1.
 */
using System;
using ProtoBuf;

namespace activityEvilBaoArrive
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RequestType")]
    public enum RequestType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"TAKE_GIFT", Value=1)]
      TAKE_GIFT = 1,
    }
    
}
