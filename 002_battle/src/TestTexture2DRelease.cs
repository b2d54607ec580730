using UnityEngine;

/// <summary>
/// Declares a MonoBehaviour with no fields or methods.
/// </summary>
public class TestTexture2DRelease : MonoBehaviour {
}
