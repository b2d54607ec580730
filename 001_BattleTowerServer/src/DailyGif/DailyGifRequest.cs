/*
 * Defines a protobuf-net message with two optional fields, an EType at tag 1 and an int at tag 2.
 * Each field is kept in a nullable, so an unset field can be told apart from one explicitly set to
 * its default value.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
using System.Xml.Serialization;

namespace DailyGif
{
	[Serializable, ProtoContract(Name="DailyGifRequest")]
	public class DailyGifRequest : IExtensible
	{
	  private DailyGif.EType? _type;
	  private int? _count;
	  private IExtension extensionObject;

		public DailyGifRequest() {}
		
	  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
	  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}

	  [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public DailyGif.EType type
	  {
		// An unset type reads as EType.InfoMsg, so check typeSpecified to learn whether the value
		// was actually supplied.
		get { return _type ?? EType.InfoMsg; }
		set { _type = value; }
	  }
	  [global::System.ComponentModel.Browsable(false)]
	  [XmlIgnore]
	  public bool typeSpecified
	  {
		get { return _type != null; }
		// Acts only when the flag really changes. Setting true on an unset field stores the
		// current default, so an unset count becomes an explicit 0. Setting false clears the field
		// back to null.
		set { if (value == (_type==null)) _type = value ? this.type : (EType?)null; }
	  }
	  private bool ShouldSerializetype() { return typeSpecified; }
	  private void Resettype() { typeSpecified = false; }

	  [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int count
	  {
		get { return _count ?? default(int); }
		set { _count = value; }
	  }
	  [global::System.ComponentModel.Browsable(false)]
	  [XmlIgnore]
	  public bool countSpecified
	  {
		get { return _count != null; }
		set { if (value == (_count==null)) _count = value ? this.count : (int?)null; }
	  }
	  private bool ShouldSerializecount() { return countSpecified; }
	  private void Resetcount() { countSpecified = false; }
	}
}
