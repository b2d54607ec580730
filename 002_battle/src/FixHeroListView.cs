/*
 * Acts as the ListViewInterface data source that feeds a recycling ListView with hero head icons
 * for the equipment screen. InitListView must run first, because SetSelect, ScrollToIndex and
 * UpdateRedPointState all call into the stored list view. Selection and red point changes take
 * effect by triggering a refresh of the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class FixHeroListView : ListViewInterface
{ 
	private const string itemIndentify = "HeroIcon";
	
	private ListView m_ListView;
	private List<tagRoleData> m_HeroDataList = new List<tagRoleData>();
	private System.Action<string> OnClickEvent;
	private InterLayer.RedPointNode m_RedPoint;
	private string m_SelectUUID = string.Empty;
	
	public void InitListView(ListView listView)
	{
		listView.manager = this;
		listView.Init(ListView.ListViewScrollStyle.Top);
		m_ListView = listView;
	}
	
	/// <summary>
	/// Replaces the current list instead of appending to it.
	/// </summary>
	public void AddHeroDataRange(List<tagRoleData> roleList)
	{
		if (m_HeroDataList.Count > 0)
		{
			m_HeroDataList.Clear();
		}
		m_HeroDataList.AddRange(roleList);
	}
	
	public void SetClickEvent(System.Action<string> click)
	{
		OnClickEvent = click;
	}
	
	public void SetSelect(string uuid)
	{ 
		m_SelectUUID = uuid;
		m_ListView.Refresh();
	} 
	
	public void ScrollToIndex(int index)
	{ 
		m_ListView.ScrollToRow(index);
	}

	public void UpdateRedPointState(InterLayer.RedPointNode node)
	{
		m_RedPoint = node;
		m_ListView.Refresh();
	}
	
	/// <summary>
	/// Data is bound only for rows inside the list. Selection compares the icon's role id with the
	/// selected uuid, and the red point is set only once a node has been supplied.
	/// </summary>
	private void UpdateCell(PartRoleHeadIcon headIcon, int index)
	{	
		if (index < m_HeroDataList.Count)
		{
			headIcon.SetData(m_HeroDataList[index], ViewID.UIFixEquip);
			headIcon.m_IconOnClick = OnClickEvent;				
		}
		if (m_SelectUUID.Equals(headIcon.RoleId))
		{
			headIcon.Selected = true;
		} else
		{
			headIcon.Selected = false;
		} 
		if (m_RedPoint != null)
		{
			headIcon.SetRedPointState(m_RedPoint.IsShowWithId(headIcon.RoleTemplateId));
		}
	} 
	
	#region ListViewInterface
	/// <summary>
	/// Reuses a cell with the HeroIcon identity when one is available. Otherwise it creates a cell
	/// from the head icon prefab, adding and initializing the component if needed.
	/// </summary>
	public Cell CellForRow(ListView listView, int row)
	{
		Cell cell = listView.CellForReuseIndentify(itemIndentify);
		PartRoleHeadIcon headIcon = null;
		
		if (cell == null)
		{
			cell = new Cell(listView);
			cell.identify = itemIndentify;
			
			const string Path = "Assets/UIPrefab/MainCity/RoleInfo/Role/List/Part_RoleHeadIcon.prefab";
			GameObject go = GameFramework.UIPoolManager.Instance.GetUIPrefab(Path, ViewID.UIFixEquip);
			headIcon = go.GetComponent<PartRoleHeadIcon>();
			if (!headIcon)
			{
				headIcon = go.AddComponent<PartRoleHeadIcon>();
			}
			headIcon.Init();
			cell.content = go;
		} else 
		{
			headIcon = cell.content.GetComponent<PartRoleHeadIcon>();
		}
		if (headIcon)
		{
			UpdateCell(headIcon, row);
		}
		return cell;
	}

	public float SpacingForRow(ListView listView, int row)
	{
		return 114;
	}

	public uint CountOfRows(ListView listView)
	{
		return (uint)m_HeroDataList.Count;
	}
	
	/// <summary>
	/// Clearing the node makes later cell updates skip the red point state.
	/// </summary>
	public void OnExit()
	{
		m_RedPoint			= null;
	}
	#endregion
}
