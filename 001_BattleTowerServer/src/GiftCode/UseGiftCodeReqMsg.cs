namespace GiftCode
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UseGiftCodeReqMsg")]
  public partial class UseGiftCodeReqMsg : global::ProtoBuf.IExtensible
  {
    public UseGiftCodeReqMsg() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
