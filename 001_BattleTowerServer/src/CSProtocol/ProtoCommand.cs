namespace CSProtocol
{
  /// <summary>
  /// Command ids named apart from MsgDef.Command; callers cast them to MsgDef.Command, so each stands
  /// at the number of the command it sends.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"ProtoCommand")]
  public enum ProtoCommand
  {
    [global::ProtoBuf.ProtoEnum(Name=@"CPCmdGCCommonGetData", Value=(int)global::MsgDef.Command.GCOMPETITION_COMMON_GET_DATA_REQ)]
    CPCmdGCCommonGetData = global::MsgDef.Command.GCOMPETITION_COMMON_GET_DATA_REQ,
  }
}
