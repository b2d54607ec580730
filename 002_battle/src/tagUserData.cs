/*
 * Component carrying one string, one Vector3 and three object-typed values in public fields.
 */
using UnityEngine;

public class tagUserData : MonoBehaviour
{
    public object m_nValue;
    public string m_strValue;
    public Vector3 m_vecValue;
    public object m_objValue;
    public object m_objValue2;

    void Start()
    {
        
    }
}
