/*
 * Holds a protobuf request with one required enum and four optional fields: two enums that default
 * to PRIMARY and ONE, and two ints that default to 0. Each optional value sits in a nullable
 * backing field where null means not set, while the public getter hides that and returns the
 * default. The paired Specified property and the ShouldSerialize and Reset methods all read or
 * write that same field, and protobuf-net finds them by name when deciding whether to write it.
 */
namespace GambleService
{
	#pragma warning disable 1591

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GambleRequest")]
	public class GambleRequest : global::ProtoBuf.IExtensible
	{
		public GambleRequest() {}
		
		/// <summary>
		/// This field is required and non-nullable, so field 1 is always written, even as the
		/// enum's zero value when never assigned.
		/// </summary>
		private GambleService.EGambleRequestType _requestType;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"requestType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public GambleService.EGambleRequestType requestType
		{
			get { return _requestType; }
			set { _requestType = value; }
		}
		private GambleService.EGambleType? _gambleType;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gambleType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public GambleService.EGambleType gambleType
		{
			// An unset value and an explicit PRIMARY look the same through this getter, so check
			// gambleTypeSpecified to tell them apart.
			get { return _gambleType ?? GambleService.EGambleType.PRIMARY; }
			set { _gambleType = value; }
		}
		
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool gambleTypeSpecified
		{
			get { return _gambleType != null; }
			set 
			{
				// For example, with _gambleType null, setting true stores PRIMARY. Setting true
				// again does nothing, and setting false returns it to null.
				if(value == (_gambleType == null))
					_gambleType = value ? this.gambleType : (GambleService.EGambleType?)null;
			}
		}

		private bool ShouldSerializegambleType() { return gambleTypeSpecified; }
		private void ResetgambleType() { gambleTypeSpecified = false; }

		private GambleService.ELotteryType? _lotteryType;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"lotteryType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public GambleService.ELotteryType lotteryType
		{
			get { return _lotteryType ?? GambleService.ELotteryType.ONE; }
			set { _lotteryType = value; }
		}
		
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool lotteryTypeSpecified
		{
			get { return _lotteryType != null; }
			set 
			{
				if(value == (_lotteryType == null))
					_lotteryType = value ? this.lotteryType : (GambleService.ELotteryType?)null;
			}
		}

		private bool ShouldSerializelotteryType() { return lotteryTypeSpecified; }
		private void ResetlotteryType() { lotteryTypeSpecified = false; }

		private int? _gamblePlanId;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"gamblePlanId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int gamblePlanId
		{
			// An absent id reads as 0, so a caller cannot tell it from a real 0 without
			// gamblePlanIdSpecified.
			get { return _gamblePlanId ?? default(int); }
			set { _gamblePlanId = value; }
		}
		
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool gamblePlanIdSpecified
		{
			get { return _gamblePlanId != null; }
			set 
			{
				if(value == (_gamblePlanId == null))
					_gamblePlanId = value ? this.gamblePlanId : (int?)null;
			}
		}

		private bool ShouldSerializegamblePlanId() { return gamblePlanIdSpecified; }
		private void ResetgamblePlanId() { gamblePlanIdSpecified = false; }

		private int? _cachePreviewListTag;
		/// <summary>
		/// TwosComplement writes a plain varint, so a negative tag costs ten bytes on the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"cachePreviewListTag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int cachePreviewListTag
		{
			get { return _cachePreviewListTag ?? default(int); }
			set { _cachePreviewListTag = value; }
		}
		
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool cachePreviewListTagSpecified
		{
			get { return _cachePreviewListTag != null; }
			set 
			{
				// Turning presence on from unset stores 0, so field 5 is then written with value 0
				// rather than left out.
				if(value == (_cachePreviewListTag == null))
					_cachePreviewListTag = value ? this.cachePreviewListTag : (int?)null;
			}
		}

		private bool ShouldSerializecachePreviewListTag() { return cachePreviewListTagSpecified; }
		private void ResetcachePreviewListTag() { cachePreviewListTagSpecified = false; }

		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// This stores fields the reader did not recognise and creates that store on demand when
		/// createIfMissing is true, so the fields can be written back out.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	#pragma warning restore 1591
}
