/*
 * Describes a protobuf-net message with two repeated HeroLeftInfo lists, enemyLeft under tag 1 and
 * myLeft under tag 3, and an optional GroupSecretIndex under tag 2. Both lists are get-only and
 * always present, so a reader sees an empty list rather than null when the sender wrote no items.
 * The index alone uses the nullable-field and ShouldSerializeindex pattern.
 */
namespace groupSecret
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AttackEnemyEndReqMsg")]
  public partial class AttackEnemyEndReqMsg : global::ProtoBuf.IExtensible
  {
    public AttackEnemyEndReqMsg() {}

    /// <summary>
    /// Each HeroLeftInfo the sender wrote becomes one entry, in wire order, and nothing here
    /// deduplicates or counts them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<groupSecret.HeroLeftInfo> _enemyLeft = new global::System.Collections.Generic.List<groupSecret.HeroLeftInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"enemyLeft", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<groupSecret.HeroLeftInfo> enemyLeft
    {
      get { return _enemyLeft; }
    }

    /// <summary>
    /// Null until the index is set or read. The index getter then returns
    /// default(GroupSecretIndex), which looks the same as an explicit default, so check
    /// indexSpecified.
    /// </summary>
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
      set { if (value == (_index == null)) _index = value ? this.index : (groupSecret.GroupSecretIndex?)null; }
    }
    private bool ShouldSerializeindex() { return indexSpecified; }
    private void Resetindex() { indexSpecified = false; }

    /// <summary>
    /// Items under tag 3 land here and never in enemyLeft, and no rule ties the two lists' lengths
    /// together.
    /// </summary>
    private readonly global::System.Collections.Generic.List<groupSecret.HeroLeftInfo> _myLeft = new global::System.Collections.Generic.List<groupSecret.HeroLeftInfo>();
    [global::ProtoBuf.ProtoMember(3, Name=@"myLeft", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<groupSecret.HeroLeftInfo> myLeft
    {
      get { return _myLeft; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
