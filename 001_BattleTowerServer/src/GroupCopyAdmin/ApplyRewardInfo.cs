/*
 * Groups per-chater apply data into a protobuf message: a repeated list of ChaterItemData, each
 * holding its own ApplyItemData list, plus an optional nextTime int.
 * GroupCopyAdminComRspMsg.applyInfo carries one of these.
 */
namespace GroupCopyAdmin
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ApplyRewardInfo")]
  public partial class ApplyRewardInfo : global::ProtoBuf.IExtensible
  {
    public ApplyRewardInfo() {}

    /// <summary>
    /// Readonly with no setter, so decoding appends into this instance. Merging a second stream
    /// into the same object therefore adds to the entries already there.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GroupCopyAdmin.ChaterItemData> _chaterData = new global::System.Collections.Generic.List<GroupCopyAdmin.ChaterItemData>();
    [global::ProtoBuf.ProtoMember(1, Name=@"chaterData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GroupCopyAdmin.ChaterItemData> chaterData
    {
      get { return _chaterData; }
    }

    private int? _nextTime;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nextTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int nextTime
    {
      // Unset reads as 0; nextTimeSpecified shows whether the value was sent.
      get { return _nextTime ?? default(int); }
      set { _nextTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool nextTimeSpecified
    {
      get { return _nextTime != null; }
      set { if (value == (_nextTime == null)) _nextTime = value ? this.nextTime : (int?)null; }
    }
    private bool ShouldSerializenextTime() { return nextTimeSpecified; }
    private void ResetnextTime() { nextTimeSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
