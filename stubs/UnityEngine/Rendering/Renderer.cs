// Stand-in for UnityEngine.Renderer (the Unity engine is not on this machine): what an object is drawn with.
// Nothing is drawn; the materials and settings keep their values. Reading material or materials gives the
// renderer its own copies of the shared materials, as in the engine.
namespace UnityEngine
{
    public class Renderer : Component
    {
        Material[] m_Shared = new Material[0];
        bool m_Instanced;

        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }

        public Material sharedMaterial
        {
            get { return m_Shared.Length > 0 ? m_Shared[0] : null; }
            set { if (m_Shared.Length == 0) m_Shared = new Material[1]; m_Shared[0] = value; m_Instanced = false; }
        }
        public Material[] sharedMaterials
        {
            get { return (Material[])m_Shared.Clone(); }
            set { m_Shared = value == null ? new Material[0] : (Material[])value.Clone(); m_Instanced = false; }
        }
        public Material material
        {
            get { Instance(); return m_Shared.Length > 0 ? m_Shared[0] : null; }
            set { sharedMaterial = value; m_Instanced = true; }
        }
        public Material[] materials
        {
            get { Instance(); return (Material[])m_Shared.Clone(); }
            set { sharedMaterials = value; m_Instanced = true; }
        }

        void Instance()
        {
            if (m_Instanced) return;
            m_Instanced = true;
            for (int i = 0; i < m_Shared.Length; i++)
                if (m_Shared[i] != null) m_Shared[i] = new Material(m_Shared[i]) { name = m_Shared[i].name + " (Instance)" };
        }

        internal override Component CloneComponent()
        {
            Renderer r = (Renderer)base.CloneComponent();
            r.m_Shared = (Material[])m_Shared.Clone();
            r.m_Instanced = false;
            return r;
        }
    }
}
