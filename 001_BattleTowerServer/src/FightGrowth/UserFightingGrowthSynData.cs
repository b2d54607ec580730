/*
 * Snapshot of a user's fighting growth sent as a protobuf-net message: current title and icon, the
 * fighting value and items needed for the next title, and a list of growth ways with their
 * progress. The two lists live in readonly fields behind getter-only properties, so
 * deserialization adds into the existing lists rather than replacing them. The Count and List
 * properties read those same lists and hand them out as IUpgradeItemRequired and IFightUpProgress
 * through ToReadonly.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace FightGrowth
{
	[global::System.Serializable, ProtoContract(Name="UserFightingGrowthSynData")]
	public class UserFightingGrowthSynData : IExtensible, IUserFightingGrowthSynData
	{
		private readonly List<UpgradeItemRequired> _upgradeItemRequired = new List<UpgradeItemRequired>();

		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="userId", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string userId { get; set; }

		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="currentTitle", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string currentTitle { get; set; }

		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="titleIcon", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string titleIcon { get; set; }

		/// <summary>
		/// Encoded as a fixed 4-byte value, not a varint.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="fightingRequired", DataFormat=global::ProtoBuf.DataFormat.FixedSize)]
		public uint fightingRequired { get; set; }

		[global::ProtoBuf.ProtoMember(5, IsRequired=true, Name="hasNextTitle", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public bool hasNextTitle { get; set; }

		/// <summary>
		/// Not marked required; when absent the list stays empty rather than null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, Name="upgradeItemRequired", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public List<UpgradeItemRequired> upgradeItemRequired
		{
			get { return _upgradeItemRequired; }
		}
		
		private readonly List<UserFightingGrowthWaySynData> _growthWayData = new List<UserFightingGrowthWaySynData>();
		
		[global::ProtoBuf.ProtoMember(7, Name="growthWayData", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public List<UserFightingGrowthWaySynData> growthWayData
		{
			get { return _growthWayData; }
		}

		[global::ProtoBuf.ProtoMember(8, IsRequired=true, Name="currentUpKey", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string currentUpKey { get; set; }

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		/// <summary>
		/// Counts come straight from the serialized lists, so they match what the List properties
		/// enumerate.
		/// </summary>
		public int UpgradeItemRequiredCount
		{
			get { return upgradeItemRequired.Count; }
		}
		public IEnumerable<IUpgradeItemRequired> UpgradeItemRequiredList
		{
			get { return upgradeItemRequired.ToReadonly<UpgradeItemRequired,IUpgradeItemRequired>();}
		}
		
		public int GrowthWayDataCount
		{
			get { return growthWayData.Count; }
		}

		/// <summary>
		/// Works because UserFightingGrowthWaySynData also implements IFightUpProgress.
		/// </summary>
		public IEnumerable<IFightUpProgress> GrowthWayDataList
		{
			get { return growthWayData.ToReadonly<UserFightingGrowthWaySynData,IFightUpProgress>(); }
		}
	}
}
