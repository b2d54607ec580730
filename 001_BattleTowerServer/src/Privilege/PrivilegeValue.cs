namespace Privilege
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PrivilegeValue")]
  public partial class PrivilegeValue : global::ProtoBuf.IExtensible
  {
    public PrivilegeValue() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
