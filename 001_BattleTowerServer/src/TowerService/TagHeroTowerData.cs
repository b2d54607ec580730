/*
 * Defines an empty protobuf-net message; with no declared members, any fields it receives land in
 * the extension object and are kept for re-serialization.
 */
namespace TowerService
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TagHeroTowerData")]
  public partial class TagHeroTowerData : global::ProtoBuf.IExtensible
  {
    public TagHeroTowerData() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
