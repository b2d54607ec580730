/*
 * Carries an optional latestTime (ulong) and an optional matchId (uint) as a protobuf message.
 * Each is held in a nullable backing field, so an omitted field reads back as 0 but still reports
 * false from its Specified flag.
 */
namespace groupCompetition
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ParaForLiveMsg")]
  public partial class ParaForLiveMsg : global::ProtoBuf.IExtensible
  {
    public ParaForLiveMsg() {}

    private ulong? _latestTime;
    /// <summary>
    /// For an unsigned type TwosComplement is a plain varint: values below 128 take one byte, and
    /// values near the top of the ulong range take ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"latestTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong latestTime
    {
      get { return _latestTime ?? default(ulong); }
      set { _latestTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool latestTimeSpecified
    {
      get { return _latestTime != null; }
      set { if (value == (_latestTime == null)) _latestTime = value ? this.latestTime : (ulong?)null; }
    }
    private bool ShouldSerializelatestTime() { return latestTimeSpecified; }
    private void ResetlatestTime() { latestTimeSpecified = false; }

    /// <summary>
    /// matchId is unsigned here, while ReqNewGuess declares matchId as int, so moving a value
    /// between the two needs a cast.
    /// </summary>
    private uint? _matchId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"matchId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint matchId
    {
      get { return _matchId ?? default(uint); }
      set { _matchId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool matchIdSpecified
    {
      get { return _matchId != null; }
      // Setting true on an absent matchId stores 0 and marks it present; setting false makes it
      // absent again.
      set { if (value == (_matchId == null)) _matchId = value ? this.matchId : (uint?)null; }
    }
    private bool ShouldSerializematchId() { return matchIdSpecified; }
    private void ResetmatchId() { matchIdSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
