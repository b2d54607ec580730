/*
 * Holds one rank record made of three integers and a string uid, under tags 1 to 4, and is the
 * element type of the response's record list. Each integer is a nullable varint field and the uid
 * is a nullable string. The public getters hide absence behind 0 or an empty string. Presence is
 * exposed through the Specified properties, so a record with only uid set encodes just that field.
 */
namespace limitHeroType
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RankRecord")]
  public partial class RankRecord : global::ProtoBuf.IExtensible
  {
    public RankRecord() {}

    private int? _getIntegral;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"getIntegral", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int getIntegral
    {
      // Negative values cost ten bytes here, because the format is a plain varint rather than
      // zigzag.
      get { return _getIntegral ?? default(int); }
      set { _getIntegral = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool getIntegralSpecified
    {
      get { return _getIntegral != null; }
      set { if (value == (_getIntegral == null)) _getIntegral = value ? this.getIntegral : (int?)null; }
    }
    private bool ShouldSerializegetIntegral() { return getIntegralSpecified; }
    private void ResetgetIntegral() { getIntegralSpecified = false; }

    private int? _name;
    /// <summary>
    /// name is an int on the wire, a varint under tag 2, so it cannot carry text.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int name
    {
      get { return _name ?? default(int); }
      set { _name = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool nameSpecified
    {
      get { return _name != null; }
      // Switching presence on for an unset name stores 0; switching it off discards the stored
      // number whatever it was.
      set { if (value == (_name == null)) _name = value ? this.name : (int?)null; }
    }
    private bool ShouldSerializename() { return nameSpecified; }
    private void Resetname() { nameSpecified = false; }

    private int? _number;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int number
    {
      get { return _number ?? default(int); }
      set { _number = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool numberSpecified
    {
      get { return _number != null; }
      set { if (value == (_number == null)) _number = value ? this.number : (int?)null; }
    }
    private bool ShouldSerializenumber() { return numberSpecified; }
    private void Resetnumber() { numberSpecified = false; }

    private string _uid;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string uid
    {
      get { return _uid ?? ""; }
      set { _uid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool uidSpecified
    {
      get { return _uid != null; }
      // Turning uidSpecified on with no uid stores an empty string, which is then written as a
      // zero-length field.
      set { if (value == (_uid == null)) _uid = value ? this.uid : (string)null; }
    }
    private bool ShouldSerializeuid() { return uidSpecified; }
    private void Resetuid() { uidSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
