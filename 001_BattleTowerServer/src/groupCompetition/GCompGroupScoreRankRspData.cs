/*
 * Bundles the ranking reply payload: a list of score rank rows, a list of past champions and a
 * total count, as protobuf fields 1 to 3. The list length and totalScoreRankItemCount are
 * independent, and nothing here keeps them equal.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
namespace groupCompetition
{

    //@公会战的rsp里的data
    [Serializable, ProtoContract(Name = @"GCompGroupScoreRankRspData")]
    public class GCompGroupScoreRankRspData : IExtensible
    {
        /// <summary>
        /// Both lists are read-only references created once. Deserialization appends into them, so
        /// callers add items to them rather than assigning a new list.
        /// </summary>
        private readonly List<GCompGroupScoreRankItem> _scoreRankItem = new List<GCompGroupScoreRankItem>();
        [ProtoMember(1, Name=@"scoreRankItem", DataFormat = DataFormat.Default)]
        public List<GCompGroupScoreRankItem> scoreRankItem
        {
            get { return _scoreRankItem; }
        }
      
        private readonly List<GCompHistoryChampion> _historyChampion = new List<GCompHistoryChampion>();
        [ProtoMember(2, Name=@"historyChampion", DataFormat = DataFormat.Default)]
        public List<GCompHistoryChampion> historyChampion
        {
            get { return _historyChampion; }
        }
      
        private uint _totalScoreRankItemCount;
        [ProtoMember(3, IsRequired = true, Name=@"totalScoreRankItemCount", DataFormat = DataFormat.FixedSize)]
        public uint totalScoreRankItemCount
        {
            get { return _totalScoreRankItemCount; }
            set { _totalScoreRankItemCount = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}

    }
}
