/*
 * Supplies the chapter reward view with values computed on every read. They come from the current
 * world map config, the chapter reward config and CopyDataMgr's records. Only the two flags and
 * the monitor are stored. Register attaches an update callback and Fire invokes it, so Register
 * must come first. RevertStatus sets both flags back to false.
 */
using System;

using NSGameData;
using System.Collections.Generic;
using UnityEngine;
using config;

// 章节结算界面需要的数据类
public class CopyChapterRewardViewData {
    ViewDataMonitor moniter;

    // 该章节过关后是否首次过关
    bool firstTimeFinish;

    public bool FromPlot {
        get {
            return fromPlot;
        }
        set {
            fromPlot = value;
        }
    }

    // 章节过关是否是来自主线剧情
    bool fromPlot;

    public bool FirstTimeFinish {
        get {
            return firstTimeFinish;
        }
        set {
            firstTimeFinish = value;
        }
    }

    public void Register(Action updateFunc) {
        // Each call creates a fresh monitor, so only the callback from the latest Register is
        // kept.
        moniter = new ViewDataMonitor();
        moniter.regAction(updateFunc);
    }

    public void Fire() {
        // This throws NullReferenceException if Register was never called.
        moniter.fireUpdate();
    }

    // 已领取章节宝箱的章节所累计的数量
    public int CurNum {
        get {
            int num = 0;
            List<int> mapIds = ChapterRewardCfg.MapIds;
            // The total is the first gift's count from each chapter in the config's map list whose
            // reward was received. Maps with no world map config are skipped. For example, two
            // received chapters whose boxes give 10 and 20 yield 30.
            for (int i = 0; i < mapIds.Count; i++) {
                // GetMapRecord creates an empty record for an unknown map, so such a map counts as
                // not received.
                MapRecord record = CopyDataMgr.Instance.GetMapRecord(mapIds[i]);
                if (record.receiveChapterReward) {
                    WorldMapCfg cfg = WorldMapCfgHelper.Instance.GetCfg(mapIds[i]);
                    if (cfg == null) { continue; }
                    ComGiftCfg comCfg = ICfgHelper<ComGiftCfgHelper, ComGiftCfg>.instance.GetCfg(cfg.godBoxID.ToString());
                    num += comCfg.GiftList[0].Count;
                }
            }

            return num;
        }
    }

    // 当前章节总进度
    public int TotalNum {
        get {
            return ChapterRewardCfg.TotalNum;
        }
    }


    public GiftCount TargetItemInfo {
        get {
            //  在章节结算开启之前，章节宝箱必然已经生成，所以可以安全获取
            WorldMapCfg cfg = MainCopyLogic.GetCurWorldMapCfg();
            // The gift config is looked up by the current map's box id as a string. A missing
            // config logs an error and returns null.
            ComGiftCfg comCfg = ICfgHelper<ComGiftCfgHelper, ComGiftCfg>.instance.GetCfg(cfg.godBoxID.ToString());

            if (comCfg == null) {
                GameDebug.LogError("gift id not found: " + cfg.godBoxID);
                return null;
            }
            return comCfg.GiftList[0];

        }
    }

    // 列如 5001 辛弃疾的模型 id 
    public int TargetHeroModelId {
        get {
            return ChapterRewardCfg.ModelId;
        }
    }

    public BaseItemCfg ItemCfg {
        get {
            return ItemCfgHelper.instance.GetConfig(
               int.Parse(TargetItemInfo.GiftId)
            );
        }
    }

    // 章节结算界面的名称，有物品 ，也可能辛弃疾这种，需要展示名称(精确匹配)
    public string IconName {
        get {
            // Item rewards (model id 0) take the item config's name; hero rewards take the role
            // config's name.
            if (TargetHeroModelId == 0) {
                return ItemCfg.name;
            } else {
                return TargetRoleCfg.name;
            }
        }
    }

    // 通关章节的宝箱信息，
    public int CurChapterRewardCfgId {
        get {
            WorldMapCfg cfg = MainCopyLogic.GetCurWorldMapCfg();
            return cfg.chapterRewardCfgId;
        }
    }

    // 当前章节的宝箱的相关配置文件
    public CopyChapterRewardCfg ChapterRewardCfg {
        get {
            // Each property that goes through ChapterRewardCfg repeats this lookup, keyed by the
            // current map's reward config id.
            return ICfgHelper<CopyChapterRewardCfgHelper, CopyChapterRewardCfg>.instance.GetCfg(CurChapterRewardCfgId.ToString());
        }
    }

    // 如果需要获得某英雄的话，就获取该英雄的 RoleCfg
    public CONFIG_role.RoleCfg TargetRoleCfg {
        get {
            return ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetByModelId(TargetHeroModelId.ToString());
        }
    }



    // 通关章节的宝箱的开启状态
    public GeneralBoxStatus ChestStatus {
        get {
            WorldMapCfg cfg = MainCopyLogic.GetCurWorldMapCfg();
            MapRecord record = CopyDataMgr.Instance.GetMapRecord(cfg.id);
            // Received takes precedence: a received chest reads Gained even though its map is
            // finished. An unfinished map gives CanNotGain.
            if (record.receiveChapterReward) {
                return GeneralBoxStatus.Gained;
            } else if (CopyDataMgr.Instance.IsFinishMap(cfg.id)) {
                return GeneralBoxStatus.CanGain;
            } else {
                return GeneralBoxStatus.CanNotGain;
            }
        }
    }

    

    // 目标英雄是否已经获得的数据
    public bool TargetHeroGained {
        get {
            // Because model id 0 counts as gained, the view hides the slider and shows the gained
            // label for item rewards.
            if (TargetHeroModelId == 0) {
                // TargetHeroModelId 无法匹配Hero的情形，直接返回
                return true;
            }

            tagRoleData data = GameData.Instance.GetHeroByModelID(TargetHeroModelId);
            if (data!=null) {
                return true;
            }

            return false;

        }
    }

    // 是否已达到召唤英雄所需的进度
    public bool HeroCanSummon {
        get {
            // This becomes true once the summed count reaches the config total, for example 50 of
            // 50 or more.
            return CurNum >= TotalNum;
        }
    }


    public void RevertStatus() {
        firstTimeFinish = false;
        fromPlot = false;
    }
}
