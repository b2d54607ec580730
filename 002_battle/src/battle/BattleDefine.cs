/*
 * Gathers the battle module's shared vocabulary: enums naming battle, character, skill, effect,
 * listener and trigger events or kinds, delegates for callbacks and predicates, and interfaces for
 * views, processes, magic, character states, checkers and result collectors. It has no method
 * bodies. Several enums pin explicit numbers, often starting at 1 or stepping by 10, so their
 * integer values stay fixed whatever the declaration order.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace battle
{
    /// <summary>
    /// 定义战斗的所有事件
    /// </summary>
    public enum BattleEvent
    {
        // 战斗准备
        READY,
        //战斗开始
        BEGIN,
        //战斗结束
        FINISH,
        //退出战斗
        EXIT_BATTLE,
        //打断战斗
        INTERRUPT_BATTLE,
        //回合开始
        ROUND_BEGIN,
        //回合结束
        ROUND_END,
        //超过总回合数
        TIME_UP,
        //赢得战斗
        WIN,
        //输掉战斗
        LOSE,
        //单位死亡
        MEMBER_DEAD,
        //战斗中
        IN_BATTLE,
        //战斗退出
        OUT_BATTLE,
        //逃离战斗
        RUNFOR_BATTLE,
        //暂停战斗
        PAUSE_BATTLE,
        //继续战斗
        RESUME_BATTLE,
    }

    public enum BattleInfoValueChange
    {
        conditionTest,
    }

    /// <summary>
    /// No member is 0, so an unset BattleSceneType field (default 0) matches none of the four
    /// modes; as declared, odd values are the offline kinds and even values the online ones.
    /// </summary>
    public enum BattleSceneType
    {
        // PVE剧情战斗(不联网)
        PVE_NORMAL_LOCAL = 1,
        // PVP主动战斗(联网)
        PVP_NORMAL_SERVER = 2,
        // PVP主动战斗(不联网)
        PVP_NORMAL_LOCAL = 3,
        //PVE主动战斗(联网)
        PVE_NORMAL_SERVER = 4,
    }
    /// <summary>
    /// 自定义UI事件
    /// </summary>
    public enum BattleUIEvent
    {
        // 强制展示全屏技能
        FORCE_FULL_SKILL,
    }

    /// <summary>
    /// Values start at 1, so default(BattleViewType) is 0 and names neither mode;
    /// IBattleView.SetViewMode takes this type.
    /// </summary>
    public enum BattleViewType
    {
        CHEST_MODE = 1,
        GOLD_MODE = 2,
    }

    /// <summary>
    /// This checker, IBattleTimeUpChecker and IRunForBattleChecker all report their outcome as a
    /// BattleEnums.eBattleStatus.
    /// </summary>
    public interface IBattleStatusChecker
    {
        void StartEventCheck();
        BattleEnums.eBattleStatus OutBattleEventCheck();
    }


    /// <summary>
    /// As a struct, default(BufferOutput) leaves buffers null, and copies of the struct refer to
    /// the same list object.
    /// </summary>
    public struct BufferOutput
    {
        public List<Buffer> buffers;
    }

    /// <summary>
    /// Single, Range and All are 1, 2 and 3; 0 matches no member.
    /// </summary>
    public enum BulletType
    {
        //单体伤害投射物
        Single = 1,
        //多目标范围伤害投射物
        Range = 2,
        //全体伤害投射物
        All = 3,
    }

    /// <summary>
    /// CallbackDelegate, DelayCallBack and UpdateCallBack share this parameterless void signature,
    /// so one method fits all three, but the delegate types cannot be assigned to each other
    /// without wrapping.
    /// </summary>
    public delegate void CallbackDelegate();

    /// <summary>
    /// None is first and so 0, the default; IStateBase.getState and tranfer use these values to
    /// name character states and transitions.
    /// </summary>
    public enum CharacterEvent
    {
        None,
        Hurt,
        Run,
        NormalAttack,
        UniqueSkillAttack,
        BattleStartSkill,
        BeginBattleSkill,
        AutoSkillAttack,
        Die,
        Hide,
        Enter,
        StateFinish,
        Win,
        Stop,
        Magic,
        ForceIdle,
        BackToLife,
        ForcePlay
    }

    public enum CharacterStatus
    {
        Entering,
        StopAI,
        Attackable,
        Paused,
        HightLight,
        HardStraight,
        Idle,
    }


    /// <summary>
    /// Generic predicate that returns true when t meets the condition.
    /// </summary>
    public delegate bool Condition<T>(T t);

    public delegate void DelayCallBack();

    /// <summary>
    /// 集中控制Delegate命名
    /// </summary>
    public delegate void Delegate2Param<T1, T2>(T1 t1, T2 t2);

    public enum EffectFlyEndPoint
    {
        Horizontal,
        RootBone
    }

    /// <summary>
    /// Explicit values 0 to 2 make RUNNING the default for a new EffectState field.
    /// </summary>
    public enum EffectState
    {
        RUNNING = 0,
        PAUSE = 1,
        DESTROY = 2,
    }

    /// <summary>
    /// Numbered 1 to 17 with no 0 member: X_AXISNEAR is 1 and MAX_SPIRIT_DEFENSE is 17, so 0 names
    /// no selection rule.
    /// </summary>
    public enum EffectTargetType
    {
        X_AXISNEAR = 1,
        ALL = 2,
        FORWARD = 3,
        MIN_HP_PERCENT = 4,
        MAX_HP = 5,
        FAR_DISTANCE = 6,
        MAX_ATTACK = 7,
        RANDOM_COMBO = 8,
        FIX_DISTANCE = 9,
        FIX_TARGET_DISTANCE = 10,
        REAL_DISTANCE = 11,
        Center = 12,
        MAX_PHYSICS_ATTACK = 13,
        MAX_SPIRIT_ATTACK = 14,
        MAX_DEFENSE = 15,
        MAX_PHYSICE_DEFENSE = 16,
        MAX_SPIRIT_DEFENSE = 17,
    }

    //布阵位置
    public enum EmbattlePositionEnum
    {
        /// <summary>
        /// NONE takes 0 implicitly and ALL is pinned to 1, so FRONT, MIDDLE and BACK continue as 2,
        /// 3 and 4.
        /// </summary>
        NONE,
        ALL = 1,
        FRONT,
        MIDDLE,
        BACK,
    }

    /// <summary>
    /// ready is 0, so a new state defaults to ready; running, pause and end follow as 1, 2 and 3.
    /// </summary>
    public enum EnumProcessState
    {
        ready = 0,
        running,
        pause,
        end,
    }

    public interface IBattleTimeUpChecker
    {
        BattleEnums.eBattleStatus Check();
    }

    /// <summary>
    /// Battle screen UI contract covering toggling, the timer, pause button, view mode, drop-box
    /// counters and tips, and the round title, which UpdateTitleRound sets from the current round
    /// and the total.
    /// </summary>
    public interface IBattleView
    {
        void EnableUI();
        void DisableUI();
        void HideView();
        int GetLayer();
        BattleDownView GetDownView();
        void SetBattleTime(float time);
        void SwitchUI();
        void HidePauseButton();
        void ShowPauseButton();
        void SetViewMode(BattleViewType type);
        void SetDropBoxCount(int count);
        void AddDropFloatTip(int count);
        void SetDropTipState(bool hasDropTip);
        void AddChildToView(GameObject child);
        GameObject GetUIItemDropBox();
        void UpdateTitleRound(int cur, int total);

    }

    /// <summary>
    /// 处理投射物的表现效果
    /// </summary>
    public interface IBulletEvent
    {
        void DoEvent(Character attacker, Character target, SkillCfgWraper skillCfgWraper);
    }

    public interface IDieControl
    {
        void Destroy();
    }

    /// <summary>
    /// Execute takes the caster, target, skill wrapper and magic config and returns a bool;
    /// OnUpdate receives a deltaTime, while Dismiss and Exit are separate calls.
    /// </summary>
    public interface IMagic
    {
        bool Execute(Character owner, Character target, SkillCfgWraper skillCfgWraper, CONFIG_battle.magicCfg magicConfig);

        void OnUpdate(float deltaTime);
        void Dismiss();
        void Exit();
    }

    /// <summary>
    /// Exposes its lifecycle as separate calls plus a get/set pair for EnumProcessState, so a
    /// caller can read or force the state apart from those calls; ProcessPriority values run from
    /// empty = 0 to playPlot = 80.
    /// </summary>
    public interface IProcess
    {
        ProcessPriority GetProcessPriority();

        //是否内部可以Ready
        void Request();

        void Begin();
        void Running();
        void End();
        void Pause();
        void Resume();
        bool ProcessWhenRequest();
        EnumProcessState GetProcessState();
        void SetProcessState(EnumProcessState state);
    }

    public interface IResultData
    {
        /// <summary>
        /// The two overloads differ only in taking a float percent or an int count; totalCount and
        /// realCount are ref, so the implementer updates the caller's own counters.
        /// </summary>
        void AddDropItemData(int id, float percent, ref int totalCount, ref int realCount);
        void AddDropItemData(int id, int count, ref int totalCount, ref int realCount);
        void FinishBattle();
    }

    public interface IRunForBattleChecker
    {
        BattleEnums.eBattleStatus Check();
    }

    public interface IStageEffectInterface
    {
        void Update();
    }

    /// <summary>
    /// Enter and Exit return a bool, tranfer maps a CharacterEvent to the next state object, and
    /// getState names the current state by a CharacterEvent value.
    /// </summary>
    public interface IStateBase
    {
        bool Enter(AnimatorControl entity);
        void Execute(AnimatorControl entity);
        bool Exit(AnimatorControl entity);
        IStateBase tranfer(CharacterEvent battleEvent);
        CharacterEvent getState();
    }

    /// <summary>
    /// MOVE_NULL is 0 and the rest count up, from MOVE_PREPARE at 1 to MOVE_END at 5.
    /// </summary>
    public enum MoveStatus
    {
        MOVE_NULL = 0,	//移动状态 - NULL
        MOVE_PREPARE,	//移动状态 - 准备逃跑
        MOVE_START,		    //移动状态 - 开始移动
        MOVE_ING,		//移动状态 - 正在移动
        MOVE_PAUSE,		    //移动状态 - 暂停移动
        MOVE_END		//移动状态 - 停止
    }

    public enum ParticleScaleOriginMode
    {
        one,
        two,
    }

    public enum PlotStatusEnum
    {
        PlayEndingPlot = 0
    }

    /// <summary>
    /// Every value is explicit and steps by 10, so reordering members keeps their numbers: fight is
    /// 10, settle 50 and playPlot 80.
    /// </summary>
    public enum ProcessPriority
    {
        empty = 0,
        fight = 10,
        runForBattle = 20,
        enterRoles = 30,
        turnRound = 40,
        settle = 50,
        bossEnter = 60,
        beginBattle = 70,
        playPlot = 80,
    }

    /// <summary>
    /// Explicit codes 0 to 14, one per status; a new member needs 15 or above to avoid reusing a
    /// code.
    /// </summary>
    public enum RoleStatusEnum
    {
        DIZZY = 0,		//晕眩
        SILENCE = 1,	//沉默
        SHIELD = 2,		//护盾
        IMMUNEPA = 3,	//物伤免疫
        IMMUNEMA = 4,	//魔伤免疫
        PUZZLE = 5,		//迷惑
        LAUGHED = 6,	//嘲笑
        HARDSTRAIGHT = 7,	//倔强
        INVINCIBLE = 8,		//无敌，不受到任何伤害影响
        VAMPIRE = 9,		//吸血
        SOLID = 10,		    //霸体
        GROUP_IMMUNE = 11, //群体免疫 c
        FLAG = 12,			//战旗
        LETHARGY = 13,      //困倦
        RELEASE_START_SKILL = 14, //里觉醒技能是否处于释放期间
    }

    /// <summary>
    /// Internal, so visible only within this assembly; it marks the start and finish of a skill
    /// release.
    /// </summary>
    internal enum SkillPlotCheckType
    {
        Skill_Release_Start,
        Skill_Release_Finish
    }

    /// <summary>
    /// NormalAttack is 1 and the rest count up, so AutoSkill is 3, PassiveSkill 7 and
    /// BeginBattleSkill 9; 0 names no skill type.
    /// </summary>
    public enum SkillType
    {
        NormalAttack = 1,    //普通攻击
        UniqueSkill,           //绝技  人物的封神技
        AutoSkill,             //自动技能
        MagicSkill,            //法术技能  法术领悟技能
        EnterSkill,            //进场技能
        DieSkill,              //死亡技能
        PassiveSkill,           //被动技能
        StartSkill,            //战斗开始技能 
        BeginBattleSkill
    }

    /// <summary>
    /// No explicit values, so ATTACKED is 0 and ENTER is 9.
    /// </summary>
    public enum StatusEventType
    {
        //发动状态事件
        ATTACKED,
        CAN_RELEASE_PROACTIVE_SKILL,
        CAN_RELEASE_UNIQUE_SKILL,
        CAN_RELEASE_MAGIC_SKILL,
        DAMAGE_SHIELD,
        DAMAGE_PER_HURT,
        REDUCE_ATTACK,
        LAUGHED,
        DIE,
        ENTER,
    }
    public enum TargetRushEvent
    {
        finished,
        jump,
    }
    /// <summary>
    /// Self and Rival are 0 and 1 here but 2 and 3 in eTargetType, so casting between the two enums
    /// by value does not keep the meaning.
    /// </summary>
    public enum TargetType
    {
        Self = 0,
        Rival = 1,
    }
    public delegate void UpdateCallBack();

    public enum eAIEvent
    {
        ANEW_FIND_VIEW_TARGET,
    }

    /// <summary>
    /// Explicit values 0 to 8; PVE at 0 is also the default mode.
    /// </summary>
    public enum eBattleMode
    {
        PVE = 0,            //npc战斗
        PVP = 1,            //竞技场战斗
        DEAD_TYPE_PVP = 2,        // 必死pvp 
        TOWER = 3,          //爬塔战斗
        FORTUNE = 4,          //掉落战斗(金币,宝箱)
        THREE_TEAM_PK = 5,        //公会压寨Pk战
        PVE_DEMO_TEST = 6,//新手教学战斗
        PROLOGRE_PVE = 7,
        PVE_MAGIC_PREVIEW = 8
    }
    public enum eBattleProcessing
    {
        None_Plot = 0,
        Strong_Plot = 1,
        Week_Plot = 2
    }

    /// <summary>
    /// 切换战斗主相机状态
    /// </summary>
    public enum eCameraMgr
    {
        mainCameraOn = 0,
        mainCameraOff,
    }

    public enum eDelayType
    {
        StartTurnOffThenTrunOn = 0,	    //首先关闭，然后再打开
        TrunOff,						//关闭
        TurnOn,							//打开
    }
    public enum eEnumBattleDownView
    {
        showMagic, // 显示
        closeMagic, // 关闭
    }

    public enum eListenerTargetType
    {
        SINGLE,
        ALL,
        MIN_HP,
        MAX_HP,
        MAX_PHYSICS_ATTACK,
        MAX_SPIRIT_ATTACK,
        MAX_ATTACK_TOTAL,
        MAX_DISTANCE,
        SELF_CENTER_RANGE,
        X_AXIS_NEAR,
        REAL_NEAR,
        TARGET_CENTER_RANGE,
    }
    /// <summary>
    /// Listener kinds number from 0 in declaration order, so inserting a member shifts every later
    /// value.
    /// </summary>
    public enum eListenerType
    {
        X_SKILL_TRIGGER_BUFFERS,
        X_SKILL_TRIGGER_MODIF_SKILL,
        X_SECOND_TRIGGER_BUFFERS,
        ATTRI_CHANGE_TRIGGER_BUFFERS,
        X_ATTACKED_TRIGGER_BUFFERS,
        X_ATTACK_CERTAIN_STATUS_TRIGGER_BUFFERS,
        X_ATTACK_CERTAIN_STATUS_TRIGGER_LIMITED_BUFFERS,
        ROLE_DEAD_TRIGGER_OPERATION,
        X_SKILL_TRIGGER_APPEND_ATTRI_OPERATION,
        START_FIGHT_TRIGGER_BUFFERS,
        COLLECT_SKILL_DATA_TRIGGER_OPERATION,
        COLLECT_ROLE_STATUS_DATA_TRIGGER_OPERATION,
        SKILL_KILL_TARGET_TRIGGER_OPERATION,
        CONDITION_TRIGGER_SUMMON,
        IMMEDIATELY_TRIGGER_BUFFERS,
        TEAM_TOTAL_DAMAGE_TRIGGER_BUFFERS,
    }
    public enum eListenerlifeCycle
    {
        FOREVER,	// 一直监听下去
        TIME_LIMIT	// 一段时间后取消
    }

    /// <summary>
    /// Starts at 1; 0 names no magic type.
    /// </summary>
    public enum eMagicType
    {
        Strike = 1,	//打击施法
        Summon = 2, //召唤施法
        Assit = 3,	//辅助施法
    }
    /// <summary>
    /// Holds only 1 and 2; HpChange matches eTriggerDataType.HP_CHANGE by name, not by value, which
    /// is 4 there.
    /// </summary>
    public enum ePassiveTriggerEvent
    {
        Die = 1,         //@eTriggerDataType
        HpChange = 2
    }

    public enum eTargetType
    {
        Attacker = 0,
        Targeter = 1,
        Self = 2,	// buffer 添加者
        Rival = 3,	// buffer 承受者
    }

    public enum eTeamTotalDamageEvent
    {
        UPDATE_COUNT,
        UPDATE_VALUE
    }

    /// <summary>
    /// NONE is -1, so SKILL_BEGAN_RELEASE holds 0, and an unset eTriggerDataType field reads as
    /// SKILL_BEGAN_RELEASE, not NONE.
    /// </summary>
    public enum eTriggerDataType
    {
        NONE = -1,
        SKILL_BEGAN_RELEASE = 0,	//技能开始释放
        SKILL_HIT = 1,			//技能打击
        SKILL_ENDED_RELEASE = 2,	//技能结束释放
        INTERVAL_TIME = 3,		//循环计时
        HP_CHANGE = 4,			//生命改变
        ATTACKED = 5,			//被攻击
        ROLE_DEAD = 6,
        SKILL_DAMAGE_RESULT = 7,
        START_FIGHT = 8,		//战斗开始时
        ROLE_DIZZY_OR_STUN = 9,	//晕眩时
        SKILL_KILL_TARGET = 10,	//技能击杀目标时触发
        TEAM_DAMAGE_CHANGE = 11,	//整队伤害变化
    }
}
