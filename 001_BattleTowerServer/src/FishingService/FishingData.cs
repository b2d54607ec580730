/*
 * Fishing counters and times sent as a protobuf-net message with four optional int fields. Each
 * field keeps a nullable backing value so an unset field differs from one set to zero. The getter
 * reads 0 when unset, any assignment marks the field present, and the Specified, ShouldSerialize
 * and Reset members let protobuf-net and callers test or clear that presence.
 */
using System;
using ProtoBuf;

namespace FishingService
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="FishingData")]
	public class FishingData : IExtensible
	{
		/// <summary>
		/// Null means the field was never set or was cleared, and then it is left out of the
		/// output.
		/// </summary>
		private int? _ordinaryTime;
		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="ordinaryTime", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int ordinaryTime
		{
			get { return _ordinaryTime ?? default(int); }
			set { _ordinaryTime = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool ordinaryTimeSpecified
		{
			get { return _ordinaryTime != null; }
			set
			{
				// Acts only when the requested state differs from the current one: turning it on
				// while unset stores the getter's 0, so an unset field becomes an explicit 0;
				// turning it off while set clears it to null.
				if(value == (_ordinaryTime == null))
					_ordinaryTime = value? this.ordinaryTime : (int?)null;
			}
		}

		/// <summary>
		/// Found by name by protobuf-net, which writes ordinaryTime only when this returns true.
		/// </summary>
		private bool ShouldSerializeordinaryTime()
		{
			return ordinaryTimeSpecified;
		}

		/// <summary>
		/// Clears the value back to unset through the Specified setter.
		/// </summary>
		private void ResetordinaryTime()
		{
			ordinaryTimeSpecified = false;
		}

		private int? _ordinaryCount;
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="ordinaryCount", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int ordinaryCount
		{
			get { return _ordinaryCount ?? default(int); }
			set { _ordinaryCount = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool ordinaryCountSpecified
		{
			get { return _ordinaryCount != null; }
			set
			{
				if(value == (_ordinaryCount == null))
					_ordinaryCount = value? this.ordinaryCount : (int?)null;
			}
		}

		private bool ShouldSerializeordinaryCount()
		{
			return ordinaryCountSpecified;
		}

		private void ResetordinaryCount()
		{
			ordinaryCountSpecified = false;
		}

		private int? _prayTime;
		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="prayTime", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int prayTime
		{
			get { return _prayTime ?? default(int); }
			set { _prayTime = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool prayTimeSpecified
		{
			get { return _prayTime != null; }
			set
			{
				if(value == (_prayTime == null))
					_prayTime = value? this.prayTime : (int?)null;
			}
		}

		private bool ShouldSerializeprayTime()
		{
			return prayTimeSpecified;
		}

		private void ResetprayTime()
		{
			prayTimeSpecified = false;
		}

		/// <summary>
		/// prayCount follows the same presence rules as ordinaryTime, so setting it to 0 still
		/// sends 0.
		/// </summary>
		private int? _prayCount;
		[global::ProtoBuf.ProtoMember(4, IsRequired=false, Name="prayCount", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int prayCount
		{
			get { return _prayCount ?? default(int); }
			set { _prayCount = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool prayCountSpecified
		{
			get { return _prayCount != null; }
			set
			{
				if(value == (_prayCount == null))
					_prayCount = value? this.prayCount : (int?)null;
			}
		}

		private bool ShouldSerializeprayCount()
		{
			return prayCountSpecified;
		}

		private void ResetprayCount()
		{
			prayCountSpecified = false;
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
