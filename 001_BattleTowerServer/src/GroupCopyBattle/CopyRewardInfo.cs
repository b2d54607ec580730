/*
 * Reports the rewards of a group copy battle as a protobuf message: two repeated CopyRewardStruct
 * lists, drop and personalReward, plus the optional int fields finalHitPrice and gold. The lists
 * always exist and are only filled in place. The ints use nullable backing fields, so an unset
 * value reads as 0 but is not encoded.
 */
namespace GroupCopyBattle
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CopyRewardInfo")]
  public partial class CopyRewardInfo : global::ProtoBuf.IExtensible
  {
    public CopyRewardInfo() {}

    /// <summary>
    /// A read-only list field. Decoding appends each repeated field 1 entry to it, and an empty
    /// list puts nothing on the wire.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GroupCopyBattle.CopyRewardStruct> _drop = new global::System.Collections.Generic.List<GroupCopyBattle.CopyRewardStruct>();
    [global::ProtoBuf.ProtoMember(1, Name=@"drop", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GroupCopyBattle.CopyRewardStruct> drop
    {
      get { return _drop; }
    }

    /// <summary>
    /// finalHitPrice and gold share the same presence rule: a 0 that was assigned is written, but a
    /// 0 read from an unset field is not.
    /// </summary>
    private int? _finalHitPrice;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"finalHitPrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int finalHitPrice
    {
      get { return _finalHitPrice ?? default(int); }
      set { _finalHitPrice = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool finalHitPriceSpecified
    {
      get { return _finalHitPrice != null; }
      set { if (value == (_finalHitPrice == null)) _finalHitPrice = value ? this.finalHitPrice : (int?)null; }
    }
    private bool ShouldSerializefinalHitPrice() { return finalHitPriceSpecified; }
    private void ResetfinalHitPrice() { finalHitPriceSpecified = false; }

    private int? _gold;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gold
    {
      get { return _gold ?? default(int); }
      set { _gold = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool goldSpecified
    {
      get { return _gold != null; }
      set { if (value == (_gold == null)) _gold = value ? this.gold : (int?)null; }
    }
    private bool ShouldSerializegold() { return goldSpecified; }
    private void Resetgold() { goldSpecified = false; }

    /// <summary>
    /// Tag 4 comes after the two ints. Field numbers, not declaration order, decide the wire
    /// layout, so the numbers must stay as they are.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GroupCopyBattle.CopyRewardStruct> _personalReward = new global::System.Collections.Generic.List<GroupCopyBattle.CopyRewardStruct>();
    [global::ProtoBuf.ProtoMember(4, Name=@"personalReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GroupCopyBattle.CopyRewardStruct> personalReward
    {
      get { return _personalReward; }
    }

    /// <summary>
    /// Unrecognised fields from decoded input are kept here and re-encoded with the rest.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
