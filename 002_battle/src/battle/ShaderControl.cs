/*
 * Drives rim-light flashes and transparency on a model's outline materials. The constructor scans
 * every renderer under the object, including inactive ones. For each outline material it keeps a
 * record of the rim colour, rim power and alpha found at that moment. OnAttackRender turns the rim
 * white and starts a timer. OnUpdate is called with the elapsed time and, after 0.15 seconds,
 * calls ResetRender to put the recorded rim back. SetOriginInfo overwrites the recorded values, so
 * any later reset returns to the new ones.
 */
using UnityEngine;
using System.Collections.Generic;

namespace battle
{
    public class ShaderControl
    {
        /// <summary>
        /// Seconds the hit flash stays on. With updates of 0.1 s the count reaches 0.1 and then
        /// 0.2, so the reset happens on the second update.
        /// </summary>
        private const float AttackRenderDuration = 0.15f;

        /// <summary>
        /// Snapshot of one material. The Org fields hold what ResetRender puts back, and
        /// originShaderName lets ChangeToOriginShader undo a shader swap.
        /// </summary>
        public class ShaderData
        {
            public Material material;
            public float m_OrgRimWidth;
            public Color m_OrgRimColor;
            public float m_OrgAlpha;
            public string originShaderName;
        }

        private bool m_OnAttack;
        private float m_AttackCount;
        private List<ShaderData> m_ShaderList = new List<ShaderData>();
        private Renderer[] renderOrigin;

        public ShaderControl(GameObject go)
        {
            // With no object the list stays empty, so every method below changes nothing.
            if (go == null)
            {
                return;
            }

            handleSkinnedMeshRenderer(go);

            m_OnAttack = false;
        }

        private void handleSkinnedMeshRenderer(GameObject go)
        {
            renderOrigin = go.GetComponentsInChildren<Renderer>(true);

            for (int i = 0; i < renderOrigin.Length; i++)
            {
                // Renderer.materials returns this renderer's own material instances, so later
                // edits affect only this model and not shared assets.
                Material[] materials = renderOrigin[i].materials;

                foreach (var t in materials)
                {
                    var shaderData = CreateModelShaderDataFromMaterial(t);
                    if (shaderData != null)
                        m_ShaderList.Add(shaderData);
                }
            }
        }

        public void OnUpdate(float delta)
        {
            if (m_OnAttack)
            {
                m_AttackCount += delta;
                if (m_AttackCount > AttackRenderDuration)
                {
                    ResetRender();
                }
            }
        }

        private static ShaderData CreateModelShaderDataFromMaterial(Material material)
        {
            // Only materials whose shader name contains the outline path are tracked. This class
            // leaves all other materials untouched.
            if (!material.shader.name.Contains("RW/Model/Outline"))
            {
                return null;
            }

            ShaderData data = new ShaderData();
            data.material = material;
            data.originShaderName = material.shader.name;
            // A property the shader lacks keeps its default value in the record: zero for floats,
            // a clear colour for colours.
            if (material.HasProperty("_RimColor"))
                data.m_OrgRimColor = material.GetColor("_RimColor");
            if (material.HasProperty("_RimPower"))
                data.m_OrgRimWidth = material.GetFloat("_RimPower");
            if (material.HasProperty("_Alpha"))
                data.m_OrgAlpha = material.GetFloat("_Alpha");

            return data;
        }

        /// <summary>
        /// Applies only to tracked materials; untracked ones keep their own alpha.
        /// </summary>
        public void SetAlpha(float alpha)
        {
            for (int i = 0; i < m_ShaderList.Count; ++i)
            {
                var skinData = m_ShaderList[i];
                skinData.material.SetFloat("_Alpha", alpha);
            }
        }

        public void Destroy()
        {
            // Makes the model fully opaque, then clears any pending flash and its timer.
            SetAlpha(1);
            ResetRender();
        }

        public void ChangeToOriginShader()
        {
            for (int i = 0; i < m_ShaderList.Count; ++i)
            {
                var skinData = m_ShaderList[i];
                // Shader.Find looks the shader up by the name saved at construction.
                skinData.material.shader = Shader.Find(skinData.originShaderName);
            }
        }

        public void ChangeToTransparentShader()
        {
            for (int i = 0; i < m_ShaderList.Count; ++i)
            {
                var skinData = m_ShaderList[i];
                skinData.material.shader = Shader.Find("RW/Model/OutlineTransparent");
            }
        }

        public void SetOriginInfo(Vector3 color, float rimPower)
        {
            for (int i = 0; i < m_ShaderList.Count; ++i)
            {
                // Color(r, g, b) sets alpha to 1. These values become what ResetRender restores
                // from now on.
                m_ShaderList[i].m_OrgRimColor = new Color(color.x, color.y, color.z);
                m_ShaderList[i].m_OrgRimWidth = rimPower;
                m_ShaderList[i].material.SetVector("_RimColor", color);
                m_ShaderList[i].material.SetFloat("_RimPower", rimPower);
            }
        }

        public void ResetRender()
        {
            for (int i = 0; i < m_ShaderList.Count; ++i)
            {
                m_ShaderList[i].material.SetColor("_RimColor", m_ShaderList[i].m_OrgRimColor);
                m_ShaderList[i].material.SetFloat("_RimPower", m_ShaderList[i].m_OrgRimWidth);
            }

            // Clearing the flag stops OnUpdate from counting until the next OnAttackRender.
            m_OnAttack = false;
            m_AttackCount = 0.0f;
        }

        public void OnAttackRender()
        {
            for (int i = 0; i < m_ShaderList.Count; ++i)
            {
                m_ShaderList[i].material.SetColor("_RimColor", Color.white);
                if (BattleInfo.Instance.IsBossMode)
                    m_ShaderList[i].material.SetFloat("_RimPower", 1.0f);
                else
                    m_ShaderList[i].material.SetFloat("_RimPower", 0.1f);
            }

            // Each call restarts the timer, so repeated hits less than 0.15 s apart keep the flash
            // on longer.
            m_OnAttack = true;
            m_AttackCount = 0.0f;
        }
    }
}
