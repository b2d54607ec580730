using UnityEngine;

/// <summary>
/// One row of a UTree. The row shows treeData.name in its "Label" child and marks a selected
/// second-level row with its "Select" child, when the row has such children.
/// </summary>
public class UTreeItem : MonoBehaviour
{
    public UTreeData treeData;

    public void SetData(UTreeData data)
    {
        treeData = data;
        Transform label = transform.Find("Label");
        if (label != null && label.GetComponent<UILabel>() != null)
        {
            label.GetComponent<UILabel>().text = data.name;
        }
        RefreshSelect();
    }

    public void RefreshSelect()
    {
        Transform select = transform.Find("Select");
        if (select != null)
        {
            select.gameObject.SetActive(treeData.selected);
        }
    }
}
