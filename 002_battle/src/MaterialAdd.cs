/*
 * Appends a textured additive or blended overlay material to each renderer of the parent
 * battle.Character, and strips it again on disable. Enabling the component only arms a flag, and
 * Update applies the overlay a frame later. The shared renderer list in MaterialAddManager marks
 * renderers that already carry an overlay, so a second effect restores their original materials
 * first instead of stacking.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class MaterialAdd : MonoBehaviour
{
	private const int frameEffect = 1;
	public eMaterialAdd type;
	public Texture2D texture;
	battle.Character m_TargetUnit;
	bool doEffect;
	int frameCal;
	public Color mixColor = Color.white;

	bool haveInit;

	void Update()
	{
		if (doEffect)
		{
			frameCal++;
			// frameEffect is 1, so this passes on the second Update after enabling: frameCal
			// reaches 1, then 2.
			if (frameCal > frameEffect)
			{
				frameCal = 0;
				doEffect = false;
				Effect();
			}
		}
	}

	void Init()
	{
		m_TargetUnit = gameObject.GetComponentInParent<battle.Character>();
		haveInit = true;
	}

	void DoEffect()
	{
		doEffect = true;
	}

	void Effect()
	{
		Init ();

		if (m_TargetUnit == null) {
			return;
		}
		// listRender and listMaterialsOrigin are read as parallel lists, so index i's original
		// materials belong to renderer i.
		for (int i=0; i<m_TargetUnit.listRender.Count; i++) {
			Renderer ren = m_TargetUnit.listRender [i];
			if (MaterialAddManager.Instance.listRendering.Contains (ren)) {
				// 是之前加的
				ResetRenderer (i);
			} else {
				MaterialAddManager.Instance.listRendering.Add (ren);
			}
			Material material =  null;
			if (type == eMaterialAdd.Additive)
			{
				material = new Material(Shader.Find("RW/Model/ShaderFxAdd"));
			}
			else
			{
				material = new Material(Shader.Find("RW/Model/ShaderFxBlend"));
			}
			material.SetTexture("_MainTex",texture);
			material.SetColor("_MainColor", mixColor);
				
			Material[] materials = new Material[ren.materials.Length + 1];
			for (int j = 0; j < ren.materials.Length; j++) {
				materials [j] = ren.materials [j];
			}
			materials [ren.materials.Length] = material;
			ren.materials = materials;
		}
	}

	void ResetRenderer(int index)
	{
		Renderer ren = m_TargetUnit.listRender[index];
		Material[] current = ren.sharedMaterials;
		// Only materials past the original count are appended overlays. The component also runs in
		// edit mode, where Destroy is not allowed, hence DestroyImmediate there.
		for (int j = m_TargetUnit.listMaterialsOrigin[index].Length; j < current.Length; j++) {
			if (current[j] == null) continue;
			if (Application.isPlaying) Destroy(current[j]);
			else DestroyImmediate(current[j]);
		}
		ren.materials = m_TargetUnit.listMaterialsOrigin[index];
	}

	void OnEnable()
	{
		DoEffect();
	}

	void OnDisable()
	{
		// Skipped unless Effect has run and found a Character; each renderer gets its originals
		// back and leaves the shared list.
		if (m_TargetUnit != null && haveInit) {
			for (int i=0; i<m_TargetUnit.listRender.Count; i++) {
				ResetRenderer(i);
				Renderer ren = m_TargetUnit.listRender [i];
				if (MaterialAddManager.Instance.listRendering.Contains (ren)) {
					MaterialAddManager.Instance.listRendering.Remove (ren);
				}
			}
			m_TargetUnit = null;
		}
	}
}

public class MaterialAddManager
{
	private static MaterialAddManager m_Instance;

	public List<Renderer> listRendering = new List<Renderer> ();

	public static MaterialAddManager Instance {
		get {
			if (m_Instance == null) {
				m_Instance = new MaterialAddManager ();
			}
			return m_Instance;
		}
	}
}
