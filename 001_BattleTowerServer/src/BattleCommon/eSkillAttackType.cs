namespace BattleCommon
{
  [global::ProtoBuf.ProtoContract(Name=@"eSkillAttackType")]
  public enum eSkillAttackType
  {
  }
}
