/*
 * Holds a protobuf-net message of four optional integer fields, numbered 1 to 4 and written as
 * plain varints. Each field keeps a nullable backing value so that "never set" differs from "set
 * to 0". The public property reads 0 when unset, and its Specified flag reports or toggles
 * presence. The private ShouldSerialize and Reset methods, found by protobuf-net's naming
 * convention, write a field only when present and clear it on reset.
 */
using System;
using ProtoBuf;
namespace MainService
{
	[global::ProtoBuf.ProtoContract(Name="TagCfgBuyCoin")]
	[global::System.Serializable]
	public class TagCfgBuyCoin : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Null means never assigned or read; every setter stores a value, so assigning 0 still
		/// marks the field present.
		/// </summary>
		private int? _times;
		private int? _needPurse;
		private int? _coin;
		private int? _cityMultiple;
		/// <summary>
		/// Keeps fields read from the wire that this class does not declare; GetExtensionObject
		/// creates it only when createIfMissing is true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		public TagCfgBuyCoin()
		{
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int times
		{
			get
			{
				int? nullable = this._times;
				// Unset reads as 0, so callers must check timesSpecified to tell absence from a
				// real zero.
				return (!nullable.HasValue) ? 0 : nullable.Value;
			}
			set
			{
				this._times = new int?(value);
			}
		}
		[global::System.ComponentModel.Browsable(false), global::System.Xml.Serialization.XmlIgnore]
		public bool timesSpecified
		{
			get
			{
				int? nullable = this._times;
				return nullable.HasValue;
			}
			set
			{
				// Acts only when the request changes presence: true while unset, or false while
				// set; otherwise the stored value is kept untouched.
				bool flag = value == !this._times.HasValue;
				int? nullable;
				if (flag)
				{
					TagCfgBuyCoin target = this;
					if (value)
					{
						// Switching presence on from unset stores the getter's default, so
						// timesSpecified = true leaves times at 0 but now serialized.
						int num = this.times;
						nullable = new int?(num);
					}
					else
					{
						nullable = null;
					}
					target._times = nullable;
				}
			}
		}
		/// <summary>
		/// protobuf-net calls this before writing field 1, so an unset field is left out of the
		/// output.
		/// </summary>
		private bool ShouldSerializetimes()
		{
			return this.timesSpecified;
		}
		/// <summary>
		/// Goes through the Specified setter, which drops any stored value.
		/// </summary>
		private void Resettimes()
		{
			this.timesSpecified = false;
		}
		/// <summary>
		/// Field 2 repeats the nullable, Specified, ShouldSerialize and Reset pattern of field 1,
		/// as do fields 3 and 4.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="needPurse", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int needPurse
		{
			get
			{
				int? nullable = this._needPurse;
				return (!nullable.HasValue) ? 0 : nullable.Value;
			}
			set
			{
				this._needPurse = new int?(value);
			}
		}
		[global::System.Xml.Serialization.XmlIgnore, global::System.ComponentModel.Browsable(false)]
		public bool needPurseSpecified
		{
			get
			{
				int? nullable = this._needPurse;
				return nullable.HasValue;
			}
			set
			{
				bool flag = value == !this._needPurse.HasValue;
				int? nullable;
				if (flag)
				{
					TagCfgBuyCoin target = this;
					if (value)
					{
						int num = this.needPurse;
						nullable = new int?(num);
					}
					else
					{
						nullable = null;
					}
					target._needPurse = nullable;
				}
			}
		}
		private bool ShouldSerializeneedPurse()
		{
			return this.needPurseSpecified;
		}
		private void ResetneedPurse()
		{
			this.needPurseSpecified = false;
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="coin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int coin
		{
			get
			{
				int? nullable = this._coin;
				return (!nullable.HasValue) ? 0 : nullable.Value;
			}
			set
			{
				this._coin = new int?(value);
			}
		}
		[global::System.Xml.Serialization.XmlIgnore, global::System.ComponentModel.Browsable(false)]
		public bool coinSpecified
		{
			get
			{
				int? nullable = this._coin;
				return nullable.HasValue;
			}
			set
			{
				bool flag = value == !this._coin.HasValue;
				int? nullable;
				if (flag)
				{
					TagCfgBuyCoin target = this;
					if (value)
					{
						int num = this.coin;
						nullable = new int?(num);
					}
					else
					{
						nullable = null;
					}
					target._coin = nullable;
				}
			}
		}
		private bool ShouldSerializecoin()
		{
			return this.coinSpecified;
		}
		private void Resetcoin()
		{
			this.coinSpecified = false;
		}
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="cityMultiple", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int cityMultiple
		{
			get
			{
				int? nullable = this._cityMultiple;
				return (!nullable.HasValue) ? 0 : nullable.Value;
			}
			set
			{
				this._cityMultiple = new int?(value);
			}
		}
		[global::System.Xml.Serialization.XmlIgnore, global::System.ComponentModel.Browsable(false)]
		public bool cityMultipleSpecified
		{
			get
			{
				int? nullable = this._cityMultiple;
				return nullable.HasValue;
			}
			set
			{
				bool flag = value == !this._cityMultiple.HasValue;
				int? nullable;
				if (flag)
				{
					TagCfgBuyCoin target = this;
					if (value)
					{
						int num = this.cityMultiple;
						nullable = new int?(num);
					}
					else
					{
						nullable = null;
					}
					target._cityMultiple = nullable;
				}
			}
		}
		private bool ShouldSerializecityMultiple()
		{
			return this.cityMultipleSpecified;
		}
		private void ResetcityMultiple()
		{
			// After this, cityMultiple reads 0 and ShouldSerializecityMultiple returns false.
			this.cityMultipleSpecified = false;
		}
	}
}
