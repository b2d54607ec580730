/*
 * Defines the wire contracts for a match exchange. The request has no fields of its own. The
 * response returns the opposing user's id and score along with a list of team entries. Both types
 * keep unknown tags in their extension object, so added fields pass through unchanged.
 */
namespace HonourMsgMatch {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HonourMsgMatchReq")]
  public class HonourMsgMatchReq : global::ProtoBuf.IExtensible
  {
    public HonourMsgMatchReq() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HonourMsgMatchResp")]
  public class HonourMsgMatchResp : global::ProtoBuf.IExtensible
  {
    public HonourMsgMatchResp() {}
    
    /// <summary>
    /// Tag 3 is declared before tags 1 and 2; on the wire, the tag numbers identify each field, not
    /// the declaration order. The list is never null, and deserialization appends to it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::PeakArenaService.TeamInfo> _armyTeamInfo = new global::System.Collections.Generic.List<global::PeakArenaService.TeamInfo>();
    [global::ProtoBuf.ProtoMember(3, Name=@"armyTeamInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::PeakArenaService.TeamInfo> armyTeamInfo
    {
      get { return _armyTeamInfo; }
    }
  
    private string _enemyUserId = default(string);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"enemyUserId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string enemyUserId
    {
      // An unset id reads as empty text; check enemyUserIdSpecified to tell an absent id from an
      // empty one.
      get { return _enemyUserId ?? string.Empty;}
      set { _enemyUserId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool enemyUserIdSpecified
    {
      get { return this._enemyUserId != null; }
      set
      {
        if (value == (this._enemyUserId == null)) this._enemyUserId = value ? this.enemyUserId : (string) null;
      }
    }
    private bool ShouldSerializeenemyUserId() { return enemyUserIdSpecified; }
    private void ResetenemyUserId() { enemyUserIdSpecified = false; }
    
    private int? _enemyScore;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"enemyScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int enemyScore
    {
      // An unset score reads as 0, so here a real score of 0 looks the same as a missing one.
      // Assigning any value, 0 included, marks the field as specified, and it is then written.
      get { return this._enemyScore ?? default(int); }
      set { this._enemyScore = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool enemyScoreSpecified
    {
      get { return this._enemyScore != null; }
      set
      {
        // Setting true on an unset score stores 0. Setting false drops the value, so tag 2 is left
        // out.
        if (value == (this._enemyScore == null)) this._enemyScore = value ? this.enemyScore : (int?) null;
      }
    }
    private bool ShouldSerializeenemyScore() { return enemyScoreSpecified; }
    private void ResetenemyScore() { enemyScoreSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
