// Stand-in for UnityEngine.Resources (the Unity engine is not on this machine): loads what the project holds
// under Assets/Resources/<path>.<ext> (TextAsset from text files, pictures as textures), a blank placeholder
// of the asked type for missing art and prefabs, null for missing text.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Resources
    {
        public static Object Load(string path) { return AssetStore.LoadResource(path, typeof(Object)); }
        public static Object Load(string path, Type systemTypeInstance) { return AssetStore.LoadResource(path, systemTypeInstance); }
        public static T Load<T>(string path) where T : Object { return AssetStore.LoadResource(path, typeof(T)) as T; }

        public static ResourceRequest LoadAsync(string path) { return LoadAsync(path, typeof(Object)); }
        public static ResourceRequest LoadAsync<T>(string path) where T : Object { return LoadAsync(path, typeof(T)); }
        public static ResourceRequest LoadAsync(string path, Type type)
        {
            ResourceRequest r = new ResourceRequest(AssetStore.LoadResource(path, type));
            FrameLoop.FinishNextFrame(r);
            return r;
        }

        public static void UnloadAsset(Object assetToUnload) { AssetStore.Forget(assetToUnload); }
        /// <summary>
        /// Nothing is freed here, unlike Unity, which unloads assets that nothing references any
        /// more. The returned operation is only queued on the frame loop so that it finishes there.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets()
        {
            AsyncOperation op = new AsyncOperation();
            FrameLoop.FinishNextFrame(op);
            return op;
        }

        public static Object[] FindObjectsOfTypeAll(Type type)
        {
            List<Object> found = new List<Object>();
            foreach (GameObject go in GameObject.AllLive())
            {
                if (type.IsAssignableFrom(typeof(GameObject))) found.Add(go);
                foreach (Component c in go.ComponentList) if (type.IsInstanceOfType(c)) found.Add(c);
            }
            foreach (Object o in AssetStore.Loaded()) if (o && type.IsInstanceOfType(o) && !found.Contains(o)) found.Add(o);
            return found.ToArray();
        }
        public static T[] FindObjectsOfTypeAll<T>() where T : Object
        {
            Object[] all = FindObjectsOfTypeAll(typeof(T));
            T[] r = new T[all.Length];
            for (int i = 0; i < all.Length; i++) r[i] = (T)all[i];
            return r;
        }
    }
}
