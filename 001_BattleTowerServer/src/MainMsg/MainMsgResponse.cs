/*
 * Defines a protobuf-net reply with an optional int id at tag 1, five optional strings info1 to
 * info5 at tags 2 to 6, and an optional EMsgType at tag 7. Every field uses null to mean absent,
 * so a reply carries only the fields that were assigned. For absent fields the getters return 0,
 * "" or the enum's 0 value. The Specified properties report presence, and the private
 * ShouldSerialize and Reset methods let protobuf-net skip or clear each field by name.
 */
namespace MainMsg
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MainMsgResponse")]
  public partial class MainMsgResponse : global::ProtoBuf.IExtensible
  {
    public MainMsgResponse() {}

    /// <summary>
    /// An unset id reads as 0 and is not written; assigning 0 makes it present and sends it.
    /// </summary>
    private int? _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id ?? default(int); }
      set { _id = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool idSpecified
    {
      get { return _id != null; }
      // With _id null, setting idSpecified to true compares true with true and stores this.id,
      // which is 0; setting it to false on a null field compares false with true and does nothing.
      set { if (value == (_id == null)) _id = value ? this.id : (int?)null; }
    }
    private bool ShouldSerializeid() { return idSpecified; }
    private void Resetid() { idSpecified = false; }

    /// <summary>
    /// The five info strings are independent, each with its own tag from 2 through 6, so moving
    /// text from one property to another changes which tag a reader finds it under.
    /// </summary>
    private string _info1;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"info1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string info1
    {
      // An absent info1 and an empty one both read as ""; only info1Specified tells them apart.
      get { return _info1 ?? ""; }
      set { _info1 = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool info1Specified
    {
      get { return _info1 != null; }
      set { if (value == (_info1 == null)) _info1 = value ? this.info1 : (string)null; }
    }
    private bool ShouldSerializeinfo1() { return info1Specified; }
    private void Resetinfo1() { info1Specified = false; }

    /// <summary>
    /// Tag 3 follows the same rule: null means absent.
    /// </summary>
    private string _info2;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"info2", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string info2
    {
      get { return _info2 ?? ""; }
      set { _info2 = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool info2Specified
    {
      get { return _info2 != null; }
      set { if (value == (_info2 == null)) _info2 = value ? this.info2 : (string)null; }
    }
    private bool ShouldSerializeinfo2() { return info2Specified; }
    private void Resetinfo2() { info2Specified = false; }

    private string _info3;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"info3", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string info3
    {
      get { return _info3 ?? ""; }
      set { _info3 = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool info3Specified
    {
      get { return _info3 != null; }
      set { if (value == (_info3 == null)) _info3 = value ? this.info3 : (string)null; }
    }
    private bool ShouldSerializeinfo3() { return info3Specified; }
    private void Resetinfo3() { info3Specified = false; }

    private string _info4;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"info4", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string info4
    {
      get { return _info4 ?? ""; }
      set { _info4 = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool info4Specified
    {
      get { return _info4 != null; }
      set { if (value == (_info4 == null)) _info4 = value ? this.info4 : (string)null; }
    }
    private bool ShouldSerializeinfo4() { return info4Specified; }
    private void Resetinfo4() { info4Specified = false; }

    private string _info5;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"info5", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string info5
    {
      get { return _info5 ?? ""; }
      set { _info5 = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool info5Specified
    {
      get { return _info5 != null; }
      set { if (value == (_info5 == null)) _info5 = value ? this.info5 : (string)null; }
    }
    private bool ShouldSerializeinfo5() { return info5Specified; }
    private void Resetinfo5() { info5Specified = false; }

    /// <summary>
    /// The enum is written as a varint of its number; an unset type reads as default(EMsgType), the
    /// value 0, and is left out.
    /// </summary>
    private MainMsg.EMsgType? _type;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public MainMsg.EMsgType type
    {
      get { return _type ?? default(MainMsg.EMsgType); }
      set { _type = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool typeSpecified
    {
      get { return _type != null; }
      // Turning presence on while unset stores that 0 value and sends it; turning it off drops the
      // current type.
      set { if (value == (_type == null)) _type = value ? this.type : (MainMsg.EMsgType?)null; }
    }
    private bool ShouldSerializetype() { return typeSpecified; }
    private void Resettype() { typeSpecified = false; }

    /// <summary>
    /// Holds fields with tags this class does not declare, so they survive a read-modify-write
    /// round trip; the object is created only when createIfMissing is true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
