/*
 * Describes a protobuf-net message with a repeated BattleCommon.BattleHeroPosition list under tag
 * 1 and an optional GroupSecretIndex under tag 2, the same index tag that AttackEnemyEndReqMsg
 * uses.
 */
namespace groupSecret
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AttackEnemyStartReqMsg")]
  public partial class AttackEnemyStartReqMsg : global::ProtoBuf.IExtensible
  {
    public AttackEnemyStartReqMsg() {}

    /// <summary>
    /// Never null and filled by Add. Positions keep the order they were written in, and nothing
    /// here limits their count or checks for repeats.
    /// </summary>
    private readonly global::System.Collections.Generic.List<BattleCommon.BattleHeroPosition> _heroList = new global::System.Collections.Generic.List<BattleCommon.BattleHeroPosition>();
    [global::ProtoBuf.ProtoMember(1, Name=@"heroList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<BattleCommon.BattleHeroPosition> heroList
    {
      get { return _heroList; }
    }

    private groupSecret.GroupSecretIndex? _index;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public groupSecret.GroupSecretIndex index
    {
      get { return _index ?? default(groupSecret.GroupSecretIndex); }
      set { _index = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool indexSpecified
    {
      get { return _index != null; }
      // Setting this true when index is unset stores the current getter value,
      // default(GroupSecretIndex), so tag 2 is then written even though nothing was chosen.
      set { if (value == (_index == null)) _index = value ? this.index : (groupSecret.GroupSecretIndex?)null; }
    }
    private bool ShouldSerializeindex() { return indexSpecified; }
    private void Resetindex() { indexSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
