/*
 * Describes one hero's identifier and slot number as a protobuf message, with a factory that fills
 * in both values in one call.
 */
namespace BattleCommon {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BattleHeroPosition")]
    public class BattleHeroPosition : global::ProtoBuf.IExtensible
    {
        private string _heroId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"heroId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string heroId
        {
            get { return _heroId; }
            set { _heroId = value; }
        }

        private int _pos;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pos
        {
            get { return _pos; }
            set { _pos = value; }
        }

        /// <summary>
        /// The factory sets heroId through the property and pos through the backing field. Both
        /// setters only assign, so the result is the same either way. A null id is stored as given,
        /// and pos accepts any int; negatives encode as ten-byte varints.
        /// </summary>
        public static BattleHeroPosition Create(string id, int pos)
        {
            BattleHeroPosition position = new BattleHeroPosition();
            position.heroId = id;
            position._pos = pos;
            return position;
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
