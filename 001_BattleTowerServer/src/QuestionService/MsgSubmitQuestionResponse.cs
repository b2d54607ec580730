/*
 * Protobuf-net reply to a feedback submission. It echoes the required eFeedbackType and the
 * optional type, and carries an optional eSubmitResultType result, optional responseResult text
 * and an optional nested MsgReportReponse. Optional scalars use nullable backing fields plus
 * ...Specified flags, so absence is kept apart from default values.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
using System.Xml.Serialization;

namespace QuestionService
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgSubmitQuestionResponse")]
    public class MsgSubmitQuestionResponse : global::ProtoBuf.IExtensible
    {

        private eFeedbackType _requestType;
        private int? _type = null;
        /// <summary>
        /// Nullable enum: null means result was not sent, which the getter reports as SUCCESS.
        /// </summary>
        private eSubmitResultType? _result;
        private string _responseResult;
        private MsgReportReponse _reportResponse = null;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"requestType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public eFeedbackType requestType
        {
            get { return _requestType; }
            set { _requestType = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type ?? default(int); }
            set { _type = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool typeSpecified
        {
            get { return _type != null; }
            set { if (value == (_type == null))_type = value ? this.type : (int?)null; }
        }
        private bool ShouldSerializetype() { return typeSpecified; }
        private void Resettype() { typeSpecified = false; }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public eSubmitResultType result
        {
            // An unset result reads as eSubmitResultType.SUCCESS, so a reply with no tag 3 looks
            // successful. Use resultSpecified to learn whether the sender actually set it.
            get { return _result ?? eSubmitResultType.SUCCESS; }
            set { _result = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool resultSpecified
        {
            get { return _result != null; }
            // Setting true on an unset result stores SUCCESS, so tag 3 is then written with that
            // value. Setting false clears it back to null.
            set { if (value == (_result == null))_result = value ? this.result : (eSubmitResultType?)null; }
        }
        private bool ShouldSerializeresult() { return resultSpecified; }
        private void Resetresult() { resultSpecified = false; }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"responseResult", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string responseResult
        {
            get { return _responseResult ?? ""; }
            set { _responseResult = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool responseResultSpecified
        {
            get { return _responseResult != null; }
            // Changes the field only when presence flips: true on null stores "", and false on a
            // set string discards its text.
            set { if (value == (_responseResult == null))_responseResult = value ? this.responseResult : null; }
        }
        private bool ShouldSerializeresponseResult() { return responseResultSpecified; }
        private void ResetresponseResult() { responseResultSpecified = false; }

        /// <summary>
        /// Null means no report reply. protobuf-net omits the field on write and leaves it null
        /// when tag 5 is absent on read.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"reportResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public MsgReportReponse reportResponse
        {
            get { return _reportResponse; }
            set { _reportResponse = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
}
