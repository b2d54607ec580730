using System.Collections.Generic;
using battle;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The rules a unit's buffs rest on, through the battle classes now in the build: the buff
    /// manager's calculate control (each live buff of a type adds its handler; a hit runs them
    /// all in order; an expired buff's remover takes its handler out) and the lifetime count
    /// that decides when a buff expires. (Damage/critical, skill cooldown and the win/loss
    /// checkers live in files not in the build yet.)
    /// </summary>
    public class BattleTests
    {
        [Fact]
        public void StackedBuffsOfOneTypeAllApplyInOrder()
        {
            var control = new BuffCalculateControl();
            var seen = new List<float>();
            control.Add(eBuffType.VampireHpValue, p => (float)p * 0.1f);
            control.Add(eBuffType.VampireHpValue, p => (float)p * 0.5f);
            control.Add(eBuffType.VampireDamagePercent, p => 999f);

            control.Execute(eBuffType.VampireHpValue, r => seen.Add((float)r), 200f);

            Assert.Equal(new[] { 20f, 100f }, seen);
        }

        [Fact]
        public void AnExpiredBuffsRemoverTakesOnlyItsOwnHandlerOut()
        {
            var control = new BuffCalculateControl();
            int first = 0, second = 0;
            System.Action removeFirst = control.Add(eBuffType.VampireHpValue, p => { first++; return null; });
            control.Add(eBuffType.VampireHpValue, p => { second++; return null; });

            removeFirst();
            removeFirst(); // a second removal is a no-op
            control.Execute(eBuffType.VampireHpValue, (object)1f);

            Assert.Equal(0, first);
            Assert.Equal(1, second);
        }

        [Fact]
        public void ATypeWithNoLiveBuffDoesNothing()
        {
            var control = new BuffCalculateControl();
            bool called = false;
            control.Execute(eBuffType.VampireDamagePercent, r => called = true, 10f);
            Assert.False(called);
        }

        [Fact]
        public void ABuffExpiresOnlyOnceItsTimeIsExceeded()
        {
            var life = new LifeTimeCount(null, 2f);
            life.Update(1.5f);
            Assert.False(life.timesUP());
            life.Update(0.5f);
            Assert.False(life.timesUP()); // exactly at the limit: still active
            life.Update(0.01f);
            Assert.True(life.timesUP());
        }

        [Fact]
        public void ABuffWithNegativeTimeNeverExpiresUntilGivenOne()
        {
            var life = new LifeTimeCount(null, -1f);
            life.Update(10000f);
            Assert.False(life.timesUP());

            life.setMaxTime(5f);
            Assert.True(life.timesUP());
        }
    }
}
