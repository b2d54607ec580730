/*
 * Gives Cmd_Arena the value 117 in code and in protobuf messages.
 */
namespace ArenaService
{
  [global::ProtoBuf.ProtoContract(Name=@"eArenaMsgType")]
  public enum eArenaMsgType
  {
    [global::ProtoBuf.ProtoEnum(Name=@"Cmd_Arena", Value=117)]
    Cmd_Arena = 117,
  }
}
