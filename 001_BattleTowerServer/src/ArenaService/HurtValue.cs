/*
 * Defines a protobuf-net message describing one hero's entry: id, a float value, icon, start and
 * current level, death flag, player type, camp, Hp, Sp and an optional quality string. The ten
 * fields marked IsRequired are written even when they hold default values. Quality is written only
 * when its backing field is non-null, which protobuf-net checks through qualitySpecified and the
 * ShouldSerializequality and Resetquality hooks. Fields that the contract does not know are kept
 * in extensionObject, so they survive a read-then-write round trip.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using BattleCommon;
using ProtoBuf;

namespace ArenaService
{
	[Serializable]
	[ProtoContract(Name="HurtValue")]
	public class HurtValue : IExtensible
	{
		[ProtoMember(1, IsRequired=true, Name="heroId", DataFormat=DataFormat.Default)]
		public string heroId
		{
			get
			{
				return this._heroId;
			}
			set
			{
				this._heroId = value;
			}
		}
		/// <summary>
		/// FixedSize encodes the float as a 4-byte fixed32 value, not a varint.
		/// </summary>
		[ProtoMember(2, IsRequired=true, Name="value", DataFormat=DataFormat.FixedSize)]
		public float value
		{
			get
			{
				return this._value;
			}
			set
			{
				this._value = value;
			}
		}
		[ProtoMember(3, IsRequired=true, Name="icon", DataFormat=DataFormat.Default)]
		public string icon
		{
			get
			{
				return this._icon;
			}
			set
			{
				this._icon = value;
			}
		}
		/// <summary>
		/// TwosComplement writes a plain varint, so a negative level costs ten bytes on the wire.
		/// </summary>
		[ProtoMember(4, IsRequired=true, Name="startlevel", DataFormat=DataFormat.TwosComplement)]
		public int startlevel
		{
			get
			{
				return this._startlevel;
			}
			set
			{
				this._startlevel = value;
			}
		}
		[ProtoMember(5, IsRequired=true, Name="level", DataFormat=DataFormat.TwosComplement)]
		public int level
		{
			get
			{
				return this._level;
			}
			set
			{
				this._level = value;
			}
		}
		[ProtoMember(6, IsRequired=true, Name="isDead", DataFormat=DataFormat.Default)]
		public bool isDead
		{
			get
			{
				return this._isDead;
			}
			set
			{
				this._isDead = value;
			}
		}
		[ProtoMember(7, IsRequired=true, Name="playerType", DataFormat=DataFormat.TwosComplement)]
		public BattleCommon.ePlayerType playerType
		{
			get
			{
				return this._playerType;
			}
			set
			{
				this._playerType = value;
			}
		}
		[ProtoMember(8, IsRequired=true, Name="camp", DataFormat=DataFormat.TwosComplement)]
		public ePlayerCamp camp
		{
			get
			{
				return this._camp;
			}
			set
			{
				this._camp = value;
			}
		}
		[ProtoMember(9, IsRequired=true, Name="Hp", DataFormat=DataFormat.FixedSize)]
		public float Hp
		{
			get
			{
				return this._Hp;
			}
			set
			{
				this._Hp = value;
			}
		}
		[ProtoMember(10, IsRequired=true, Name="Sp", DataFormat=DataFormat.FixedSize)]
		public float Sp
		{
			get
			{
				return this._Sp;
			}
			set
			{
				this._Sp = value;
			}
		}
		[ProtoMember(11, IsRequired=false, Name="quality", DataFormat=DataFormat.Default)]
		public string quality
		{
			get
			{
				// Null is mapped to an empty string, so readers cannot tell unset from empty here;
				// qualitySpecified makes that distinction.
				return this._quality ?? string.Empty;
			}
			set
			{
				this._quality = value;
			}
		}
		[XmlIgnore]
		[Browsable(false)]
		public bool qualitySpecified
		{
			get
			{
				return this._quality != null;
			}
			set
			{
				// The setter acts only when the requested state differs from the current one.
				// Setting true on a null field stores the getter's result, "". Setting false on a
				// set field clears it to null. Repeating the current state changes nothing.
				if (value == (this._quality == null))
				{
					this._quality = (value ? this.quality : null);
				}
			}
		}
		/// <summary>
		/// protobuf-net finds these hooks by the ShouldSerialize/Reset plus property-name pattern,
		/// so the suffix must match the property name exactly.
		/// </summary>
		private bool ShouldSerializequality()
		{
			return this.qualitySpecified;
		}
		private void Resetquality()
		{
			this.qualitySpecified = false;
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			// Extensible creates the store for unknown fields lazily, and only when
			// createIfMissing is true.
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		private string _heroId;
		private float _value;
		private string _icon;
		private int _startlevel;
		private int _level;
		private bool _isDead;
		private BattleCommon.ePlayerType _playerType;
		private ePlayerCamp _camp;
		private float _Hp;
		private float _Sp;
		private string _quality;
		private IExtension extensionObject;
	}
}
