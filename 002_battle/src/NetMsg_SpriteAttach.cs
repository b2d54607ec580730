/*
 * Registers SpriteAttachHolder's wrapped sync function for SPIRITS_ATTACH data-sync pushes.
 */
using GameFramework;
using UnityEngine;

public class NetMsg_SpriteAttach
{
	public static void Init()
	{
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.SPIRITS_ATTACH, DataSynHelper.WrapSynFunc<SpriteAttachHolder>());
	}
}
