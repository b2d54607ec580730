/// <summary>
/// Drives a purchase dialog through one static shared instance. Show stores the item id and
/// purchase type, resets the quantity to 1, opens the view, hands it the quantity and buy
/// callbacks, then fills it. ChangeNum adds the step and clamps the total to 1..99 before the view
/// recounts, and BuyOnClick sends one of two network requests depending on the type. Show and Hide
/// run the Lua version instead whenever CSharpFunctionToLua.Check reports one for that method.
/// </summary>
public class BuyGoodsLogic
{
    private BuyGoodsView view;
    private int itemId;
    private int itemCount;
    private static BuyGoodsLogic logic = new BuyGoodsLogic();
    private static int buyType;
    public static void Show(int id, int type = 0)
    {
        if (CSharpFunctionToLua.Check("BuyGoodsLogic", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("BuyGoodsLogic", "Show", new object[] { id, type });
            return;
        }
        
        buyType = type;
        logic.itemId = id;
        logic.itemCount = 1;
        logic.view = BuyGoodsView.ShowView();
        logic.RefreshView();
    }

    private void RefreshView()
    {
        view.ChangeNum = ChangeNum;
        view.BuyOnClick(BuyOnClick);
        view.RefreshView(itemId, itemCount);
    }

    private void BuyOnClick()
    {
        if (buyType == 1)
        {
            NetMsg_ItemBag.BuyMagic(itemId, itemCount);
        }
        else
        {
            NetMsg_ItemBag.BuyItemRequset(itemId, itemCount);
        }
    }

    void ChangeNum(int obj)
    {
        itemCount += obj;
        itemCount = itemCount <= 99 ? itemCount : 99;
        itemCount = itemCount >= 1 ? itemCount : 1;
        view.RefreshCount(itemCount);
    }

    public static void Hide()
    {
        if (CSharpFunctionToLua.Check("BuyGoodsLogic", "Hide"))
        {
            CSharpFunctionToLua.CallLuaFunction("BuyGoodsLogic", "Hide", new object[0]);
            return;
        }
        GameFramework.UIManager.Instance.CloseView(logic.view);
    }
}
