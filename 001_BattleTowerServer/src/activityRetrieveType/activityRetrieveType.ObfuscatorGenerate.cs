/*
 * Defines the one request code this activity's protobuf messages carry, RETRIEVE with wire number
 * 1.
 */
using System;
using ProtoBuf;

namespace activityRetrieveType
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RequestType")]
    public enum RequestType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"RETRIEVE", Value=1)]
      RETRIEVE = 1,
    }
    
}
