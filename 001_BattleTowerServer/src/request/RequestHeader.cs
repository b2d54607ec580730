/*
 * Defines the header sent with a request in protobuf-net's generated style: a required command
 * (tag 1) plus optional identity, sequence and view fields. Each optional scalar is stored in a
 * nullable or null-initialised field, so "unset" can be told apart from a default value. The
 * public getter hides this by returning "" or 0. The matching Specified property and
 * ShouldSerialize method decide whether the field is written.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace request
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RequestHeader")]
    public class RequestHeader : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Required, and it has no Specified flag, so it cannot be marked absent.
        /// </summary>
        private MsgDef.Command _command;
        private string _userId = null;
        private string _token = null;
        private int? _seqID;
        private ClientView.ClientViewData _clientGenerated = null;
        private int? _redpointVersion;
        private int? _entranceId;
        private int? _viewId;
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"command", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public MsgDef.Command command
        {
            get { return _command; }
            set { _command = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"userId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string userId
        {
            // An unset userId reads as "", so use userIdSpecified rather than the getter to tell
            // absent from empty.
            get { return _userId ?? ""; }
            set { _userId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool userIdSpecified
        {
          get { return _userId != null; }
          // Setting true on an unset field assigns this.userId, which is "", so the field becomes
          // present and serializes as an empty string. Setting false clears it.
          set { if (value == (_userId == null)) _userId = value ? this.userId : (string)null; }
        }
        /// <summary>
        /// protobuf-net calls ShouldSerialize to skip absent members and Reset to clear them; both
        /// go through the Specified property.
        /// </summary>
        private bool ShouldSerializeuserId() { return userIdSpecified; }
        private void ResetuserId() { userIdSpecified = false; }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string token
        {
            // Same as userId: an unset token reads as "" and only tokenSpecified shows whether it
            // was sent.
            get { return _token ?? ""; }
            set { _token = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool tokenSpecified
        {
          get { return _token != null; }
          set { if (value == (_token == null)) _token = value ? this.token : (string)null; }
        }
        private bool ShouldSerializetoken() { return tokenSpecified; }
        private void Resettoken() { tokenSpecified = false; }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"seqID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int seqID
        {
            // An unset seqID reads as 0. For example, seqIDSpecified true with seqID 0 means a
            // zero was sent, while false means the field is absent.
            get { return _seqID ?? default(int); }
            set { _seqID = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool seqIDSpecified
        {
          get { return _seqID != null; }
          // Setting true on an unset value stores 0 and makes it present; setting true when a
          // value is already set keeps that value.
          set { if (value == (_seqID == null)) _seqID = value ? this.seqID : default(int?); }
        }
        private bool ShouldSerializeseqID() { return seqIDSpecified; }
        private void ResetseqID() { seqIDSpecified = false; }

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"clientGenerated", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ClientView.ClientViewData clientGenerated
        {
            get { return _clientGenerated; }
            set { _clientGenerated = value; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"redpointVersion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int redpointVersion
        {
            // Uses the same nullable pattern as seqID: an unset value reads as 0.
            get { return _redpointVersion ?? default(int); }
            set { _redpointVersion = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool redpointVersionSpecified
        {
          get { return _redpointVersion != null; }
          set { if (value == (_redpointVersion == null)) _redpointVersion = value ? this.redpointVersion : default(int?); }
        }
        private bool ShouldSerializeredpointVersion() { return redpointVersionSpecified; }
        private void ResetredpointVersion() { redpointVersionSpecified = false; }

        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"entranceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int entranceId
        {
            get { return _entranceId ?? default(int); }
            set { _entranceId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool entranceIdSpecified
        {
          get { return _entranceId != null; }
          set { if (value == (_entranceId == null)) _entranceId = value ? this.entranceId : default(int?); }
        }
        /// <summary>
        /// entranceId is written only once it has been assigned, so an explicit 0 still goes on the
        /// wire.
        /// </summary>
        private bool ShouldSerializeentranceId() { return entranceIdSpecified; }
        private void ResetentranceId() { entranceIdSpecified = false; }

        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"viewId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int viewId
        {
            // An unset viewId reads as 0; viewIdSpecified tells it apart from an assigned 0.
            get { return _viewId ?? default(int); }
            set { _viewId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool viewIdSpecified
        {
          get { return _viewId != null; }
          set { if (value == (_viewId == null)) _viewId = value ? this.viewId : default(int?); }
        }
        private bool ShouldSerializeviewId() { return viewIdSpecified; }
        private void ResetviewId() { viewIdSpecified = false; }
  }
}
#pragma warning restore CS1591, CS0612, CS3021
