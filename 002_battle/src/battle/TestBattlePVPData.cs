/*
 * Sets up a test arena battle from inspector-set values. Awake fixes frame rate and screen sleep,
 * registers asset and UI managers and launches the app facade; Start reloads all config with Init
 * as the callback. Init fetches the arena copy config, builds our team and the enemy team (a
 * leader at slot 0 and up to four heroes at slots 1 to 4), each with a FightForce filled from
 * these fields, then sets battle data and enters the battle.
 */
using System.Collections.Generic;
using GameFramework;
using UnityEngine;

namespace battle
{
    // PVP 测试入口
    public class TestBattlePVPData : MySingleton<TestBattlePVPData>
    {
        /// <summary>
        /// Player side: a PlayerID of zero or less skips the leader, and PlayerHeroIDList is read
        /// by index alongside PlayerHeroCareerList.
        /// </summary>
        public int PlayerID;
        public int PlayerMagicID;
        public int PlayerHP;
        public int PlayerSP;
        public int PlayerAttack;
        public List<int> PlayerHeroIDList;
        public List<eCareerType> PlayerHeroCareerList;
        public int PlayerHeroAttack;
        public int PlayerHeroHP;
        public int PlayerHeroSP;
        public eCareerType PlayerCareer = eCareerType.SwordsMan;
        public float AutoSkillReduceCd = 5f;


        /// <summary>
        /// Enemy side mirrors the player fields and feeds CreateEnemyPlayer, CreateEnemys and the
        /// enemy FightForce builders.
        /// </summary>
        public int EnemyID;
        public int EnemyMagicID;
        public int EnemyHP;
        public int EnemySP;
        public int EnemyAttack;
        public List<int> EnemyHeroIDList;
        public List<eCareerType> EnemyHeroCareerList;
        public int EnemyHeroAttack;
        public int EnemyHeroHP;
        public int EnemyHeroSP;
        public eCareerType EnemyCareer = eCareerType.SwordsMan;


        protected override void Awake()
        {
            base.Awake();
            Application.targetFrameRate = 30;

            // Keeps the screen from dimming during the test.
            Screen.sleepTimeout = SleepTimeout.NeverSleep;

            // Both managers are registered before Launch is called.
            AppFacade.Instance.AddManager<AssetManager>("AssetManager");
            AppFacade.Instance.AddManager<UIManager>("ViewManager");

            AppFacade.Instance.Launch();
        }
        void Start()
        {
            // The UI-thread event manager is set up first, and Init is passed to ReLoadAll as its
            // callback rather than called directly.
            MultiTasks.UIThreadEventMgr.InitInUIThread(() => this);
            ConfigMgr.instance.ReLoadAll(()=> MySingleton<TestBattlePVPData>.instance.Init());
        }

        public void Init()
        {
            // The same copy config supplies both the battle data and the level ID used to enter
            // the battle.
            var copyInfo = CopyCfgHelper.Instance.GetCopyCfg(CopyCfgHelper.ARENA);

            // Our team is filled before the enemy team, both through BattleRoleControl.
            InitTestPlayerUnits();
            InitTestEnemyUnits();

            // An empty item list is passed, so no battle items are set.
            BattleDataMgr.Instance.SetBattleItem(new List<string>());
            BattleDataMgr.Instance.SetBattleData(copyInfo, 0);
            BattleInfo.Instance.PlotDesc = "0,0";
            BattleInfo.Instance.NoNeedShowBattleResult = true;
            BattleDataMgr.Instance.EnterBattle(copyInfo.levelID, GameSceneType.MainCity);
        }

        private void InitTestPlayerUnits()
        {
            CreatePlayer();
            CreateHeros();
        }

        private void InitTestEnemyUnits()
        {
            CreateEnemyPlayer();
            CreateEnemys();
        }

        private void CreatePlayer()
        {
            if (PlayerID <= 0)
                return;

            tagMagicData magicItem = null;
            if (PlayerMagicID > 0)
                magicItem = tagMagicData.CreateMagicItem(PlayerMagicID, (int)e_item_subType.EST_MagicShield, ItemBag.EItemAttributeType.Excellent);

            // The leader is looked up by numeric model ID at star 1, while heroes use the string
            // model-ID lookup.
            CONFIG_role.RoleCfg roleCfg = (CONFIG_role.RoleCfg)ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetByModelIdAndStar(PlayerID, 1);
            // The leader is built with the true flag and slot 0; heroes use false and slots i + 1.
            BattleRoleData roleData = new BattleRoleData(roleCfg, true, 0, CreatePlayerFightForce(roleCfg), magicItem);
            BattleRoleControl.Instance.AddRoleDataToOurTeam(0, roleData);
        }

        private void CreateHeros()
        {
            tagMagicData magicItem = null;
            // One magic item is built per call and the same object is given to every hero in the
            // loop.
            if (PlayerMagicID > 0)
                magicItem = tagMagicData.CreateMagicItem(PlayerMagicID, (int)e_item_subType.EST_MagicShield, ItemBag.EItemAttributeType.Excellent);

            int count = PlayerHeroIDList.Count;
            // The list is capped at four: six IDs use only the first four. An ID of zero or less
            // is skipped but slots still follow the index, so {0, 7, 9} fills slots 2 and 3.
            // PlayerHeroCareerList must be at least as long as the entries read.
            count = count <= 4 ? count : 4;

            for (int i = 0; i < count; ++i)
            {
                if (PlayerHeroIDList[i] <= 0)
                    continue;

                CONFIG_role.RoleCfg roleCfg = (CONFIG_role.RoleCfg)ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetByModelId(PlayerHeroIDList[i].ToString());
                BattleRoleData roleData = new BattleRoleData(roleCfg, false, i + 1, CreateHeroFightForce(roleCfg, PlayerHeroCareerList[i]), magicItem);
                BattleRoleControl.Instance.AddRoleDataToOurTeam(0, roleData);
            }
        }

        private void CreateEnemyPlayer()
        {
            if (EnemyID <= 0)
                return;

            tagMagicData magicItem = null;
            if (EnemyMagicID > 0)
                magicItem = tagMagicData.CreateMagicItem(EnemyMagicID, (int)e_item_subType.EST_MagicShield, ItemBag.EItemAttributeType.Excellent);

            CONFIG_role.RoleCfg roleCfg = (CONFIG_role.RoleCfg)ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetByModelIdAndStar(EnemyID, 1);
            BattleRoleData roleData = new BattleRoleData(roleCfg, true, 0, CreateEnemyPlayerFightForce(roleCfg), magicItem);
            BattleRoleControl.Instance.AddRoleDataToEnemyTeam(0, roleData);
        }

        private void CreateEnemys()
        {
            tagMagicData magicItem = null;
            if (EnemyMagicID > 0)
                magicItem = tagMagicData.CreateMagicItem(EnemyMagicID, (int)e_item_subType.EST_MagicShield, ItemBag.EItemAttributeType.Excellent);

            // Same cap and slot rule as the player heroes, indexed against EnemyHeroCareerList.
            int count = EnemyHeroIDList.Count;
            count = count <= 4 ? count : 4;

            for (int i = 0; i < count; ++i)
            {
                if (EnemyHeroIDList[i] <= 0)
                    continue;

                CONFIG_role.RoleCfg roleCfg = (CONFIG_role.RoleCfg)ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetByModelId(EnemyHeroIDList[i].ToString());
                BattleRoleData roleData = new BattleRoleData(roleCfg, false, i + 1, CreateEnemyFightForce(roleCfg, EnemyHeroCareerList[i]), magicItem);
                BattleRoleControl.Instance.AddRoleDataToEnemyTeam(0, roleData);
            }
        }

        private FightForce CreatePlayerFightForce(CONFIG_role.RoleCfg roleCfg)
        {
            var fightForce = FightForceFactory.CreateRoleFightForce(roleCfg);

            // Leader energy stats are fixed values; only life, attack and current energy come from
            // the player fields.
            fightForce.attackEnergy = 50;

            fightForce.energyReceive = 240;
            fightForce.energyTrans = 50;
            fightForce.energy = 1000;
            fightForce.starLevel = 4;
            fightForce.struckEnergy = 20;

            fightForce.life = PlayerHP;
            fightForce.curLife = PlayerHP;
            // Attack goes only into the channel matching the role's attackType: a physique role
            // gets PlayerAttack as physiqueAttack and 0 spirit, and a role of any other type gets
            // 0 in both.
            fightForce.physiqueAttack = roleCfg.attackType != (int)CONFIG_skills.AttackTypes.physique ? 0 : PlayerAttack;
            fightForce.spiritAttack = roleCfg.attackType != (int)CONFIG_skills.AttackTypes.spirit ? 0 : PlayerAttack;
            fightForce.energy = 1000;
            fightForce.curEnergy = PlayerSP;

            // Career comes from PlayerCareer, overriding whatever the factory set from the config.
            fightForce.careerType = (int)PlayerCareer;

            return fightForce;

        }

        private FightForce CreateHeroFightForce(CONFIG_role.RoleCfg roleCfg, eCareerType careerType)
        {
            var fightForce = FightForceFactory.CreateRoleFightForce(roleCfg);

            fightForce.physiqueAttack = roleCfg.attackType != (int)CONFIG_skills.AttackTypes.physique ? 0 : PlayerHeroAttack;
            fightForce.spiritAttack = roleCfg.attackType != (int)CONFIG_skills.AttackTypes.spirit ? 0 : PlayerHeroAttack;
            fightForce.attackEnergy = 50;

            // Heroes differ from the leader by a fixed critical of 900 and struckEnergy of 100
            // instead of 20.
            fightForce.critical = 900;
            fightForce.energyReceive = 240;
            fightForce.energyTrans = 50;
            // Life and current life start equal, so heroes enter at full health.
            fightForce.life = fightForce.curLife = PlayerHeroHP;
            fightForce.curEnergy = PlayerHeroSP;
            fightForce.energy = 1000;
            fightForce.starLevel = 4;
            fightForce.struckEnergy = 100;
            fightForce.careerType = (int)careerType;

            return fightForce;
        }

        /// <summary>
        /// Mirrors CreatePlayerFightForce using the enemy leader fields.
        /// </summary>
        private FightForce CreateEnemyPlayerFightForce(CONFIG_role.RoleCfg roleCfg)
        {
            var fightForce = FightForceFactory.CreateRoleFightForce(roleCfg);

            fightForce.attackEnergy = 50;

            fightForce.energyReceive = 240;
            fightForce.energyTrans = 50;
            fightForce.energy = 1000;
            fightForce.starLevel = 4;
            fightForce.struckEnergy = 20;

            fightForce.life = EnemyHP;
            fightForce.curLife = EnemyHP;
            fightForce.physiqueAttack = roleCfg.attackType != (int)CONFIG_skills.AttackTypes.physique ? 0 : EnemyAttack;
            fightForce.spiritAttack = roleCfg.attackType != (int)CONFIG_skills.AttackTypes.spirit ? 0 : EnemyAttack;
            fightForce.energy = 1000;
            fightForce.curEnergy = EnemySP;

            fightForce.careerType = (int)EnemyCareer;

            return fightForce;

        }

        /// <summary>
        /// Mirrors CreateHeroFightForce using the enemy hero fields; the career is passed per hero
        /// from EnemyHeroCareerList.
        /// </summary>
        private FightForce CreateEnemyFightForce(CONFIG_role.RoleCfg roleCfg, eCareerType careerType)
        {
            var fightForce = FightForceFactory.CreateRoleFightForce(roleCfg);

            fightForce.physiqueAttack = roleCfg.attackType != (int)CONFIG_skills.AttackTypes.physique ? 0 : EnemyHeroAttack;
            fightForce.spiritAttack = roleCfg.attackType != (int)CONFIG_skills.AttackTypes.spirit ? 0 : EnemyHeroAttack;
            fightForce.attackEnergy = 50;

            fightForce.critical = 900;
            fightForce.energyReceive = 240;
            fightForce.energyTrans = 50;
            fightForce.life = fightForce.curLife = EnemyHeroHP;
            fightForce.curEnergy = EnemyHeroSP;
            fightForce.energy = 1000;
            fightForce.starLevel = 4;
            fightForce.struckEnergy = 100;

            fightForce.careerType = (int)careerType;

            return fightForce;
        }
    }
}
