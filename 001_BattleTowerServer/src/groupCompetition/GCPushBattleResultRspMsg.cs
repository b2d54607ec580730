/*
 * Carries an index and a battle result as one protobuf message. Each field sits in a nullable
 * backing field, so "never set" can be told apart from a value of zero. The public property
 * returns the stored value or the type's default, and the Specified flag reports and toggles
 * presence. protobuf-net calls ShouldSerialize to decide whether to write a field and Reset to
 * clear it.
 */
namespace groupCompetition
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GCPushBattleResultRspMsg")]
  public partial class GCPushBattleResultRspMsg : global::ProtoBuf.IExtensible
  {
    public GCPushBattleResultRspMsg() {}

    private int? _index;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int index
    {
      get { return _index ?? default(int); }
      set { _index = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool indexSpecified
    {
      get { return _index != null; }
      // Acts only when the requested state differs from the current one. Turning it on for an
      // absent index stores 0 (the getter's default), turning it off drops the value, and
      // repeating the current state changes nothing.
      set { if (value == (_index == null)) _index = value ? this.index : (int?)null; }
    }
    private bool ShouldSerializeindex() { return indexSpecified; }
    private void Resetindex() { indexSpecified = false; }

    private groupCompetition.GCBattleResult? _result;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public groupCompetition.GCBattleResult result
    {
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

    /// <summary>
    /// Holds fields read from the wire that match no member here, so they are kept and written out
    /// again; it is created only when asked for with createIfMissing.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
