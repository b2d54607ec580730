/*
 * Describes one friend entry: a head icon string, a level, a name and a floor gap. All four fields
 * are required, so the level and gap are written even when they are 0.
 */
using System;
using ProtoBuf;
 
namespace BattleTowerServer
{
    [Serializable, ProtoContract(Name="OverFriendInfoMsg")]
    public class OverFriendInfoMsg : IOverFriendInfoMsg, IExtensible
    {
        private string _headIcon;
        [ProtoMember(1, IsRequired = true, Name="headIcon", DataFormat = DataFormat.Default)]
        public string headIcon
        {
            get { return _headIcon; }
            set { _headIcon = value; }
        }
    
        private int _level;
        [ProtoMember(2, IsRequired = true, Name="level", DataFormat = DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
    
        private string _name;
        [ProtoMember(3, IsRequired = true, Name="name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
    

        /// <summary>
        /// Uses signed varint encoding: a small positive gap takes one byte, while a negative gap
        /// is accepted but takes ten bytes on the wire.
        /// </summary>
        private int _floorGap;
        [ProtoMember(4, IsRequired = true, Name="floorGap", DataFormat = DataFormat.TwosComplement)]
        public int floorGap
        {
            get { return _floorGap; }
            set { _floorGap = value; }
        }
    
        /// <summary>
        /// Keeps fields this contract does not know, so they are written back out unchanged.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
