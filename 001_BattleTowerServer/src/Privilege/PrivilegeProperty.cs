/*
 * Wraps a repeated list of PrivilegeValue entries under tag 1 and declares nothing else.
 */
namespace Privilege
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PrivilegeProperty")]
  public partial class PrivilegeProperty : global::ProtoBuf.IExtensible
  {
    public PrivilegeProperty() {}

    /// <summary>
    /// Each element is written as its own tag-1 entry, and an empty list writes nothing. Decoding
    /// appends to whatever the list already holds.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Privilege.PrivilegeValue> _kv = new global::System.Collections.Generic.List<Privilege.PrivilegeValue>();
    [global::ProtoBuf.ProtoMember(1, Name=@"kv", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Privilege.PrivilegeValue> kv
    {
      get { return _kv; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
