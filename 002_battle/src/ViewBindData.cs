/*
 * Holds a single value of any type on a GameObject.
 */
using UnityEngine;

class ViewBindData : MonoBehaviour
{
    public object value;
}
