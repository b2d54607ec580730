namespace RoleInfo
{
  /// <summary>
  /// Has no fields of its own and serves only to scope the nested enums of MsgRoleRequest and
  /// MsgRoleResponse. The numbers are those of RoleService.RoleRequestType and RoleResultType.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoleInfoEnum")]
  public class RoleInfoEnum : global::ProtoBuf.IExtensible
  {
    public RoleInfoEnum() {}

    [global::ProtoBuf.ProtoContract(Name=@"ERoleType")]
    public enum ERoleType
    {
      [global::ProtoBuf.ProtoEnum(Name=@"CREATE_ROLE", Value=1)]
      CREATE_ROLE = 1,
      [global::ProtoBuf.ProtoEnum(Name=@"SELECT_CAREER", Value=2)]
      SELECT_CAREER = 2,
      [global::ProtoBuf.ProtoEnum(Name=@"CHANGE_ROLE", Value=3)]
      CHANGE_ROLE = 3,
      [global::ProtoBuf.ProtoEnum(Name=@"CAREER_ADVANCE", Value=4)]
      CAREER_ADVANCE = 4
    }

    [global::ProtoBuf.ProtoContract(Name=@"ERoleResulttType")]
    public enum ERoleResulttType
    {
      [global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=0)]
      SUCCESS = 0,
      [global::ProtoBuf.ProtoEnum(Name=@"FAIL", Value=1)]
      FAIL = 1
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
