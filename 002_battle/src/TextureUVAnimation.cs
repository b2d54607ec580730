/*
 * Animates a sprite sheet by moving the material's main texture scale and offset across a grid of
 * mTilingsX columns by mTilingsY rows. Awake hides the renderer and shows frame 0. The Start
 * coroutine waits mStartTime, shows the renderer, sets mTex, and then steps one frame per
 * changeInterval. It loops forever when LoopTimes is negative; otherwise it plays LoopTimes passes
 * and can destroy the object at the end.
 */
using UnityEngine;
using System;
using System.Collections;
[RequireComponent(typeof(MeshRenderer))]
public class TextureUVAnimation : MonoBehaviour 
{
	/// <summary>
	/// true  是否动画完成后立即销毁
	/// </summary>
	public bool isDestroyMyself    = true;
	/// <summary>
	/// 需要粒子动画的贴图
	/// </summary>
	public Texture2D   mTex     = null;
    /// <summary>
    /// 循环次数
    /// </summary>
    public int LoopTimes = 1;
    /// <summary>
    /// X  行
    /// </summary>
	public int mTilingsX        = 1;
    /// <summary>
    /// Y  列
    /// </summary>
	public int mTilingsY        = 1;
    /// <summary>
    /// 换图时间间隔
    /// </summary>
	public float changeInterval = 1.0f;



    /// <summary>
    /// 循环记数
    /// </summary>
	private int mLoopCount      = 0;
    /// <summary>
    /// 开始延迟时间
    /// </summary>
	public  float mStartTime         = 0;
    /// <summary>
    /// UV动画切换图片总数
    /// </summary>
	private int mTilingsCount   = 0;
    /// <summary>
    /// 动画记数
    /// </summary>
	private int mTilingsClick   = 0;
    /// <summary>
    /// 每个图片的宽度
    /// </summary>
    int mTilingWithPix;
    /// <summary>
    /// 每个图片的高度
    /// </summary>
    int mTilingHeightPix;


    Texture2D mTargetTex = null;
    Material mMat        = null;
    MeshRenderer mMR     = null;
    
    void Awake ()
    {
        mMR = GetComponent<MeshRenderer>();
        // This is the shared material, so every renderer using it animates along with this one.
        mMat = mMR.sharedMaterial;
        if (mMat == null)
        {
            Debug.LogError("mMat == null  fuckin fatal error !!!");
            this.enabled = false;
        }

        SetTilingTex(0);
        mMR.enabled = false;
    }
    IEnumerator Start()
    {


        yield return new WaitForSeconds(mStartTime);
        mMR.enabled = true;
        //总数
        mTilingsCount = mTilingsX * mTilingsY - 1;
       
        mMat.mainTexture = mTex;

        // A LoopTimes of 0 plays no frames and never destroys the object.
        if (LoopTimes < 0)//无限次
        {
            while (true)
            {
                yield return new WaitForSeconds(changeInterval);
                SetTilingTex(mTilingsClick);
                mTilingsClick++;

                // mTilingsCount holds the last frame index: a 4 by 2 grid gives 7, so frames 0 to
                // 7 play before the index wraps to 0.
                if (mTilingsClick > mTilingsCount)
                {
                    mTilingsClick = 0;
                }
            }
        }
        else
        {
            while (mLoopCount < LoopTimes)
            {
                yield return new WaitForSeconds(changeInterval);

                SetTilingTex(mTilingsClick);
                mTilingsClick++;

                if (mTilingsClick > mTilingsCount)
                {
                    mTilingsClick = 0;
                    mLoopCount++;
                    // Destruction follows the last frame at once. With isDestroyMyself false, the
                    // loop simply ends and the last frame stays shown.
                    if (mLoopCount >= LoopTimes && isDestroyMyself)//销毁自身
                    {
                        GameObject.Destroy(gameObject);
                    }
                }
            }
        }
        

       
    }

    void SetTilingTex(int index)
    {
        //每个的宽， 高度 比例
        float StandardWith = 1.0f / mTilingsX;
        float StandardHight = 1.0f / mTilingsY;
        //当前行 & 当前列索引
        int ipart = index / mTilingsX;
        int jpart = index % mTilingsX;

        mMat.SetTextureScale("_MainTex", new Vector2(StandardWith, StandardHight));
        // Rows are counted from the top, and V is flipped because the UV origin is at the bottom.
        // In a 4 by 2 grid, index 5 is row 1, column 1, which gives scale (0.25, 0.5) and offset
        // (0.25, 0); index 0 gets offset (0, 0.5).
        mMat.SetTextureOffset("_MainTex", new Vector2(StandardWith * jpart, (mTilingsY - 1 - ipart) * StandardHight));
    }

    void OnDestroy()
    {
        // Only a material whose name contains "(Instance)", as Unity names per-renderer copies, is
        // destroyed; a shared asset material is left alone.
        if (mMat != null && mMat.name.Contains("(Instance)"))
            Destroy(mMat);
    }
}
