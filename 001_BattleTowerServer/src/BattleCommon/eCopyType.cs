/*
 * Ties both copy types to CopyType constants, so the enum values and their protobuf wire values
 * always agree.
 */
namespace BattleCommon
{
  [global::ProtoBuf.ProtoContract(Name=@"eCopyType")]
  public enum eCopyType
  {
    [global::ProtoBuf.ProtoEnum(Name=@"ARMY_COPY_BOSS_BAD", Value=CopyType.COPY_TYPE_BattleTower_Boss)]
    ARMY_COPY_BOSS_BAD = CopyType.COPY_TYPE_BattleTower_Boss,
    [global::ProtoBuf.ProtoEnum(Name=@"COPY_LEVEL_BATTLETOWER", Value=CopyType.COPY_TYPE_BATTLETOWER)]
    COPY_LEVEL_BATTLETOWER = CopyType.COPY_TYPE_BATTLETOWER,
  }
}
