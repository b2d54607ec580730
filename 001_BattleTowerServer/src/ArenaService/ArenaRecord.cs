/*
 * Holds one arena record as a protobuf-net message with twelve optional fields, tags 1 to 12, and
 * a store for unknown fields. Every scalar sits in a nullable backing field whose null marks it
 * absent. The getter substitutes 0 or "", the setter marks the field present, and the Specified
 * flag with its ShouldSerialize and Reset methods lets protobuf-net and callers see and change
 * presence. fashionUsed is the one reference-typed member and is absent when null.
 */
namespace ArenaService
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ArenaRecord")]
  public partial class ArenaRecord : global::ProtoBuf.IExtensible
  {
    public ArenaRecord() {}

    /// <summary>
    /// fashionUsed has no presence flag. A null value is simply not written and reads back as null,
    /// so code using it must handle null.
    /// </summary>
    private FashionService.FashionUsed _fashionUsed = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"fashionUsed", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public FashionService.FashionUsed fashionUsed
    {
      get { return _fashionUsed; }
      set { _fashionUsed = value; }
    }

    private int? _fighting;
    /// <summary>
    /// Tags, not property names, identify fields on the wire. Reordering the members is harmless,
    /// but changing a number breaks reading data encoded with the old one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"fighting", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
      // Setting true on an absent field stores 0 and makes it present, and setting false on a
      // present field resets it to null. Setting the state it already has changes nothing, so
      // fightingSpecified = true keeps a stored 250.
      set { if (value == (_fighting == null)) _fighting = value ? this.fighting : (int?)null; }
    }
    private bool ShouldSerializefighting() { return fightingSpecified; }
    private void Resetfighting() { fightingSpecified = false; }

    private string _headImage;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"headImage", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string headImage
    {
      // An absent headImage and an empty one both read as "", and only headImageSpecified tells
      // them apart.
      get { return _headImage ?? ""; }
      set { _headImage = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool headImageSpecified
    {
      get { return _headImage != null; }
      set { if (value == (_headImage == null)) _headImage = value ? this.headImage : (string)null; }
    }
    /// <summary>
    /// This method must keep the exact member name in its own name to be found by the
    /// ShouldSerialize&lt;member&gt; convention.
    /// </summary>
    private bool ShouldSerializeheadImage() { return headImageSpecified; }
    /// <summary>
    /// Reset leaves headImage absent, the same state as never having assigned it.
    /// </summary>
    private void ResetheadImage() { headImageSpecified = false; }

    private int? _level;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

    private string _name;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name ?? ""; }
      set { _name = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool nameSpecified
    {
      get { return _name != null; }
      set { if (value == (_name == null)) _name = value ? this.name : (string)null; }
    }
    private bool ShouldSerializename() { return nameSpecified; }
    private void Resetname() { nameSpecified = false; }

    /// <summary>
    /// Zero is a valid stored value: placeUp = 0 makes placeUpSpecified true and writes tag 6 with
    /// 0, unlike leaving it unset.
    /// </summary>
    private int? _placeUp;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"placeUp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int placeUp
    {
      get { return _placeUp ?? default(int); }
      set { _placeUp = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool placeUpSpecified
    {
      get { return _placeUp != null; }
      set { if (value == (_placeUp == null)) _placeUp = value ? this.placeUp : (int?)null; }
    }
    private bool ShouldSerializeplaceUp() { return placeUpSpecified; }
    private void ResetplaceUp() { placeUpSpecified = false; }

    private int? _recordId;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"recordId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int recordId
    {
      get { return _recordId ?? default(int); }
      set { _recordId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool recordIdSpecified
    {
      get { return _recordId != null; }
      set { if (value == (_recordId == null)) _recordId = value ? this.recordId : (int?)null; }
    }
    private bool ShouldSerializerecordId() { return recordIdSpecified; }
    private void ResetrecordId() { recordIdSpecified = false; }

    private int? _sex;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int sex
    {
      get { return _sex ?? default(int); }
      set { _sex = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool sexSpecified
    {
      get { return _sex != null; }
      set { if (value == (_sex == null)) _sex = value ? this.sex : (int?)null; }
    }
    private bool ShouldSerializesex() { return sexSpecified; }
    private void Resetsex() { sexSpecified = false; }

    /// <summary>
    /// time is a long, so it travels as a 64-bit varint and its absent reading is 0L. The same
    /// presence rules as the int fields apply.
    /// </summary>
    private long? _time;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long time
    {
      get { return _time ?? default(long); }
      set { _time = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool timeSpecified
    {
      get { return _time != null; }
      // The cast to long? is needed so that both branches of the conditional share a nullable
      // type.
      set { if (value == (_time == null)) _time = value ? this.time : (long?)null; }
    }
    private bool ShouldSerializetime() { return timeSpecified; }
    private void Resettime() { timeSpecified = false; }

    private string _userId;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"userId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string userId
    {
      get { return _userId ?? ""; }
      set { _userId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool userIdSpecified
    {
      get { return _userId != null; }
      // Setting userIdSpecified = true on an absent userId makes the field "", which is then
      // written as an empty string.
      set { if (value == (_userId == null)) _userId = value ? this.userId : (string)null; }
    }
    private bool ShouldSerializeuserId() { return userIdSpecified; }
    private void ResetuserId() { userIdSpecified = false; }

    /// <summary>
    /// Reading vip alone cannot tell a record without vip from one whose vip is 0.
    /// </summary>
    private int? _vip;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int vip
    {
      get { return _vip ?? default(int); }
      set { _vip = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool vipSpecified
    {
      get { return _vip != null; }
      set { if (value == (_vip == null)) _vip = value ? this.vip : (int?)null; }
    }
    private bool ShouldSerializevip() { return vipSpecified; }
    private void Resetvip() { vipSpecified = false; }

    private int? _win;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"win", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int win
    {
      get { return _win ?? default(int); }
      set { _win = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool winSpecified
    {
      get { return _win != null; }
      set { if (value == (_win == null)) _win = value ? this.win : (int?)null; }
    }
    private bool ShouldSerializewin() { return winSpecified; }
    private void Resetwin() { winSpecified = false; }

    /// <summary>
    /// Keeps unknown tags read from the wire so that re-serializing this record writes them back.
    /// protobuf-net creates it on demand through IExtensible.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
