namespace groupCompetition
{
  /// <summary>
  /// Pushed when another member invites the player into a team of the guild competition:
  /// the team to join and the text that the invitation box shows.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TeamInvitation")]
  public partial class TeamInvitation : global::ProtoBuf.IExtensible
  {
    public TeamInvitation() {}

    private string _teamId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"teamId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string teamId
    {
      get { return _teamId; }
      set { _teamId = value; }
    }

    private string _tips = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"tips", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string tips
    {
      get { return _tips; }
      set { _tips = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
