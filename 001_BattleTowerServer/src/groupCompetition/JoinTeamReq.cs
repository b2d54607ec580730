/*
 * Carries a list of hero ids and an optional team id as a protobuf request.
 */
namespace groupCompetition
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"JoinTeamReq")]
  public partial class JoinTeamReq : global::ProtoBuf.IExtensible
  {
    public JoinTeamReq() {}

    /// <summary>
    /// Never null. Each id is written as its own length-prefixed entry under tag 1, and decoding
    /// appends to whatever the list already holds.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _heroId = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(1, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> heroId
    {
      get { return _heroId; }
    }

    private string _teamId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"teamId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string teamId
    {
      // An unset team id reads as an empty string, so only teamIdSpecified tells it apart from an
      // explicit empty id. Assigning "" marks the field present and writes a zero-length string.
      get { return _teamId ?? ""; }
      set { _teamId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool teamIdSpecified
    {
      get { return _teamId != null; }
      set { if (value == (_teamId == null)) _teamId = value ? this.teamId : (string)null; }
    }
    private bool ShouldSerializeteamId() { return teamIdSpecified; }
    private void ResetteamId() { teamIdSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
