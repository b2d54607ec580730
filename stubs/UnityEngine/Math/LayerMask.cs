// Stand-in for UnityEngine.LayerMask (the Unity engine is not on this machine): turns a layer name into its layer number.
namespace UnityEngine
{
    public struct LayerMask
    {
        // Unity's built-in layers, then the game's own. The project settings that number the game's
        // layers are not on this machine, so they take the first user layers (8 and up).
        private static readonly string[] layerNames =
        {
            "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null,
            "Background", "HighLight",
        };

        // -1 for a name that is not a layer, as in Unity.
        public static int NameToLayer(string layerName)
        {
            if (layerName == null) return -1;
            for (int i = 0; i < layerNames.Length; i++)
            {
                if (layerNames[i] == layerName) return i;
            }
            return -1;
        }
    }
}
