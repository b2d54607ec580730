/*
 * Runs a looping chest-opening display on a UI chest. SetModelData loads a model prefab as a
 * child, puts it on the UI layer and hides it. Update then uses Time.time to start PlayAnimator
 * cycles. Each cycle swaps the Chest sprite to the suffix-8 frame, shows the model and the out
 * effect, and schedules CloseBox and ShakeBox through Invoke after playTime and playTime + 1.5
 * seconds. Update does nothing until SetModelData has found a valid Chest sprite, and SetActive
 * can hide the model and both effects at any time.
 */
using UnityEngine;

public class BoxRoleModel : MonoBehaviour
{
    private GameObject m_HeroModel;
    private GameObject m_OutEffect;
    private GameObject m_BackEffect;
    private UISprite m_ChestSprite;
	private float intervale = 5.0f;		//开宝箱间隔时间
    public void SetModelData(string prefabPath,float playPeriod)
    {
		// Calling this again replaces the previous model instead of stacking a second one under
		// the chest.
		if (m_HeroModel != null) 
		{
			GameObject.Destroy(m_HeroModel);
			m_HeroModel = null;
		}
		playTime = playPeriod;
        // UI模型
        GameObject modelPrefab = AssetManager.Instance.LoadRes(prefabPath, typeof(GameObject)) as GameObject;		//英雄模型
        ShakeBox();
        m_HeroModel = GameFramework.UIUtility.AddChildToTarget(gameObject, modelPrefab);
        // 位置
        m_HeroModel.transform.localPosition = new Vector3(-10, 0, 1000);
        // 角度
        m_HeroModel.transform.localRotation = Quaternion.Euler(new Vector3(0, 90, 0));
        // 缩放
        m_HeroModel.transform.localScale = Vector3.one * 300;
        int newLayer = LayerMask.NameToLayer("UI");
        // The walk is recursive, so every descendant of the model ends up on the UI layer, not
        // just its root.
        SetAllChildLayer(newLayer, m_HeroModel);

        UIEffectToWidget heroEffect = m_HeroModel.gameObject.AddComponent<UIEffectToWidget>();

        m_ChestSprite = transform.Find("Chest").GetComponent<UISprite>();
        heroEffect.parentWidget = m_ChestSprite;
        m_OutEffect = transform.Find("fx_Openchest_out").gameObject;
        m_BackEffect = transform.Find("fx_Openchest_back").gameObject;

		// Resetting the clock with a 1-second interval makes the first open play one second after
		// setup, and SetActive(false) keeps everything hidden until then.
		timeStart = Time.time;
		intervale = 1.0f;
        SetActive(false);
    }

    /// <summary>
    /// Depth-first walk that gives obj and every descendant the layer; the childCount check only
    /// ends the recursion at leaves.
    /// </summary>
    private void SetAllChildLayer(int layer, GameObject obj)
    {
        obj.layer = layer;
        int childCount = obj.transform.childCount;
        if (childCount == 0)
        {
            return;
        }
        else
        {
            for (int i = 0; i < childCount; i++)
            {
                Transform childTrans = obj.transform.GetChild(i);
                childTrans.gameObject.layer = layer;
                SetAllChildLayer(layer, childTrans.gameObject);
            }
        }
    }
	private float targetValue;
	private float timeStart;
	private float playTime;
	private void Update()
	{
		// Before SetModelData runs, m_ChestSprite is null, so no cycle starts; an invalid sprite
		// also halts the cycle.
		if(m_ChestSprite == null || !m_ChestSprite.isValid)
		{
			return ;
		}
		if(Time.time - timeStart >= intervale)
		{
			PlayAnimator();
			// Pushing timeStart into the future spaces cycles playTime + 2.5 seconds apart. With
			// playTime 2, the box opens at t, closes at t+2, shakes at t+3.5, and opens next at
			// t+4.5.
			timeStart = Time.time + playTime + 1.5f;
			intervale = 1.0f;
		}				
	}

    private void PlayAnimator()
    {
        OpenBox();
        // Invoke finds these methods by their name strings, so renaming CloseBox or ShakeBox would
        // silently stop them from being called.
        Invoke("CloseBox", playTime);
        Invoke("ShakeBox", playTime + 1.5f);
    }

    /// <summary>
    /// Shows the suffix-8 chest sprite, stops the shake, shows the model with the out effect and
    /// hides the back effect. CloseBox reverses each of these except the shake, which ShakeBox
    /// restarts later.
    /// </summary>
    private void OpenBox()
    {
        GameUtil.SetSpriteName(m_ChestSprite, CommonConst.COPY_BOX_IMAGE_NAME_PREFIX + 8);
        StopShakeBox();
        m_HeroModel.SetActive(true);
        m_OutEffect.SetActive(true);
        m_BackEffect.SetActive(false);
    }

    private void ShakeBox()
    {
        gameObject.FindThenScript<Animator>("Chest").enabled = true;
    }

    private void StopShakeBox()
    {
        gameObject.FindThenScript<Animator>("Chest").enabled = false;
    }

    private void CloseBox()
    {
        GameUtil.SetSpriteName(m_ChestSprite, CommonConst.COPY_BOX_IMAGE_NAME_PREFIX + 7);
        m_OutEffect.SetActive(false);
        m_BackEffect.SetActive(true);
        m_HeroModel.SetActive(false);
    }

    private void HideAnimator()
    {
        SetActive(false);
    }

    /// <summary>
    /// 设置显隐
    /// </summary>
    /// <param name="active"></param>
    public void SetActive(bool active)
    {
        // The null checks let this run before SetModelData has located the model and the effects.
        if (m_HeroModel != null)
        {
            m_HeroModel.SetActive(active);
        }
        if (m_OutEffect != null)
        {
            m_OutEffect.SetActive(active);
        }
        if (m_BackEffect != null)
        {
            m_BackEffect.SetActive(active);
        }
    }
}
	public class CopyAnimationTime{
		public const float levelPass = .1f;
		public const float chapterPass = .8f;
		public const float chapterExplode = .8f;
		public const float interval = .5f;
		public const float copyFlower = 6.0f;
		public const float fly = 1.2f;
	}
