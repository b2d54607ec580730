/*
 * Keeps the renderers under this object drawn just above an NGUI widget. Each frame it copies the
 * widget's draw-call render queue plus an offset, and the panel's sorting order, onto every child
 * material. When clipping is wanted, Start swaps shaders to clip-supporting variants, and each
 * material gets the panel's clip rectangle and edge sharpness as screen fractions the first time
 * it is seen. OnDestroy destroys the material instances collected by the shader swap.
 */
using UnityEngine;

public class UIEffectToWidget : MonoBehaviour
{
    public UIWidget parentWidget;

    public bool needClip = false;

    public int depthOffset = 1;

    private Transform _tempTransform;
    //for clip
    private EffectShaderManager _effectShaderMgr;

    private int _panelSizeXProperty;

    private int _panelSizeYProperty;

    private int _panelOffsetAndSharpnessProperty;

    private float _virtualScreenWidth;

    private float _virtualScreenHeight;

    private Vector4 _panelOffsetAndSharpness;//xy偏移 zw锐度
    const int MAX_CLIP_SOFTNESS = 1000; // max clipping value
    private Renderer[] _renderers;

    private System.Collections.Generic.List<string> _initMatCache = new System.Collections.Generic.List<string>(); //材质名称缓存

    void Start()
    {
        if (needClip)
        {
            // NGUI's pixel adjustment converts the real screen size into UI units, the same space
            // the panel clip values below use.
            _virtualScreenWidth = UIRoot.GetPixelSizeAdjustment(gameObject) * Screen.width;
            _virtualScreenHeight = UIRoot.GetPixelSizeAdjustment(gameObject) * Screen.height;

            _panelSizeXProperty = Shader.PropertyToID("_PanelSizeX");
            _panelSizeYProperty = Shader.PropertyToID("_PanelSizeY");

            _panelOffsetAndSharpnessProperty = Shader.PropertyToID("_PanelOffsetAndSharpness");

            _effectShaderMgr = new EffectShaderManager();
            _effectShaderMgr.ReplaceMaterial(transform);
        }
        // Gathered once, including inactive children; renderers added later are not handled.
        _renderers = transform.GetComponentsInChildren<Renderer>(true);
    }

    void Update()
    {
        if (!gameObject.activeSelf)
            return;

        if (parentWidget != null && parentWidget.drawCall != null)
        {
            int parentRenderQueue = parentWidget.drawCall.renderQueue + this.depthOffset;
            // A non-positive sum, for example render queue 0 with depthOffset 0, leaves every
            // material untouched.
            if (parentRenderQueue > 0)
            {
                for (int i = 0; i < _renderers.Length; i++)
                {
                    Renderer rendder = _renderers[i];
                    if (rendder && rendder.materials.Length > 0)
                    {
                        rendder.sortingOrder = parentWidget.panel.sortingOrder;
                        for (int j = 0; j < rendder.materials.Length; j++)
                        {
                            rendder.materials[j].renderQueue = parentRenderQueue;
                            // Clip data is set once per material instance, keyed by its instance
                            // ID, so later panel moves or clip changes do not reach materials
                            // already seen.
                            if (needClip && parentWidget.panel && !_initMatCache.Contains(rendder.materials[j].GetInstanceID().ToString()))
                            {
                                _initMatCache.Add(rendder.materials[j].GetInstanceID().ToString());
                                UpdateMaterialClipInfo(parentWidget.panel, rendder.materials[j]);
                            }
                        }
                    }
                }
            }
        }
    }

    private void UpdateMaterialClipInfo(UIPanel panel, Material mat)
    {
        if (panel.hasClipping)
        {
            Vector2 clipSoftness = panel.clipSoftness;
            // Sharpness stays 1000 on an axis with no softness; otherwise it is clip size divided
            // by softness, for example width 400 with softness 20 gives 20.
            Vector2 clipSharpness = new Vector2(MAX_CLIP_SOFTNESS, MAX_CLIP_SOFTNESS);
            if (clipSoftness.x > 0f)
            {
                Vector4 clipRegion = panel.baseClipRegion;
                clipSharpness.x = clipRegion.z / clipSoftness.x;
            }
            if (clipSoftness.y > 0f)
            {
                Vector4 clipRegion = panel.baseClipRegion;
                clipSharpness.y = clipRegion.w / clipSoftness.y;
            }

            Vector2 panelPosition = GetPanelPositionRelativeRoot(panel);
            panelPosition.x += panel.clipOffset.x;
            panelPosition.y += panel.clipOffset.y;

            // Left edge of the clip rectangle as a fraction of screen width from the left. For
            // example, screen 1280, region centre x 0, panel at x 100 and width 400 give (640 + 0
            // + 100 - 200) / 1280 ≈ 0.42.
            _panelOffsetAndSharpness.x = (_virtualScreenWidth * 0.5f + panel.baseClipRegion.x + panelPosition.x - panel.baseClipRegion.z * 0.5f) / _virtualScreenWidth;
            _panelOffsetAndSharpness.y = (_virtualScreenHeight * 0.5f + panel.baseClipRegion.y + panelPosition.y - panel.baseClipRegion.w * 0.5f) / _virtualScreenHeight;
            _panelOffsetAndSharpness.z = clipSharpness.x;
            _panelOffsetAndSharpness.w = clipSharpness.y;

            // Clip width and height, also as screen fractions.
            mat.SetFloat(_panelSizeXProperty, panel.baseClipRegion.z / _virtualScreenWidth);
            mat.SetFloat(_panelSizeYProperty, panel.baseClipRegion.w / _virtualScreenHeight);
            mat.SetVector(_panelOffsetAndSharpnessProperty, _panelOffsetAndSharpness);
        }
    }

    /// <summary>
    /// UIPanel.GetWorldCorners()=>UIRect.CalculateCornersElevated()
    /// 代码中使用Transform的位移，旋转，缩放之外的所有属性，这些属性为了保证预览时效
    /// </summary>
    /// <param name="panel">UIPanel组件</param>
    /// <returns></returns>
    private Vector3 GetPanelPositionRelativeRoot(UIPanel panel)
    {
        // Adds the localPosition of the panel and of every ancestor up to the scene root; ancestor
        // rotation and scale are not applied.
        Transform trans = panel.transform;
        Vector3 panelPos = trans.localPosition;
        while (true)
        {
            //用localPosition而不是position，方便进行相对计算，同时也保证预览时效
            Transform parent = trans.parent;
            if (parent == null)
            {
                break;
            }
            else
            {
                trans = parent;
                panelPos += trans.localPosition;
            }
        }
        return panelPos;
    }

    void OnDestroy()
    {
        if (_effectShaderMgr != null)
        {
            // Destroys the material instances made by the shader swap; without clipping there is
            // no manager to clean up.
            _effectShaderMgr.Cleanmaterial();

        }
        parentWidget = null;
        _tempTransform = null;
        _effectShaderMgr = null;
        _renderers = null;
        _initMatCache.Clear();
    }
}
