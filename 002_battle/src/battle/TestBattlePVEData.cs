/*
 * Builds and starts a stand-alone PVE demo battle from values set on this component. Awake sets
 * the frame rate, keeps the screen awake, registers the asset and UI managers and launches the
 * framework. Start registers UI-thread access, reloads all configs and calls Init only when that
 * reload finishes. Init reads the copy config for MapId, builds the main unit and up to four
 * heroes with hand-set FightForce stats, and adds them to team 0. It then sets the battle data and
 * enters the level in demo mode.
 */
namespace battle
{
    using UnityEngine;
    using System.Collections.Generic;
    using CONFIG_role;

    public class TestBattlePVEData : MySingleton<TestBattlePVEData>
    {
        /// <summary>
        /// Zero or negative skips the main unit entirely; otherwise it is looked up as a model id
        /// at star 1.
        /// </summary>
        public int MainUnitID;

        public int MainUnitAttack = 300;

        public int MainUnitLife = 1000;

        /// <summary>
        /// Zero or less means no magic item; otherwise one is created at MagicLevel for the main
        /// unit and another is shared by all heroes.
        /// </summary>
        public int MagicID;

        public int MagicLevel = 2;

        public int MainUnitEnergy = 0;

        /// <summary>
        /// Only the first four entries are read, and non-positive ids are skipped while still using
        /// up their slot index.
        /// </summary>
        public List<int> HeroUnitIDList;

        public int HeroUnitAttack = 200;

        public int HeroUnitLife = 20;

        public int HeroUnitEnergy = 0;

        public List<FightForce> FightForceList;

        public bool ForceIdleEnemy = false;

        /// <summary>
        /// When positive, ChangeCdTime is called with this value on every auto skill of each
        /// created unit; zero or less leaves cooldowns as configured.
        /// </summary>
        public float AutoSkillReduceCd = 5.0f;

        /// <summary>
        /// Copy config id; its levelID is the level that EnterBattle opens.
        /// </summary>
        public int MapId = 110000;

        protected override void Awake()
        {
            base.Awake();

            Application.targetFrameRate = 30;
            Screen.sleepTimeout = SleepTimeout.NeverSleep;

            // Both managers are registered before Launch, so they exist when the framework starts.
            GameFramework.AppFacade.Instance.AddManager<AssetManager>("AssetManager");
            GameFramework.AppFacade.Instance.AddManager<GameFramework.UIManager>("ViewManager");
            GameFramework.AppFacade.Instance.Launch();
        }

        void Start()
        {
            // The lambda hands this component to the UI-thread event manager.
            MultiTasks.UIThreadEventMgr.InitInUIThread(() => { return this; });
            // Init runs inside the reload callback, so the config helpers it queries are loaded by
            // then.
            ConfigMgr.instance.ReLoadAll(() =>
            {
                instance.Init();
            });
        }

        public void Init()
        {
            var copyCfg = CopyCfgHelper.Instance.GetCopyCfg(MapId);

            CreatePlayer();
            CreateHeros();

            BattleDataMgr.Instance.SetBattleItem(new List<string>());
            BattleDataMgr.Instance.SetBattleData(copyCfg);
            BattleInfo.Instance.PlotDesc = "0,0";
            BattleInfo.Instance.battleMode = eBattleMode.PVE_DEMO_TEST;
            BattleInfo.Instance.NoNeedShowBattleResult = true;
            // Runs last, after the team is filled, the battle data is set and the demo flags are
            // on.
            BattleDataMgr.Instance.EnterBattle(copyCfg.levelID, GameFramework.GameSceneType.MainCity);
        }

        void CreatePlayer()
        {
            if (MainUnitID <= 0)
            {
                return;
            }
            tagMagicData magic = null;
            if (MagicID > 0)
            {
                magic = tagMagicData.CreateMagicItem(MagicID, MagicLevel, ItemBag.EItemAttributeType.Magic);
            }
            RoleCfg cfg = RoleCfgHelper.instance.GetByModelIdAndStar(MainUnitID, 1);
            // true with slot 0 marks the main unit; heroes pass false and slots starting at 1.
            var battleData = new BattleRoleData(cfg, true, 0, CreatePlayerFightForce(cfg), magic);
            CONFIG_battle.skillEffect skillEffect = null;
            if (magic != null)
            {
                skillEffect = SkillEffectCfgMgr.Instance.GetById(magic.m_sMaigcSkillId);
            }
            // A null player skips the cooldown change, but its battle data is still added to the
            // team.
            var player = PlayerCreator.Instance.create(battleData, skillEffect, true);

            if (player != null && AutoSkillReduceCd > 0.0f)
            {
                var skills = player.skillControl.GetSkillsWithType(SkillType.AutoSkill);
                for (int i = 0; i < skills.Count; i++)
                {
                    var skill = skills[i];
                    skill.ChangeCdTime(AutoSkillReduceCd);
                }
            }

            BattleRoleControl.Instance.AddRoleDataToOurTeam(0, battleData);
        }

        void CreateHeros()
        {
            tagMagicData magic = null;
            if (MagicID > 0)
            {
                magic = tagMagicData.CreateMagicItem(MagicID, MagicLevel, ItemBag.EItemAttributeType.Magic);
            }

            int heroCount = HeroUnitIDList.Count;
            // For example, a list of six ids gives heroCount 4.
            heroCount = heroCount > 4 ? 4 : heroCount;
            for (int i = 0; i < heroCount; i++)
            {
                if (HeroUnitIDList[i] <= 0)
                {
                    continue;
                }
                RoleCfg cfg = RoleCfgHelper.instance.GetByModelId(HeroUnitIDList[i].ToString());
                // Ids [5, 0, 7] create heroes in slots 1 and 3, leaving slot 2 empty.
                var battleData = new BattleRoleData(cfg, false, i + 1, CreateHeroFightForce(cfg), magic);
                var hero = HeroCreator.Instance.create(battleData);

                if (hero != null && AutoSkillReduceCd > 0.0f)
                {
                    var skills = hero.skillControl.GetSkillsWithType(SkillType.AutoSkill);
                    for (int j = 0; j < skills.Count; j++)
                    {
                        var skill = skills[j];
                        skill.ChangeCdTime(AutoSkillReduceCd);
                    }
                }

                BattleRoleControl.Instance.AddRoleDataToOurTeam(0, battleData);
            }
        }

        FightForce CreatePlayerFightForce(RoleCfg roleCfg)
        {
            FightForce fightForce = FightForceFactory.CreateRoleFightForce(roleCfg);
            fightForce.level = 1;
            fightForce.attackEnergy = 50;
            // attackType 0 puts MainUnitAttack into physiqueAttack and 1 puts it into
            // spiritAttack; any other value leaves both at zero.
            fightForce.physiqueAttack = roleCfg.attackType == 0 ? MainUnitAttack : 0;
            fightForce.spiritAttack = roleCfg.attackType == 1 ? MainUnitAttack : 0;
            fightForce.energyReceive = 240;
            fightForce.energyTrans = 50;
            // life and curLife get the same value, so the unit starts at full health.
            fightForce.life = fightForce.curLife = MainUnitLife;
            fightForce.curEnergy = MainUnitEnergy;
            fightForce.energy = 1000;
            fightForce.starLevel = 4;
            fightForce.struckEnergy = 20;

            return fightForce;
        }

        FightForce CreateHeroFightForce(RoleCfg roleCfg)
        {
            FightForce fightForce = FightForceFactory.CreateRoleFightForce(roleCfg);
            fightForce.level = 1;
            // Heroes get more attackEnergy and struckEnergy than the main unit, plus a fixed
            // critical value.
            fightForce.attackEnergy = 500;
            fightForce.physiqueAttack = roleCfg.attackType == 0 ? HeroUnitAttack : 0;
            fightForce.spiritAttack = roleCfg.attackType == 1 ? HeroUnitAttack : 0;
            fightForce.critical = 900;
            fightForce.energyReceive = 240;
            fightForce.energyTrans = 50;
            fightForce.life = fightForce.curLife = HeroUnitLife;
            fightForce.curEnergy = HeroUnitEnergy;
            fightForce.energy = 1000;
            fightForce.starLevel = 4;
            fightForce.struckEnergy = 100;

            return fightForce;
        }

        public void InitTestEnemy()
        {
            List<Character> allEnemies = PlayerMgr.Instance.GetMonsterList();
            for (int i = 0; i < allEnemies.Count; i++)
            {
                Character enemy = allEnemies[i];
            }
        }
    }
}
