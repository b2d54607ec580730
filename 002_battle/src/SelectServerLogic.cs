/*
 * Opens the server-selection view through UISelectServer.Show, unless a Lua override for
 * SelectServerLogic.ShowView exists, in which case Lua handles it and null is returned.
 */
using UnityEngine;
using GameFramework;

public class SelectServerLogic
{
    public static UISelectServer ShowView()
    {
        if (CSharpFunctionToLua.Check("SelectServerLogic", "ShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("SelectServerLogic", "ShowView", new object[0]);
            return null;
        }

        return UISelectServer.Show();
    }

    private static SelectServerLogic m_SelectServerLogic = new SelectServerLogic();
}
