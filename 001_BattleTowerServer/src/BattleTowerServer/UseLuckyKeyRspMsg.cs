/*
 * Carries a reward list, a key type and a use count as a protobuf-net message. The rewards are
 * exposed to IRewardsContainer and IUseLuckyKeyRspMsg users as a count and an interface-typed
 * sequence. type and useNum are optional and held in nullable fields with Specified flags.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace BattleTowerServer
{
	/// <summary>
	/// Reply to using lucky keys: which key, how many, and what they gave.
	/// </summary>
	[Serializable, ProtoContract(Name = @"UseLuckyKeyRspMsg")]
	public class UseLuckyKeyRspMsg : IUseLuckyKeyRspMsg, IRewardsContainer, global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The list is never null; rewards are added in place, and deserialization appends to it.
		/// </summary>
		private readonly global::System.Collections.Generic.List<RewardInfoMsg> _rewardInfoMsg = new global::System.Collections.Generic.List<RewardInfoMsg>();
		[global::ProtoBuf.ProtoMember(1, Name=@"rewardInfoMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<RewardInfoMsg> rewardInfoMsg
		{
			get { return _rewardInfoMsg; }
		}

		/// <summary>
		/// An absent type reads as default(EKeyType), the enum's zero value, whether or not
		/// EKeyType names a member for zero.
		/// </summary>
		private EKeyType? _type;
		/// <summary>
		/// The enum goes on the wire as its integer value in a plain varint.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public EKeyType type
		{
			get { return _type ?? default(EKeyType); }
			set { _type = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool typeSpecified
		{
			get { return _type != null; }
			// The cast to EKeyType? gives both branches a common nullable type, which C# 7.3
			// requires.
			set { if (value == (_type == null)) _type = value ? this.type : (EKeyType?)null; }
		}
		private bool ShouldSerializetype() { return typeSpecified; }
		private void Resettype() { typeSpecified = false; }

		private int? _useNum;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"useNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int useNum
		{
			get { return _useNum ?? default(int); }
			set { _useNum = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool useNumSpecified
		{
			get { return _useNum != null; }
			set { if (value == (_useNum == null)) _useNum = value ? this.useNum : (int?)null; }
		}
		private bool ShouldSerializeuseNum() { return useNumSpecified; }
		private void ResetuseNum() { useNumSpecified = false; }

		public int RewardInfoMsgCount { get { return rewardInfoMsg.Count; } }
		public IEnumerable<IRewardInfoMsg> RewardInfoMsgList { get { return rewardInfoMsg.ToReadonly<RewardInfoMsg, IRewardInfoMsg>(); } }

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
