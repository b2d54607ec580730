/*
 * Defines a protobuf-net message with an optional int at tag 1, a repeated int list at tag 2 and
 * an optional DailyGif.EType at tag 3. Each optional value lives in a nullable field where null
 * means absent. The Specified and ShouldSerialize members built on that field let the serializer
 * skip values that were never set.
 */
namespace DailyGif
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DailyGifResponse")]
  public partial class DailyGifResponse : global::ProtoBuf.IExtensible
  {
    public DailyGifResponse() {}

    private int? _count;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int count
    {
      // An unset count reads as 0, so a received 0 and a missing field look the same here; check
      // countSpecified to tell them apart.
      get { return _count ?? default(int); }
      set { _count = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool countSpecified
    {
      get { return _count != null; }
      // Acts only when the requested state differs from the current one. Setting true on an unset
      // field stores 0, which is then written; setting false clears the value.
      set { if (value == (_count == null)) _count = value ? this.count : (int?)null; }
    }
    private bool ShouldSerializecount() { return countSpecified; }
    private void Resetcount() { countSpecified = false; }

    private readonly global::System.Collections.Generic.List<int> _getCount = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(2, Name=@"getCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> getCount
    {
      get { return _getCount; }
    }

    private DailyGif.EType? _type;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public DailyGif.EType type
    {
      get { return _type ?? default(DailyGif.EType); }
      set { _type = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool typeSpecified
    {
      get { return _type != null; }
      set { if (value == (_type == null)) _type = value ? this.type : (DailyGif.EType?)null; }
    }
    private bool ShouldSerializetype() { return typeSpecified; }
    private void Resettype() { typeSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
