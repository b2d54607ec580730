/*
 * Request body reporting how a boss fight ended: which boss, and whether it was won. Both fields
 * are required, so each is written even when it is 0 or false.
 */
using System;
using ProtoBuf;
 
namespace BattleTowerServer
{
    [Serializable, ProtoContract(Name="ChallengeBossEndReqMsg")]
    public class ChallengeBossEndReqMsg : IExtensible
    {
        private int _bossId;
        [ProtoMember(1, IsRequired = true, Name="bossId", DataFormat = DataFormat.TwosComplement)]
        public int bossId
        {
            get { return _bossId; }
            set { _bossId = value; }
        }
    
        private bool _result;
        [ProtoMember(2, IsRequired = true, Name="result", DataFormat = DataFormat.Default)]
        public bool result
        {
            get { return _result; }
            set { _result = value; }
        }
    
        /// <summary>
        /// Holds any fields this contract does not define, so they survive a read and a re-write.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
