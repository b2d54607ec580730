/*
 * Response to the end of a boss fight that carries a reward list on the wire and exposes it
 * through IRewardsContainer as a count and an IRewardInfoMsg sequence. isWin and bossUUID sit
 * beside the contract without ProtoMember, so protobuf-net does not serialize them.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace BattleTowerServer
{
	[Serializable, ProtoContract(Name = @"ChallengeBossEndRspMsg")]
	public class ChallengeBossEndRspMsg : IChallengeBossEndRspMsg, IRewardsContainer, global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Readonly and created here, so it is never null; protobuf-net appends decoded entries to
		/// this list.
		/// </summary>
		private readonly global::System.Collections.Generic.List<RewardInfoMsg> _rewardInfoMsg = new global::System.Collections.Generic.List<RewardInfoMsg>();
		
		[global::ProtoBuf.ProtoMember(1, Name=@"rewardInfoMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<RewardInfoMsg> rewardInfoMsg
		{
			get { return _rewardInfoMsg; }
		}
	
	
		public bool isWin;
	
		public int bossUUID;
		public int RewardInfoMsgCount { get { return rewardInfoMsg.Count; } }
	    public IEnumerable<IRewardInfoMsg> RewardInfoMsgList { get { return rewardInfoMsg.ToReadonly<RewardInfoMsg, IRewardInfoMsg>(); } }
		
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
