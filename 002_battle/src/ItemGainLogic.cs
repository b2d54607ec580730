/*
 * Opens the item-gain view for a goods id, optionally tied to a hero model id, unless a Lua
 * override takes the call. Both ids are stored on the shared static instance and read back in
 * ActiveEvent, which is handed to the view to fill it.
 */
using ItemBag;
using ItemNameSpace;
using NSGameData;
using UIEventSystem;
using GameFramework;

public class ItemGainLogic
{
    public static ItemGainLogic logic = new ItemGainLogic();

    private int heroModelId;
    private int goodsId;

    public static void Show(int id, int heroModelId = 0)
    {
	    if (CSharpFunctionToLua.Check("ItemGainLogic", "Show"))
	    {
		    CSharpFunctionToLua.CallLuaFunction("ItemGainLogic", "Show", new object[] { id, heroModelId });
		    return;
	    }

        logic.heroModelId = heroModelId;
        logic.goodsId = id;
        UIItemGain.ShowView(logic.ActiveEvent);
    }

    void ActiveEvent(View activeView)
    {
        UIItemGain view = activeView as UIItemGain;
        view.GetHeroModelId(() => logic.heroModelId);
        view.RefreshView(logic.goodsId);
    }
}
