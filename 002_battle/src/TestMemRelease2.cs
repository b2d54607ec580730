using UnityEngine;

public class TestMemRelease2 : MonoBehaviour {
    private float timeCal;
    private GameObject obj;

	// Use this for initialization
	void Start () {
	
	}
    public void SetNull()
    {
        obj = null;
    }
	// Update is called once per frame
	void Update () {
        timeCal += Time.deltaTime;
        // After six seconds, which is past all release steps in TestMemRelease, this logs the
        // names held by its static fields on every frame.
        if(timeCal > 6)
        {
            Debug.LogError("transform.GetComponent<TestMemRelease>().obj  " + TestMemRelease.obj.name);
            Debug.LogError("transform.GetComponent<TestMemRelease>().obj  " + TestMemRelease.obj1.name);
            Debug.LogError("transform.GetComponent<TestMemRelease>().obj  " + TestMemRelease.obj2.name);
            Debug.LogError("transform.GetComponent<TestMemRelease>().obj  " + TestMemRelease.obj3.name);
            Debug.LogError("transform.GetComponent<TestMemRelease>().obj  " + TestMemRelease.obj4.name);
            Debug.LogError("transform.GetComponent<TestMemRelease>().obj  " + TestMemRelease.obj5.name);
        }
	}
}
