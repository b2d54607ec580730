/*
 * Builds and refreshes one chest item from a pooled prefab. Init fetches the instance and its two
 * state children. UpdateView names and positions the item from a CopyCfg, then uses CopyDataMgr's
 * box state to pick which child and sprite to show. In state 1 it attaches a BoxRoleModel to play
 * the model loop when the config names a prefab.
 */
using System;
using UnityEngine;
using GameFramework;

public class CopyBoxItemView{
    private const string m_PrefabPath = "Assets/UIPrefab/MainCity/CopyChapterReward/ChestParent.prefab";

    private GameObject m_ViewObj;                   //ListView单项


	private GameObject m_CloseStatObj;				//关闭后
	private GameObject m_CanTakeObj;				//能拿取




    public CopyBoxItemView(){
    }

    public void Init(){
        GameObject viewObj = UIPoolManager.Instance.GetUIPrefab(m_PrefabPath, ViewID.MainCopyView);
        // When the pool returns nothing, every field stays null, so callers must not use this item
        // after such an Init.
        if (null == viewObj){
            return;
        }

        m_ViewObj = viewObj;

		m_CanTakeObj = m_ViewObj.transform.Find ("xiangzioooo").gameObject;
		m_CloseStatObj = m_ViewObj.transform.Find ("xiangzi111").gameObject;
    }

    /// <summary>
    /// 获取ListView单项
    /// </summary>
    /// <returns></returns>
    public GameObject GetViewItem(){
        return m_ViewObj;
    }

    /// <summary>
    /// 更新单项显示
    /// </summary>
    /// <param name="copyCfg"></param>
    public void UpdateView(CopyCfg copyCfg)
    {
		// The name carries levelID, for example ChestParent_10203, so items for different levels
		// get distinct names in the hierarchy.
		m_ViewObj.name = string.Format("ChestParent_{0}",copyCfg.levelID);
		m_ViewObj.transform.localPosition = new Vector2((float)copyCfg.boxX,(float)copyCfg.boxY);


		// The effects and the shake Animator are reset first, so a reused item carries nothing
		// over from its previous state.
		m_CloseStatObj.transform.Find ("fx_Openchest_out").gameObject.SetActive (false);
		m_CloseStatObj.transform.Find ("fx_Openchest_back").gameObject.SetActive (false);

		m_CloseStatObj.gameObject.FindThenScript<Animator>("Chest").enabled = false;

		// State 0 shows the can-take object. States 1 and 2 show the closed object with the
		// suffix-7 or suffix-8 sprite. Any other value leaves both objects as they were.
		int stat = CopyDataMgr.Instance.GetCopyBoxState (copyCfg);
		if (stat == 0) {
			m_CloseStatObj.SetActive (false);
			m_CanTakeObj.SetActive (true);
		} else if (stat == 2) {
			m_CanTakeObj.SetActive (false);
			m_CloseStatObj.SetActive (true);
			UISprite renderUi = m_CloseStatObj.transform.Find("Chest").GetComponent<UISprite>();
			GameUtil.SetSpriteName(renderUi, CommonConst.COPY_BOX_IMAGE_NAME_PREFIX + 8);
			m_CloseStatObj.transform.Find ("lizi").gameObject.SetActive (false);
			BoxRoleModel boxModel = m_CloseStatObj.GetComponent<BoxRoleModel>();
			if (boxModel != null) boxModel.SetActive(false);
		} else if (stat == 1) {
			m_CanTakeObj.SetActive (false);
			m_CloseStatObj.SetActive (true);
			UISprite renderUi = m_CloseStatObj.transform.Find("Chest").GetComponent<UISprite>();
			GameUtil.SetSpriteName(renderUi, CommonConst.COPY_BOX_IMAGE_NAME_PREFIX + 7);
			m_CloseStatObj.transform.Find ("lizi").gameObject.SetActive (true);
			BoxRoleModel boxModel = m_CloseStatObj.GetComponent<BoxRoleModel>();
			if (StringUtils.isEmpty(copyCfg.modelPrefabPath))
			{
				if (boxModel != null) boxModel.SetActive(false);
			}
			else
			{
				// The component is added on first use and reused afterwards; SetModelData replaces
				// any model it already holds.
				if (boxModel == null)
				{
					boxModel = m_CloseStatObj.AddComponent<BoxRoleModel>();
				}
				boxModel.SetModelData(copyCfg.modelPrefabPath, copyCfg.modelPlayPeriod);
			}
		}

    }

	public void SetActive(bool active)
	{
		m_ViewObj.SetActive(active);
	}

    public void SetEventDelegate(System.Action<GameObject> CallBack){
        // Assignment replaces any earlier onClick handler instead of adding to it.
        UIEventListener.Get(m_ViewObj).onClick = CallBack;
    }
}
