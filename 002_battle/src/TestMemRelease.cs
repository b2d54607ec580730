/*
 * Instantiates the assigned asset on Awake through a string-keyed dictionary, then runs timed
 * stages in Update: after 1 second it destroys the instance, after 2 it nulls the static
 * references and clears the dictionary, and after 3 it calls Resources.UnloadUnusedAssets.
 */
using System.Collections.Generic;
using UnityEngine;

public class TestMemRelease : MonoBehaviour
{

    public Object objAsset;
    Dictionary<string, Object> dic = new Dictionary<string, Object>();
    public static GameObject obj;
    public static GameObject obj1;
    public static GameObject obj2;
    public static GameObject obj3;
    public static GameObject obj4;
    public static GameObject obj5;
    public static GameObject obj6;
    float timeCal;

    float time1 = 1;
    float time2 = 2;
    float time3 = 3;
    float time4 = 4;
    bool done1;
    bool done2;
    bool done3;
    bool done4;

    void Awake()
    {
        dic["aaa"] = objAsset;
        obj = Instantiate(dic["aaa"]) as GameObject;
    }
    // Use this for initialization
    void Start()
    {


    }

    // Update is called once per frame
    void Update()
    {
        timeCal += Time.deltaTime;
        // The else-if chain runs at most one stage per frame, and each done flag keeps its stage
        // from repeating.
        if (timeCal > time1 && !done1)
        {
            done1 = true;
            Destroy(obj);
        }
        else if (timeCal > time2 && !done2)
        {
            done2 = true;
            obj = null;
            obj1 = null;
            obj2 = null;
            obj3 = null;
            obj4 = null;
            obj5 = null;
            dic.Clear();
        }
        else if (timeCal > time3 && !done3)
        {
            done3 = true;
            Resources.UnloadUnusedAssets();
        }
    }
}
