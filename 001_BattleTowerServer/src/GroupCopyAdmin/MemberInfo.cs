/*
 * Describes one group member as a protobuf message of seven optional fields: a flag, damage, head
 * icon and box, level, name and id. Every field keeps a nullable backing value, so the message can
 * tell "never set" from "set to zero or empty". The Specified properties expose that state, and
 * the ShouldSerialize and Reset pairs let the serializer skip absent fields and clear them. The
 * lists in MemberDamageInfo hold these entries.
 */
namespace GroupCopyAdmin
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MemberInfo")]
  public partial class MemberInfo : global::ProtoBuf.IExtensible
  {
    public MemberInfo() {}

    /// <summary>
    /// Null means canDist was never set. The getter then reads false, the same as an explicit
    /// false, so use canDistSpecified to tell the two apart.
    /// </summary>
    private bool? _canDist;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"canDist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool canDist
    {
      get { return _canDist ?? default(bool); }
      set { _canDist = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool canDistSpecified
    {
      get { return _canDist != null; }
      // Changes presence only when value disagrees with the current state. Setting true on an
      // unset field stores the getter's default (false here), setting false on a set field clears
      // it to null, and any other call does nothing.
      set { if (value == (_canDist == null)) _canDist = value ? this.canDist : (bool?)null; }
    }
    /// <summary>
    /// The serializer finds this method by naming convention and writes the field only while it is
    /// present; Reset clears it back to absent.
    /// </summary>
    private bool ShouldSerializecanDist() { return canDistSpecified; }
    private void ResetcanDist() { canDistSpecified = false; }

    private int? _damage;
    /// <summary>
    /// TwosComplement writes a plain varint, so a negative damage costs ten bytes on the wire.
    /// Assigning 0 still marks the field present and writes 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int damage
    {
      get { return _damage ?? default(int); }
      set { _damage = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool damageSpecified
    {
      get { return _damage != null; }
      set { if (value == (_damage == null)) _damage = value ? this.damage : (int?)null; }
    }
    private bool ShouldSerializedamage() { return damageSpecified; }
    private void Resetdamage() { damageSpecified = false; }

    private string _headIcon;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"headIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string headIcon
    {
      // An unset headIcon reads as "". Assigning null makes it unset again, so headIconSpecified
      // goes back to false.
      get { return _headIcon ?? ""; }
      set { _headIcon = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool headIconSpecified
    {
      get { return _headIcon != null; }
      set { if (value == (_headIcon == null)) _headIcon = value ? this.headIcon : (string)null; }
    }
    private bool ShouldSerializeheadIcon() { return headIconSpecified; }
    private void ResetheadIcon() { headIconSpecified = false; }

    private string _headbox;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"headbox", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string headbox
    {
      get { return _headbox ?? ""; }
      set { _headbox = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool headboxSpecified
    {
      get { return _headbox != null; }
      set { if (value == (_headbox == null)) _headbox = value ? this.headbox : (string)null; }
    }
    private bool ShouldSerializeheadbox() { return headboxSpecified; }
    private void Resetheadbox() { headboxSpecified = false; }

    /// <summary>
    /// Uses the same nullable pattern as damage. An lv of 0 read from a message without field 5
    /// cannot be told from a sent 0 unless lvSpecified is checked.
    /// </summary>
    private int? _lv;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int lv
    {
      get { return _lv ?? default(int); }
      set { _lv = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool lvSpecified
    {
      get { return _lv != null; }
      set { if (value == (_lv == null)) _lv = value ? this.lv : (int?)null; }
    }
    private bool ShouldSerializelv() { return lvSpecified; }
    private void Resetlv() { lvSpecified = false; }

    private string _roleName;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"roleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
    /// useID is a string field, number 7. Like the other strings, its Specified flag is simply
    /// whether the backing field is non-null.
    /// </summary>
    private string _useID;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"useID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string useID
    {
      get { return _useID ?? ""; }
      set { _useID = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool useIDSpecified
    {
      get { return _useID != null; }
      set { if (value == (_useID == null)) _useID = value ? this.useID : (string)null; }
    }
    private bool ShouldSerializeuseID() { return useIDSpecified; }
    private void ResetuseID() { useIDSpecified = false; }

    /// <summary>
    /// Storage for field numbers this class does not declare, so unrecognised fields read in are
    /// kept and written back out.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
