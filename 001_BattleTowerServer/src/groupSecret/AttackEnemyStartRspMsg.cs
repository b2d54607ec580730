/*
 * A protobuf-net message with one optional string field, number 1, that keeps any undeclared
 * fields it reads in an extension object.
 */
namespace groupSecret
{
  /// <summary>
  /// Reply to starting an attack on an enemy mine: the defenders' army as JSON.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AttackEnemyStartRspMsg")]
  public partial class AttackEnemyStartRspMsg : global::ProtoBuf.IExtensible
  {
    public AttackEnemyStartRspMsg() {}

    private string _armyInfo;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"armyInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string armyInfo
    {
      // An unset field, or one set to null, reads as an empty string, while the stored field stays
      // null.
      get { return _armyInfo ?? ""; }
      set { _armyInfo = value; }
    }

    /// <summary>
    /// Protobuf-net creates this only when asked with createIfMissing.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
