/*
 * Describes a protobuf-net message with two optional ints, mainPos under tag 1 and secretCfgId
 * under tag 2, and a repeated BattleHeroPosition list, teamHeroId, under tag 3. Each int keeps its
 * own nullable field, Specified flag and ShouldSerialize method, so either can be left out on its
 * own. The list is always present.
 */
namespace groupSecret
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CreateGroupSecretReqMsg")]
  public partial class CreateGroupSecretReqMsg : global::ProtoBuf.IExtensible
  {
    public CreateGroupSecretReqMsg() {}

    /// <summary>
    /// Worked case: setting mainPos = 0 makes mainPosSpecified true and writes tag 1 with value 0,
    /// while never setting it writes nothing. Both read back as 0 from mainPos, and only
    /// mainPosSpecified differs.
    /// </summary>
    private int? _mainPos;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mainPos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mainPos
    {
      get { return _mainPos ?? default(int); }
      set { _mainPos = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool mainPosSpecified
    {
      get { return _mainPos != null; }
      set { if (value == (_mainPos == null)) _mainPos = value ? this.mainPos : (int?)null; }
    }
    private bool ShouldSerializemainPos() { return mainPosSpecified; }
    private void ResetmainPos() { mainPosSpecified = false; }

    private int? _secretCfgId;
    /// <summary>
    /// TwosComplement writes the int as a plain varint, so a negative secretCfgId takes ten bytes
    /// on the wire, while values from 0 to 127 take one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"secretCfgId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int secretCfgId
    {
      get { return _secretCfgId ?? default(int); }
      set { _secretCfgId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool secretCfgIdSpecified
    {
      get { return _secretCfgId != null; }
      set { if (value == (_secretCfgId == null)) _secretCfgId = value ? this.secretCfgId : (int?)null; }
    }
    private bool ShouldSerializesecretCfgId() { return secretCfgIdSpecified; }
    private void ResetsecretCfgId() { secretCfgIdSpecified = false; }

    /// <summary>
    /// Holds the same kind of positions as ChangeDefendTeamReqMsg.teamHeroId, but under tag 3
    /// rather than 2.
    /// </summary>
    private readonly global::System.Collections.Generic.List<BattleCommon.BattleHeroPosition> _teamHeroId = new global::System.Collections.Generic.List<BattleCommon.BattleHeroPosition>();
    [global::ProtoBuf.ProtoMember(3, Name=@"teamHeroId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<BattleCommon.BattleHeroPosition> teamHeroId
    {
      get { return _teamHeroId; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
