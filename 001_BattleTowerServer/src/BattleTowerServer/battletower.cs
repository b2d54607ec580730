/*
 * Defines protobuf-net wire messages for the battle tower: sweep and challenge start requests that
 * name a floor, a lucky-key use request, and a challenge start response. Each class only holds
 * data. protobuf-net reads and writes the tagged properties, and through IExtensible it keeps any
 * unmapped fields in a per-instance extension object. The optional copyId is backed by a nullable
 * int, so an unset value is kept apart from zero and left off the wire.
 */
using System;
using ProtoBuf;

namespace BattleTowerServer
{
	#region Messages - BattleTower
	[Serializable, ProtoContract(Name=@"SweepStartReqMsg")]
	public class SweepStartReqMsg : IExtensible
	{
		private int _floor;
		/// <summary>
		/// Holds fields the contract does not map; Extensible.GetExtensionObject creates it on
		/// first request when createIfMissing is true.
		/// </summary>
		private IExtension extensionObject;

		public SweepStartReqMsg() {}
		
		/// <summary>
		/// Because floor is required, it is written even when its value is 0.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"floor", DataFormat = DataFormat.TwosComplement)]
		public int floor
		{
			get { return _floor; }
			set { _floor = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	[Serializable, ProtoContract(Name=@"UseLuckyKeyReqMsg")]
	public class UseLuckyKeyReqMsg : IExtensible
	{
		
		/// <summary>
		/// The enum is sent as its integer value, using the TwosComplement format.
		/// </summary>
		private EKeyType _keyType;
		private int _useNum;
		private IExtension extensionObject;
		
		public UseLuckyKeyReqMsg() {}
		
		[ProtoMember(1, IsRequired = true, Name=@"keyType", DataFormat = DataFormat.TwosComplement)]
		public EKeyType keyType
		{
			get {return _keyType;}
			set {_keyType = value;}
		}
		
		[ProtoMember(2, IsRequired = true, Name=@"useNum", DataFormat = DataFormat.TwosComplement)]
		public int useNum
		{
			get {return _useNum;}
			set {_useNum = value;}
		}
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"ChallengeStartReqMsg")]
	public class ChallengeStartReqMsg : IExtensible
	{
		private int _floor;
		private int? _copyId;
		private IExtension extensionObject;

		public ChallengeStartReqMsg() {}
		
		[ProtoMember(1, IsRequired = true, Name=@"floor", DataFormat = DataFormat.TwosComplement)]
		public int floor
		{
			get { return _floor; }
			set { _floor = value; }
		}
		[ProtoMember(2, IsRequired = false, Name=@"copyId", DataFormat = DataFormat.TwosComplement)]
		public int copyId
		{
			// An unset copyId reads as 0, so only copyIdSpecified tells an absent value from an
			// explicit 0.
			get { return _copyId ?? default(int); }
			set { _copyId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool copyIdSpecified
		{
			get { return _copyId != null; }
			set
			{
				// Acts only when the requested state differs from the current one. Setting true on
				// an unset field stores 0, and setting false clears the field.
				if (value == (_copyId == null))
					_copyId = value ? this.copyId : (int?)null;
			}
		}
		/// <summary>
		/// protobuf-net finds these by name and calls them to decide whether to write copyId and to
		/// clear it.
		/// </summary>
		private bool ShouldSerializecopyId() { return copyIdSpecified; }
		private void ResetcopyId() { copyIdSpecified = false; }

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"ChallengeStartRspMsg")]
	public class ChallengeStartRspMsg : IExtensible
	{
		private int? _copyId;
		private IExtension extensionObject;

		public ChallengeStartRspMsg() {}
		
		[ProtoMember(1, IsRequired = false, Name=@"copyId", DataFormat = DataFormat.TwosComplement)]
		public int copyId
		{
			get { return _copyId ?? default(int); }
			set { _copyId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool copyIdSpecified
		{
			// Same presence pattern as the request: copyId goes on the wire only after it has been
			// set.
			get { return _copyId != null; }
			set
			{
				if (value == (_copyId == null))
					_copyId = value ? this.copyId : (int?)null;
			}
		}
		private bool ShouldSerializecopyId() { return copyIdSpecified; }
		private void ResetcopyId() { copyIdSpecified = false; }

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
#endregion
}
