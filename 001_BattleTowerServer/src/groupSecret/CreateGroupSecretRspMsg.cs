/*
 * Holds a protobuf-net message with a single string id under tag 1.
 */
namespace groupSecret
{
  /// <summary>
  /// Reply to creating a secret mine: the id of the mine created.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CreateGroupSecretRspMsg")]
  public partial class CreateGroupSecretRspMsg : global::ProtoBuf.IExtensible
  {
    public CreateGroupSecretRspMsg() {}

    /// <summary>
    /// Unlike the request messages, this class declares no idSpecified or ShouldSerializeid, so
    /// through this class an absent id and an empty one both read as an empty string.
    /// </summary>
    private string _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string id
    {
      get { return _id ?? ""; }
      set { _id = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
