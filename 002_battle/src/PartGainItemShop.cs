/*
 * Shows one shop entry in an item's gain-source list. Awake caches the child widgets and Start
 * hides the name, times and elite parts. SetData names the object after the shop type and shows
 * the store name. It then either wires the Go button to open that store or hides the button and
 * shows a not-open label, and a click on the row itself shows a tip only while the store is
 * closed.
 */
using UnityEngine;

public class PartGainItemShop : MonoBehaviour,IEquipItemGain
{
	private UILabel name;
	private UILabel map;
	private UIButton goBtn;
	private UILabel notOpen;
	private GameObject times;
	private GameObject elite;

	private void Awake()
	{
		name = gameObject.FindCom("Name").GetComponent<UILabel>();
		map = gameObject.FindCom("Map").GetComponent<UILabel>();
		goBtn = gameObject.FindCom("Btn").GetComponent<UIButton>();
		notOpen = gameObject.FindCom("notOpen").GetComponent<UILabel>();
		times = gameObject.FindCom("Times");
		elite = gameObject.FindCom("Elite");
	}

	private void Start()
	{
		InitData();

	}

	private void InitData()
	{
		name.gameObject.SetActive(false);
		times.gameObject.SetActive(false);
		elite.gameObject.SetActive(false);
	}

	public void SetData(IEquipItemGainData data)
	{
		// The data is expected to be EquipItemGainDataShop; the as cast yields null for any other
		// type.
		var trialData = data as EquipItemGainDataShop;
		int shopType = trialData.ShopType;
		gameObject.name = string.Format("shop:{0}", shopType);
		StoreCfg storeData = StoreHelper.instance.GetStoreCfg((eStoreType)shopType);
		map.text = storeData.name;
		
		// The open state is read once here; the row click handler below uses this snapshot, not a
		// fresh check.
		var isOpenStore = StoreLogic.CheckCanOpenStore((eStoreType)shopType);
		if( !isOpenStore )
		{
			notOpen.gameObject.SetActive(true);
			notOpen.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("574").Text;
			goBtn.gameObject.SetActive(false);
		}
		else
		{
			GameFramework.UIUtility.SetButtonEventDelegate(goBtn, () =>
			{
				StoreMgr.instance.ShowStoreView((eStoreType) shopType, true);
			}, true);
		}
		
		// Assigning onClick replaces any handler set by an earlier SetData call on the same row.
		UIEventListener.Get(gameObject).onClick = (go) =>
		{
			if (!isOpenStore)
			{
				UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("691").Text);
			}
		};
	}
}
