using GameFramework;

/// <summary>
/// Entry to the guild dungeon's main screen (its chapter list, ViewID.GroupCopyMainView), which
/// the Lua side builds; the C# callers (guild main screen, the city's GuildBoss building) open it
/// through here.
/// </summary>
public class GroupCopyMainLogic
{
    public static void ShowGroupCopyUI()
    {
        if (CSharpFunctionToLua.Check("GroupCopyMainLogic", "ShowGroupCopyUI"))
        {
            CSharpFunctionToLua.CallLuaFunction("GroupCopyMainLogic", "ShowGroupCopyUI", new object[0]);
            return;
        }
        GameDebug.LogError("GroupCopyMainLogic.ShowGroupCopyUI: no Lua function");
    }
}
