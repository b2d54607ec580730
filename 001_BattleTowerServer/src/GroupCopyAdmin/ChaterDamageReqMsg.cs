/*
 * Combines an optional int itemID and an optional string mapId in one protobuf message. It is used
 * both as GroupCopyAdminComReqMsg.damageReqMsg and as ChoseDistRewardData.itemData. Each field's
 * presence lives in its nullable backing value and is read through the Specified flags.
 */
namespace GroupCopyAdmin
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChaterDamageReqMsg")]
  public partial class ChaterDamageReqMsg : global::ProtoBuf.IExtensible
  {
    public ChaterDamageReqMsg() {}

    private int? _itemID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int itemID
    {
      // Returns 0 for an absent itemID, so check itemIDSpecified whenever 0 could be a real id.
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

    private string _mapId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mapId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string mapId
    {
      get { return _mapId ?? ""; }
      set { _mapId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool mapIdSpecified
    {
      get { return _mapId != null; }
      // Setting this to true while mapId is unset stores an empty string, which then goes on the
      // wire as an empty map id.
      set { if (value == (_mapId == null)) _mapId = value ? this.mapId : (string)null; }
    }
    private bool ShouldSerializemapId() { return mapIdSpecified; }
    private void ResetmapId() { mapIdSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
