/*
 * Builds enemy units from monster configuration for normal battles, PVP and role-data spawns.
 * Every public entry point calls the private create, which checks life, loads the model, adds the
 * Character component and assigns a fight force. The entry point then attaches an AI, places and
 * scales the unit, and adds skills, an optional boss effect and shader colour. All three return
 * null when create fails, before any AI or placement. Only the BattleMonsterData path registers
 * drop items.
 */
using UnityEngine;
using GameFramework;
using UIEventSystem;

namespace battle
{
    public class MonsterCreator
    {
        private static readonly MonsterCreator instance = new MonsterCreator();
        /// <summary>
        /// Every monster is turned to this -90° yaw in positionAndScale.
        /// </summary>
        Vector3 UnitRotation = new Vector3(0, -90, 0);
        /// <summary>
        /// Applied to the model child when mirrorModel is 1, flipping it along X.
        /// </summary>
        Vector3 UnitMirror = new Vector3(-1, 1, 1);

        public static MonsterCreator Instance
        {
            get { return instance; }
        }

        public Character CreateMonster(BattleMonsterData battleMonster)
        {
            Character monster = create(battleMonster.monster, BattleCommon.ePlayerCamp.ePlayerCamp_B);
            if (!monster)
            {
                return null;
            }
            var ai = monster.gameObject.AddComponent<MonsterAI>();
            ai.aIGroupId = battleMonster.monster.AIGroupId;
            ai.Init(monster);

            positionAndScale(monster, battleMonster.monster, battleMonster.xPosition, battleMonster.zPosition);

            addSkill(monster, battleMonster.monster);
            addBossEffect(monster);
            setShaderAttribute(monster, battleMonster.monster);

            // 怪物掉落物
            if (battleMonster.dropItemList.Count > 0)
            {
                // Drops are keyed by monster.UUID, which create sets to the config Id. They are
                // registered only when the list is non-empty.
                DropBoxMgr.instance.AddDropItems(monster.UUID, battleMonster.dropItemList);
            }
            return monster;
        }

        /// <summary>
        /// Follows the same steps as CreateMonster, except that it uses a PVPAI marked as not-self
        /// and registers no drop items.
        /// </summary>
        public Character CreatePVPMonster(BattleMonsterData battleMonster)
        {
            Character monster = create(battleMonster.monster, BattleCommon.ePlayerCamp.ePlayerCamp_B);
            if (!monster)
            {
                return null;
            }
            var ai = monster.gameObject.AddComponent<PVPAI>();
            ai.SetSelf(false);

            positionAndScale(monster, battleMonster.monster, battleMonster.xPosition, battleMonster.zPosition);

            addSkill(monster, battleMonster.monster);
            addBossEffect(monster);
            setShaderAttribute(monster, battleMonster.monster);
            return monster;
        }

        public Character CreateMonster(BattleRoleData roleData)
        {
            // The role data's UUID is the monster config key. A missing entry is logged and null
            // is returned.
            Monster monsterCfg = ICfgHelper<MonsterHelper, Monster>.instance.GetCfg(roleData.UUID);
            if (monsterCfg == null)
            {
                Debug.LogError(string.Format("[monster表为空！uuid = {0}]", roleData.UUID));
                return null;
            }
            // The role data's FightForce is passed, so it replaces the fight force create would
            // otherwise derive from the config.
            Character monster = create(monsterCfg, BattleCommon.ePlayerCamp.ePlayerCamp_B, roleData.FightForce);
            if (!monster)
            {
                return null;
            }

            var ai = monster.gameObject.AddComponent<MonsterAI>();
            ai.aIGroupId = monsterCfg.AIGroupId;
            ai.Init(monster);

            // Placement uses the role data's position offset, of which only x and z are read.
            positionAndScale(monster, monsterCfg, roleData.PositionOffset.x, roleData.PositionOffset.z);

            addSkill(monster, monsterCfg);
            addBossEffect(monster);
            setShaderAttribute(monster, monsterCfg);
            return monster;
        }

        Character create(Monster monsterCfg, BattleCommon.ePlayerCamp playerCamp, FightForce fightForce = null)
        {
            // When a fight force is supplied, its life is checked instead of the config's. E.g.
            // config life 0 with fightForce.life 500 passes, while fightForce.life 0 fails even if
            // the config life is positive.
            if ((fightForce == null && monsterCfg.life <= 0) ||
                (fightForce != null && fightForce.life <= 0))
            {
                Debug.LogError("MonsterCfg Life less than or equal 0!");
                return null;
            }
            GameObject monsterObject = UnitModelLoader.Instance.CreateMonsterModel(monsterCfg.modeId);
            if (!monsterObject)
            {
                return null;
            }
            Character monster = monsterObject.AddComponent<Character>();
            monster.TemplateId = monsterCfg.Id;
            monster.ModelId = monsterCfg.modeId;
            monster.UUID = monsterCfg.Id;
            monster.InitData();
            monster.m_playerCamp = playerCamp;

            // set player type
            switch (monsterCfg.type)
            {
                // Type values other than Normal, Boss and Elite leave m_playerType as InitData
                // left it. This also means addBossEffect skips them.
                case (int)CONFIG_battle.MonsterType.TYPE_Normal:
                    monster.m_playerType = BattleCommon.ePlayerType.ePlayerType_Monster;
                    break;
                case (int)CONFIG_battle.MonsterType.TYPE_Boss:
                    monster.m_playerType = BattleCommon.ePlayerType.ePlayerType_Boss;
                    break;
                case (int)CONFIG_battle.MonsterType.TYPE_Elite:
                    monster.m_playerType = BattleCommon.ePlayerType.ePlayerType_Elite;
                    break;
            }

            // add fightforce
            monster.fightForceControl.Data = fightForce != null ? fightForce : FightForceFactory.CreateMonsterFightForce(monsterCfg);
            return monster;
        }

        // set position and scale
        void positionAndScale(Character monster, Monster monsterCfg, float x, float z)
        {
            EmbattleMgr.EmbattleNpc(monster, x, z);

            // A scale of 0 or less, or exactly 1, leaves localScale unchanged; e.g. 1.5 sets (1.5,
            // 1.5, 1.5).
            if (monsterCfg.scale > 0f && monsterCfg.scale != 1f)
            {
                var scale = (float)monsterCfg.scale;
                monster.transform.localScale = new UnityEngine.Vector3(scale, scale, scale);
            }

            if (monsterCfg.mirrorModel == 1)
            {
                monster.ModelObject.transform.localScale = UnitMirror;
            }

            // The rotation is set after embattling and scaling, and SetOriginForward is called
            // only once this final facing is in place.
            monster.transform.eulerAngles = UnitRotation;
            monster.targetControl.SetOriginForward(monster);
        }

        void addSkill(Character unit, Monster monsterCfg)
        {
            BattleMonsterUtil.InitSkill(unit, monsterCfg);
        }

        void addBossEffect(Character unit)
        {
            // Only bosses and elites get the effect.
            if (unit.m_playerType != BattleCommon.ePlayerType.ePlayerType_Boss &&
                unit.m_playerType != BattleCommon.ePlayerType.ePlayerType_Elite)
            {
                return;
            }

            // The effect is parented to the unit's "floor" child, with local position, rotation
            // and scale reset so it sits at that child's origin.
            GameObject floor = unit.gameObject.FindChildRecursive("floor");
            GameObject effectObject = Pools.CreateFromBattlePool("Assets/Effect/Prefab/Common/fx_boss_diquan.prefab");
            effectObject.transform.parent = floor.transform;
            effectObject.transform.localPosition = Vector3.zero;
            effectObject.transform.localEulerAngles = Vector3.zero;
            effectObject.transform.localScale = Vector3.one;

            // The effect stays hidden until the IN_BATTLE event fires. The handler checks that the
            // Unity object still exists, since it may be gone by then.
            effectObject.SetActive(false);

            System.Action cancle = UIEventMgr.Register(BattleEvent.IN_BATTLE.ToString(), delegate (string arg1, object arg2)
            {
                if (!effectObject)
                {
                    return;
                }
                effectObject.SetActive(true);
            });

            // On death, the Action returned by Register is passed to DoOnceNull and the effect
            // goes back to the battle pool.
            unit.AddStatusEvent(StatusEventType.DIE, delegate (object[] arg)
            {
                cancle.DoOnceNull();
                Pools.DeleteFromBattlePool(effectObject);
                return null;
            });
        }

        void setShaderAttribute(Character unit, Monster monsterCfg)
        {
            // shaderAttri holds four '|'-separated numbers. The first three are divided by 255
            // into a colour and the fourth is passed as is; any other field count leaves the
            // shader untouched. E.g. "255|128|0|0.5" gives (1, 0.502, 0) and 0.5.
            var shaderAttribute = monsterCfg.shaderAttri.Split('|');
            if (shaderAttribute.Length != 4)
                return;
            unit.ShaderControl.SetOriginInfo(new Vector3((float.Parse(shaderAttribute[0]) / 255), (float.Parse(shaderAttribute[1]) / 255), (float.Parse(shaderAttribute[2]) / 255)), float.Parse(shaderAttribute[3]));
        }
    }
}
