/*
 * Carries a list of rewards as a protobuf-net message. It exposes the list to IRewardsContainer
 * and ISweepEndRspMsg users as a count and an interface-typed sequence.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace BattleTowerServer
{
	/// <summary>
	/// Reply to a sweep end: the rewards of the swept floors.
	/// </summary>
	[Serializable, ProtoContract(Name = @"SweepEndRspMsg")]
	public class SweepEndRspMsg : ISweepEndRspMsg, IRewardsContainer, global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The list is never null and never replaced. An empty list sends no tag 1 entries, so the
		/// receiver reads an empty list.
		/// </summary>
		private readonly global::System.Collections.Generic.List<RewardInfoMsg> _rewardInfoMsg = new global::System.Collections.Generic.List<RewardInfoMsg>();
		[global::ProtoBuf.ProtoMember(1, Name=@"rewardInfoMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<RewardInfoMsg> rewardInfoMsg
		{
			get { return _rewardInfoMsg; }
		}

		public int RewardInfoMsgCount { get { return rewardInfoMsg.Count; } }
		public IEnumerable<IRewardInfoMsg> RewardInfoMsgList { get { return rewardInfoMsg.ToReadonly<RewardInfoMsg, IRewardInfoMsg>(); } }

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
