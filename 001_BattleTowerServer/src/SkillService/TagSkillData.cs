/*
 * Represents one skill entry as a protobuf message, with all fields optional: string ids for the
 * entry, its owner and the skill, integer level, order and extra damage, and a float rate. Every
 * field stores its value in a nullable or reference field so that absence is kept apart from zero
 * or empty. Getters fall back to "" or 0, the Specified properties report and switch presence, and
 * protobuf-net uses the ShouldSerialize methods to write only the present fields. Unknown fields
 * live in an extension object so they are passed through on re-encoding.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;
namespace SkillService
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TagSkillData")]
  public class TagSkillData : global::ProtoBuf.IExtensible
  {
    public TagSkillData() {}
    
    private string _Id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Id
    {
      // Reads "" when absent, so an entry without an Id and one with an empty Id look the same
      // unless IdSpecified is checked.
      get { return _Id ?? string.Empty; }
      set { _Id = value; }
    }

    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool IdSpecified
    {
      get { return _Id != null; }
      // Only changes state when it differs: true on a null Id stores "", and false on a set Id
      // clears it. Repeating the current state does nothing.
      set { if (value == (_Id == null)) _Id = value ? this.Id : null; }
    }
    private void ResetId() { IdSpecified = false; }
    private bool ShouldSerializeId() { return IdSpecified; }
    private string _ownerId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ownerId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string ownerId
    {
      get { return _ownerId ?? string.Empty; }
      set { _ownerId = value; }
    }

    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool ownerIdSpecified
    {
      get { return _ownerId != null; }
      set { if (value == (_ownerId == null)) _ownerId = value ? this.ownerId : null; }
    }
    private void ResetownerId() { ownerIdSpecified = false; }
    private bool ShouldSerializeownerId() { return ownerIdSpecified; }
    private string _skillId;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"skillId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string skillId
    {
      // skillId is a string here, while SkillData in the skill service uses an int skillId.
      get { return _skillId ?? string.Empty; }
      set { _skillId = value; }
    }

    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool skillIdSpecified
    {
      get { return _skillId != null; }
      set { if (value == (_skillId == null)) _skillId = value ? this.skillId : null; }
    }
    private void ResetskillId() { skillIdSpecified = false; }
    private bool ShouldSerializeskillId() { return skillIdSpecified; }
    private int? _level;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      // Reads 0 when absent; setting level = 0 marks it present, so a 0 is sent.
      get { return _level ?? default(int); }
      set { _level = value; }
    }

    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool levelSpecified
    {
      get { return _level != null; }
      set { if (value == (_level == null)) _level = value ? this.level : (int?)null; }
    }
    private bool ShouldSerializelevel() { return levelSpecified; }
    private void Resetlevel() { levelSpecified = false; }

    private int? _order;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int order
    {
      // order behaves the same way: it reads 0 until assigned and becomes present once any value,
      // including 0, is assigned.
      get { return _order ?? default(int); }
      set { _order = value; }
    }

    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool orderSpecified
    {
      get { return _order != null; }
      set { if (value == (_order == null)) _order = value ? this.order : (int?)null; }
    }
    private bool ShouldSerializeorder() { return orderSpecified; }
    private void Resetorder() { orderSpecified = false; }

    private float? _skillRate;
    /// <summary>
    /// FixedSize writes the float as four bytes regardless of its value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"skillRate", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float skillRate
    {
      get { return _skillRate ?? default(float); }
      set { _skillRate = value; }
    }

    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool skillRateSpecified
    {
      get { return _skillRate != null; }
      // Setting true on an absent rate stores 0f and makes it present; false resets it to null.
      set { if (value == (_skillRate == null)) _skillRate = value ? this.skillRate : (float?)null; }
    }
    private bool ShouldSerializeskillRate() { return skillRateSpecified; }
    private void ResetskillRate() { skillRateSpecified = false; }

    private int? _extraDamage;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"extraDamage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int extraDamage
    {
      // Reads 0 when absent; extraDamageSpecified tells a sent 0 from a missing value.
      get { return _extraDamage ?? default(int); }
      set { _extraDamage = value; }
    }

    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool extraDamageSpecified
    {
      get { return _extraDamage != null; }
      set { if (value == (_extraDamage == null)) _extraDamage = value ? this.extraDamage : (int?)null; }
    }
    private bool ShouldSerializeextraDamage() { return extraDamageSpecified; }
    private void ResetextraDamage() { extraDamageSpecified = false; }

    /// <summary>
    /// Created on demand by GetExtensionObject to hold unrecognised tags read from the wire.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
