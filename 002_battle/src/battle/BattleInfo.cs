/*
 * Holds the settings and counters of the current battle in one static instance. InitBattleInfo
 * copies flags from the stage and copy configs, and Clean resets most fields to their defaults
 * between battles. IsAutoBattle decides auto fighting from three things in order: the prologue
 * check, the forced flag, and the per-level-type preference stored by AutoBattleLogic.
 * RecordBattleTotalTime adds the time used in each timed segment to TotalCostTime.
 */
using System.Collections.Generic;


namespace battle
{
    public class BattleInfo
    {
        /// <summary>
        /// Backing field for battleMode; Clean sets it back to PVE.
        /// </summary>
        private eBattleMode m_battleMode;

        /// <summary>
        /// 获取低配
        /// </summary>
        public bool LowSetting { get; set; }

        /// <summary>
        /// 不需要展示结算
        /// </summary>
        public bool NoNeedShowBattleResult = false;

        /// <summary>
        /// boss模式
        /// </summary>
        public bool IsBossMode { get; set; }

        /// <summary>
        /// boss已经死亡，镇魂场景退出用
        /// </summary>
        public bool IsBossDead { get; set; }

        /// <summary>
        /// 场景类型
        /// </summary>
        public BattleSceneType SceneType { get; set; }

        /// <summary>
        /// 是否要先清空才胜利
        /// </summary>
        public bool haveCleared = false;

        /// <summary>
        /// Set only by InitBattleInfo from cfg.forceAutoFight and cleared by Clean. It is read
        /// through ForceAutoFight.
        /// </summary>
        private bool m_isForceAutoFight = false;
        /// <summary>
        /// 带入界面的物品
        /// </summary>
        public List<TagItemInfo> m_ItemList = new List<TagItemInfo>();

        /// <summary>
        /// 上阵上来的英雄的ID列表
        /// </summary>
        public List<string> m_UpHeroID = new List<string>();

        public ESpecialItemInfo eSpecialInfo = new ESpecialItemInfo();

        /// <summary>
        /// BOSS血量
        /// </summary>
        public List<string> m_BossHpSpriteList = new List<string>();

        public eBattleMode battleMode
        {
            get
            {
                return m_battleMode;
            }
            set
            {
                m_battleMode = value;
            }
        }
        /// <summary>
        /// 副本ID
        /// </summary>
        public int CopyID { get; set; }
        /// <summary>
        /// MapID
        /// </summary>
        public int MapID { get; set; }

        /// <summary>
        /// 关卡类型
        /// </summary>
        public int LevelType { get; set; }

        /// <summary>
        /// 总回合数
        /// </summary>
        public int TotalRound { get; set; }
        /// <summary>
        /// 当前回合数
        /// </summary>
        public int CurrentRound { get; set; }

        /// <summary>
        /// 记录到当前为止，当次战斗共耗费的时间
        /// </summary>
        public int TotalCostTime { get; set; }
        /// <summary>
        /// 剧情文字
        /// </summary>
        public string PlotDesc { get; set; }
        /// <summary>
        /// 战斗主计时时间
        /// </summary>
        public int BattleTime { get; set; }
        public string SceneID { get; set; }

        /// <summary>
        /// Created once when the type loads. InitBattleInfo and Clean change this object in place
        /// and never replace it.
        /// </summary>
        private static BattleInfo instance = new BattleInfo();
        public static BattleInfo Instance
        {
            get { return BattleInfo.instance; }
        }

        /// <summary>
        /// Clean does not reset this flag or m_CanMoveCamera, so both keep the values of the last
        /// InitBattleInfo call that had a non-null cfg.
        /// </summary>
        private bool m_canSpeedAdd = true;
        
        public bool ForceAutoFight
        {
            get { return m_isForceAutoFight; }
        }

        public bool CanSpeedAdd
        {
            get
            {
                return m_canSpeedAdd;
            }
        }

        private bool m_CanMoveCamera = true;

        public bool CanMoveCamera
        {
            get
            {
                return m_CanMoveCamera;
            }
        }

        /// <summary>
        /// These defaults (90 for BattleTime, 3 rounds, zero cost time) match the values Clean
        /// restores.
        /// </summary>
        public BattleInfo()
        {
            this.LowSetting = false;
            this.IsBossMode = false;
            this.IsBossDead = false;
            this.BattleTime = 90;
            this.NoNeedShowBattleResult = false;
            this.TotalRound = 3;
            this.TotalCostTime = 0;
        }

        /// <summary>
        /// 初始化战斗配置信息
        /// </summary>
        public void InitBattleInfo(CONFIG_battle.stage stageCfg, CopyCfg cfg)
        {
            // A null stageCfg or cfg leaves the matching flags as they were.
            if (stageCfg != null)
            {
                this.IsBossMode = stageCfg.BossBattle == 1;
            }
            if (cfg != null)
            {
                // Only the value 1 turns a flag on. Any other config value, including 0, turns it
                // off.
                m_isForceAutoFight = (cfg.forceAutoFight == 1) ? true : false;
                m_CanMoveCamera = (cfg.cameraMoveType == 1) ? true : false;
                m_canSpeedAdd = (cfg.canSpeedAdd == 1) ? true : false;
            }
        }

        /// <summary>
        /// Leaves CopyID, MapID, SceneID, SceneType, haveCleared, PlotDesc and the item, hero and
        /// boss-sprite lists untouched.
        /// </summary>
        public void Clean()
        {
            this.LowSetting = false;
            this.NoNeedShowBattleResult = false;
            this.TotalCostTime = 0;
            this.CurrentRound = 0;
            this.TotalRound = 3;
            this.BattleTime = 90;
            this.IsBossDead = false;
            this.IsBossMode = false;
            this.m_isForceAutoFight = false;
            this.battleMode = eBattleMode.PVE;
            // Writes LevelType on the shared Instance, not on this object.
            BattleInfo.Instance.LevelType = 0;
        }

        /// <summary>
        /// 是否自动战斗
        /// </summary>
        public bool IsAutoBattle()
        {
            // The prologue check comes first, so a prologue battle is never auto even when the
            // copy forces auto fighting.
            if (IsPrologueBattle())
                return false;
            if(ForceAutoFight)
                return true;
            return GetAutoBattle();
        }

        public void SetAutoBattle(bool isAuto)
        {
            // The preference is stored per LevelType, so LevelType must be set before this call to
            // reach the right slot.
            AutoBattleLogic.SetAutoBattle(LevelType, isAuto);
        }

        /// <summary>
        /// 是否自动战斗
        /// </summary>
        public bool GetAutoBattle()
        {
            return AutoBattleLogic.GetAutoBattle(LevelType);
        }

        public bool IsPrologueBattle()
        {
            return CopyID == CopyCfgHelper.MOVIE;
        }

        /// <summary>
        /// Example: with BattleTime 90 and 30 seconds left on the UI timer, 60 is added. If the
        /// rest time is equal to or greater than BattleTime, nothing is added. The method reads and
        /// writes Instance, not this.
        /// </summary>
        public void RecordBattleTotalTime()
        {
            //记录耗时
            int costTime = BattleInfo.Instance.BattleTime - UIBattleMgr.instance.GetRestTime();
            if (costTime > 0)
            {
                BattleInfo.Instance.TotalCostTime += costTime;
            }
        }
    }
}
