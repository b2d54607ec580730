namespace groupproto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TransferGroupLeaderPostReqMsg")]
  public partial class TransferGroupLeaderPostReqMsg : global::ProtoBuf.IExtensible
  {
    public TransferGroupLeaderPostReqMsg() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
