/*
 * Holds a command id and order plus callbacks; NetworkManager fills actionEvent and the two option
 * actions for a connect.
 */
using UnityEngine;
using System;

namespace GameFramework
{
    public class ThreadEvent
    {
        public int CommandID;
        public string CommandOrder;

        public Action optionEvent_Arg1;
        public Action optionEvent_Arg2;

        public Action<Action, Action> actionEvent;
        public Action<int> callbackEvent;
    }
}
