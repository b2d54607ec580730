/*
 * Sets up a test scene. Start finds the child named Target and three buttons, gives each button a
 * click handler, registers two logging handlers for the key "TestEnum.eT1" whose unsubscribe
 * actions are merged into one delegate, adds an AssetManager and loads the battle config. The
 * buttons load a level, spawn a pooled prefab, or raise an event and then unsubscribe.
 */
using System;
using UnityEngine;
using LuaInterface;
using GameFramework;


public class DemoScript : MonoBehaviour
{
	public Transform target;

    /// <summary>
    /// Holds both actions returned by the Register calls in Start; one Invoke runs both.
    /// </summary>
    private Action unsubscribe;

    private static Action<string, object> cdt;
    private static Action<string, object> cdu;

    // Use this for initialization
    void Start ()
	{
		target = gameObject.transform.Find ("Target");

        // LBTN, RBTN and MBTN must each exist and carry a UIButton, or Start throws here and the
        // later setup does not run.
        UIButton lBtn = gameObject.transform.Find("LBTN").gameObject.GetComponent<UIButton>();
        EventDelegate.Set(lBtn.onClick, leftBtnPressed);

        UIButton rBtn = gameObject.transform.Find("RBTN").gameObject.GetComponent<UIButton>();
        EventDelegate.Set(rBtn.onClick, rightBtnPressed);

        UIButton mBtn = gameObject.transform.Find("MBTN").gameObject.GetComponent<UIButton>();
        EventDelegate.Set(mBtn.onClick, middleBtnPressed);

        unsubscribe = UIEventSystem.UIEventMgr.Register("TestEnum.eT1", (typ,arg) =>
        {
            GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "OnRaisedDel<TestEnum> evthandler #1 called with {0},{1}", typ, arg);
        });

        // += chains the second unsubscribe onto the first, so middleBtnPressed removes both
        // handlers with one call.
        unsubscribe += UIEventSystem.UIEventMgr.Register("TestEnum.eT1", (typ, arg) =>
        {
            GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "OnRaisedDel<TestEnum> evthandler #2 called with {0},{1}", typ, arg);
        });

        // 确保有AssetMgr
        gameObject.AddComponent<AssetManager>();

        // 配置读取
        // 加载战斗配置
        ConfigMgr.instance.InitBattle();
    }

    private void leftBtnPressed()
    {
        Application.LoadLevel("Battle_Horizontal");
    }

    private void rightBtnPressed()
    {
        GameObject gameObject = GameFramework.Pools.CreateFromBattlePool("Assets/Model/Item/Prefab/500013.prefab");
        // Setting the parent to null moves the pooled object to the scene root.
        gameObject.transform.parent = null;
    }

    private void middleBtnPressed()
    {
        UIEventSystem.UIEventMgr.Raise(TestEnum.eT1.ToString(), "test middleBtnPressed");
        // Runs after Raise, so both handlers are still registered while the event is raised.
        unsubscribe.Invoke();
    }
}
