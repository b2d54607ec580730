using System.Collections.Generic;
using battle;
using Behave.Runtime;
using CONFIG_battle;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The rules a unit's buffs rest on, through the battle classes now in the build: the buff
    /// manager's calculate control (each live buff of a type adds its handler; a hit runs them
    /// all in order; an expired buff's remover takes its handler out) and the lifetime count
    /// that decides when a buff expires; the health-rule agent's behaviour tree; damage and its
    /// critical roll; a skill's cooldown; energy and the unique skill; the AI's target choice; and
    /// the PVP/PVE win/loss checkers.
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
            control.Execute(eBuffType.VampireHpValue, 1f);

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

        // A dash effect on a unit, its jump delay left at the default 0: once the dash time is past it
        // tells the pushed targets it has finished (TargetBeenPushed stops following on that event).
        [Fact]
        public void ADashWithNoJumpDelayStillRaisesFinished()
        {
            FrameLoop.Reset();
            Character unit = Unit(1000, 1000);
            var fx = new GameObject("dash");
            fx.transform.parent = unit.transform;
            fx.AddComponent<TargetRushAllDirection>().rushTime = 0.1f;
            var finished = new List<object>();
            System.Action stop = UIEventSystem.UIEventMgr.Register(TargetRushEvent.finished.ToString(), (t, arg) => finished.Add(arg));
            for (int i = 0; i < 10; i++) FrameLoop.Step();
            stop();
            Assert.Equal(new object[] { unit }, finished);
        }

            // ---- a unit as BaseUnitCreator builds it: a model child named after its model id, InitData, fight data ----
        static Character Unit(long life, long curLife)
        {
            var root = new GameObject("unit");
            var model = new GameObject("0");
            model.transform.parent = root.transform;
            Character unit = root.AddComponent<Character>();
            unit.ModelId = 0;
            unit.InitData();
            unit.fightForceControl.Data = new FightForce { life = life, curLife = curLife };
            return unit;
        }

        static EventTriggerAgent LowLifeAgent(Character unit)
        {
            // Rule 701, one monsterAI.csv row read by the table's own row constructor: life below 40%,
            // 1 s cooldown, 100%, fire the ultimate. (The table loader reads only from asset bundles.)
            var csv = new LumenWorks.Framework.IO.Csv.CsvReader(new System.IO.StringReader(
                "key,Remarks,id,groupId,checkConditionType,compareType,conditionValue,percentage,priority,cd,actionTypeA,actionAId,weighteA,actionTypeB,actionBId,weighteB,groupdIdToChange,changePercentage\n" +
                "701,low life,701,7,0,0,40,100,1,1,1,0,0,0,0,0,0,0\n"), true);
            csv.ReadNextRecord();
            var row = (monsterAI)System.Activator.CreateInstance(typeof(monsterAI),
                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new object[] { csv }, null);
            var checker = new ConditionChecker();
            checker.SetCheckList(new List<monsterAI> { row });
            // The ultimate lasts 2 s.
            unit.skillControl.GetSkillBox().AddUnique(new SkillCfgWraper(new skillEffect(null, null, 0f, 0f, 0, 2f)));
            return new EventTriggerAgent(checker, unit);
        }

        [Fact]
        public void HealthRuleTreeFiresTheUltimateOnceLifeIsLowAndTheRuleIsOffCooldown()
        {
            FrameLoop.Reset();
            Character unit = Unit(1000, 300);
            EventTriggerAgent agent = LowLifeAgent(unit);
            AICfgWraper rule = agent.m_ConditionChecker.getByType(BattleEnums.eAICheckConditionType.LifePercent)[0];

            // CheckLife runs, but the rule is still cooling down: ConditionPassed fails, nothing fires.
            Assert.Equal(BehaveResult.Failure, agent.Tick());
            Assert.False(rule.passed);
            Assert.Equal(0f, agent.eventTime);

            agent.UpdateCD(1.5f);
            // CheckLife passes the rule, ConditionPassed picks it, UniqueSkill fires the ultimate,
            // restarts the rule's cooldown and holds the common cooldown for the ultimate's TotalTime.
            Assert.Equal(BehaveResult.Success, agent.Tick());
            Assert.True(rule.passed);
            Assert.False(rule.isInCD());
            Assert.Equal(2f, agent.eventTime);
        }

        [Fact]
        public void HealthRuleTreeHoldsWhileLifeIsAboveTheRulesPercent()
        {
            FrameLoop.Reset();
            Character unit = Unit(1000, 900);
            EventTriggerAgent agent = LowLifeAgent(unit);
            agent.UpdateCD(1.5f);

            Assert.Equal(BehaveResult.Failure, agent.Tick());
            Assert.False(agent.m_ConditionChecker.getByType(BattleEnums.eAICheckConditionType.LifePercent)[0].passed);
            Assert.Equal(0f, agent.eventTime);
        }

        // ---- damage and its critical roll ----
        static FightForce Attacker()
        {
            return new FightForce { level = 10, physiqueAttack = 1000, attackHurt = 500 };
        }

        static SkillCfgWraper Skill()
        {
            return new SkillCfgWraper(null) { SkillRate = 1.2f, SkillDamage = 50, ExtraDamage = 30 };
        }

        [Fact]
        public void DamageIsAttackOverDefenceScaledByHurtBonusWithinTheRandomSpread()
        {
            FightForce target = new FightForce { level = 10, physiqueDef = 800 };
            BattleCalculator.CalculateRoundTableProbability(SkillEffectEnum.eBulletType.ATTACK, Attacker(), target);
            bool critical = true;

            float damage = BattleCalculator.CalculateAttack(Attacker(), BattleCommon.ePlayerType.Hero, target, BattleCommon.ePlayerType.Hero, Skill(), ref critical);

            // (1.2*1000 + 50 - 800 + 30) * (1 + 500/10000) = 504, then 90%..105%.
            Assert.False(critical);
            Assert.InRange(damage, 504f * 0.9f - 0.01f, 504f * 1.05f + 0.01f);
        }

        [Fact]
        public void AHighCriticalStatRollsACritThatDoublesDamageAndADodgeStatRollsAMiss()
        {
            FightForce attacker = Attacker();
            attacker.critical = 10000;
            FightForce target = new FightForce { level = 10, physiqueDef = 800 };
            BattleCalculator.CalculateRoundTableProbability(SkillEffectEnum.eBulletType.ATTACK, attacker, target);
            bool critical = false;
            float damage = BattleCalculator.CalculateAttack(attacker, BattleCommon.ePlayerType.Hero, target, BattleCommon.ePlayerType.Hero, Skill(), ref critical);
            Assert.True(critical);
            Assert.InRange(damage, 1008f * 0.9f - 0.01f, 1008f * 1.05f + 0.01f);

            target.dodge = 10000;
            BattleCalculator.CalculateRoundTableProbability(SkillEffectEnum.eBulletType.ATTACK, attacker, target);
            Assert.True(BattleCalculator.IsVoid);
            Assert.False(BattleCalculator.IsCritical);
        }

        // A hit stat above the target's dodge only closes the dodge band; a crit chance of 100% still crits.
        [Fact]
        public void AHitStatAboveTheTargetsDodgeLeavesTheCritChanceWhole()
        {
            FightForce attacker = Attacker();
            attacker.critical = 4000; // 4000 * 0.00025 = 100%
            attacker.hit = 10000;
            FightForce target = new FightForce { level = 10, physiqueDef = 800 };
            for (int i = 0; i < 20; i++)
            {
                BattleCalculator.CalculateRoundTableProbability(SkillEffectEnum.eBulletType.ATTACK, attacker, target);
                Assert.True(BattleCalculator.IsCritical);
            }
        }

        [Fact]
        public void DefenceAboveAttackLeavesTheFloorShareOfAttack()
        {
            FightForce target = new FightForce { level = 10, physiqueDef = 5000 };
            BattleCalculator.CalculateRoundTableProbability(SkillEffectEnum.eBulletType.ATTACK, Attacker(), target);
            bool critical = false;
            float damage = BattleCalculator.CalculateAttack(Attacker(), BattleCommon.ePlayerType.Hero, target, BattleCommon.ePlayerType.Hero, Skill(), ref critical);
            // 30 * 1.05 is below 20% of attack, so the floor keeps 0.1 of attack: 100, then 90%..105%.
            Assert.InRange(damage, 90f - 0.01f, 105f + 0.01f);
        }

        // ---- skill cooldown ----
        [Fact]
        public void ASkillIsReadyOnlyOnceItsCountPassesTheCooldown()
        {
            var skill = new SkillCfgWraper(new skillEffect(null, null, 0f, 0f, 0, 1f));
            skill.ChangeCdTime(4f); // a 4 s cooldown
            var box = new SkillBox();
            box.AddNormal(skill);

            box.UpdateCD(4f);
            Assert.False(box.IsANormalActive()); // exactly at 4 s: not yet
            box.UpdateCD(0.1f);
            Assert.True(box.IsANormalActive());

            skill.ResetCD();
            skill.ChangeCdTimePercent(10000f); // twice the speed: 2 s
            box.UpdateCD(2.1f);
            Assert.True(box.IsANormalActive());
        }

        // ---- energy ----
        [Fact]
        public void EnergyFillsUpToItsMaximumAndOnlyAFullBarReleasesTheUniqueSkill()
        {
            FrameLoop.Reset();
            PlayerMgr.Instance.Reset();
            Character unit = Unit(1000, 1000);
            unit.m_playerCamp = BattleCommon.ePlayerCamp.BEATTACKED; // the enemy side casts by itself
            unit.fightForceControl.Data.energy = 1000;
            unit.fightForceControl.Data.curEnergy = 990;
            unit.fightForceControl.UpdateSp(0);
            unit.skillControl.GetSkillBox().AddUnique(new SkillCfgWraper(new skillEffect(null, null, 0f, 0f, 0, 2f)));
            Assert.False(CharacterUtil.CanAutoReleaseUniqueSkill(unit));

            EnergyUtil.OnRecoverSp(unit, 50);
            Assert.Equal(1000, unit.fightForceControl.Data.curEnergy); // capped at the maximum
            Assert.True(CharacterUtil.CanAutoReleaseUniqueSkill(unit));

            unit.fightForceControl.UpdateSp(-5000);
            Assert.Equal(0, unit.fightForceControl.Data.curEnergy); // never below empty
            unit.fightForceControl.Data.curLife = 0;
            EnergyUtil.OnRecoverSp(unit, 100); // the dead gain nothing
            Assert.Equal(0, unit.fightForceControl.Data.curEnergy);
            PlayerMgr.Instance.Reset();
        }

        // ---- the AI's target choice ----
        static Character At(float x, float z, BattleCommon.ePlayerCamp camp)
        {
            Character unit = Unit(1000, 1000);
            unit.transform.position = new Vector3(x, 0f, z);
            unit.m_playerCamp = camp;
            CharacterStatusPool.Instance.SetAttackable(unit, true);
            if (camp == BattleCommon.ePlayerCamp.PLAYER) PlayerMgr.Instance.addMePlayer(unit);
            else PlayerMgr.Instance.addMonster(unit);
            return unit;
        }

        [Fact]
        public void TheAiTargetsTheNearestAttackableLivingEnemyAndBreaksAColumnTieByDepth()
        {
            FrameLoop.Reset();
            PlayerMgr.Instance.Reset();
            CharacterStatusPool.Instance.Reset();
            Character me = At(0f, 0f, BattleCommon.ePlayerCamp.PLAYER);
            Character far = At(10f, 0f, BattleCommon.ePlayerCamp.BEATTACKED);
            Character columnBack = At(5f, 3f, BattleCommon.ePlayerCamp.BEATTACKED);
            Character columnFront = At(5.5f, 1f, BattleCommon.ePlayerCamp.BEATTACKED); // within 1 of x: the same column

            Assert.Same(columnFront, UnitTargetSelector.FindLaughedBuffTarget(me));
            CharacterStatusPool.Instance.SetAttackable(columnFront, false); // e.g. still entering
            Assert.Same(columnBack, UnitTargetSelector.FindLaughedBuffTarget(me));
            columnBack.fightForceControl.Data.curLife = 0;
            Assert.Same(far, UnitTargetSelector.FindLaughedBuffTarget(me));
            Assert.True(UnitTargetSelector.HasMoreEnemy(me));
            me.statusControl.AddStatus(RoleStatusEnum.LAUGHED); // a laughing unit targets itself
            Assert.Same(me, UnitTargetSelector.FindLaughedBuffTarget(me));
            far.fightForceControl.Data.curLife = 0;
            Assert.True(UnitTargetSelector.HasMoreEnemy(me)); // one not attackable is still alive
            columnFront.fightForceControl.Data.curLife = 0;
            Assert.False(UnitTargetSelector.HasMoreEnemy(me));
            PlayerMgr.Instance.Reset();
            CharacterStatusPool.Instance.Reset();
        }

        // ---- win/loss ----
        [Fact]
        public void PvpEndsInAWinOnlyWhenTheEnemySideIsAllDeadAndALossWhenOursIs()
        {
            FrameLoop.Reset();
            PlayerMgr.Instance.Reset();
            Character ours = Unit(1000, 1000);
            Character theirs = Unit(1000, 1000);
            PlayerMgr.Instance.addMePlayer(ours);
            PlayerMgr.Instance.addMonster(theirs);
            var checker = new PVPStatusChecker();

            Assert.Equal(BattleEnums.eBattleStatus.None, checker.OutBattleEventCheck());
            theirs.fightForceControl.Data.curLife = 0;
            Assert.Equal(BattleEnums.eBattleStatus.Win, checker.OutBattleEventCheck());
            ours.fightForceControl.Data.curLife = 0;
            Assert.Equal(BattleEnums.eBattleStatus.Lose, checker.OutBattleEventCheck());
            PlayerMgr.Instance.Reset();
        }

        [Fact]
        public void PveIsLostWhenOurSideIsAllDead()
        {
            FrameLoop.Reset();
            PlayerMgr.Instance.Reset();
            Character ours = Unit(1000, 0);
            PlayerMgr.Instance.addMePlayer(ours);

            Assert.Equal(BattleEnums.eBattleStatus.Lose, new PVEStatusChecker().OutBattleEventCheck());
            PlayerMgr.Instance.Reset();
        }

        // A scale buff (value 2, 0.1 s to grow, no end time) made by the buff factory grows the unit's model, and
        // once it ends the model is back at its normal size.
        [Fact]
        public void AScaleBuffWithNoEndTimeLeavesTheModelAtNormalSizeWhenItEnds()
        {
            FrameLoop.Reset();
            Character unit = Unit(1000, 1000);
            var cfg = new BufferCfg();
            var effect = new BufferEffect();
            typeof(BufferCfg).GetField("BuffValue").SetValue(cfg, "2");
            typeof(BufferCfg).GetField("LoopDuration").SetValue(cfg, 0.1f);
            typeof(BufferEffect).GetField("PreDuration").SetValue(effect, 0.1f);
            BaseBuff buff = BuffFactory.instance.BufferFactory(eBuffType.SCALE);
            buff.Init(unit, unit, cfg, effect, 1, eBuffType.SCALE);
            Transform model = unit.transform.Find("0");
            float largest = 0;
            for (int i = 0; i < 300 && !buff.IsInvalid(); i++)
            {
                FrameLoop.Step();
                buff.OnUpdate();
                largest = Mathf.Max(largest, model.localScale.x);
            }
            Assert.True(buff.IsInvalid());
            Assert.Equal(2f, largest, 3);
            Assert.Equal(Vector3.one, model.localScale);
        }

        // An interrupt buff (not one of the skill-blocking types) made by the buff factory puts its target into the
        // hard-stagger state it asks for, as a heavy hit's forced interrupt does, not into Idle.
        [Fact]
        public void AnInterruptBuffPutsItsTargetIntoHardStraight()
        {
            FrameLoop.Reset();
            Character unit = Unit(1000, 1000);
            BaseBuff buff = BuffFactory.instance.BufferFactory(eBuffType.INTERRUPT);
            buff.Init(unit, unit, new BufferCfg(), new BufferEffect(), 1, eBuffType.INTERRUPT);
            Assert.True(CharacterStatusPool.Instance.GetStatus(unit, CharacterStatus.HardStraight));
            Assert.False(CharacterStatusPool.Instance.IsIdle(unit));
        }

        // A buff's ability text names each attribute by its short key; the energy receive key is "energyRece".
        class AbilityText : BuffToAttri
        {
            public Dictionary<eAttrIdDef, float> Of(string name, float value)
            {
                return changeAbility(new Dictionary<string, float> { { name, value } });
            }
        }

        [Fact]
        public void ABuffsEnergyReceiveKeyGivesItsBonus()
        {
            Dictionary<eAttrIdDef, float> bonus = new AbilityText().Of("energyRece", 50f);
            Assert.Equal(50f, Assert.Single(bonus, b => b.Key == eAttrIdDef.ENERGY_RECEIVE).Value);
        }
    
        // ---- the battle test scenes, started as the engine starts a scene root ----
        static bool AllEngaged()
        {
            List<Character> ours = PlayerMgr.Instance.GetPlayerList(), theirs = PlayerMgr.Instance.GetMonsterList();
            if (ours.Count == 0 || theirs.Count == 0) return false;
            foreach (Character u in PlayerMgr.Instance.GetAllUnitList())
            {
                Character t = u ? u.targetControl.GetTarget() : null;
                if (t == null || t.m_playerCamp == u.m_playerCamp || !CharacterUtil.IsInAttackRange(u, t)) return false;
            }
            return true;
        }

        const System.Reflection.BindingFlags StaticField = System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic;
        static readonly System.Reflection.FieldInfo PumpRoutine = typeof(MultiTasks.UIThreadEventMgr).GetField("cor", StaticField);
        static readonly System.Reflection.FieldInfo PumpOwner = typeof(MultiTasks.UIThreadEventMgr).GetField("initDelegate", StaticField);
        static readonly System.Reflection.FieldInfo PoolsInstance = typeof(GameFramework.Pools).GetField("_instance", StaticField);
        static object s_SavedRoutine, s_SavedOwner, s_SavedPools;

        /// <summary>The framework's managers (view, asset) that a start made, with their object, as a quit ends them.</summary>
        static void EndManagers()
        {
            Component views = GameFramework.AppFacade.Instance.GetManager<GameFramework.UIManager>("ViewManager");
            if (views) Object.DestroyImmediate(views.gameObject);
            Component assets = GameFramework.AppFacade.Instance.GetManager<AssetManager>("AssetManager");
            if (assets) Object.DestroyImmediate(assets.gameObject);
        }

        /// <summary>
        /// A test scene starts by itself, as the engine starts it: a fresh frame loop and UI pump, and no role logged
        /// in (the game's own data reset, as at a new login, drops what an earlier test's login left).
        /// </summary>
        internal static void StartScene()
        {
            FrameLoop.Reset();
            // The UI-thread pump starts once a process, on the first root that asks (Main or a test scene): the
            // scene gets it afresh, and what an earlier start left is put back when the scene ends (so the pools).
            s_SavedRoutine = PumpRoutine.GetValue(null);
            s_SavedOwner = PumpOwner.GetValue(null);
            PumpRoutine.SetValue(null, null);
            // The spawn pools are made once a process, with their objects: the scene gets its own.
            s_SavedPools = PoolsInstance.GetValue(null);
            PoolsInstance.SetValue(null, System.Activator.CreateInstance(typeof(GameFramework.Pools), true));
            NSGameData.GameData.Instance.ResetData();
        }

        /// <summary>
        /// The test scene's battle ends as the game ends one (the BattleEnd event: the mode's clean-up), and its
        /// managers (asset, view) and UI pump end with it, as a quit ends them.
        /// </summary>
        internal static void EndScene()
        {
            UIEventSystem.UIEventMgr.Raise(BattleEnums.eBattleStatus.BattleEnd.ToString(), null);
            EndManagers();
            PumpRoutine.SetValue(null, s_SavedRoutine);
            PumpOwner.SetValue(null, s_SavedOwner);
            PoolsInstance.SetValue(null, s_SavedPools);
        }

        [Fact]
        public void ThePveTestScenePlaysTheLevelsWavesToAWin()
        {
            StartScene();
            object settled = null;
            string scene = null;
            int round = 0, monsters = -1;
            bool next = true;
            int[] heroes = null;
            System.Action stop = UIEventSystem.UIEventMgr.Register(BattleEnums.eBattleStatus.Settle.ToString(), (type, status) =>
            {
                settled = status;
                scene = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
                round = BattleInfo.Instance.CurrentRound;
                next = BattleMonsterControl.Instance.HasNextRound();
                monsters = PlayerMgr.Instance.GetMonsterList().Count;
                heroes = PlayerMgr.Instance.GetPlayerList().ConvertAll(u => u.ModelId).ToArray();
            });
            bool engaged = false;
            try
            {
                Player.ScenePlayer.BuildScene("TestBattlePVEData");
                for (int i = 0; i < 6000 && settled == null; i++)
                {
                    FrameLoop.Step();
                    engaged |= AllEngaged();
                }
            }
            finally
            {
                stop();
                EndScene();
            }

            // The copy's battle scene (copy 110000: scene 200101); the two heroes from the role table met the
            // level's first wave (two wolves of monster 200101), fought it under their AI, then the second wave
            // (the wolf king), and the battle settled as a win with both waves dead.
            Assert.Equal("200101", scene);
            Assert.True(engaged);
            Assert.Equal(BattleEnums.eBattleStatus.Win, settled);
            Assert.Equal(2, round);
            Assert.False(next);
            Assert.Equal(0, monsters);
            Assert.Equal(new[] { 1101, 1102 }, heroes);
        }

        // Plot's scene root: nothing in the game adds PlotMain (the prologue scene's root is
        // PrologueSceneMgr, which plays its story through PlotPlayMgr); it is the first root of its own scene,
        // started by class name as the engine starts a scene. It registers the framework's managers, takes the
        // UI pump and reloads the configs; a story then plays from its table in that scene to its end.
        [Fact]
        public void PlotMainStartsItsSceneAndAStoryPlaysInIt()
        {
            StartScene();
            int errors = Debug.ErrorCount;
            GameObject root = null;
            try
            {
                root = Player.ScenePlayer.BuildScene("PlotMain");
                FrameLoop.Step();
                FrameLoop.Step();
                Assert.NotNull(GameFramework.AppFacade.Instance.GetManager<GameFramework.ThreadManager>("ThreadManager"));
                Assert.NotNull(GameFramework.AppFacade.Instance.GetManager<GameFramework.UIManager>("ViewManager"));
                Assert.Same(root.GetComponent<PlotMain>(), ((System.Func<MonoBehaviour>)PumpOwner.GetValue(null))());
                Assert.True(PlotPlayMgr.instance.StartPlay("demo"));
                for (int i = 0; i < 600 && !PlotPlayMgr.instance.IsPlotComplete("demo"); i++) FrameLoop.Step();
                Assert.True(PlotPlayMgr.instance.IsPlotComplete("demo"));
                // The only error logged is the empty-time step's own log line: the config reload ran clean.
                Assert.Equal(errors + 1, Debug.ErrorCount);
            }
            finally
            {
                // The scene ends as a quit ends it: its root (with its NGUI camera) goes with its managers.
                if (root) Object.DestroyImmediate(root);
                EndScene();
            }
        }

        static bool Hit(List<Character> side)
        {
            return side.Exists(u => u && u.fightForceControl != null && u.fightForceControl.Data.curLife < u.fightForceControl.Data.life);
        }

        [Fact]
        public void ThePvpTestSceneFightsTheTwoArmiesUntilOneSideIsWipedOut()
        {
            StartScene();
            object settled = null;
            bool oursHit = false, theirsHit = false;
            int ours = 0, theirs = 0;
            System.Action stop = UIEventSystem.UIEventMgr.Register(BattleEnums.eBattleStatus.Settle.ToString(), (type, status) =>
            {
                settled = status;
                ours = PlayerMgr.Instance.GetPlayerList().FindAll(u => !u.IsDie()).Count;
                theirs = PlayerMgr.Instance.GetMonsterList().FindAll(u => !u.IsDie()).Count;
            });
            try
            {
                Player.ScenePlayer.BuildScene("TestBattlePVPData");
                for (int i = 0; i < 6000 && settled == null; i++)
                {
                    FrameLoop.Step();
                    oursHit |= Hit(PlayerMgr.Instance.GetPlayerList());
                    theirsHit |= Hit(PlayerMgr.Instance.GetMonsterList());
                }
            }
            finally
            {
                stop();
                EndScene();
            }

            // The arena copy (190001, a PVP level) fought our hero 1101 against the enemy army's 1102, both built
            // from the role table, and the fight settled with one side hit until it was wiped out. Rolls decide the
            // side, and a winner may end it untouched (2 fights in 1000 here): only the loser's hits are sure.
            Assert.NotNull(settled);
            Assert.True(settled.Equals(BattleEnums.eBattleStatus.Win) ? theirsHit && ours > 0 && theirs == 0 : oursHit && ours == 0 && theirs > 0);
        }
}
}

namespace Game.Tests
{
    /// <summary>
    /// Embattle in the running game, from the main city: the main view's formation button opens the
    /// lineup editor, a hero's head puts the hero in the formation, and the OK button saves it through
    /// the battle common request; the server stand-in syncs the saved lineup back as the game server does.
    /// </summary>
    [Collection("Game")]
    public class EmbattleGameTests
    {
        static UnityEngine.Transform Find(UnityEngine.Transform root, string name)
        {
            if (root.name == name) return root;
            for (int i = 0; i < root.childCount; i++)
            {
                UnityEngine.Transform found = Find(root.GetChild(i), name);
                if (found != null) return found;
            }
            return null;
        }

        // Embattle: MainViewNew's BtnFormation (MainViewEmbattleLogic.ShowView) shows the main role
        // and the synced hero; clicking the hero's head places it in slot 1, OK sends a BattleCommonReqMsg
        // SavePositionType of the "copy" lineup, and the lineup the server syncs back under the type it was saved with
        // is the one the main city shows once the editor closes (MainCityNew.RefreshHeroes).
        [Fact]
        public void FormationSavesTheChosenHeroAndKeepsTheSyncedLineup()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleBaseData, DataSyn.eSynOpType.UPDATE,
                    "{\"id\":\"r-player1\",\"careerType\":1,\"modeId\":1001,\"level\":10,\"starLevel\":1,\"qualityId\":\"1_1\"}"));
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleBaseData, DataSyn.eSynOpType.UPDATE,
                    "{\"id\":\"h1\",\"modeId\":2001,\"level\":5,\"starLevel\":1,\"qualityId\":\"1_1\"}"));
                foreach (string hero in new[] { "{\"heroId\":\"r-player1\",\"fighting\":1200}", "{\"heroId\":\"h1\",\"fighting\":800}" })
                    s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleAttrData, DataSyn.eSynOpType.UpdateSingle, hero));
                s.StepUntil(() => NSGameData.GameData.Instance.GetHeroByUUId("h1") != null && NSGameData.GameData.GetAttrDatabyDataHolder("h1") != null
                    && NSGameData.GameData.MainRole.GetMagic().getExtendAttr(ItemBag.EItemAttributeType.Magic_Level) == "1");
                s.Socket.SetReply(MsgDef.Command.BATTLE_COMMON_REQ_CMD, req =>
                {
                    BattleCommon.BattleCommonReqMsg save = ProtobufHelper.DeSerialize<BattleCommon.BattleCommonReqMsg>(req.body.serialized_content);
                    s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.EmbattlePosData, DataSyn.eSynOpType.UPDATE_SINGLE,
                        "{\"type\":" + (int)save.positionType + ",\"posInfo\":[{\"key\":\"" + save.recordkey + "\",\"pos\":[{\"id\":\"r-player1\",\"pos\":0},{\"id\":\"h1\",\"pos\":1}]}]}"));
                    return new BattleCommon.BattleCommonRspMsg();
                });

                UnityEngine.Transform main = GameFramework.UIManager.Instance.GetView(ViewID.UI_MainViewNew).transform;
                UICamera.Click(Find(main, "BtnFormation").gameObject);
                s.StepUntil(() => GameFramework.UIManager.Instance.IsOnShowing(ViewID.EmbattleView));
                UnityEngine.Transform view = GameFramework.UIManager.Instance.GetView(ViewID.EmbattleView).transform;
                UILabel power = view.Find("YingXiong/Power/Label").GetComponent<UILabel>();
                Assert.Equal("1200", power.text);
                UICamera.Click(Find(view, "Hero_2001").gameObject);
                Assert.Equal("2000", power.text);
                UICamera.Click(Find(view, "FuncKey").gameObject);
                // The save's sync can be read before the test's record of the request that brought it.
                s.StepUntil(() => NSGameData.GameData.Instance.GetEmbattlePositionInfo((int)BattleCommon.eBattlePositionType.copy, "copy") != null
                    && s.Request<BattleCommon.BattleCommonReqMsg>(MsgDef.Command.BATTLE_COMMON_REQ_CMD) != null);

                BattleCommon.BattleCommonReqMsg sent = s.Request<BattleCommon.BattleCommonReqMsg>(MsgDef.Command.BATTLE_COMMON_REQ_CMD);
                Assert.Equal(BattleCommon.RequestType.SavePositionType, sent.reqType);
                Assert.Equal("copy", sent.recordkey);
                Assert.Equal(new[] { "r-player1:0", "h1:1" }, System.Linq.Enumerable.Select(sent.battleHeroPosition, p => p.heroId + ":" + p.pos));
                Assert.Equal(BattleCommon.eBattlePositionType.copy, sent.positionType);
                Assert.Equal(1, NSGameData.GameData.Instance.GetEmbattlePositionInfo((int)BattleCommon.eBattlePositionType.copy, "copy").GetHeroPosition("h1"));
                s.StepUntil(() => !GameFramework.UIManager.Instance.IsOnShowing(ViewID.EmbattleView)
                    && GameFramework.UIManager.Instance.IsOnShowing(ViewID.UI_MainViewNew));
                Assert.Contains("h1", UnityEngine.Object.FindObjectOfType<MainCityNew>().dicHeroId.Values);
            }
        }
    }

    /// <summary>
    /// Plot in the running game: a story played from its table in the main city by PlotPlayMgr, step by
    /// step through the plot handlers, to its end.
    /// </summary>
    [Collection("Game")]
    public class PlotGameTests
    {
        // Plot: PlotPlayMgr.StartPlay reads plot/demo.json (an EmptyTime step of 0.1 s, then EndPlot),
        // runs the steps' handlers in stepId order, and the EndPlot handler ends the plot: the story is
        // recorded as finished and queued for the server's plot record.
        [Fact]
        public void AStoryPlaysItsStepsFromItsTableAndEnds()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                Assert.True(PlotPlayMgr.instance.StartPlay("demo"));
                Assert.Equal("demo", PlotPlayMgr.instance.CurrentPlot);
                Assert.False(PlotPlayMgr.instance.IsPlotComplete("demo"));
                s.StepUntil(() => PlotPlayMgr.instance.IsPlotComplete("demo"));
                Assert.Null(PlotPlayMgr.instance.CurrentPlot);
                List<PlotView.PlotProgress> record = new List<PlotView.PlotProgress>();
                Assert.True(PlotPlayMgr.instance.SetPlotRecord(record));
                Assert.Contains(record, p => p.PlotID == "demo" && p.Progress == -1);
            }
        }
    }
}

namespace Game.Tests
{
    /// <summary>
    /// What a battle in the running game needs from the process around it, and how a player leaves it.
    /// </summary>
    internal static class BattleRun
    {
        /// <summary>The result view's continue, as a player leaves a battle: the battle ends and the main city loads.</summary>
        public static void Leave(GameSession s)
        {
            MainCityOpenWindow.BackMainSceen(null);
            s.StepUntil(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "MainCitynew" && PlayerMgr.Instance.GetAllUnitList().Count == 0);
        }

        public static UnityEngine.Transform Find(UnityEngine.Transform root, string name)
        {
            if (root.name == name) return root;
            for (int i = 0; i < root.childCount; i++)
            {
                UnityEngine.Transform found = Find(root.GetChild(i), name);
                if (found != null) return found;
            }
            return null;
        }
    }

    /// <summary>
    /// An arena (PVP) battle in the running game, from the main city: the challenge's prepare and start
    /// requests, the battle server's reply with the two armies, the fight under the PVP AI, the result
    /// and the arena's finish request.
    /// </summary>
    [Collection("Game")]
    public class ArenaBattleGameTests
    {
        internal static string Army(string id, int model, int life, params string[] skills)
        {
            string list = "";
            for (int i = 0; i < skills.Length; i++)
                list += (i > 0 ? "," : "") + "{\"id\":\"" + skills[i] + "\",\"ownerId\":\"" + id + "\",\"skillId\":\"" + skills[i] + "\",\"level\":1,\"order\":" + i + ",\"skillRate\":1}";
            return "{\"player\":{\"roleBaseInfo\":{\"id\":\"" + id + "\",\"modeId\":" + model + ",\"level\":1,\"starLevel\":1,\"qualityId\":\"1_1\"},"
                + "\"attrData\":{\"life\":" + life + ",\"energy\":1000,\"physiqueAttack\":300,\"attackSpeed\":1000},\"position\":0,\"skillList\":[" + list + "]},\"heroList\":[],"
                + "\"armyMagic\":{\"id\":\"m-" + id + "\",\"modelId\":602001,\"level\":1}}";
        }

        // PVP: the enemy item's challenge (ArenaMgr.ReqMsgArenaFightPrepare) shows the attack lineup;
        // its start button sends Arena_Type_Start_Attack, then asks the battle server for arena copy 190001,
        // whose reply carries our army (1101) and the enemy's (1102) as the game's army JSON; the battle
        // loads scene 200101 in PVP mode, spawns both armies from those strings, and the two fight under
        // the PVP AI until the enemy falls. The arena result (level type 21) sends the copy's result and the
        // arena's finish (Arena_Type_End_Attack on command 117, with the win and both sides' hurt values),
        // and shows the result view.
        [Fact]
        public void ArenaChallengeFightsTheServersTwoArmiesAndSendsTheFinish()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleAttrData, DataSyn.eSynOpType.UpdateSingle, "{\"heroId\":\"r-player1\",\"fighting\":1200}"));
                s.StepUntil(() => NSGameData.GameData.GetAttrDatabyDataHolder("r-player1") != null && NSGameData.GameData.MainRole.GetMagic() != null);
                ArenaService.MsgArenaResponse prepare = new ArenaService.MsgArenaResponse();
                prepare.arenaData = new ArenaService.ArenaData { userId = "enemy1" };
                s.Reply(MsgDef.Command.PVP_BATTLE_ARENA, prepare);
                // The arena's command (117) starts the attack and, as the lineup closes, saves it as the defence team.
                s.Reply(MsgDef.Command.REQ_ARENA, new ArenaService.MsgArenaResponse { arenaResultType = ArenaService.eArenaResultType.ARENA_SUCCESS,
                    arenaData = new ArenaService.ArenaData { userId = "r-player1" } });
                BattleServer.BattleServerResponse armies = new BattleServer.BattleServerResponse { resultType = BattleServer.EBattleServerResultType.Success };
                armies.myArmyInfo.Add(Army("r-player1", 1101, 1000, "100101_1", "100102_1"));
                armies.enemyArmyInfo.Add(Army("enemy1", 1102, 800, "100201_1"));
                s.Reply(MsgDef.Command.BATTLE_SVR_REQ, armies);
                s.Reply(MsgDef.Command.Copy_Result_REQ, new CopyService.MsgCopyResponse { eResultType = CopyService.EResultType.BATTLE_CLEAR,
                    tagBattleClearingResult = new CopyService.TagBattleClearingResult() });
                object settled = null;
                bool theirsHit = false;
                System.Action stop = UIEventSystem.UIEventMgr.Register(BattleEnums.eBattleStatus.Settle.ToString(), (type, status) => settled = status);
                try
                {
                    ArenaMgr.instance.ReqMsgArenaFightPrepare("enemy1", null);
                    s.StepUntil(() => GameFramework.UIManager.Instance.IsOnShowing(ViewID.EmbattleView));
                    UICamera.Click(BattleRun.Find(GameFramework.UIManager.Instance.GetView(ViewID.EmbattleView).transform, "FuncKey").gameObject);
                    s.StepUntil(() => PlayerMgr.Instance.GetPlayerList().Count > 0 && PlayerMgr.Instance.GetMonsterList().Count > 0);

                    Assert.Equal("200101", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
                    Assert.Equal(eBattleMode.PVP, BattleInfo.Instance.battleMode);
                    Assert.Equal(new[] { 1101 }, PlayerMgr.Instance.GetPlayerList().ConvertAll(u => u.ModelId).ToArray());
                    Assert.Equal(new[] { 1102 }, PlayerMgr.Instance.GetMonsterList().ConvertAll(u => u.ModelId).ToArray());
                    Character theirs = PlayerMgr.Instance.GetMonsterList()[0];
                    Assert.Equal(800, theirs.fightForceControl.Data.life);
                    Assert.Equal(190001, s.Request<BattleServer.BattleServerRequest>(MsgDef.Command.BATTLE_SVR_REQ).paraForCopy.copyId);
                    Assert.Equal("enemy1", s.Request<BattleServer.BattleServerRequest>(MsgDef.Command.BATTLE_SVR_REQ).paraForCopy.enemyUserId);

                    s.StepUntil(() =>
                    {
                        theirsHit |= theirs.fightForceControl.Data.curLife < 800;
                        return settled != null;
                    }, 120, true, false);
                    s.StepUntil(() => GameFramework.UIManager.Instance.IsOnShowing(ViewID.BattleResultView));
                }
                finally
                {
                    stop();
                }

                Assert.True(theirsHit);
                Assert.Equal(BattleEnums.eBattleStatus.Win, settled);
                Assert.Equal(0, PlayerMgr.Instance.GetMonsterList().FindAll(u => !u.IsDie()).Count);
                // The finish goes out after the result, whose reply opens the result view; the stand-in reads it on its own thread.
                s.StepUntil(() => s.Requests<ArenaService.MsgArenaRequest>(MsgDef.Command.REQ_ARENA).Exists(q => q.arenaType == ArenaService.eArenaType.ARENA_FIGHT_FINISH));
                ArenaService.MsgArenaRequest finish = s.Request<ArenaService.MsgArenaRequest>(MsgDef.Command.REQ_ARENA);
                Assert.Equal(ArenaService.eArenaType.ARENA_FIGHT_FINISH, finish.arenaType);
                Assert.Equal("enemy1", finish.userId);
                Assert.Equal(1, finish.win);
                // Both sides' hurt values, by the roles' template ids (model and star): the enemy's is dead.
                Assert.Equal(new[] { "1101_1:False", "1102_1:True" }, System.Linq.Enumerable.ToArray(System.Linq.Enumerable.OrderBy(
                    finish.hurtValue.ConvertAll(h => h.heroId + ":" + h.isDead), h => h)));
                CopyService.MsgCopyRequest result = s.Request<CopyService.MsgCopyRequest>(MsgDef.Command.Copy_Result_REQ);
                Assert.Equal(190001, result.tagBattleData.levelId);
                Assert.Equal(CopyService.EBattleStatus.WIN, result.tagBattleData.battleStatus);
                BattleRun.Leave(s);
            }
        }
    }
}

namespace Game.Tests
{
    /// <summary>
    /// A PVE battle in the running game, from a copy stage's challenge: the copy battle request, the
    /// battle server request whose reply carries our army, the battle scene, the fight under the AI,
    /// and the battle result request.
    /// </summary>
    [Collection("Game")]
    public class PveBattleGameTests
    {
        static UnityEngine.Transform Find(UnityEngine.Transform root, string name)
        {
            if (root.name == name) return root;
            for (int i = 0; i < root.childCount; i++)
            {
                UnityEngine.Transform found = Find(root.GetChild(i), name);
                if (found != null) return found;
            }
            return null;
        }

        // A hero of our army as the battle server sends it: base data, attribute totals and its skills.
        internal static string Hero(string id, int modeId, int attack, params string[] skills)
        {
            string skillList = string.Join(",", System.Array.ConvertAll(skills, k => "{\"id\":\"" + k + "\",\"ownerId\":\"" + id
                + "\",\"skillId\":\"" + k + "\",\"level\":1,\"order\":" + System.Array.IndexOf(skills, k) + ",\"skillRate\":1,\"skillListeners\":[]}"));
            return "{\"roleBaseInfo\":{\"id\":\"" + id + "\",\"modeId\":" + modeId + ",\"careerType\":1,\"level\":10,\"starLevel\":1,\"qualityId\":\"1_1\"},"
                + "\"attrData\":{\"life\":1000,\"energy\":1000,\"attackSpeed\":1000,\"attackEnergy\":50,\"struckEnergy\":20,\"physiqueAttack\":" + attack + ",\"spiritAttack\":" + attack + ",\"physiqueDef\":20,\"spiritDef\":20},"
                + "\"skillList\":[" + skillList + "],\"positionOffset\":{\"x\":0,\"y\":0,\"z\":0}}";
        }

        // Stage 1-1's (or the chapter's given stage's) challenge from the main view's battle button, answered with the battle's start,
        // the battle server's reply carrying our army and the result's clearing; runs until the battle scene loads.
        internal static void ChallengeStage(GameSession s, string ourArmy, int stage = 0)
        {
            s.Reply(MsgDef.Command.COPY, new CopyService.MsgCopyResponse { eResultType = CopyService.EResultType.COPY_BATTLE_SUCCESS });
            var army = new BattleServer.BattleServerResponse { resultType = BattleServer.EBattleServerResultType.Success };
            army.myArmyInfo.Add(ourArmy);
            s.Reply(MsgDef.Command.BATTLE_SVR_REQ, army);
            s.Reply(MsgDef.Command.Copy_Result_REQ, new CopyService.MsgCopyResponse { eResultType = CopyService.EResultType.BATTLE_CLEAR,
                tagBattleClearingResult = new CopyService.TagBattleClearingResult() });
            UICamera.Click(ModesTests.OpenFirstStage(s, stage).transform.Find("EnterMercConfig").gameObject);
            s.StepUntil(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "200101");
        }

        // PVE: stage 1-1's challenge (COPY_BATTLE) is answered with the battle's start; the battle
        // server request's reply carries our army (heroes 1101 and 1102) as ArmyInfo JSON; the battle scene
        // 200101 loads, the level's opening plot (its storyLevel names one at point 0) plays, the heroes
        // fight the level's wave (two wolves, battle.csv 10101_1) under their AI, and the win is sent as
        // the copy's battle result.
        [Fact]
        public void CopyStageChallengePlaysTheBattleAndSendsItsResult()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleGameData, DataSyn.eSynOpType.SynOp_Update,
                    "{\"userId\":\"r-player1\",\"power\":30}"));
                // The two heroes as the role's data holds them (the win view's rows read them), h1 a level up since the fight began.
                foreach (string hero in new[] { "{\"id\":\"h1\",\"modeId\":1101,\"level\":11,\"curExp\":40,\"starLevel\":1,\"qualityId\":\"1_1\"}",
                    "{\"id\":\"h2\",\"modeId\":1102,\"level\":10,\"curExp\":0,\"starLevel\":1,\"qualityId\":\"1_1\"}" })
                    s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleBaseData, DataSyn.eSynOpType.UPDATE, hero));
                s.StepUntil(() => NSGameData.GameData.MainRole.Power == 30 && NSGameData.GameData.Instance.GetHeroByUUId("h2") != null);
                object settled = null;
                int monsters = 0;
                int[] heroes = null;
                bool plotInBattle = false;
                System.Action stop = UIEventSystem.UIEventMgr.Register(BattleEnums.eBattleStatus.Settle.ToString(), (type, status) => settled = status);
                try
                {
                    ChallengeStage(s, "{\"heroList\":[" + Hero("h1", 1101, 300, "100101_1", "100102_1") + "," + Hero("h2", 1102, 200, "100201_1") + "]}");
                    Assert.Equal(10101, battle.BattleInfo.Instance.CopyID);
                    Assert.False(PlotPlayMgr.instance.IsPlotComplete("10101_0"));
                    s.StepUntil(() =>
                    {
                        plotInBattle |= PlotPlayMgr.instance.CurrentPlot == "10101_0";
                        monsters = System.Math.Max(monsters, battle.PlayerMgr.Instance.GetMonsterList().Count);
                        if (heroes == null && battle.PlayerMgr.Instance.GetPlayerList().Count > 0)
                            heroes = battle.PlayerMgr.Instance.GetPlayerList().ConvertAll(u => u.ModelId).ToArray();
                        return settled != null;
                    }, 120);
                    s.StepUntil(() => s.Count(MsgDef.Command.Copy_Result_REQ) == 1);
                }
                finally
                {
                    stop();
                }

                // The level names a strong plot at its start ("1,0": point 0, plot 10101_0): it played in the battle, to its end.
                Assert.True(plotInBattle);
                Assert.True(PlotPlayMgr.instance.IsPlotComplete("10101_0"));
                Assert.Equal(BattleEnums.eBattleStatus.Win, settled);
                Assert.Equal(new[] { 1101, 1102 }, heroes);
                Assert.Equal(2, monsters);
                CopyService.MsgCopyRequest result = s.Request<CopyService.MsgCopyRequest>(MsgDef.Command.Copy_Result_REQ);
                Assert.Equal(CopyService.ERequestType.BATTLE_CLEARING, result.requestType);
                Assert.Equal(10101, result.tagBattleData.levelId);
                Assert.Equal(CopyService.EBattleStatus.WIN, result.tagBattleData.battleStatus);
                Assert.Equal(new[] { "h1", "h2" }, result.tagBattleData.heroId);
                // The win view lists a progress row for each hero who fought: its level now, and h1's level-up glow.
                s.StepUntil(() => GameFramework.UIManager.Instance.IsOnShowing(ViewID.BattleResultView));
                UnityEngine.Transform rows = GameFramework.UIManager.Instance.GetView(ViewID.BattleResultView).transform.Find("Win/HeroList");
                Assert.Equal(new[] { "11:True", "10:False" }, System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(System.Linq.Enumerable.Range(0, rows.childCount),
                    i => rows.GetChild(i).Find("Level").GetComponent<UILabel>().text + ":" + rows.GetChild(i).Find("fx_Hero_ExpItem_LevelUp").gameObject.activeSelf)));
                BattleRun.Leave(s);
            }
        }

        // The main role fighting stage 1-1 alone (the army's player, one life point, one attack point): the battle finds it as the main
        // role (PlayerMgr.GetMainPlayer) and the bottom bar shows its head; the wolves kill it, and its death greys its
        // icon and empties its health and energy bars; the fight is lost.
        [Fact]
        public void TheMainRolesDeathInACopyFightGreysItsIconAndEmptiesItsBars()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleGameData, DataSyn.eSynOpType.SynOp_Update,
                    "{\"userId\":\"r-player1\",\"power\":30}"));
                s.StepUntil(() => NSGameData.GameData.MainRole.Power == 30);
                object settled = null;
                System.Action stop = UIEventSystem.UIEventMgr.Register(BattleEnums.eBattleStatus.Settle.ToString(), (type, status) => settled = status);
                try
                {
                    // An attack of 1: with the army's 300 it killed both wolves before their first blow in 8 fights of 160.
                    ChallengeStage(s, ArenaBattleGameTests.Army("r-player1", 1101, 1, "100101_1").Replace("\"physiqueAttack\":300", "\"physiqueAttack\":1"));
                    Character main = null;
                    s.StepUntil(() => (main = PlayerMgr.Instance.GetMainPlayer()) != null && GameFramework.UIManager.Instance.IsOnShowing(ViewID.BattleNormalView));
                    Assert.Equal("r-player1", main.UUID);
                    UnityEngine.Transform head = Find(GameFramework.UIManager.Instance.GetView(ViewID.BattleNormalView).transform, "PlayerIconLayer").Find("Head");
                    Assert.True(head.gameObject.activeInHierarchy);
                    s.StepUntil(() => settled != null, 120, true, false);
                    Assert.True(main.IsDie());
                    Assert.Equal(UnityEngine.Color.magenta, head.Find("frontLayer/MainIcon").GetComponent<UITexture>().color);
                    Assert.Equal(0f, head.Find("frontLayer/blood").GetComponent<UISlider>().value);
                    Assert.Equal(0f, head.Find("frontLayer/anger").GetComponent<UISlider>().value);
                }
                finally
                {
                    stop();
                }
                Assert.Equal(BattleEnums.eBattleStatus.Lose, settled);
                BattleRun.Leave(s);
            }
        }

        // The carried Sword (magic.csv 602001) in stage 1-1, beside a main role too weak to hurt the wolves: its bar starts at the
        // Sword's initial energy and fills by itself, per second in battle, well inside the fight's 90 s; the full bar lights the
        // magic button, whose click casts the Sword's level-1 skill (9001_1): the bar drops, the glow goes out and the wolves lose about 300 life.
        [Fact]
        public void TheMagicBarFillsInAStageFightAndTheMagicButtonCastsOnTheWolves()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleGameData, DataSyn.eSynOpType.SynOp_Update,
                    "{\"userId\":\"r-player1\",\"power\":30}"));
                s.StepUntil(() => NSGameData.GameData.MainRole.Power == 30);
                object settled = null;
                System.Action stop = UIEventSystem.UIEventMgr.Register(BattleEnums.eBattleStatus.Settle.ToString(), (type, status) => settled = status);
                try
                {
                    ChallengeStage(s, ArenaBattleGameTests.Army("r-player1", 1001, 100000, "100101_1").Replace("\"physiqueAttack\":300", "\"physiqueAttack\":1"));
                    Character main = null;
                    s.StepUntil(() => (main = PlayerMgr.Instance.GetMainPlayer()) != null && GameFramework.UIManager.Instance.IsOnShowing(ViewID.BattleNormalView));
                    Assert.Equal(0.2f, main.fightForceControl.Data.MagicPercent);
                    Assert.Equal("9001_1", main.skillControl.GetSkillWithType(SkillType.MagicSkill).SkillId);
                    UnityEngine.Transform magic = Find(GameFramework.UIManager.Instance.GetView(ViewID.BattleNormalView).transform, "PlayerIconLayer").Find("Magic");
                    s.StepUntil(() => magic.Find("MagicButton/fx_energy").gameObject.activeSelf, 60, true, false);
                    Assert.Equal(1f, main.fightForceControl.Data.MagicPercent);
                    Assert.Equal(1f, magic.Find("bg/Highlight").GetComponent<UISprite>().fillAmount);
                    Assert.True(UIBattleMgr.instance.GetRestTime() > 60);
                    System.Collections.Generic.List<Character> wolves = PlayerMgr.Instance.GetMonsterList();
                    System.Func<long> wolvesLife = () => wolves[0].fightForceControl.Data.curLife + wolves[1].fightForceControl.Data.curLife;
                    Assert.Equal(600, wolvesLife());

                    Assert.True(UICamera.Click(magic.Find("MagicButton").gameObject));
                    s.StepUntil(() => main.fightForceControl.Data.MagicPercent < 1f, 30, true, false);
                    Assert.False(magic.Find("MagicButton/fx_energy").gameObject.activeSelf);
                    // The main role's blows of attack 1 take no whole life point; the cast takes about 300.
                    s.StepUntil(() => wolvesLife() < 400, 30, true, false);
                    // The cast's effect (900101) has its magic row, a strike, as MagicMgr.DoMagic looks it up.
                    Assert.Equal((int)eMagicType.Strike, MagicConfigMgr.Instance.GetById(main.skillControl.GetSkillWithType(SkillType.MagicSkill).GetEffectCfg().Id.ToString()).magicType);
                    s.StepUntil(() => settled != null, 120, true, false);
                }
                finally
                {
                    stop();
                }
                BattleRun.Leave(s);
            }
        }

        // Two heroes in the shared battle-start skill state at once (their AI casts it as the fight starts): the first
        // one's exit takes off only its own release status (which keeps the enemy AI off a hero casting it), not the other's.
        [Fact]
        public void OneHerosStartSkillEndingLeavesTheOthersReleaseStatus()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                var heroes = new Character[2];
                for (int i = 0; i < 2; i++)
                {
                    // A unit as BaseUnitCreator builds it: its model child, its Animator, InitData.
                    var root = new GameObject("hero");
                    new GameObject("1101").transform.parent = root.transform;
                    root.AddComponent<Animator>();
                    heroes[i] = root.AddComponent<Character>();
                    heroes[i].ModelId = 1101;
                    heroes[i].InitData();
                    heroes[i].skillControl.GetSkillBox().AddStart(new SkillCfgWraper(new CONFIG_battle.skillEffect(null, null, 0f, 0f, 0, 2f)));
                    StateBattleStartSkill.Instance.Enter(heroes[i].animatorControl);
                }
                StateBattleStartSkill.Instance.Exit(heroes[0].animatorControl);
                Assert.False(heroes[0].statusControl.IsContainStatus(RoleStatusEnum.RELEASE_START_SKILL));
                Assert.True(heroes[1].statusControl.IsContainStatus(RoleStatusEnum.RELEASE_START_SKILL));
                StateBattleStartSkill.Instance.Exit(heroes[1].animatorControl);
            }
        }

        // The fight's speed button (the battle view's RateBg) in stage 1-1: x2 plays the fight at time scale 2 (battleratecfg row 2),
        // x3 at 3; a third click is back at x1, the rate the role keeps for its next fight.
        [Fact]
        public void TheSpeedButtonSetsTheFightsTimeScale()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleGameData, DataSyn.eSynOpType.SynOp_Update,
                    "{\"userId\":\"r-player1\",\"power\":30}"));
                s.StepUntil(() => NSGameData.GameData.MainRole.Power == 30);
                ChallengeStage(s, ArenaBattleGameTests.Army("r-player1", 1101, 100000, "100101_1"));
                s.StepUntil(() => GameFramework.UIManager.Instance.IsOnShowing(ViewID.BattleNormalView));
                UnityEngine.Transform rate = Find(GameFramework.UIManager.Instance.GetView(ViewID.BattleNormalView).transform, "RateBg");
                Assert.True(UICamera.Click(rate.gameObject));
                Assert.Equal("X2", rate.Find("Rate").GetComponent<UILabel>().text);
                Assert.Equal(2f, UnityEngine.Time.timeScale);
                UICamera.Click(rate.gameObject);
                Assert.Equal(3f, UnityEngine.Time.timeScale);
                UICamera.Click(rate.gameObject);
                Assert.Equal(1f, UnityEngine.Time.timeScale);
                BattleRun.Leave(s);
            }
        }

        // The main role (model 1001, row 1001_1) beside the summoned Archer (model 2002) in stage 1-1: each has its clips
        // (charatorclips.json), so each attacks the wolves that come at them and hits them; the main role's model carries its
        // bind points, so its health bar is made over its head.
        [Fact]
        public void TheMainRoleAndTheSummonedArcherEachReachTheWolvesAndHitThem()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleGameData, DataSyn.eSynOpType.SynOp_Update,
                    "{\"userId\":\"r-player1\",\"power\":30}"));
                s.StepUntil(() => NSGameData.GameData.MainRole.Power == 30);
                object settled = null;
                System.Action stop = UIEventSystem.UIEventMgr.Register(BattleEnums.eBattleStatus.Settle.ToString(), (type, status) => settled = status);
                try
                {
                    ChallengeStage(s, ArenaBattleGameTests.Army("r-player1", 1001, 1000, "100101_1").Replace("\"heroList\":[]",
                        "\"heroList\":[" + Hero("h1", 2002, 200, "100201_1") + "]"));
                    Character main = null, archer = null;
                    s.StepUntil(() => (main = PlayerMgr.Instance.GetMainPlayer()) != null
                        && (archer = PlayerMgr.Instance.GetPlayerList().Find(u => u.ModelId == 2002)) != null);
                    s.StepUntil(() => settled != null, 120, true, false);
                    Assert.True(main.m_DamageValue > 0);
                    Assert.True(archer.m_DamageValue > 0);
                    Assert.NotNull(main.m_UIUnit);
                }
                finally
                {
                    stop();
                }
                BattleRun.Leave(s);
            }
        }

        // Stage 1-1's wolf (monster 200101) as a wave spawns it, from a monster row naming AI group 7, whose one rule
        // (monsterAI.csv 701: life below 40%, fire the ultimate) is the wolf's: at a tenth of its life the rule fires
        // the ultimate, whose 2 s then hold its common cooldown.
        [Fact]
        public void AWaveMonsterTakesTheRulesOfItsRowsAiGroup()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                Monster wolf = ICfgHelper<MonsterHelper, Monster>.instance.GetCfg("200101");
                var names = new List<string> { "key", "Remarks" };
                var values = new List<string> { wolf.Id, wolf.name };
                foreach (System.Reflection.FieldInfo f in typeof(Monster).GetFields())
                {
                    names.Add(f.Name);
                    values.Add(f.Name == "AIGroupId" ? "7" : System.Convert.ToString(f.GetValue(wolf)).Replace(",", "/comma"));
                }
                Monster row = BeanCopyUtil.FromCsvString<Monster>(names, string.Join(",", values));
                Character monster = MonsterCreator.Instance.CreateMonster(new BattleMonsterData(row.Id, 0, 0, row));
                try
                {
                    monster.skillControl.GetSkillBox().AddUnique(new SkillCfgWraper(new CONFIG_battle.skillEffect(null, null, 0f, 0f, 0, 2f)));
                    monster.fightForceControl.Data.curLife = monster.fightForceControl.Data.life / 10;
                    var rules = (EventTriggerAgent)typeof(AutoAttackAgent).GetField("m_eventTriggerAgent", System.Reflection.BindingFlags.NonPublic
                        | System.Reflection.BindingFlags.Instance).GetValue(AutoAttackAgentPool.Instance.m_agentPool[monster]);
                    rules.UpdateCD(1.5f);
                    Assert.Equal(Behave.Runtime.BehaveResult.Success, rules.Tick());
                    Assert.Equal(2f, rules.eventTime);
                }
                finally
                {
                    AutoAttackAgentPool.Instance.Remove(monster);
                    UnityEngine.Object.DestroyImmediate(monster.gameObject);
                }
            }
        }
    }
}
