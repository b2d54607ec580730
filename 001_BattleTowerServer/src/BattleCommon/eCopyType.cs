namespace BattleCommon
{
  [global::ProtoBuf.ProtoContract(Name=@"eCopyType")]
  public enum eCopyType
  {
    [global::ProtoBuf.ProtoEnum(Name=@"ARMY_COPY_BOSS_BAD", Value=1)]
    ARMY_COPY_BOSS_BAD = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"COPY_LEVEL_BATTLETOWER", Value=2)]
    COPY_LEVEL_BATTLETOWER = 2,
  }
}
