/*
 * Defines a protobuf-net message that carries a role id, a remaining count, a remaining time and a
 * list of skill records. Each scalar field keeps a nullable backing value, so "never set" can be
 * told apart from a zero or empty value. The Specified, ShouldSerialize and Reset members read and
 * change only that null state. Unknown fields read from the wire are kept in a lazily created
 * extension object.
 */
namespace SyncSkill
{
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgSyncSkillResponse")]
  public class MsgSyncSkillResponse : global::ProtoBuf.IExtensible
  {
    private string _roleId;
    /// <summary>
    /// Null means the field is absent: the getter then returns 0, and ShouldSerializeremianCount
    /// makes the field be skipped on write.
    /// </summary>
    private int? _remianCount;
    private long? _remainTime;
    private readonly global::System.Collections.Generic.List<global::SyncSkill.TagSkillRecord> _syncDatas = new global::System.Collections.Generic.List<global::SyncSkill.TagSkillRecord>();
    private global::ProtoBuf.IExtension extensionObject;
    public MsgSyncSkillResponse() {}

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string roleId
    {
      get { return _roleId ?? string.Empty; }
      set { _roleId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleIdSpecified
    {
      get { return _roleId != null; }
      // Setting true on an unset field stores the getter's fallback, so _roleId becomes an empty
      // string and is then written; setting false clears it to null; setting the state it already
      // has changes nothing.
      set { if (value == (_roleId == null)) _roleId = value ? this.roleId : (string)null; }
    }
    /// <summary>
    /// protobuf-net calls this by naming pattern before writing field 1, so assigning roleId, even
    /// an empty string, is enough to put it on the wire.
    /// </summary>
    private bool ShouldSerializeroleId() { return roleIdSpecified; }
    private void ResetroleId() { roleIdSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"remianCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int remianCount
    {
      get { return _remianCount ?? default(int); }
      set { _remianCount = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool remianCountSpecified
    {
      get { return _remianCount != null; }
      set { if (value == (_remianCount == null)) _remianCount = value ? this.remianCount : (int?)null; }
    }
    private bool ShouldSerializeremianCount() { return remianCountSpecified; }
    private void ResetremianCount() { remianCountSpecified = false; }

    /// <summary>
    /// Field 3 is a 64-bit varint, so a negative remainTime is written as ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"remainTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long remainTime
    {
      get { return _remainTime ?? default(long); }
      set { _remainTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool remainTimeSpecified
    {
      get { return _remainTime != null; }
      set { if (value == (_remainTime == null)) _remainTime = value ? this.remainTime : (long?)null; }
    }
    private bool ShouldSerializeremainTime() { return remainTimeSpecified; }
    private void ResetremainTime() { remainTimeSpecified = false; }

    /// <summary>
    /// The list is readonly and never null; deserialization appends records to it, so callers fill
    /// it with Add rather than replacing it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"syncDatas", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::SyncSkill.TagSkillRecord> syncDatas
    {
      get { return _syncDatas; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
