using System;
using System.Collections.Generic;

namespace battle
{
    /// <summary>
    /// 伤害计算相关
    /// </summary>
    public class BuffCalculateControl
    {
        /// <summary>
        /// Handlers are kept per buff type in the order they were added.
        /// </summary>
        private Dictionary<eBuffType, List<Func<object, object>>> _map;
        public BuffCalculateControl()
        {
            _map = new Dictionary<eBuffType, List<Func<object, object>>>();

        }

        /// <summary>
        /// 添加处理器函数
        /// </summary>
        /// <param name="type"></param>
        /// <param name="action"></param>
        /// <returns>返回删除函数</returns>
        public Action Add(eBuffType type, Func<object, object> action)
        {
            if (!_map.ContainsKey(type))
            {
                _map[type] = new List<Func<object, object>>();
            }

            _map[type].Add(action);

            return () =>
            {
                if (!_map.ContainsKey(type))
                    return;

                if (!_map[type].Contains(action))
                    return;

                _map[type].Remove(action);
            };
        }

        /// <summary>
        /// 执行处理器函数
        /// </summary>
        /// <param name="type"></param>
        /// <param name="executeAction"></param>
        public void Execute(eBuffType type, Action<object> executeAction)
        {
            Execute(type, executeAction, null);
        }

        public void Execute(eBuffType type, object param)
        {
            Execute(type, null, param);
        }




        /// <summary>
        /// 执行处理器函数
        /// </summary>
        /// <param name="type"></param>
        /// <param name="executeAction"></param>
        /// <param name="param"></param>
        public void Execute(eBuffType type, Action<object> executeAction, object param)
        {

            if (!_map.ContainsKey(type))
                return;

            if (_map[type].Count <= 0)
                return;

            // A copy of the list is iterated, so handlers that add or remove for the same type take
            // effect from the next pass.
            List<Func<object, object>> oldlist = new List<Func<object, object>>(_map[type]);

            for (int i = 0; i < oldlist.Count; i++)
            {
                object obj = oldlist[i](param);

                if (executeAction == null)
                    continue;

                executeAction(obj);
            }

        }
    }




}
