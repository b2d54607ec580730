/*
 * An empty OnGC hook for subclasses; Recycle passes its GameObject to Pools.DeleteFromCommonPool.
 */
using UnityEngine;

public class ReusableComponent : MonoBehaviour
{
	public virtual void OnGC()
	{
	}
}

public class RecycleComponent : ReusableComponent
{
	public virtual void Recycle()
	{
		GameFramework.Pools.DeleteFromCommonPool (this.gameObject);
	}
}
