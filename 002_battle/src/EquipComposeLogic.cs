/*
 * Drives the equipment compose panel from a shared static path of item ids. The last id in
 * pathList is the item currently shown, and earlier ids are the recipes the player drilled down
 * from. Component attaches an EquipComposeView and gives it the click callbacks. Material clicks
 * push an id, path clicks cut the path back to the clicked id, and both RefreshComposeList and the
 * no-recipe branch of ComposeOnClick pop the current id. Each public static entry point first asks
 * CSharpFunctionToLua whether a Lua function of the same name exists; if so, it forwards the call
 * and skips the C# body.
 */
using System.Collections.Generic;
using UnityEngine;
using GameFramework;

public class EquipComposeLogic
{
    private EquipComposeView view;
    /// <summary>
    /// Item id currently shown; the code keeps it equal to the last entry of pathList.
    /// </summary>
    private int curId;

    /// <summary>
    /// Single shared instance behind the static entry points, so only one compose panel state
    /// exists at a time.
    /// </summary>
    private static EquipComposeLogic logic = new EquipComposeLogic();
    /// <summary>
    /// Must hold at least one id before Component is called; otherwise the panel is left unbound.
    /// </summary>
    public static List<int> pathList = new List<int>();
    public static void Component(UIBaseView parent, GameObject component)
    {
        if (CSharpFunctionToLua.Check("EquipComposeLogic", "Component"))
        {
            CSharpFunctionToLua.CallLuaFunction("EquipComposeLogic", "Component", parent, component);
            return;
        }

        if (pathList.Count == 0) {
            return;
        }
        logic.curId = pathList[pathList.Count-1];

        // AddComponent runs the view's Awake, which creates the gain part that SortMinPanel needs
        // on the next line.
        logic.view = component.AddComponent<EquipComposeView>();

        logic.view.SortMinPanel(parent);//包含物品产出界面深度
        logic.UpdateView();
    }

    public static string Prefab
    {
        get { return "Assets/UIPrefab/MainCity/RoleInfo/Role/Equip/UI_EquipCompose.prefab"; }
    }
    public static void ComposeSucceed()
    {
        if (CSharpFunctionToLua.Check("EquipComposeLogic", "ComposeSucceed"))
        {
            CSharpFunctionToLua.CallLuaFunction("EquipComposeLogic", "ComposeSucceed");
            return;
        }

        EquipInfoLogic.RefreshEquipBtn();

        if (logic.view)
        {
            logic.view.PlayAction();
        }


    }

    private void UpdateView()
    {
        if (view == null) {
            return;
        }
        view.composeOnClick = ComposeOnClick;
        view.pathItemOnClick = PathItemOnClick;
        view.mateOnClick = MateOnClick;
        // Gives the view this method so its event subscriptions rebuild the path when stage counts
        // or user data change.
        view.SetSubscribeAction(logic.UpdateView);
        view.BindEvents();

        view.AddPathItem(pathList);
    }

    private void ComposeOnClick()
    {
        // No recipe means the gain part is showing and the button acts as "back". pathList needs
        // at least two entries here, e.g. [10, 20] returns to 10.
        ComposeCfg cfg = ItemCfgHelper.instance.GetComposeCfg(curId);
        if (cfg == null) {
            int lastId = pathList[pathList.Count - 2];
            pathList.Remove(curId);
            curId = lastId;
            view.CutPathItem(lastId);
            return;
        }

        if (ComposeMgr.instance.CheckComposeRecursion(curId) == ComposeState.NotEnough) 
        {
            UIMsgTips.ShowText(ChineseCfgHelper.instance.GetString("LESS_ITEM_NUM_CANNOT_COMPOSE"));
            return;
        }

        //金币不足弹出窗口
        if (GameUtil.checkEnoughByType(eSpecialItemId.Coin, view.cost))
        {
            // The click ends without sending when GameUtil.checkEnoughByType returns true for the
            // coin cost the view reports.
            return;
        }

        logic.view.MaskActive = true;
        // Sends the compose request for curId; ComposeSucceed later refreshes the equip button and
        // plays the view's animation.
        NetMsg_Equip.SendCompose(curId);
    }

    private void PathItemOnClick(PartComposeItem go)
    {
        this.curId = go.id;
        // Keeps the clicked id and drops everything after it, e.g. [10, 20, 30] with 20 clicked
        // gives index 1 and removes one entry, leaving [10, 20].
        int curIndex = pathList.FindIndex(s => s == curId);
        pathList.RemoveRange(curIndex + 1, pathList.Count - (curIndex + 1));
        view.CutPathItem(curId);
    }

    private void MateOnClick(PartComposeItem go)
    {
        this.curId = go.id;
        // Pushes the material so it becomes the new current item at the end of the path.
        pathList.Add(curId);
        view.AddPathItem(curId);
    }

    public static void RefreshComposeList()
    {
        if (CSharpFunctionToLua.Check("EquipComposeLogic", "RefreshComposeList"))
        {
            CSharpFunctionToLua.CallLuaFunction("EquipComposeLogic", "RefreshComposeList");
            return;
        }

        int id = logic.curId;
        ComposeCfg cfg = ItemCfgHelper.instance.GetComposeCfg(id);
        // Pops only when there is a previous id to return to; with one entry, the path and the
        // current id stay as they are.
        if (pathList.Count >= 2)
        {
            int beforeId = pathList[pathList.Count - 2];
            pathList.Remove(id);
            logic.curId = beforeId;
            logic.view.CutPathItem(beforeId);
        }
    }

    public static void ShowBackDepth()
    {
        if (CSharpFunctionToLua.Check("EquipComposeLogic", "ShowBackDepth"))
        {
            CSharpFunctionToLua.CallLuaFunction("EquipComposeLogic", "ShowBackDepth");

            return;
        }

        ComposeCfg cfg = ItemCfgHelper.instance.GetComposeCfg(logic.curId);

        int itemCount = NSGameData.GameData.Instance.GetItemCountByModelId(logic.curId);
        // Steps back from a gain page when the current item is a material of the previous recipe
        // and the player now owns enough of it. Slots mate1 to mate5 are tested in order, and the
        // first slot that matches with enough items pops once. For example, owning 3 of an item
        // that the recipe needs as mate2 with count 3 pops back.
        if (cfg == null && pathList.Count >= 2)
        {
            int beforeId = pathList[pathList.Count - 2];
            ComposeCfg beforeCfg = ItemCfgHelper.instance.GetComposeCfg(beforeId);
            
            if (beforeCfg != null)
            {
                
                if (beforeCfg.mate1Id == logic.curId && itemCount >= beforeCfg.mate1Count)
                {
                    RefreshComposeList();
                }else if (beforeCfg.mate2Id == logic.curId && itemCount >= beforeCfg.mate2Count)
                {
                    RefreshComposeList();
                }else if (beforeCfg.mate3Id == logic.curId && itemCount >= beforeCfg.mate3Count)
                {
                    RefreshComposeList();
                }else if (beforeCfg.mate4Id == logic.curId && itemCount >= beforeCfg.mate4Count)
                {
                    RefreshComposeList();
                }else if (beforeCfg.mate5Id == logic.curId && itemCount >= beforeCfg.mate5Count)
                {
                    RefreshComposeList();
                }
            }
            
        }
    }
}
