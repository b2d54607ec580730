/*
 * Defines a protobuf-net message with a single optional 64-bit time field. It records whether the
 * field was ever set, so an unset value is left off the wire but still reads as 0.
 */
using System;
using ProtoBuf;

namespace TimeStampService
{
    [ProtoContract(Name = @"TimeStampResponse")]
    [Serializable]
    public class TimeStampResponse : IExtensible
    {
        private long? _time;

        [ProtoMember(1, IsRequired = false, Name = @"time", DataFormat = DataFormat.TwosComplement)]
        public long time
        {
            get { return _time == null ? default(long) : _time.Value; }
            set { _time = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool timeSpecified
        {
            get { return _time != null; }
            set
            {
                // Acts only when the flag disagrees with the current state. Setting true on an
                // unset field stores 0, setting false clears it to null, and repeating the current
                // state changes nothing.
                if (value == (_time == null))
                    _time = value ? this.time : (long?)null;
            }
        }

        private bool ShouldSerializetime() { return timeSpecified; }

        private void Resettime()
        {
            timeSpecified = false;
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
