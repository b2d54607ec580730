/*
 * Once more than 6 seconds of frame time have passed, logs as errors, every frame, the name of
 * each of TestMemRelease's static objects obj through obj5, or "null".
 */
using UnityEngine;

public class TestMemRelease2 : MonoBehaviour {
    private float timeCal;
    private GameObject obj;

	// Use this for initialization
	void Start () {
	
	}
    public void SetNull()
    {
        // Clears only this component's private field, not the static fields logged below.
        obj = null;
    }
	// Update is called once per frame
	void Update () {
        timeCal += Time.deltaTime;
        if(timeCal > 6)
        {
            // Unity's overloaded comparison treats a destroyed object as null, so a destroyed but
            // still referenced instance also prints "null".
            Debug.LogError("transform.GetComponent<TestMemRelease>().obj  " + (TestMemRelease.obj != null ? TestMemRelease.obj.name : "null"));
            Debug.LogError("transform.GetComponent<TestMemRelease>().obj  " + (TestMemRelease.obj1 != null ? TestMemRelease.obj1.name : "null"));
            Debug.LogError("transform.GetComponent<TestMemRelease>().obj  " + (TestMemRelease.obj2 != null ? TestMemRelease.obj2.name : "null"));
            Debug.LogError("transform.GetComponent<TestMemRelease>().obj  " + (TestMemRelease.obj3 != null ? TestMemRelease.obj3.name : "null"));
            Debug.LogError("transform.GetComponent<TestMemRelease>().obj  " + (TestMemRelease.obj4 != null ? TestMemRelease.obj4.name : "null"));
            Debug.LogError("transform.GetComponent<TestMemRelease>().obj  " + (TestMemRelease.obj5 != null ? TestMemRelease.obj5.name : "null"));
        }
	}
}
