/*
 * Declares the protobuf-net request kinds for the daily gift. InfoMsg is 0, so an unset field asks
 * for info.
 */
using ProtoBuf;
namespace DailyGif
{
  [global::ProtoBuf.ProtoContract(Name=@"EType")]
  public enum EType
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"InfoMsg", Value=0)]
    InfoMsg = 0,
    
    [global::ProtoBuf.ProtoEnum(Name=@"GetGif", Value=1)]
    GetGif = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"eGT_INQUIRY", Value=2)]
    eGT_INQUIRY = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"eGT_QUIRY", Value=3)]
    eGT_QUIRY = 3,
  }
  
}
