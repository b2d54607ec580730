/*
 * Binds one difficulty entry of a trial dungeon to a UI object. SetData sets the boss and
 * difficulty icons and greys them out when the role's level is below the entry's opening level or
 * the dungeon is not scheduled today. It also hooks the button's click to SelectItems, which
 * checks the day, the remaining attempts and the dungeon type before opening the matching intro
 * panel.
 */
using UnityEngine;
using CopyTrialService;
using NSGameData;
using CONFIG_pve;

// 副本难度选择item
public class DegreeItem 
{
	/// <summary>
	/// Root UI object for this entry. SetData does nothing while it is null.
	/// </summary>
	private GameObject m_DegreeItem = null;
	private TrialData m_TrialData = null;
	private copyInfo m_CopyInfoCfg = null;

	public DegreeItem(GameObject item)
	{
		m_DegreeItem = item;
	}
	
	public void SetData(TrialData data, copyLevel cfg)
	{
		if(m_DegreeItem == null)
		{
			return;
		}
		m_TrialData = data;
		// The copy info looked up from the trial's infoId. Both SetData and SelectItems read its
		// time schedule, and SelectItems also reads its type.
		m_CopyInfoCfg = CopyInfoCfgHelper.Instance.GetCopyInfoCfg(m_TrialData.infoId);
		
		tagPlayerData roleData = NSGameData.GameData.MainRole;
		m_DegreeItem.transform.Find("boss").gameObject.GetComponent<UISprite>().spriteName = cfg.bossIcon;
		m_DegreeItem.transform.Find("boss").gameObject.GetComponent<UISprite>().MakePixelPerfect();

		bool bOpen = false;
		// Example: with openLv 30 and a level-29 role, the degree sprite becomes the locked icon,
		// the boss is greyed and bOpen stays false.
		if (roleData.Level >=  cfg.openLv)
		{
			bOpen = true;
			m_DegreeItem.transform.Find("degree").gameObject.GetComponent<UISprite>().spriteName = cfg.degreeIcon;
			m_DegreeItem.transform.Find("degree").gameObject.GetComponent<UISprite>().MakePixelPerfect();
		}
		else
		{
			bOpen = false;
			m_DegreeItem.transform.Find("degree").gameObject.GetComponent<UISprite>().spriteName = "ZT_WeiKaiQi";
			GameUtil.GraySprite(m_DegreeItem.transform.Find("boss").gameObject, true);
		}

		// This day check runs after the level check, so a dungeon closed today is locked even when
		// the level requirement is met.
		if(!m_CopyInfoCfg.time.Contains(TimeUtil.GetDayOfWeek()))
		{
			bOpen = false;
			GameUtil.GraySprite(m_DegreeItem.transform.Find("degree").gameObject, true);
			GameUtil.GraySprite(m_DegreeItem.transform.Find("boss").gameObject, true);
		}

		// Stores the difficulty config on the object itself so code holding only the GameObject
		// can read it back.
		m_DegreeItem.AddComponent<tagUserData>();
		m_DegreeItem.GetComponent<tagUserData>().m_objValue = cfg;
		
		// bOpen is captured when SetData runs. The day is tested again inside SelectItems, so a
		// click made after the day has changed still sees the current schedule.
		EventDelegate.Add(m_DegreeItem.GetComponent<UIButton>().onClick, delegate(){
			SelectItems(cfg, bOpen);
        });
	}
	
	// 副本难度选择item
	private void SelectItems(copyLevel cfg, bool bOpen)
	{
		// 今日不开放
		if(!m_CopyInfoCfg.time.Contains(TimeUtil.GetDayOfWeek()))
		{
			UIMsgTips.ShowText(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("716").Text);
			return;
		}

		if (bOpen)
		{
			// Zero or fewer remaining attempts blocks entry with message 54, even for an unlocked
			// difficulty.
			if (m_TrialData.copyCount <= 0)
			{
				UIMsgTips.ShowText(ChineseCfgHelper.instance.GetString("54"));
				return;

			}
			// Only types 3 and 4 open an intro panel. For any other type the click does nothing.
			if (m_CopyInfoCfg.type == 3)//神装副本
			{
				PVETrialIntroLogic.show(cfg, m_TrialData);
			}
			else if (m_CopyInfoCfg.type == 4)//天界副本
			{
				UIPVECelesTialIntroLogic.show(cfg, m_TrialData);	
			}
		}
		else
		{
			// Fills the "{1}" placeholder with the required level, e.g. openLv 40 gives
			// "...40...".
			UIMsgTips.ShowText(ChineseCfgHelper.instance.GetString("51").Replace("{1}", cfg.openLv + ""));
		}
	}
}
