/*
 * Defines the request and response messages for the FrshAct exchange. The request carries an
 * optional config id, and the response carries that id plus an optional integer result and result
 * text. Every member is optional and kept in a null-able field, so it is written only once set,
 * while getters return 0 or string.Empty when it is absent.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;
using ProtoBuf.Meta;

namespace FrshAct {
    /// <summary>
    /// With no required member, a fresh request encodes with no fields at all; a receiver then
    /// reads cfgId as 0, so cfgIdSpecified is the only way to tell a missing id from id 0.
    /// </summary>
    [ProtoContract(Name=@"FrshActRequest")]
    [Serializable]
    public class FrshActRequest : IExtensible
    {
        public FrshActRequest() {}
        
        private int? _cfgId;
        [ProtoMember(1, IsRequired = false, Name=@"cfgId", DataFormat = DataFormat.TwosComplement)]
        public int cfgId
        {
            get { return _cfgId == null ? default(int) : _cfgId.Value; }
            set { _cfgId = value; }
        }
        [XmlIgnoreAttribute, Browsable(false)]
        public bool cfgIdSpecified
        {
            get { return _cfgId != null; }
            // Setting true on an absent id stores 0 so it is then written; setting false clears
            // it; a matching state leaves the value unchanged.
            set { if (value == (_cfgId == null)) _cfgId = value ? this.cfgId : default(int?); }
        }
        private bool ShouldSerializecfgId() { return cfgIdSpecified; }
        private void ResetcfgId() { cfgIdSpecified = false; }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// cfgId, result and resultValue are independent: any mix may be present, and an unset result
    /// reads as 0, which looks the same as a sent 0 unless resultSpecified is checked.
    /// </summary>
    [ProtoContract(Name=@"FrshActResponse")]
    [Serializable]
    public class FrshActResponse : IExtensible
    {
        public FrshActResponse() {}
        
        private int? _cfgId;
        [ProtoMember(1, IsRequired = false, Name=@"cfgId", DataFormat = DataFormat.TwosComplement)]
        public int cfgId
        {
            get { return _cfgId == null ? default(int) : _cfgId.Value; }
            set { _cfgId = value; }
        }
        [XmlIgnoreAttribute, Browsable(false)]
        public bool cfgIdSpecified
        {
            get { return _cfgId != null; }
            set { if (value == (_cfgId == null)) _cfgId = value ? this.cfgId : default(int?); }
        }
        private bool ShouldSerializecfgId() { return cfgIdSpecified; }
        private void ResetcfgId() { cfgIdSpecified = false; }

        private int? _result;
        [ProtoMember(2, IsRequired = false, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result
        {
            get { return _result == null ? default(int) : _result.Value; }
            set { _result = value; }
        }
        [XmlIgnoreAttribute, Browsable(false)]
        public bool resultSpecified
        {
            get { return _result != null; }
            set { if (value == (_result == null)) _result = value ? this.result : default(int?); }
        }
        private bool ShouldSerializeresult() { return resultSpecified; }
        private void Resetresult() { resultSpecified = false; }

        private string _resultValue;
        [ProtoMember(3, IsRequired = false, Name=@"resultValue", DataFormat = DataFormat.Default)]
        public string resultValue
        {
            get { return _resultValue ?? string.Empty; }
            set { _resultValue = value; }
        }
        [XmlIgnoreAttribute]
        [Browsable(false)]
        public bool resultValueSpecified
        {
            get { return _resultValue != null; }
            // Marking resultValue present with no text stores string.Empty, which encodes as a
            // zero-length string field.
            set { if (value == (_resultValue==null)) _resultValue = value ? this.resultValue : (string)null; }
        }
        private bool ShouldSerializeresultValue() { return resultValueSpecified; }
        private void ResetresultValue() { resultValueSpecified = false; }
        /// <summary>
        /// Preserves undeclared fields of a decoded response for re-encoding.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
