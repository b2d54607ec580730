/*
 * Response to a group copy battle request. It returns the role state (CopyBattleRoleStruct), the
 * reward info (CopyRewardInfo), monster data, a success flag and a tip message. Nested messages
 * are null when absent, and isSuccess and tipMsg keep nullable backing fields so the sender can
 * leave them out.
 */
namespace GroupCopyBattle
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GroupCopyBattleComRspMsg")]
  public partial class GroupCopyBattleComRspMsg : global::ProtoBuf.IExtensible
  {
    public GroupCopyBattleComRspMsg() {}

    /// <summary>
    /// Left null unless the sender fills it. Callers must null-check battleRole, dropInfo and mData
    /// before reading their fields.
    /// </summary>
    private GroupCopyBattle.CopyBattleRoleStruct _battleRole = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"battleRole", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GroupCopyBattle.CopyBattleRoleStruct battleRole
    {
      get { return _battleRole; }
      set { _battleRole = value; }
    }

    private GroupCopyBattle.CopyRewardInfo _dropInfo = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dropInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GroupCopyBattle.CopyRewardInfo dropInfo
    {
      get { return _dropInfo; }
      set { _dropInfo = value; }
    }

    /// <summary>
    /// mData is tag 5 here but tag 2 in GroupCopyBattleComReqMsg, so the same GroupCopyMonsterData
    /// type sits at different wire positions in the two messages.
    /// </summary>
    private GroupCopyBattle.GroupCopyMonsterData _mData = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"mData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GroupCopyBattle.GroupCopyMonsterData mData
    {
      get { return _mData; }
      set { _mData = value; }
    }

    private bool? _isSuccess;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isSuccess", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isSuccess
    {
      // An absent isSuccess reads false, so a response that omits field 3 looks like a failure
      // unless isSuccessSpecified is checked.
      get { return _isSuccess ?? default(bool); }
      set { _isSuccess = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool isSuccessSpecified
    {
      get { return _isSuccess != null; }
      // Setting true when unset stores false as an explicit value, which then encodes as field 3 =
      // false.
      set { if (value == (_isSuccess == null)) _isSuccess = value ? this.isSuccess : (bool?)null; }
    }
    private bool ShouldSerializeisSuccess() { return isSuccessSpecified; }
    private void ResetisSuccess() { isSuccessSpecified = false; }

    private string _tipMsg;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"tipMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string tipMsg
    {
      // tipMsg reads "" when absent and is encoded only once it is assigned a non-null string.
      get { return _tipMsg ?? ""; }
      set { _tipMsg = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool tipMsgSpecified
    {
      get { return _tipMsg != null; }
      set { if (value == (_tipMsg == null)) _tipMsg = value ? this.tipMsg : (string)null; }
    }
    private bool ShouldSerializetipMsg() { return tipMsgSpecified; }
    private void ResettipMsg() { tipMsgSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
