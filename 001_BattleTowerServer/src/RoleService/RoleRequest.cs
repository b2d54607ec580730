/*
 * Describes a role-service request: a required requestType plus optional nick, sex, playerId and
 * careerType values. Each optional member keeps a nullable backing field, and its public getter
 * falls back to an empty string or 0, so callers never see null. The paired Specified property
 * reports whether the backing field is set, and ShouldSerialize and Reset forward to it;
 * protobuf-net uses these to decide whether to write or clear the field. Nothing here checks which
 * optional values a given requestType needs.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using System.ComponentModel;
namespace RoleService
{
    [Serializable, ProtoContract(Name="RoleRequest")]
    public class RoleRequest : IExtensible
    {
        private        RoleRequestType _requestType;
        private        string _nick;
        private        int? _sex;
        private        string _playerId;
        private        int? _careerType;
        private IExtension extensionObject;
    
        /// <summary>
        /// Required, so protobuf-net writes it even when it holds the enum's zero value.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name="requestType", DataFormat = DataFormat.TwosComplement)]
        public RoleRequestType requestType
        {
            get { return _requestType; }
            set { _requestType = value; }
        }
        [ProtoMember(2, IsRequired = false, Name="nick", DataFormat = DataFormat.Default)]
        public string nick
        {
            // The getter hides null as an empty string; use nickSpecified to tell a missing nick
            // from a blank one.
            get { return _nick ?? ""; }
            set { _nick = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool nickSpecified
        {
            get { return _nick != null; }
            // Example: with _nick null, setting true stores "" and makes the field serialize; with
            // _nick "abc", setting false drops it back to null and the value is lost.
            set { if (value == (_nick == null))_nick = value ? nick : null; }
        }
        private bool ShouldSerializenick() { return nickSpecified; }
        private void Resetnick() { nickSpecified = false; }
    
        [ProtoMember(3, IsRequired = false, Name="sex", DataFormat = DataFormat.TwosComplement)]
        public int sex
        {
            // Reads 0 when unset, so a 0 here means the sender sent 0 only if sexSpecified is
            // true.
            get { return _sex ?? default(int); }
            set { _sex = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool sexSpecified
        {
            get { return _sex != null; }
            set { if (value == (_sex == null))_sex = value ? sex : (int?)null; }
        }
        private bool ShouldSerializesex() { return sexSpecified; }
        private void Resetsex() { sexSpecified = false; }
    
        [ProtoMember(4, IsRequired = false, Name="playerId", DataFormat = DataFormat.Default)]
        public string playerId
        {
            get { return _playerId ?? ""; }
            set { _playerId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool playerIdSpecified
        {
            get { return _playerId != null; }
            set { if (value == (_playerId == null))_playerId = value ? playerId : null; }
        }
        private bool ShouldSerializeplayerId() { return playerIdSpecified; }
        private void ResetplayerId() { playerIdSpecified = false; }
    
        [ProtoMember(5, IsRequired = false, Name="careerType", DataFormat = DataFormat.TwosComplement)]
        public int careerType
        {
            get { return _careerType ?? default(int); }
            set { _careerType = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool careerTypeSpecified
        {
            get { return _careerType != null; }
            set { if (value == (_careerType == null))_careerType = value ? careerType : (int?)null; }
        }
        private bool ShouldSerializecareerType() { return careerTypeSpecified; }
        private void ResetcareerType() { careerTypeSpecified = false; }
    
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
