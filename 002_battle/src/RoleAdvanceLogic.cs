/*
 * Opens the role advance view. If a Lua handler is registered for this class and method, the call
 * goes to it with the same four arguments. Otherwise the current role, previous role, title and
 * skill id are packed into ViewData in that order, and the returned view is kept on a static
 * instance.
 */
using System.Collections;
using GameFramework;

public class RoleAdvanceLogic
{
    RoleAdvanceView view;
    static RoleAdvanceLogic logic = new RoleAdvanceLogic();
    public static void Show(RoleAdvanceBaseInfo preRole, RoleAdvanceBaseInfo curRole, Ttile title, string activeSkillId)
    {
        if (CSharpFunctionToLua.Check("RoleAdvanceLogic", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("RoleAdvanceLogic", "Show", new object[] { preRole, curRole, title, activeSkillId });
            return;
        }
        ViewData viewData = new ViewData();
        ArrayList list = new ArrayList();
        list.Add(curRole);
        list.Add(preRole);
        list.Add(title);
        list.Add(activeSkillId);
        viewData.data = list;
        logic.view = RoleAdvanceView.Show(viewData);

    }
    public enum Ttile
    {
        Advance,
        Career,
    }

    /// <summary>
    /// One attribute's name with its values before and after.
    /// </summary>
    public class QualityAttri
    {
        public string name;
        public double beforeValue;
        public double afterValue;
    }
}
