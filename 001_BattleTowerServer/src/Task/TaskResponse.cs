namespace Task
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TaskResponse")]
  public partial class TaskResponse : global::ProtoBuf.IExtensible
  {
    public TaskResponse() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
