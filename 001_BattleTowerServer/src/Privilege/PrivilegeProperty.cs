namespace Privilege
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PrivilegeProperty")]
  public partial class PrivilegeProperty : global::ProtoBuf.IExtensible
  {
    public PrivilegeProperty() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
