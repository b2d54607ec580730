// Stand-in for the UIWidgets plug-in's lookup helper (not on this machine): finds the child at a path under a
// GameObject and returns its component of the asked type, or null where the child or the component is missing.
using UnityEngine;

namespace UIWidgets
{
    public static class ComponentFindExtension
    {
        public static T FindCom<T>(this GameObject go, string path) where T : Component
        {
            if (go == null)
            {
                return null;
            }
            Transform child = go.transform.Find(path);
            return child != null ? child.GetComponent<T>() : null;
        }
    }
}
