/*
 * Holds a protobuf-net reply with one string id under tag 1.
 */
namespace groupSecret
{
  /// <summary>
  /// Reply to asking about the mine an invitation names: that mine's id.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetInviteSecretInfoRspMsg")]
  public partial class GetInviteSecretInfoRspMsg : global::ProtoBuf.IExtensible
  {
    public GetInviteSecretInfoRspMsg() {}

    /// <summary>
    /// Declared without idSpecified or ShouldSerializeid, so the getter's empty-string fallback is
    /// all a reader gets when no id was sent.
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
