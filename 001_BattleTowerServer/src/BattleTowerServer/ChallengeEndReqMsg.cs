/*
 * Request body reporting the end of a floor challenge: the floor number, whether it succeeded, and
 * a repeated list of hero entries. floor and result are required and always written, while an
 * empty list writes nothing for field 3.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
 
namespace BattleTowerServer
{
    [Serializable, ProtoContract(Name="ChallengeEndReqMsg")]
    public class ChallengeEndReqMsg : IExtensible
    {
        private int _floor;
        [ProtoMember(1, IsRequired = true, Name="floor", DataFormat = DataFormat.TwosComplement)]
        public int floor
        {
            get { return _floor; }
            set { _floor = value; }
        }
    
        private bool _result;
        [ProtoMember(2, IsRequired = true, Name="result", DataFormat = DataFormat.Default)]
        public bool result
        {
            get { return _result; }
            set { _result = value; }
        }
    
    
        /// <summary>
        /// Has no setter, so protobuf-net fills this same instance; callers add entries to it
        /// rather than assigning a new list.
        /// </summary>
        private readonly List<RankingHeroInfoMsg> _rankingHeroInfoMsg = new List<RankingHeroInfoMsg>();
        [ProtoMember(3, Name="rankingHeroInfoMsg", DataFormat = DataFormat.Default)]
        public List<RankingHeroInfoMsg> rankingHeroInfoMsg
        {
            get { return _rankingHeroInfoMsg; }
        }
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
