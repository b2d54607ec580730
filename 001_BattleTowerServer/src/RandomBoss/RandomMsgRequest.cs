/*
 * Protobuf-net request for random-boss actions: a required MsgType plus an optional boss ID, an
 * optional InvitedFriends block and an optional long current HP. Optional scalars keep null to
 * mean unsent, and their ...Specified and ShouldSerialize.../Reset... members report and control
 * presence. The friends block is sent only when non-null.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
using System.Xml.Serialization;

namespace RandomBoss
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RandomMsgRequest")]
    public class RandomMsgRequest : global::ProtoBuf.IExtensible
    {

        private MsgType _msgType;
        private string _bossID;
        private InvitedFriends _friends = null;
        /// <summary>
        /// Nullable long, so an HP of 0 can be sent explicitly and still be told apart from no HP
        /// at all.
        /// </summary>
        private long? _curHp = null;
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
            get { return _bossID ?? ""; }
            set { _bossID = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool bossIDSpecified
        {
            get { return _bossID != null; }
            set { if (value == (_bossID == null))_bossID = value ? this.bossID : null; }
        }
        private bool ShouldSerializebossID() { return bossIDSpecified; }
        private void ResetbossID() { bossIDSpecified = false; }

        /// <summary>
        /// Null means no invitation data. The serializer skips tag 3, and a reader leaves it null
        /// when the tag is absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"friends", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public InvitedFriends friends
        {
            get { return _friends; }
            set { _friends = value; }
        }
        /// <summary>
        /// TwosComplement for a long: a negative HP costs ten bytes, and non-negative values grow
        /// by one byte per seven bits.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"curHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long curHp
        {
            get { return _curHp ?? default(long); }
            set { _curHp = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool curHpSpecified
        {
            get { return _curHp != null; }
            // The (long?) cast lets the conditional yield null. Setting true on an unset HP stores
            // and sends 0.
            set { if (value == (_curHp == null))_curHp = value ? this.curHp : (long?)null; }
        }
        private bool ShouldSerializecurHp() { return curHpSpecified; }
        private void ResetcurHp() { curHpSpecified = false; }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
}
