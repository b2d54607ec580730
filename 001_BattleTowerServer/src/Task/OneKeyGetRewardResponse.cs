namespace Task
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OneKeyGetRewardResponse")]
  public partial class OneKeyGetRewardResponse : global::ProtoBuf.IExtensible
  {
    public OneKeyGetRewardResponse() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
