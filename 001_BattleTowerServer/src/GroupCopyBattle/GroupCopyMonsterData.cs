/*
 * Wraps a single repeated string field, monsterData, as a protobuf message used by both the battle
 * request and the battle response.
 */
namespace GroupCopyBattle
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GroupCopyMonsterData")]
  public partial class GroupCopyMonsterData : global::ProtoBuf.IExtensible
  {
    public GroupCopyMonsterData() {}

    /// <summary>
    /// Each string is its own field 1 entry. The list is never null, is kept in place, and decoding
    /// appends to it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _monsterData = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(1, Name=@"monsterData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> monsterData
    {
      get { return _monsterData; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
