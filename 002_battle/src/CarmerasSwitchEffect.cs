/*
 * Cycles through a list of camera objects with only one active at a time. An entry camera shows
 * first, then each listed camera in turn for its own duration, and the list wraps back to its
 * start. The same file holds a lazily created lookup that maps certain shader names to
 * clip-supporting variants. It also holds a helper that walks a transform hierarchy, swaps each
 * renderer material's shader through that lookup, and keeps those materials so they can be
 * destroyed later.
 */
using UnityEngine;
using System.Collections.Generic;

public class CarmerasSwitchEffect : MonoBehaviour {

	public List<GameObject> cameraObjList = new List<GameObject>();
	
	/// <summary>
	/// Parallel to cameraObjList: init reads durationList[i] for each camera index, so this list
	/// needs at least as many entries.
	/// </summary>
	public List<float> durationList = new List<float>();

	public GameObject entry;
	public float entyeDuration;
	
	private CameraParams m_entry;

	private List<CameraParams> m_cameraList = new List<CameraParams>();

	private CameraParams m_current;
	private float m_duration;
	private float m_timeCouont;
	private int m_nextIndex;
	
	private class CameraParams{
		public GameObject camera;
		public float duration;

		public CameraParams(GameObject obj , float dura){
			camera = obj;
			duration = dura;
		}
		
		public void active(){
			camera.SetActive(true);	
		}

		public void unActive(){
			camera.SetActive(false);
		}
	}

	/// <summary>
	/// Static, so it is shared by every instance: only the first instance to run Start leaves the
	/// entry camera at once instead of waiting out entyeDuration.
	/// </summary>
	private static bool firstEntry = true;

	// Use this for initialization
	void Start () {
		Reset();
		if( firstEntry ){
			firstEntry = false;
			change();
		}
	}

	void OnEnable(){
		Reset();
	}

	private void Reset(){
		init();
		m_timeCouont = 0;
		m_nextIndex = 0;
		m_current = m_entry;
		m_duration = m_entry.duration;
	}

	// Update is called once per frame
	void Update () {
		// Switches once accumulated time exceeds the current camera's duration. For example, with
		// a duration of 2 the switch happens on the first frame after more than 2 seconds; the
		// counter then restarts from zero before this frame's delta is added.
		if (m_timeCouont > m_duration) {
			change();
			m_timeCouont = 0;
		}
		m_timeCouont += Time.deltaTime;
	}

	/// <summary>
	/// Wraps every camera in a parameter object and disables it, leaving only the entry camera
	/// active.
	/// </summary>
	private void init() {
		m_entry = new CameraParams (entry , entyeDuration);
		for (int i = 0; i < cameraObjList.Count; ++i) {
			CameraParams param = new CameraParams(cameraObjList [i], durationList [i]);
			param.unActive();
			m_cameraList.Add(param);
		}
		m_entry.active ();
	}
	
	// 切换一台摄像机
	private void change(){
		// The next camera is fetched before the current one is disabled, and its duration becomes
		// the new switch interval.
		CameraParams next = getNext ();
		m_current.unActive ();
		next.active ();
		m_duration = next.duration;
		m_current = next;
	}

	// 到下一台摄像机
	private CameraParams getNext(){
		CameraParams camera = null;
		// Wraps to the first listed camera after the last one, so the entry camera is shown again
		// only after a Reset; an empty list makes the indexing below throw.
		if (m_nextIndex >= m_cameraList.Count) {
			m_nextIndex = 0;
		}
		camera = m_cameraList [m_nextIndex];
		m_nextIndex++;
		return camera;
	}
}

/// <summary>
/// 单例的Shader Cache
/// </summary>
public class ShaderCache
{
	private static ShaderCache _instance;
	private Dictionary<string,string> shaderDic;
	private ShaderCache()
	{
		shaderDic = new Dictionary<string, string> ();
		shaderDic.Add ("Particles/Additive","RW/Effect/Particle/Additive (Support Panel Clip)");
		shaderDic.Add ("Particles/Alpha Blended","RW/Effect/Particle/Alpha Blended (Support Panel Clip)");
		shaderDic.Add ("RW/Model/Outline","RW/Model/Outline (Support Panel Clip)");
        shaderDic.Add("RW/Model/Outline_Fluxay", "RW/Model/Outline_Fluxay (Support Panel Clip)");
        shaderDic.Add("RW/Effect/UV Scrolling Additive", "RW/Effect/UV Scrolling Additive (Support Panel Clip)");
        shaderDic.Add("RW/Effect/Particle/AdditiveColor", "RW/Effect/Particle/AdditiveColor (Support Panel Clip)");
	}
	
	public static ShaderCache GetSingleton()
	{
		if( _instance == null )
		{
			_instance = new ShaderCache();
		}
		
		return _instance;
	}
	
	/// <summary>
	/// Returns the input shader when its name has no mapping; otherwise looks up the mapped name
	/// with Shader.Find, which yields null if no shader by that name is available.
	/// </summary>
	public Shader Replace( Shader shader )
	{
		if(!shaderDic.ContainsKey(shader.name))
		{
			return shader;
		}
		
		return Shader.Find( shaderDic[shader.name] );
	}
}
/// <summary>
/// 特效ShaderManager处理类
/// </summary>
public class EffectShaderManager
{
	private List<Material> matList;

	public EffectShaderManager()
	{
		matList = new List<Material>();
	}
	
	/// <summary>
	/// Recurses depth-first through every child, handing each transform that has a Renderer to
	/// CreateMaterial.
	/// </summary>
	public void ReplaceMaterial( Transform parent )
	{
		if(!parent)
		{
			return;
		}
		
		Renderer render = parent.GetComponent<Renderer>();
		
		if(render)
		{
			CreateMaterial(parent, render);
		}
		
		if( parent.childCount <= 0 )
		{
			return;
		}
		
		for(int i=0;i<parent.childCount;i++)
		{
			Transform child = parent.GetChild(i);
			
			if(!child)
			{
				continue;
			}
			
			ReplaceMaterial( child );
		}
	}
	/// <summary>
	/// 释放材质
	/// </summary>
	public void Cleanmaterial()
	{
		// Destroys every material collected by CreateMaterial and empties the list, so a second
		// call does nothing.
		for(int i=0;i<matList.Count;i++)
		{
			if(matList[i]!=null)
			{
				NGUITools.DestroyImmediate (matList [i]);
			}
		}
		
		matList.Clear ();
	}
	/// <summary>
	/// 给传进来的子弹特效替换材质
	/// </summary>
	/// <param name="tran">Tran.</param>
	/// <param name="ren">Ren.</param>
	private void CreateMaterial( Transform tran , Renderer ren )
	{
        if (ren == null)
        {
            ParticleSystem par =tran.GetComponent<ParticleSystem>();
            if (par != null)
            {
                ren = par.GetComponent<Renderer>();
            }

        }

		if(ren != null)
		{
			// Renderer.materials hands back per-renderer material instances, so the shader swap
			// affects only this renderer; each instance is kept so Cleanmaterial can destroy it.
			for( int i=0;i<ren.materials.Length;i++ )
			{
				Material newMat = ren.materials[i];
				newMat.shader = ShaderCache.GetSingleton().Replace( newMat.shader );
				matList.Add( newMat );
			}
		}
	}
}
