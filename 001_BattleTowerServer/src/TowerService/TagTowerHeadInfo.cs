/*
 * Carries a head image string and a tower id as two optional protobuf-net fields. Each is stored
 * nullable so absence can be detected, and the getters fall back to "" and 0. The Specified,
 * ShouldSerialize and Reset members all work on the same backing field.
 */
namespace TowerService
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TagTowerHeadInfo")]
  public partial class TagTowerHeadInfo : global::ProtoBuf.IExtensible
  {
    public TagTowerHeadInfo() {}

    private string _headImage;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"headImage", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string headImage
    {
      // An unset headImage and one sent as "" both read as ""; only headImageSpecified
      // distinguishes them.
      get { return _headImage ?? ""; }
      set { _headImage = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool headImageSpecified
    {
      get { return _headImage != null; }
      set { if (value == (_headImage == null)) _headImage = value ? this.headImage : (string)null; }
    }
    private bool ShouldSerializeheadImage() { return headImageSpecified; }
    private void ResetheadImage() { headImageSpecified = false; }

    private int? _towerId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"towerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int towerId
    {
      get { return _towerId ?? default(int); }
      set { _towerId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool towerIdSpecified
    {
      get { return _towerId != null; }
      // Example: with towerId unset, towerIdSpecified = true stores 0 and marks it present;
      // setting true again does nothing because the state already matches.
      set { if (value == (_towerId == null)) _towerId = value ? this.towerId : (int?)null; }
    }
    private bool ShouldSerializetowerId() { return towerIdSpecified; }
    private void ResettowerId() { towerIdSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
