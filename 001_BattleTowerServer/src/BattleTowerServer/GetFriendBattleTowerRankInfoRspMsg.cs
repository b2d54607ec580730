/*
 * Carries a page of ranking entries plus two optional counters as a protobuf-net message and
 * exposes them through IGetFriendBattleTowerRankInfoRspMsg. The entry list is created with the
 * object and can only be filled, never replaced. The counters keep presence in nullable backing
 * fields: a Specified flag tracks it, and the getters report absent as 0.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace BattleTowerServer
{
	/// <summary>
	/// One page of the friends' tower ranking.
	/// </summary>
	[Serializable, ProtoContract(Name = @"GetFriendBattleTowerRankInfoRspMsg")]
	public class GetFriendBattleTowerRankInfoRspMsg : IGetFriendBattleTowerRankInfoRspMsg, global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The list is readonly and created up front, so it is never null. protobuf-net adds
		/// decoded entries to this existing list, so deserializing into a reused object appends to
		/// what it already holds.
		/// </summary>
		private readonly global::System.Collections.Generic.List<RankingRoleInfoMsg> _rankingRoleInfoMsg = new global::System.Collections.Generic.List<RankingRoleInfoMsg>();
		/// <summary>
		/// This is a repeated field: each entry is written under tag 1, and an empty list writes
		/// nothing.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"rankingRoleInfoMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<RankingRoleInfoMsg> rankingRoleInfoMsg
		{
			get { return _rankingRoleInfoMsg; }
		}

		private int? _friendSize;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"friendSize", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int friendSize
		{
			get { return _friendSize ?? default(int); }
			set { _friendSize = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool friendSizeSpecified
		{
			get { return _friendSize != null; }
			// Setting true on an absent friendSize stores 0 so that it is written, and setting
			// false clears it.
			set { if (value == (_friendSize == null)) _friendSize = value ? this.friendSize : (int?)null; }
		}
		private bool ShouldSerializefriendSize() { return friendSizeSpecified; }
		private void ResetfriendSize() { friendSizeSpecified = false; }

		private int? _pageIndex;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pageIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int pageIndex
		{
			get { return _pageIndex ?? default(int); }
			set { _pageIndex = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool pageIndexSpecified
		{
			get { return _pageIndex != null; }
			set { if (value == (_pageIndex == null)) _pageIndex = value ? this.pageIndex : (int?)null; }
		}
		private bool ShouldSerializepageIndex() { return pageIndexSpecified; }
		private void ResetpageIndex() { pageIndexSpecified = false; }

		public int RankingRoleInfoMsgCount { get { return rankingRoleInfoMsg.Count; } }
		/// <summary>
		/// Hands out the entries typed as IRankingRoleInfoMsg for interface callers, while
		/// RankingRoleInfoMsgCount reads the list directly.
		/// </summary>
		public IEnumerable<IRankingRoleInfoMsg> RankingRoleInfoMsgList { get { return rankingRoleInfoMsg.ToReadonly<RankingRoleInfoMsg, IRankingRoleInfoMsg>(); } }

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
