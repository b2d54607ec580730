/*
 * Holds the synced list of chapter progress records as a lazily created singleton. Syn passes
 * server sync messages into the list holder. A logout handler swaps in a fresh holder so the old
 * account's records are dropped. AdjustChapterOpen picks a chapter's state by combining three
 * things: its record, its config DungeonCount, and the player's MaxStageID from
 * MagicFamDataHolder.
 */
using System;
using System.Collections.Generic;
using UIEventSystem;
using UnityEngine;

/// <summary>
/// 勋章的选择界面数据 同步系统
/// </summary>
public class MagicFamChapterDataHolder
{
    private static MagicFamChapterDataHolder _instance = null;

    private SynDataListHolder<MagicChapterInfo> ChapterdataListHolder = new SynDataListHolder<MagicChapterInfo>();

    /// <summary>
    /// The constructor runs once, inside Instance, so the logout handler is registered only once.
    /// </summary>
    private MagicFamChapterDataHolder()
    {
        UIEventMgr.Register(Main.GameMainEvent.OnLogout.ToString(), (arg1, msg) =>
        {
            // The holder is replaced rather than emptied, and the next Syn fills the new one.
            ChapterdataListHolder = new SynDataListHolder<MagicChapterInfo>();
        }
       );
    }

    public static MagicFamChapterDataHolder Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new MagicFamChapterDataHolder();
            }

            return _instance;
        }
    }

    public bool Syn(DataSyn.MsgDataSyn msgDataSyn)
    {
        return ChapterdataListHolder.Syn(msgDataSyn);
    }

    public List<MagicChapterInfo> getAllData()
    {
        List<MagicChapterInfo> temp = ChapterdataListHolder.getItemList();
        // An empty list is reported as null, the same as no list.
        if (temp != null && temp.Count != 0)
        {
            return temp;
        }
        else
        {
            return null;
        }
    }

    public MagicChapterInfo getChapterInfo(int chapterId)
    {
        List<MagicChapterInfo> temp = ChapterdataListHolder.getItemList();
        if (temp != null && temp.Count >= chapterId)
        {
            for (int i = 0; i < temp.Count; i++)
            {
                if (temp[i].ChapterId == chapterId.ToString())
                {
                    return temp[i];
                }
            }
        }
        return null;

    }

    /// <summary>
    /// 判断当前章节是否可以打，重置，通过
    /// </summary>
    public MagicFamState AdjustChapterOpen(int chapterId)
    {
        List<MagicChapterInfo> temp = ChapterdataListHolder.getItemList();
        if (temp != null && temp.Count > 0)
        {

            MagicChapterInfo chapterInfo = null;

            // The loop has no break, so if two records share a ChapterId the last one wins.
            for (int i = 0; i < temp.Count; i++)
            {
                if (temp[i].ChapterId.Equals(chapterId.ToString()))
                {
                    chapterInfo = temp[i];
                }
            }

            MagicChapterCfg magicCfg = MagicChapterCfgCfgHelper.instance.GetCfg(chapterId.ToString());
            if (chapterInfo == null)
            {
                return MagicFamState.Locked;
            }

            // Finishing as many stages as the config's DungeonCount gives Passed, before any
            // MaxStageID check.
            if (chapterInfo.FinishedStages != null && chapterInfo.FinishedStages.Count == magicCfg.DungeonCount)
            {
                return MagicFamState.Passed;
            }

            string maxStageIndex = MagicFamDataHolder.Instance.getFirstData().MaxStageID;

            // With a record present but no MaxStageID yet, the chapter is open to challenge.
            if (maxStageIndex == null)
            {
                return MagicFamState.Challage;
            }

            else
            {

                #region 伏魔录关卡判断

                // Only the number before the first '_' is used. Chapter is that number / 100 and
                // stage is its last digit. For example, 10104 gives chapter 101 and stage 4.
                string[] maxId = maxStageIndex.Split('_');
                int maxNum;
                if (int.TryParse(maxId[0], out maxNum))
                {
                    int chapter = maxNum / 100;
                    int stage = maxNum % 10;

                    // When the max stage is the last stage, every chapter up to that one can be
                    // swept, the next chapter can be challenged, and later chapters stay locked.
                    if (stage == UnendingWarLogic.LASTSTAGE)
                    {
                        if (chapter >= chapterId)
                            return MagicFamState.Sweep;
                        else if (chapter < chapterId)
                        {
                            if (chapter + 1 == chapterId)
                                return MagicFamState.Challage;
                            else
                                return MagicFamState.Locked;
                        }
                    }
                    else
                    {
                        // Otherwise earlier chapters are Sweep and later ones Locked, while the
                        // max chapter itself depends on its finished count.
                        if (chapter > chapterId)
                        {
                            return MagicFamState.Sweep;
                        }
                        else if (chapter < chapterId)
                        {
                            return MagicFamState.Locked;
                        }
                        else
                        {
                            // With stage 4, two finished stages gives Sweep; four finished stages,
                            // or stage 0, gives Challage.
                            int lastStageFinished = chapterInfo.FinishedStages != null ? chapterInfo.FinishedStages.Count : 0;
                            if (stage >= 1 && lastStageFinished < stage)
                            {
                                return MagicFamState.Sweep;
                            }
                            return MagicFamState.Challage;
                        }
                    }
                }

                #endregion



            }
        }
        // This is reached when no records exist or when the MaxStageID prefix isn't an int.
        return MagicFamState.Locked;
    }

}
