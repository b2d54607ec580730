/*
 * Pairs a required requestType and resultType with two repeated WorshipInfo lists and three
 * optional scalars. The lists are readonly and filled in place, so they are never null, and an
 * empty list sends nothing. Optional fields use nullable backing fields; their getters fall back
 * to "", false or 0 when absent, and the Specified properties report whether a value was actually
 * set or received.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace WorshipService
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"WorshipResponse")]
    public class WorshipResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Required field 1, always written even at the enum's zero value.
        /// </summary>
        private WorshipService.EWorshipRequestType _requestType;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"requestType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public WorshipService.EWorshipRequestType requestType
        {
            get { return _requestType; }
            set { _requestType = value; }
        }
        private WorshipService.EWorshipResultType _resultType;

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"resultType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public WorshipService.EWorshipResultType resultType
        {
            get { return _resultType; }
            set { _resultType = value; }
        }
        /// <summary>
        /// worshipList and byWorshippedList are separate fields 3 and 4 with the same element type,
        /// and nothing stops an entry appearing in both.
        /// </summary>
        private readonly global::System.Collections.Generic.List<WorshipInfo> _worshipList = new global::System.Collections.Generic.List<WorshipInfo>();

        [global::ProtoBuf.ProtoMember(3, Name = @"worshipList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<WorshipInfo> worshipList
        {
            get { return _worshipList; }
        }

        private readonly global::System.Collections.Generic.List<WorshipInfo> _byWorshippedList = new global::System.Collections.Generic.List<WorshipInfo>();

        [global::ProtoBuf.ProtoMember(4, Name = @"byWorshippedList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<WorshipInfo> byWorshippedList
        {
            get { return _byWorshippedList; }
        }
        /// <summary>
        /// Carried as one string rather than a list; its format is not defined here, and an absent
        /// value reads as "".
        /// </summary>
        private string _rewardList = null;

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"rewardList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string rewardList
        {
            get { return _rewardList ?? ""; }
            set { _rewardList = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool rewardListSpecified
        {
            get { return _rewardList != null; }
            // Changes only on a flip of presence: from null, true stores "", and false nulls it
            // and drops field 5.
            set { if (value == (_rewardList == null)) _rewardList = value ? this.rewardList : (string)null; }
        }
        private bool ShouldSerializerewardList() { return rewardListSpecified; }
        private void ResetrewardList() { rewardListSpecified = false; }

        /// <summary>
        /// Holds absent, false or true; the getter maps absent to false, so only
        /// canWorshipSpecified tells a sent false from no value.
        /// </summary>
        private bool? _canWorship = null;

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"canWorship", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool canWorship
        {
            get { return _canWorship ?? default(bool); }
            set { _canWorship = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool canWorshipSpecified
        {
            get { return _canWorship != null; }
            // Enabling from null stores false, so the message then carries an explicit false;
            // disabling clears it.
            set { if (value == (_canWorship == null)) _canWorship = value ? this.canWorship : (bool?)null; }
        }
        private bool ShouldSerializecanWorship() { return canWorshipSpecified; }
        private void ResetcanWorship() { canWorshipSpecified = false; }

        /// <summary>
        /// Optional here, unlike the required field of the same name in WorshipRequest, so it may
        /// be absent and then reads as 0.
        /// </summary>
        private int? _worshipCareer = null;

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"worshipCareer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int worshipCareer
        {
            get { return _worshipCareer ?? default(int); }
            set { _worshipCareer = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool worshipCareerSpecified
        {
            get { return _worshipCareer != null; }
            set { if (value == (_worshipCareer == null)) _worshipCareer = value ? this.worshipCareer : (int?)null; }
        }
        private bool ShouldSerializeworshipCareer() { return worshipCareerSpecified; }
        private void ResetworshipCareer() { worshipCareerSpecified = false; }

        /// <summary>
        /// Holds fields this class does not know so they survive a read-then-write round trip; it
        /// is created lazily when createIfMissing is true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
