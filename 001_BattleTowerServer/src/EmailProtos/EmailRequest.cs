namespace EmailProtos
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EmailRequest")]
  public partial class EmailRequest : global::ProtoBuf.IExtensible
  {
    public EmailRequest() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
