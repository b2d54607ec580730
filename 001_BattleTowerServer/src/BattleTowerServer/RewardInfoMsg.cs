/*
 * One reward entry pairing a type code with an amount; both are required signed ints, written even
 * when they are 0, and exposed to callers through IRewardInfoMsg.
 */
using System;
using ProtoBuf;
 
namespace BattleTowerServer
{
    [Serializable, ProtoContract(Name="RewardInfoMsg")]
    public class RewardInfoMsg : IRewardInfoMsg, IExtensible
    {
        private int _type;
        [ProtoMember(1, IsRequired = true, Name="type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
    
        /// <summary>
        /// No range is enforced here, so a negative count is stored and sent as given.
        /// </summary>
        private int _count;
        [ProtoMember(2, IsRequired = true, Name="count", DataFormat = DataFormat.TwosComplement)]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
