/*
 * Shows a monster tip through CommonTipsLogic for a given monster object and id, or routes the
 * call to Lua when a Lua version exists.
 */
using UnityEngine;
using static Main;

public class MonsterTipsLogic
{
    private MonsterTipsLogic(){}

    private static MonsterTipsLogic m_MonsterTipsLogic = new MonsterTipsLogic();

    public static void AddTipsListener(GameObject monsterObject, string monsterId, bool isBoss = false)
    {
        if (CSharpFunctionToLua.Check("MonsterTipsLogic", "AddTipsListener"))
        {
            CSharpFunctionToLua.CallLuaFunction("MonsterTipsLogic", "AddTipsListener", new object[] { monsterObject, monsterId, isBoss });
            return;
        }
        // A null object or an empty id shows nothing; the boss flag is passed on unchanged.
        if(monsterObject == null || monsterId == string.Empty)
        {
            return ;
        }

        CommonTipsLogic.ShowMonsterTipsView(monsterObject, monsterId, isBoss);
    }

    public static void RemoveTipsListener(GameObject monsterObject)
    {

    }
}
