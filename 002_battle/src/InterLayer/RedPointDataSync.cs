/*
 * Turns server red-point pushes into display updates through the RedPointManager singleton.
 * AutoSync decodes each push and applies the full snapshot before the incremental part. Each part
 * is skipped when its version equals the one last applied. A snapshot replaces m_RedPointCache and
 * replays every entry. Additions and deletions merge into the cache and forward only the changed
 * types. The cache and Version are kept so ManualSyncTotalRecord can replay them later, and both
 * are reset on logout.
 */
using System;
using RedPoint;
using CONFIG_RedPoint;
using System.Collections.Generic;

namespace InterLayer
{
    /* 负责处理红点数据同步服务器推送过来的全部红点
     * 或者修改消息，使相应界面显示或者隐藏红点
     */
    public class RedPointDataSync
    {
        private static RedPointDataSync m_Instance;
        /// <summary>
        /// Keyed by the type resolved through RedPointMap, so server entries whose type id maps to
        /// -1 never enter it.
        /// </summary>
        private Dictionary<RedPointMap.RedPointType, RedPoint.RedPoint> m_RedPointCache;
        
        private RedPointDataSync()
        {
            m_RedPointCache = new Dictionary<RedPointMap.RedPointType, RedPoint.RedPoint>();
            // Because Version returns to 0 here, the first snapshot after the next login is
            // applied unless its own version is also 0.
            UIEventSystem.UIEventMgr.Register(Main.GameMainEvent.OnLogout.ToString(), (typ, arg) =>
            {
                //版本号也需要置为0
                this.Version = 0;
                this.m_RedPointCache.Clear();
            });
        }

        public static void initNetMessageMonitor()
        {
            // Touching Instance here creates the singleton if needed, and every message with this
            // id is then routed to its AutoSync.
            MessageMonitor.AddMessageEvent(165, Instance.AutoSync);
        }

        public static RedPointDataSync Instance
        {
            get
            {
                // Lazy creation with no locking; the first access also decides when the logout
                // handler from the constructor gets registered.
                if (m_Instance == null)
                {
                    m_Instance = new RedPointDataSync();
                }
                return m_Instance;
            }
        }

        //用于判断以下两种情况：
        //      当红点总数据后到时，如果version相等，那么就代表后续修改数据已经被应用了，就不需要再次应用
        //      当红点更改数据后到时，如果version相等，那么就代表总数据已经已经更新了，就不需要再次应用
        public int Version
        {
            get;
            set;
        }

        private void AutoSync(int msgId,byte[] msgData)
        {
            RedPointPushMsg redPointSync = ProtobufHelper.DeSerialize<RedPointPushMsg>(msgData);
            if (redPointSync == null)
                return;
            // The snapshot goes first, so if both parts carry the same version, e.g. 5, the
            // snapshot sets Version to 5 and the modification is then skipped.
            SyncTotalRecord(redPointSync.allRedPoints);
            SyncModificationRecord(redPointSync.modification);
        }

        //全量红点数据同步
        private void SyncTotalRecord(DisplayRedPoint totalRecord)
        {
            if (totalRecord == null)
                return;
            if (Version == totalRecord.version)
                return;
            Version = totalRecord.version;
            m_RedPointCache.Clear();
            for (int i = 0; i < totalRecord.redPoints.Count; i++)
            {
                RedPoint.RedPoint o = totalRecord.redPoints[i];
                // Server type ids are translated to RedPointType values; -1 means no known type,
                // and such entries are dropped.
                int type = RedPointMap.GetRedPointTypeById(o.type);
                if (type == -1)
                    continue;
                m_RedPointCache.Add((RedPointMap.RedPointType)type, o);
            }

            // The manager hides every node before replaying these entries, so types absent from
            // the snapshot end up hidden.
            RedPointManager.Instance.ExecuteAllEvent(ref m_RedPointCache);
        }

        //增量红点数据同步
        private void SyncModificationRecord(RedPointModification modifRecord)
        {
            if (modifRecord == null)
                return;
            // Version only advances inside the add or delete branches below, so a modification
            // with both lists empty leaves Version unchanged.
            if (Version == modifRecord.version)
                return;
            /*
             * 如果最新新增或者最新减少时，只需要增量修改，而不需要所有表现层数据刷新一遍
             */
            int addCount = modifRecord.newlyAddedRedPoints.Count;
            if (addCount>0)
            {
                Version = modifRecord.version;
                // tempValue holds only this batch, so the manager touches just the chains of
                // changed types, while m_RedPointCache keeps the merged state.
                Dictionary<RedPointMap.RedPointType, RedPoint.RedPoint> tempValue = new Dictionary<RedPointMap.RedPointType, RedPoint.RedPoint>();
                for (int i =0;i<addCount;i++)
                {
                    RedPoint.RedPoint o = modifRecord.newlyAddedRedPoints[i];
                    int type = o.type;
                    int realType = RedPointMap.GetRedPointTypeById(type);
                    if (realType == -1) continue;
                    RedPointMap.RedPointType rType = (RedPointMap.RedPointType)realType;
                    tempValue[rType] = o;
                    m_RedPointCache[rType] = o;
                }
                RedPointManager.Instance.ExecutePortionEvent(ref tempValue,RedPointDataSyncType.ADD);
            }

            if (modifRecord.deletedRedPoints.Count > 0)
            {
                Version = modifRecord.version;
                Dictionary<RedPointMap.RedPointType, RedPoint.RedPoint> tempValue = new Dictionary<RedPointMap.RedPointType, RedPoint.RedPoint>();
                for (int i = 0; i < modifRecord.deletedRedPoints.Count; i++)
                {
                    int realType = RedPointMap.GetRedPointTypeById(modifRecord.deletedRedPoints[i].type);
                    if (realType == -1) continue;
                    RedPointMap.RedPointType type = (RedPointMap.RedPointType)realType;
                    tempValue[type] = modifRecord.deletedRedPoints[i];
                    // The deleted type leaves the cache, so ManualSyncTotalRecord does not replay it.
                    m_RedPointCache.Remove(type);
                }
                RedPointManager.Instance.ExecutePortionEvent(ref tempValue, RedPointDataSyncType.DEL);
            }
        }

        //用缓存的全量红点数据重新执行所有红点监听
        public void ManualSyncTotalRecord()
        {
            // While the cache is empty nothing is replayed, and the nodes keep whatever they
            // currently show.
            if (m_RedPointCache.Count <= 0)
                return;
            RedPointManager.Instance.ExecuteAllEvent(ref m_RedPointCache);
        }

        //直接执行具体类型的红点监听
        public void ManualSyncWithType(RedPointMap.RedPointType type)
        {
            // Re-invokes the listeners for this type without changing any node data.
            RedPointManager.Instance.DirectExecuteEventWithType(type);
        }
    }
}
