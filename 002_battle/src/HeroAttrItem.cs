/*
 * One attribute row: Awake finds the name label on this object and the value label under a child
 * path, and SetData writes both texts.
 */
using UnityEngine;

public class HeroAttrItem : MonoBehaviour
{
    UILabel labelAttrType;
    UILabel labelAttrNumber;

    void Awake()
    {
        labelAttrType = gameObject.GetComponent<UILabel>();
        labelAttrNumber = gameObject.FindCom("offset/Sprite/Label").GetComponent<UILabel>();
    }

    public void SetData(string attrType, string attrNumber)
    {
        labelAttrType.text = attrType;
        labelAttrNumber.text = attrNumber;
    }
}
