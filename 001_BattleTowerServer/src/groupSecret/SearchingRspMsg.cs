namespace groupSecret
{
  /// <summary>
  /// Reply to searching for an enemy mine; the mine found comes by the sync data.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SearchingRspMsg")]
  public partial class SearchingRspMsg : global::ProtoBuf.IExtensible
  {
    public SearchingRspMsg() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
