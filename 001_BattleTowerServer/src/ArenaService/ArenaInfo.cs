/*
 * Holds one arena entry as a protobuf-net message with nine optional fields, tags 1 to 9, and a
 * store for unknown fields. Each scalar sits in a nullable backing field, so null means absent.
 * The public property reads absent as 0 or "", while the matching Specified flag and
 * ShouldSerialize method tell protobuf-net whether to write the field. Assigning any value through
 * a property, even 0, marks it present. fashionUsage is a plain reference and is absent when null.
 */
namespace ArenaService
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ArenaInfo")]
  public partial class ArenaInfo : global::ProtoBuf.IExtensible
  {
    public ArenaInfo() {}

    /// <summary>
    /// Null means career was never set or was cleared. The getter hides that by returning 0, so
    /// check careerSpecified to tell absent from zero.
    /// </summary>
    private int? _career;
    /// <summary>
    /// Tag 1 is what goes on the wire, and changing it stops data written with the old number from
    /// reading back into this field. TwosComplement writes a plain varint, so a negative value
    /// takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"career", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
      // This acts only when the flag changes state. Setting true on an absent field stores the
      // getter's result (0), so the field becomes present with 0 and is written. Setting false on
      // a present field drops the value to null. For example, career 7 followed by careerSpecified
      // = false makes career read 0 again.
      set { if (value == (_career == null)) _career = value ? this.career : (int?)null; }
    }
    /// <summary>
    /// protobuf-net finds ShouldSerialize&lt;name&gt; and Reset&lt;name&gt; by naming convention
    /// through reflection, so being private is enough.
    /// </summary>
    private bool ShouldSerializecareer() { return careerSpecified; }
    private void Resetcareer() { careerSpecified = false; }

    /// <summary>
    /// This field has no Specified flag: null is its absent state, and DefaultValue(null) marks
    /// that as the default. The getter returns null rather than an empty object, so callers must
    /// check for null.
    /// </summary>
    private FashionService.FashionUsed _fashionUsage = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"fashionUsage", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public FashionService.FashionUsed fashionUsage
    {
      get { return _fashionUsage; }
      set { _fashionUsage = value; }
    }

    private int? _fighting;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"fighting", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
      set { if (value == (_fighting == null)) _fighting = value ? this.fighting : (int?)null; }
    }
    private bool ShouldSerializefighting() { return fightingSpecified; }
    private void Resetfighting() { fightingSpecified = false; }

    private int? _magicModelId;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"magicModelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int magicModelId
    {
      get { return _magicModelId ?? default(int); }
      set { _magicModelId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool magicModelIdSpecified
    {
      get { return _magicModelId != null; }
      set { if (value == (_magicModelId == null)) _magicModelId = value ? this.magicModelId : (int?)null; }
    }
    private bool ShouldSerializemagicModelId() { return magicModelIdSpecified; }
    private void ResetmagicModelId() { magicModelIdSpecified = false; }

    private int? _modelId;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"modelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
    /// Assigning null clears the name and nameSpecified turns false, while assigning "" marks it
    /// present with an empty value. Both read back as "".
    /// </summary>
    private string _name;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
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

    private int? _place;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"place", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int place
    {
      get { return _place ?? default(int); }
      set { _place = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool placeSpecified
    {
      get { return _place != null; }
      set { if (value == (_place == null)) _place = value ? this.place : (int?)null; }
    }
    private bool ShouldSerializeplace() { return placeSpecified; }
    private void Resetplace() { placeSpecified = false; }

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

    private string _userId;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"userId", DataFormat = global::ProtoBuf.DataFormat.Default)]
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

    /// <summary>
    /// Holds fields read from the wire that match no tag here, so they are written back out when
    /// the object is serialized again. It is created on first need when createIfMissing is true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
