/*
 * Defines the messages exchanged with a battle server, plus the parameter block a request carries.
 * A request names its type, an integer copyType and a required BattleServerPara. The response
 * echoes requestType and copyType, adds a result type and a battle type, and returns each side's
 * army data as lists of strings. BattleServerPara has two required fields and four optional
 * strings. Each optional string has a Specified flag and a ShouldSerialize/Reset pair that
 * protobuf-net consults, so an unset field is left off the wire. Every message keeps fields it
 * does not recognise in its own extension object.
 */
namespace BattleServer {

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BattleServerRequest")]
    public class BattleServerRequest : global::ProtoBuf.IExtensible
    {
        private EBattleServerRequestType _requestType;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"requestType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public EBattleServerRequestType requestType
        {
            get { return _requestType; }
            set { _requestType = value; }
        }

        /// <summary>
        /// copyType is a bare int rather than an enum, so no range is enforced by this message. Any
        /// value, including negatives, is carried through.
        /// </summary>
        private int _copyType;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"copyType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int copyType
        {
            get { return _copyType; }
            set { _copyType = value; }
        }

        /// <summary>
        /// paraForCopy has no default instance, so a new request holds null here until a parameter
        /// block is assigned.
        /// </summary>
        private BattleServerPara _paraForCopy;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"paraForCopy", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public BattleServerPara paraForCopy
        {
            get { return _paraForCopy; }
            set { _paraForCopy = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BattleServerResponse")]
    public class BattleServerResponse : global::ProtoBuf.IExtensible
    {
        private EBattleServerRequestType _requestType;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"requestType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public EBattleServerRequestType requestType
        {
            get { return _requestType; }
            set { _requestType = value; }
        }

        /// <summary>
        /// The response carries both the echoed request type and a separate result type. A reader
        /// checks resultType for the outcome and uses requestType to know which call it answers.
        /// </summary>
        private EBattleServerResultType _resultType;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"resultType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public EBattleServerResultType resultType
        {
            get { return _resultType; }
            set { _resultType = value; }
        }

        private int _copyType;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"copyType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int copyType
        {
            get { return _copyType; }
            set { _copyType = value; }
        }

        private int _battleType;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"battleType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int battleType
        {
            get { return _battleType; }
            set { _battleType = value; }
        }

        /// <summary>
        /// The army lists have no setter and are filled in place when deserializing. Entry order is
        /// preserved, and an empty list writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<string> _myArmyInfo = new global::System.Collections.Generic.List<string>();
        [global::ProtoBuf.ProtoMember(5, Name = @"myArmyInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> myArmyInfo
        {
            get { return _myArmyInfo; }
        }

        private readonly global::System.Collections.Generic.List<string> _enemyArmyInfo = new global::System.Collections.Generic.List<string>();
        [global::ProtoBuf.ProtoMember(6, Name = @"enemyArmyInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> enemyArmyInfo
        {
            get { return _enemyArmyInfo; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BattleServerPara")]
    public class BattleServerPara : global::ProtoBuf.IExtensible
    {
        private int _copyId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"copyId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int copyId
        {
            get { return _copyId; }
            set { _copyId = value; }
        }

        private string _posTypeKey;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"posTypeKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string posTypeKey
        {
            get { return _posTypeKey; }
            set { _posTypeKey = value; }
        }

        private string _enemyUserId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"enemyUserId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string enemyUserId
        {
            // The getter falls back to "" when the field is unset, so an absent value and an empty
            // one read the same. Use enemyUserIdSpecified to tell them apart.
            get { return _enemyUserId ?? ""; }
            set { _enemyUserId = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool enemyUserIdSpecified
        {
            // The flag is true exactly when the backing field is non-null. Assigning "" through
            // the property therefore counts as set, and field 3 is serialized as an empty string.
            get { return _enemyUserId != null; }
            // The setter only acts when the flag would change. Setting true on an unset field
            // stores the getter's "" fallback, and setting false on a set field clears it to null;
            // repeating the current state does nothing. Example: on a fresh para,
            // enemyUserIdSpecified = true makes field 3 serialize as "".
            set { if (value == (_enemyUserId == null)) _enemyUserId = value ? enemyUserId : null; }
        }
        /// <summary>
        /// protobuf-net finds these methods by naming convention. ShouldSerialize decides whether
        /// field 3 is written, and Reset clears the field exactly as setting the flag to false
        /// does.
        /// </summary>
        private bool ShouldSerializeenemyUserId() { return enemyUserIdSpecified; }
        private void ResetenemyUserId() { enemyUserIdSpecified = false; }
        

        private string _posTypeKeyOfEnemy;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"posTypeKeyOfEnemy", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string posTypeKeyOfEnemy
        {
            // posTypeKeyOfEnemy follows the same rule as enemyUserId: it reads "" when unset and
            // is written only when non-null.
            get { return _posTypeKeyOfEnemy ?? ""; }
            set { _posTypeKeyOfEnemy = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool posTypeKeyOfEnemySpecified
        {
            get { return _posTypeKeyOfEnemy != null; }
            // Flipping the flag to true on an unset field stores "". Flipping it to false drops
            // the stored key, whatever its value.
            set { if (value == (_posTypeKeyOfEnemy == null)) _posTypeKeyOfEnemy = value ? posTypeKeyOfEnemy : null; }
        }

        private bool ShouldSerializeposTypeKeyOfEnemy() { return posTypeKeyOfEnemySpecified; }

        private void ResetposTypeKeyOfEnemy() { posTypeKeyOfEnemySpecified = false; }

        private string _chapterID;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"chapterID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string chapterID
        {
            // chapterID reads "" when unset. Only chapterIDSpecified shows whether field 5 will be
            // serialized.
            get { return _chapterID ?? ""; }
            set { _chapterID = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool chapterIDSpecified
        {
            get { return _chapterID != null; }
            // The same toggle rule applies here: true stores "" when the field is empty, false
            // clears it to null, and any other case is left unchanged.
            set { if (value == (_chapterID == null)) _chapterID = value ? chapterID : null; }
        }

        private bool ShouldSerializechapterID() { return chapterIDSpecified; }

        private void ResetchapterID() { chapterIDSpecified = false; }

        private string _optPara;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"optPara", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string optPara
        {
            // optPara is optional field 6 and reads "" when absent. Setting it to null through the
            // property makes it unset again.
            get { return _optPara ?? ""; }
            set { _optPara = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool optParaSpecified
        {
            get { return _optPara != null; }
            // Clearing this flag removes optPara from the serialized output. Setting it true on an
            // unset field writes an empty string.
            set { if (value == (_optPara == null)) _optPara = value ? optPara : null; }
        }

        private bool ShouldSerializeoptPara() { return optParaSpecified; }

        private void ResetoptPara() { optParaSpecified = false; }
        /// <summary>
        /// Fields this contract does not recognise are stored here when reading, and written back
        /// when the object is serialized again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
