/*
 * Maps red-point types to chains of shared nodes built from RedPointMap config, and fires UI
 * listeners when those nodes change. At construction each config entry gets one RedPointNode keyed
 * by its id. Each entry's relativeChain, ids joined by '-', becomes an ordered list of those nodes
 * stored under the entry's type. A pushed red point adds to or removes from the show data of every
 * node in its type's chain, and the listeners of each node's own type are invoked, so related
 * entries refresh together. Listeners are tracked as EventKey records tied to an owner object, and
 * keys whose owner equals null are pruned before events run.
 */
using System;
using System.Collections.Generic;
using CONFIG_RedPoint;
using GameFramework;
using UnityEngine;

namespace InterLayer
{
    /*按照红点类型做事件，确保每种类型的所有事件都有一个执行时刻，无运行时遍历做处理
     * 比如seg1中有一个红点监听事件，恰好该类型的红点上显示了红点，那么执行时刻就是添加事件的那一刻，添加该事件便会执行一次
     *     当后续seg2中有一个红点监听事件，该红点类型会被执行一次
     */
    public class RedPointManager
    {
        /// <summary>
        /// One registered listener: owner, type and callback. An owner gets at most one key per
        /// type.
        /// </summary>
        private class EventKey
        {
            public object root;
            public RedPointMap.RedPointType type;
            public Action<RedPointNode> redPointEvent;
            public EventKey(object root, RedPointMap.RedPointType type, Action<RedPointNode> redPointEvent)
            {
                this.root = root;
                this.type = type;
                this.redPointEvent = redPointEvent;
            }
            public bool Equal(EventKey key)
            {
                if (this.root == null || key.root == null)
                    return false;
                if (key.root.Equals(root) && this.type == key.type)
                    return true;
                return false;
            }
            public bool Equal(object obj,RedPointMap.RedPointType type)
            {
                if (this.root == null)
                    return false;
                if (this.root.Equals(obj) && this.type == type)
                    return true;
                return false;
            }
            /// <summary>
            /// For an owner that is a UnityEngine.Object, Unity's Equals override also reports a
            /// destroyed object as equal to null, which marks the key as dead.
            /// </summary>
            public bool IsEmpty()
            {
                return root.Equals(null);
            }
        }

        private static RedPointManager m_Instance;
        /// <summary>
        /// One node per config entry, keyed by RedPointId. Chains share these same instances, so a
        /// node listed in several chains receives updates from each of them.
        /// </summary>
        private Dictionary<int,RedPointNode> m_RedPointNodeCache;
        /// <summary>
        /// Ordered nodes per type from its relativeChain; a type whose chain yields no node has no
        /// entry and never displays through pushes.
        /// </summary>
        private Dictionary<RedPointMap.RedPointType, DbLinkedList<RedPointNode>> m_RedPointLinkedCache;
        /// <summary>
        /// Multicast callback per type, combined from every listener registered for that type.
        /// </summary>
        private Dictionary<RedPointMap.RedPointType, Action<RedPointNode>> m_RedPointEventCache;
        private List<EventKey> m_EventKeyCache;

        private RedPointManager()
        {
            m_RedPointEventCache = new Dictionary<RedPointMap.RedPointType, Action<RedPointNode>>();
            m_RedPointLinkedCache = new Dictionary<RedPointMap.RedPointType, DbLinkedList<RedPointNode>>();
            m_RedPointNodeCache = new Dictionary<int, RedPointNode>();
            m_EventKeyCache = new List<EventKey>();
            // Nodes must exist before chains, because chain parsing looks ids up in
            // m_RedPointNodeCache.
            GeneralRedPointNodes();
            GeneralRelativeChains();

            UIEventSystem.UIEventMgr.Register(Main.GameMainEvent.OnLogout.ToString(), (typ, arg) =>
            {
                this.m_EventKeyCache.Clear();
                //这个容器只能清理，不能删除
                this.m_RedPointEventCache.Clear();
                this.CleanAllRedPointLinked();
            });
        }

        public static RedPointManager Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new RedPointManager();
                }
                return m_Instance;
            }
        }

        public void AddRedPointEvent(RedPointMap.RedPointType type, object obj, Action<RedPointNode> redPointEvent)
        {
            if (obj == null)
                return;
            if (null == redPointEvent)
                return;
            // A second registration for the same owner and type is ignored, even if it has a
            // different callback.
            if (ContainsEventKey(obj, type))
                return;
            m_EventKeyCache.Add(new EventKey(obj, type, redPointEvent));
            if (!m_RedPointEventCache.ContainsKey(type))
                m_RedPointEventCache[type] = node => { };
            m_RedPointEventCache[type] += redPointEvent;
            RedPointNode node1 = GetRedPointNodeWithType(type);
            // Without a node for this type the listener is stored but only fires on later pushes.
            if (node1 == null)
                return;
            // Dead listeners of this type are pruned first, then the whole delegate runs, so
            // existing listeners rerun too and the new one sees the current state at once.
            CheckInvalidEventWithType(type);
            m_RedPointEventCache[type].Invoke(node1);

        }
        private void RemoveRedPointEvent(RedPointMap.RedPointType type, Action<RedPointNode> redPointEvent)
        {
            if (null == redPointEvent)
                return;
            if (!m_RedPointEventCache.ContainsKey(type))
                return;

            m_RedPointEventCache[type] -= redPointEvent;
        }

        private void RemoveRedPointEvent(RedPointMap.RedPointType type)
        {
            if (!m_RedPointEventCache.ContainsKey(type))
                return;
            m_RedPointEventCache.Remove(type);
        }

        public void ExecuteAllEvent(ref Dictionary<RedPointMap.RedPointType, RedPoint.RedPoint> cache)
        {
            // Order matters: listeners are pruned, every node is cleared and told to hide, and
            // chain nodes are cleaned before the snapshot is replayed with ADD, so data from
            // earlier snapshots does not pile up.
            CheckInvalidEvent(m_EventKeyCache);
            HideAllRedPoint();
            CleanAllRedPointLinked();
            foreach (KeyValuePair<RedPointMap.RedPointType, RedPoint.RedPoint> kvp in cache)
            {
                ExecuteEventWithType(kvp.Key, kvp.Value, RedPointDataSyncType.ADD);
            }
        }

        public void ExecutePortionEvent(ref Dictionary<RedPointMap.RedPointType, RedPoint.RedPoint> cache, RedPointDataSyncType syncType)
        {
            // An empty batch returns before any pruning.
            if (cache.Count <= 0)
                return;
            CheckInvalidEvent(m_EventKeyCache);
            foreach (KeyValuePair<RedPointMap.RedPointType, RedPoint.RedPoint> kvp in cache)
            {
                ExecuteEventWithType(kvp.Key, kvp.Value, syncType);
            }
        }

        private void ExecuteEventWithType(RedPointMap.RedPointType type, RedPoint.RedPoint value, RedPointDataSyncType syncType)
        {
            if (syncType == RedPointDataSyncType.NONE)
                return;
            if (!m_RedPointLinkedCache.ContainsKey(type))
                return;
            DbLinkedList<RedPointNode> chain = m_RedPointLinkedCache[type];
            int chainCount = chain.Count();
            if (chainCount <= 0)
                return;
            RedPointNode head = null;
            for (int j = 0; j < chainCount; j++)
            {
                head = chain.GetItemAt(j);
                // A null item ends the walk and leaves later nodes in the chain untouched.
                if (head == null)
                    break;
                SetRedPointNodeData(head, value, syncType);
                // Listeners are looked up by each node's own type, not the pushed type; e.g. a
                // chain "3-7-12" under type X updates nodes 3, 7 and 12 and fires the listeners of
                // each of their types.
                if (!m_RedPointEventCache.ContainsKey(head.GetNodeType()))
                    continue;
                m_RedPointEventCache[head.GetNodeType()].Invoke(head);//单个层级的红点调用，使得链条中的所有红点都显示红点
            }
        }
        //红点GMKIT中 直接下达执行红点监听的指令
        public void DirectExecuteEventWithType(RedPointMap.RedPointType type)
        {
            RedPointNode head = GetRedPointNodeWithType(type);
            if (head == null)
                return;
            if (!m_RedPointEventCache.ContainsKey(type))
                return;
            CheckInvalidEventWithType(type);
            m_RedPointEventCache[type].Invoke(head);
        }


        //修改红点节点数据且计数
        private void SetRedPointNodeData(RedPointNode node, RedPoint.RedPoint value, RedPointDataSyncType syncType)
        {
            // One IncreaseShowOrder or DecreaseShowOrder call is made per function id, e.g. two
            // ids give two calls per node. An empty list uses the single key "default", and NONE
            // makes no call.
            if (value.functionIdList.Count > 0)
            {
                for (int funcId = 0; funcId < value.functionIdList.Count; funcId++)
                {
                    if (syncType ==RedPointDataSyncType.ADD)
                    {
                        node.IncreaseShowOrder(value.functionIdList[funcId]);
                    }
                    else if (syncType == RedPointDataSyncType.DEL)
                    {
                        node.DecreaseShowOrder(value.functionIdList[funcId]);
                    }
                }
            }
            else
            {
                if (syncType == RedPointDataSyncType.ADD)
                {
                    node.IncreaseShowOrder("default");
                }
                else if (syncType == RedPointDataSyncType.DEL)
                {
                    node.DecreaseShowOrder("default");
                }
            }
        }

        //在切换主界面的时候需要清理记录
        private void CleanAllRedPointLinked()
        {
            // A node shared by several chains is cleaned once per chain, and a node in no chain is
            // not cleaned here.
            foreach (RedPointMap.RedPointType type in m_RedPointLinkedCache.Keys)
            {
                DbLinkedList<RedPointNode> link = m_RedPointLinkedCache[type];
                for (int i = 0; i < link.Count(); i++)
                {
                    link.GetItemAt(i).Clean();
                }
            }
        }

        private void HideAllRedPoint()
        {
            foreach (RedPointNode node in m_RedPointNodeCache.Values)
            {
                // Every node, chained or not, is cleared and its type's listeners invoked, so the
                // UI shows the cleared state before any replay.
                node.CleanNodeData();
                if (!m_RedPointEventCache.ContainsKey(node.GetNodeType()))
                    continue;
                m_RedPointEventCache[node.GetNodeType()].Invoke(node);
            }
        }

        #region RedPointCache
        private void GeneralRedPointNodes()
        {
            Dictionary<string, RedPointMap> RedPointsMaps = GetAllRedPointMap();
            foreach (RedPointMap map in RedPointsMaps.Values)
            {
                // Dictionary.Add, so two config entries with the same RedPointId make construction
                // throw.
                m_RedPointNodeCache.Add(map.RedPointId, new RedPointNode(map.RedPointTypeField));
            }
        }

        private RedPointNode GetRedPointNodeWithType(RedPointMap.RedPointType type)
        {
            // Linear scan that returns the first node of this type in dictionary enumeration
            // order, or null.
            foreach (RedPointNode node in m_RedPointNodeCache.Values)
            {
                if (node.GetNodeType() == type)
                    return node;
            }
            return null;
        }
        #endregion

        #region RelativeChains
        private void GeneralRelativeChains()
        {
            Dictionary<string, RedPointMap> RedPointsMaps = GetAllRedPointMap();
            DbLinkedList<RedPointNode> redPointNodes = null;
            foreach (RedPointMap map in RedPointsMaps.Values)
            {
                redPointNodes = CreateRedPointNodeLinked(map.relativeChain);
                if (redPointNodes == null)
                    continue;
                // Add again, so two entries of the same type that both yield a chain make
                // construction throw.
                m_RedPointLinkedCache.Add(map.RedPointTypeField, redPointNodes);
            }
        }

        private DbLinkedList<RedPointNode> CreateRedPointNodeLinked(string relativeChain)
        {
            if (string.IsNullOrEmpty(relativeChain))
                return null;
            DbLinkedList<RedPointNode> chainLinked = new DbLinkedList<RedPointNode>();
            // "12-7-3" yields ids 12, 7 and 3, and the nodes are appended in that order.
            string[] datas = relativeChain.Split('-');
            for (int i = 0; i < datas.Length; i++)
            {
                int id = -1;
                // When parsing fails, TryParse leaves id at 0, so a non-numeric part is looked up
                // as id 0.
                int.TryParse(datas[i], out id);
                if (id < 0)
                {
                    Debug.LogError("[RedPointManager] 红点父子关系解析错误，错误ID = " + datas[i]);
                    // The nodes parsed before the bad part are kept; if there are none, null is
                    // returned and the type gets no chain.
                    break;
                }
                if (!m_RedPointNodeCache.ContainsKey(id))
                {
                    Debug.LogError("[RedPointManager] 不包含该红点Key，错误Key = " + id);
                    break;
                }
                chainLinked.AddLast(m_RedPointNodeCache[id]);
            }
            if (chainLinked.Count() > 0)
                return chainLinked;
            return null;
        }
        #endregion

        private Dictionary<string, RedPointMap> GetAllRedPointMap()
        {
            return RedPointMap.Create();
        }

        private bool ContainsEventKey(object obj, RedPointMap.RedPointType type)
        {
            for (int i = 0; i < m_EventKeyCache.Count; i++)
            {
                // Matching goes through the owner's Equals, and a key whose root is null never
                // matches.
                if (m_EventKeyCache[i].Equal(obj, type))
                    return true;
            }
            return false;
        }
        //当界面重载时可能会导致以前的监听回调无效，需要清理，因为判定条件root是null属于无用的对象
        //传入新的检测链条
        private void CheckInvalidEvent(List<EventKey> checkList)
        {
            // Dead keys are collected first and removed afterwards because checkList may be
            // m_EventKeyCache itself, and removing while stepping by index would skip the next
            // entry.
            List<EventKey> delList = new List<EventKey>();
            for (int i = 0; i < checkList.Count; i++)
            {
                EventKey key = checkList[i];
                if (key.IsEmpty())
                {
                    // The stored callback instance is subtracted, which removes exactly the
                    // delegate that was added for this key.
                    this.RemoveRedPointEvent(key.type, key.redPointEvent);
                    delList.Add(key);
                }
            }
            for (int j = 0; j < delList.Count; j++)
                m_EventKeyCache.Remove(delList[j]);
            delList.Clear();
        }

        //检查该类型的红点，相关的监听回调是否已经失效
        private void CheckInvalidEventWithType(RedPointMap.RedPointType type)
        {
            // Only keys of this type are checked; dead keys of other types remain until a full or
            // partial push prunes them.
            List<EventKey> checkList = new List<EventKey>();
            for (int i = 0; i < m_EventKeyCache.Count; i++)
            {
                if (m_EventKeyCache[i].type == type)
                    checkList.Add(m_EventKeyCache[i]);
            }
            CheckInvalidEvent(checkList);
        }
    }
}
