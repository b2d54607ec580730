namespace Task
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OneKeyGetRewardRequest")]
  public partial class OneKeyGetRewardRequest : global::ProtoBuf.IExtensible
  {
    public OneKeyGetRewardRequest() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
