/*
 * Protobuf-net reply for random-boss requests: a required MsgType and success flag, optional tips
 * and army strings, an optional BattleRewardInfo and a repeated list of battle-info strings.
 * Optional strings use null backing fields to mean unsent, exposed through ...Specified properties
 * and the ShouldSerialize.../Reset... convention. The reward is present only when non-null, and
 * unknown fields are kept in the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;
using System.Xml.Serialization;

namespace RandomBoss
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RandomBossMsgResponse")]
    public class RandomBossMsgResponse : global::ProtoBuf.IExtensible
    {

        private MsgType _msgType;
        /// <summary>
        /// Required bool: false is still written on the wire, so a reader always receives an
        /// explicit value.
        /// </summary>
        private bool _isSuccess;
        private string _tips;
        private BattleRewardInfo _reward = null;
        private string _army;
        private global::ProtoBuf.IExtension extensionObject;
        private readonly global::System.Collections.Generic.List<string> _battleInfo = new global::System.Collections.Generic.List<string>();

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"msgType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public MsgType msgType
        {
            get { return _msgType; }
            set { _msgType = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"isSuccess", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isSuccess
        {
            get { return _isSuccess; }
            set { _isSuccess = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"tips", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string tips
        {
            // Returns "" when tips was never set, so an empty string and a missing field look the
            // same here; tipsSpecified tells them apart.
            get { return _tips ?? ""; }
            set { _tips = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool tipsSpecified
        {
            get { return _tips != null; }
            set { if (value == (_tips == null))_tips = value ? this.tips : null; }
        }
        private bool ShouldSerializetips() { return tipsSpecified; }
        private void Resettips() { tipsSpecified = false; }

        /// <summary>
        /// A null reward is left off the wire. When tag 4 is missing, a reader gets null, not an
        /// empty BattleRewardInfo.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public BattleRewardInfo reward
        {
            get { return _reward; }
            set { _reward = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"army", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string army
        {
            get { return _army ?? ""; }
            set { _army = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool armySpecified
        {
            get { return _army != null; }
            set { if (value == (_army == null))_army = value ? this.army : null; }
        }
        private bool ShouldSerializearmy() { return armySpecified; }
        private void Resetarmy() { armySpecified = false; }

        /// <summary>
        /// Repeated field with no IsRequired: each string is written as its own tag-6 entry, and an
        /// empty list emits none.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, Name = @"battleInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> battleInfo
        {
            get { return _battleInfo; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
}
