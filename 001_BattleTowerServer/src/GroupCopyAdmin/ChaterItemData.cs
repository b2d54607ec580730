/*
 * Ties one chater id string to a repeated list of ApplyItemData entries, and serves as the element
 * type of ApplyRewardInfo.chaterData.
 */
namespace GroupCopyAdmin
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChaterItemData")]
  public partial class ChaterItemData : global::ProtoBuf.IExtensible
  {
    public ChaterItemData() {}

    private string _chaterID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"chaterID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string chaterID
    {
      // An unset chater id reads as an empty string, so an empty string here may mean the field
      // was never sent.
      get { return _chaterID ?? ""; }
      set { _chaterID = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool chaterIDSpecified
    {
      get { return _chaterID != null; }
      set { if (value == (_chaterID == null)) _chaterID = value ? this.chaterID : (string)null; }
    }
    private bool ShouldSerializechaterID() { return chaterIDSpecified; }
    private void ResetchaterID() { chaterIDSpecified = false; }

    /// <summary>
    /// Always non-null and has no setter, so entries are added in place. Each element is written as
    /// its own tag 2 record in list order, and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GroupCopyAdmin.ApplyItemData> _itemData = new global::System.Collections.Generic.List<GroupCopyAdmin.ApplyItemData>();
    [global::ProtoBuf.ProtoMember(2, Name=@"itemData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GroupCopyAdmin.ApplyItemData> itemData
    {
      get { return _itemData; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
