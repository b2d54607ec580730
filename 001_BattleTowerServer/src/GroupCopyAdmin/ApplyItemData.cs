/*
 * Pairs an item id with an apply count in a small protobuf message, which is the element type of
 * ChaterItemData.itemData. Both ints sit in nullable backing fields, so an unset count or id stays
 * off the wire and reads back as 0.
 */
namespace GroupCopyAdmin
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ApplyItemData")]
  public partial class ApplyItemData : global::ProtoBuf.IExtensible
  {
    public ApplyItemData() {}

    private int? _applyCount;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"applyCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int applyCount
    {
      // A missing count reads as 0, the same as a count sent as 0; use applyCountSpecified to tell
      // them apart.
      get { return _applyCount ?? default(int); }
      set { _applyCount = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool applyCountSpecified
    {
      get { return _applyCount != null; }
      // Setting false nulls the value so it is not written. Setting true on an unset field stores
      // 0 and sends it.
      set { if (value == (_applyCount == null)) _applyCount = value ? this.applyCount : (int?)null; }
    }
    private bool ShouldSerializeapplyCount() { return applyCountSpecified; }
    private void ResetapplyCount() { applyCountSpecified = false; }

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
      set { if (value == (_itemID == null)) _itemID = value ? this.itemID : (int?)null; }
    }
    private bool ShouldSerializeitemID() { return itemIDSpecified; }
    private void ResetitemID() { itemIDSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
