/*
 * One growth way for a user's fighting value as a protobuf-net message: its key, name, current and
 * maximum fighting, the gain way ids and a goto type, also exposed as IFightUpProgress.
 * GainWayCount and GainWayList both read the same gainWay list that deserialization fills.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace FightGrowth
{
	[global::System.Serializable, ProtoContract(Name="UserFightingGrowthWaySynData")]
	public class UserFightingGrowthWaySynData : IExtensible, IUserFightingGrowthWaySynData, IFightUpProgress
	{
		private readonly List<uint> _gainWay = new List<uint>();

		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="key", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string key { get; set; }

		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="name", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string name { get; set; }

		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="currentFighting", DataFormat=global::ProtoBuf.DataFormat.FixedSize)]
		public uint currentFighting { get; set; }

		/// <summary>
		/// Stored independently of currentFighting; nothing here keeps the current value at or
		/// below this maximum.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="maxFighting", DataFormat=global::ProtoBuf.DataFormat.FixedSize)]
		public uint maxFighting { get; set; }

		/// <summary>
		/// No packed encoding is requested, so each uint in the list is written as its own fixed
		/// 4-byte field under tag 5.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, Name="gainWay", DataFormat=global::ProtoBuf.DataFormat.FixedSize)]
		public List<uint> gainWay
		{
			get { return _gainWay; }
		}

		[global::ProtoBuf.ProtoMember(6, IsRequired=true, Name="gotoType", DataFormat=global::ProtoBuf.DataFormat.FixedSize)]
		public uint gotoType { get; set; }

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		public int GainWayCount
		{
			get { return gainWay.Count; }
		}

		public IEnumerable<uint> GainWayList
		{
			get { return gainWay.ToReadonly<uint, uint>(); }
		}
	}
}
