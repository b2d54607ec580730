/*
 * Base class for UGUI views. Awake indexes this object and its descendants by name, then calls
 * AwakeBase so that subclasses can look up children with FindTransform.
 */
using UnityEngine;
using System.Collections.Generic;




public class UIBaseUGUI : MonoBehaviour {
	[HideInInspector]
	public string uibaseName = string.Empty;

	Dictionary<string , Transform> dicTransforms = new Dictionary<string, Transform>();

	/// <summary>  
	/// 设置子组件引用  
	/// </summary>  
	int count=0;//计数器  
	private void SetTransformDic(Transform parent) {
		count++;//计数+1  
		if(count> 100)//最多只能获取100个子子孙孙节点..防止死循环  
			return;//超过100就退出  

		// The walk is depth first, so the first node found with a given name wins and later
		// duplicates can't be reached through FindTransform.
		if (!dicTransforms.ContainsKey(parent.name)) {
			dicTransforms.Add(parent.name , parent);
		}

		for (int i = 0; i < parent.childCount; i++) //获得父节点下所有子节点  
		{ 
			SetTransformDic(parent.GetChild(i));//递归，找字节点.  
		} 
	}

	private void Awake() {
		SetTransformDic(transform); 
		AwakeBase();
	}

	protected virtual void AwakeBase() { 

	}

	protected Transform FindTransform(string name) {
		Transform found;
		if (dicTransforms.TryGetValue(name, out found) && found != null) {
			return found;
		}
		// Missing or destroyed entries are logged and return null, so a GetComponent call chained
		// on the result throws.
		Debug.LogError("name transform not found " + name);
		return null;
	}

	public void Show(bool show) {
		if (show) {
			transform.gameObject.SetActive(true);
		}else {
			transform.gameObject.SetActive(false);
		}
	}
}
