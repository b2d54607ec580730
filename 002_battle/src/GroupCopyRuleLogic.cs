/*
 * Shows the group copy rule popup, or hands the call to Lua when CSharpFunctionToLua reports a
 * handler. The initializer wires the close button and fills the label with the text stored under
 * the GroupCopyRule key.
 */
using UnityEngine;
using GameFramework;

// 军团副本守护规则显示
public class GroupCopyRuleLogic
{
    private const string stringID = "GroupCopyRule";

    public GroupCopyRuleLogic()
    {
    }
    private static GroupCopyRuleLogic viewLogic = new GroupCopyRuleLogic();

    public static void Show()
    {
        if (CSharpFunctionToLua.Check("GroupCopyRuleLogic", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("GroupCopyRuleLogic", "Show", new object[0]);
            return;
        }
        
        GroupCopyRuleView.Show(viewLogic.viewInitFunc);
    }

    private void viewInitFunc(GroupCopyRuleView view)
    {
        view.SetCloseBtnDelegate(delegate {
            UIManager.Instance.CloseView(view);
        });

        string content = ChineseCfgHelper.instance.GetString(stringID);
        view.SetRuleContent(content);
    }

}
