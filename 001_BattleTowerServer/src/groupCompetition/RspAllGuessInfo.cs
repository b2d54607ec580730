/*
 * Defines a protobuf message with no declared fields. Any fields that arrive are held only in the
 * extension object, so serializing it writes just those.
 */
namespace groupCompetition
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RspAllGuessInfo")]
  public partial class RspAllGuessInfo : global::ProtoBuf.IExtensible
  {
    public RspAllGuessInfo() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
