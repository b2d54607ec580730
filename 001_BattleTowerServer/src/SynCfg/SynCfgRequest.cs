/*
 * Declares the protobuf-net messages for syncing configuration: a request that carries only a sync
 * type, and a response that repeats that type with a list of named config entries. cfgInfo holds a
 * name and a content string, each optional with a nullable backing field, a Specified flag and a
 * ShouldSerialize method, and each reads as an empty string when absent. In both the request and
 * the response, requestType is instead a plain enum marked IsRequired, so it has no absent state.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SynCfg
{
    [global::System.Serializable, ProtoBuf.ProtoContract(Name = @"cfgInfo")]
    public partial class cfgInfo : global::ProtoBuf.IExtensible
    {
        private string _cfgName;
        private string _cfgContent;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"cfgName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string cfgName
        {
            // Absent reads as ""; check cfgNameSpecified to tell that apart from an explicit empty
            // name.
            get { return _cfgName ?? ""; }
            set { _cfgName = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool cfgNameSpecified
        {
            get { return _cfgName != null; }
            // Does nothing unless the flag actually changes. Turning it on for an unset name
            // stores "", so an empty name is then written.
            set { if (value == (_cfgName == null)) _cfgName = value ? this.cfgName : (string)null; }
        }
        private bool ShouldSerializecfgName() { return cfgNameSpecified; }
        private void ResetcfgName() { cfgNameSpecified = false; }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"cfgContent", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string cfgContent
        {
            get { return _cfgContent ?? ""; }
            set { _cfgContent = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool cfgContentSpecified
        {
            get { return _cfgContent != null; }
            // Same toggle rule as cfgNameSpecified; switching it off discards any stored content.
            set { if (value == (_cfgContent == null)) _cfgContent = value ? this.cfgContent : (string)null; }
        }
        private bool ShouldSerializecfgContent() { return cfgContentSpecified; }
        private void ResetcfgContent() { cfgContentSpecified = false; }

        /// <summary>
        /// Lazily created holder for unrecognised fields, so extra tags in a cfgInfo are kept
        /// rather than lost.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"SynCfgRequest")]
	public partial class SynCfgRequest : global::ProtoBuf.IExtensible
	{
		

		private global::SynCfg.eSynCfgType _requestType;
		/// <summary>
		/// Required, with no nullable backing: the value is always written, even when it holds the
		/// enum's zero value, and there is no Specified or ShouldSerialize pair.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"requestType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::SynCfg.eSynCfgType requestType
		{
			get { return _requestType; }
			set { _requestType = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"SynCfgResponse")]
	public partial class SynCfgResponse : global::ProtoBuf.IExtensible
	{
		

		private global::SynCfg.eSynCfgType _requestType;

		/// <summary>
		/// Readonly list shared with the cfg property; entries are added in place, and each cfgInfo
		/// is written as its own tag-2 item in list order.
		/// </summary>
		private readonly global::System.Collections.Generic.List<global::SynCfg.cfgInfo> _cfg = new global::System.Collections.Generic.List<global::SynCfg.cfgInfo>();
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"requestType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::SynCfg.eSynCfgType requestType
		{
			get { return _requestType; }
			set { _requestType = value; }
		}
		[global::ProtoBuf.ProtoMember(2, Name=@"cfg", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<global::SynCfg.cfgInfo> cfg
		{
			get { return _cfg; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Holds unknown fields of the response, as cfgInfo does.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
