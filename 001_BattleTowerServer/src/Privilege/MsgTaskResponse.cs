namespace TaskService
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgTaskResponse")]
  public partial class MsgTaskResponse : global::ProtoBuf.IExtensible
  {
    public MsgTaskResponse() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
