/*
 * Defines the wire contracts for two sweep-buff requests in a dungeon. One exchanges a buff and
 * names both the dungeon id and the buff id; the other gives up and names only the dungeon id.
 * Each type keeps unknown tags in its extension object.
 */
namespace magicSecret {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ExchangeSweepBuffReqMsg")]
  public class ExchangeSweepBuffReqMsg : global::ProtoBuf.IExtensible
  {
    public ExchangeSweepBuffReqMsg() {}

    private int _dungeonId;
    /// <summary>
    /// Both ids are required plain ints, so they are written on every message, even when 0.
    /// Negative values take the full ten-byte varint form.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"dungeonId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int dungeonId
    {
      get { return _dungeonId; }
      set { _dungeonId = value; }
    }

    private int _buffId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"buffId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int buffId
    {
      get { return _buffId; }
      set { _buffId = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GiveUpSweepBuffReqMsg")]
  public class GiveUpSweepBuffReqMsg : global::ProtoBuf.IExtensible
  {
    public GiveUpSweepBuffReqMsg() { }

    private int _dungeonId;
    /// <summary>
    /// Uses the same tag 1 and type as the exchange request, so both messages identify the dungeon
    /// the same way on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"dungeonId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int dungeonId
    {
      get { return _dungeonId; }
      set { _dungeonId = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
