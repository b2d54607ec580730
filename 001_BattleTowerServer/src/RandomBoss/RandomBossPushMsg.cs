/*
 * Protobuf-net message with a required MsgType, an optional boss ID string and an optional nested
 * RandomBossSynBattleCount. Absence of the optional parts is shown by null backing fields, and
 * unknown tags are kept in the extension object.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
using System.Xml.Serialization;

namespace RandomBoss
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RandomBossPushMsg")]
    public class RandomBossPushMsg : global::ProtoBuf.IExtensible
    {

        private MsgType _msgType;
        private string _bossID;
        private RandomBossSynBattleCount _battleCount = null;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"msgType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public MsgType msgType
        {
            get { return _msgType; }
            set { _msgType = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"bossID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string bossID
        {
            // An unset bossID reads as "", so test bossIDSpecified before treating an empty ID as
            // sent.
            get { return _bossID ?? ""; }
            set { _bossID = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool bossIDSpecified
        {
            get { return _bossID != null; }
            // Setting true on an unset ID stores "", so an empty string gets written. Setting
            // false drops the ID, and nothing changes when presence already matches.
            set { if (value == (_bossID == null))_bossID = value ? this.bossID : null; }
        }
        private bool ShouldSerializebossID() { return bossIDSpecified; }
        private void ResetbossID() { bossIDSpecified = false; }

        /// <summary>
        /// When null, the count is omitted on write and stays null after reading a message without
        /// tag 3.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"battleCount", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public RandomBossSynBattleCount battleCount
        {
            get { return _battleCount; }
            set { _battleCount = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
}
