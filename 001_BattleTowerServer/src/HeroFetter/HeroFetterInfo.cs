/*
 * Defines a protobuf-net message with two optional fields, an int id at tag 1 and a HeroFetterType
 * at tag 2. Both are stored as nullable values so that unassigned fields are left off the wire.
 * When nothing was set, the getters return the type's default.
 */
namespace HeroFetter
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HeroFetterInfo")]
  public partial class HeroFetterInfo : global::ProtoBuf.IExtensible
  {
    public HeroFetterInfo() {}

    private int? _fetterId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"fetterId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int fetterId
    {
      get { return _fetterId ?? default(int); }
      set { _fetterId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool fetterIdSpecified
    {
      get { return _fetterId != null; }
      set { if (value == (_fetterId == null)) _fetterId = value ? this.fetterId : (int?)null; }
    }
    private bool ShouldSerializefetterId() { return fetterIdSpecified; }
    private void ResetfetterId() { fetterIdSpecified = false; }

    /// <summary>
    /// The enum is written as a varint of its numeric value; an unset type reads as
    /// default(HeroFetterType), which is the value 0, and is not sent.
    /// </summary>
    private HeroFetter.HeroFetterType? _type;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public HeroFetter.HeroFetterType type
    {
      get { return _type ?? default(HeroFetter.HeroFetterType); }
      set { _type = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool typeSpecified
    {
      get { return _type != null; }
      // As with fetterId, turning presence on while unset stores that default value and sends it.
      set { if (value == (_type == null)) _type = value ? this.type : (HeroFetter.HeroFetterType?)null; }
    }
    private bool ShouldSerializetype() { return typeSpecified; }
    private void Resettype() { typeSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
