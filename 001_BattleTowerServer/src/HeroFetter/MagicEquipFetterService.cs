/// <summary>
/// Command the server pushes when a magic or fix-equipment bond is activated (body: HeroFetter.HeroFetterNotify).
/// Numbered after the last MsgDef.Command so the two never share an id in MessageMonitor.
/// </summary>
[global::ProtoBuf.ProtoContract(Name=@"MagicEquipFetterService")]
public enum MagicEquipFetterService
{
	[global::ProtoBuf.ProtoEnum(Name=@"ADVENTURER_MAGICEQUIP_FETTER", Value=157)]
	ADVENTURER_MAGICEQUIP_FETTER = 157,
}
