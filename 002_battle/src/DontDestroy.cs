/*
 * Keeps the attached GameObject alive across scene loads once Start runs.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour
{
    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }
}
