/*
 * Shows a chat message as a bubble over a player model, for a time scaled to the message's length.
 * Show fills and sizes the label, picks the background height and positions the bubble. Update
 * keeps the bubble over the model and hides it when the time runs out or the model is gone.
 */
using System;
using UnityEngine;
using ChatService;

public class GroupPreparePopSayItem : MonoBehaviour {

	//组队聊天
	const int BG_MAX_HEIGHT = 110;
	const int BG_MIN_HEIGHT = 86;
	const int NEED_CHANGE_BG_HEIGHT_LINE_NUM = 3;
	UISprite bg;
	UILabel LabelSay;
	
	EmojiExtension emojiExtObj;

	GameObject m_objFocus;
	const float minShowLong = 2f;
	float showLong;
	bool showing = false;
	float timeCal = 0;
	Camera m_cameraUI;
	Camera m_camera3D;
	string m_IDFocus;
    public String IDFocus
    {
        get { return m_IDFocus; }
    }

    Vector3 initLabelPos;

	void UIFocusTransformIn3DWorld(Camera cameraUI, Camera camera3D, Transform ui, Transform focus, float offset)
	{
		float distance = camera3D.transform.position.z - focus.position.z;
		var now_pos = camera3D.WorldToScreenPoint(focus.position);
		var ui_pos = cameraUI.GetComponent<Camera>().ScreenToWorldPoint(now_pos);
		ui.position = ui_pos;
		
		var up_pos = ui.localPosition;
		up_pos.y = up_pos.y + distance * offset;
		up_pos.z = 0;
		ui.localPosition = up_pos;
	}


	void Awake()
	{	
		// The cameras are read once, in Awake, so GroupPrepaerDataMgr must hold them before the
		// bubble is created.
		m_cameraUI = GroupPrepaerDataMgr.Instance.cameraUI;
		m_camera3D = GroupPrepaerDataMgr.Instance.camera3D;
		//控件
		LabelSay = transform.Find ("LabelSay").GetComponent<UILabel> ();
		emojiExtObj = transform.Find ("LabelSay").GetComponent<EmojiExtension> ();
		bg = transform.Find ("SpriteBG").GetComponent<UISprite> ();

		// The label's start position is kept so that each Show offsets from it rather than from
		// the previous shift.
		initLabelPos = LabelSay.transform.localPosition;
	}


	void Update()
	{
		if (showing) {
            // If the followed object is gone, the bubble is hidden at once, as at the end of its
            // time, so the pool can reuse it.
            if(m_objFocus == null)
            {
                gameObject.SetActive(false);
                showing = false;
                return;
            }
			UIFocusTransformIn3DWorld (m_cameraUI, m_camera3D, transform, m_objFocus.transform, -2.0f);
			timeCal += Time.deltaTime;
			if (timeCal > showLong) {
                gameObject.SetActive(false);
				showing = false;
			}
		}
	}

	public void Show(ChatService.ChatMessageData msgData,GameObject objFocus,string idFocus){
        gameObject.SetActive(true);
        m_IDFocus = idFocus;
        showing = true;
		timeCal = 0;

		Vector2 size;
		String str = emojiExtObj.AddAttach(string.Empty, msgData.message, msgData.attachItem, out size, true, false);
		
		LabelSay.height = (int)size.y;
		LabelSay.text = str;

		int strLong = str.Length;
		// Integer division: 23 characters give 23 / 5 = 4, plus 2, so the bubble shows for 6
		// seconds.
		showLong = strLong / 5+ minShowLong;

		//行数
		float fontSize = LabelSay.fontSize;
		// With a font size of 20, label heights of 60 and 80 give 3 and 4 lines, which select the
		// smaller and the larger background.
		int lineNum = (int)(size.y / fontSize);
		if (lineNum > NEED_CHANGE_BG_HEIGHT_LINE_NUM) {
			bg.height = BG_MAX_HEIGHT;
		} else {
			bg.height = BG_MIN_HEIGHT;		
		}

		//移动label 保证底部固定
		LabelSay.transform.localPosition = new Vector3 (initLabelPos.x, initLabelPos.y +(lineNum-1) * fontSize/2, initLabelPos.z);

		m_objFocus = objFocus;
		// Positioned here as well, so the bubble is in place before its first Update.
		UIFocusTransformIn3DWorld(m_cameraUI, m_camera3D, transform, m_objFocus.transform, -2.0f);
	}
}
