/*
 * Caches one UIBaseUGUI per view name. The first ShowUI loads the view's prefab from the editor UI
 * folder and parents it; later calls only reactivate the cached instance.
 */
using System.Collections.Generic; 
using GameFramework;

public class UIBaseUGUIManager {

	static UIBaseUGUIManager m_Instance;
	public static UIBaseUGUIManager Instance {
		get {
			if (m_Instance == null) {
				m_Instance = new UIBaseUGUIManager();
			}
			return m_Instance;
		}
	}

	Dictionary<string, UIBaseUGUI> dicUIBases = new Dictionary<string, UIBaseUGUI>();

	public UIBaseUGUI ShowUI(string uibase, UnityEngine.Transform parent) {
		// Cached views are not reparented, so the parent argument only matters on the first call.
		if (dicUIBases.ContainsKey(uibase)) {
			dicUIBases[uibase].Show(true);
			return dicUIBases[uibase];
		} else {
			string name = PlotAnimationEditorUIConfig.UIRootPath + uibase + ".prefab";
			UnityEngine.Debug.LogError("ui path  " + name);
			var obj = AssetManager.Instance.LoadRes(name, typeof(UnityEngine.GameObject), false) as UnityEngine.GameObject;
			// The prefab root must carry a UIBaseUGUI, and callers cast the returned component to
			// their concrete view type.
			var uIBaseUGUI = obj.GetComponent<UIBaseUGUI>();
			dicUIBases.Add(uibase, uIBaseUGUI);
			obj.transform.parent = parent;
			obj.transform.localScale = UnityEngine.Vector3.one;
			return uIBaseUGUI;
		}
	}

	public void HideUI(string uibase) {
		if (dicUIBases.ContainsKey(uibase)) {
			dicUIBases[uibase].Show(false);
		} else {
			UnityEngine.Debug.LogError("不存在UIBase " + uibase);
		}
	}
	public UIBaseUGUI GetUI(string uibase) {
		if (dicUIBases.ContainsKey(uibase)) {
			return dicUIBases[uibase];
		}
		return null;
	}
}
