/*
 * Defines the protobuf-net message contracts used around account login. A request carries the
 * login type, the account record and, optionally, a chosen zone and a client JSON string. A
 * response carries a result code, optional error text, the last zone used, and repeated lists of
 * zones, per-zone user summaries and server pages. ZoneInfo is nested inside UserInfo and inside
 * both messages' zone fields, so a change to its tags changes all of those payloads. Optional
 * scalars and strings sit in nullable or null-able backing fields, so whether they were set
 * survives a round trip. Each class also keeps an extension object, so unknown tags read from a
 * peer are kept rather than dropped.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ProtoBuf;
using System.ComponentModel;
using AccountInfo = SDKVerify.AccountInfo;
namespace AccountLogin
{
    /// <summary>
    /// Describes one zone. Tags 1 to 9 are each member's wire identity: renumbering or reusing a
    /// tag breaks compatibility with peers using the same schema, while renaming a property does
    /// not change the binary form.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ZoneInfo")]
    public class ZoneInfo : global::ProtoBuf.IExtensible
    {
        public ZoneInfo() {}
        
        private int _zoneId;
        /// <summary>
        /// Required members are always written, even when zero, and have no nullable backing field,
        /// so an unassigned zoneId reads and sends as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"zoneId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int zoneId
        {
            get { return _zoneId; }
            set { _zoneId = value; }
        }
        private string _zoneName;
        /// <summary>
        /// Required, but the getter has no empty-string fallback, so if never assigned it stays
        /// null, unlike the optional strings below.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"zoneName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string zoneName
        {
            get { return _zoneName; }
            set { _zoneName = value; }
        }
        private string _serverIp;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"serverIp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string serverIp
        {
            // An unset value reads back as an empty string rather than null, so this getter cannot
            // tell absent from empty; serverIpSpecified answers that.
            get { return _serverIp ?? string.Empty; }
            set { _serverIp = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool serverIpSpecified
        {
          get { return _serverIp != null; }
          // Acts only when the requested state differs from the current one. With _serverIp null,
          // setting true compares true == true and stores serverIp, which is string.Empty, so the
          // field becomes present but empty. With _serverIp "abc", setting true compares true ==
          // false and leaves "abc" alone. Setting false on "abc" clears it to null.
          set { if(value == (_serverIp == null))_serverIp = value ? serverIp : (string)null; }
        }
        /// <summary>
        /// protobuf-net finds ShouldSerialize plus the member name by name and writes the member
        /// only when it returns true, so an assigned empty string is still sent while null is
        /// skipped.
        /// </summary>
        private bool ShouldSerializeserverIp() { return serverIpSpecified; }
        /// <summary>
        /// The matching by-name Reset hook returns the member to unset by clearing the backing
        /// field through the Specified setter.
        /// </summary>
        private void ResetserverIp() { serverIpSpecified = false; }
        private string _port;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"port", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string port
        {
            get { return _port ?? string.Empty; }
            set { _port = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool portSpecified
        {
          get { return _port != null; }
          set { if(value == (_port == null))_port = value ? port : (string)null; }
        }
        private bool ShouldSerializeport() { return portSpecified; }
        private void Resetport() { portSpecified = false; }
        private string _status;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string status
        {
            get { return _status ?? string.Empty; }
            set { _status = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool statusSpecified
        {
          get { return _status != null; }
          set { if(value == (_status == null))_status = value ? status : (string)null; }
        }
        private bool ShouldSerializestatus() { return statusSpecified; }
        private void Resetstatus() { statusSpecified = false; }
        /// <summary>
        /// Nullable so that an explicit 0 differs from unset. Assigning 0 makes recommandSpecified
        /// true and the 0 is serialized, while never assigning puts nothing on the wire even though
        /// the getter still reads 0.
        /// </summary>
        private int? _recommand;
        /// <summary>
        /// TwosComplement is plain varint encoding: small non-negative values take one or two
        /// bytes, but any negative value takes ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"recommand", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int recommand
        {
            get { return _recommand ?? default(int); }
            set { _recommand = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool recommandSpecified
        {
          get { return _recommand != null; }
          // The same toggle as the string fields: setting true while null stores the getter's
          // default, 0, and marks it present.
          set { if(value == (_recommand == null))_recommand = value ? recommand : (int?)null; }
        }
        private bool ShouldSerializerecommand() { return recommandSpecified; }
        private void Resetrecommand() { recommandSpecified = false; }
        private int? _isOpen;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"isOpen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int isOpen
        {
            get { return _isOpen ?? default(int); }
            set { _isOpen = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool isOpenSpecified
        {
          get { return _isOpen != null; }
          set { if(value == (_isOpen == null))_isOpen = value ? isOpen : (int?)null; }
        }
        private bool ShouldSerializeisOpen() { return isOpenSpecified; }
        private void ResetisOpen() { isOpenSpecified = false; }
        private int? _color;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"color", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int color
        {
            get { return _color ?? default(int); }
            set { _color = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool colorSpecified
        {
          get { return _color != null; }
          set { if(value == (_color == null))_color = value ? color : (int?)null; }
        }
        private bool ShouldSerializecolor() { return colorSpecified; }
        private void Resetcolor() { colorSpecified = false; }
        private string _tips;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"tips", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string tips
        {
            get { return _tips ?? string.Empty; }
            set { _tips = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool tipsSpecified
        {
          get { return _tips != null; }
          set { if(value == (_tips == null))_tips = value ? tips : (string)null; }
        }
        private bool ShouldSerializetips() { return tipsSpecified; }
        private void Resettips() { tipsSpecified = false; }
      /// <summary>
      /// Holds fields whose tags this class does not declare, so a message that is read and sent on
      /// keeps data it does not understand.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
      /// <summary>
      /// Explicit interface member used by protobuf-net. With createIfMissing false it returns the
      /// current holder, which is null if no unknown fields were seen; with true it allocates the
      /// holder on first use.
      /// </summary>
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Summary of one user record in a zone, sent in AccountLoginResponse.userList. Every member
    /// except zoneInfo is optional and reads as 0 or empty when unset.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserInfo")]
    public class UserInfo : global::ProtoBuf.IExtensible
    {
        public UserInfo() {}
        
        private ZoneInfo _zoneInfo;
        /// <summary>
        /// A required nested message with no null fallback, so it stays null unless assigned. The
        /// nested ZoneInfo keeps its own tags 1 to 9, separate from this class's numbering.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"zoneInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ZoneInfo zoneInfo
        {
          get { return _zoneInfo ; }
          set { _zoneInfo = value; }
        }
        private string _headImage;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"headImage", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string headImage
        {
            get { return _headImage ?? string.Empty; }
            set { _headImage = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool headImageSpecified
        {
          get { return _headImage != null; }
          set { if(value == (_headImage == null))_headImage = value ? headImage : (string)null; }
        }
        private bool ShouldSerializeheadImage() { return headImageSpecified; }
        private void ResetheadImage() { headImageSpecified = false; }
        private int? _vipLv;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"vipLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int vipLv
        {
            // vipLv, career and lv all read 0 when unset; check the matching Specified flag before
            // treating 0 as a real level.
            get { return _vipLv ?? default(int); }
            set { _vipLv = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool vipLvSpecified
        {
          get { return _vipLv != null; }
          set { if(value == (_vipLv == null))_vipLv = value ? vipLv : (int?)null; }
        }
        private bool ShouldSerializevipLv() { return vipLvSpecified; }
        private void ResetvipLv() { vipLvSpecified = false; }
        private int? _career;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"career", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int career
        {
            get { return _career ?? default(int); }
            set { _career = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool careerSpecified
        {
          get { return _career != null; }
          set { if(value == (_career == null))_career = value ? career : (int?)null; }
        }
        private bool ShouldSerializecareer() { return careerSpecified; }
        private void Resetcareer() { careerSpecified = false; }
        private int? _lv;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int lv
        {
            get { return _lv ?? default(int); }
            set { _lv = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool lvSpecified
        {
          get { return _lv != null; }
          set { if(value == (_lv == null))_lv = value ? lv : (int?)null; }
        }
        private bool ShouldSerializelv() { return lvSpecified; }
        private void Resetlv() { lvSpecified = false; }
        private string _name;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name ?? string.Empty; }
            set { _name = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool nameSpecified
        {
          get { return _name != null; }
          set { if(value == (_name == null))_name = value ? name : (string)null; }
        }
        private bool ShouldSerializename() { return nameSpecified; }
        private void Resetname() { nameSpecified = false; }
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// An entry of AccountLoginResponse.pageList. All three members are optional, so an instance
    /// with nothing assigned serializes to an empty message and reads back as pageId 0 and two
    /// empty strings.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ServerPageInfo")]
    public class ServerPageInfo : global::ProtoBuf.IExtensible
    {
        public ServerPageInfo() {}
        
        private int? _pageId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pageId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pageId
        {
            get { return _pageId ?? default(int); }
            set { _pageId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool pageIdSpecified
        {
          get { return _pageId != null; }
          set { if(value == (_pageId == null))_pageId = value ? pageId : (int?)null; }
        }
        private bool ShouldSerializepageId() { return pageIdSpecified; }
        private void ResetpageId() { pageIdSpecified = false; }
        private string _pageName;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pageName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string pageName
        {
            get { return _pageName ?? string.Empty; }
            set { _pageName = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool pageNameSpecified
        {
          get { return _pageName != null; }
          set { if(value == (_pageName == null))_pageName = value ? pageName : (string)null; }
        }
        private bool ShouldSerializepageName() { return pageNameSpecified; }
        private void ResetpageName() { pageNameSpecified = false; }
        private string _pageServer;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pageServer", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string pageServer
        {
            get { return _pageServer ?? string.Empty; }
            set { _pageServer = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool pageServerSpecified
        {
          get { return _pageServer != null; }
          set { if(value == (_pageServer == null))_pageServer = value ? pageServer : (string)null; }
        }
        private bool ShouldSerializepageServer() { return pageServerSpecified; }
        private void ResetpageServer() { pageServerSpecified = false; }
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Login request: loginType and account are required and always written, while zone and
    /// clientInfoJson are optional.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AccountLoginRequest")]
    public class AccountLoginRequest : global::ProtoBuf.IExtensible
    {
        public AccountLoginRequest() {}
        
        private eAccountLoginType _loginType;
        /// <summary>
        /// An unassigned loginType is the enum's zero value, and being required it is still
        /// written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"loginType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public eAccountLoginType loginType
        {
            get { return _loginType; }
            set { _loginType = value; }
        }
        private AccountInfo _account;
        /// <summary>
        /// AccountInfo is SDKVerify.AccountInfo through the alias at the top of the file, so its
        /// layout comes from that namespace.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"account", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public AccountInfo account
        {
            get { return _account; }
            set { _account = value; }
        }
        /// <summary>
        /// Null means no zone was chosen. DefaultValue(null) marks null as the value that is not
        /// written, so receivers must null-check before reading zone fields.
        /// </summary>
        private ZoneInfo _zone = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"zone", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ZoneInfo zone
        {
            get { return _zone; }
            set { _zone = value; }
        }
        private string _clientInfoJson;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"clientInfoJson", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string clientInfoJson
        {
            // Optional, but with no Specified flag or ShouldSerialize hook, and the getter maps
            // null to empty, so readers cannot tell a missing string from an empty one.
            get { return _clientInfoJson ?? string.Empty; }
            set { _clientInfoJson = value; }
        }
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Login reply. Only loginType and resultType are required; the rest are optional or repeated,
    /// so a failure reply can carry just the two codes and an error text.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AccountLoginResponse")]
    public class AccountLoginResponse : global::ProtoBuf.IExtensible
    {
        public AccountLoginResponse() {}

        private eAccountLoginType _loginType;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"loginType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public eAccountLoginType loginType
        {
            get { return _loginType; }
            set { _loginType = value; }
        }
        private eLoginResultType _resultType;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"resultType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public eLoginResultType resultType
        {
            get { return _resultType; }
            set { _resultType = value; }
        }
        /// <summary>
        /// Null unless filled in; the getter has no fallback, so check for null before use.
        /// </summary>
        private AccountInfo _account = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"account", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public AccountInfo account
        {
            get { return _account; }
            set { _account = value; }
        }
        private string _error;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string error
        {
            // Reads empty when absent; errorSpecified reports whether an error text was actually
            // sent.
            get { return _error ?? string.Empty; }
            set { _error = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool errorSpecified
        {
          get { return _error != null; }
          set { if(value == (_error == null))_error = value ? error : (string)null; }
        }
        private bool ShouldSerializeerror() { return errorSpecified; }
        private void Reseterror() { errorSpecified = false; }
        
        private ZoneInfo _lastZone = null;
        /// <summary>
        /// Sent as its own embedded message, and nothing here keeps it equal to any entry in
        /// zoneList.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"lastZone", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ZoneInfo lastZone
        {
            get { return _lastZone; }
            set { _lastZone = value; }
        }
        /// <summary>
        /// Repeated members are get-only and created here, so deserialization appends into the
        /// existing list and callers fill it with Add. An empty list writes nothing and reads back
        /// empty, never null.
        /// </summary>
        private readonly List<ZoneInfo> _zoneList = new List<ZoneInfo>();
        [global::ProtoBuf.ProtoMember(6, Name=@"zoneList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ZoneInfo> zoneList
        {
            get { return _zoneList; }
        }
    
        /// <summary>
        /// Same repeated pattern; each UserInfo carries its own nested ZoneInfo.
        /// </summary>
        private readonly List<UserInfo> _userList = new List<UserInfo>();
        [global::ProtoBuf.ProtoMember(7, Name=@"userList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<UserInfo> userList
        {
            get { return _userList; }
        }
      
        /// <summary>
        /// Same repeated pattern for server pages, at tag 8.
        /// </summary>
        private readonly List<ServerPageInfo> _pageList = new List<ServerPageInfo>();
        [global::ProtoBuf.ProtoMember(8, Name=@"pageList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ServerPageInfo> pageList
        {
            get { return _pageList; }
        }
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
