/*
 * Declares a protobuf-net message with no fields of its own, so everything read into it is held
 * only in the extension object.
 */
namespace TowerService
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TagTowerEnemyInfo")]
  public partial class TagTowerEnemyInfo : global::ProtoBuf.IExtensible
  {
    public TagTowerEnemyInfo() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
