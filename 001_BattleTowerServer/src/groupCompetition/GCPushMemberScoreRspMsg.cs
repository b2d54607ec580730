/*
 * Carries a list of GCMemberScore entries and an optional GCBattleResult as one protobuf message.
 * The list is repeated field 1. The result is optional field 2, and its presence is tracked
 * through its nullable backing field and the resultSpecified flag.
 */
namespace groupCompetition
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GCPushMemberScoreRspMsg")]
  public partial class GCPushMemberScoreRspMsg : global::ProtoBuf.IExtensible
  {
    public GCPushMemberScoreRspMsg() {}

    /// <summary>
    /// Readonly and created up front, so it is never null. protobuf-net appends decoded entries
    /// into this same list, and an empty list writes nothing to the wire.
    /// </summary>
    private readonly global::System.Collections.Generic.List<groupCompetition.GCMemberScore> _memberScore = new global::System.Collections.Generic.List<groupCompetition.GCMemberScore>();
    [global::ProtoBuf.ProtoMember(1, Name=@"memberScore", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<groupCompetition.GCMemberScore> memberScore
    {
      get { return _memberScore; }
    }

    private groupCompetition.GCBattleResult? _result;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public groupCompetition.GCBattleResult result
    {
      // An absent result reads as the enum's zero value; only resultSpecified shows whether it was
      // actually sent.
      get { return _result ?? default(groupCompetition.GCBattleResult); }
      set { _result = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool resultSpecified
    {
      get { return _result != null; }
      set { if (value == (_result == null)) _result = value ? this.result : (groupCompetition.GCBattleResult?)null; }
    }
    private bool ShouldSerializeresult() { return resultSpecified; }
    private void Resetresult() { resultSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
