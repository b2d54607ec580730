/*
 * Holds one Cubemap reference, set from the inspector, for other components.
 */
using UnityEngine;

public class CubeMapSelector : MonoBehaviour {

	public Cubemap cubemapRender;
}
