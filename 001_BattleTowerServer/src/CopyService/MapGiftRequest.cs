/*
 * Pairs a map id with an index as a protobuf-net message. Both fields are required and
 * varint-encoded, so each is written on every serialize, a zero value included. Unknown wire
 * fields are kept through the extension object.
 */
using System;
using System.Xml.Serialization;
using ProtoBuf;
namespace CopyService
{
 [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MapGiftRequest")]
  public class MapGiftRequest : global::ProtoBuf.IExtensible
  {
    public MapGiftRequest() {}
    
    private int _mapId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mapId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mapId
    {
      get { return _mapId; }
      set { _mapId = value; }
    }
    private int _index;
    /// <summary>
    /// The field number, not the property name, identifies index on the wire; renumbering either
    /// member breaks compatibility with peers that use the current numbers.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int index
    {
      get { return _index; }
      set { _index = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
