/*
 * Carries a role request as a protobuf-net message: a required requestType enum in field 1 and an
 * optional times integer in field 2. The optional value lives in a nullable backing field, so an
 * unset value (null) can be told apart from an explicit 0. The timesSpecified,
 * ShouldSerializetimes and Resettimes members all read or change that one nullable.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using System.ComponentModel;
namespace RoleInfo
{
    [Serializable, ProtoContract(Name="MsgRoleRequest")]
    public class MsgRoleRequest : IExtensible
    {
        private        RoleInfoEnum.ERoleType _requestType;
        private        int? _times;
        private IExtension extensionObject;
    
        [ProtoMember(1, IsRequired = true, Name="requestType", DataFormat = DataFormat.TwosComplement)]
        public RoleInfoEnum.ERoleType requestType
        {
            get { return _requestType; }
            set { _requestType = value; }
        }
        [ProtoMember(2, IsRequired = false, Name="times", DataFormat = DataFormat.TwosComplement)]
        public int times
        {
            get { return _times ?? default(int); }
            set { _times = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool timesSpecified
        {
            get { return _times != null; }
            // Acts only when the requested state differs from the current one. Turning it on from
            // unset stores 0; turning it off clears the value back to null.
            set { if (value == (_times == null))_times = value ? times : (int?)null; }
        }
        private bool ShouldSerializetimes() { return timesSpecified; }
        private void Resettimes() { timesSpecified = false; }
    
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
