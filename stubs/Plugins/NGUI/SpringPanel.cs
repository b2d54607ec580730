// Stand-in for NGUI's SpringPanel (the NGUI plug-in is not on this machine): eases a scroll view's panel
// towards a target position frame by frame, moving its clip offset along, until it gets there.
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
    public delegate void OnFinished();

    public Vector3 target = Vector3.zero;
    public float strength = 10f;
    public OnFinished onFinished;

    UIPanel mPanel;

    void Start() { mPanel = GetComponent<UIPanel>(); }

    void Update() { AdvanceTowardsPosition(); }

    void AdvanceTowardsPosition()
    {
        if (mPanel == null) mPanel = GetComponent<UIPanel>();
        float delta = Time.unscaledDeltaTime;
        bool trigger = false;
        Vector3 before = transform.localPosition;
        Vector3 after = Vector3.Lerp(before, target, SpringLerp(strength, delta));
        if ((target - after).sqrMagnitude < 0.01f)
        {
            after = target;
            enabled = false;
            trigger = true;
        }
        transform.localPosition = after;
        Vector3 offset = after - before;
        if (mPanel != null)
        {
            Vector2 cr = mPanel.clipOffset;
            cr.x -= offset.x;
            cr.y -= offset.y;
            mPanel.clipOffset = cr;
        }
        if (trigger && onFinished != null) onFinished();
    }

    /// <summary>The share of the way a spring of this strength covers in the time.</summary>
    static float SpringLerp(float strength, float deltaTime)
    {
        if (deltaTime > 1f) deltaTime = 1f;
        int ms = Mathf.RoundToInt(deltaTime * 1000f);
        deltaTime = 0.001f * strength;
        float cumulative = 0f;
        for (int i = 0; i < ms; ++i) cumulative = NGUIMath.Lerp(cumulative, 1f, deltaTime);
        return cumulative;
    }

    /// <summary>Starts (or retargets) the spring on the object.</summary>
    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null) sp = go.AddComponent<SpringPanel>();
        sp.target = pos;
        sp.strength = strength;
        sp.onFinished = null;
        sp.enabled = true;
        return sp;
    }
}
