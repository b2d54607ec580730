namespace groupSecret
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CreateGroupSecretReqMsg")]
  public partial class CreateGroupSecretReqMsg : global::ProtoBuf.IExtensible
  {
    public CreateGroupSecretReqMsg() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
