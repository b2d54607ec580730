/*
 * Returns recommended groups as a repeated list of GroupSimpleInfo entries in field 1; it travels
 * as field 5 of GroupPersonalCommonRspMsg.
 */
namespace groupproto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GroupRecommentRspMsg")]
  public partial class GroupRecommentRspMsg : global::ProtoBuf.IExtensible
  {
    public GroupRecommentRspMsg() {}

    /// <summary>
    /// Read-only and created up front, so it is never null. Callers add to it, decoding appends one
    /// entry per field-1 occurrence, and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<groupproto.GroupSimpleInfo> _groupSimpleInfo = new global::System.Collections.Generic.List<groupproto.GroupSimpleInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"groupSimpleInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<groupproto.GroupSimpleInfo> groupSimpleInfo
    {
      get { return _groupSimpleInfo; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
