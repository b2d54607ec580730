/*
 * Holds one hero's data as a protobuf-net message with six optional fields, tags 1 to 6, made of
 * three ints and three strings, plus a store for unknown fields. Presence lives in nullable
 * backing fields. Setters mark a field present, getters report absent as 0 or "", and each
 * Specified flag reads or changes presence for callers and, through ShouldSerialize, for the
 * serializer.
 */
namespace ArenaService
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HeroData")]
  public partial class HeroData : global::ProtoBuf.IExtensible
  {
    public HeroData() {}

    /// <summary>
    /// Null means fighting is absent, and the getter turns that into 0. fightingSpecified is the
    /// public way to tell it apart from a real zero.
    /// </summary>
    private int? _fighting;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"fighting", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int fighting
    {
      get { return _fighting ?? default(int); }
      set { _fighting = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool fightingSpecified
    {
      get { return _fighting != null; }
      // Changing the flag to true materialises the default, so an unset fighting becomes 0 and
      // gets written. Changing it to false clears a stored value such as 1200 back to null.
      set { if (value == (_fighting == null)) _fighting = value ? this.fighting : (int?)null; }
    }
    private bool ShouldSerializefighting() { return fightingSpecified; }
    private void Resetfighting() { fightingSpecified = false; }

    /// <summary>
    /// heroId, qualityId and templeteId are strings even though they are named as ids, so "" rather
    /// than 0 is their absent reading.
    /// </summary>
    private string _heroId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string heroId
    {
      get { return _heroId ?? ""; }
      set { _heroId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool heroIdSpecified
    {
      get { return _heroId != null; }
      // The (string)null cast gives the conditional a common type. Assigning heroId = null
      // directly has the same effect as setting the flag false.
      set { if (value == (_heroId == null)) _heroId = value ? this.heroId : (string)null; }
    }
    private bool ShouldSerializeheroId() { return heroIdSpecified; }
    private void ResetheroId() { heroIdSpecified = false; }

    private int? _level;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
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

    private string _qualityId;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"qualityId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string qualityId
    {
      get { return _qualityId ?? ""; }
      set { _qualityId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool qualityIdSpecified
    {
      get { return _qualityId != null; }
      set { if (value == (_qualityId == null)) _qualityId = value ? this.qualityId : (string)null; }
    }
    private bool ShouldSerializequalityId() { return qualityIdSpecified; }
    private void ResetqualityId() { qualityIdSpecified = false; }

    /// <summary>
    /// starLevel uses TwosComplement, the plain varint encoding, so a negative value would take ten
    /// bytes on the wire.
    /// </summary>
    private int? _starLevel;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"starLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int starLevel
    {
      get { return _starLevel ?? default(int); }
      set { _starLevel = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool starLevelSpecified
    {
      get { return _starLevel != null; }
      set { if (value == (_starLevel == null)) _starLevel = value ? this.starLevel : (int?)null; }
    }
    private bool ShouldSerializestarLevel() { return starLevelSpecified; }
    private void ResetstarLevel() { starLevelSpecified = false; }

    private string _templeteId;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"templeteId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string templeteId
    {
      get { return _templeteId ?? ""; }
      set { _templeteId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool templeteIdSpecified
    {
      get { return _templeteId != null; }
      set { if (value == (_templeteId == null)) _templeteId = value ? this.templeteId : (string)null; }
    }
    private bool ShouldSerializetempleteId() { return templeteIdSpecified; }
    private void ResettempleteId() { templeteIdSpecified = false; }

    /// <summary>
    /// Unknown tags read from the wire are kept here and written back when the hero is serialized
    /// again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
