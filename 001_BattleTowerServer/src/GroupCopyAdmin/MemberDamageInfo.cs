/*
 * Holds two repeated lists of MemberInfo entries, applyRoleList and unApplyRoleList, encoded as
 * protobuf fields 1 and 2; the message carries no other data.
 */
namespace GroupCopyAdmin
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MemberDamageInfo")]
  public partial class MemberDamageInfo : global::ProtoBuf.IExtensible
  {
    public MemberDamageInfo() {}

    /// <summary>
    /// The list is created once and exposed without a setter, so callers fill it in place. It is
    /// never null, and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GroupCopyAdmin.MemberInfo> _applyRoleList = new global::System.Collections.Generic.List<GroupCopyAdmin.MemberInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"applyRoleList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GroupCopyAdmin.MemberInfo> applyRoleList
    {
      get { return _applyRoleList; }
    }

    private readonly global::System.Collections.Generic.List<GroupCopyAdmin.MemberInfo> _unApplyRoleList = new global::System.Collections.Generic.List<GroupCopyAdmin.MemberInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"unApplyRoleList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GroupCopyAdmin.MemberInfo> unApplyRoleList
    {
      get { return _unApplyRoleList; }
    }

    /// <summary>
    /// Keeps fields with unrecognised numbers read from the wire so they are written back when the
    /// message is encoded again. It is created only when asked for with createIfMissing.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
