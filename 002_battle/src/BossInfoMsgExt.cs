/*
 * Extension methods keep boss lists, held in an IBossListContainer or a plain List<BossInfoMsg>,
 * up to date. Merging appends incoming bosses after first dropping any whose bossId the container
 * already holds. The countdown methods take one unit off each boss's remaining time per call and
 * remove bosses already at zero, reporting them through a caller-supplied list. Bosses can also be
 * removed by id, or tested against a floor limit and a time limit.
 */
using System.Collections.Generic;
using BattleTowerServer;

using UnityEngine;
using System;

public static class BossInfoMsgExt
{
    public static void MergeBossList(this BattleTowerServer.IBossListContainer container, BattleTowerServer.IBossListContainer added)
    {
        if (added == null || container == null) return;
        // This mutates the incoming container: its duplicates are removed from added.bossInfoMsg
        // before the remainder is appended, so the caller's list is changed too.
        RemoveDuplicateBossAgainst(added, container);
        container.bossInfoMsg.AddRange(added.bossInfoMsg);
    }

    public static void RemoveDuplicateBossAgainst(this BattleTowerServer.IBossListContainer added, BattleTowerServer.IBossListContainer container)
    {
        if (added == null || container == null) return;
        var removeLst = new List<BossInfoMsg>();
        foreach (var bossInfo in container.bossInfoMsg)
        {
            foreach (var newBossInfo in added.bossInfoMsg)
            {
                if (bossInfo.bossId.Equals(newBossInfo.bossId))
                {
                    removeLst.Add(newBossInfo);
                }
            }
            // Removal happens after each container boss is compared, not inside the inner loop,
            // because removing from the list being enumerated by the inner foreach would throw.
            added.bossInfoMsg.RemoveAll(boss => removeLst.Contains(boss));
            removeLst.Clear();
        }
    }

    public static bool UpdateBossListRemainTime(this IBossListContainer container, ref List<BossInfoMsg> deleteList)
    {
        bool isAlive = true;
        if (container != null)
        {
            isAlive = UpdateBossListRemainTime(container.bossInfoMsg, ref deleteList);
        }
        return isAlive;
    }

    public static bool UpdateBossListRemainTime(this List<BossInfoMsg> lst, ref List<BossInfoMsg> deleteList)
    {
        bool isAlive = true;
        if (lst != null && lst.Count > 0)
        {
            var deleteCount = 0;
            // The list is cleared only when lst has entries, so for a null or empty lst deleteList
            // keeps its earlier contents; deleteList itself must not be null.
            deleteList.Clear();
            foreach (var boss in lst)
            {
                // A boss at 1 drops to 0 here and is removed on the next call, not this one; only
                // bosses already at 0 or below are removed now.
                if (boss.bossRemainTime > 0)
                {
                    --boss.bossRemainTime;
                }
                else
                {
                    ++deleteCount;
                    deleteList.Add(boss);
                }
            }

            // The result becomes false as soon as any boss still had time left. For example, with
            // three bosses of which one is at 0, deleteCount is 1 < 3, so the method returns false
            // and removes that one boss.
            if (deleteCount < lst.Count)
            {
                isAlive = false;
            }
            // C# does not allow a ref parameter inside a lambda, so the list is copied to a local
            // before RemoveAll captures it.
            var tmp = deleteList;
            lst.RemoveAll(obj => tmp.Contains(obj));
        }
        return isAlive;
    }

    public static void DeleteBoss(this IBossListContainer container, int bossUUID)
    {
        if (container != null)
        {
            DeleteBoss(container.bossInfoMsg, bossUUID);
        }
    }

    public static void DeleteBoss(this List<BossInfoMsg> lst, int bossUUID)
    {
        if (lst == null) return;

        // Only the first entry with a matching bossId is removed; null entries are skipped rather
        // than dereferenced.
        var bossMsg = lst.Find(obj => obj != null && obj.bossId == bossUUID);
        if (bossMsg != null)
        {
            lst.Remove(bossMsg);
        }
    }

    /// <summary>
    /// 是否为需要关注的世界boss（踢人奖励受限制）
    /// </summary>
    public static bool IsInFloor(this IBossInfoMsg bossInfo, int sweepFloor)
    {
        //屏蔽的层数boss不关注
        //剩余时间大于7200的boss也不关注
        return bossInfo != null && (sweepFloor <= 0 || bossInfo.bossInFloor <= sweepFloor) && bossInfo.bossRemainTime <= 7200;
    }
}
