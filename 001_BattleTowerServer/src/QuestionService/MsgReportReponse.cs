/*
 * Protobuf-net message with one optional string, result. Whether it is present is tracked by
 * whether its backing field is null, not by a separate flag.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
using System.Xml.Serialization;

namespace QuestionService
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgReportReponse")]
    public class MsgReportReponse : global::ProtoBuf.IExtensible
    {

        private string _result;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string result
        {
            get { return _result ?? ""; }
            set { _result = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool resultSpecified
        {
            get { return _result != null; }
            // Acts only when presence actually changes. Setting true on an unset field stores ""
            // (what the getter returns), so an empty string is then written. Setting false resets
            // the field to null, so it is omitted.
            set { if (value == (_result == null))_result = value ? this.result : null; }
        }
        private bool ShouldSerializeresult() { return resultSpecified; }
        private void Resetresult() { resultSpecified = false; }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
}
