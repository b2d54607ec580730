/*
 * Lets a caller remove the GameObject this component sits on.
 */
using System;
using UnityEngine;
public class DestroyTips : MonoBehaviour
{
	public void Destroy()
	{
		UnityEngine.Object.Destroy(base.gameObject);
	}
}
