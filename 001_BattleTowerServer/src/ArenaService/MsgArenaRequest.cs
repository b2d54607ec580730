/*
 * Defines the protobuf-net request message for arena calls. Only arenaType is required; userId,
 * enemy, win, recordId, rewardId and historyRewardId are optional, and heroIds, hurtValue and
 * atkIdList are repeated fields. Optional ints are held in nullable backing fields, so "not sent"
 * stays distinct from a sent 0. Each optional scalar has a Specified property plus ShouldSerialize
 * and Reset methods that protobuf-net calls to decide whether to write the field. The lists are
 * get-only over readonly instances, so decoding and callers fill them in place. Unknown fields are
 * kept in extensionObject.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using BattleCommon;
using ProtoBuf;

namespace ArenaService
{
	[Serializable]
	[ProtoContract(Name="MsgArenaRequest")]
	public class MsgArenaRequest : IExtensible
	{
		[ProtoMember(1, IsRequired=true, Name="arenaType", DataFormat=DataFormat.TwosComplement)]
		public eArenaType arenaType
		{
			get
			{
				return this._arenaType;
			}
			set
			{
				this._arenaType = value;
			}
		}
		[ProtoMember(2, IsRequired=false, Name="userId", DataFormat=DataFormat.Default)]
		public string userId
		{
			get
			{
				// An unset userId reads as an empty string; use userIdSpecified to tell that apart
				// from an empty string that was actually sent.
				return this._userId ?? string.Empty;
			}
			set
			{
				this._userId = value;
			}
		}
		[Browsable(false)]
		[XmlIgnore]
		public bool userIdSpecified
		{
			get
			{
				return this._userId != null;
			}
			set
			{
				// Setting true while unset stores "" from the getter; setting false clears the
				// field. A request that matches the current state is ignored.
				if (value == (this._userId == null))
				{
					this._userId = (value ? this.userId : null);
				}
			}
		}
		private bool ShouldSerializeuserId()
		{
			return this.userIdSpecified;
		}
		private void ResetuserId()
		{
			this.userIdSpecified = false;
		}
		/// <summary>
		/// No setter exists, so protobuf-net appends decoded entries to this list, and callers must
		/// Clear or Add on it rather than assign a new list.
		/// </summary>
		[ProtoMember(3, Name="heroIds", DataFormat=DataFormat.Default)]
		public List<BattleHeroPosition> heroIds
		{
			get
			{
				return this._heroIds;
			}
		}
		[ProtoMember(4, IsRequired=false, Name="enemy", DataFormat=DataFormat.Default)]
		[DefaultValue(null)]
		public ArenaInfo enemy
		{
			get
			{
				return this._enemy;
			}
			set
			{
				this._enemy = value;
			}
		}
		[ProtoMember(5, IsRequired=false, Name="win", DataFormat=DataFormat.TwosComplement)]
		public int win
		{
			get
			{
				int? win = this._win;
				// An unset win reads as 0. For example, a fresh instance reports win 0 with
				// winSpecified false, while after win = 0 it reports winSpecified true and writes
				// the 0.
				return (win == null) ? 0 : win.GetValueOrDefault();
			}
			set
			{
				// Any assignment, including 0, marks the field as present.
				this._win = new int?(value);
			}
		}
		[XmlIgnore]
		[Browsable(false)]
		public bool winSpecified
		{
			get
			{
				int? win = this._win;
				return win != null;
			}
			set
			{
				// Setting true while unset stores the getter's 0; setting false drops the value so
				// the field is not written.
				if (value == (this._win == null))
				{
					this._win = (value ? new int?(this.win) : null);
				}
			}
		}
		private bool ShouldSerializewin()
		{
			return this.winSpecified;
		}
		private void Resetwin()
		{
			this.winSpecified = false;
		}
		/// <summary>
		/// The repeated HurtValue entries are serialized as nested messages, in list order.
		/// </summary>
		[ProtoMember(6, Name="hurtValue", DataFormat=DataFormat.Default)]
		public List<HurtValue> hurtValue
		{
			get
			{
				return this._hurtValue;
			}
		}
		[ProtoMember(7, IsRequired=false, Name="recordId", DataFormat=DataFormat.TwosComplement)]
		public int recordId
		{
			get
			{
				int? recordId = this._recordId;
				return (recordId == null) ? 0 : recordId.GetValueOrDefault();
			}
			set
			{
				this._recordId = new int?(value);
			}
		}
		[XmlIgnore]
		[Browsable(false)]
		public bool recordIdSpecified
		{
			get
			{
				int? recordId = this._recordId;
				return recordId != null;
			}
			set
			{
				if (value == (this._recordId == null))
				{
					// Same rule as winSpecified: turning it on stores 0, turning it off nulls the
					// field.
					this._recordId = (value ? new int?(this.recordId) : null);
				}
			}
		}
		private bool ShouldSerializerecordId()
		{
			return this.recordIdSpecified;
		}
		private void ResetrecordId()
		{
			this.recordIdSpecified = false;
		}
		[ProtoMember(8, Name="atkIdList", DataFormat=DataFormat.Default)]
		public List<BattleHeroPosition> atkIdList
		{
			get
			{
				return this._atkIdList;
			}
		}
		/// <summary>
		/// Tag numbers identify fields on the wire, so 14 and 15 must stay as they are for peers
		/// sharing this contract.
		/// </summary>
		[ProtoMember(14, IsRequired=false, Name="rewardId", DataFormat=DataFormat.TwosComplement)]
		public int rewardId
		{
			get
			{
				int? rewardId = this._rewardId;
				return (rewardId == null) ? 0 : rewardId.GetValueOrDefault();
			}
			set
			{
				this._rewardId = new int?(value);
			}
		}
		[XmlIgnore]
		[Browsable(false)]
		public bool rewardIdSpecified
		{
			get
			{
				int? rewardId = this._rewardId;
				return rewardId != null;
			}
			set
			{
				if (value == (this._rewardId == null))
				{
					this._rewardId = (value ? new int?(this.rewardId) : null);
				}
			}
		}
		private bool ShouldSerializerewardId()
		{
			return this.rewardIdSpecified;
		}
		private void ResetrewardId()
		{
			this.rewardIdSpecified = false;
		}
		[ProtoMember(15, IsRequired=false, Name="historyRewardId", DataFormat=DataFormat.TwosComplement)]
		public int historyRewardId
		{
			get
			{
				// The local is named rewardId but holds _historyRewardId's value.
				int? rewardId = this._historyRewardId;
				return (rewardId == null) ? 0 : rewardId.GetValueOrDefault();
			}
			set
			{
				this._historyRewardId = new int?(value);
			}
		}
		[XmlIgnore]
		[Browsable(false)]
		public bool historyRewardIdSpecified
		{
			get
			{
				int? rewardId = this._historyRewardId;
				return rewardId != null;
			}
			set
			{
				if (value == (this._historyRewardId == null))
				{
					this._historyRewardId = (value ? new int?(this.historyRewardId) : null);
				}
			}
		}
		private bool ShouldSerializehistoryRewardId()
		{
			return this.historyRewardIdSpecified;
		}
		private void ResethistoryRewardId()
		{
			this.historyRewardIdSpecified = false;
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			// Extensible keeps unrecognised tags in this store, so relaying the message preserves
			// fields this contract does not declare.
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		private eArenaType _arenaType;
		private string _userId;
		/// <summary>
		/// These field initializers give every new instance its own empty lists.
		/// </summary>
		private readonly List<BattleHeroPosition> _heroIds = new List<BattleHeroPosition>();
		private ArenaInfo _enemy;
		private int? _win;
		private readonly List<HurtValue> _hurtValue = new List<HurtValue>();
		private int? _recordId;
		private readonly List<BattleHeroPosition> _atkIdList = new List<BattleHeroPosition>();
		private int? _rewardId;
		private int? _historyRewardId;
		private IExtension extensionObject;
	}
}
