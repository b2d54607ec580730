/*
 * Declares the protobuf-net request kinds for daily activity, listing tasks or finishing one, and
 * the result code. Task_List is 0, so an unset request kind means listing.
 */
using ProtoBuf;
namespace DailyActivityService
{
  [global::ProtoBuf.ProtoContract(Name=@"EDailyActivityRequestType")]
  public enum EDailyActivityRequestType
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"Task_List", Value=0)]
    Task_List = 0,
    
    [global::ProtoBuf.ProtoEnum(Name=@"Task_Finish", Value=1)]
    Task_Finish = 1
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"eDailyActivityResultType")]
  public enum eDailyActivityResultType
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=1)]
    SUCCESS = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"FAIL", Value=2)]
    FAIL = 2
  }
  
}
