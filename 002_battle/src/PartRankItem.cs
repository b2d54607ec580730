/*
 * Drives one row of the charge ranking list. SetData either shows an empty placeholder, or fills
 * in the player's name and charged count and binds the check button. It then shows a medal sprite
 * for ranks 1 to 3, or the rank number for any other rank. Pressing check asks the server for that
 * player's role info by userId and opens the other-role info view with the reply.
 */
using activityChargeRank;
using UnityEngine;
//排行榜   数据展示
public class PartRankItem : MonoBehaviour
{
	private string userId;

	private RankItem data
	{
		get;
		set;
	}

	/// <summary>
	/// data may be null when blnEmpty is true; the name, count and check button are hidden in that
	/// case. index is the one-based rank.
	/// </summary>
	public void SetData(RankItem data, int index,bool blnEmpty)
	{
		this.data = data;
		UILabel labName = transform.Find("Name").GetComponent<UILabel>();
		UILabel labCount = transform.Find("icon/rechargecount").GetComponent<UILabel>();
		UISprite spEmpty = transform.Find("Sprite").GetComponent<UISprite>();
		UISprite spIcon = transform.Find("icon").GetComponent<UISprite>();
		UIButton btnCheck = transform.Find("btn_check").GetComponent<UIButton>();
        UILabel lblRank = transform.Find("rank").GetComponent<UILabel>();
		if(blnEmpty)
		{
			spEmpty.gameObject.SetActive(true);
			labName.gameObject.SetActive(false);
			labCount.gameObject.SetActive(false);
			spIcon.gameObject.SetActive(false);
			btnCheck.gameObject.SetActive(false);
		}
		else
		{
			spEmpty.gameObject.SetActive(false);
			labName.gameObject.SetActive(true);
			labCount.gameObject.SetActive(true);
			spIcon.gameObject.SetActive(true);
			btnCheck.gameObject.SetActive(true);
			labName.text = data.userName;
			labCount.text = data.count.ToString();
			GameObjectExtension.SetClickEvent(btnCheck, OnCheckClick);
		}
        UISprite spBg = transform.Find("bg_1st").GetComponent<UISprite>();
        // Ranks 1 to 3 use the medal sprite instead of the number. For example, index 2 shows
        // font_2nd with the rank label hidden, while index 7 hides the sprite and prints 7.
        if (index <=3)
        {
            lblRank.gameObject.SetActive(false);
            spBg.gameObject.SetActive(true);
            if (index == 1)
            {
                spBg.spriteName = "font_1st";
            }
            else if (index == 2)
            {
                spBg.spriteName = "font_2nd";
            }
            else if (index == 3)
            {
                spBg.spriteName = "font_3rd";
            }
        }
        else
        {
            lblRank.gameObject.SetActive(true);
            spBg.gameObject.SetActive(false);
            lblRank.text = index.ToString();
        }
		transform.Find("rank").GetComponent<UILabel>().text = index.ToString();
	}
	
	void OnCheckClick()
	{
		OtherRoleAttr.OtherRoleAttrRequest request = new OtherRoleAttr.OtherRoleAttrRequest();
		request.type = OtherRoleAttr.EMsgType.UStarInfo;
		request.userId = data.userId;
		RequestSender.SendMessage<OtherRoleAttr.OtherRoleAttrRequest, OtherRoleAttr.OtherRoleAttrResponse>(
			MsgDef.Command.MSCmdOtherRoleAttrRequest, 
			request,
			delegate(int cmdId, int seqId, OtherRoleAttr.OtherRoleAttrResponse msgRecv)
			{
				OtherRoleAttr.OtherRoleAttr otherRole = msgRecv.info;
				UIOtherRoleInfoView.Show(otherRole);
			}
		);
	}
}
