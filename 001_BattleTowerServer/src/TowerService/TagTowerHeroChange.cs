/*
 * Carries an isDead enum value, two reduction amounts and a user id, all as optional protobuf-net
 * fields. Each field uses a nullable backing store, so the serializer writes it only when its
 * ShouldSerialize method reports it present. For unset fields the getters return 0, the enum's
 * zero value or "".
 */
namespace TowerService
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TagTowerHeroChange")]
  public partial class TagTowerHeroChange : global::ProtoBuf.IExtensible
  {
    public TagTowerHeroChange() {}

    private TowerService.eTowerDeadType? _isDead;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"isDead", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public TowerService.eTowerDeadType isDead
    {
      // An unset isDead reads as the eTowerDeadType value 0, which cannot be told apart from an
      // explicit 0 without isDeadSpecified.
      get { return _isDead ?? default(TowerService.eTowerDeadType); }
      set { _isDead = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool isDeadSpecified
    {
      get { return _isDead != null; }
      set { if (value == (_isDead == null)) _isDead = value ? this.isDead : (TowerService.eTowerDeadType?)null; }
    }
    private bool ShouldSerializeisDead() { return isDeadSpecified; }
    private void ResetisDead() { isDeadSpecified = false; }

    /// <summary>
    /// Encoded as a plain varint (TwosComplement), so a negative value takes ten bytes on the wire
    /// rather than using zigzag encoding.
    /// </summary>
    private int? _reduceEnegy;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reduceEnegy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int reduceEnegy
    {
      get { return _reduceEnegy ?? default(int); }
      set { _reduceEnegy = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool reduceEnegySpecified
    {
      get { return _reduceEnegy != null; }
      set { if (value == (_reduceEnegy == null)) _reduceEnegy = value ? this.reduceEnegy : (int?)null; }
    }
    private bool ShouldSerializereduceEnegy() { return reduceEnegySpecified; }
    private void ResetreduceEnegy() { reduceEnegySpecified = false; }

    /// <summary>
    /// Held as long, so values beyond the int range survive. Like reduceEnegy it is a plain varint,
    /// and an unset value reads as 0L.
    /// </summary>
    private long? _reduceLife;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"reduceLife", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long reduceLife
    {
      get { return _reduceLife ?? default(long); }
      set { _reduceLife = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool reduceLifeSpecified
    {
      get { return _reduceLife != null; }
      set { if (value == (_reduceLife == null)) _reduceLife = value ? this.reduceLife : (long?)null; }
    }
    private bool ShouldSerializereduceLife() { return reduceLifeSpecified; }
    private void ResetreduceLife() { reduceLifeSpecified = false; }

    private string _userId;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"userId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string userId
    {
      get { return _userId ?? ""; }
      set { _userId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool userIdSpecified
    {
      get { return _userId != null; }
      // Setting false discards whatever userId held, not just the flag: the string becomes null,
      // and later reads return "" until a new value is assigned.
      set { if (value == (_userId == null)) _userId = value ? this.userId : (string)null; }
    }
    private bool ShouldSerializeuserId() { return userIdSpecified; }
    private void ResetuserId() { userIdSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
