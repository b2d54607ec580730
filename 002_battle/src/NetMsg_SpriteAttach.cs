using GameFramework;
using UnityEngine;
using Protocol;
using HeroService = Protocol.HeroService;
using MsgDef = Protocol.MsgDef.Command;

public class NetMsg_SpriteAttach
{
	public static void Init()
	{
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.SPIRITS_ATTACH, DataSynHelper.WrapSynFunc<SpriteAttachHolder>());
	}
}
