/*
 * Protocol-buffer message contracts for protobuf-net: three response types (main view, challenge
 * view, try-luck view) and two single-field request types (a page index and a floor). Each
 * property maps to a numbered protobuf field. Optional fields use nullable or reference backing
 * fields, so "not present" differs from zero. A Specified property and private
 * ShouldSerialize/Reset methods, which protobuf-net finds by name, report and clear that presence.
 * Repeated fields are read-only lists that the deserializer fills in place. Each class keeps an
 * IExtension slot so that unknown fields survive a read-write round trip.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
namespace BattleTowerServer
{
	/// <summary>
	/// Main-view response: fields 2 and 3 are required, fields 1, 5, 6, 7, 9 and 10 are optional,
	/// and fields 4 and 8 are repeated; the interface members at the end give read-only views for
	/// consumers.
	/// </summary>
	[Serializable, ProtoContract(Name="OpenMainViewRspMsg")]
	public class OpenMainViewRspMsg : IOpenMainViewRspMsg, IBossListContainer, IExtensible
	{
		
		/// <summary>
		/// A null reference means field 1 is absent; the DefaultValue(null) on the property keeps
		/// it off the wire.
		/// </summary>
		private OverFriendInfoMsg _overFriendInfoMsg;
		
		private int _leftResetTimes;
		
		private int _highestFloor;
		
		/// <summary>
		/// Null in these nullable backing fields means the optional field was neither received nor
		/// assigned.
		/// </summary>
		private int? _sweepLeftTotalTime;
		
		private int? _sweepFloor;
		
		private int? _sweepFloorLeftTime;
		
		private string _OpenBoxTip;
		
		private int? _UseKeyCount;
		
		/// <summary>
		/// The list is created once and never replaced, so it is never null; protobuf-net appends
		/// decoded items into it, and an empty list writes nothing.
		/// </summary>
		private readonly List<BossInfoMsg> _bossInfoMsg = new List<BossInfoMsg>();
		
		private readonly List<RewardInfoMsg> _rewardInfoMsg = new List<RewardInfoMsg>();
		
		/// <summary>
		/// Holds unknown or extension fields; Extensible.GetExtensionObject creates it lazily, only
		/// when createIfMissing is true.
		/// </summary>
		private IExtension extensionObject;

		[DefaultValue(null), ProtoMember(1, IsRequired=false, Name="overFriendInfoMsg", DataFormat=DataFormat.Default)]
		public OverFriendInfoMsg overFriendInfoMsg
		{
			get
			{
				return this._overFriendInfoMsg;
			}
			set
			{
				this._overFriendInfoMsg = value;
			}
		}

		/// <summary>
		/// Required, so it is written even when zero; TwosComplement is a plain varint, so a
		/// negative value costs ten bytes on the wire.
		/// </summary>
		[ProtoMember(2, IsRequired=true, Name="leftResetTimes", DataFormat=DataFormat.TwosComplement)]
		public int leftResetTimes
		{
			get
			{
				return this._leftResetTimes;
			}
			set
			{
				this._leftResetTimes = value;
			}
		}
		
		[ProtoMember(3, IsRequired=true, Name="highestFloor", DataFormat=DataFormat.TwosComplement)]
		public int highestFloor
		{
			get
			{
				return this._highestFloor;
			}
			set
			{
				this._highestFloor = value;
			}
		}

		[ProtoMember(4, Name="bossInfoMsg", DataFormat=DataFormat.Default)]
		public List<BossInfoMsg> bossInfoMsg
		{
			get
			{
				return this._bossInfoMsg;
			}
		}

		[ProtoMember(5, IsRequired=false, Name="sweepLeftTotalTime", DataFormat=DataFormat.TwosComplement)]
		public int sweepLeftTotalTime
		{
			get
			{
				// An absent field reads as 0, so the getter alone cannot tell "absent" from
				// "zero"; check sweepLeftTotalTimeSpecified.
				int? num = this._sweepLeftTotalTime;
				return (num != null) ? num.GetValueOrDefault() : 0;
			}
			set
			{
				// Any assignment, including 0, marks the field present.
				this._sweepLeftTotalTime = new int?(value);
			}
		}
		
		[Browsable(false), XmlIgnore]
		public bool sweepLeftTotalTimeSpecified
		{
			get
			{
				return this._sweepLeftTotalTime != null;
			}
			set
			{
				// The body runs only when the requested state differs from the current one.
				// Example: the field is absent and true is set, so it stores 0 (the getter's
				// default) and becomes present. If it holds 7 and false is set, it becomes null
				// and the 7 is lost.
				if (value == (this._sweepLeftTotalTime == null))
				{
					OpenMainViewRspMsg message = this;
					int? sweepLeftTotalTime;
					if (value)
					{
						sweepLeftTotalTime = new int?(this.sweepLeftTotalTime);
					}
					else
					{
						sweepLeftTotalTime = null;
					}
					message._sweepLeftTotalTime = sweepLeftTotalTime;
				}
			}
		}
		
		/// <summary>
		/// protobuf-net skips writing field 5 when this returns false.
		/// </summary>
		private bool ShouldSerializesweepLeftTotalTime()
		{
			return this.sweepLeftTotalTimeSpecified;
		}
		
		/// <summary>
		/// Returns the field to absent, which is the state a fresh instance starts in.
		/// </summary>
		private void ResetsweepLeftTotalTime()
		{
			this.sweepLeftTotalTimeSpecified = false;
		}

		/// <summary>
		/// Same nullable-presence pattern as sweepLeftTotalTime, on field 6.
		/// </summary>
		[ProtoMember(6, IsRequired=false, Name="sweepFloor", DataFormat=DataFormat.TwosComplement)]
		public int sweepFloor
		{
			get
			{
				int? num = this._sweepFloor;
				return (num != null) ? num.GetValueOrDefault() : 0;
			}
			set
			{
				this._sweepFloor = new int?(value);
			}
		}
		
		[Browsable(false), XmlIgnore]
		public bool sweepFloorSpecified
		{
			get
			{
				return this._sweepFloor != null;
			}
			set
			{
				if (value == (this._sweepFloor == null))
				{
					OpenMainViewRspMsg message = this;
					int? sweepFloor;
					if (value)
					{
						sweepFloor = new int?(this.sweepFloor);
					}
					else
					{
						sweepFloor = null;
					}
					message._sweepFloor = sweepFloor;
				}
			}
		}
		private bool ShouldSerializesweepFloor()
		{
			return this.sweepFloorSpecified;
		}
		
		private void ResetsweepFloor()
		{
			this.sweepFloorSpecified = false;
		}

		/// <summary>
		/// Same nullable-presence pattern, on field 7.
		/// </summary>
		[ProtoMember(7, IsRequired=false, Name="sweepFloorLeftTime", DataFormat=DataFormat.TwosComplement)]
		public int sweepFloorLeftTime
		{
			get
			{
				int? num = this._sweepFloorLeftTime;
				return (num != null) ? num.GetValueOrDefault() : 0;
			}
			set
			{
				this._sweepFloorLeftTime = new int?(value);
			}
		}
		
		[Browsable(false), XmlIgnore]
		public bool sweepFloorLeftTimeSpecified
		{
			get
			{
				return this._sweepFloorLeftTime != null;
			}
			set
			{
				if (value == (this._sweepFloorLeftTime == null))
				{
					OpenMainViewRspMsg message = this;
					int? sweepFloorLeftTime;
					if (value)
					{
						sweepFloorLeftTime = new int?(this.sweepFloorLeftTime);
					}
					else
					{
						sweepFloorLeftTime = null;
					}
					message._sweepFloorLeftTime = sweepFloorLeftTime;
				}
			}
		}
		private bool ShouldSerializesweepFloorLeftTime()
		{
			return this.sweepFloorLeftTimeSpecified;
		}
		
		private void ResetsweepFloorLeftTime()
		{
			this.sweepFloorLeftTimeSpecified = false;
		}

		/// <summary>
		/// Repeated reward entries; the list is filled in place, the same way as bossInfoMsg.
		/// </summary>
		[ProtoMember(8, Name="rewardInfoMsg", DataFormat=DataFormat.Default)]
		public List<RewardInfoMsg> rewardInfoMsg
		{
			get
			{
				return this._rewardInfoMsg;
			}
		}
		
		[ProtoMember(9, IsRequired=false, Name="OpenBoxTip", DataFormat=DataFormat.Default)]
		public string OpenBoxTip
		{
			get
			{
				// An absent value reads as an empty string, so "" cannot show whether field 9 was
				// sent; OpenBoxTipSpecified is true even for an explicitly assigned "".
				return this._OpenBoxTip ?? string.Empty;
			}
			set
			{
				this._OpenBoxTip = value;
			}
		}
		
		[Browsable(false), XmlIgnore]
		public bool OpenBoxTipSpecified
		{
			get
			{
				return this._OpenBoxTip != null;
			}
			set
			{
				if (value == (this._OpenBoxTip == null))
				{
					OpenMainViewRspMsg message = this;
					string openBoxTip;
					if (value)
					{
						// When switching from absent to present, the getter yields string.Empty,
						// so the field becomes present with an empty string.
						openBoxTip = this.OpenBoxTip;
					}
					else
					{
						openBoxTip = null;
					}
					message._OpenBoxTip = openBoxTip;
				}
			}
		}
		private bool ShouldSerializeOpenBoxTip()
		{
			return this.OpenBoxTipSpecified;
		}
		
		private void ResetOpenBoxTip()
		{
			this.OpenBoxTipSpecified = false;
		}

		/// <summary>
		/// Same nullable-presence pattern, on field 10.
		/// </summary>
		[ProtoMember(10, IsRequired=false, Name="UseKeyCount", DataFormat=DataFormat.TwosComplement)]
		public int UseKeyCount
		{
			get
			{
				int? num = this._UseKeyCount;
				return (num != null) ? num.GetValueOrDefault() : 0;
			}
			set
			{
				this._UseKeyCount = new int?(value);
			}
		}
		
		[Browsable(false), XmlIgnore]
		public bool UseKeyCountSpecified
		{
			get
			{
				return this._UseKeyCount != null;
			}
			set
			{
				if (value == (this._UseKeyCount == null))
				{
					OpenMainViewRspMsg message = this;
					int? useKeyCount;
					if (value)
					{
						useKeyCount = new int?(this.UseKeyCount);
					}
					else
					{
						useKeyCount = null;
					}
					message._UseKeyCount = useKeyCount;
				}
			}
		}
		
		private bool ShouldSerializeUseKeyCount()
		{
			return this.UseKeyCountSpecified;
		}
		
		private void ResetUseKeyCount()
		{
			this.UseKeyCountSpecified = false;
		}
		
		/// <summary>
		/// Returns the same object as overFriendInfoMsg, typed as its interface; it is null when
		/// field 1 was absent.
		/// </summary>
		public IOverFriendInfoMsg OverFriendInfoMsg
		{
			get
			{
				return this.overFriendInfoMsg;
			}
		}
		
		public int BossInfoMsgCount
		{
			get
			{
				return this.bossInfoMsg.Count;
			}
		}
		
		public IEnumerable<IBossInfoMsg> BossInfoMsgList
		{
			get
			{
				// Exposes the concrete list as a sequence of the interface type that
				// IBossListContainer consumers use.
				return this.bossInfoMsg.ToReadonly<BossInfoMsg, IBossInfoMsg>();
			}
		}
		
		public int RewardInfoMsgCount
		{
			get
			{
				return this.rewardInfoMsg.Count;
			}
		}
		
		public IEnumerable<IRewardInfoMsg> RewardInfoMsgList
		{
			get
			{
				return this.rewardInfoMsg.ToReadonly<RewardInfoMsg, IRewardInfoMsg>();
			}
		}
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
namespace BattleTowerServer
{
	/// <summary>
	/// Challenge-view response: fields 1, 2 and 4 are required, field 3 is repeated, and field 5 is
	/// an optional bool with explicit presence.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="OpenChallengeViewRspMsg")]
	[global::System.Serializable]
	public class OpenChallengeViewRspMsg : ProtoBuf.IExtensible, BattleTowerServer.IOpenChallengeViewRspMsg
	{
		private int _groupId;

		private bool _isFirst;

		/// <summary>
		/// Read-only list, never null; decoded reward entries are appended to it.
		/// </summary>
		private readonly global::System.Collections.Generic.List<global::BattleTowerServer.RewardInfoMsg> _rewardInfoMsg = new global::System.Collections.Generic.List<global::BattleTowerServer.RewardInfoMsg>();
		private int _copyId;
		private bool? _isBreak;
		private global::ProtoBuf.IExtension extensionObject;

		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="groupId", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int groupId
		{
			get
			{
				return this._groupId;
			}
			set
			{
				this._groupId = value;
			}
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="isFirst", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public bool isFirst
		{
			get
			{
				return this._isFirst;
			}
			set
			{
				this._isFirst = value;
			}
		}

		[global::ProtoBuf.ProtoMember(3, Name="rewardInfoMsg", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<global::BattleTowerServer.RewardInfoMsg> rewardInfoMsg
		{
			get
			{
				return this._rewardInfoMsg;
			}
		}

		[global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="copyId", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int copyId
		{
			get
			{
				return this._copyId;
			}
			set
			{
				this._copyId = value;
			}
		}

		[global::ProtoBuf.ProtoMember(5, IsRequired=false, Name="isBreak", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public bool isBreak
		{
			get
			{
				bool? flag = this._isBreak;
				// An absent flag reads as false, so use isBreakSpecified to tell absent from an
				// explicit false.
				return flag != null && flag.GetValueOrDefault();
			}
			set
			{
				this._isBreak = new bool?(value);
			}
		}

		[global::System.Xml.Serialization.XmlIgnore, global::System.ComponentModel.Browsable(false)]
		public bool isBreakSpecified
		{
			get
			{
				return this._isBreak != null;
			}
			set
			{
				if (value == (this._isBreak == null))
				{
					// Same toggle rule as the main-view Specified setters: setting true on an
					// absent flag stores false, and setting false clears any stored value.
					this._isBreak = (value ? new bool?(this.isBreak) : default(bool?));
				}
			}
		}
		
		/// <summary>
		/// When this returns false, field 5 is left out of the output.
		/// </summary>
		private bool ShouldSerializeisBreak()
		{
			return this.isBreakSpecified;
		}
		
		private void ResetisBreak()
		{
			this.isBreakSpecified = false;
		}
		
		public int RewardInfoMsgCount
		{
			get
			{
				return this.rewardInfoMsg.Count;
			}
		}
		
		public System.Collections.Generic.IEnumerable<IRewardInfoMsg> RewardInfoMsgList
		{
			get
			{
				// Gives interface-typed access to the rewards for IOpenChallengeViewRspMsg
				// consumers.
				return this.rewardInfoMsg.ToReadonly<BattleTowerServer.RewardInfoMsg, BattleTowerServer.IRewardInfoMsg>();
			}
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
namespace BattleTowerServer
{
	using System;
	using ProtoBuf;
	
	/// <summary>
	/// Request carrying only a required page index; its range and base are not checked here.
	/// </summary>
	[Serializable, ProtoContract(Name="GetFriendBattleTowerRankInfoReqMsg")]
	public class GetFriendBattleTowerRankInfoReqMsg : IExtensible
	{
		
		private int _pageIndex;
		
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired=true, Name="pageIndex", DataFormat=DataFormat.TwosComplement)]
		public int pageIndex
		{
			get
			{
				return this._pageIndex;
			}
			set
			{
				this._pageIndex = value;
			}
		}
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
namespace BattleTowerServer
{
	using System;
	using ProtoBuf;
	/// <summary>
	/// Request carrying only a required floor number; no range check is made here.
	/// </summary>
	[Serializable, ProtoContract(Name="GetStrategyListReqMsg")]
	public class GetStrategyListReqMsg : IExtensible
	{
		
		private int _floor;
		
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired=true, Name="floor", DataFormat=DataFormat.TwosComplement)]
		public int floor
		{
			get
			{
				return this._floor;
			}
			set
			{
				this._floor = value;
			}
		}
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
namespace BattleTowerServer
{
	using System;
	using ProtoBuf;
	/// <summary>
	/// Try-luck response with three required counts, all written even when zero.
	/// </summary>
	[Serializable, ProtoContract(Name="OpenTryLuckViewRspMsg")]
	public class OpenTryLuckViewRspMsg : IOpenTryLuckViewRspMsg, IExtensible
	{
		
		private int _copperKeyNum;
		
		private int _silverKeyNum;
		
		private int _goldKeyNum;
		
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired=true, Name="copperKeyNum", DataFormat=DataFormat.TwosComplement)]
		public int copperKeyNum
		{
			get
			{
				return this._copperKeyNum;
			}
			set
			{
				this._copperKeyNum = value;
			}
		}
		
		[ProtoMember(2, IsRequired=true, Name="silverKeyNum", DataFormat=DataFormat.TwosComplement)]
		public int silverKeyNum
		{
			get
			{
				return this._silverKeyNum;
			}
			set
			{
				this._silverKeyNum = value;
			}
		}
		
		[ProtoMember(3, IsRequired=true, Name="goldKeyNum", DataFormat=DataFormat.TwosComplement)]
		public int goldKeyNum
		{
			get
			{
				return this._goldKeyNum;
			}
			set
			{
				this._goldKeyNum = value;
			}
		}
		
		/// <summary>
		/// Same lazy extension storage as the other messages, kept so that unknown fields
		/// round-trip.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
