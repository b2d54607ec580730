namespace groupSecret
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetDefendRecordRewardReqMsg")]
  public partial class GetDefendRecordRewardReqMsg : global::ProtoBuf.IExtensible
  {
    public GetDefendRecordRewardReqMsg() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
