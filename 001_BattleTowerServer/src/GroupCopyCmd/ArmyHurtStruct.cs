/*
 * Records one army member's damage entry as a protobuf message: damage and killTime as longs, plus
 * head frame and icon, level and role name. Every field is optional with a nullable backing field,
 * so each getter falls back to 0 or "". The matching Specified property reports whether a value
 * was actually set or decoded, and ShouldSerialize keeps absent fields off the wire.
 */
namespace GroupCopyCmd
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ArmyHurtStruct")]
  public partial class ArmyHurtStruct : global::ProtoBuf.IExtensible
  {
    public ArmyHurtStruct() {}

    /// <summary>
    /// damage is a long here, unlike the int damage in MemberInfo, so values above int.MaxValue
    /// fit. Negative values still encode as ten-byte varints.
    /// </summary>
    private long? _damage;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long damage
    {
      get { return _damage ?? default(long); }
      set { _damage = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool damageSpecified
    {
      get { return _damage != null; }
      // Example: on a fresh instance, damageSpecified = true sets _damage to 0 and writes damage
      // 0; setting it false later removes the field again.
      set { if (value == (_damage == null)) _damage = value ? this.damage : (long?)null; }
    }
    private bool ShouldSerializedamage() { return damageSpecified; }
    private void Resetdamage() { damageSpecified = false; }

    /// <summary>
    /// headFrame and headIcon are independent optional strings. Assigning null makes either one
    /// absent, while "" keeps it present but empty.
    /// </summary>
    private string _headFrame;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"headFrame", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string headFrame
    {
      get { return _headFrame ?? ""; }
      set { _headFrame = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool headFrameSpecified
    {
      get { return _headFrame != null; }
      set { if (value == (_headFrame == null)) _headFrame = value ? this.headFrame : (string)null; }
    }
    private bool ShouldSerializeheadFrame() { return headFrameSpecified; }
    private void ResetheadFrame() { headFrameSpecified = false; }

    private string _headIcon;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"headIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string headIcon
    {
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

    /// <summary>
    /// killTime is a long varint with no unit fixed by this class; an absent value reads as 0.
    /// </summary>
    private long? _killTime;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"killTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long killTime
    {
      get { return _killTime ?? default(long); }
      set { _killTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool killTimeSpecified
    {
      get { return _killTime != null; }
      set { if (value == (_killTime == null)) _killTime = value ? this.killTime : (long?)null; }
    }
    private bool ShouldSerializekillTime() { return killTimeSpecified; }
    private void ResetkillTime() { killTimeSpecified = false; }

    /// <summary>
    /// lv stays an int even though damage and killTime are long.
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
    /// <summary>
    /// These names must match the property exactly, lv here, for the serializer to find
    /// ShouldSerializelv and Resetlv.
    /// </summary>
    private bool ShouldSerializelv() { return lvSpecified; }
    private void Resetlv() { lvSpecified = false; }

    private string _roleName;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"roleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string roleName
    {
      // An absent roleName and an empty one both read "" through the getter; only
      // roleNameSpecified tells them apart.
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
    /// Fields with unrecognised numbers decoded from input are kept here and re-encoded with the
    /// rest.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
