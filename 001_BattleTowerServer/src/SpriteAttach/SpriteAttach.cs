/*
 * Defines the protobuf-net messages for a hero sprite-attach exchange. The request names a hero
 * model and an attach id and carries a list of material entries, each a model id with a count. The
 * response reports a request type, a result type and a result text. Request scalars are all
 * required, so the sender must fill each one before serializing; response fields are all optional
 * and report presence separately from value. Each class keeps an extension object so unknown tags
 * are preserved across a read and rewrite.
 */
namespace SpriteAttach{
	// message spriteAttachMaterial 
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"spriteAttachMaterial")]
	public class spriteAttachMaterial : global::ProtoBuf.IExtensible
	{
		public spriteAttachMaterial() {}
		
		private int _itemModelId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"itemModelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int itemModelId
		{
			get { return _itemModelId; }
			set { _itemModelId = value; }
		}
		private int _count;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int count
		{
			get { return _count; }
			set { _count = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	// message SpriteAttachRequest 
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SpriteAttachRequest")]
	public class SpriteAttachRequest : global::ProtoBuf.IExtensible
	{
		public SpriteAttachRequest() {}
		
		private SpriteAttach.eSpriteAttachRequestType _requestType;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"requestType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public SpriteAttach.eSpriteAttachRequestType requestType
		{
			get { return _requestType; }
			set { _requestType = value; }
		}
		private int _heroModelId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"heroModelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int heroModelId
		{
			get { return _heroModelId; }
			set { _heroModelId = value; }
		}
		private int _spriteAttachId;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"spriteAttachId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int spriteAttachId
		{
			get { return _spriteAttachId; }
			set { _spriteAttachId = value; }
		}
		/// <summary>
		/// Readonly with no setter, so callers and the deserializer add items to this one list. An
		/// empty list puts nothing on the wire, and reading into an existing instance appends to
		/// any items it already holds.
		/// </summary>
		private readonly global::System.Collections.Generic.List<SpriteAttach.spriteAttachMaterial> _materials = new global::System.Collections.Generic.List<SpriteAttach.spriteAttachMaterial>();
		[global::ProtoBuf.ProtoMember(4, Name=@"materials", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<SpriteAttach.spriteAttachMaterial> materials
		{
			get { return _materials; }
		}
	private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	// message SpriteAttachResponse 
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SpriteAttachResponse")]
	public class SpriteAttachResponse : global::ProtoBuf.IExtensible
	{
		public SpriteAttachResponse() {}
		
		/// <summary>
		/// Stored as nullable so that null means the field was absent; the public property hides
		/// this by substituting a default.
		/// </summary>
		private SpriteAttach.eSpriteAttachRequestType? _requestType;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"requestType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public SpriteAttach.eSpriteAttachRequestType requestType
		{
			get { return _requestType ?? SpriteAttach.eSpriteAttachRequestType.SpriteAttach; }
			set { _requestType = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool requestTypeSpecified
		{
			get { return _requestType != null; }
			// Only changes state when the flag disagrees with the stored value. True on null
			// stores SpriteAttach, the getter's fallback; false on a set value clears it to null.
			set { if (value == (_requestType == null)) _requestType = value ? this.requestType : (SpriteAttach.eSpriteAttachRequestType?)null; }
		}
		/// <summary>
		/// protobuf-net finds ShouldSerialize and Reset members by naming convention, so an unset
		/// requestType is left off the wire rather than sent as its default.
		/// </summary>
		private bool ShouldSerializerequestType() { return requestTypeSpecified; }
		private void ResetrequestType() { requestTypeSpecified = false; }
		
		private SpriteAttach.eSpriteAttachResultType? _reslutType;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reslutType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public SpriteAttach.eSpriteAttachResultType reslutType
		{
			// For example, a fresh response reads Fail here while reslutTypeSpecified is false, so
			// a reply that never sets the result still looks like a failure to any caller reading
			// the property.
			get { return _reslutType ?? SpriteAttach.eSpriteAttachResultType.Fail; }
			set { _reslutType = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool reslutTypeSpecified
		{
			get { return _reslutType != null; }
			set { if (value == (_reslutType == null)) _reslutType = value ? this.reslutType : (SpriteAttach.eSpriteAttachResultType?)null; }
		}
		private bool ShouldSerializereslutType() { return reslutTypeSpecified; }
		private void ResetreslutType() { reslutTypeSpecified = false; }
		
		private string _reslutValue;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"reslutValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string reslutValue
		{
			// Never returns null; use reslutValueSpecified to tell an absent value from a sent
			// empty one.
			get { return _reslutValue ?? ""; }
			set { _reslutValue = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool reslutValueSpecified
		{
			get { return _reslutValue != null; }
			set { if (value == (_reslutValue == null)) _reslutValue = value ? this.reslutValue : (string)null; }
		}
		private bool ShouldSerializereslutValue() { return reslutValueSpecified; }
		private void ResetreslutValue() { reslutValueSpecified = false; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
