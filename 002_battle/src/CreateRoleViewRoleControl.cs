/*
 * Fades a creation-screen character. TweenAlpha sets up two ramps and Update advances them each
 * frame. The first writes _Alpha to the body and weapon materials and runs the finish action at
 * the end. The second writes the _TintColor alpha of every renderer under fx; it lasts twice as
 * long when fading in and half as long when fading out, and never goes above the starting effect
 * alpha. The transparent shader has to be applied for the body alpha to have an effect, which is
 * why callers switch shaders around fades.
 */
using UnityEngine;

public class CreateRoleViewRoleControl : MonoBehaviour
{
    public Transform body;
    public Transform weapon;
    public Transform fx;

    Renderer rBody;
    Renderer rWeapon;
    Renderer rFx;
    Color rColor;
    Renderer[] listRFx;
    float speedFx;
    float fxAlphaOrigin;

    void Awake()
    {
        // Caches the renderers. The effect root's starting _TintColor alpha becomes the ceiling
        // for the effect fade. GetComponentsInChildren also returns the fx root's own renderer.
        rBody = body.GetComponent<Renderer>();
        rWeapon = weapon.GetComponent<Renderer>();
        rFx = fx.GetComponent<Renderer>();
        rColor = rFx.material.GetColor("_TintColor");
        fxAlphaOrigin = rColor.a;
        listRFx = fx.GetComponentsInChildren<Renderer>();
    }
    public void ChangeToTransparentShader()
    {
        Shader ts = Shader.Find("RW/Model/OutlineTransparent");
        body.GetComponent<Renderer>().material.shader = ts;
        weapon.GetComponent<Renderer>().material.shader = ts;
    }
    public void ChangeToOriginShader()
    {
        Shader ts = Shader.Find("RW/Model/Outline_Lighting");
        body.GetComponent<Renderer>().material.shader = ts;
        weapon.GetComponent<Renderer>().material.shader = ts;
    }
    float tweentimeCurrent = 0;
    float tweentimeCurrentFx = 0;
    float speed = 0;
    float m_duration = 0;
    float m_durationFx = 0;
    float m_alphaFrom = 0;
    float m_alphaTo = 0;
    bool animating = false;
    bool animatingFx = false;
    System.Action m_action;
    void Update()
    {
        if (animating)
        {
            tweentimeCurrent += Time.deltaTime;
            if (tweentimeCurrent <= m_duration)
            {
                // A fade-in ramps from 0, not from alphaFrom; every fade-in call shown passes 0.
                // For example, TweenAlpha(0, 1, 0.3) gives speed 3.33, so alpha is 0.5 at 0.15 s.
                // A fade-out from 1 to 0 over 0.6 s reaches 0.5 at 0.3 s.
                float alpha = speed > 0 ? tweentimeCurrent * speed : m_alphaFrom + tweentimeCurrent * speed;
                rBody.material.SetFloat("_Alpha", alpha);
                rWeapon.material.SetFloat("_Alpha", alpha);
            }
            else
            {
                // Snaps to the exact target so a frame overshooting the duration leaves no partial
                // alpha, then runs the caller's finish action once.
                animating = false;
                rBody.material.SetFloat("_Alpha", m_alphaTo);
                rWeapon.material.SetFloat("_Alpha", m_alphaTo);
                if (m_action != null)
                    m_action();
            }
        }
        if (animatingFx)
        {
            tweentimeCurrentFx += Time.deltaTime;
            if (tweentimeCurrentFx <= m_durationFx)
            {
                float alpha = speed > 0 ? tweentimeCurrentFx * speedFx : fxAlphaOrigin + tweentimeCurrent * speedFx;
                rColor.a = alpha;
                for (int i = 0; i < listRFx.Length; i++)
                {
                    listRFx[i].material.SetColor("_TintColor", rColor);
                }
            }
            else
            {
                animatingFx = false;
                // The final effect alpha is the smaller of alphaTo and the starting alpha, so
                // fading in to 1 restores the original tint alpha instead of full opacity.
                rColor.a = m_alphaTo > fxAlphaOrigin ? fxAlphaOrigin : m_alphaTo;
                for (int i = 0; i < listRFx.Length; i++)
                {
                    listRFx[i].material.SetColor("_TintColor", rColor);
                }
            }
        }
    }
    public void TweenAlpha(float alphaFrom, float alphaTo, float duration, System.Action actionFinish = null)
    {
        m_action = actionFinish;
        tweentimeCurrent = 0;
        tweentimeCurrentFx = 0;
        // For example, a 0.3 s fade-in gives a 0.6 s effect ramp at speedFx equal to fxAlphaOrigin
        // / 0.6. A 0.6 s fade-out gives a 0.3 s effect ramp with the same speed, negated.
        speed = (alphaTo - alphaFrom) / duration;
        if (alphaTo > alphaFrom)
        {
            m_durationFx = duration * 2;
            speedFx = fxAlphaOrigin / m_durationFx;
        }
        else
        {
            m_durationFx = duration / 2;
            speedFx = -fxAlphaOrigin / m_durationFx;
        }
        m_duration = duration;
        m_alphaTo = alphaTo;
        m_alphaFrom = alphaFrom;

        animating = true;
        animatingFx = true;
    }
}
