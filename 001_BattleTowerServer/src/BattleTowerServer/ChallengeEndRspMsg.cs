/*
 * Response to the end of a floor challenge that carries rewards in field 1, boss entries in field
 * 2 and an optional copy id in field 3. It exposes both lists through IRewardsContainer and
 * IBossListContainer as counts plus interface-typed sequences, so callers read them without the
 * concrete message types. isWin and floor are plain fields without ProtoMember and stay out of the
 * protobuf form.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace BattleTowerServer
{
	[Serializable, ProtoContract(Name = @"ChallengeEndRspMsg")]
	public class ChallengeEndRspMsg : IChallengeEndRspMsg, IRewardsContainer, IBossListContainer, global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Readonly and created here, so it is never null; protobuf-net appends decoded boss
		/// entries to it.
		/// </summary>
		private readonly global::System.Collections.Generic.List<BossInfoMsg> _bossInfoMsg = new global::System.Collections.Generic.List<BossInfoMsg>();
		

		private readonly global::System.Collections.Generic.List<RewardInfoMsg> _rewardInfoMsg = new global::System.Collections.Generic.List<RewardInfoMsg>();

		
		[global::ProtoBuf.ProtoMember(1, Name=@"rewardInfoMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<RewardInfoMsg> rewardInfoMsg
		{
			get { return _rewardInfoMsg; }
		}
	
		[global::ProtoBuf.ProtoMember(2, Name=@"bossInfoMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<BossInfoMsg> bossInfoMsg
		{
			get { return _bossInfoMsg; }
		}
			
		/// <summary>
		/// Null means there is no copy id; copyId still reads 0 then, so check copyIdSpecified to
		/// tell an absent id from a real 0.
		/// </summary>
		private int? _copyId;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"copyId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int copyId
		{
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
				if (value == (_copyId == null))
					_copyId = value ? copyId : (int?)null;
			}
		}
		/// <summary>
		/// protobuf-net finds this method by its ShouldSerialize name and writes field 3 only when
		/// it returns true; assigning copyId any value, 0 included, makes it true.
		/// </summary>
		private bool ShouldSerializecopyId()
		{
			return copyIdSpecified;
		}
		private void ResetcopyId()
		{
			copyIdSpecified = false;
		}
	
		public bool isWin;
		public int floor;
		public int RewardInfoMsgCount { get { return rewardInfoMsg.Count; } }
	    public IEnumerable<IRewardInfoMsg> RewardInfoMsgList { get { return rewardInfoMsg.ToReadonly<RewardInfoMsg, IRewardInfoMsg>(); } }
	
		public int BossInfoMsgCount { get { return bossInfoMsg.Count; } }
		public IEnumerable<IBossInfoMsg> BossInfoMsgList { get { return bossInfoMsg.ToReadonly<BossInfoMsg, IBossInfoMsg>(); } }			
		
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
