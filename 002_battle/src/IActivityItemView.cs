/*
 * View contract for an activity tab. InitView receives the toggle title node and the content node
 * to copy; UpdateView draws an item, UpdateWhenDataChange refreshes it after its data changes, and
 * all sub-items can be hidden or shown.
 */
using UnityEngine;

public interface IActivityItemView
{
    /// <summary>
    ///  初始化界面
    /// </summary>
    /// <param name="toggleTitleNode">Toggle的Title节点</param>
    /// <param name="contentNode">要Copy出来的节点内容</param>
    void InitView(UnityEngine.GameObject toggleTitleNode, UnityEngine.GameObject contentNode);

    void HideAllSubItem();

    void ShowAllSubItem();

    void UpdateView(IActivityItem item);

    void UpdateWhenDataChange(IActivityItem item);
}
