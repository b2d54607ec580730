/*
 * Plays an upgrade feedback on a UI node: a sound, a particle effect and a set of text tweens.
 * Awake places both effect prefabs, taken from the UI pool, under the node, with the particles
 * hidden. PlayUpgradeEffect restarts all of them, and OnHide hides them.
 */
using GameFramework;
using UnityEngine;

public class UpgradeEffect : MonoBehaviour
{
    private const string Tween_Effect_Path = "Assets/UIPrefab/MainCity/Common/Part_UpgradeText.prefab";
    private const string Particle_Effect_Path = "Assets/UIPrefab/MainCity/Common/AwakenUpgradeEffect.prefab";

    private UITweener[] m_UpgradeTweenEffects;
    private GameObject m_ParticleRoot;
    private GameObject m_EffectObject;

    /// <summary>
    /// Reuses an existing component on the node, so repeated calls do not add more effect copies.
    /// </summary>
    public static UpgradeEffect CreateEffectInNode(GameObject node)
    {
        var up = node.GetComponent<UpgradeEffect>();
        if (!up)
        {
            up = node.AddComponent<UpgradeEffect>();
        }

        return up;
    }

    private void Awake()
    {
        m_EffectObject = UIUtility.AddChildToTarget(gameObject, UIPoolManager.Instance.GetUIPrefab(Tween_Effect_Path, ViewID.UIFixEquip));
        m_UpgradeTweenEffects = m_EffectObject.GetComponentsInChildren<UITweener>();
        m_ParticleRoot = UIUtility.AddChildToTarget(gameObject, UIPoolManager.Instance.GetUIPrefab(Particle_Effect_Path, ViewID.UIFixEquip));
        m_ParticleRoot.SetActive(false);
    }

    public void PlayUpgradeEffect()
    {
        SoundManager.Instance.PlayEffectSound("Assets/Sounds/UI/UI_fixEquip_01.mp3");

        // Deactivating and then reactivating the particle root restarts the particles even if they
        // are already showing.
        m_ParticleRoot.SetActive(false);
        m_ParticleRoot.SetActive(true);
        
        m_EffectObject.SetActive(true);

        if (m_UpgradeTweenEffects != null)
        {
            for (int i = 0; i < m_UpgradeTweenEffects.Length; i++)
            {
                // Each tween is reset before it plays forward, so every call plays the full
                // animation from its start.
                m_UpgradeTweenEffects[i].ResetToBeginning();
                m_UpgradeTweenEffects[i].PlayForward();
            }
        }
    }

    public void OnHide()
    {
        if (m_ParticleRoot)
        {
            m_ParticleRoot.SetActive(false);
        }
        if (m_EffectObject)
        {
            m_EffectObject.SetActive(false);
        }
    }
}
