/*
 * Shows a pop-up card with a group's icon, name, level, leader, member count and power next to a
 * clicked object. GCompGroupInfoLogic is a pooled singleton. It stores the clicked GameObject and
 * the group data, then asks GCompGroupInfoView to open. When the view is available, its InitView
 * callback passes the stored pair to UpdateView, which moves the card beside the target, clamps it
 * to the screen and fills the labels. ShowView and HideView hand the call to a Lua function
 * instead when one is registered under the same class and method names.
 */
using UnityEngine;
using GameFramework;


public class GCompGroupInfoLogic
{
    GameObject targetGO;
    GCompGroupInfo groupInfo;

    public static GCompGroupInfoLogic Instance
    {
        get
        {
            return SingletonPool.Get<GCompGroupInfoLogic>();
        }
    }

    /// <summary>
    /// When a Lua override exists, the arguments go to Lua and neither field is written. Otherwise
    /// the clicked object and data are kept on the singleton, because InitView only receives the
    /// view and reads them back from here.
    /// </summary>
    public void ShowView(GameObject clickGO, GCompGroupInfo groupInfo)
    {
        if (CSharpFunctionToLua.Check("GCompGroupInfoLogic", "ShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("GCompGroupInfoLogic", "ShowView", new object[] { clickGO, groupInfo });
            return;
        } 
        this.targetGO = clickGO;
        this.groupInfo = groupInfo;

        GCompGroupInfoView.ShowView(new UIActiveEvent(InitView));
    }

    public void HideView()
    {
        if (CSharpFunctionToLua.Check("GCompGroupInfoLogic", "HideView"))
        {
            CSharpFunctionToLua.CallLuaFunction("GCompGroupInfoLogic", "HideView", new object[] { });
            return;
        } 
        UIManager.Instance.CloseView(ViewID.GCompGroupInfo);
    }

    /// <summary>
    /// Runs as the UIActiveEvent callback once the view exists. Only a null view is rejected before
    /// the cast result is used.
    /// </summary>
    private void InitView(View view)
    {
        if (null == view)
            return;

        GCompGroupInfoView viewScript = view as GCompGroupInfoView;
        viewScript.UpdateView(this.targetGO, this.groupInfo);
    }
}

public class GCompGroupInfoView : UIBaseView
{
	GameObject offset;
	UITexture texGroupIcon;
	UILabel labelGroupName;
	UILabel labelGroupLv;
    UILabel labelGroupLeader;
    UILabel labelGroupNum;
	UILabel labelPower;
	UISprite spriteBG;

    Vector3 figerOffset;
	float logicMiddleX = 10;

	/// <summary>
	/// After asking the UI manager to show the view, the callback is also invoked directly whenever
	/// GetView already returns a live instance. The Unity bool test is false for a destroyed view.
	/// </summary>
	public static void ShowView(UIActiveEvent activeEvent)
	{
		uiManager.ShowView<GCompGroupInfoView>(ViewID.GCompGroupInfo, activeEvent);
		var instance = uiManager.GetView(ViewID.GCompGroupInfo) as GCompGroupInfoView;
		if (instance)
		{
			activeEvent(instance);
		}
	}

	/// <summary>
	/// Positioning happens before the labels are set. MovePosition reads spriteBG's size, so the
	/// background must already be bound by OnBindViewElements.
	/// </summary>
	public void UpdateView(GameObject targetGO, GCompGroupInfo groupInfo)
	{
		MovePosition(targetGO);
		SetGroupInfo(groupInfo);
	}

   /// <summary>
   /// Snaps the offset root onto the target in world space, then works in local space. If the local
   /// x is at or left of logicMiddleX, the card is pushed right by half the background width plus
   /// 50; otherwise it is pushed left. Example: width 300 gives 150 + 50 = 200, so x = -100 becomes
   /// 100. Widths are integers, so a width of 301 also gives 150.
   /// </summary>
   void MovePosition(GameObject targetGO)
    {
        offset.transform.position = targetGO.transform.position;
        Vector3 offsetPosition = offset.transform.localPosition;

        figerOffset = new Vector3((float)(spriteBG.width / 2 + 50),0,0);

        if(offsetPosition.x <= logicMiddleX)
        {
            offsetPosition += figerOffset;
        }
        else
        {
            offsetPosition -= figerOffset;
        }

        // Keeps the whole background inside the display horizontally. With a display width of 1136
        // and a background width of 300, x is clamped to [-418, 418].
        float minX = -DeviceInfo.DisplayScreenWidth / 2 + spriteBG.width / 2;
        float maxX = DeviceInfo.DisplayScreenWidth / 2 - spriteBG.width / 2;

        if (offsetPosition.x < minX)
        {
            offsetPosition = new Vector3(minX, offsetPosition.y, offsetPosition.z);
        }
        else if(offsetPosition.x > maxX)
        {
            offsetPosition = new Vector3(maxX, offsetPosition.y, offsetPosition.z);
        }

        // Vertical limits are fixed rather than taken from the device. A background height of 200
        // clamps y to [-220, 220].
        var minY = -320 + spriteBG.height / 2;
        var maxY = +320 - spriteBG.height / 2;

        if (offsetPosition.y <minY)
        {
            offsetPosition = new Vector3(offsetPosition.x, minY, offsetPosition.z);
        }
        else if (offsetPosition.y > maxY)
        {
            offsetPosition = new Vector3(offsetPosition.x, maxY, offsetPosition.z);
        }

        offset.transform.localPosition = offsetPosition;
    }

	void SetGroupInfo(GCompGroupInfo groupInfo)
	{
		texGroupIcon.mainTexture = GroupUtil.LoadGroupIcon(groupInfo.IconId);
		labelGroupName.text     = groupInfo.GroupName;
		labelGroupLv.text      = groupInfo.GroupLv.ToString();
        labelGroupLeader.text = groupInfo.LeaderName;
        // Shown as current over maximum, for example 12/20.
        labelGroupNum.text    = string.Format("{0}/{1}", groupInfo.MemberNum, groupInfo.MaxMemberNum);
        labelPower.text =groupInfo.Power.ToString();
	}

	protected override void OnBindViewElements()
	{
		base.OnBindViewElements();

		// Every widget lives under the "offset" child, so moving that one transform in
		// MovePosition carries the whole card.
		offset = gameObject.FindCom("offset");
		texGroupIcon = gameObject.FindCom("offset/Icon").GetComponent<UITexture>();
		labelGroupName = gameObject.FindCom("offset/Name").GetComponent<UILabel>();
		labelGroupLv = gameObject.FindCom("offset/Level/Value").GetComponent<UILabel>();
        labelGroupLeader = gameObject.FindCom("offset/BossName/BossName").GetComponent<UILabel>();
        labelGroupNum = gameObject.FindCom("offset/Members/Value").GetComponent<UILabel>();
		labelPower = gameObject.FindCom("offset/Fighting/Fighting").GetComponent<UILabel>();
		spriteBG = gameObject.FindCom("offset/Bg").GetComponent<UISprite>();	
	}

	/// <summary>
	/// Registers the view as a pop-up with the ExtenalStandalone show mode and no collider mode.
	/// </summary>
	protected override void InitViewProperty()
	{
		base.InitViewProperty();
		m_ViewProperty.viewType = UIViewType.PopUp;
        m_ViewProperty.showMode = UIViewShowMode.ExtenalStandalone;
        m_ViewProperty.colliderMode = UIViewColliderMode.None;
    }
}
