using System.Collections.Generic;
using ProtoBuf;

namespace limitHeroType
{
    /// <summary>
    /// Request of the limited hero activity: a draw (with its gamble type) or the score ranking.
    /// </summary>
    [global::System.Serializable, ProtoContract(Name=@"ActivityCommonReqMsg")]
    public class ActivityCommonReqMsg : IExtensible
    {
        [ProtoMember(1, IsRequired = true, Name=@"reqType", DataFormat = DataFormat.TwosComplement)]
        public RequestType reqType { get; set; }

        [ProtoMember(2, IsRequired = false, Name=@"gambleType", DataFormat = DataFormat.TwosComplement)]
        public GambleType gambleType { get; set; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reply of the limited hero activity: success and tip, the rewards of a draw, the ranking.
    /// </summary>
    [global::System.Serializable, ProtoContract(Name=@"ActivityCommonRspMsg")]
    public class ActivityCommonRspMsg : IExtensible
    {
        [ProtoMember(1, IsRequired = true, Name=@"isSuccess", DataFormat = DataFormat.Default)]
        public bool isSuccess { get; set; }

        [ProtoMember(2, IsRequired = false, Name=@"tipMsg", DataFormat = DataFormat.Default)]
        public string tipMsg { get; set; }

        private readonly List<GamebleReward> _gamebleReward = new List<GamebleReward>();
        [ProtoMember(3, Name=@"gamebleReward", DataFormat = DataFormat.Default)]
        public List<GamebleReward> gamebleReward
        {
            get { return _gamebleReward; }
        }

        private readonly List<RankRecord> _record = new List<RankRecord>();
        [ProtoMember(4, Name=@"record", DataFormat = DataFormat.Default)]
        public List<RankRecord> record
        {
            get { return _record; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One reward of a draw: an item id in text form, or a hero template id, and how many.
    /// </summary>
    [global::System.Serializable, ProtoContract(Name=@"GamebleReward")]
    public class GamebleReward : IExtensible
    {
        [ProtoMember(1, IsRequired = true, Name=@"rewardId", DataFormat = DataFormat.Default)]
        public string rewardId { get; set; }

        [ProtoMember(2, IsRequired = true, Name=@"rewardNum", DataFormat = DataFormat.TwosComplement)]
        public int rewardNum { get; set; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One row of the score ranking; number is the zero-based rank.
    /// </summary>
    [global::System.Serializable, ProtoContract(Name=@"RankRecord")]
    public class RankRecord : IExtensible
    {
        [ProtoMember(1, IsRequired = true, Name=@"uid", DataFormat = DataFormat.Default)]
        public string uid { get; set; }

        [ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
        public string name { get; set; }

        [ProtoMember(3, IsRequired = true, Name=@"number", DataFormat = DataFormat.TwosComplement)]
        public int number { get; set; }

        [ProtoMember(4, IsRequired = true, Name=@"getIntegral", DataFormat = DataFormat.TwosComplement)]
        public int getIntegral { get; set; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
