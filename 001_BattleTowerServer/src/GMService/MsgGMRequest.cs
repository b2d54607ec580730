/*
 * Holds a protobuf message with a required enum in field 1 and an optional text in field 2. The
 * content's nullable backing field records whether it was set, so an unset value and an empty
 * string can be told apart on the wire even though both read as "".
 */
namespace GMService
{
	#pragma warning disable 1591

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgGMRequest")]
	public class MsgGMRequest : global::ProtoBuf.IExtensible
	{
		public MsgGMRequest() {}
		
		private GMService.eGMType _gMType;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"gMType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public GMService.eGMType gMType
		{
			get { return _gMType; }
			set { _gMType = value; }
		}
		private string _content;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string content
		{
			get { return _content ?? ""; }
			set { _content = value; }
		}
		
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool contentSpecified
		{
			get { return _content != null; }
			set 
			{
				// This acts only when the requested presence differs from the current one. Turning
				// it on when unset stores "", which is what the getter already returned, and
				// turning it off sets the string back to null.
				if(value == (_content == null))
					_content = value ? content : null;
			}
		}

		private bool ShouldSerializecontent() { return contentSpecified; }
		private void Resetcontent() { contentSpecified = false; }

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	#pragma warning restore 1591
}
