/*
 * Backs one store tab button. Awake looks up the toggle on the same object, and the two labels and
 * the hot-point sprite by child path. The owning view then fills the labels, records the store
 * type and index, and wires the toggle's validator and change callback. Every setter dereferences
 * a field that Awake assigns, so Awake must have run before any setter is called.
 */
using UnityEngine;
using System;
using GameFramework;
using NSGameData;
using UIEventSystem;

public class StoreButtonItem : MonoBehaviour {

    private UIToggle toggle;
    private UILabel storeNameLight;
    private UILabel storeNameNormal;
    private eStoreType type;
    private UISprite hotPoint;
    private int index;
    public int Index
    {
        get { return index; }
        set { index = value; }
    }
    static GameObject m_Prefab;
    public static string GetIconPrefab()
    {
        return "Assets/UIPrefab/MainCity/Store/Part_BtnStore.prefab";
    }
	
    private void Awake()
    {
        toggle = transform.GetComponent<UIToggle>();
        storeNameLight = gameObject.FindThenScript<UILabel>("light/LightLabel");
        storeNameNormal = gameObject.FindThenScript<UILabel>("normal/NormalLabel");
        hotPoint = gameObject.FindThenScript<UISprite>("HotPoint");

    }

    public void SetStoreNameNormal(string name)
    {
        storeNameNormal.text = name;
    }

    public void SetStoreNameLight(string name)
    {
        storeNameLight.text = name;
    }
    /// <summary>
    /// 商店类型
    /// </summary>
    /// <param name="type"></param>
    public void SetStoreType(eStoreType type)
    {
        this.type = type;
    }

    public eStoreType GetStoreType()
    {
        return type;
    }

    public void SetHotPointActive(bool blnActive)
    {
        hotPoint.gameObject.SetActive(blnActive);
    }

    public void SetToggleValidation(UIToggle.Validate validationCallback)
    {
        toggle.validator = validationCallback;
    }

    /// <summary>
    /// EventDelegate.Set replaces whatever handlers the onChange list held, so calling this twice
    /// leaves only the second callback.
    /// </summary>
    public void SetToggleValueChange(EventDelegate.Callback call)
    {
        EventDelegate.Set(toggle.onChange, call);
    }


}
