/*
 * Carries a list of ranking entries as a protobuf-net message. It exposes the list through
 * IGetStrategyListRspMsg as a count and an interface-typed sequence.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace BattleTowerServer
{
	/// <summary>
	/// Reply to the strategy list request: the players whose climbs are shown.
	/// </summary>
	[Serializable, ProtoContract(Name = @"GetStrategyListRspMsg")]
	public class GetStrategyListRspMsg : IGetStrategyListRspMsg, global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The list exists from construction and has no setter, so callers add entries to it and
		/// deserialization appends into it. It is never null.
		/// </summary>
		private readonly global::System.Collections.Generic.List<RankingRoleInfoMsg> _rankingRoleInfoMsg = new global::System.Collections.Generic.List<RankingRoleInfoMsg>();
		[global::ProtoBuf.ProtoMember(1, Name=@"rankingRoleInfoMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<RankingRoleInfoMsg> rankingRoleInfoMsg
		{
			get { return _rankingRoleInfoMsg; }
		}

		public int RankingRoleInfoMsgCount { get { return rankingRoleInfoMsg.Count; } }
		public IEnumerable<IRankingRoleInfoMsg> RankingRoleInfoMsgList { get { return rankingRoleInfoMsg.ToReadonly<RankingRoleInfoMsg, IRankingRoleInfoMsg>(); } }

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
