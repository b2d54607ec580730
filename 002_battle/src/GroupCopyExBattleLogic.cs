/*
 * Shows the group copy battle result unless a Lua override takes the call. show stores the reward,
 * the boss HP before and after the fight, the total HP and the level config on a shared instance.
 * It then opens the result view with InitView as the setup callback. InitView wires the exit and
 * damage-data buttons and fills the damage number, two progress bars and the percent text.
 */
using GameFramework;
using ProtoBuf;
using GroupCopyBattle;


public class GroupCopyExBattleLogic
{
    GroupCopyBattle.CopyRewardInfo dropInfo;
    float beforeHp;
    float currentHp;
    float totalHp;
    GroupCopyLevelCfg lvCfg;

    private static GroupCopyExBattleLogic exLogic = new GroupCopyExBattleLogic();
    public static void show(GroupCopyBattle.CopyRewardInfo reward,float before,float current ,float total,string levelID)
    {
        if (CSharpFunctionToLua.Check("GroupCopyExBattleLogic", "show"))
        {
            CSharpFunctionToLua.CallLuaFunction("GroupCopyExBattleLogic", "show", new object[] { reward, before, current, total, levelID });
            return;
        }
        exLogic.initData(reward,before,current,total,levelID);
    }
    private void initData(GroupCopyBattle.CopyRewardInfo reward, float before, float current, float total, string levelID)
    {
        dropInfo = reward;
        beforeHp = before;
        currentHp = current;
        totalHp = total;
        lvCfg = ICfgHelper<GroupCopyLevelCfgHelper, GroupCopyLevelCfg>.instance.GetCfg(levelID);
        GroupCopyExBattleView.Show(InitView);
    }

    private void InitView(GroupCopyExBattleView view)
    {
        float damage = 0;
        view.SetExBtnDelege(()=>{MainCityOpenWindow.BackMainSceen(null); });
        view.SetBattleDataBtnDelegate(()=>{HurtInfoLogic.ShowView();});
        // A beforeHp of 0 is treated as a full-HP start, so damage is measured from totalHp, and
        // negative damage is clamped to 0. Example: total 1000, before 600, current 450 gives
        // damage 150, a before bar of 0.4, a current bar of 0.55 and text for 0.15.
        if (beforeHp == 0) 
        {
            damage = totalHp - currentHp;
            damage = (damage > 0) ? damage : 0;
            view.SetDamage(damage);
        }

        else
        {
            damage = beforeHp - currentHp;
            damage = (damage > 0) ? damage : 0;
            view.SetDamage(damage);
        }
        view.SetBeforeProcess((float)(beforeHp == 0 ? 0 : (totalHp - beforeHp) / totalHp));
        view.SetCurProcess((float)((totalHp - currentHp) / totalHp));
        view.SetProgressText((float)(damage / totalHp));
        view.UpDateView(dropInfo, lvCfg);
    }
}
