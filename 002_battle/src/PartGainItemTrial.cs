/*
 * Shows one PVE copy entry in an item's gain-source list. SetData names the object after the trial
 * type, fills the map and difficulty labels from config, and checks through a factory whether the
 * copy is open. An open copy gets a Go button that enters it with a level check; a closed copy
 * hides the button, shows a not-open label, and shows a tip when the row is clicked.
 */
using UnityEngine;

public class PartGainItemTrial : MonoBehaviour,IEquipItemGain
{
	private UILabel name;
	private UILabel map;
	private UIButton goBtn;
	private UILabel notOpen;
	private GameObject times;
	private UILabel elite;

	public bool BgActive
	{
		set
		{
			// Alpha 1 or 0 hides the background visually while keeping its object active.
			transform.Find("bg").GetComponent<UISprite>().alpha = value ? 1 : 0;
		}
	}

	private void Awake()
	{
		name = gameObject.FindCom("Name").GetComponent<UILabel>();
		// The name starts empty, and only trial type 4 fills it later.
		name.text = string.Empty;
		map = gameObject.FindCom("Map").GetComponent<UILabel>();
		goBtn = gameObject.FindCom("Btn").GetComponent<UIButton>();
		notOpen = gameObject.FindCom("notOpen").GetComponent<UILabel>();
		times = gameObject.FindCom("Times");
		elite = gameObject.FindCom("Elite").GetComponent<UILabel>();
	}

	private void Start()
	{
		InitData();
		
	}

	private void InitData()
	{
		times.gameObject.SetActive(false);
	}

	public void SetData(IEquipItemGainData data)
	{
		var trialData = data as EquipItemGainDataTrial;
		gameObject.name = string.Format("trial:{0}", trialData.TrialType);
		CONFIG_pve.copyEntry copyEntry = CONFIG_pve.copyEntry.GetByKey(trialData.TrialType.ToString());
		map.text = copyEntry.name;
		// The config format string receives DifficultyRoman as {0}.
		elite.text = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("692").Text, trialData.DifficultyRoman);

		var pveEntryCheck = PVEEntryCheckFactory.GetInstance(trialData.TrialType);
		// The open check uses the type, the difficulty and the sub id together, and the result is
		// kept for the click handler.
		var isOpen = pveEntryCheck.IsOpen(trialData.TrialType, trialData.Difficulty, trialData.SubId);
		if (isOpen)
		{
			GameFramework.UIUtility.SetButtonEventDelegate(goBtn, () =>
			{
				PVEEntryLogic.GoIntoPveWithLvCheck(trialData.TrialType, trialData);
			}, true);
		}
		else
		{
			goBtn.gameObject.SetActive(false);
			notOpen.gameObject.SetActive(true);
			notOpen.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("574").Text;
		}

		// Only trial type 4 gets a name, taken from PVEEntryCheckCelestial for its sub id.
		if (trialData.TrialType == 4)
		{
			name.text = PVEEntryCheckCelestial.GetCopyInfoName(trialData.TrialType, trialData.SubId);
		}
		
		// The row click shows a tip only when the copy was closed at SetData time.
		UIEventListener.Get(gameObject).onClick = (go) =>
		{
			if (!isOpen)
			{
				UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("693").Text);
			}
		};
	}
}
