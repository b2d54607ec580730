/*
 * Stretches a UITexture to the screen's aspect ratio and passes its mask shader the viewport
 * position of a sibling "shou" transform, so the cutout follows it. SignalUpdatePosition can be
 * called again after that transform moves.
 */
using System;
using UnityEngine;

public class CutoutTexcoord : MonoBehaviour
{
    public const float ZeroDelta = 0.0001f;
    Vector3 delta;
    
    float offX;
    float offY;
    
    UITexture s;
    
    // Use this for initialization
    void Awake()
    {
        s = GetComponent<UITexture> ();
        
        // The aspect ratio is rounded to two places, so 1920x1080 gives 1.78, and a height of 720
        // yields width 1281 plus 10, which is 1291.
        float wh = (float)Math.Round ((float)Screen.width / (float)Screen.height, 2, MidpointRounding.AwayFromZero);
        s.width = (int)(s.height * wh) + 10;
        
        Vector2 v2 = s.localSize;
        
        Material mat = s.material;
        Texture mask = mat.GetTexture("_Mask");
        
        // This is a quarter of the mask size, and mask.width / 2 is integer division before the
        // float divide.
        delta = new Vector3 (mask.width / 2 / 2.0f, mask.height / 2 / 2.0f);
        
        float x = mask.width / v2.x / 2.0f;
        float y = mask.height / v2.y / 2.0f;
        
        
        mat.SetFloat ("_WidthScale", x);
        mat.SetFloat ("_HeightScale", y);

        SignalUpdatePosition();
    }

    public void SignalUpdatePosition()
    {
        GameObject pGo = gameObject.parent();
        GameObject shou = pGo.FindCom("shou");
        Transform sTf = shou.transform;
        Camera sCam = sTf.getLayerCam();
        if(sCam == null)
        {
            sCam = UICamera.mainCamera;
        }
        
        Vector3 pos = sTf.localPosition;
        // The transform is shifted by delta only to sample its viewport point, then restored
        // below.
        sTf.localPosition = pos - delta;
        
        Vector3 vp = sCam.WorldToViewportPoint (sTf.position);
        
        sTf.localPosition = pos;
        
        // offX and offY start at zero, so a first point at the viewport origin also skips the
        // shader update.
        if (Mathf.Abs (vp.x - offX) < ZeroDelta && Mathf.Abs (vp.y - offY) < ZeroDelta)
            return;
        else
        {
            this.offX = vp.x;
            this.offY = vp.y;
        }
        
        UpdateShader ();
    }

    void UpdateShader()
    {
        Material mat = s.material;
        
        float xoff = mat.GetFloat ("_XOffset");
        float yoff = mat.GetFloat ("_YOffset");
        
        mat.SetFloat ("_XOffset", offX);
        mat.SetFloat ("_YOffset", offY);
        
        s.enabled = false;
        s.enabled = true;
    }
}
