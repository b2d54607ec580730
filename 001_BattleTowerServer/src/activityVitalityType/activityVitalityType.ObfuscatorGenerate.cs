/*
 * Lists the two protobuf request codes for this activity, TAKE_GIFT = 1 and OPEN_BOX = 2; each C#
 * constant equals its wire number.
 */
using System;
using ProtoBuf;

namespace activityVitalityType
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RequestType")]
    public enum RequestType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"TAKE_GIFT", Value=1)]
      TAKE_GIFT = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"OPEN_BOX", Value=2)]
      OPEN_BOX = 2,
    }
    
}
