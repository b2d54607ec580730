/*
 * Packs fourteen optional fields into one protobuf-net message: a bool, several ints, several
 * strings and two nested messages, FashionService.FashionUsed and WorshipReward. Scalar and string
 * fields share one pattern: a nullable backing field records presence, and the getter substitutes
 * false, 0 or "" when the field is absent. The Specified, ShouldSerialize and Reset members all
 * read or clear that same field. The two nested messages skip this pattern and use null directly
 * to mean absent, so their getters can return null. Changing a field number changes the wire
 * layout, so peers using the old numbers would misread the message.
 */
namespace WorshipService
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WorshipInfo")]
  public partial class WorshipInfo : global::ProtoBuf.IExtensible
  {
    public WorshipInfo() {}

    /// <summary>
    /// The bool is encoded as a varint 0 or 1. An unset canReceive reads as false, the same as an
    /// explicit false, so check canReceiveSpecified when the difference matters.
    /// </summary>
    private bool? _canReceive;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"canReceive", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool canReceive
    {
      get { return _canReceive ?? default(bool); }
      set { _canReceive = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool canReceiveSpecified
    {
      get { return _canReceive != null; }
      // Example: with _canReceive null, canReceiveSpecified = true stores false and marks it
      // present, so false is written. Setting canReceiveSpecified to false later returns the field
      // to null and stops it being written.
      set { if (value == (_canReceive == null)) _canReceive = value ? this.canReceive : (bool?)null; }
    }
    private bool ShouldSerializecanReceive() { return canReceiveSpecified; }
    private void ResetcanReceive() { canReceiveSpecified = false; }

    private int? _career;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"career", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int career
    {
      get { return _career ?? default(int); }
      set { _career = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool careerSpecified
    {
      get { return _career != null; }
      set { if (value == (_career == null)) _career = value ? this.career : (int?)null; }
    }
    private bool ShouldSerializecareer() { return careerSpecified; }
    private void Resetcareer() { careerSpecified = false; }

    /// <summary>
    /// Unlike the scalar fields there is no Specified pair here: null means omitted, and
    /// protobuf-net writes the nested message only when this reference is non-null. Callers must
    /// null-check the getter.
    /// </summary>
    private FashionService.FashionUsed _fashionUsage = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"fashionUsage", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public FashionService.FashionUsed fashionUsage
    {
      get { return _fashionUsage; }
      set { _fashionUsage = value; }
    }

    /// <summary>
    /// Assigning 0 still makes fightingAll present: _fightingAll becomes 0, fightingAllSpecified
    /// turns true, and field 4 is written with value 0.
    /// </summary>
    private int? _fightingAll;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"fightingAll", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int fightingAll
    {
      get { return _fightingAll ?? default(int); }
      set { _fightingAll = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool fightingAllSpecified
    {
      get { return _fightingAll != null; }
      set { if (value == (_fightingAll == null)) _fightingAll = value ? this.fightingAll : (int?)null; }
    }
    private bool ShouldSerializefightingAll() { return fightingAllSpecified; }
    private void ResetfightingAll() { fightingAllSpecified = false; }

    /// <summary>
    /// Like the other strings, headFrame and imageId are length-prefixed UTF-8 on the wire.
    /// Assigning null through the setter is the same as clearing the field.
    /// </summary>
    private string _headFrame;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"headFrame", DataFormat = global::ProtoBuf.DataFormat.Default)]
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

    private string _imageId;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"imageId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string imageId
    {
      get { return _imageId ?? ""; }
      set { _imageId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool imageIdSpecified
    {
      get { return _imageId != null; }
      set { if (value == (_imageId == null)) _imageId = value ? this.imageId : (string)null; }
    }
    private bool ShouldSerializeimageId() { return imageIdSpecified; }
    private void ResetimageId() { imageIdSpecified = false; }

    /// <summary>
    /// Resetlevel clears the value by setting levelSpecified to false, which nulls _level; after
    /// that, level reads 0 and is omitted from the output.
    /// </summary>
    private int? _level;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

    private int? _modelId;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"modelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int modelId
    {
      get { return _modelId ?? default(int); }
      set { _modelId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool modelIdSpecified
    {
      get { return _modelId != null; }
      set { if (value == (_modelId == null)) _modelId = value ? this.modelId : (int?)null; }
    }
    private bool ShouldSerializemodelId() { return modelIdSpecified; }
    private void ResetmodelId() { modelIdSpecified = false; }

    /// <summary>
    /// Follows the same null-means-absent rule as fashionUsage: the nested WorshipReward is written
    /// as field 9 only when this reference is set. Its own count and itemId carry their own
    /// presence flags.
    /// </summary>
    private WorshipService.WorshipReward _randomRward = null;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"randomRward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public WorshipService.WorshipReward randomRward
    {
      get { return _randomRward; }
      set { _randomRward = value; }
    }

    /// <summary>
    /// sex is a plain int with no range check here; any value, including a negative one, is
    /// accepted and sent as a varint.
    /// </summary>
    private int? _sex;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
    /// time is kept as a string, so this message does no date parsing or validation; whatever text
    /// is assigned is sent unchanged.
    /// </summary>
    private string _time;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string time
    {
      get { return _time ?? ""; }
      set { _time = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool timeSpecified
    {
      get { return _time != null; }
      set { if (value == (_time == null)) _time = value ? this.time : (string)null; }
    }
    private bool ShouldSerializetime() { return timeSpecified; }
    private void Resettime() { timeSpecified = false; }

    /// <summary>
    /// userId is independent of userName: each has its own backing field and flag, so one can be
    /// present while the other is absent.
    /// </summary>
    private string _userId;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"userId", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
      set { if (value == (_userId == null)) _userId = value ? this.userId : (string)null; }
    }
    private bool ShouldSerializeuserId() { return userIdSpecified; }
    private void ResetuserId() { userIdSpecified = false; }

    private string _userName;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"userName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string userName
    {
      get { return _userName ?? ""; }
      set { _userName = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool userNameSpecified
    {
      get { return _userName != null; }
      set { if (value == (_userName == null)) _userName = value ? this.userName : (string)null; }
    }
    private bool ShouldSerializeuserName() { return userNameSpecified; }
    private void ResetuserName() { userNameSpecified = false; }

    /// <summary>
    /// Example: vip = 3 stores 3 and makes vipSpecified true. Resetvip then nulls it, after which
    /// vip reads 0 and field 14 is left out.
    /// </summary>
    private int? _vip;
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

    /// <summary>
    /// Holds any fields read from the wire that this class does not declare, so they are written
    /// back out when the message is re-serialized. GetExtensionObject creates it lazily, only when
    /// createIfMissing is true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
