/*
 * Declares protobuf-net contracts for group management requests and responses.
 * GroupBaseMgrCommonReqMsg wraps a required reqType, an optional version and up to four optional
 * nested request messages: create, rename, announcement and settings. GroupBaseMgrCommonRspMsg
 * returns a required reqType and success flag, an optional tip and an optional nested creation
 * result. Each optional scalar keeps a nullable or null backing field, and a getter that returns a
 * default when that field is unset. Each also has a Specified flag and a ShouldSerialize/Reset
 * pair, through which protobuf-net decides whether the field goes on the wire.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace groupproto
{
    /// <summary>
    /// Both fields are marked required in the contract and have no Specified flag, so the getters
    /// return whatever is stored, including null.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CreateGroupReqMsg")]
    public class CreateGroupReqMsg : global::ProtoBuf.IExtensible
    {
        public CreateGroupReqMsg() {}
        private string _groupName;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"groupName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string groupName
        {
            get { return _groupName; }
            set { _groupName = value; }
        }
        private string _icon;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string icon
        {
            get { return _icon; }
            set { _icon = value; }
        }
        /// <summary>
        /// Holds fields read from the wire that this contract does not declare, so they are kept on
        /// a round trip. GetExtensionObject creates the holder lazily, and only when
        /// createIfMissing is true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CreateGroupRspMsg")]
    public class CreateGroupRspMsg : global::ProtoBuf.IExtensible
    {
        public CreateGroupRspMsg() {}
        /// <summary>
        /// The nullable backing field lets an explicit 0 be sent, while an unset value is not
        /// written at all. When the field is absent the getter still returns 0, so callers must
        /// check rankIndexSpecified to tell the two apart.
        /// </summary>
        private int? _rankIndex;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rankIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rankIndex
        {
            get { return _rankIndex ?? default(int); }
            set { _rankIndex = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool rankIndexSpecified
        {
            get { return _rankIndex != null; }
            // Setting true when unset stores 0, and setting false clears the field to null. For
            // example, if rankIndex holds 5, setting true keeps 5, while setting false drops it
            // and the getter then returns 0.
            set { if (value == (_rankIndex == null)) _rankIndex = value ? this.rankIndex : (int?)null; }
        }
        /// <summary>
        /// protobuf-net finds these private ShouldSerialize and Reset methods by naming convention.
        /// It writes the field only when the first returns true.
        /// </summary>
        private bool ShouldSerializerankIndex() { return rankIndexSpecified; }
        private void ResetrankIndex() { rankIndexSpecified = false; }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ModifyGroupNameReqMsg")]
    public class ModifyGroupNameReqMsg : global::ProtoBuf.IExtensible
    {
        public ModifyGroupNameReqMsg() {}
        private string _groupName;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"groupName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string groupName
        {
            get { return _groupName; }
            set { _groupName = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ModifyAnnouncementReqMsg")]
    public class ModifyAnnouncementReqMsg : global::ProtoBuf.IExtensible
    {
        public ModifyAnnouncementReqMsg() {}
        private string _announcement;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"announcement", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string announcement
        {
            get { return _announcement; }
            set { _announcement = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GroupSettingReqMsg")]
    public class GroupSettingReqMsg : global::ProtoBuf.IExtensible
    {
        public GroupSettingReqMsg() {}
        /// <summary>
        /// Each of the four settings is optional and written only when its Specified flag is true,
        /// so a message can carry any subset of them. A receiver should read the flags rather than
        /// compare values against "" or 0.
        /// </summary>
        private string _groupIcon;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"groupIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string groupIcon
        {
            get { return _groupIcon ?? ""; }
            set { _groupIcon = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool groupIconSpecified
        {
            get { return _groupIcon != null; }
            // Same toggle rule as the other optional fields: true on an unset icon stores "",
            // false stores null, and a repeated value is left as it is.
            set { if (value == (_groupIcon == null)) _groupIcon = value ? this.groupIcon : null; }
        }
        private bool ShouldSerializegroupIcon() { return groupIconSpecified; }
        private void ResetgroupIcon() { groupIconSpecified = false; }

        private string _declaration;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"declaration", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string declaration
        {
            get { return _declaration ?? ""; }
            set { _declaration = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool declarationSpecified
        {
            get { return _declaration != null; }
            set { if (value == (_declaration == null)) _declaration = value ? this.declaration : null; }
        }
        private bool ShouldSerializedeclaration() { return declarationSpecified; }
        private void Resetdeclaration() { declarationSpecified = false; }

        /// <summary>
        /// When unset, the getter reports GroupValidateType.NON. An explicitly sent NON and an
        /// absent value therefore read the same, and only validateTypeSpecified separates them.
        /// </summary>
        private GroupValidateType? _validateType;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"validateType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public GroupValidateType validateType
        {
            get { return _validateType ?? GroupValidateType.NON; }
            set { _validateType = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool validateTypeSpecified
        {
            get { return _validateType != null; }
            set { if (value == (_validateType == null)) _validateType = value ? this.validateType : (GroupValidateType?)null; }
        }
        private bool ShouldSerializevalidateType() { return validateTypeSpecified; }
        private void ResetvalidateType() { validateTypeSpecified = false; }

        /// <summary>
        /// Absent and explicit 0 both read back as 0 through the getter. applyLevelSpecified is
        /// true only after a value was assigned or read from the wire.
        /// </summary>
        private int? _applyLevel;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"applyLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int applyLevel
        {
            get { return _applyLevel ?? default(int); }
            set { _applyLevel = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool applyLevelSpecified
        {
            get { return _applyLevel != null; }
            set { if (value == (_applyLevel == null)) _applyLevel = value ? this.applyLevel : (int?)null; }
        }
        private bool ShouldSerializeapplyLevel() { return applyLevelSpecified; }
        private void ResetapplyLevel() { applyLevelSpecified = false; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// The envelope for group management requests. reqType is always expected, while the nested
    /// messages in fields 3 to 6 are each independent and nullable. The code does not enforce which
    /// nested message matches which reqType, so the sender and receiver must agree on that pairing.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GroupBaseMgrCommonReqMsg")]
    public class GroupBaseMgrCommonReqMsg : global::ProtoBuf.IExtensible
    {
        public GroupBaseMgrCommonReqMsg() {}
        private RequestType _reqType;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"reqType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public RequestType reqType
        {
            get { return _reqType; }
            set { _reqType = value; }
        }
        /// <summary>
        /// Optional text. The getter returns "" when it was not sent, so versionSpecified is the
        /// only way to detect that it is absent.
        /// </summary>
        private string _version;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
            set { if (value == (_version == null)) _version = value ? this.version : null; }
        }
        private bool ShouldSerializeversion() { return versionSpecified; }
        private void Resetversion() { versionSpecified = false; }

        /// <summary>
        /// Nested messages use DefaultValue(null), so a null reference is simply not written. The
        /// field numbers 3 to 6 identify the nested messages on the wire and must stay stable for
        /// existing peers to decode them.
        /// </summary>
        private CreateGroupReqMsg _createGroupReq;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"createGroupReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CreateGroupReqMsg createGroupReq
        {
            get { return _createGroupReq; }
            set { _createGroupReq = value; }
        }
        private ModifyGroupNameReqMsg _modifyGroupNameReq;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"modifyGroupNameReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ModifyGroupNameReqMsg modifyGroupNameReq
        {
            get { return _modifyGroupNameReq; }
            set { _modifyGroupNameReq = value; }
        }
        private ModifyAnnouncementReqMsg _modifyAnnouncementReq;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"modifyAnnouncementReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ModifyAnnouncementReqMsg modifyAnnouncementReq
        {
            get { return _modifyAnnouncementReq; }
            set { _modifyAnnouncementReq = value; }
        }
        private GroupSettingReqMsg _groupSettingReq;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"groupSettingReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public GroupSettingReqMsg groupSettingReq
        {
            get { return _groupSettingReq; }
            set { _groupSettingReq = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// The envelope for group management responses. It echoes a request type, reports the outcome
    /// in isSuccess, and carries an optional tip and an optional creation result.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GroupBaseMgrCommonRspMsg")]
    public class GroupBaseMgrCommonRspMsg : global::ProtoBuf.IExtensible
    {
        public GroupBaseMgrCommonRspMsg() {}
        private RequestType _reqType;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"reqType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public RequestType reqType
        {
            get { return _reqType; }
            set { _reqType = value; }
        }
        /// <summary>
        /// Because it is required, false is still serialized rather than omitted. A receiver
        /// therefore always gets an explicit outcome.
        /// </summary>
        private bool _isSuccess;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"isSuccess", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isSuccess
        {
            get { return _isSuccess; }
            set { _isSuccess = value; }
        }
        private string _tipMsg;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"tipMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string tipMsg
        {
            // An unset tip reads as "", so display code can use the value without a null check,
            // while tipMsgSpecified shows whether one was actually sent.
            get { return _tipMsg ?? ""; }
            set { _tipMsg = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool tipMsgSpecified
        {
            get { return _tipMsg != null; }
            set { if (value == (_tipMsg == null)) _tipMsg = value ? this.tipMsg : null; }
        }
        private bool ShouldSerializetipMsg() { return tipMsgSpecified; }
        private void ResettipMsg() { tipMsgSpecified = false; }

        /// <summary>
        /// Null unless the sender filled it in. Only the creation request has a matching nested
        /// response here, so the other request kinds answer through isSuccess and tipMsg alone.
        /// </summary>
        private CreateGroupRspMsg _createGroupRsp;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"createGroupRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CreateGroupRspMsg createGroupRsp
        {
            get { return _createGroupRsp; }
            set { _createGroupRsp = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021
