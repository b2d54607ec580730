/*
 * Describes one zone entry: a required integer zoneId and zoneName, followed by optional
 * connection and display values (serverIp, port, status, recommand, isOpen, color, tips). The two
 * required members are plain fields that protobuf-net always writes. Each optional member pairs a
 * nullable backing field with a defaulting getter and Specified, ShouldSerialize and Reset
 * members, so it is written only when set. port and status are text rather than numbers, so any
 * conversion happens in callers.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using System.ComponentModel;
namespace SDKVerify
{
    [Serializable, ProtoContract(Name="ZoneInfo")]
    public class ZoneInfo : IExtensible
    {
        /// <summary>
        /// Not nullable: a new instance holds zoneId 0, and that 0 is still written because the
        /// field is required.
        /// </summary>
        private        int _zoneId;
        private        string _zoneName;
        private        string _serverIp;
        private        string _port;
        private        string _status;
        private        int? _recommand;
        private        int? _isOpen;
        private        int? _color;
        private        string _tips;
        private IExtension extensionObject;
    
        [ProtoMember(1, IsRequired = true, Name="zoneId", DataFormat = DataFormat.TwosComplement)]
        public int zoneId
        {
            get { return _zoneId; }
            set { _zoneId = value; }
        }
        [ProtoMember(2, IsRequired = true, Name="zoneName", DataFormat = DataFormat.Default)]
        public string zoneName
        {
            // Unlike the optional strings, this returns the raw field with no "" fallback, so it
            // can be null on a new instance.
            get { return _zoneName; }
            set { _zoneName = value; }
        }
        [ProtoMember(3, IsRequired = false, Name="serverIp", DataFormat = DataFormat.Default)]
        public string serverIp
        {
            get { return _serverIp ?? ""; }
            set { _serverIp = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool serverIpSpecified
        {
            get { return _serverIp != null; }
            set { if (value == (_serverIp == null))_serverIp = value ? serverIp : null; }
        }
        private bool ShouldSerializeserverIp() { return serverIpSpecified; }
        private void ResetserverIp() { serverIpSpecified = false; }
    
        [ProtoMember(4, IsRequired = false, Name="port", DataFormat = DataFormat.Default)]
        public string port
        {
            // The port is held as a string, and "" is returned when unset rather than any numeric
            // default.
            get { return _port ?? ""; }
            set { _port = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool portSpecified
        {
            get { return _port != null; }
            set { if (value == (_port == null))_port = value ? port : null; }
        }
        private bool ShouldSerializeport() { return portSpecified; }
        private void Resetport() { portSpecified = false; }
    
        [ProtoMember(5, IsRequired = false, Name="status", DataFormat = DataFormat.Default)]
        public string status
        {
            get { return _status ?? ""; }
            set { _status = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool statusSpecified
        {
            get { return _status != null; }
            set { if (value == (_status == null))_status = value ? status : null; }
        }
        private bool ShouldSerializestatus() { return statusSpecified; }
        private void Resetstatus() { statusSpecified = false; }
    
        [ProtoMember(6, IsRequired = false, Name="recommand", DataFormat = DataFormat.TwosComplement)]
        public int recommand
        {
            // recommand, isOpen and color are ints that read 0 when unset, so 0 alone does not
            // show whether the sender set them.
            get { return _recommand ?? default(int); }
            set { _recommand = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool recommandSpecified
        {
            get { return _recommand != null; }
            // Example: on a fresh instance, setting recommandSpecified to true stores 0 and field
            // 6 is then written; setting it back to false returns the field to null.
            set { if (value == (_recommand == null))_recommand = value ? recommand : (int?)null; }
        }
        private bool ShouldSerializerecommand() { return recommandSpecified; }
        private void Resetrecommand() { recommandSpecified = false; }
    
        [ProtoMember(7, IsRequired = false, Name="isOpen", DataFormat = DataFormat.TwosComplement)]
        public int isOpen
        {
            // An int rather than a bool, with no range check, so any integer is accepted.
            get { return _isOpen ?? default(int); }
            set { _isOpen = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool isOpenSpecified
        {
            get { return _isOpen != null; }
            set { if (value == (_isOpen == null))_isOpen = value ? isOpen : (int?)null; }
        }
        private bool ShouldSerializeisOpen() { return isOpenSpecified; }
        private void ResetisOpen() { isOpenSpecified = false; }
    
        [ProtoMember(8, IsRequired = false, Name="color", DataFormat = DataFormat.TwosComplement)]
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
            set { if (value == (_color == null))_color = value ? color : (int?)null; }
        }
        private bool ShouldSerializecolor() { return colorSpecified; }
        private void Resetcolor() { colorSpecified = false; }
    
        [ProtoMember(9, IsRequired = false, Name="tips", DataFormat = DataFormat.Default)]
        public string tips
        {
            // Empty when unset; tipsSpecified tells that apart from an explicitly empty tip.
            get { return _tips ?? ""; }
            set { _tips = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool tipsSpecified
        {
            get { return _tips != null; }
            set { if (value == (_tips == null))_tips = value ? tips : null; }
        }
        private bool ShouldSerializetips() { return tipsSpecified; }
        /// <summary>
        /// Reset and ShouldSerialize for each optional member simply go through the Specified
        /// property, so clearing the flag there has the same effect as calling Reset.
        /// </summary>
        private void Resettips() { tipsSpecified = false; }
    
        /// <summary>
        /// Creates the store for fields not declared here only when createIfMissing is true, so
        /// unknown fields survive a read and rewrite.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
