/*
 * Bridges a UI view's lifecycle to Lua code looked up by the GameObject's name. Each overridden
 * hook runs the base implementation first and then calls the Lua method of the same name through
 * LuaUtil.CallMethod, passing its arguments along; InitViewProperty also passes the GameObject and
 * this adapter. Click handlers registered from Lua are kept per button name. The adapter disposes
 * those LuaFunction references when they are replaced or removed, and at ViewWillDestroy.
 */
using UnityEngine;
using System.Collections.Generic;
using LuaInterface;

namespace GameFramework
{
    public class LuaViewAdapter : UIBaseView
    {
        //关联所有的 按钮组件
        private Dictionary<string, LuaFunction> buttons = new Dictionary<string, LuaFunction>();
        public LuaViewAdapter():base()
        {
        }

        protected override void InitViewProperty()
        {
            base.InitViewProperty();
            
            LuaUtil.CallMethod(name, "InitViewProperty", gameObject, this);
        }

        protected override void OnBindViewElements()
        {
            base.OnBindViewElements();

            LuaUtil.CallMethod(name, "OnBindViewElements");
        }

        protected override void InitUIView()
        {
            base.InitUIView();

            LuaUtil.CallMethod(name, "InitUIView");
        }

        protected override GameObject Init3DBackGround()
        {
            base.Init3DBackGround();

            // Only a single return value is used as the background, so a Lua method returning
            // nothing or several values gives null; the base result is discarded.
            object[] results = LuaUtil.CallMethod(name, "Init3DBackGround");
            if (results.Length == 1)
            {
                return results[0] as GameObject;
            }
            return null;
        }

        protected override void InitData(ViewData viewData)
        {
            base.InitData(viewData);

            LuaUtil.CallMethod(name, "InitData", viewData);
        }

        protected override void ResetView()
        {
            base.ResetView();

            LuaUtil.CallMethod(name, "ResetView");
        }

        protected override void OnShowView()
        {
            base.OnShowView();

            LuaUtil.CallMethod(name, "OnShowView");
        }

        protected override void OnActive()
        {
            base.OnActive();

            LuaUtil.CallMethod(name, "OnActive");
        }

        protected override void OnViewFirstStartFinish()
        {
            base.OnViewFirstStartFinish();

            LuaUtil.CallMethod(name, "OnViewFirstStartFinish");
        }

        public override void OnMessage(IMessage message)
        {
            base.OnMessage(message);

            LuaUtil.CallMethod(name, "OnMessage", message);
        }

        protected override void OnDeactive()
        {
            base.OnDeactive();

            LuaUtil.CallMethod(name, "OnDeactive");
        }

        protected override void OnHideView(System.Action callbackAction)
        {
            base.OnHideView(callbackAction);

            // The callback goes to Lua as well as to the base, so both receive it.
            LuaUtil.CallMethod(name, "OnHideView", callbackAction);
        }

        protected override void ViewWillDestroy()
        {
            base.ViewWillDestroy();

            // Click functions are disposed before the Lua hook runs.
            ClearClick();
            LuaUtil.CallMethod(name, "ViewWillDestroy");
        }

        #region Click Event

        /// <summary>
        /// Keys by go.name, so two buttons sharing a name share one slot and the later function
        /// wins.
        /// </summary>
        public void AddClick(GameObject go, LuaFunction luafunc)
        {
            if (null == go || null == luafunc)
            {
                Debugger.Log("<color=red>[LuaViewAdapter] can not add click event, go:{0}, luafunc:{1}</color>", go, luafunc);
                return;
            }

            if (buttons.ContainsKey(go.name))
            {
                // The replaced function is disposed before the new one takes the slot.
                buttons[go.name].Dispose();
                buttons[go.name] = luafunc;
            }
            else
            {
                buttons.Add(go.name, luafunc);
            }

            // Each call adds another listener, and a listener fires only while its own function is
            // still the one stored for this name, so replaced or removed handlers go silent.
            // Example: AddClick(btn, f) and then AddClick(btn, g) leave two listeners, and a click
            // calls only g.
            LuaBridge.AddUIClickEvent(go, o =>
            {
                LuaFunction current;
                if (buttons.TryGetValue(go.name, out current) && current == luafunc)
                {
                    luafunc.Call(go);
                }
            });
        }

        public void RemoveClick(GameObject go)
        {
            if (null == go)
            {
                return;
            }

            LuaFunction func = null;
            if (buttons.TryGetValue(go.name, out func))
            {
                // Only the dictionary entry is removed; the UI listener stays, finds no match and
                // does nothing.
                buttons.Remove(go.name);
                func.Dispose();
                func = null;
            }
        }

        public void ClearClick()
        {
            if (buttons.Count > 0)
            {
                // Disposes every stored function and then empties the table.
                var iter = buttons.Values.GetEnumerator();
                while (iter.MoveNext())
                {
                    iter.Current.Dispose();
                }
                buttons.Clear();
            }
        }

        #endregion
    }
}
