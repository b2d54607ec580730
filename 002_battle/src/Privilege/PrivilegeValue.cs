using System;
using ProtoBuf;

namespace Privilege
{
    /// <summary>
    /// One privilege of a category as the server grants it: the privilege's name (a member name of
    /// that category's names enum), its value as text (a count or a switch) and the charge type that
    /// raises it, empty when no charge can.
    /// </summary>
    public partial class PrivilegeValue
    {
        private string _name = "";
        private string _value = "";
        private string _chargeType = "";

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string value
        {
            get { return _value; }
            set { _value = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"chargeType", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string chargeType
        {
            get { return _chargeType; }
            set { _chargeType = value; }
        }
    }
}
