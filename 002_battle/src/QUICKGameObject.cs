/*
 * Persistent MonoBehaviour that receives SDK callbacks and passes role data to the Android
 * activity. Awake keeps the first instance, marks it DontDestroyOnLoad and destroys any later
 * copy. LoginResult turns any info string other than "false" into SDKMgr's Uid and Sid and reports
 * that login has finished. logout either repeats the SDK login on the Start scene after 0.2 s or
 * resets the game to login from any other scene.
 */
using UnityEngine;
using MultiTasks;
using UnityEngine.SceneManagement;


public class QUICKGameObject : MonoBehaviour
{
    private static QUICKGameObject instance;

    public static QUICKGameObject Instance
    {
        get
        {
            // A new GameObject is created and returned; AddComponent runs its Awake, which stores
            // the static instance, so later calls return that same component.
            if (instance == null)
            {
                return new GameObject("QUICKGameObject")
                    .AddComponent<QUICKGameObject>();
            }
            return instance;
        }
    }

    void Start()
    {
    }

    public void Init()
    {
        Debug.Log("[QUICKGameObject] Init finish!");
    }

    private void logout()
    {
        if (SceneManager.GetActiveScene().name == "Start")
        {
            // Invoke by name calls doLogin after 0.2 s, and doLogin asks the active SDK handler to
            // log in.
            base.Invoke("doLogin", 0.2f);
        }
        else
        {
            // Plot popups are hidden only while a plot is playing, before ResetLogin runs on the
            // async UI task.
            if (PlotPlayMgr.instance != null)
            {
                UIPlotPopupSayLogic.instance.Hide();
                UIPlotSkipLogic.Instance.Hide();
            }
            AsynUITask.Run(() =>
            {
                GameController.Instance().ResetLogin(true);
            });
        }
    }

    private void doLogin()
    {
        SDKHandlerFactory.Instance.ActiveHandler.Login();
    }

    public void InnitResult(string info)
    {
        QUICKSDKLoginCallbackResult result = new QUICKSDKLoginCallbackResult();
        result.channelId = info;
        // An empty info string only logs that init finished; the result object is not kept.
        if (info == string.Empty)
        {
            Debug.Log("INIT 完成");
        }
    }

    public void LoginResult(string info)
    {
        Debug.Log("进入登陆回调");
        Debug.Log("info+++ " + info);
        if (info == "false")
        {
            return;
        }
        else
        {
            // Only the literal "false" aborts; any other string becomes both Uid and Sid, and
            // AppId, Sign, GameId and Channel are cleared before NotifyLoginFinish.
            SDKMgr.GetInstance().AppId = string.Empty;
            SDKMgr.GetInstance().Sign = string.Empty;
            SDKMgr.GetInstance().GameId = string.Empty;
            SDKMgr.GetInstance().Channel = string.Empty;
            SDKMgr.GetInstance().Uid = info;
            SDKMgr.GetInstance().Sid = info;
            SDKMgr.GetInstance().NotifyLoginFinish();
        }
    }

    public void setGameRole(string roleid, string rolename, string serverName)
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.miviren.dzfs.CustomPlayerActivity"))
        {
            using (AndroidJavaObject jo = jc.CallStatic<AndroidJavaObject>("getActivity"))
            {
                jo.Call("setGameRole", roleid,rolename,serverName);
                Debug.Log("setroleInfo");
            }
        }
    }

    void Awake()
    {
        if (instance != null)
        {
            GameObject.Destroy(this.gameObject);
            return;
        }
        instance = this;
        GameObject.DontDestroyOnLoad(this.gameObject);
    }

}
