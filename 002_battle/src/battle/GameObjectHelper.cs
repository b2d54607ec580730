/*
 * Null test that also treats destroyed Unity objects as null.
 */
using battle;
using System;
using UnityEngine;

namespace battle
{
    public class GameObjectHelper
    {
        public GameObjectHelper()
        {
        }


        /// <summary>
        /// 判断是否为空,由于unity自己实现的null判断比较诡异，这里对此做统一处理 
        /// 空时返回false
        /// </summary>
        public static bool notNull(System.Object target)
        {
            // A destroyed UnityEngine.Object held as System.Object passes the reference check, but
            // its overridden Equals(null) returns true.
            if (target != null && !target.Equals(null))
            {
                return true;
            }
            return false;
        }
    }
}
