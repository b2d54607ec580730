/*
 * Sends both sides' health percentages during a fight as two required 32-bit floats, protobuf
 * fields 1 and 2.
 */
using System;
using ProtoBuf;
namespace groupCompetition
{
    //战斗过程中上传血量百分比
    [Serializable, ProtoContract(Name = @"GCUploadHpInfoReqMsg")]
    public class GCUploadHpInfoReqMsg : IExtensible
    {
        private float _mineHpPercent;
        private float _enemyHpPercent;

        /// <summary>
        /// FixedSize on a float is the standard four-byte encoding, so each value costs exactly
        /// four bytes plus its tag. Nothing here clamps the value to a percent range.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"mineHpPercent", DataFormat = DataFormat.FixedSize)]
        public float mineHpPercent
        {
            get { return _mineHpPercent; }
            set { _mineHpPercent = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"enemyHpPercent", DataFormat = DataFormat.FixedSize)]
        public float enemyHpPercent
        {
            get { return _enemyHpPercent; }
            set { _enemyHpPercent = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
    }
}
