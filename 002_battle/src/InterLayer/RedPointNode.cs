/*
 * Counts reasons to show a red-point badge for one RedPointType, split by string id. Each id holds
 * a counter that IncreaseShowOrder raises and DecreaseShowOrder lowers but never below 0. IsShow
 * and IsShowWithId read the counters, and Clean or CleanNodeData reset them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace InterLayer
{
    public class RedPointNodeData
    {
        public string id;
        public int showOrder;

        public RedPointNodeData(string id)
        {
            this.id = id;
            this.showOrder = 0;
        }

        public void Clean()
        {
            this.showOrder = 0;
        }
    }

    public class RedPointNode
    {
        CONFIG_RedPoint.RedPointMap.RedPointType type;
        Dictionary<string, RedPointNodeData> datas;

        public RedPointNode(CONFIG_RedPoint.RedPointMap.RedPointType type)
        {
            this.type = type;
            this.datas = new Dictionary<string, RedPointNodeData>();
        }

        /// <summary>
        /// Creates the entry on first use. Increasing twice and then decreasing once leaves the
        /// count at 1, and the badge shows. Null or empty ids are ignored.
        /// </summary>
        public void IncreaseShowOrder(string id = "default")
        {
            if(string.IsNullOrEmpty(id))
            {
                return;
            }
            if (!this.datas.ContainsKey(id))
            {
                this.datas[id] = new RedPointNodeData(id);
            }
            this.datas[id].showOrder++;
        }

        public void DecreaseShowOrder(string id = "default")
        {
            if (string.IsNullOrEmpty(id))
            {
                return;
            }
            // An unknown id still gets an entry at 0, so later IsShow calls answer for that id
            // directly instead of falling back to the any-id check.
            if (!this.datas.ContainsKey(id))
            {
                this.datas[id] = new RedPointNodeData(id);
            }
            if (this.datas[id].showOrder <= 0)
            {
                return;
            }
            this.datas[id].showOrder--;
        }

        public bool IsShow(string id = "default")
        {
            if (string.IsNullOrEmpty(id))
            {
                return false;
            }
            // A known id answers for itself, and an unknown id answers whether any id has a
            // positive count. For example, with {a:0, b:2}, IsShow("c") is true but IsShow("a") is
            // false.
            if (this.datas.ContainsKey(id))
            {
                return this.datas[id].showOrder > 0 ? true : false ;
            }
            else if (this.datas.Count > 0)
            {
                bool anyShown = false;

                //检查所有数据
                foreach (string _id in this.datas.Keys)
                {
                    anyShown = this.datas[_id].showOrder > 0 ? true : anyShown;
                }
                return anyShown;
            }
            else
            {
                return false;
            }
        }

        public bool IsShowWithId(string id)
        {
            // Unlike IsShow, an unknown id gives false with no fallback; a null id throws from
            // ContainsKey.
            return this.datas.ContainsKey(id) && this.datas[id].showOrder > 0;
        }

        public void Clean()
        {
            this.datas.Clear();
        }

        public void CleanNodeData()
        {
            // Unlike Clean, this keeps every id, so GetNodeIdList still lists them, and only
            // resets the counts to 0.
            foreach (string id in this.datas.Keys)
            {
                this.datas[id].Clean();
            }
        }

        public CONFIG_RedPoint.RedPointMap.RedPointType GetNodeType()
        {
            return this.type;
        }

        public IEnumerable<string> GetNodeIdList()
        {
            foreach (string id in this.datas.Keys)
            {
                yield return id;
            }
        }

        public bool ContainsKey(string id)
        {
            if (string.IsNullOrEmpty(id))
            {
                return false;
            }
            return this.datas.ContainsKey(id);
        }
    }
}
