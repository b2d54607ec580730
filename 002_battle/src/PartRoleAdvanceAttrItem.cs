/*
 * Shows one attribute row with before and after values, a name label and a background, and also
 * runs in edit mode. Init caches the children once. Attr and Attrs accept the QualityAttri type
 * from either logic class, ignore null, and write only the two numbers. Name and BgActive use the
 * cached references, so Awake's Init must have run first.
 */
using UnityEngine;
[ExecuteInEditMode]
public class PartRoleAdvanceAttrItem : MonoBehaviour
{
    
    Transform item;
    UILabel before;
    UILabel after;
    UILabel name;
    GameObject bg;
    void Awake()
    {
        Init();
    }
    void Init()
    {
        if (item != null)
            return;
        item = transform;
        before = transform.Find("BeforeAttri").GetComponent<UILabel>();
        after = transform.Find("AfterAttri").GetComponent<UILabel>();
        name = transform.Find("Label").GetComponent<UILabel>();
        bg = transform.Find("Bg").gameObject;

    }
    public RoleAdvanceSucceedLogic.QualityAttri Attr
    {
        set
        {
            if (value == null) return;
            Init();
            // The attribute's name field is not used here; callers set the label through Name.
            before.text = value.beforeValue.ToString();
               after.text = value.afterValue.ToString();
        }

    }
    public RoleAdvanceLogic.QualityAttri Attrs
    {
        set
        {
            if (value == null) return;
            Init();
            before.text = value.beforeValue.ToString();
            after.text = value.afterValue.ToString();
        }

    }

    public bool BgActive
    {
        set
        {
            bg.SetActive(value);
        }
    }
    public string Name
    {
        set
        {
            name.text = value;
        }
    }
}
