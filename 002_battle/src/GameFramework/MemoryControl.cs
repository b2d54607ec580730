/*
 * Unloads the textures, materials, animation assets and audio clips held by every UITexture,
 * UIAtlas, Animator and AudioSource that FindObjectsOfTypeAll returns, inactive objects included.
 * UITextures without a GameObject or main texture, and the one showing RenderTextureManager's
 * shared render texture, are left alone.
 */
using UnityEngine;

namespace GameFramework
{
public class MemoryControl
{
	public static void ReleaseAllMemory()
	{
	
	}
	//MemoryControl::强制释放所有内存(强制所有内存挖空，再强制释放)
	public static void ForceReleaseAllMemory()
    {
		//先强制释放UITexture
		UITexture[] texs = UnityEngine.Resources.FindObjectsOfTypeAll<UITexture>();
		foreach (UITexture tex in texs)
		{
			if(!tex || !tex.gameObject || !tex.mainTexture)
			{
				continue;
			}

            #region 跳过UI纹理
            if(tex.mainTexture == RenderTextureManager.Instance.renderTexture)
            {
                continue;
            }
            #endregion

			if(tex.alphaTexture)
			{
				Resources.UnloadAsset(tex.alphaTexture);
			}
			
			// A material flagged exactly NotEditable and DontSave is destroyed outright, since
			// Resources.UnloadAsset only works on assets; any other material is unloaded.
			if(tex.material && tex.material.hideFlags == (HideFlags.NotEditable | HideFlags.DontSave))
			{
				GameObject.DestroyImmediate(tex.material, true);
			}
			else if(tex.material)
			{
				Resources.UnloadAsset(tex.material);
			}
			
			Resources.UnloadAsset(tex.mainTexture);
		}

		//强制释放UIAtlas上的资源
		{
			UIAtlas[] atlases = Resources.FindObjectsOfTypeAll<UIAtlas>();
			foreach (UIAtlas atlas in atlases)
			{
				if(atlas && atlas.gameObject)
				{
				Resources.UnloadAsset(atlas.texture);
				Resources.UnloadAsset(atlas.spriteMaterial);
				}
			}
		}
		//强制释放Animator上的资源
		{
			Animator[] psArr = Resources.FindObjectsOfTypeAll<Animator>();
			foreach (Animator ps in psArr)
			{
				Animation anim = ps.GetComponent<Animation>();
				if(anim && anim.clip) Resources.UnloadAsset(anim.clip);
				// The controller is unloaded whether or not a legacy Animation clip was found on
				// the same object.
				Resources.UnloadAsset(ps.runtimeAnimatorController);
			}
		}
		//强制释放AudioSource
		{
			AudioSource[] audioArr = Resources.FindObjectsOfTypeAll<AudioSource>();
			foreach (AudioSource a in audioArr)
			{
				// The clip is cleared before Stop, so the source no longer holds a reference to
				// the audio data.
				a.clip = null;
				a.Stop();
			}
		}
	}
}
}
