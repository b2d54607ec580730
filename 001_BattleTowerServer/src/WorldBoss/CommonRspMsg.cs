/*
 * Response envelope that echoes a required reqType and isSuccess, plus an optional tipMsg string
 * and two optional nested messages, FightBeginRep and FightEndReward, each null when absent.
 */
using System;
using ProtoBuf;

namespace WorldBoss
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CommonRspMsg")]
    public class CommonRspMsg : global::ProtoBuf.IExtensible
    {
        private WorldBoss.RequestType _reqType;
        /// <summary>
        /// Required, so false is still written: a failed result is sent explicitly rather than
        /// omitted.
        /// </summary>
        private bool _isSuccess;
        private string _tipMsg = null;
        private FightBeginRep _fightBeginRep = null;
        private FightEndReward _reward = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"reqType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public WorldBoss.RequestType reqType
        {
            get { return _reqType; }
            set { _reqType = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"isSuccess", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isSuccess
        {
            get { return _isSuccess; }
            set { _isSuccess = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"tipMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string tipMsg
        {
            // An absent tipMsg reads as an empty string, yet assigning an empty string makes it
            // present and serialized; only tipMsgSpecified tells the two apart.
            get { return _tipMsg ?? ""; }
            set { _tipMsg = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool tipMsgSpecified
        {
          get { return _tipMsg != null; }
          // With _tipMsg null, setting true stores "" from the getter and sends an empty tip;
          // setting false nulls it so field 3 is skipped.
          set { if (value == (_tipMsg == null)) _tipMsg = value ? this.tipMsg : (string)null; }
        }
        private bool ShouldSerializetipMsg() { return tipMsgSpecified; }
        private void ResettipMsg() { tipMsgSpecified = false; }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"fightBeginRep", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public FightBeginRep fightBeginRep
        {
            get { return _fightBeginRep; }
            set { _fightBeginRep = value; }
        }
        /// <summary>
        /// Field 5 is named reward on the wire although its type is FightEndReward; null means it
        /// is not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public FightEndReward reward
        {
            get { return _reward; }
            set { _reward = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
