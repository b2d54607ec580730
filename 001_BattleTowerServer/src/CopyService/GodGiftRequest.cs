/*
 * Carries one required map identifier as a protobuf-net message. mapID is written on every
 * serialize, even when zero, and extensionObject holds any unrecognised wire fields so they are
 * kept when the message is written again.
 */
using System;
using System.Xml.Serialization;
using ProtoBuf;
namespace CopyService
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GodGiftRequest")]
  public class GodGiftRequest : global::ProtoBuf.IExtensible
  {
    public GodGiftRequest() {}
    
    private int _mapID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mapID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mapID
    {
      get { return _mapID; }
      set { _mapID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
