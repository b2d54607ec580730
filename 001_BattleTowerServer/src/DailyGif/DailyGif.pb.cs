using ProtoBuf;
namespace DailyGif
{
  /// <summary>
  /// InfoMsg is 0, so an unset EType reads as InfoMsg.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"EType")]
  public enum EType
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"InfoMsg", Value=0)]
    InfoMsg = 0,
    
    [global::ProtoBuf.ProtoEnum(Name=@"GetGif", Value=1)]
    GetGif = 1
  }
  
}
