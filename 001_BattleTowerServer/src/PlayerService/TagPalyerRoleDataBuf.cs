/*
 * Holds one player's role data as a protobuf-net message: identity strings, currencies, level and
 * experience, combat stats, growth rates and a list of skill records. Each scalar keeps its value
 * in a nullable backing field. A null field means the member is not present, and its getter then
 * returns 0, 0f or an empty string instead. Each scalar also has a Specified property and private
 * ShouldSerialize and Reset methods, which protobuf-net finds by name, so only members that were
 * assigned, or had presence switched on, are written. Field numbers the class does not declare are
 * kept in an extension holder, so they survive a read-then-write round trip.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using TagSkillRecord = HeroService.TagSkillRecord;
namespace PlayerService
{
	/// <summary>
	/// Serializable lets runtime formatters copy the private fields, including the nullable ones,
	/// so presence is kept there as well. The contract name labels the message, but on the wire
	/// each value is identified only by its member number below.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TagPalyerRoleDataBuf")]
	public class TagPalyerRoleDataBuf : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// protobuf-net creates instances through this parameterless constructor before filling
		/// them. A fresh instance has every scalar unset and an empty skill list, so serializing it
		/// at once writes no fields.
		/// </summary>
		public TagPalyerRoleDataBuf() {}
		/// <summary>
		/// Readonly and created with the instance, so tagSkillRecord never returns null. Callers
		/// change this list in place because there is no setter, and protobuf-net fills field 35 by
		/// adding into the same list.
		/// </summary>
		private readonly global::System.Collections.Generic.List<TagSkillRecord> _tagSkillRecord = new global::System.Collections.Generic.List<TagSkillRecord>();
		
		/// <summary>
		/// Declared first but numbered 41. The order of members in the class does not matter for
		/// encoding; only the ProtoMember numbers do, and a number above 15 needs a two-byte key.
		/// </summary>
		private string _templateId;
		[global::ProtoBuf.ProtoMember(41, IsRequired = false, Name=@"templateId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string templateId
		{
			// A missing string reads as "" rather than null, so the getter alone cannot tell unset
			// from explicitly empty; templateIdSpecified can. Assigning null through the setter
			// clears presence.
			get { return _templateId ?? string.Empty; }
			set { _templateId = value; }
		}
		/// <summary>
		/// XmlIgnore keeps this flag out of XmlSerializer output, and Browsable(false) hides it
		/// from property grids. The flag only exposes and controls presence of field 41.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool templateIdSpecified
		{
			get { return _templateId != null; }
			// The setter acts only when the requested presence differs from the current one.
			// Example: the field is unset and you set true; true equals (_templateId == null), so
			// the field becomes this.templateId, which is "", and it is now present. If it holds
			// "abc" and you set false, false equals false, so it becomes null. The other two cases
			// change nothing.
			set { if (value == (_templateId == null))_templateId = value ? this.templateId : (string) null; }
		}
		/// <summary>
		/// protobuf-net finds ShouldSerialize plus the exact member name by reflection, so it still
		/// works although it is private. Renaming the property without renaming this method and
		/// Reset breaks that pairing.
		/// </summary>
		private bool ShouldSerializetemplateId() { return templateIdSpecified; }
		/// <summary>
		/// Reset returns the field to null, not "", so afterwards it is left out of output again.
		/// </summary>
		private void ResettemplateId() { templateIdSpecified = false; }
		
		/// <summary>
		/// Number 1 is the lowest in the message, so its key fits in one byte. When present, the
		/// value is written as a length-prefixed UTF-8 string.
		/// </summary>
		private string _playerUUID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerUUID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string playerUUID
		{
			get { return _playerUUID ?? string.Empty; }
			// Any non-null value marks the field present, even "", which is then written with
			// length 0. Nothing here checks the format of the value.
			set { _playerUUID = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool playerUUIDSpecified
		{
			get { return _playerUUID != null; }
			// Switching presence on for an unset UUID stores "" and does not produce an identifier
			// of any kind.
			set { if (value == (_playerUUID == null))_playerUUID = value ? this.playerUUID : (string) null; }
		}
		private bool ShouldSerializeplayerUUID() { return playerUUIDSpecified; }
		private void ResetplayerUUID() { playerUUIDSpecified = false; }
		
		/// <summary>
		/// null is the unset state. A stored 0 is a real value and is written, so 0 and unset
		/// differ on the wire even though the getter returns 0 for both.
		/// </summary>
		private int? _sex;
		/// <summary>
		/// TwosComplement is plain varint encoding. Small non-negative values are short (1 takes
		/// one byte, 300 takes two), but any negative int is sign-extended and takes ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int sex
		{
			get { return _sex ?? default(int); }
			set { _sex = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool sexSpecified
		{
			get { return _sex != null; }
			// The (int?) cast lets the conditional produce null for a value type. Switching
			// presence on for an unset sex stores 0, which is then written.
			set { if (value == (_sex == null))_sex = value ? this.sex : (int?) null; }
		}
		private bool ShouldSerializesex() { return sexSpecified; }
		private void Resetsex() { sexSpecified = false; }
		
		/// <summary>
		/// coin is 64-bit, unlike gold, so values above 2,147,483,647 fit. Copying coin into an int
		/// needs an explicit cast, and in an unchecked context that cast can wrap.
		/// </summary>
		private long? _coin;
		/// <summary>
		/// Field 3 is written as a varint: a coin of 1,000,000 takes three bytes after the one-byte
		/// key, because it is below 2,097,152.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"coin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long coin
		{
			get { return _coin ?? default(long); }
			set { _coin = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool coinSpecified
		{
			get { return _coin != null; }
			// Switching presence on for an unset coin stores 0L, so a 0 is written. Switching it
			// on while a value is held keeps that value.
			set { if (value == (_coin == null))_coin = value ? this.coin : (long?) null; }
		}
		private bool ShouldSerializecoin() { return coinSpecified; }
		private void Resetcoin() { coinSpecified = false; }
		
		/// <summary>
		/// gold is a 32-bit int, so the largest value it can hold is 2,147,483,647. Arithmetic that
		/// goes past this wraps in an unchecked context before the result reaches the setter.
		/// </summary>
		private int? _gold;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int gold
		{
			get { return _gold ?? default(int); }
			set { _gold = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool goldSpecified
		{
			get { return _gold != null; }
			set { if (value == (_gold == null))_gold = value ? this.gold : (int?) null; }
		}
		private bool ShouldSerializegold() { return goldSpecified; }
		private void Resetgold() { goldSpecified = false; }
		
		/// <summary>
		/// An optional int at number 5. Reading a message without it leaves the field null rather
		/// than 0, and vipLevelSpecified then reports false.
		/// </summary>
		private int? _vipLevel;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"vipLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int vipLevel
		{
			get { return _vipLevel ?? default(int); }
			set { _vipLevel = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool vipLevelSpecified
		{
			get { return _vipLevel != null; }
			set { if (value == (_vipLevel == null))_vipLevel = value ? this.vipLevel : (int?) null; }
		}
		private bool ShouldSerializevipLevel() { return vipLevelSpecified; }
		private void ResetvipLevel() { vipLevelSpecified = false; }
		
		/// <summary>
		/// This class does not link power to maxPower. A power above maxPower is stored and written
		/// exactly as given.
		/// </summary>
		private int? _power;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int power
		{
			get { return _power ?? default(int); }
			set { _power = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool powerSpecified
		{
			get { return _power != null; }
			set { if (value == (_power == null))_power = value ? this.power : (int?) null; }
		}
		private bool ShouldSerializepower() { return powerSpecified; }
		private void Resetpower() { powerSpecified = false; }
		
		/// <summary>
		/// Read and written on its own at number 7. Nothing here recalculates maxPower when power
		/// changes.
		/// </summary>
		private int? _maxPower;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"maxPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int maxPower
		{
			get { return _maxPower ?? default(int); }
			set { _maxPower = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool maxPowerSpecified
		{
			get { return _maxPower != null; }
			set { if (value == (_maxPower == null))_maxPower = value ? this.maxPower : (int?) null; }
		}
		private bool ShouldSerializemaxPower() { return maxPowerSpecified; }
		private void ResetmaxPower() { maxPowerSpecified = false; }
		
		/// <summary>
		/// headImage is an opaque string at number 8. This class does not interpret or check its
		/// contents.
		/// </summary>
		private string _headImage;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"headImage", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string headImage
		{
			get { return _headImage ?? string.Empty; }
			set { _headImage = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool headImageSpecified
		{
			get { return _headImage != null; }
			set { if (value == (_headImage == null))_headImage = value ? this.headImage : (string) null; }
		}
		private bool ShouldSerializeheadImage() { return headImageSpecified; }
		private void ResetheadImage() { headImageSpecified = false; }
		
		/// <summary>
		/// level at number 9 stays null until it is assigned or read from the wire. This class does
		/// not tie it to the experience fields.
		/// </summary>
		private int? _level;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int level
		{
			get { return _level ?? default(int); }
			set { _level = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool levelSpecified
		{
			get { return _level != null; }
			set { if (value == (_level == null))_level = value ? this.level : (int?) null; }
		}
		private bool ShouldSerializelevel() { return levelSpecified; }
		private void Resetlevel() { levelSpecified = false; }
		
		/// <summary>
		/// protobuf writes strings as UTF-8, so the length prefix counts bytes, not characters:
		/// "abc" costs three bytes, and a character outside ASCII costs more.
		/// </summary>
		private string _name;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string name
		{
			get { return _name ?? string.Empty; }
			set { _name = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool nameSpecified
		{
			get { return _name != null; }
			set { if (value == (_name == null))_name = value ? this.name : (string) null; }
		}
		private bool ShouldSerializename() { return nameSpecified; }
		private void Resetname() { nameSpecified = false; }
		
		/// <summary>
		/// battleForce (11) and fighting (52) are separate members with no link in this class.
		/// Setting one does not update the other.
		/// </summary>
		private int? _battleForce;
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"battleForce", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int battleForce
		{
			get { return _battleForce ?? default(int); }
			set { _battleForce = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool battleForceSpecified
		{
			get { return _battleForce != null; }
			set { if (value == (_battleForce == null))_battleForce = value ? this.battleForce : (int?) null; }
		}
		private bool ShouldSerializebattleForce() { return battleForceSpecified; }
		private void ResetbattleForce() { battleForceSpecified = false; }
		
		/// <summary>
		/// Experience is kept in 64 bits. This class does not compare currentExp with upgradeExp
		/// and does not raise the level when that value is reached.
		/// </summary>
		private long? _currentExp;
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"currentExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long currentExp
		{
			get { return _currentExp ?? default(long); }
			set { _currentExp = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool currentExpSpecified
		{
			get { return _currentExp != null; }
			set { if (value == (_currentExp == null))_currentExp = value ? this.currentExp : (long?) null; }
		}
		private bool ShouldSerializecurrentExp() { return currentExpSpecified; }
		private void ResetcurrentExp() { currentExpSpecified = false; }
		
		/// <summary>
		/// upgradeExp at number 13 is a varint like the other longs. A negative value would be
		/// written in ten bytes.
		/// </summary>
		private long? _upgradeExp;
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"upgradeExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long upgradeExp
		{
			get { return _upgradeExp ?? default(long); }
			set { _upgradeExp = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool upgradeExpSpecified
		{
			get { return _upgradeExp != null; }
			set { if (value == (_upgradeExp == null))_upgradeExp = value ? this.upgradeExp : (long?) null; }
		}
		private bool ShouldSerializeupgradeExp() { return upgradeExpSpecified; }
		private void ResetupgradeExp() { upgradeExpSpecified = false; }
		
		/// <summary>
		/// Float members use FixedSize, so each present value costs its key plus exactly four
		/// bytes, whether it is 0.5f or 1e30f. Varint encoding does not apply to floats.
		/// </summary>
		private float? _hpGrowUp;
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"hpGrowUp", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float hpGrowUp
		{
			get { return _hpGrowUp ?? default(float); }
			set { _hpGrowUp = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool hpGrowUpSpecified
		{
			get { return _hpGrowUp != null; }
			// Switching presence on here stores 0f, which is then written as four zero bytes after
			// the key.
			set { if (value == (_hpGrowUp == null))_hpGrowUp = value ? this.hpGrowUp : (float?) null; }
		}
		private bool ShouldSerializehpGrowUp() { return hpGrowUpSpecified; }
		private void ResethpGrowUp() { hpGrowUpSpecified = false; }
		
		private float? _attackGrowUp;
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"attackGrowUp", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float attackGrowUp
		{
			get { return _attackGrowUp ?? default(float); }
			set { _attackGrowUp = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool attackGrowUpSpecified
		{
			get { return _attackGrowUp != null; }
			set { if (value == (_attackGrowUp == null))_attackGrowUp = value ? this.attackGrowUp : (float?) null; }
		}
		private bool ShouldSerializeattackGrowUp() { return attackGrowUpSpecified; }
		private void ResetattackGrowUp() { attackGrowUpSpecified = false; }
		
		/// <summary>
		/// Number 16 is the first member whose key needs two bytes, because one-byte keys cover
		/// numbers 1 to 15.
		/// </summary>
		private float? _physicqueDefGrouUp;
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"physicqueDefGrouUp", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float physicqueDefGrouUp
		{
			get { return _physicqueDefGrouUp ?? default(float); }
			set { _physicqueDefGrouUp = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool physicqueDefGrouUpSpecified
		{
			get { return _physicqueDefGrouUp != null; }
			set { if (value == (_physicqueDefGrouUp == null))_physicqueDefGrouUp = value ? this.physicqueDefGrouUp : (float?) null; }
		}
		private bool ShouldSerializephysicqueDefGrouUp() { return physicqueDefGrouUpSpecified; }
		private void ResetphysicqueDefGrouUp() { physicqueDefGrouUpSpecified = false; }
		
		/// <summary>
		/// Another four-byte float at number 17. It is read and written independently of the other
		/// growth rates.
		/// </summary>
		private float? _spiritDefGrowUP;
		[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"spiritDefGrowUP", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float spiritDefGrowUP
		{
			get { return _spiritDefGrowUP ?? default(float); }
			set { _spiritDefGrowUP = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool spiritDefGrowUPSpecified
		{
			get { return _spiritDefGrowUP != null; }
			set { if (value == (_spiritDefGrowUP == null))_spiritDefGrowUP = value ? this.spiritDefGrowUP : (float?) null; }
		}
		private bool ShouldSerializespiritDefGrowUP() { return spiritDefGrowUPSpecified; }
		private void ResetspiritDefGrowUP() { spiritDefGrowUPSpecified = false; }
		
		/// <summary>
		/// maxHP (18) and currentHP (44) are independent here. A currentHP above maxHP, or below
		/// zero, is kept and written unchanged.
		/// </summary>
		private int? _maxHP;
		[global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"maxHP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int maxHP
		{
			get { return _maxHP ?? default(int); }
			set { _maxHP = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool maxHPSpecified
		{
			get { return _maxHP != null; }
			set { if (value == (_maxHP == null))_maxHP = value ? this.maxHP : (int?) null; }
		}
		private bool ShouldSerializemaxHP() { return maxHPSpecified; }
		private void ResetmaxHP() { maxHPSpecified = false; }
		
		/// <summary>
		/// maxEnergyVal is a plain optional int. Nothing in this class clamps the energy-related
		/// values at 29, 30 or 47 to it.
		/// </summary>
		private int? _maxEnergyVal;
		[global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"maxEnergyVal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int maxEnergyVal
		{
			get { return _maxEnergyVal ?? default(int); }
			set { _maxEnergyVal = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool maxEnergyValSpecified
		{
			get { return _maxEnergyVal != null; }
			set { if (value == (_maxEnergyVal == null))_maxEnergyVal = value ? this.maxEnergyVal : (int?) null; }
		}
		private bool ShouldSerializemaxEnergyVal() { return maxEnergyValSpecified; }
		private void ResetmaxEnergyVal() { maxEnergyValSpecified = false; }
		
		/// <summary>
		/// The attack and defence stats from 20 to 23 are plain optional ints with no range checks.
		/// A negative entry is accepted and costs ten bytes on the wire.
		/// </summary>
		private int? _physiqueAttackVal;
		[global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"physiqueAttackVal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int physiqueAttackVal
		{
			get { return _physiqueAttackVal ?? default(int); }
			set { _physiqueAttackVal = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool physiqueAttackValSpecified
		{
			get { return _physiqueAttackVal != null; }
			set { if (value == (_physiqueAttackVal == null))_physiqueAttackVal = value ? this.physiqueAttackVal : (int?) null; }
		}
		private bool ShouldSerializephysiqueAttackVal() { return physiqueAttackValSpecified; }
		private void ResetphysiqueAttackVal() { physiqueAttackValSpecified = false; }
		
		private int? _spiritAttackVal;
		[global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"spiritAttackVal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int spiritAttackVal
		{
			get { return _spiritAttackVal ?? default(int); }
			set { _spiritAttackVal = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool spiritAttackValSpecified
		{
			get { return _spiritAttackVal != null; }
			set { if (value == (_spiritAttackVal == null))_spiritAttackVal = value ? this.spiritAttackVal : (int?) null; }
		}
		private bool ShouldSerializespiritAttackVal() { return spiritAttackValSpecified; }
		private void ResetspiritAttackVal() { spiritAttackValSpecified = false; }
		
		/// <summary>
		/// Number 22 is held separately from the float growth rate at 16. Changing one does not
		/// recompute the other.
		/// </summary>
		private int? _physiqueDef;
		[global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"physiqueDef", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int physiqueDef
		{
			get { return _physiqueDef ?? default(int); }
			set { _physiqueDef = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool physiqueDefSpecified
		{
			get { return _physiqueDef != null; }
			set { if (value == (_physiqueDef == null))_physiqueDef = value ? this.physiqueDef : (int?) null; }
		}
		private bool ShouldSerializephysiqueDef() { return physiqueDefSpecified; }
		private void ResetphysiqueDef() { physiqueDefSpecified = false; }
		
		private int? _spiritDef;
		[global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"spiritDef", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int spiritDef
		{
			get { return _spiritDef ?? default(int); }
			set { _spiritDef = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool spiritDefSpecified
		{
			get { return _spiritDef != null; }
			set { if (value == (_spiritDef == null))_spiritDef = value ? this.spiritDef : (int?) null; }
		}
		private bool ShouldSerializespiritDef() { return spiritDefSpecified; }
		private void ResetspiritDef() { spiritDefSpecified = false; }
		
		/// <summary>
		/// Stored as an int at number 24, with no scaling applied in this class. A caller wanting a
		/// fraction must agree on the scale elsewhere.
		/// </summary>
		private int? _attackVampire;
		[global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"attackVampire", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int attackVampire
		{
			get { return _attackVampire ?? default(int); }
			set { _attackVampire = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool attackVampireSpecified
		{
			get { return _attackVampire != null; }
			set { if (value == (_attackVampire == null))_attackVampire = value ? this.attackVampire : (int?) null; }
		}
		private bool ShouldSerializeattackVampire() { return attackVampireSpecified; }
		private void ResetattackVampire() { attackVampireSpecified = false; }
		
		/// <summary>
		/// criticalVal (25) and criHamPromot (26) are separate optional ints. The class does not
		/// derive one from the other.
		/// </summary>
		private int? _criticalVal;
		[global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"criticalVal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int criticalVal
		{
			get { return _criticalVal ?? default(int); }
			set { _criticalVal = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool criticalValSpecified
		{
			get { return _criticalVal != null; }
			set { if (value == (_criticalVal == null))_criticalVal = value ? this.criticalVal : (int?) null; }
		}
		private bool ShouldSerializecriticalVal() { return criticalValSpecified; }
		private void ResetcriticalVal() { criticalValSpecified = false; }
		
		private int? _criHamPromot;
		[global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"criHamPromot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int criHamPromot
		{
			get { return _criHamPromot ?? default(int); }
			set { _criHamPromot = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool criHamPromotSpecified
		{
			get { return _criHamPromot != null; }
			set { if (value == (_criHamPromot == null))_criHamPromot = value ? this.criHamPromot : (int?) null; }
		}
		private bool ShouldSerializecriHamPromot() { return criHamPromotSpecified; }
		private void ResetcriHamPromot() { criHamPromotSpecified = false; }
		
		/// <summary>
		/// toughnessVal at number 27 follows the same presence rules as its neighbours: null means
		/// absent, and any assigned value, zero included, is written.
		/// </summary>
		private int? _toughnessVal;
		[global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"toughnessVal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int toughnessVal
		{
			get { return _toughnessVal ?? default(int); }
			set { _toughnessVal = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool toughnessValSpecified
		{
			get { return _toughnessVal != null; }
			set { if (value == (_toughnessVal == null))_toughnessVal = value ? this.toughnessVal : (int?) null; }
		}
		private bool ShouldSerializetoughnessVal() { return toughnessValSpecified; }
		private void ResettoughnessVal() { toughnessValSpecified = false; }
		
		/// <summary>
		/// hPReceiveVal at number 28 keeps the member's spelling, which is also its ProtoMember
		/// Name, so the name protobuf-net uses matches this property.
		/// </summary>
		private int? _hPReceiveVal;
		[global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"hPReceiveVal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int hPReceiveVal
		{
			get { return _hPReceiveVal ?? default(int); }
			set { _hPReceiveVal = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool hPReceiveValSpecified
		{
			get { return _hPReceiveVal != null; }
			set { if (value == (_hPReceiveVal == null))_hPReceiveVal = value ? this.hPReceiveVal : (int?) null; }
		}
		private bool ShouldSerializehPReceiveVal() { return hPReceiveValSpecified; }
		private void ResethPReceiveVal() { hPReceiveValSpecified = false; }
		
		/// <summary>
		/// energyReceiveVal (29), energyReceivePromote (37) and baseEnergyReceive (47) are three
		/// independent fields. Setting one leaves the others as they were.
		/// </summary>
		private int? _energyReceiveVal;
		[global::ProtoBuf.ProtoMember(29, IsRequired = false, Name=@"energyReceiveVal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int energyReceiveVal
		{
			get { return _energyReceiveVal ?? default(int); }
			set { _energyReceiveVal = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool energyReceiveValSpecified
		{
			get { return _energyReceiveVal != null; }
			set { if (value == (_energyReceiveVal == null))_energyReceiveVal = value ? this.energyReceiveVal : (int?) null; }
		}
		private bool ShouldSerializeenergyReceiveVal() { return energyReceiveValSpecified; }
		private void ResetenergyReceiveVal() { energyReceiveValSpecified = false; }
		
		private int? _energyTransVal;
		[global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"energyTransVal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int energyTransVal
		{
			get { return _energyTransVal ?? default(int); }
			set { _energyTransVal = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool energyTransValSpecified
		{
			get { return _energyTransVal != null; }
			set { if (value == (_energyTransVal == null))_energyTransVal = value ? this.energyTransVal : (int?) null; }
		}
		private bool ShouldSerializeenergyTransVal() { return energyTransValSpecified; }
		private void ResetenergyTransVal() { energyTransValSpecified = false; }
		
		/// <summary>
		/// attackDistance, attackSpeed and moveSpeed are four-byte floats. A NaN or infinity is
		/// stored and written like any other float value.
		/// </summary>
		private float? _attackDistance;
		[global::ProtoBuf.ProtoMember(31, IsRequired = false, Name=@"attackDistance", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float attackDistance
		{
			get { return _attackDistance ?? default(float); }
			set { _attackDistance = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool attackDistanceSpecified
		{
			get { return _attackDistance != null; }
			set { if (value == (_attackDistance == null))_attackDistance = value ? this.attackDistance : (float?) null; }
		}
		private bool ShouldSerializeattackDistance() { return attackDistanceSpecified; }
		private void ResetattackDistance() { attackDistanceSpecified = false; }
		
		private float? _attackSpeed;
		[global::ProtoBuf.ProtoMember(32, IsRequired = false, Name=@"attackSpeed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float attackSpeed
		{
			get { return _attackSpeed ?? default(float); }
			set { _attackSpeed = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool attackSpeedSpecified
		{
			get { return _attackSpeed != null; }
			set { if (value == (_attackSpeed == null))_attackSpeed = value ? this.attackSpeed : (float?) null; }
		}
		private bool ShouldSerializeattackSpeed() { return attackSpeedSpecified; }
		private void ResetattackSpeed() { attackSpeedSpecified = false; }
		
		/// <summary>
		/// moveSpeed at number 33 always costs five bytes when present: a one-byte key plus four
		/// value bytes.
		/// </summary>
		private float? _moveSpeed;
		[global::ProtoBuf.ProtoMember(33, IsRequired = false, Name=@"moveSpeed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float moveSpeed
		{
			get { return _moveSpeed ?? default(float); }
			set { _moveSpeed = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool moveSpeedSpecified
		{
			get { return _moveSpeed != null; }
			set { if (value == (_moveSpeed == null))_moveSpeed = value ? this.moveSpeed : (float?) null; }
		}
		private bool ShouldSerializemoveSpeed() { return moveSpeedSpecified; }
		private void ResetmoveSpeed() { moveSpeedSpecified = false; }
		
		/// <summary>
		/// jobLevel at number 34 is the last scalar before the skill list. The list has no presence
		/// flag, unlike the members around it.
		/// </summary>
		private int? _jobLevel;
		[global::ProtoBuf.ProtoMember(34, IsRequired = false, Name=@"jobLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int jobLevel
		{
			get { return _jobLevel ?? default(int); }
			set { _jobLevel = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool jobLevelSpecified
		{
			get { return _jobLevel != null; }
			set { if (value == (_jobLevel == null))_jobLevel = value ? this.jobLevel : (int?) null; }
		}
		private bool ShouldSerializejobLevel() { return jobLevelSpecified; }
		private void ResetjobLevel() { jobLevelSpecified = false; }
		
		/// <summary>
		/// Repeated field 35 has no IsRequired, Specified or ShouldSerialize companion. An empty
		/// list writes nothing, and each element is written as its own length-delimited entry under
		/// the same number. Deserializing into an instance that already holds records appends to
		/// them, following protobuf merge rules for repeated fields.
		/// </summary>
		[global::ProtoBuf.ProtoMember(35, Name=@"tagSkillRecord", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<TagSkillRecord> tagSkillRecord
		{
			// The getter returns the same list instance every time, so changes made through it
			// show up in the next serialization without any further step.
			get { return _tagSkillRecord; }
		}
	
		/// <summary>
		/// skillRecoverTime is a raw int. This class gives it no unit and does not clamp it.
		/// </summary>
		private int? _skillRecoverTime;
		[global::ProtoBuf.ProtoMember(36, IsRequired = false, Name=@"skillRecoverTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int skillRecoverTime
		{
			get { return _skillRecoverTime ?? default(int); }
			set { _skillRecoverTime = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool skillRecoverTimeSpecified
		{
			get { return _skillRecoverTime != null; }
			set { if (value == (_skillRecoverTime == null))_skillRecoverTime = value ? this.skillRecoverTime : (int?) null; }
		}
		private bool ShouldSerializeskillRecoverTime() { return skillRecoverTimeSpecified; }
		private void ResetskillRecoverTime() { skillRecoverTimeSpecified = false; }
		
		private int? _energyReceivePromote;
		[global::ProtoBuf.ProtoMember(37, IsRequired = false, Name=@"energyReceivePromote", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int energyReceivePromote
		{
			get { return _energyReceivePromote ?? default(int); }
			set { _energyReceivePromote = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool energyReceivePromoteSpecified
		{
			get { return _energyReceivePromote != null; }
			set { if (value == (_energyReceivePromote == null))_energyReceivePromote = value ? this.energyReceivePromote : (int?) null; }
		}
		private bool ShouldSerializeenergyReceivePromote() { return energyReceivePromoteSpecified; }
		private void ResetenergyReceivePromote() { energyReceivePromoteSpecified = false; }
		
		/// <summary>
		/// The Promote/Promte members from 37 to 40 are ordinary optional ints. Their spelling is
		/// part of each ProtoMember Name and of the matching ShouldSerialize and Reset names.
		/// </summary>
		private int? _maxLifePromte;
		[global::ProtoBuf.ProtoMember(38, IsRequired = false, Name=@"maxLifePromte", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int maxLifePromte
		{
			get { return _maxLifePromte ?? default(int); }
			set { _maxLifePromte = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool maxLifePromteSpecified
		{
			get { return _maxLifePromte != null; }
			set { if (value == (_maxLifePromte == null))_maxLifePromte = value ? this.maxLifePromte : (int?) null; }
		}
		private bool ShouldSerializemaxLifePromte() { return maxLifePromteSpecified; }
		private void ResetmaxLifePromte() { maxLifePromteSpecified = false; }
		
		private int? _spiritDefPromte;
		[global::ProtoBuf.ProtoMember(39, IsRequired = false, Name=@"spiritDefPromte", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int spiritDefPromte
		{
			get { return _spiritDefPromte ?? default(int); }
			set { _spiritDefPromte = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool spiritDefPromteSpecified
		{
			get { return _spiritDefPromte != null; }
			set { if (value == (_spiritDefPromte == null))_spiritDefPromte = value ? this.spiritDefPromte : (int?) null; }
		}
		private bool ShouldSerializespiritDefPromte() { return spiritDefPromteSpecified; }
		private void ResetspiritDefPromte() { spiritDefPromteSpecified = false; }
		
		/// <summary>
		/// attackPromte at number 40 is independent of physiqueAttackVal and spiritAttackVal.
		/// Nothing here applies it to them.
		/// </summary>
		private int? _attackPromte;
		[global::ProtoBuf.ProtoMember(40, IsRequired = false, Name=@"attackPromte", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int attackPromte
		{
			get { return _attackPromte ?? default(int); }
			set { _attackPromte = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool attackPromteSpecified
		{
			get { return _attackPromte != null; }
			set { if (value == (_attackPromte == null))_attackPromte = value ? this.attackPromte : (int?) null; }
		}
		private bool ShouldSerializeattackPromte() { return attackPromteSpecified; }
		private void ResetattackPromte() { attackPromteSpecified = false; }
		
		/// <summary>
		/// Number 42 follows templateId's 41, which sits at the top of the class. When a message is
		/// read, the number, not the position in the class, decides where each value lands. Reusing
		/// a number would map two members to one field.
		/// </summary>
		private int? _rookieFlag;
		[global::ProtoBuf.ProtoMember(42, IsRequired = false, Name=@"rookieFlag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int rookieFlag
		{
			get { return _rookieFlag ?? default(int); }
			set { _rookieFlag = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool rookieFlagSpecified
		{
			get { return _rookieFlag != null; }
			set { if (value == (_rookieFlag == null))_rookieFlag = value ? this.rookieFlag : (int?) null; }
		}
		private bool ShouldSerializerookieFlag() { return rookieFlagSpecified; }
		private void ResetrookieFlag() { rookieFlagSpecified = false; }
		
		/// <summary>
		/// buyCoinTimes is a counter-like int. The class does not check it against any limit, and
		/// it does not change coin.
		/// </summary>
		private int? _buyCoinTimes;
		[global::ProtoBuf.ProtoMember(43, IsRequired = false, Name=@"buyCoinTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int buyCoinTimes
		{
			get { return _buyCoinTimes ?? default(int); }
			set { _buyCoinTimes = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool buyCoinTimesSpecified
		{
			get { return _buyCoinTimes != null; }
			set { if (value == (_buyCoinTimes == null))_buyCoinTimes = value ? this.buyCoinTimes : (int?) null; }
		}
		private bool ShouldSerializebuyCoinTimes() { return buyCoinTimesSpecified; }
		private void ResetbuyCoinTimes() { buyCoinTimesSpecified = false; }
		
		/// <summary>
		/// currentHP at number 44 may be set without maxHP being present. Each member's presence is
		/// tracked on its own.
		/// </summary>
		private int? _currentHP;
		[global::ProtoBuf.ProtoMember(44, IsRequired = false, Name=@"currentHP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int currentHP
		{
			get { return _currentHP ?? default(int); }
			set { _currentHP = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool currentHPSpecified
		{
			get { return _currentHP != null; }
			set { if (value == (_currentHP == null))_currentHP = value ? this.currentHP : (int?) null; }
		}
		private bool ShouldSerializecurrentHP() { return currentHPSpecified; }
		private void ResetcurrentHP() { currentHPSpecified = false; }
		
		/// <summary>
		/// modelId is stored at number 45 as an int only. This class does not check it against
		/// templateId or careerType.
		/// </summary>
		private int? _modelId;
		[global::ProtoBuf.ProtoMember(45, IsRequired = false, Name=@"modelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int modelId
		{
			get { return _modelId ?? default(int); }
			set { _modelId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool modelIdSpecified
		{
			get { return _modelId != null; }
			set { if (value == (_modelId == null))_modelId = value ? this.modelId : (int?) null; }
		}
		private bool ShouldSerializemodelId() { return modelIdSpecified; }
		private void ResetmodelId() { modelIdSpecified = false; }
		
		/// <summary>
		/// freeChat at number 46 is a plain optional int. Setting it to 0 still marks it present
		/// and writes a zero.
		/// </summary>
		private int? _freeChat;
		[global::ProtoBuf.ProtoMember(46, IsRequired = false, Name=@"freeChat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int freeChat
		{
			get { return _freeChat ?? default(int); }
			set { _freeChat = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool freeChatSpecified
		{
			get { return _freeChat != null; }
			set { if (value == (_freeChat == null))_freeChat = value ? this.freeChat : (int?) null; }
		}
		private bool ShouldSerializefreeChat() { return freeChatSpecified; }
		private void ResetfreeChat() { freeChatSpecified = false; }
		
		private int? _baseEnergyReceive;
		[global::ProtoBuf.ProtoMember(47, IsRequired = false, Name=@"baseEnergyReceive", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int baseEnergyReceive
		{
			get { return _baseEnergyReceive ?? default(int); }
			set { _baseEnergyReceive = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool baseEnergyReceiveSpecified
		{
			get { return _baseEnergyReceive != null; }
			set { if (value == (_baseEnergyReceive == null))_baseEnergyReceive = value ? this.baseEnergyReceive : (int?) null; }
		}
		private bool ShouldSerializebaseEnergyReceive() { return baseEnergyReceiveSpecified; }
		private void ResetbaseEnergyReceive() { baseEnergyReceiveSpecified = false; }
		
		/// <summary>
		/// attackEnergy (48) and struckEnergy (49) are separate optional ints. Both are varints, so
		/// values below 128 take one byte after the two-byte key.
		/// </summary>
		private int? _attackEnergy;
		[global::ProtoBuf.ProtoMember(48, IsRequired = false, Name=@"attackEnergy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int attackEnergy
		{
			get { return _attackEnergy ?? default(int); }
			set { _attackEnergy = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool attackEnergySpecified
		{
			get { return _attackEnergy != null; }
			set { if (value == (_attackEnergy == null))_attackEnergy = value ? this.attackEnergy : (int?) null; }
		}
		private bool ShouldSerializeattackEnergy() { return attackEnergySpecified; }
		private void ResetattackEnergy() { attackEnergySpecified = false; }
		
		private int? _struckEnergy;
		[global::ProtoBuf.ProtoMember(49, IsRequired = false, Name=@"struckEnergy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int struckEnergy
		{
			get { return _struckEnergy ?? default(int); }
			set { _struckEnergy = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool struckEnergySpecified
		{
			get { return _struckEnergy != null; }
			set { if (value == (_struckEnergy == null))_struckEnergy = value ? this.struckEnergy : (int?) null; }
		}
		private bool ShouldSerializestruckEnergy() { return struckEnergySpecified; }
		private void ResetstruckEnergy() { struckEnergySpecified = false; }
		
		/// <summary>
		/// attackId is the second string identifier, after playerUUID. Assigning null clears it,
		/// and the getter then returns "".
		/// </summary>
		private string _attackId;
		[global::ProtoBuf.ProtoMember(50, IsRequired = false, Name=@"attackId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string attackId
		{
			get { return _attackId ?? string.Empty; }
			set { _attackId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool attackIdSpecified
		{
			get { return _attackId != null; }
			set { if (value == (_attackId == null))_attackId = value ? this.attackId : (string) null; }
		}
		private bool ShouldSerializeattackId() { return attackIdSpecified; }
		private void ResetattackId() { attackIdSpecified = false; }
		
		/// <summary>
		/// careerType at number 51 is stored as a raw int. This class does not check it against a
		/// set of allowed values.
		/// </summary>
		private int? _careerType;
		[global::ProtoBuf.ProtoMember(51, IsRequired = false, Name=@"careerType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int careerType
		{
			get { return _careerType ?? default(int); }
			set { _careerType = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool careerTypeSpecified
		{
			get { return _careerType != null; }
			set { if (value == (_careerType == null))_careerType = value ? this.careerType : (int?) null; }
		}
		private bool ShouldSerializecareerType() { return careerTypeSpecified; }
		private void ResetcareerType() { careerTypeSpecified = false; }
		
		private int? _fighting;
		[global::ProtoBuf.ProtoMember(52, IsRequired = false, Name=@"fighting", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int fighting
		{
			get { return _fighting ?? default(int); }
			set { _fighting = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool fightingSpecified
		{
			get { return _fighting != null; }
			set { if (value == (_fighting == null))_fighting = value ? this.fighting : (int?) null; }
		}
		private bool ShouldSerializefighting() { return fightingSpecified; }
		private void Resetfighting() { fightingSpecified = false; }
		
		/// <summary>
		/// A 64-bit value at number 53. Like the other longs, it is written as a varint, so larger
		/// values take more bytes, up to ten.
		/// </summary>
		private long? _freeChangeInfoTime;
		[global::ProtoBuf.ProtoMember(53, IsRequired = false, Name=@"freeChangeInfoTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long freeChangeInfoTime
		{
			get { return _freeChangeInfoTime ?? default(long); }
			set { _freeChangeInfoTime = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool freeChangeInfoTimeSpecified
		{
			get { return _freeChangeInfoTime != null; }
			set { if (value == (_freeChangeInfoTime == null))_freeChangeInfoTime = value ? this.freeChangeInfoTime : (long?) null; }
		}
		private bool ShouldSerializefreeChangeInfoTime() { return freeChangeInfoTimeSpecified; }
		private void ResetfreeChangeInfoTime() { freeChangeInfoTimeSpecified = false; }
		
		/// <summary>
		/// attackType at number 54 is an int, with no enum mapping in this class. Any value,
		/// negative ones included, is kept.
		/// </summary>
		private int? _attackType;
		[global::ProtoBuf.ProtoMember(54, IsRequired = false, Name=@"attackType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int attackType
		{
			get { return _attackType ?? default(int); }
			set { _attackType = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool attackTypeSpecified
		{
			get { return _attackType != null; }
			set { if (value == (_attackType == null))_attackType = value ? this.attackType : (int?) null; }
		}
		private bool ShouldSerializeattackType() { return attackTypeSpecified; }
		private void ResetattackType() { attackTypeSpecified = false; }
		
		/// <summary>
		/// attackHurt (55) and cutHurt (56) are stored side by side. This class does not combine
		/// them into one effective value.
		/// </summary>
		private int? _attackHurt;
		[global::ProtoBuf.ProtoMember(55, IsRequired = false, Name=@"attackHurt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int attackHurt
		{
			get { return _attackHurt ?? default(int); }
			set { _attackHurt = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool attackHurtSpecified
		{
			get { return _attackHurt != null; }
			set { if (value == (_attackHurt == null))_attackHurt = value ? this.attackHurt : (int?) null; }
		}
		private bool ShouldSerializeattackHurt() { return attackHurtSpecified; }
		private void ResetattackHurt() { attackHurtSpecified = false; }
		
		private int? _cutHurt;
		[global::ProtoBuf.ProtoMember(56, IsRequired = false, Name=@"cutHurt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int cutHurt
		{
			get { return _cutHurt ?? default(int); }
			set { _cutHurt = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool cutHurtSpecified
		{
			get { return _cutHurt != null; }
			set { if (value == (_cutHurt == null))_cutHurt = value ? this.cutHurt : (int?) null; }
		}
		private bool ShouldSerializecutHurt() { return cutHurtSpecified; }
		private void ResetcutHurt() { cutHurtSpecified = false; }
		
		/// <summary>
		/// cutCritHurt at number 57 is independent of criHamPromot at 26. Each is written only when
		/// present.
		/// </summary>
		private int? _cutCritHurt;
		[global::ProtoBuf.ProtoMember(57, IsRequired = false, Name=@"cutCritHurt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int cutCritHurt
		{
			get { return _cutCritHurt ?? default(int); }
			set { _cutCritHurt = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool cutCritHurtSpecified
		{
			get { return _cutCritHurt != null; }
			set { if (value == (_cutCritHurt == null))_cutCritHurt = value ? this.cutCritHurt : (int?) null; }
		}
		private bool ShouldSerializecutCritHurt() { return cutCritHurtSpecified; }
		private void ResetcutCritHurt() { cutCritHurtSpecified = false; }
		
		/// <summary>
		/// resist at number 58 follows the same presence rules as its neighbours: unset until
		/// assigned, and omitted on output while null.
		/// </summary>
		private int? _resist;
		[global::ProtoBuf.ProtoMember(58, IsRequired = false, Name=@"resist", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int resist
		{
			get { return _resist ?? default(int); }
			set { _resist = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool resistSpecified
		{
			get { return _resist != null; }
			set { if (value == (_resist == null))_resist = value ? this.resist : (int?) null; }
		}
		private bool ShouldSerializeresist() { return resistSpecified; }
		private void Resetresist() { resistSpecified = false; }
		
		/// <summary>
		/// addCure (59) and cutCure (60) are separate optional ints. Number 60 is the highest
		/// declared, so any higher number read from the wire goes to the extension holder.
		/// </summary>
		private int? _addCure;
		[global::ProtoBuf.ProtoMember(59, IsRequired = false, Name=@"addCure", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int addCure
		{
			get { return _addCure ?? default(int); }
			set { _addCure = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool addCureSpecified
		{
			get { return _addCure != null; }
			set { if (value == (_addCure == null))_addCure = value ? this.addCure : (int?) null; }
		}
		private bool ShouldSerializeaddCure() { return addCureSpecified; }
		private void ResetaddCure() { addCureSpecified = false; }
		
		private int? _cutCure;
		[global::ProtoBuf.ProtoMember(60, IsRequired = false, Name=@"cutCure", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int cutCure
		{
			get { return _cutCure ?? default(int); }
			set { _cutCure = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool cutCureSpecified
		{
			get { return _cutCure != null; }
			set { if (value == (_cutCure == null))_cutCure = value ? this.cutCure : (int?) null; }
		}
		private bool ShouldSerializecutCure() { return cutCureSpecified; }
		private void ResetcutCure() { cutCureSpecified = false; }
		/// <summary>
		/// This field starts null and is created only when protobuf-net reads a field number this
		/// class does not declare. It then holds those raw fields, so they are written back out on
		/// the next serialization instead of being dropped.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// With createIfMissing false, this returns the current holder, which may be null. With
		/// true, it creates one through the ref argument and stores it in extensionObject, so later
		/// calls share the same holder.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
