namespace activityExchange
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActivityCommonRspMsg")]
  public partial class ActivityCommonRspMsg : global::ProtoBuf.IExtensible
  {
    public ActivityCommonRspMsg() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
