/*
 * Holds a record of user id, nickname, level, experience and a set of combat and growth values as
 * an optional-field protobuf message that protobuf-net can encode and decode. Each of the 27
 * members sits in a nullable backing field where null means "absent". The public property reads
 * that field with a fallback to zero or an empty string, and a paired Specified property reports
 * and toggles presence. ShouldSerialize and Reset methods link that presence flag to the
 * serializer's naming conventions, so absent fields are not written. Fields the contract does not
 * know are kept in an extension object while reading, so they survive a decode followed by a
 * re-encode.
 */
namespace RoleInfo {

    /// <summary>
    /// Serializable allows .NET field-based serialization alongside protobuf. The contract Name
    /// fixes the message name protobuf-net uses for this type, independent of the C# class name.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TagRoleData")]
    public class TagRoleData : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A null reference here marks the field as absent. The getter hides this by returning "",
        /// so use userIdSpecified to tell absent from empty.
        /// </summary>
        private string _userId;
        /// <summary>
        /// Nullable so that "never set" stays distinct from a real 0. Every value-type field below
        /// follows the same rule: null is absent, anything else is present, including zero.
        /// </summary>
        private int? _level;
        private string _nick;
        private int? _battleForce;
        /// <summary>
        /// currentExp and upgradeExp use long, so they are encoded as 64-bit varints. Values past
        /// int range round-trip without loss.
        /// </summary>
        private long? _currentExp;
        private long? _upgradeExp;
        /// <summary>
        /// The float fields are nullable for the same presence tracking. Reading an absent one
        /// yields 0f, not NaN.
        /// </summary>
        private float? _hpGrowUp;
        private float? _attackGrowUp;
        private float? _physicqueDefGrouUp;
        private float? _spiritDefGrowUP;
        private int? _maxHP;
        private int? _maxEnergyVal;
        private int? _physiqueAttackVal;
        private int? _spiritAttackVal;
        private int? _physiqueDef;
        private int? _spiritDef;
        private int? _attackVampire;
        private int? _criticalVal;
        private int? _criHamPromot;
        private int? _toughnessVal;
        private int? _hPReceiveVal;
        private int? _energyReceiveVal;
        private int? _energyTransVal;
        private float? _attackDistance;
        private float? _attackSpeed;
        private float? _moveSpeed;
        private int? _jobLevel;
        /// <summary>
        /// Created lazily by GetExtensionObject below. It stays null until the serializer meets an
        /// unknown field or asks to create it.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Tag 1 is the wire identity of this field. Changing or reusing any tag number from 1 to
        /// 27 breaks compatibility with data already encoded. Default format for a string means
        /// length-prefixed UTF-8.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"userId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string userId
        {
            // An absent field reads as "", so callers never receive null from this getter.
            get { return _userId ?? ""; }
            // Unlike the value-type setters, assigning null here clears presence. Any non-null
            // string, even "", marks the field present.
            set { _userId = value; }
        }
        /// <summary>
        /// XmlIgnore keeps the flag itself out of XML output, while XmlSerializer still uses the
        /// NameSpecified pattern to decide whether userId is emitted. Browsable(false) hides it
        /// from property grids.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool userIdSpecified
        {
            // Presence means only "the backing field is not null", regardless of content.
            get { return _userId != null; }
            // The assignment runs only when the requested state differs from the current one.
            // Setting true on an absent field stores this.userId, which is "" at that moment.
            // Setting false on a present field nulls it. Setting true while already present leaves
            // an existing "abc" untouched.
            set { if (value == (_userId == null)) _userId = value ? this.userId : null; }
        }
        /// <summary>
        /// protobuf-net finds ShouldSerializeX by name, even though it is private, and skips the
        /// field when it returns false. Renaming the method or the property breaks that link.
        /// </summary>
        private bool ShouldSerializeuserId() { return userIdSpecified; }
        /// <summary>
        /// Found by the ResetX naming convention. It clears the field back to absent through the
        /// Specified setter rather than writing null directly.
        /// </summary>
        private void ResetuserId() { userIdSpecified = false; }

        /// <summary>
        /// TwosComplement encodes the int as a plain varint. Non-negative values stay compact,
        /// while any negative value is sign-extended to 64 bits and takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            // An absent level reads as 0, the same as an explicit 0, so presence must be checked
            // through levelSpecified.
            get { return _level ?? default(int); }
            // Any assignment marks the field present. Writing level = 0 makes levelSpecified true
            // and causes 0 to be serialized.
            set { _level = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool levelSpecified
        {
            get { return _level != null; }
            // Example: with _level null, setting levelSpecified = true evaluates (true == true),
            // stores this.level (0), and the field becomes present with 0. With _level = 7, the
            // same assignment evaluates (true == false), so nothing changes and 7 is kept.
            set { if (value == (_level == null)) _level = value ? this.level : (int?)null; }
        }
        /// <summary>
        /// Because this mirrors levelSpecified, a field holding 0 is still written when present,
        /// and omitted only when null.
        /// </summary>
        private bool ShouldSerializelevel() { return levelSpecified; }
        private void Resetlevel() { levelSpecified = false; }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nick", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string nick
        {
            // Same absent-to-empty fallback as userId. nick and userId are the only
            // reference-typed members, so only they can be cleared by assigning null.
            get { return _nick ?? ""; }
            set { _nick = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool nickSpecified
        {
            get { return _nick != null; }
            // Turning presence on for an absent nick stores "", so the encoded message then
            // carries an explicit empty string.
            set { if (value == (_nick == null)) _nick = value ? this.nick : null; }
        }
        private bool ShouldSerializenick() { return nickSpecified; }
        private void Resetnick() { nickSpecified = false; }

        /// <summary>
        /// Tag 4, encoded as a varint like every int member here.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"battleForce", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int battleForce
        {
            get { return _battleForce ?? default(int); }
            set { _battleForce = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool battleForceSpecified
        {
            get { return _battleForce != null; }
            set { if (value == (_battleForce == null)) _battleForce = value ? this.battleForce : (int?)null; }
        }
        private bool ShouldSerializebattleForce() { return battleForceSpecified; }
        private void ResetbattleForce() { battleForceSpecified = false; }

        /// <summary>
        /// Tags 5 and 6 carry 64-bit values as varints. A negative long also takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"currentExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long currentExp
        {
            // Absent reads as 0L. The (long?) cast in the Specified setter below is what lets the
            // ternary choose between a long and null.
            get { return _currentExp ?? default(long); }
            set { _currentExp = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool currentExpSpecified
        {
            get { return _currentExp != null; }
            set { if (value == (_currentExp == null)) _currentExp = value ? this.currentExp : (long?)null; }
        }
        private bool ShouldSerializecurrentExp() { return currentExpSpecified; }
        private void ResetcurrentExp() { currentExpSpecified = false; }

        /// <summary>
        /// Same layout as currentExp, on tag 6.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"upgradeExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long upgradeExp
        {
            get { return _upgradeExp ?? default(long); }
            set { _upgradeExp = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool upgradeExpSpecified
        {
            get { return _upgradeExp != null; }
            set { if (value == (_upgradeExp == null)) _upgradeExp = value ? this.upgradeExp : (long?)null; }
        }
        private bool ShouldSerializeupgradeExp() { return upgradeExpSpecified; }
        private void ResetupgradeExp() { upgradeExpSpecified = false; }

        /// <summary>
        /// FixedSize for a float writes exactly four bytes on the wire, whatever the value, unlike
        /// the varint ints.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"hpGrowUp", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float hpGrowUp
        {
            // Absent reads as 0f. A stored 0f is still present and is serialized.
            get { return _hpGrowUp ?? default(float); }
            set { _hpGrowUp = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool hpGrowUpSpecified
        {
            get { return _hpGrowUp != null; }
            // Switching presence on stores 0f when the field was absent. Switching it off discards
            // the stored float.
            set { if (value == (_hpGrowUp == null)) _hpGrowUp = value ? this.hpGrowUp : (float?)null; }
        }
        private bool ShouldSerializehpGrowUp() { return hpGrowUpSpecified; }
        private void ResethpGrowUp() { hpGrowUpSpecified = false; }

        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"attackGrowUp", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float attackGrowUp
        {
            get { return _attackGrowUp ?? default(float); }
            set { _attackGrowUp = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool attackGrowUpSpecified
        {
            get { return _attackGrowUp != null; }
            set { if (value == (_attackGrowUp == null)) _attackGrowUp = value ? this.attackGrowUp : (float?)null; }
        }
        private bool ShouldSerializeattackGrowUp() { return attackGrowUpSpecified; }
        private void ResetattackGrowUp() { attackGrowUpSpecified = false; }

        /// <summary>
        /// Tag 9 keeps the name physicqueDefGrouUp as written. The Name string is what appears in
        /// the protobuf schema, so changing it would alter schema output but not the tag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"physicqueDefGrouUp", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float physicqueDefGrouUp
        {
            get { return _physicqueDefGrouUp ?? default(float); }
            set { _physicqueDefGrouUp = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool physicqueDefGrouUpSpecified
        {
            get { return _physicqueDefGrouUp != null; }
            set { if (value == (_physicqueDefGrouUp == null)) _physicqueDefGrouUp = value ? this.physicqueDefGrouUp : (float?)null; }
        }
        private bool ShouldSerializephysicqueDefGrouUp() { return physicqueDefGrouUpSpecified; }
        private void ResetphysicqueDefGrouUp() { physicqueDefGrouUpSpecified = false; }

        /// <summary>
        /// Tag 10 is stored as a four-byte fixed float, like tags 7 to 9.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"spiritDefGrowUP", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float spiritDefGrowUP
        {
            get { return _spiritDefGrowUP ?? default(float); }
            set { _spiritDefGrowUP = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool spiritDefGrowUPSpecified
        {
            get { return _spiritDefGrowUP != null; }
            set { if (value == (_spiritDefGrowUP == null)) _spiritDefGrowUP = value ? this.spiritDefGrowUP : (float?)null; }
        }
        private bool ShouldSerializespiritDefGrowUP() { return spiritDefGrowUPSpecified; }
        private void ResetspiritDefGrowUP() { spiritDefGrowUPSpecified = false; }

        /// <summary>
        /// Tags 11 to 23 are all nullable ints with the same varint encoding and presence pattern
        /// as level.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"maxHP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int maxHP
        {
            get { return _maxHP ?? default(int); }
            set { _maxHP = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool maxHPSpecified
        {
            get { return _maxHP != null; }
            // The (int?) cast makes the ternary's two branches share the type int?, so false can
            // store null.
            set { if (value == (_maxHP == null)) _maxHP = value ? this.maxHP : (int?)null; }
        }
        private bool ShouldSerializemaxHP() { return maxHPSpecified; }
        private void ResetmaxHP() { maxHPSpecified = false; }

        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"maxEnergyVal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int maxEnergyVal
        {
            get { return _maxEnergyVal ?? default(int); }
            set { _maxEnergyVal = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool maxEnergyValSpecified
        {
            get { return _maxEnergyVal != null; }
            set { if (value == (_maxEnergyVal == null)) _maxEnergyVal = value ? this.maxEnergyVal : (int?)null; }
        }
        private bool ShouldSerializemaxEnergyVal() { return maxEnergyValSpecified; }
        private void ResetmaxEnergyVal() { maxEnergyValSpecified = false; }

        /// <summary>
        /// Tag 13. As with every member, a value of 0 is only sent when physiqueAttackValSpecified
        /// is true.
        /// </summary>
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"physiqueAttackVal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int physiqueAttackVal
        {
            get { return _physiqueAttackVal ?? default(int); }
            set { _physiqueAttackVal = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool physiqueAttackValSpecified
        {
            get { return _physiqueAttackVal != null; }
            set { if (value == (_physiqueAttackVal == null)) _physiqueAttackVal = value ? this.physiqueAttackVal : (int?)null; }
        }
        private bool ShouldSerializephysiqueAttackVal() { return physiqueAttackValSpecified; }
        private void ResetphysiqueAttackVal() { physiqueAttackValSpecified = false; }

        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"spiritAttackVal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int spiritAttackVal
        {
            get { return _spiritAttackVal ?? default(int); }
            set { _spiritAttackVal = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool spiritAttackValSpecified
        {
            get { return _spiritAttackVal != null; }
            set { if (value == (_spiritAttackVal == null)) _spiritAttackVal = value ? this.spiritAttackVal : (int?)null; }
        }
        private bool ShouldSerializespiritAttackVal() { return spiritAttackValSpecified; }
        private void ResetspiritAttackVal() { spiritAttackValSpecified = false; }

        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"physiqueDef", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int physiqueDef
        {
            get { return _physiqueDef ?? default(int); }
            set { _physiqueDef = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool physiqueDefSpecified
        {
            get { return _physiqueDef != null; }
            set { if (value == (_physiqueDef == null)) _physiqueDef = value ? this.physiqueDef : (int?)null; }
        }
        private bool ShouldSerializephysiqueDef() { return physiqueDefSpecified; }
        private void ResetphysiqueDef() { physiqueDefSpecified = false; }

        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"spiritDef", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int spiritDef
        {
            get { return _spiritDef ?? default(int); }
            set { _spiritDef = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool spiritDefSpecified
        {
            get { return _spiritDef != null; }
            set { if (value == (_spiritDef == null)) _spiritDef = value ? this.spiritDef : (int?)null; }
        }
        private bool ShouldSerializespiritDef() { return spiritDefSpecified; }
        private void ResetspiritDef() { spiritDefSpecified = false; }

        /// <summary>
        /// Tag 17. Negative values are accepted and cost ten bytes each on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"attackVampire", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int attackVampire
        {
            get { return _attackVampire ?? default(int); }
            set { _attackVampire = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool attackVampireSpecified
        {
            get { return _attackVampire != null; }
            set { if (value == (_attackVampire == null)) _attackVampire = value ? this.attackVampire : (int?)null; }
        }
        private bool ShouldSerializeattackVampire() { return attackVampireSpecified; }
        private void ResetattackVampire() { attackVampireSpecified = false; }

        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"criticalVal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int criticalVal
        {
            get { return _criticalVal ?? default(int); }
            set { _criticalVal = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool criticalValSpecified
        {
            get { return _criticalVal != null; }
            set { if (value == (_criticalVal == null)) _criticalVal = value ? this.criticalVal : (int?)null; }
        }
        private bool ShouldSerializecriticalVal() { return criticalValSpecified; }
        private void ResetcriticalVal() { criticalValSpecified = false; }

        /// <summary>
        /// Tag 19. The odd name criHamPromot is used verbatim in both the property and the contract
        /// Name.
        /// </summary>
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"criHamPromot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int criHamPromot
        {
            get { return _criHamPromot ?? default(int); }
            set { _criHamPromot = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool criHamPromotSpecified
        {
            get { return _criHamPromot != null; }
            set { if (value == (_criHamPromot == null)) _criHamPromot = value ? this.criHamPromot : (int?)null; }
        }
        private bool ShouldSerializecriHamPromot() { return criHamPromotSpecified; }
        private void ResetcriHamPromot() { criHamPromotSpecified = false; }

        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"toughnessVal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int toughnessVal
        {
            get { return _toughnessVal ?? default(int); }
            set { _toughnessVal = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool toughnessValSpecified
        {
            get { return _toughnessVal != null; }
            set { if (value == (_toughnessVal == null)) _toughnessVal = value ? this.toughnessVal : (int?)null; }
        }
        private bool ShouldSerializetoughnessVal() { return toughnessValSpecified; }
        private void ResettoughnessVal() { toughnessValSpecified = false; }

        /// <summary>
        /// Tag 21. The property name hPReceiveVal, with its capital P, is the one the
        /// ShouldSerialize and Reset conventions match against.
        /// </summary>
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"hPReceiveVal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int hPReceiveVal
        {
            get { return _hPReceiveVal ?? default(int); }
            set { _hPReceiveVal = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool hPReceiveValSpecified
        {
            get { return _hPReceiveVal != null; }
            set { if (value == (_hPReceiveVal == null)) _hPReceiveVal = value ? this.hPReceiveVal : (int?)null; }
        }
        private bool ShouldSerializehPReceiveVal() { return hPReceiveValSpecified; }
        private void ResethPReceiveVal() { hPReceiveValSpecified = false; }

        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"energyReceiveVal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int energyReceiveVal
        {
            get { return _energyReceiveVal ?? default(int); }
            set { _energyReceiveVal = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool energyReceiveValSpecified
        {
            get { return _energyReceiveVal != null; }
            set { if (value == (_energyReceiveVal == null)) _energyReceiveVal = value ? this.energyReceiveVal : (int?)null; }
        }
        private bool ShouldSerializeenergyReceiveVal() { return energyReceiveValSpecified; }
        private void ResetenergyReceiveVal() { energyReceiveValSpecified = false; }

        /// <summary>
        /// Tag 23 is the last varint int in the block before the final floats.
        /// </summary>
        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"energyTransVal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int energyTransVal
        {
            get { return _energyTransVal ?? default(int); }
            set { _energyTransVal = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool energyTransValSpecified
        {
            get { return _energyTransVal != null; }
            set { if (value == (_energyTransVal == null)) _energyTransVal = value ? this.energyTransVal : (int?)null; }
        }
        private bool ShouldSerializeenergyTransVal() { return energyTransValSpecified; }
        private void ResetenergyTransVal() { energyTransValSpecified = false; }

        /// <summary>
        /// Tags 24 to 26 return to four-byte fixed floats.
        /// </summary>
        [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"attackDistance", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float attackDistance
        {
            get { return _attackDistance ?? default(float); }
            set { _attackDistance = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool attackDistanceSpecified
        {
            get { return _attackDistance != null; }
            // The same toggle rule holds: true on an absent field stores 0f, false on a present
            // one clears it, and repeating the current state does nothing.
            set { if (value == (_attackDistance == null)) _attackDistance = value ? this.attackDistance : (float?)null; }
        }
        private bool ShouldSerializeattackDistance() { return attackDistanceSpecified; }
        private void ResetattackDistance() { attackDistanceSpecified = false; }

        [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"attackSpeed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float attackSpeed
        {
            get { return _attackSpeed ?? default(float); }
            set { _attackSpeed = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool attackSpeedSpecified
        {
            get { return _attackSpeed != null; }
            set { if (value == (_attackSpeed == null)) _attackSpeed = value ? this.attackSpeed : (float?)null; }
        }
        private bool ShouldSerializeattackSpeed() { return attackSpeedSpecified; }
        private void ResetattackSpeed() { attackSpeedSpecified = false; }

        /// <summary>
        /// Tag 26 is the last float member.
        /// </summary>
        [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"moveSpeed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float moveSpeed
        {
            get { return _moveSpeed ?? default(float); }
            set { _moveSpeed = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool moveSpeedSpecified
        {
            get { return _moveSpeed != null; }
            set { if (value == (_moveSpeed == null)) _moveSpeed = value ? this.moveSpeed : (float?)null; }
        }
        private bool ShouldSerializemoveSpeed() { return moveSpeedSpecified; }
        private void ResetmoveSpeed() { moveSpeedSpecified = false; }

        /// <summary>
        /// Tag 27 is the highest tag in use. A new member needs a tag not used here.
        /// </summary>
        [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"jobLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int jobLevel
        {
            get { return _jobLevel ?? default(int); }
            set { _jobLevel = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool jobLevelSpecified
        {
            get { return _jobLevel != null; }
            // An absent jobLevel becomes an explicit 0 when switched on, and a present one is
            // cleared when switched off.
            set { if (value == (_jobLevel == null)) _jobLevel = value ? this.jobLevel : (int?)null; }
        }
        private bool ShouldSerializejobLevel() { return jobLevelSpecified; }
        /// <summary>
        /// As with every Reset method, this only clears presence. The getter afterwards returns 0
        /// through its fallback.
        /// </summary>
        private void ResetjobLevel() { jobLevelSpecified = false; }

        /// <summary>
        /// Explicit interface implementation, so it is reachable only through IExtensible. It
        /// forwards extensionObject by reference, letting protobuf-net create and store the
        /// extension on first use when createIfMissing is true, or get null back when it is false
        /// and nothing was stored.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
