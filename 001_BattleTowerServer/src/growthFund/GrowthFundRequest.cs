namespace growthFund
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GrowthFundRequest")]
  public partial class GrowthFundRequest : global::ProtoBuf.IExtensible
  {
    public GrowthFundRequest() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
