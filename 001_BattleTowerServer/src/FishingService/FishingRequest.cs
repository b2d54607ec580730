/*
 * Client request for a fishing action as a protobuf-net message: a required request type and two
 * optional enums, fishing type and lottery type. Each optional enum has a nullable backing field
 * that tracks whether it was set.
 */
using System;
using ProtoBuf;

namespace FishingService
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="FishingRequest")]
	public class FishingRequest : IExtensible
	{
		/// <summary>
		/// Not nullable, so it is always written, defaulting to the enum's zero value when never
		/// assigned.
		/// </summary>
		private EFishingRequestType _requestType;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="requestType", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public EFishingRequestType requestType
		{
			get { return _requestType; }
			set { _requestType = value; }
		}		
		
		private EFishingType? _fishingType;
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="fishingType", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public EFishingType fishingType
		{
			// Reads as PRIMARY when unset, but PRIMARY is then not sent; the receiver sees the
			// field as absent.
			get { return _fishingType ?? EFishingType.PRIMARY; }
			set { _fishingType = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool fishingTypeSpecified
		{
			get { return _fishingType != null; }
			set
			{
				// Setting it true while unset stores PRIMARY, making the default explicit so that
				// it gets sent.
				if(value == (_fishingType == null))
					_fishingType = value? this.fishingType : (EFishingType?)null;
			}
		}

		private bool ShouldSerializefishingType()
		{
			return fishingTypeSpecified;
		}

		private void ResetfishingType()
		{
			fishingTypeSpecified = false;
		}

		private ELotteryType? _lotteryType;
		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="lotteryType", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public ELotteryType lotteryType
		{
			// Same rules as fishingType, with ONE as the unset value.
			get { return _lotteryType ?? ELotteryType.ONE; }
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
					_lotteryType = value? this.lotteryType : (ELotteryType?)null;
			}
		}

		private bool ShouldSerializelotteryType()
		{
			return lotteryTypeSpecified;
		}

		private void ResetlotteryType()
		{
			// Clears lotteryType so it is left out of the output.
			lotteryTypeSpecified = false;
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
