namespace growthFund
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GrowthFundResponse")]
  public partial class GrowthFundResponse : global::ProtoBuf.IExtensible
  {
    public GrowthFundResponse() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
