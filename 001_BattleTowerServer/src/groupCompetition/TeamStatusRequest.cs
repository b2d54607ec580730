/*
 * Describes a protobuf-net message with one optional GCRequestType under tag 1, the same enum that
 * TeamRequest carries under tag 2.
 */
namespace groupCompetition
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TeamStatusRequest")]
  public partial class TeamStatusRequest : global::ProtoBuf.IExtensible
  {
    public TeamStatusRequest() {}

    private groupCompetition.GCRequestType? _reqType;
    /// <summary>
    /// The tag number, not the property name, is what goes on the wire, so changing 1 here breaks
    /// reading messages from the other end; TwosComplement writes the enum as a plain varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"reqType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public groupCompetition.GCRequestType reqType
    {
      get { return _reqType ?? default(groupCompetition.GCRequestType); }
      set { _reqType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool reqTypeSpecified
    {
      get { return _reqType != null; }
      set { if (value == (_reqType == null)) _reqType = value ? this.reqType : (groupCompetition.GCRequestType?)null; }
    }
    private bool ShouldSerializereqType() { return reqTypeSpecified; }
    private void ResetreqType() { reqTypeSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Created on demand when createIfMissing is true, and holds fields with undeclared tags so
    /// they survive a read and rewrite.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
