/*
 * Pairs an item id with a count as two optional protobuf-net fields. Each is stored nullable, so
 * presence is tracked separately from the value, and the getters return 0 when a field is absent.
 */
namespace WorshipService
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WorshipReward")]
  public partial class WorshipReward : global::ProtoBuf.IExtensible
  {
    public WorshipReward() {}

    private int? _count;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int count
    {
      // An unset count reads as 0, so a reward with count 0 and one with no count look the same
      // unless countSpecified is checked.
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

    private int? _itemId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int itemId
    {
      get { return _itemId ?? default(int); }
      set { _itemId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool itemIdSpecified
    {
      get { return _itemId != null; }
      // Setting itemIdSpecified = true on an unset field stores 0 and marks it present; setting it
      // false nulls the field so field 2 is skipped.
      set { if (value == (_itemId == null)) _itemId = value ? this.itemId : (int?)null; }
    }
    private bool ShouldSerializeitemId() { return itemIdSpecified; }
    private void ResetitemId() { itemIdSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
