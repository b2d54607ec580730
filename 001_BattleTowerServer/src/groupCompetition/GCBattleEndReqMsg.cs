/*
 * Wraps the battle result sent when a fight ends as a single required protobuf field numbered 1.
 * An extension object holds any unknown fields met while reading.
 */
using System;
using ProtoBuf;
namespace groupCompetition
{
    //战斗结束时发送的消息。战斗结果
    [Serializable, ProtoContract(Name = @"GCBattleEndReqMsg")]
    public class GCBattleEndReqMsg : IExtensible
    {
        private GCBattleResult _result;

        /// <summary>
        /// TwosComplement writes a plain varint, so a negative value would take ten bytes on the
        /// wire.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public GCBattleResult result
        {
            get { return _result; }
            set { _result = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
    }
}
