/*
 * On Start, sets the first shared material's queue, then shared material i to queues[i] while both
 * arrays last, so queues[0] overrides queue; nothing changes when queues is null.
 */
using UnityEngine;

[AddComponentMenu ("Effects/SetRenderQueue")]
[RequireComponent(typeof(Renderer))]
public class SetRenderQueue : MonoBehaviour {
	public int queue = 1;
	public int[] queues;

	protected void Start() {
		if (!GetComponent<Renderer> () || !GetComponent<Renderer>().sharedMaterial || queues == null)
			return;
	
		GetComponent<Renderer>().sharedMaterial.renderQueue = queue;

		for (var i = 0; i < queues.Length && i < GetComponent<Renderer>().sharedMaterials.Length; i++)
			GetComponent<Renderer>().sharedMaterials[i].renderQueue = queues[i];
	}
}
