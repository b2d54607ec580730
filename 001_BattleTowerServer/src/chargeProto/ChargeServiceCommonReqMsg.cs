/*
 * Carries a charge-service request as a protobuf-net message: an item id, a package name and a
 * RequestType, on wire tags 1 to 3. Each field keeps a nullable backing value, so "never set"
 * stays distinct from "set to the default". protobuf-net calls each ShouldSerializeX method to
 * leave unset fields off the wire. The XSpecified properties let callers test or toggle presence
 * without reading the value.
 */
namespace chargeProto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChargeServiceCommonReqMsg")]
  public partial class ChargeServiceCommonReqMsg : global::ProtoBuf.IExtensible
  {
    public ChargeServiceCommonReqMsg() {}

    private string _chargeItemId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"chargeItemId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string chargeItemId
    {
      // Never returns null: an unset id reads as "", so use chargeItemIdSpecified, not the value,
      // to tell an absent id from an empty one.
      get { return _chargeItemId ?? ""; }
      set { _chargeItemId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool chargeItemIdSpecified
    {
      get { return _chargeItemId != null; }
      // Changes state only when the request differs from current presence. Setting true on an
      // unset field stores the current read value, "", so an empty string is then written on tag
      // 1. Setting false drops the value back to null. A request that matches the current state
      // does nothing.
      set { if (value == (_chargeItemId == null)) _chargeItemId = value ? this.chargeItemId : (string)null; }
    }
    /// <summary>
    /// Found by protobuf-net through its name, and decides whether tag 1 is written at all.
    /// </summary>
    private bool ShouldSerializechargeItemId() { return chargeItemIdSpecified; }
    private void ResetchargeItemId() { chargeItemIdSpecified = false; }

    private string _packageName;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"packageName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string packageName
    {
      get { return _packageName ?? ""; }
      set { _packageName = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool packageNameSpecified
    {
      get { return _packageName != null; }
      set { if (value == (_packageName == null)) _packageName = value ? this.packageName : (string)null; }
    }
    private bool ShouldSerializepackageName() { return packageNameSpecified; }
    private void ResetpackageName() { packageNameSpecified = false; }

    private chargeProto.RequestType? _reqType;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"reqType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public chargeProto.RequestType reqType
    {
      // An absent reqType reads as the enum's default member, so it looks the same as one
      // explicitly set to that member unless reqTypeSpecified is checked.
      get { return _reqType ?? default(chargeProto.RequestType); }
      set { _reqType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool reqTypeSpecified
    {
      get { return _reqType != null; }
      // Example: on a fresh message, reqTypeSpecified = true stores the default member, so tag 3
      // is then sent as a varint.
      set { if (value == (_reqType == null)) _reqType = value ? this.reqType : (chargeProto.RequestType?)null; }
    }
    private bool ShouldSerializereqType() { return reqTypeSpecified; }
    private void ResetreqType() { reqTypeSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// When createIfMissing is true, lazily creates the store protobuf-net uses for fields whose
    /// tags this class does not declare, so those fields survive a read followed by a write.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
