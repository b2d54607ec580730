namespace groupCompetition
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CommonGetDataRspMsg")]
  public partial class CommonGetDataRspMsg : global::ProtoBuf.IExtensible
  {
    public CommonGetDataRspMsg() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
