/*
 * Server reply to a fishing request as a protobuf-net message, together with the FishingRewardData
 * entries it lists. The reply carries a required result type, an optional echo of the request
 * type, rewarded items and hero ids, and an optional FishingData snapshot. The lists are readonly
 * and filled in place on deserialization, so an absent list reads as empty, not null.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace FishingService
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="FishingResponse")]
	public class FishingResponse : IExtensible
	{
		/// <summary>
		/// Required, so it is always written, defaulting to the enum's zero value.
		/// </summary>
		private EFishingResultType _resultType;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="resultType", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public EFishingResultType resultType
		{
			get { return _resultType; }
			set { _resultType = value; }
		}		
		
		private EFishingRequestType? _requestType;
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="requestType", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public EFishingRequestType requestType
		{
			// Reads as FISHING when unset, and that value is not sent unless the field is assigned
			// or marked specified.
			get { return _requestType ?? EFishingRequestType.FISHING; }
			set { _requestType = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool requestTypeSpecified
		{
			get { return _requestType != null; }
			set
			{
				if(value == (_requestType == null))
					_requestType = value? this.requestType : (EFishingRequestType?)null;
			}
		}

		private bool ShouldSerializerequestType()
		{
			return requestTypeSpecified;
		}

		private void ResetrequestType()
		{
			requestTypeSpecified = false;
		}

		/// <summary>
		/// Each reward is a nested message with an item id and a count.
		/// </summary>
		private readonly List<FishingRewardData> _itemList = new List<FishingRewardData>();

		[global::ProtoBuf.ProtoMember(3, Name="itemList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<FishingRewardData> itemList
		{
			get { return _itemList; }
		}

		/// <summary>
		/// Hero ids as plain strings, empty when none are given.
		/// </summary>
		private readonly List<string> _heroList = new List<string>();

		[global::ProtoBuf.ProtoMember(4, Name="heroList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<string> heroList
		{
			get { return _heroList; }
		}

		private FishingData _fishingData;
		/// <summary>
		/// DefaultValue(null) together with the optional tag means a null snapshot is omitted and
		/// reads back as null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired=false, Name="fishingData", DataFormat=global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public FishingData fishingData
		{
			get { return _fishingData; }
			set { _fishingData = value; }
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	  
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="FishingRewardData")]
	public class FishingRewardData : IExtensible
	{
		private string _itemId;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="itemId", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string itemId
		{
			get { return _itemId; }
			set { _itemId = value; }
		}	
		  
		/// <summary>
		/// Signed count written as a standard varint, not zigzag; both fields of FishingRewardData
		/// are required.
		/// </summary>
		private int _itemNum;
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="itemNum", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int itemNum
		{
			get { return _itemNum; }
			set { _itemNum = value; }
		}		
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
