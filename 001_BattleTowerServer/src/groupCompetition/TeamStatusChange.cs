/*
 * Describes a protobuf-net message with one optional TeamStatusType under tag 1, kept in a
 * nullable field so a status that was never set is left off the wire.
 */
namespace groupCompetition
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TeamStatusChange")]
  public partial class TeamStatusChange : global::ProtoBuf.IExtensible
  {
    public TeamStatusChange() {}

    /// <summary>
    /// Null means unset, and the status getter then returns the enum default; read statusSpecified
    /// to tell an unset status from one set to that default.
    /// </summary>
    private groupCompetition.TeamStatusType? _status;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public groupCompetition.TeamStatusType status
    {
      get { return _status ?? default(groupCompetition.TeamStatusType); }
      set { _status = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool statusSpecified
    {
      get { return _status != null; }
      set { if (value == (_status == null)) _status = value ? this.status : (groupCompetition.TeamStatusType?)null; }
    }
    /// <summary>
    /// protobuf-net finds these two methods by name: ShouldSerializestatus decides whether tag 1 is
    /// written, and Resetstatus returns the field to unset.
    /// </summary>
    private bool ShouldSerializestatus() { return statusSpecified; }
    private void Resetstatus() { statusSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
