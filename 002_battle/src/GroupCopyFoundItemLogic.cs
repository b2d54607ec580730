/*
 * Opens the found-items popup unless a Lua override takes the call. ShowFindItemView stores the
 * item list on a shared instance and opens GroupCopyFoundItemView with InitView. InitView makes
 * both buttons close the view and fills the grid.
 */
using System.Collections.Generic;
using GameFramework;
using ProtoBuf;
using GroupCopyBattle;

public class GroupCopyFoundItemLogic
{
    List<CopyRewardStruct> items;
    private static GroupCopyFoundItemLogic findItemLogic = new GroupCopyFoundItemLogic();

    public static void ShowFindItemView(List<GroupCopyBattle.CopyRewardStruct> data)
    {
        if (CSharpFunctionToLua.Check("GroupCopyFoundItemLogic", "ShowFindItemView"))
        {
            CSharpFunctionToLua.CallLuaFunction("GroupCopyFoundItemLogic", "ShowFindItemView", new object[] { data });
            return;
        }
        findItemLogic.SetLogicData(data);
        GroupCopyFoundItemView.ShowView(findItemLogic.InitView);
    }


    private void SetLogicData(List<GroupCopyBattle.CopyRewardStruct> data)
    {
        // The caller's list is stored as the same object, not copied.
        items = data;
    }

    private void InitView(GroupCopyFoundItemView view)
    {
        view.SetExitAndConfirmBtnDelegate(() =>
        {
            UIManager.Instance.CloseView(view);
        });
        view.UpdateView(items);
    }
}
