/*
 * Request message for a group copy battle. It carries level and version strings, a RequestType,
 * and two nested messages: GroupCopyMonsterData and a HeroList. Scalar and enum fields use
 * nullable backing fields with Specified flags, while the nested messages are plain references
 * whose presence is simply being non-null. Field numbers run from 1 to 5 but are declared out of
 * order, with heros (5) before reqType (3).
 */
namespace GroupCopyBattle
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GroupCopyBattleComReqMsg")]
  public partial class GroupCopyBattleComReqMsg : global::ProtoBuf.IExtensible
  {
    public GroupCopyBattleComReqMsg() {}

    private string _level;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string level
    {
      get { return _level ?? ""; }
      set { _level = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool levelSpecified
    {
      get { return _level != null; }
      set { if (value == (_level == null)) _level = value ? this.level : (string)null; }
    }
    private bool ShouldSerializelevel() { return levelSpecified; }
    private void Resetlevel() { levelSpecified = false; }

    /// <summary>
    /// Nested message fields have no Specified flag. Null, the DefaultValue, means absent and
    /// nothing is written, and the getter returns null rather than an empty instance.
    /// </summary>
    private GroupCopyBattle.GroupCopyMonsterData _mData = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GroupCopyBattle.GroupCopyMonsterData mData
    {
      get { return _mData; }
      set { _mData = value; }
    }

    /// <summary>
    /// Tag 5, though declared fourth. The encoder orders fields by tag, so moving this declaration
    /// changes nothing, but renumbering would break decoding.
    /// </summary>
    private GroupCopyBattle.HeroList _heros = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"heros", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GroupCopyBattle.HeroList heros
    {
      get { return _heros; }
      set { _heros = value; }
    }

    private GroupCopyBattle.RequestType? _reqType;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"reqType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public GroupCopyBattle.RequestType reqType
    {
      // An absent reqType reads as the enum's zero value, default(RequestType), which cannot be
      // told from an explicit zero without checking reqTypeSpecified.
      get { return _reqType ?? default(GroupCopyBattle.RequestType); }
      set { _reqType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool reqTypeSpecified
    {
      get { return _reqType != null; }
      set { if (value == (_reqType == null)) _reqType = value ? this.reqType : (GroupCopyBattle.RequestType?)null; }
    }
    private bool ShouldSerializereqType() { return reqTypeSpecified; }
    private void ResetreqType() { reqTypeSpecified = false; }

    /// <summary>
    /// version is an optional string like level: it reads "" when unset and is written only when
    /// non-null.
    /// </summary>
    private string _version;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string version
    {
      get { return _version ?? ""; }
      set { _version = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool versionSpecified
    {
      get { return _version != null; }
      set { if (value == (_version == null)) _version = value ? this.version : (string)null; }
    }
    private bool ShouldSerializeversion() { return versionSpecified; }
    private void Resetversion() { versionSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
