/*
 * Command request for group copy actions, sent as a protobuf message. It carries a nested
 * GroupCopyDonateData, id and itemID strings, a GroupCopyReqType and a version string. The scalar
 * and enum fields keep nullable backing fields, so absent and default values differ only through
 * the Specified flags. The nested message is absent whenever it is null.
 */
namespace GroupCopyCmd
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GroupCopyCmdReqMsg")]
  public partial class GroupCopyCmdReqMsg : global::ProtoBuf.IExtensible
  {
    public GroupCopyCmdReqMsg() {}

    /// <summary>
    /// There is no Specified flag. donateData is written only when non-null, and the getter returns
    /// null, not an empty message, when the field was not sent.
    /// </summary>
    private GroupCopyCmd.GroupCopyDonateData _donateData = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"donateData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GroupCopyCmd.GroupCopyDonateData donateData
    {
      get { return _donateData; }
      set { _donateData = value; }
    }

    private string _id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string id
    {
      get { return _id ?? ""; }
      set { _id = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool idSpecified
    {
      get { return _id != null; }
      set { if (value == (_id == null)) _id = value ? this.id : (string)null; }
    }
    private bool ShouldSerializeid() { return idSpecified; }
    private void Resetid() { idSpecified = false; }

    /// <summary>
    /// itemID is carried as a string, unlike the int itemID of CopyRewardStruct, so the two are not
    /// interchangeable without conversion.
    /// </summary>
    private string _itemID;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"itemID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string itemID
    {
      get { return _itemID ?? ""; }
      set { _itemID = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool itemIDSpecified
    {
      get { return _itemID != null; }
      set { if (value == (_itemID == null)) _itemID = value ? this.itemID : (string)null; }
    }
    private bool ShouldSerializeitemID() { return itemIDSpecified; }
    private void ResetitemID() { itemIDSpecified = false; }

    private GroupCopyCmd.GroupCopyReqType? _reqType;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"reqType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public GroupCopyCmd.GroupCopyReqType reqType
    {
      // An unset reqType reads as default(GroupCopyReqType), the enum's zero value, so a request
      // without field 4 looks like one that explicitly sent that value.
      get { return _reqType ?? default(GroupCopyCmd.GroupCopyReqType); }
      set { _reqType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool reqTypeSpecified
    {
      get { return _reqType != null; }
      // Setting true on an unset reqType stores that zero value explicitly, which makes field 4
      // part of the output.
      set { if (value == (_reqType == null)) _reqType = value ? this.reqType : (GroupCopyCmd.GroupCopyReqType?)null; }
    }
    private bool ShouldSerializereqType() { return reqTypeSpecified; }
    private void ResetreqType() { reqTypeSpecified = false; }

    /// <summary>
    /// version is written only once set; an empty string still counts as present.
    /// </summary>
    private string _version;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string version
    {
      get { return _version ?? ""; }
      set { _version = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool versionSpecified
    {
      get { return _version != null; }
      set { if (value == (_version == null)) _version = value ? this.version : (string)null; }
    }
    private bool ShouldSerializeversion() { return versionSpecified; }
    private void Resetversion() { versionSpecified = false; }

    /// <summary>
    /// Unrecognised fields read into this request are stored here and survive re-encoding.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
