/*
 * Response message with no declared fields. Any fields it receives are kept only in the extension
 * object and are written back when it is serialized again.
 */
namespace RedPointService
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RedPointServiceResponse")]
  public partial class RedPointServiceResponse : global::ProtoBuf.IExtensible
  {
    public RedPointServiceResponse() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
