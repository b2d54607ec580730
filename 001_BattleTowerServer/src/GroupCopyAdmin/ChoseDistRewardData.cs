/*
 * Combines a roleID string with an item-and-map pair, reusing ChaterDamageReqMsg for itemData.
 * GroupCopyAdminComReqMsg.choseDistReward carries one of these.
 */
namespace GroupCopyAdmin
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChoseDistRewardData")]
  public partial class ChoseDistRewardData : global::ProtoBuf.IExtensible
  {
    public ChoseDistRewardData() {}

    /// <summary>
    /// A nested message that stays null when absent, so readers must check for null before reading
    /// itemID or mapId from it.
    /// </summary>
    private GroupCopyAdmin.ChaterDamageReqMsg _itemData = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GroupCopyAdmin.ChaterDamageReqMsg itemData
    {
      get { return _itemData; }
      set { _itemData = value; }
    }

    private string _roleID;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"roleID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string roleID
    {
      // An unset roleID reads as an empty string; roleIDSpecified separates that case from an
      // empty string that was sent.
      get { return _roleID ?? ""; }
      set { _roleID = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleIDSpecified
    {
      get { return _roleID != null; }
      set { if (value == (_roleID == null)) _roleID = value ? this.roleID : (string)null; }
    }
    private bool ShouldSerializeroleID() { return roleIDSpecified; }
    private void ResetroleID() { roleIDSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
