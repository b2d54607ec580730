/*
 * Carries an event name and an untyped parameter together as one notification.
 */
using UnityEngine;

namespace GameFramework
{
    public class NotiData
    {
        public string evName;
        public object evParam;

        public NotiData(string name,object param)
        {
            evName = name;
            evParam = param;
        }
    }
}
