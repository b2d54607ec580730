namespace EmailProtos
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EmailResponse")]
  public partial class EmailResponse : global::ProtoBuf.IExtensible
  {
    public EmailResponse() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
