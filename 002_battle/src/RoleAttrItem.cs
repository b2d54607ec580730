/*
 * Attribute row: the write-only value and Name properties set the text of its "value" and "name"
 * child labels, and the static path names its prefab.
 */
using UnityEngine;

public class RoleAttrItem : MonoBehaviour
{
    public string key;
    public static string GetIconPrefab()
    {
        return m_Prefab;
    }

    static string m_Prefab = "Assets/UIPrefab/MainCity/RoleInfo/Role/Base/Part_RoleAttrItem.prefab";

    public string value
    {
        set
        {
            transform.Find("value").GetComponent<UILabel>().text = value;
        }
    }
    public string Name
    {
        set
        {
            transform.Find("name").GetComponent<UILabel>().text = value;
        }
    }
}
