/*
 * Carries account details as a protobuf-net message: an account id, a password, an open account
 * id, a logType integer, phone info and a clientInfoJson string. Every field is optional, so a
 * message may arrive with any subset of them set. Strings fall back to empty and logType to 0 when
 * unset, while the matching Specified properties report whether a value was actually given.
 * ShouldSerialize and Reset forward to those flags, which keeps the getter defaults from being
 * written out. No checks or parsing happen in this class.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using System.ComponentModel;
namespace SDKVerify
{
    [Serializable, ProtoContract(Name="AccountInfo")]
    public class AccountInfo : IExtensible
    {
        private        string _accountId;
        private        string _password;
        private        string _openAccountId;
        /// <summary>
        /// Nullable, so "not sent" stays distinct from 0.
        /// </summary>
        private        int? _logType;
        private        string _phoneInfo;
        private        string _clientInfoJson;
        private IExtension extensionObject;
    
        [ProtoMember(1, IsRequired = false, Name="accountId", DataFormat = DataFormat.Default)]
        public string accountId
        {
            // An absent account id reads as "", the same as one sent empty; accountIdSpecified
            // separates the two cases.
            get { return _accountId ?? ""; }
            set { _accountId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool accountIdSpecified
        {
            get { return _accountId != null; }
            set { if (value == (_accountId == null))_accountId = value ? accountId : null; }
        }
        private bool ShouldSerializeaccountId() { return accountIdSpecified; }
        private void ResetaccountId() { accountIdSpecified = false; }
    
        [ProtoMember(2, IsRequired = false, Name="password", DataFormat = DataFormat.Default)]
        public string password
        {
            // Stored and returned exactly as given, with no transformation in this class.
            get { return _password ?? ""; }
            set { _password = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool passwordSpecified
        {
            get { return _password != null; }
            // Works like the other Specified setters: switching on from null stores "", switching
            // off sets null, and assigning the current state changes nothing.
            set { if (value == (_password == null))_password = value ? password : null; }
        }
        private bool ShouldSerializepassword() { return passwordSpecified; }
        private void Resetpassword() { passwordSpecified = false; }
    
        [ProtoMember(3, IsRequired = false, Name="openAccountId", DataFormat = DataFormat.Default)]
        public string openAccountId
        {
            get { return _openAccountId ?? ""; }
            set { _openAccountId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool openAccountIdSpecified
        {
            get { return _openAccountId != null; }
            set { if (value == (_openAccountId == null))_openAccountId = value ? openAccountId : null; }
        }
        private bool ShouldSerializeopenAccountId() { return openAccountIdSpecified; }
        private void ResetopenAccountId() { openAccountIdSpecified = false; }
    
        [ProtoMember(4, IsRequired = false, Name="logType", DataFormat = DataFormat.TwosComplement)]
        public int logType
        {
            // Reads 0 when unset; logTypeSpecified tells that apart from an explicit 0.
            get { return _logType ?? default(int); }
            set { _logType = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool logTypeSpecified
        {
            get { return _logType != null; }
            set { if (value == (_logType == null))_logType = value ? logType : (int?)null; }
        }
        /// <summary>
        /// protobuf-net finds this method by its naming convention and calls it to decide whether
        /// to write field 4.
        /// </summary>
        private bool ShouldSerializelogType() { return logTypeSpecified; }
        private void ResetlogType() { logTypeSpecified = false; }
    
        [ProtoMember(5, IsRequired = false, Name="phoneInfo", DataFormat = DataFormat.Default)]
        public string phoneInfo
        {
            get { return _phoneInfo ?? ""; }
            set { _phoneInfo = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool phoneInfoSpecified
        {
            get { return _phoneInfo != null; }
            set { if (value == (_phoneInfo == null))_phoneInfo = value ? phoneInfo : null; }
        }
        private bool ShouldSerializephoneInfo() { return phoneInfoSpecified; }
        private void ResetphoneInfo() { phoneInfoSpecified = false; }
    
        [ProtoMember(6, IsRequired = false, Name="clientInfoJson", DataFormat = DataFormat.Default)]
        public string clientInfoJson
        {
            // Kept as raw text; any parsing is up to the caller.
            get { return _clientInfoJson ?? ""; }
            set { _clientInfoJson = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool clientInfoJsonSpecified
        {
            get { return _clientInfoJson != null; }
            set { if (value == (_clientInfoJson == null))_clientInfoJson = value ? clientInfoJson : null; }
        }
        private bool ShouldSerializeclientInfoJson() { return clientInfoJsonSpecified; }
        private void ResetclientInfoJson() { clientInfoJsonSpecified = false; }
    
        /// <summary>
        /// Returns the holder for unknown fields met while reading, created only when
        /// createIfMissing is true, so fields this class does not declare are kept when the message
        /// is written again.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
