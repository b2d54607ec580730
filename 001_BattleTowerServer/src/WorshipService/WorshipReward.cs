namespace WorshipService
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WorshipReward")]
  public partial class WorshipReward : global::ProtoBuf.IExtensible
  {
    public WorshipReward() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
