/*
 * Carries two team scores, the enemy group's on tag 1 and the caller's own group's on tag 2, as
 * optional signed varints. Each score keeps a nullable backing field, so a score of 0 that was
 * actually sent can be told apart, through its Specified property, from one that never arrived.
 * ShouldSerialize leaves unset scores off the wire.
 */
namespace groupCompetition
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GCMatchGroupScoreRspMsg")]
  public partial class GCMatchGroupScoreRspMsg : global::ProtoBuf.IExtensible
  {
    public GCMatchGroupScoreRspMsg() {}

    private int? _enemyGroupScore;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"enemyGroupScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int enemyGroupScore
    {
      // Reads as 0 when unset. A negative score is legal for int and takes ten bytes as a varint.
      get { return _enemyGroupScore ?? default(int); }
      set { _enemyGroupScore = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool enemyGroupScoreSpecified
    {
      get { return _enemyGroupScore != null; }
      // Setting true on an unset score stores 0 so that tag 1 is written; setting false clears it
      // to null; matching requests do nothing.
      set { if (value == (_enemyGroupScore == null)) _enemyGroupScore = value ? this.enemyGroupScore : (int?)null; }
    }
    private bool ShouldSerializeenemyGroupScore() { return enemyGroupScoreSpecified; }
    private void ResetenemyGroupScore() { enemyGroupScoreSpecified = false; }

    private int? _myGroupScore;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"myGroupScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int myGroupScore
    {
      // An absent own-group score also reads as 0, so comparing the two scores without checking
      // both Specified flags can treat a missing score as 0.
      get { return _myGroupScore ?? default(int); }
      set { _myGroupScore = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool myGroupScoreSpecified
    {
      get { return _myGroupScore != null; }
      set { if (value == (_myGroupScore == null)) _myGroupScore = value ? this.myGroupScore : (int?)null; }
    }
    private bool ShouldSerializemyGroupScore() { return myGroupScoreSpecified; }
    private void ResetmyGroupScore() { myGroupScoreSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
