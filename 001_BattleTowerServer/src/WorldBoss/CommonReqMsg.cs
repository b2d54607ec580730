/*
 * Forms one request envelope: a required reqType enum, two optional int versions and four optional
 * nested parameter messages. Nothing in the class ties reqType to which parameter message is set,
 * so any mix of them serializes, including none. The receiver must read reqType and pick the
 * sub-message itself. Optional ints track presence through nullable fields, while the sub-messages
 * use null for absent.
 */
using System;
using ProtoBuf;

namespace WorldBoss
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CommonReqMsg")]
    public class CommonReqMsg : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Required field 1 with no presence tracking, so it is always written, even at the enum's
        /// zero value.
        /// </summary>
        private WorldBoss.RequestType _reqType;
        /// <summary>
        /// Null means not sent; the getter returns 0 then, so check wbDataVersionSpecified to tell
        /// a sent 0 from an absent value.
        /// </summary>
        private int? _wbDataVersion = null;
        private int? _wbUserDataVersion = null;
        private BuyBuffParam _buyBuffParam = null;
        private FightBeginParam _fightBeginParam = null;
        private FightEndParam _fightEndParam = null;
        private FightUpdateParam _fightUpdateParam = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"reqType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public WorldBoss.RequestType reqType
        {
            get { return _reqType; }
            set { _reqType = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"wbDataVersion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int wbDataVersion
        {
            get { return _wbDataVersion ?? default(int); }
            set { _wbDataVersion = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool wbDataVersionSpecified
        {
          get { return _wbDataVersion != null; }
          // Changes only when presence would flip: with no value, true stores 0, and with a value,
          // false clears it and drops field 2 from the output.
          set { if (value == (_wbDataVersion == null)) _wbDataVersion = value ? this.wbDataVersion : (int?)null; }
        }
        private bool ShouldSerializewbDataVersion() { return wbDataVersionSpecified; }
        private void ResetwbDataVersion() { wbDataVersionSpecified = false; }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"wbUserDataVersion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int wbUserDataVersion
        {
            get { return _wbUserDataVersion ?? default(int); }
            set { _wbUserDataVersion = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool wbUserDataVersionSpecified
        {
            get { return _wbUserDataVersion != null; }
            // Same rule for field 3: setting true on an absent value stores 0, while setting true
            // again leaves an existing value untouched.
            set { if (value == (_wbUserDataVersion == null)) _wbUserDataVersion = value ? this.wbUserDataVersion : (int?)null; }
        }
        private bool ShouldSerializewbUserDataVersion() { return wbUserDataVersionSpecified; }
        private void ResetwbUserDataVersion() { wbUserDataVersionSpecified = false; }

        /// <summary>
        /// A null reference counts as absent and is not written; assigning a BuyBuffParam makes
        /// field 4 appear on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"buyBuffParam", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BuyBuffParam buyBuffParam
        {
            get { return _buyBuffParam; }
            set { _buyBuffParam = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"fightBeginParam", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public FightBeginParam fightBeginParam
        {
            get { return _fightBeginParam; }
            set { _fightBeginParam = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"fightEndParam", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public FightEndParam fightEndParam
        {
            get { return _fightEndParam; }
            set { _fightEndParam = value; }
        }
        /// <summary>
        /// Fields 5 to 7 follow the same null-means-absent rule, and nothing here stops more than
        /// one being set.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"fightUpdateParam", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public FightUpdateParam fightUpdateParam
        {
            get { return _fightUpdateParam; }
            set { _fightUpdateParam = value; }
        }

        /// <summary>
        /// Keeps unrecognized wire fields so they are written back on reserialization; protobuf-net
        /// creates it only when asked with createIfMissing.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
