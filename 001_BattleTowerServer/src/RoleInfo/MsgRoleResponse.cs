/*
 * Wraps the reply to a role request: it echoes the original MsgRoleRequest in field 1, then adds
 * an optional result code, an optional reason text and an optional TagRoleData payload. The result
 * and reason use nullable backing fields, so the serializer writes them only when they are set.
 * tagRoleData is simply left out when it is null.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using System.ComponentModel;
namespace RoleInfo
{
    [Serializable, ProtoContract(Name="MsgRoleResponse")]
    public class MsgRoleResponse : IExtensible
    {
        private        MsgRoleRequest _request;
        private        RoleInfoEnum.ERoleResulttType? _result;
        private        string _reason;
        private IExtension extensionObject;
        /// <summary>
        /// There is no Specified flag for this field; a null value marks it as absent.
        /// </summary>
        [DefaultValue(null)]
        [ProtoMember(4, IsRequired = false, Name="tagRoleData", DataFormat = DataFormat.Default)]
        public TagRoleData tagRoleData { get; set; }
    
        [ProtoMember(1, IsRequired = true, Name="request", DataFormat = DataFormat.Default)]
        public MsgRoleRequest request
        {
            get { return _request; }
            set { _request = value; }
        }
        [ProtoMember(2, IsRequired = false, Name="result", DataFormat = DataFormat.TwosComplement)]
        public RoleInfoEnum.ERoleResulttType result
        {
            // Reads as SUCCESS while unset, so a reply that omits field 2 still reports success.
            get { return _result ?? RoleInfoEnum.ERoleResulttType.SUCCESS; }
            set { _result = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool resultSpecified
        {
            get { return _result != null; }
            set { if (value == (_result == null))_result = value ? result : (RoleInfoEnum.ERoleResulttType?)null; }
        }
        private bool ShouldSerializeresult() { return resultSpecified; }
        private void Resetresult() { resultSpecified = false; }
    
        [ProtoMember(3, IsRequired = false, Name="reason", DataFormat = DataFormat.Default)]
        public string reason
        {
            // Returns an empty string when unset, but reasonSpecified stays false until a value is
            // assigned, even an empty one.
            get { return _reason ?? ""; }
            set { _reason = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool reasonSpecified
        {
            get { return _reason != null; }
            set { if (value == (_reason == null))_reason = value ? reason : null; }
        }
        private bool ShouldSerializereason() { return reasonSpecified; }
        private void Resetreason() { reasonSpecified = false; }
    
        /// <summary>
        /// Returns the store for fields this class does not declare, creating it only when
        /// createIfMissing is true, so unknown fields survive a read and rewrite.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
