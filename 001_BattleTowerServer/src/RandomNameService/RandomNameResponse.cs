namespace RandomNameService
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RandomNameResponse")]
  public partial class RandomNameResponse : global::ProtoBuf.IExtensible
  {
    public RandomNameResponse() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
