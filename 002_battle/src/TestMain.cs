using UnityEngine;

/// <summary>
/// Only logs a separator line when started.
/// </summary>
public class TestMain : MonoBehaviour
{
    int initIndex = 0;

    // Use this for initialization
    void Start()
    {
        Debug.Log("===========");

       
    }

    // Update is called once per frame
    void Update()
    {

    }
}
