/*
 * Request payload that pairs a list of BattleCommon.BattleHeroPosition entries with an id and a
 * groupSecret.GroupSecretIndex value for protobuf-net. The list is a repeated field owned by the
 * message. The id and index are optional and kept in nullable fields, and their Specified flags
 * decide through ShouldSerialize whether they are written.
 */
namespace groupSecret
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"JoinSecretDefendReqMsg")]
  public partial class JoinSecretDefendReqMsg : global::ProtoBuf.IExtensible
  {
    public JoinSecretDefendReqMsg() {}

    /// <summary>
    /// Field 1 carries nested messages, one per entry. The list instance never changes, so replace
    /// its contents with Clear and Add rather than by assignment.
    /// </summary>
    private readonly global::System.Collections.Generic.List<BattleCommon.BattleHeroPosition> _heroId = new global::System.Collections.Generic.List<BattleCommon.BattleHeroPosition>();
    [global::ProtoBuf.ProtoMember(1, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<BattleCommon.BattleHeroPosition> heroId
    {
      get { return _heroId; }
    }

    private string _id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string id
    {
      get { return _id ?? ""; }
      set { _id = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool idSpecified
    {
      get { return _id != null; }
      set { if (value == (_id == null)) _id = value ? this.id : (string)null; }
    }
    private bool ShouldSerializeid() { return idSpecified; }
    private void Resetid() { idSpecified = false; }

    private groupSecret.GroupSecretIndex? _index;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public groupSecret.GroupSecretIndex index
    {
      // When index is unset this yields default(GroupSecretIndex), the zero value of the enum, so
      // check indexSpecified to tell an absent index from that value.
      get { return _index ?? default(groupSecret.GroupSecretIndex); }
      set { _index = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool indexSpecified
    {
      get { return _index != null; }
      set { if (value == (_index == null)) _index = value ? this.index : (groupSecret.GroupSecretIndex?)null; }
    }
    private bool ShouldSerializeindex() { return indexSpecified; }
    private void Resetindex() { indexSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
