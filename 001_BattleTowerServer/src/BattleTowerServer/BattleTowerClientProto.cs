/*
 * Defines the client messages for battle tower calls: a request and response envelope whose
 * payload travels as raw bytes, a config block the response can attach, and a reset reply. The
 * request carries a type, optional body bytes and an optional needConfig flag. The response echoes
 * the type and adds a response state, optional body bytes, an optional BattleTowerConfig and
 * optional tips text. The body bytes are opaque here, so the sender and the reader must agree from
 * reqType on what they hold. Optional values sit in nullable backing fields, and Specified flags
 * decide what protobuf-net writes.
 */
namespace BattleTowerServer {

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BattleTowerConfig")]
    public class BattleTowerConfig : IBattleTowerConfig, global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The nullable backing field separates an explicit 0 from unset. EveryFloorSweepTime reads
        /// 0 in both cases, but only a set value makes the Specified flag true and gets serialized.
        /// </summary>
        private int? _EveryFloorSweepTime;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"EveryFloorSweepTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int EveryFloorSweepTime
        {
            get { return _EveryFloorSweepTime ?? default(int); }
            set { _EveryFloorSweepTime = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool EveryFloorSweepTimeSpecified
        {
            get { return _EveryFloorSweepTime != null; }
            // Setting the flag to true on an unset field stores the getter's fallback of 0.
            // Setting it to false drops any stored value. Example: assigning 5 and then setting
            // the flag false leaves field 1 unwritten.
            set { if (value == (_EveryFloorSweepTime == null)) _EveryFloorSweepTime = value ? EveryFloorSweepTime : (int?)null; }
        }

        /// <summary>
        /// protobuf-net calls ShouldSerialize and Reset by naming convention, so these methods tie
        /// the flag to whether field 1 is written.
        /// </summary>
        private bool ShouldSerializeEveryFloorSweepTime() { return EveryFloorSweepTimeSpecified; }

        private void ResetEveryFloorSweepTime() { EveryFloorSweepTimeSpecified = false; }

        private string _ChestDescription;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"ChestDescription", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string ChestDescription
        {
            // ChestDescription reads "" when unset. An explicit "" is still written, because only
            // null counts as absent.
            get { return _ChestDescription ?? ""; }
            set { _ChestDescription = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool ChestDescriptionSpecified
        {
            get { return _ChestDescription != null; }
            set { if (value == (_ChestDescription == null)) _ChestDescription = value ? ChestDescription : (string)null; }
        }

        private bool ShouldSerializeChestDescription() { return ChestDescriptionSpecified; }

        private void ResetChestDescription() { ChestDescriptionSpecified = false; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BattleTowerCommonReqMsg")]
    public class BattleTowerCommonReqMsg : global::ProtoBuf.IExtensible
    {
        private ERequestType _reqType;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"reqType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ERequestType reqType
        {
            get { return _reqType; }
            set { _reqType = value; }
        }

        /// <summary>
        /// reqBody is held as raw bytes, with no decoding in this class. It has no fallback value,
        /// so the getter returns null when the body is unset.
        /// </summary>
        private byte[] _reqBody;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"reqBody", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] reqBody
        {
            get { return _reqBody; }
            set { _reqBody = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool reqBodySpecified
        {
            get { return _reqBody != null; }
            // Because the reqBody getter has no fallback, setting the flag to true while the field
            // is null stores null again and the flag stays false. Until bytes are assigned, only
            // clearing the flag has any effect.
            set { if (value == (_reqBody == null)) _reqBody = value ? reqBody : (byte[])null; }
        }
        private bool ShouldSerializereqBody() { return reqBodySpecified; }
        private void ResetreqBody() { reqBodySpecified = false; }

        /// <summary>
        /// needConfig reads false when unset. An explicitly assigned false still marks the field as
        /// specified, so it is written to the wire.
        /// </summary>
        private bool? _needConfig;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"needConfig", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool needConfig
        {
            get { return _needConfig ?? default(bool); }
            set { _needConfig = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool needConfigSpecified
        {
            get { return _needConfig != null; }
            // Setting the flag to true on an unset field stores false. Setting it to false drops
            // the stored value, so the field is no longer written.
            set { if (value == (_needConfig == null)) _needConfig = value ? needConfig : (bool?)null; }
        }

        private bool ShouldSerializeneedConfig() { return needConfigSpecified; }

        private void ResetneedConfig() { needConfigSpecified = false; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BattleTowerCommonRspMsg")]
    public class BattleTowerCommonRspMsg : IBattleTowerCommonRspMsg, global::ProtoBuf.IExtensible
    {
        private ERequestType _reqType;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"reqType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ERequestType reqType
        {
            get { return _reqType; }
            set { _reqType = value; }
        }

        /// <summary>
        /// rspState is required, so its zero value is written explicitly rather than omitted.
        /// </summary>
        private EResponseState _rspState;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"rspState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public EResponseState rspState
        {
            get { return _rspState; }
            set { _rspState = value; }
        }

        /// <summary>
        /// rspBody is opaque bytes, read and written unchanged by this class. It is null when the
        /// response carries no body.
        /// </summary>
        private byte[] _rspBody;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"rspBody", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] rspBody
        {
            get { return _rspBody; }
            set { _rspBody = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool rspBodySpecified
        {
            get { return _rspBody != null; }
            // As with reqBody, this setter can only clear the body. Setting it to true while
            // rspBody is null stores null again.
            set { if (value == (_rspBody == null)) _rspBody = value ? rspBody : (byte[])null; }
        }
        private bool ShouldSerializerspBody() { return rspBodySpecified; }
        private void ResetrspBody() { rspBodySpecified = false; }

        /// <summary>
        /// config is a nested message with no Specified flag. protobuf-net leaves it off the wire
        /// while it is null, and DefaultValue(null) records null as its default.
        /// </summary>
        private BattleTowerConfig _config;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"config", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BattleTowerConfig config
        {
            get { return _config; }
            set { _config = value; }
        }

        private string _tips;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"tips", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string tips
        {
            // tips reads "" when unset. tipsSpecified shows whether field 5 will actually be
            // serialized.
            get { return _tips ?? ""; }
            set { _tips = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool tipsSpecified
        {
            get { return _tips != null; }
            set { if (value == (_tips == null)) _tips = value ? tips : (string)null; }
        }
        
        private bool ShouldSerializetips() { return tipsSpecified; }

        private void Resettips() { tipsSpecified = false; }

        /// <summary>
        /// Config has no ProtoMember attribute, so it is never serialized. It returns the same
        /// config object through IBattleTowerConfig, or null when no config is attached.
        /// </summary>
        public IBattleTowerConfig Config
        {
            get { return config; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResetRspMsg")]
    public class ResetRspMsg : IResetRspMsg, global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The count is nullable, so a value of 0 that was explicitly set is still written, while
        /// an unset count reads 0 and is omitted.
        /// </summary>
        private int? _defaultChanllengeCount;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"defaultChanllengeCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int defaultChanllengeCount
        {
            get { return _defaultChanllengeCount ?? default(int); }
            set { _defaultChanllengeCount = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool defaultChanllengeCountSpecified
        {
            get { return _defaultChanllengeCount != null; }
            // Setting the flag to true on an unset count stores 0. Setting it to false removes the
            // count from the serialized output.
            set { if (value == (_defaultChanllengeCount == null)) _defaultChanllengeCount = value ? defaultChanllengeCount : (int?)null; }
        }

        private bool ShouldSerializedefaultChanllengeCount() { return defaultChanllengeCountSpecified; }

        private void ResetdefaultChanllengeCount() { defaultChanllengeCountSpecified = false; }
        /// <summary>
        /// Fields outside this contract are kept here after reading, so writing a deserialized
        /// ResetRspMsg again keeps them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
