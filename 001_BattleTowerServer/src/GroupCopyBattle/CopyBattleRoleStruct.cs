/*
 * Describes one role in a group copy battle as a protobuf message with five optional fields:
 * leftTime as an int, and roleID, roleIcon, roleName and state as strings. Each uses a nullable
 * backing field, so absence survives a round trip, and reading an absent field gives 0 or "". The
 * Specified, ShouldSerialize and Reset members report, drive and clear that presence.
 * GroupCopyBattleComRspMsg carries one of these as battleRole.
 */
namespace GroupCopyBattle
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CopyBattleRoleStruct")]
  public partial class CopyBattleRoleStruct : global::ProtoBuf.IExtensible
  {
    public CopyBattleRoleStruct() {}

    /// <summary>
    /// Null until assigned or decoded. leftTime reads 0 while absent, which is the same number an
    /// explicit 0 gives, so check leftTimeSpecified.
    /// </summary>
    private int? _leftTime;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"leftTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int leftTime
    {
      get { return _leftTime ?? default(int); }
      set { _leftTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool leftTimeSpecified
    {
      get { return _leftTime != null; }
      // Example: on a fresh instance, leftTimeSpecified = true stores 0 and the field is then
      // encoded; setting it false again restores null.
      set { if (value == (_leftTime == null)) _leftTime = value ? this.leftTime : (int?)null; }
    }
    /// <summary>
    /// Named to match the field so the serializer finds it; returning false keeps tag 1 out of the
    /// output.
    /// </summary>
    private bool ShouldSerializeleftTime() { return leftTimeSpecified; }
    private void ResetleftTime() { leftTimeSpecified = false; }

    private string _roleID;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"roleID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string roleID
    {
      get { return _roleID ?? ""; }
      set { _roleID = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleIDSpecified
    {
      get { return _roleID != null; }
      set { if (value == (_roleID == null)) _roleID = value ? this.roleID : (string)null; }
    }
    private bool ShouldSerializeroleID() { return roleIDSpecified; }
    private void ResetroleID() { roleIDSpecified = false; }

    private string _roleIcon;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"roleIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string roleIcon
    {
      get { return _roleIcon ?? ""; }
      set { _roleIcon = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleIconSpecified
    {
      get { return _roleIcon != null; }
      set { if (value == (_roleIcon == null)) _roleIcon = value ? this.roleIcon : (string)null; }
    }
    private bool ShouldSerializeroleIcon() { return roleIconSpecified; }
    private void ResetroleIcon() { roleIconSpecified = false; }

    private string _roleName;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"roleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string roleName
    {
      get { return _roleName ?? ""; }
      set { _roleName = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleNameSpecified
    {
      get { return _roleName != null; }
      set { if (value == (_roleName == null)) _roleName = value ? this.roleName : (string)null; }
    }
    private bool ShouldSerializeroleName() { return roleNameSpecified; }
    private void ResetroleName() { roleNameSpecified = false; }

    /// <summary>
    /// state is a free string, not an enum. Any text, including "", is written once set, and only
    /// null is treated as absent.
    /// </summary>
    private string _state;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string state
    {
      get { return _state ?? ""; }
      set { _state = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool stateSpecified
    {
      get { return _state != null; }
      set { if (value == (_state == null)) _state = value ? this.state : (string)null; }
    }
    private bool ShouldSerializestate() { return stateSpecified; }
    private void Resetstate() { stateSpecified = false; }

    /// <summary>
    /// Holds fields whose numbers this class does not declare and keeps them across decode and
    /// encode. The Extensible helper creates it only when createIfMissing is true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
