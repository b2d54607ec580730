// Stand-in for UnityEngine.Gizmos (the Unity engine is not on this machine): the editor's debug drawing; the
// stand-in has no scene view, so nothing is drawn; the color keeps its value.
namespace UnityEngine
{
    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }
}
