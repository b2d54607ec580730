namespace TaskService
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgTaskRequest")]
  public partial class MsgTaskRequest : global::ProtoBuf.IExtensible
  {
    public MsgTaskRequest() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
