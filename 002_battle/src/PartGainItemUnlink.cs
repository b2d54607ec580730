/*
 * Shows a gain-source entry that is only a text line. Awake caches the widgets and clears the
 * name, Start hides the map, times, elite and Go button, and SetData writes the data's description
 * into the name label, so the row has no action.
 */
using UnityEngine;

public class PartGainItemUnlink : MonoBehaviour,IEquipItemGain
{
	private UILabel name;
	private UILabel map;
	private UIButton goBtn;
	private UILabel notOpen;
	private GameObject times;
	private UILabel elite;

	private void Awake()
	{
		name = gameObject.FindCom("Name").GetComponent<UILabel>();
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
		map.gameObject.SetActive(false);
		times.gameObject.SetActive(false);
		elite.gameObject.SetActive(false);
		goBtn.gameObject.SetActive(false);
	}

	public void SetData(IEquipItemGainData data)
	{
		// The data is expected to be EquipItemGainDataUnlink; the as cast yields null for any
		// other type.
		var trialData = data as EquipItemGainDataUnlink;
		name.text = trialData.Desc;
	}
}
