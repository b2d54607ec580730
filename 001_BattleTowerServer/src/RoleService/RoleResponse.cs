/*
 * Carries the role service's reply: the request type it answers, a result code, an optional reason
 * string and a repeated list of TagAttr entries. The scalar values use nullable backing fields
 * with Specified, ShouldSerialize and Reset members, so unset values are left off the wire. The
 * list is always present and is written with however many items it holds.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using System.ComponentModel;
namespace RoleService
{
    [Serializable, ProtoContract(Name="RoleResponse")]
    public class RoleResponse : IExtensible
    {
        private        RoleRequestType? _type;
        private        RoleResultType? _result;
        private        string _resultReason;
        private IExtension extensionObject;
        /// <summary>
        /// Readonly and created up front, so attrArr never returns null. With no setter,
        /// deserialization adds items into this same list, and callers fill it with Add.
        /// </summary>
        private readonly List<TagAttr> _attrArr = new List<TagAttr>();
        [ProtoMember(4, Name="attrArr", DataFormat = DataFormat.Default)]
        public List<TagAttr> attrArr
        {
            get { return _attrArr; }
        }
    
        [ProtoMember(1, IsRequired = false, Name="type", DataFormat = DataFormat.TwosComplement)]
        public RoleRequestType type
        {
            // An unset type reads as CREATE_ROLE, so a missing field and an explicit CREATE_ROLE
            // look the same unless typeSpecified is checked.
            get { return _type ?? RoleRequestType.CREATE_ROLE; }
            set { _type = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool typeSpecified
        {
            get { return _type != null; }
            set { if (value == (_type == null))_type = value ? type : (RoleRequestType?)null; }
        }
        private bool ShouldSerializetype() { return typeSpecified; }
        private void Resettype() { typeSpecified = false; }
    
        [ProtoMember(2, IsRequired = false, Name="result", DataFormat = DataFormat.TwosComplement)]
        public RoleResultType result
        {
            // An unset result reads as SUCCESS in the same way.
            get { return _result ?? RoleResultType.SUCCESS; }
            set { _result = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool resultSpecified
        {
            get { return _result != null; }
            // Setting true while unset pins the current default, SUCCESS, into the field so that
            // it gets written.
            set { if (value == (_result == null))_result = value ? result : (RoleResultType?)null; }
        }
        private bool ShouldSerializeresult() { return resultSpecified; }
        private void Resetresult() { resultSpecified = false; }
    
        [ProtoMember(3, IsRequired = false, Name="resultReason", DataFormat = DataFormat.Default)]
        public string resultReason
        {
            get { return _resultReason ?? ""; }
            set { _resultReason = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool resultReasonSpecified
        {
            get { return _resultReason != null; }
            set { if (value == (_resultReason == null))_resultReason = value ? resultReason : null; }
        }
        private bool ShouldSerializeresultReason() { return resultReasonSpecified; }
        private void ResetresultReason() { resultReasonSpecified = false; }
    
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
