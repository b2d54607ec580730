/*
 * Describes one reward entry as a string id and an integer count, under tags 1 and 2, and is the
 * element type of the response's reward list. Both fields stay null until assigned, and only
 * assigned fields are serialized.
 */
namespace limitHeroType
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GamebleReward")]
  public partial class GamebleReward : global::ProtoBuf.IExtensible
  {
    public GamebleReward() {}

    private string _rewardId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rewardId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string rewardId
    {
      // An unset id reads as an empty string, so an empty-string check alone cannot tell a missing
      // id from a blank one.
      get { return _rewardId ?? ""; }
      set { _rewardId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool rewardIdSpecified
    {
      get { return _rewardId != null; }
      set { if (value == (_rewardId == null)) _rewardId = value ? this.rewardId : (string)null; }
    }
    private bool ShouldSerializerewardId() { return rewardIdSpecified; }
    private void ResetrewardId() { rewardIdSpecified = false; }

    private int? _rewardNum;
    /// <summary>
    /// A rewardNum explicitly set to 0 is still written, because ShouldSerializerewardNum checks
    /// presence, not value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rewardNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rewardNum
    {
      get { return _rewardNum ?? default(int); }
      set { _rewardNum = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool rewardNumSpecified
    {
      get { return _rewardNum != null; }
      // Switching presence off discards the stored count whatever it was; switching it on for an
      // unset count stores 0.
      set { if (value == (_rewardNum == null)) _rewardNum = value ? this.rewardNum : (int?)null; }
    }
    private bool ShouldSerializerewardNum() { return rewardNumSpecified; }
    private void ResetrewardNum() { rewardNumSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
