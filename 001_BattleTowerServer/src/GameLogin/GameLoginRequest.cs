namespace GameLogin
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GameLoginRequest")]
  public partial class GameLoginRequest : global::ProtoBuf.IExtensible
  {
    public GameLoginRequest() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
