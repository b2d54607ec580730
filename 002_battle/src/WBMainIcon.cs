/*
 * Every five seconds, starting at once, raises the ShowIcon UI event whenever WBDataHolder returns
 * data. OnDestroy stops the repeat.
 */
using UnityEngine;

public class WBMainIcon : MonoBehaviour 
{

    WBState state;
    int version;

    public void Awake()
    {
        InvokeRepeating("UpdateAndCheck",0,5);
    }


    void UpdateAndCheck()
    {
        CheckTime();
    }


  

    void CheckTime()
    {
        var wbData = WBDataHolder.Instance.Get();

        if(wbData == null)
        {
            return;
        }

        UIEventSystem.UIEventMgr.Raise(WBEvtEnum.ShowIcon.ToString(),null);
    }

    public void  OnDestroy()
    {
        CancelInvoke("UpdateAndCheck");
    }
   
}
