/*
 * Holds a protobuf reply with a required result code, an optional GambleRequest, an optional
 * GambleData, optional tips text, and five repeated lists. The lists hold reward entries, strings,
 * drop history, preview entries and ints. Each list is created once in a readonly field behind a
 * getter-only property, so callers fill it with Add and deserialization appends into it. Only tips
 * uses the nullable-with-Specified pattern. The two message fields rely on null meaning absent.
 */
namespace GambleService
{
	#pragma warning disable 1591

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GambleResponse")]
	public class GambleResponse : global::ProtoBuf.IExtensible
	{
		public GambleResponse() {}
		
		/// <summary>
		/// This field is required, so field 1 is written even when left at the enum's zero value.
		/// </summary>
		private GambleService.EGambleResultType _resultType;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"resultType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public GambleService.EGambleResultType resultType
		{
			get { return _resultType; }
			set { _resultType = value; }
		}
		private GambleService.GambleRequest _request;
		/// <summary>
		/// DefaultValue(null) marks null as the default, so a response with no request set leaves
		/// field 2 out.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public GambleService.GambleRequest request
		{
			get { return _request; }
			set { _request = value; }
		}
		/// <summary>
		/// There is no setter, so this list object never changes and callers clear or add to it
		/// instead. An empty list writes no field 3 entries at all.
		/// </summary>
		private readonly global::System.Collections.Generic.List<GambleService.GambleRewardData> _itemList = new global::System.Collections.Generic.List<GambleService.GambleRewardData>();
		[global::ProtoBuf.ProtoMember(3, Name=@"itemList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<GambleService.GambleRewardData> itemList
		{
			get { return _itemList; }
		}
  
		private readonly global::System.Collections.Generic.List<string> _heroList = new global::System.Collections.Generic.List<string>();
		[global::ProtoBuf.ProtoMember(4, Name=@"heroList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<string> heroList
		{
			get { return _heroList; }
		}
  
		private GambleService.GambleData _gambleData;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"gambleData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public GambleService.GambleData gambleData
		{
			get { return _gambleData; }
			set { _gambleData = value; }
		}
		private string _tips;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"tips", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string tips
		{
			get { return _tips ?? ""; }
			set { _tips = value; }
		}
		
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool tipsSpecified
		{
			get { return _tips != null; }
			set 
			{
				// Enabling presence from null stores "", so an empty tips string is then sent.
				// Disabling resets it to null and field 6 is dropped.
				if(value == (_tips == null))
					_tips = value ? tips : null;
			}
		}

		private bool ShouldSerializetips() { return tipsSpecified; }
		private void Resettips() { tipsSpecified = false; }

		private readonly global::System.Collections.Generic.List<GambleService.DropData> _dropHistory = new global::System.Collections.Generic.List<GambleService.DropData>();
		[global::ProtoBuf.ProtoMember(7, Name=@"dropHistory", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<GambleService.DropData> dropHistory
		{
			get { return _dropHistory; }
		}
  
		private readonly global::System.Collections.Generic.List<GambleService.PreviewData> _previewDataList = new global::System.Collections.Generic.List<GambleService.PreviewData>();
		[global::ProtoBuf.ProtoMember(8, Name=@"previewDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<GambleService.PreviewData> previewDataList
		{
			get { return _previewDataList; }
		}
  
		private readonly global::System.Collections.Generic.List<int> _guaranteenLeftCountList = new global::System.Collections.Generic.List<int>();
		/// <summary>
		/// Each int is written as its own plain varint, and a negative value would take ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(9, Name=@"guaranteenLeftCountList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> guaranteenLeftCountList
		{
			get { return _guaranteenLeftCountList; }
		}
  
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// This keeps unrecognised fields from the wire, so a decoded and re-encoded response loses
		/// nothing.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	#pragma warning restore 1591
}
