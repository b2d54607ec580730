/*
 * Opens the defend-reward popup and fills it with the defend count and key count. When a Lua
 * override is registered, the call goes to Lua instead.
 */
using GameFramework;

internal class GroupSecretDefendRewardLogic
{    
    private static string DESC = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("636").Text;
    private const string KEY_DESC = "X {0}";

    public static void ShowView(int defendTimes, int keyCount)
    {
        if (CSharpFunctionToLua.Check("GroupSecretDefendRewardLogic", "ShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("GroupSecretDefendRewardLogic", "ShowView", new object[] { defendTimes, keyCount });
            return;
        }
        UIGroupSecretDefendRewardView view = UIManager.Instance.ShowView<UIGroupSecretDefendRewardView>(ViewID.Part_GroupSecretReward, null, null);
        view.SetDescLabel(string.Format(DESC, defendTimes));
        // DESC is read once from text config when the class initializes, and its first placeholder
        // takes defendTimes. KEY_DESC turns a keyCount of 3 into "X 3".
        view.SetKeyLabel(string.Format(KEY_DESC, keyCount));
    }
}
