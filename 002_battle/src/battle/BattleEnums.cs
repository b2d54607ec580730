using UnityEngine;

namespace battle{
/// <summary>
/// Only holds the enum types; the class itself has no members.
/// </summary>
public class BattleEnums  {

    // 战斗AI的行为类型
    public enum eAIActionType
    {
        NoAction,
        UniqueAttack
    }

    // 战斗AI的条件类型
    public enum eAICheckConditionType
    {
        //自己的生命
        LifePercent,

        //敌人的当前数量, 比如敌人只剩1个时，使用怒气技能
        EnemyCount,

        //战斗的时间
        TimeCheck
    }

    // 生命值条件判断比较的类型，
    public enum eAICompareType
    {
        LessThan,
        MoreThan
    }

    //战斗流程的状态定义
	public enum eBattleStatus {
        None,
		Start,
		Inbattle,
		Outbattle,
        TriggerRunForBattle,        //触发奔跑
        RunForBattle,               //奔跑
        Win,
        Lose,  
        Settle,
        ImmedSettle,                //立即结算
        TimesUp,                    //时间到
        CheckTimesUp,               //监测时间到
        BattleEnd
	}

    //每个单元的战斗状态，判断是否双方在战斗中
	public enum eUnitBattleStatus
    {
		/// <summary>
		/// These are ordered by how far a unit has advanced, from patrolling to leaving battle.
		/// </summary>
		StartBattle,            //巡逻检测战斗
        RunForBattle,           //奔跑
		InBattlePosition,       //在战斗位置
        RunForTarget,           //奔向目标
		Inbattle,               //进入战斗
		Outbattle,              //脱离战斗
	}

    //每个单元的行为模式
    public enum eUnitActionStatus
    {
        Normal,     //正常
        Paused,     //暂停行为
        HightLight, //高亮
    }


    /// <summary>
    /// NORMAL and BISHA are active skills, AUTO is passive and TRIGGER is fired by triggers.
    /// </summary>
    public enum eSkillType
    {
        NONE,       //none
        NORMAL,     //主动、普通
        BISHA,      //主动、必杀
        AUTO,       //被动
        TRIGGER,    //触发技能
    }

    public enum eMagicType
    {
        NONE,
        ZHUXIANJIAN,
        CHIXIONGSHUANBIAN
    }
}
}
