/*
 * Static helpers that raise battle events through UIEventMgr, each keyed by the name of its
 * BattleEvent enum value. Ready, Begin, Finish, ExitBattle, RoundBegin, TimeUp and InterruptBattle
 * pass the current level type from BattleInfo as the payload. The win, lose, in/out, run, pause
 * and resume events carry no payload.
 */
using UnityEngine;
using UIEventSystem;

namespace battle
{
    public class BattleEventControl
    {
        #region event

        public static void Ready()
        {
            UIEventMgr.Raise(BattleEvent.READY.ToString(), BattleInfo.Instance.LevelType);
        }

        public static void Begin()
        {
            UIEventMgr.Raise(BattleEvent.BEGIN.ToString(), BattleInfo.Instance.LevelType);
        }

        public static void Finish()
        {
            UIEventMgr.Raise(BattleEvent.FINISH.ToString(), BattleInfo.Instance.LevelType);
        }

        public static void ExitBattle()
        {
            UIEventMgr.Raise(BattleEvent.EXIT_BATTLE.ToString(), BattleInfo.Instance.LevelType);
        }

        public static void RoundBegin()
        {
            UIEventMgr.Raise(BattleEvent.ROUND_BEGIN.ToString(), BattleInfo.Instance.LevelType);
        }

        public static void RoundEnd(bool isNextRound)
        {
            // The payload is the flag for whether another round follows, not the level type.
            UIEventMgr.Raise(BattleEvent.ROUND_END.ToString(), isNextRound);
        }

        public static void TimeUp()
        {
            UIEventMgr.Raise(BattleEvent.TIME_UP.ToString(), BattleInfo.Instance.LevelType);
        }

        public static void MemberDead(Character unit)
        {
            // Listeners receive the dead character itself.
            UIEventMgr.Raise(BattleEvent.MEMBER_DEAD.ToString(), unit);
        }

        public static void InBattle()
        {
            // A null payload, so listeners only learn that the event happened.
            UIEventMgr.Raise(BattleEvent.IN_BATTLE.ToString(), null);
        }

        public static void OutBattle()
        {
            UIEventMgr.Raise(BattleEvent.OUT_BATTLE.ToString(), null);
        }

        public static void Win()
        {
            UIEventMgr.Raise(BattleEvent.WIN.ToString(), null);
        }

        public static void Lose()
        {
            UIEventMgr.Raise(BattleEvent.LOSE.ToString(), null);
        }

        public static void InterruptBattle()
        {
            UIEventMgr.Raise(BattleEvent.INTERRUPT_BATTLE.ToString(), BattleInfo.Instance.LevelType);
        }

        public static void RunForBattle()
        {
            UIEventMgr.Raise(BattleEvent.RUNFOR_BATTLE.ToString(), null);
        }

        public static void PauseBattle()
        {
            UIEventMgr.Raise(BattleEvent.PAUSE_BATTLE.ToString(), null);
        }

        public static void ResumtBattle()
        {
            UIEventMgr.Raise(BattleEvent.RESUME_BATTLE.ToString(), null);
        }
        #endregion
    }
}
