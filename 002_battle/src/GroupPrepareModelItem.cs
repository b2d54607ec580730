/*
 * Keeps a name label and a row of stars over a player model in the prepare scene. The cameras come
 * from GroupPrepaerDataMgr in AwakeBase, so they must be set there first. SetUI must supply the
 * followed object before Update runs.
 */
using System;
using groupCompetition;
using UnityEngine;

public class GroupPrepareModelItem : UIBaseModel {

	private UILabel Name;
	private UITable StarTable;
	private Transform Top;

	private GameObject m_objFocus;
	private Camera m_cameraUI;
	private Camera m_camera3D;
	private string m_IDFocus;
    public String IDFocus
    {
        get { return m_IDFocus; }
    }

    string starPath = "Assets/UIPrefab/MainCity/Common/Star/PART_Star_L.prefab";
    
	protected override void AwakeBase()
	{
		base.AwakeBase();

		m_cameraUI = GroupPrepaerDataMgr.Instance.cameraUI;
		m_camera3D = GroupPrepaerDataMgr.Instance.camera3D;

		Top = FindTransform("Top");
		Name = FindTransform("Name").GetComponent<UILabel>();
        StarTable = FindTransform("StarTable").GetComponent<UITable>();
    }

    public void SetUI(string id,GameObject objFocus)
    {
		m_objFocus = objFocus;
		m_IDFocus = id;

		// The id must already be in playerData, since the indexer is used. The label reads "Lv.",
		// the level, a space, then the name from GetNameAddQuality.
		PlayerBaseInfo info = GroupPrepaerDataMgr.Instance.playerData[id];
		Name.text = "Lv."+info.level+" "+ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetNameAddQuality(info.userName,info.qualityId);
    }

	public void SetStar(int num)
	{
		// Stars are added to those already under StarTable; none are removed.
		for(var i=0;i<num;i++){
			var star = GameFramework.UIPoolManager.Instance.GetUIPrefab(starPath, ViewID.GCompPrepareView);
			
			star.gameObject.SetActive(true);
			star.transform.parent = StarTable.transform;
			star.transform.localScale = Vector3.one;
		}
		StarTable.Reposition();
	}

	private void UIFocusTransformIn3DWorld(Camera cameraUI, Camera camera3D, Transform ui, Transform focus, float offset)
	{
		// The focus's screen point from the 3D camera becomes the UI position, then the label
		// rises by distance times offset. A camera at z -10, a focus at z 0 and an offset of -2
		// give +20 local units.
		float distance = camera3D.transform.position.z - focus.position.z;
		var now_pos = camera3D.WorldToScreenPoint(focus.position);
		var ui_pos = cameraUI.GetComponent<Camera>().ScreenToWorldPoint(now_pos);
		ui.position = ui_pos;
		
		var up_pos = ui.localPosition;
		up_pos.y = up_pos.y + distance * offset;
		up_pos.z = 0;
		ui.localPosition = up_pos;
	}

	void Update()
	{
		UIFocusTransformIn3DWorld(m_cameraUI, m_camera3D, transform, m_objFocus.transform, -2.0f);
	}
}
