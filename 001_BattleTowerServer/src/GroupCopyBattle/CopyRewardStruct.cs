/*
 * A single reward entry, an item id with a count, encoded as a protobuf message with two optional
 * int fields held in nullable backing fields.
 */
namespace GroupCopyBattle
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CopyRewardStruct")]
  public partial class CopyRewardStruct : global::ProtoBuf.IExtensible
  {
    public CopyRewardStruct() {}

    /// <summary>
    /// count uses DataFormat.Default, which for an int encodes as the same varint as the
    /// TwosComplement format on itemID, so both fields cost the same bytes.
    /// </summary>
    private int? _count;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public int count
    {
      get { return _count ?? default(int); }
      set { _count = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool countSpecified
    {
      get { return _count != null; }
      set { if (value == (_count == null)) _count = value ? this.count : (int?)null; }
    }
    private bool ShouldSerializecount() { return countSpecified; }
    private void Resetcount() { countSpecified = false; }

    private int? _itemID;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"itemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int itemID
    {
      get { return _itemID ?? default(int); }
      set { _itemID = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool itemIDSpecified
    {
      get { return _itemID != null; }
      // Setting itemIDSpecified true on an unset entry stores 0, so an item id of 0 is then sent;
      // setting it false clears the field back to absent.
      set { if (value == (_itemID == null)) _itemID = value ? this.itemID : (int?)null; }
    }
    private bool ShouldSerializeitemID() { return itemIDSpecified; }
    private void ResetitemID() { itemIDSpecified = false; }

    /// <summary>
    /// Keeps unrecognised fields read from input so they survive a round trip.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
