/*
 * Carries one boss entry as a protobuf-net contract: three required fields that are written even
 * when they hold 0, and one optional floor whose presence is tracked apart from its value. A
 * reader sees floor 0 both when the floor was absent and when 0 was sent, and bossInFloorSpecified
 * tells the two apart.
 */
using System;
using ProtoBuf;
 
namespace BattleTowerServer
{
    [Serializable, ProtoContract(Name="BossInfoMsg")]
    public class BossInfoMsg : IBossInfoMsg, IExtensible
    {
        private int _bossId;
        [ProtoMember(1, IsRequired = true, Name="bossId", DataFormat = DataFormat.TwosComplement)]
        public int bossId
        {
            get { return _bossId; }
            set { _bossId = value; }
        }
    
        private int _bossCfgId;
        [ProtoMember(2, IsRequired = true, Name="bossCfgId", DataFormat = DataFormat.TwosComplement)]
        public int bossCfgId
        {
            get { return _bossCfgId; }
            set { _bossCfgId = value; }
        }
    
        private long _bossRemainTime;
        [ProtoMember(3, IsRequired = true, Name="bossRemainTime", DataFormat = DataFormat.TwosComplement)]
        public long bossRemainTime
        {
            get { return _bossRemainTime; }
            set { _bossRemainTime = value; }
        }
    
        /// <summary>
        /// Null means the floor was not received or has been cleared; the property getter maps null
        /// to 0.
        /// </summary>
        private int? _bossInFloor;
        [ProtoMember(4, IsRequired = false, Name="bossInFloor", DataFormat = DataFormat.TwosComplement)]
        public int bossInFloor
        {
            get { return _bossInFloor ?? default(int); }
            set { _bossInFloor = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool bossInFloorSpecified
        {
            get { return _bossInFloor != null; }
            set
            {
                // Acts only when the requested state differs from the current one: setting true on
                // a null field stores 0, setting false on a set field clears it, and any other
                // call changes nothing.
                if (value == (_bossInFloor == null))
                    _bossInFloor = value ? bossInFloor : (int?)null;
            }
        }
        private bool ShouldSerializebossInFloor()
        {
            return bossInFloorSpecified;
        }
        private void ResetbossInFloor()
        {
            bossInFloorSpecified = false;
        }
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
