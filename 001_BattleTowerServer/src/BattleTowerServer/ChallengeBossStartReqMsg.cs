/*
 * Request body naming the boss a fight starts against; its single required id is written even when
 * it is 0, and unknown fields received are kept in extensionObject so they round-trip.
 */
using System;
using ProtoBuf;
 
namespace BattleTowerServer
{
    [Serializable, ProtoContract(Name="ChallengeBossStartReqMsg")]
    public class ChallengeBossStartReqMsg : IExtensible
    {
        private int _bossId;
        [ProtoMember(1, IsRequired = true, Name="bossId", DataFormat = DataFormat.TwosComplement)]
        public int bossId
        {
            get { return _bossId; }
            set { _bossId = value; }
        }
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
