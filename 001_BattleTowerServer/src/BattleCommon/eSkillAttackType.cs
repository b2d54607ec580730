/*
 * Gives Spirit the value 1 in code and on the protobuf wire.
 */
namespace BattleCommon
{
  [global::ProtoBuf.ProtoContract(Name=@"eSkillAttackType")]
  public enum eSkillAttackType
  {
    [global::ProtoBuf.ProtoEnum(Name=@"Spirit", Value=1)]
    Spirit = 1,
  }
}
