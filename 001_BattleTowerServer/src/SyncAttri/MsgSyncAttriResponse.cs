/*
 * Attribute sync response: an optional roleId string under tag 1 and a repeated list of
 * TagAttriData under tag 2.
 */
namespace SyncAttri
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgSyncAttriResponse")]
  public partial class MsgSyncAttriResponse : global::ProtoBuf.IExtensible
  {
    public MsgSyncAttriResponse() {}

    private string _roleId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string roleId
    {
      get { return _roleId ?? ""; }
      set { _roleId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleIdSpecified
    {
      get { return _roleId != null; }
      // Turning this on while roleId is unset stores "", so an empty roleId is sent.
      set { if (value == (_roleId == null)) _roleId = value ? this.roleId : (string)null; }
    }
    private bool ShouldSerializeroleId() { return roleIdSpecified; }
    private void ResetroleId() { roleIdSpecified = false; }

    /// <summary>
    /// The list is created once with the object and has no setter, so decoding appends each
    /// received TagAttriData and a reused instance must be cleared first. Each entry is a nested
    /// message written as its own tag-2 item.
    /// </summary>
    private readonly global::System.Collections.Generic.List<SyncAttri.TagAttriData> _syncDatas = new global::System.Collections.Generic.List<SyncAttri.TagAttriData>();
    [global::ProtoBuf.ProtoMember(2, Name=@"syncDatas", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<SyncAttri.TagAttriData> syncDatas
    {
      get { return _syncDatas; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
