/*
 * Carries one group request of several kinds in a single protobuf message: optional nested request
 * messages in fields 1–4 and 6, a reqType enum in field 5 and a version string in field 7. A
 * sender sets reqType plus the nested message that fits it. Nothing in the class ties the two
 * together or stops several nested messages from being set at once, so a receiver has to choose
 * the payload by reqType. Each scalar keeps a nullable backing value, so "never set" stays
 * different from "set to the default". The getter, the Specified property and the
 * ShouldSerialize/Reset pair all read or clear that same field.
 */
namespace groupproto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GroupPersonalCommonReqMsg")]
  public partial class GroupPersonalCommonReqMsg : global::ProtoBuf.IExtensible
  {
    public GroupPersonalCommonReqMsg() {}

    /// <summary>
    /// Null means absent: with DefaultValue(null), protobuf-net writes nothing for field 1 until a
    /// message is assigned, and decoding leaves it null when the field is missing.
    /// </summary>
    private groupproto.ApplyJoinGroupReqMsg _applyJoinGroupReq = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"applyJoinGroupReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public groupproto.ApplyJoinGroupReqMsg applyJoinGroupReq
    {
      get { return _applyJoinGroupReq; }
      set { _applyJoinGroupReq = value; }
    }

    private groupproto.FindGroupReqMsg _findGroupReq = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"findGroupReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public groupproto.FindGroupReqMsg findGroupReq
    {
      get { return _findGroupReq; }
      set { _findGroupReq = value; }
    }

    private groupproto.GroupDonateReqMsg _groupDonateReq = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"groupDonateReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public groupproto.GroupDonateReqMsg groupDonateReq
    {
      get { return _groupDonateReq; }
      set { _groupDonateReq = value; }
    }

    private groupproto.GroupRecommentReqMsg _groupRecommentReq = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"groupRecommentReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public groupproto.GroupRecommentReqMsg groupRecommentReq
    {
      get { return _groupRecommentReq; }
      set { _groupRecommentReq = value; }
    }

    /// <summary>
    /// Nullable so an unsent reqType stays null; the getter then returns default(RequestType),
    /// which is 0, a number no RequestType member carries.
    /// </summary>
    private groupproto.RequestType? _reqType;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"reqType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public groupproto.RequestType reqType
    {
      get { return _reqType ?? default(groupproto.RequestType); }
      set { _reqType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool reqTypeSpecified
    {
      get { return _reqType != null; }
      // Acts only when the requested state differs from the current one. Setting true while null
      // stores the getter's value, here 0, so field 5 is then written as 0. Setting false clears
      // it to null. Repeating the same value changes nothing.
      set { if (value == (_reqType == null)) _reqType = value ? this.reqType : (groupproto.RequestType?)null; }
    }
    private bool ShouldSerializereqType() { return reqTypeSpecified; }
    private void ResetreqType() { reqTypeSpecified = false; }

    private groupproto.TransferGroupLeaderPostReqMsg _transferLeaderPostReq = null;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"transferLeaderPostReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public groupproto.TransferGroupLeaderPostReqMsg transferLeaderPostReq
    {
      get { return _transferLeaderPostReq; }
      set { _transferLeaderPostReq = value; }
    }

    private string _version;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string version
    {
      get { return _version ?? ""; }
      set { _version = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool versionSpecified
    {
      get { return _version != null; }
      set { if (value == (_version == null)) _version = value ? this.version : (string)null; }
    }
    private bool ShouldSerializeversion() { return versionSpecified; }
    private void Resetversion() { versionSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Holds fields the decoder did not recognise so they are written back out on re-serialization;
    /// with createIfMissing true, protobuf-net creates the holder on first use.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
