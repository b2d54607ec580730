/*
 * Declares the protobuf-net trial kinds and the trial result code. eTrialType starts at 0, so an
 * unset field is TRIAL_TYPE_TRIAL, and it skips 3.
 */
using ProtoBuf;
namespace CopyTrialService
{
  [global::ProtoBuf.ProtoContract(Name=@"eTrialType")]
  public enum eTrialType
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"TRIAL_TYPE_TRIAL", Value=0)]
    TRIAL_TYPE_TRIAL = 0,
    
    [global::ProtoBuf.ProtoEnum(Name=@"TRIAL_TYPE_CELESTIAL", Value=1)]
    TRIAL_TYPE_CELESTIAL = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"TRIAL_RESET_COUNT", Value=2)]
    TRIAL_RESET_COUNT = 2,
    
    /// <summary>
    /// TRAIL_VALLEY keeps the spelling it has here in both the member and the attribute name.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"TRAIL_VALLEY", Value=4)]
    TRAIL_VALLEY = 4
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"eTrialResultType")]
  public enum eTrialResultType
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=1)]
    SUCCESS = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"FAIL", Value=2)]
    FAIL = 2
  }
  
}
