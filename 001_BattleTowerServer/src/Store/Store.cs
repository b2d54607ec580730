/*
 * Defines the protobuf-net messages for store traffic. They cover a store snapshot with its type,
 * refresh count, a long retime and a list of commodity entries, plus a reward entry of model id
 * and count. A request names a store and can carry an optional commodity and draw or consume
 * options. Apart from StoreRequest.requestType, which is required, every scalar here is optional
 * and kept in a nullable backing field where null means absent. The getter substitutes zero or an
 * enum default, and the matching Specified, ShouldSerialize and Reset members let protobuf-net
 * skip unset fields. Unknown tags survive a read and rewrite through each class's extension
 * object.
 */
namespace Store{
	// message tagCommodity 
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"tagCommodity")]
	public class tagCommodity : global::ProtoBuf.IExtensible
	{
		public tagCommodity() {}
		
		/// <summary>
		/// Nullable so that an id of 0 that was explicitly set can be told apart from no id at all;
		/// both read as 0 through the id property.
		/// </summary>
		private int? _id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get { return _id ?? default(int); }
			set { _id = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool idSpecified
		{
			get { return _id != null; }
			// Trace: with _id null, setting true stores 0 and the field becomes serialized. With
			// _id at 5, setting false clears it to null, while setting true again leaves the 5
			// untouched.
			set { if (value == (_id == null)) _id = value ? this.id : (int?)null; }
		}
		/// <summary>
		/// Found by protobuf-net through its name, so the id tag is written only when idSpecified
		/// is true.
		/// </summary>
		private bool ShouldSerializeid() { return idSpecified; }
		/// <summary>
		/// Clearing through the flag sets the backing field to null, which returns the member to
		/// the absent state.
		/// </summary>
		private void Resetid() { idSpecified = false; }
		
		private int? _count;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int count
		{
			get { return _count ?? default(int); }
			set { _count = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool countSpecified
		{
			get { return _count != null; }
			set { if (value == (_count == null)) _count = value ? this.count : (int?)null; }
		}
		private bool ShouldSerializecount() { return countSpecified; }
		private void Resetcount() { countSpecified = false; }
		
		/// <summary>
		/// Same optional int pattern as id and count: unset reads 0 and is not serialized.
		/// </summary>
		private int? _solt;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"solt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int solt
		{
			get { return _solt ?? default(int); }
			set { _solt = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool soltSpecified
		{
			get { return _solt != null; }
			set { if (value == (_solt == null)) _solt = value ? this.solt : (int?)null; }
		}
		private bool ShouldSerializesolt() { return soltSpecified; }
		private void Resetsolt() { soltSpecified = false; }
		
		/// <summary>
		/// Tag 4; any explicit value, including 0, is sent once set, because only null suppresses
		/// it.
		/// </summary>
		private int? _exchangeCount;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"exchangeCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int exchangeCount
		{
			get { return _exchangeCount ?? default(int); }
			set { _exchangeCount = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool exchangeCountSpecified
		{
			get { return _exchangeCount != null; }
			set { if (value == (_exchangeCount == null)) _exchangeCount = value ? this.exchangeCount : (int?)null; }
		}
		private bool ShouldSerializeexchangeCount() { return exchangeCountSpecified; }
		private void ResetexchangeCount() { exchangeCountSpecified = false; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	// message tagStore 
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"tagStore")]
	public class tagStore : global::ProtoBuf.IExtensible
	{
		public tagStore() {}
		
		/// <summary>
		/// Through the type property alone, a receiver cannot distinguish a sent 0 from a missing
		/// value; only typeSpecified can.
		/// </summary>
		private int? _type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get { return _type ?? default(int); }
			set { _type = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool typeSpecified
		{
			get { return _type != null; }
			set { if (value == (_type == null)) _type = value ? this.type : (int?)null; }
		}
		private bool ShouldSerializetype() { return typeSpecified; }
		private void Resettype() { typeSpecified = false; }
		
		private int? _refreshNum;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"refreshNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int refreshNum
		{
			get { return _refreshNum ?? default(int); }
			set { _refreshNum = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool refreshNumSpecified
		{
			get { return _refreshNum != null; }
			set { if (value == (_refreshNum == null)) _refreshNum = value ? this.refreshNum : (int?)null; }
		}
		private bool ShouldSerializerefreshNum() { return refreshNumSpecified; }
		private void ResetrefreshNum() { refreshNumSpecified = false; }
		
		/// <summary>
		/// Encoded as a 64-bit varint under TwosComplement, so a negative retime costs ten bytes on
		/// the wire while small positive values stay short.
		/// </summary>
		private long? _retime;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"retime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long retime
		{
			get { return _retime ?? default(long); }
			set { _retime = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool retimeSpecified
		{
			get { return _retime != null; }
			// The cast to long? keeps the cleared state representable; true on null stores 0L.
			set { if (value == (_retime == null)) _retime = value ? this.retime : (long?)null; }
		}
		private bool ShouldSerializeretime() { return retimeSpecified; }
		private void Resetretime() { retimeSpecified = false; }
		
		/// <summary>
		/// Readonly with no setter: commodities are added to this list in place. An empty list
		/// writes no tag 4 entries, and deserializing into an existing tagStore appends to what it
		/// already holds.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Store.tagCommodity> _commodity = new global::System.Collections.Generic.List<Store.tagCommodity>();
		[global::ProtoBuf.ProtoMember(4, Name=@"commodity", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Store.tagCommodity> commodity
		{
			get { return _commodity; }
		}

		/// <summary>
		/// Declared after the list but carries tag 5; field identity on the wire follows the tag
		/// numbers, not the declaration order.
		/// </summary>
		private int? _existType;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"existType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int existType
		{
			get { return _existType ?? default(int); }
			set { _existType = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool existTypeSpecified
		{
			get { return _existType != null; }
			set { if (value == (_existType == null)) _existType = value ? this.existType : (int?)null; }
		}
		private bool ShouldSerializeexistType() { return existTypeSpecified; }
		private void ResetexistType() { existTypeSpecified = false; }
		/// <summary>
		/// Holds fields read from the wire that this contract has no member for, created on demand
		/// through GetExtensionObject.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	// message tagReward 
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"tagReward")]
	public class tagReward : global::ProtoBuf.IExtensible
	{
		public tagReward() {}
		
		/// <summary>
		/// Reward entry in the same optional form as tagCommodity's id and count: both read 0 when
		/// absent.
		/// </summary>
		private int? _modelId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"modelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int modelId
		{
			get { return _modelId ?? default(int); }
			set { _modelId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool modelIdSpecified
		{
			get { return _modelId != null; }
			set { if (value == (_modelId == null)) _modelId = value ? this.modelId : (int?)null; }
		}
		private bool ShouldSerializemodelId() { return modelIdSpecified; }
		private void ResetmodelId() { modelIdSpecified = false; }
		
		private int? _count;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int count
		{
			get { return _count ?? default(int); }
			set { _count = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool countSpecified
		{
			get { return _count != null; }
			set { if (value == (_count == null)) _count = value ? this.count : (int?)null; }
		}
		private bool ShouldSerializecount() { return countSpecified; }
		private void Resetcount() { countSpecified = false; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	// message StoreRequest 
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StoreRequest")]
	public class StoreRequest : global::ProtoBuf.IExtensible
	{
		public StoreRequest() {}
		
		/// <summary>
		/// Required, so it is written on every serialization even when it holds the enum's zero
		/// value. It is stored as a plain field with no Specified flag.
		/// </summary>
		private Store.eStoreRequestType _requestType;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"requestType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public Store.eStoreRequestType requestType
		{
			get { return _requestType; }
			set { _requestType = value; }
		}
		/// <summary>
		/// Optional; when storeTypeSpecified is false the request carries no store type and a
		/// reader sees 0.
		/// </summary>
		private int? _storeType;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"storeType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int storeType
		{
			get { return _storeType ?? default(int); }
			set { _storeType = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool storeTypeSpecified
		{
			get { return _storeType != null; }
			set { if (value == (_storeType == null)) _storeType = value ? this.storeType : (int?)null; }
		}
		private bool ShouldSerializestoreType() { return storeTypeSpecified; }
		private void ResetstoreType() { storeTypeSpecified = false; }
		
		/// <summary>
		/// Reference-typed optional member: null means omitted, and DefaultValue(null) marks null
		/// as the value needing no output, so it has no Specified flag.
		/// </summary>
		private Store.tagCommodity _commodity = null;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"commodity", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public Store.tagCommodity commodity
		{
			// May return null; callers must check before reading the commodity's fields.
			get { return _commodity; }
			set { _commodity = value; }
		}
		
		/// <summary>
		/// Unset reads as oneDraw. Code reading drawType cannot tell a request that chose oneDraw
		/// from one that named no draw type without checking drawTypeSpecified.
		/// </summary>
		private Store.eWakenRewardDrawType? _drawType;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"drawType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public Store.eWakenRewardDrawType drawType
		{
			get { return _drawType ?? Store.eWakenRewardDrawType.oneDraw; }
			set { _drawType = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool drawTypeSpecified
		{
			get { return _drawType != null; }
			// Setting true on an unset value stores oneDraw and makes it serialized; setting false
			// clears it.
			set { if (value == (_drawType == null)) _drawType = value ? this.drawType : (Store.eWakenRewardDrawType?)null; }
		}
		private bool ShouldSerializedrawType() { return drawTypeSpecified; }
		private void ResetdrawType() { drawTypeSpecified = false; }
		
		/// <summary>
		/// Optional int like storeType: null suppresses tag 5 and reads back as 0.
		/// </summary>
		private int? _consumeType;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"consumeType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int consumeType
		{
			get { return _consumeType ?? default(int); }
			set { _consumeType = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool consumeTypeSpecified
		{
			get { return _consumeType != null; }
			set { if (value == (_consumeType == null)) _consumeType = value ? this.consumeType : (int?)null; }
		}
		/// <summary>
		/// Like the other ShouldSerialize members here, it is private yet found by protobuf-net
		/// through its name.
		/// </summary>
		private bool ShouldSerializeconsumeType() { return consumeTypeSpecified; }
		private void ResetconsumeType() { consumeTypeSpecified = false; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
