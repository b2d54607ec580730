using UnityEngine;

/// <summary>
/// Destroys its own object the given number of seconds after Start.
/// </summary>
public class AutoDestroySelf : MonoBehaviour {
	public float second;

	// Use this for initialization
	void Start () {
		Destroy (gameObject, second);	}
	

}
