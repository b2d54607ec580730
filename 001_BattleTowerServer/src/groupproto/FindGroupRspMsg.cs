/*
 * Response payload wrapping one optional groupproto.GroupSimpleInfo message, where null means the
 * field is absent.
 */
namespace groupproto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FindGroupRspMsg")]
  public partial class FindGroupRspMsg : global::ProtoBuf.IExtensible
  {
    public FindGroupRspMsg() {}

    private groupproto.GroupSimpleInfo _groupSimpleInfo = null;
    /// <summary>
    /// There is no Specified flag here. A null reference is left out of the output, and it stays
    /// null after a read that lacks field 1, so callers must check for null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"groupSimpleInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public groupproto.GroupSimpleInfo groupSimpleInfo
    {
      get { return _groupSimpleInfo; }
      set { _groupSimpleInfo = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
