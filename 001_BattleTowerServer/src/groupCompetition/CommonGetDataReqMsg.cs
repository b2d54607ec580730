namespace groupCompetition
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CommonGetDataReqMsg")]
  public partial class CommonGetDataReqMsg : global::ProtoBuf.IExtensible
  {
    public CommonGetDataReqMsg() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
