// Stand-in for UnityEngine.GameObject (the Unity engine is not on this machine): the hierarchy's nodes,
// their components, active state with OnEnable/OnDisable, messages, and blank placeholders for missing prefabs.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        static readonly List<GameObject> s_All = new List<GameObject>();
        internal readonly List<Component> ComponentList = new List<Component>();
        Transform m_Transform;
        bool m_ActiveSelf = true;
        internal bool m_DontDestroy;
        /// <summary>A blank stand-in for art or a prefab that the project does not hold: a child looked up under it is made blank on demand.</summary>
        internal bool IsPlaceholder;
        /// <summary>A blank child made by a path lookup under a placeholder: a component looked up on it is made blank of the asked type.</summary>
        internal bool IsBlankChild;
        /// <summary>A loaded asset (a prefab from Resources or a bundle): out of the scene, its behaviours not run; Instantiate copies it into the scene.</summary>
        internal bool IsAsset;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, null) { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            m_Transform = new Transform();
            AttachComponent(m_Transform);
            s_All.Add(this);
            if (components != null) foreach (Type t in components) AddComponent(t);
        }

        internal static List<GameObject> AllLive() { return new List<GameObject>(s_All); }
        internal static void ForgetAll() { s_All.Clear(); }
        internal static void MarkAsset(GameObject go) { go.IsAsset = true; s_All.Remove(go); }
        internal bool InAsset { get { return m_Transform.root.gameObject.IsAsset; } }

        public Transform transform { get { return m_Transform; } }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// Any integer is kept here, whereas Unity rejects a layer outside 0 to 31 with an error.
        /// </summary>
        public int layer { get; set; }
        /// <summary>
        /// Any string is accepted here, whereas Unity's setter throws for a tag that is not defined
        /// in the project.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public bool isStatic { get; set; }
        public bool activeSelf { get { return m_ActiveSelf; } }
        public bool activeInHierarchy
        {
            get
            {
                if (m_Destroyed || !m_ActiveSelf) return false;
                Transform p = m_Transform.parent;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }
        [Obsolete] public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        /// <summary>
        /// This is a plain string comparison, so a tag that is not defined just gives false here,
        /// where Unity also logs an error for it.
        /// </summary>
        public bool CompareTag(string t) { return tag == t; }

        /// <summary>The engine's older call: sets this object and every object under it active or inactive.</summary>
        [Obsolete] public void SetActiveRecursively(bool state)
        {
            foreach (Transform child in m_Transform.ChildList.ToArray()) child.gameObject.SetActiveRecursively(state);
            SetActive(state);
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value) return;
            bool before = activeInHierarchy;
            m_ActiveSelf = value;
            bool after = activeInHierarchy;
            if (before != after) m_Transform.PropagateActive(after);
        }

        internal void AttachComponent(Component c)
        {
            c.m_GameObject = this;
            ComponentList.Add(c);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform)) return m_Transform;
            if (componentType == typeof(RectTransform)) return ToRectTransform();
            foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                if (r.m_Type0 != null && GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.name = name;
            AttachComponent(c);
            if (IsPlaceholder || IsBlankChild) WireBlankReferences(c);
            FrameLoop.OnComponentAdded(c);
            return c;
        }

        /// <summary>
        /// A behaviour on missing art: the prefab or scene would have set its serialized references (public or
        /// [SerializeField] fields of an object or component type) in the editor; each one left unset is given the
        /// blank child of the field's name.
        /// </summary>
        void WireBlankReferences(Component c)
        {
            if (!(c is MonoBehaviour)) return;
            for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (System.Reflection.FieldInfo f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                {
                    if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
                    bool isObject = f.FieldType == typeof(GameObject);
                    if (!isObject && (!typeof(Component).IsAssignableFrom(f.FieldType) || f.FieldType.IsAbstract)) continue;
                    if (f.GetValue(c) as Object) continue;
                    GameObject child = m_Transform.Find(f.Name).gameObject;
                    f.SetValue(c, isObject ? (object)child : child.GetComponent(f.FieldType));
                }
            }
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (Component c in ComponentList) if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
            // A blank child gets any component it is asked for; a placeholder for missing art gets the engine's own
            // (its Animator, Renderer...), as the art would carry them.
            bool blank = IsBlankChild || (IsPlaceholder && type.Namespace == "UnityEngine");
            if (!blank || type.IsAbstract || !typeof(Component).IsAssignableFrom(type)) return null;
            // Unity's GetComponent never adds anything and gives null when no match is attached.
            // Here the new component goes through AddComponent, so its Awake and OnEnable can run
            // inside this lookup on an active object. A renderer made this way gets a fresh
            // material named after the object.
            Component made = AddComponent(type);
            Renderer renderer = made as Renderer;
            if (renderer != null) renderer.sharedMaterial = new Material((Shader)null) { name = name };
            return made;
        }
        public Component GetComponent(string type)
        {
            foreach (Component c in ComponentList) if (!c.m_Destroyed && (c.GetType().Name == type || c.GetType().FullName == type)) return c;
            return null;
        }
        public T[] GetComponents<T>() { return Cast<T>(GetComponents(typeof(T))); }
        public Component[] GetComponents(Type type)
        {
            List<Component> list = new List<Component>();
            foreach (Component c in ComponentList) if (!c.m_Destroyed && type.IsInstanceOfType(c)) list.Add(c);
            return list.ToArray();
        }
        public void GetComponents<T>(List<T> results) { results.Clear(); results.AddRange(GetComponents<T>()); }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return (T)(object)GetComponentInChildren(typeof(T), includeInactive); }
        public Component GetComponentInChildren(Type type) { return GetComponentInChildren(type, false); }
        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            Component[] all = GetComponentsInChildren(type, includeInactive);
            return all.Length > 0 ? all[0] : null;
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return Cast<T>(GetComponentsInChildren(typeof(T), includeInactive)); }
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> result) { result.Clear(); result.AddRange(GetComponentsInChildren<T>(includeInactive)); }
        public Component[] GetComponentsInChildren(Type type) { return GetComponentsInChildren(type, false); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            List<Component> list = new List<Component>();
            CollectDown(this, type, includeInactive, list);
            return list.ToArray();
        }
        static void CollectDown(GameObject go, Type type, bool includeInactive, List<Component> list)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            list.AddRange(go.GetComponents(type));
            foreach (Transform child in go.transform.ChildList) CollectDown(child.gameObject, type, includeInactive, list);
        }
        public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }
        public Component GetComponentInParent(Type type)
        {
            // Every object up the chain is searched whether it is active or not. Unity's
            // GetComponentInParent without includeInactive returns only components on active game
            // objects.
            for (Transform t = m_Transform; t != null; t = t.parent)
            {
                Component c = t.gameObject.GetComponent(type);
                if (c != null) return c;
            }
            return null;
        }
        public T[] GetComponentsInParent<T>() { return GetComponentsInParent<T>(false); }
        public T[] GetComponentsInParent<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            for (Transform t = m_Transform; t != null; t = t.parent)
                if (includeInactive || t.gameObject.activeInHierarchy) list.AddRange(t.gameObject.GetComponents<T>());
            return list.ToArray();
        }

        static T[] Cast<T>(Component[] cs)
        {
            T[] r = new T[cs.Length];
            for (int i = 0; i < cs.Length; i++) r[i] = (T)(object)cs[i];
            return r;
        }

        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            string path = name.TrimStart('/');
            foreach (GameObject go in s_All)
            {
                if (go.m_Destroyed || !go.activeInHierarchy || go.transform.parent != null) continue;
                if (path == go.name) return go;
                if (path.StartsWith(go.name + "/"))
                {
                    Transform t = go.transform.Find(path.Substring(go.name.Length + 1));
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
            }
            if (path.IndexOf('/') < 0)
                foreach (GameObject go in s_All) if (!go.m_Destroyed && go.activeInHierarchy && go.name == path) return go;
            return null;
        }
        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
        public static GameObject FindGameObjectWithTag(string tag)
        {
            GameObject[] all = FindGameObjectsWithTag(tag);
            return all.Length > 0 ? all[0] : null;
        }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> list = new List<GameObject>();
            // A tag that is not defined gives an empty array here, and so null from
            // FindGameObjectWithTag, unlike Unity, which throws.
            foreach (GameObject go in s_All) if (!go.m_Destroyed && go.activeInHierarchy && go.tag == tag) list.Add(go);
            return list.ToArray();
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (Component c in ComponentList.ToArray())
            {
                if (c.m_Destroyed || !(c is MonoBehaviour)) continue;
                received |= Invoke(c, methodName, value);
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
        public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            // The options argument is ignored and each level is sent with DontRequireReceiver. So
            // no error is logged when nothing up the chain has the method, unlike Unity with
            // RequireReceiver.
            for (Transform t = m_Transform; t != null; t = t.parent) t.gameObject.SendMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
        }
        public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string methodName, object parameter) { BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }
        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
        {
            // Every object is sent with DontRequireReceiver and the options passed down are never
            // checked. So a broadcast that reaches no receiver logs nothing, unlike Unity with
            // RequireReceiver.
            SendMessage(methodName, parameter, SendMessageOptions.DontRequireReceiver);
            foreach (Transform child in m_Transform.ChildList.ToArray()) child.gameObject.BroadcastMessage(methodName, parameter, options);
        }

        /// <summary>Calls a method by name on a behaviour, with or without the one argument, as Unity's messages do.</summary>
        internal static bool Invoke(object target, string methodName, object value)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            for (Type t = target.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(flags | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != methodName) continue;
                    ParameterInfo[] ps = m.GetParameters();
                    object result;
                    if (ps.Length == 0) result = m.Invoke(target, null);
                    else if (ps.Length == 1) result = m.Invoke(target, new[] { value });
                    else continue;
                    System.Collections.IEnumerator routine = result as System.Collections.IEnumerator;
                    if (routine != null && target is MonoBehaviour) ((MonoBehaviour)target).StartCoroutine(routine);
                    return true;
                }
            }
            return false;
        }

        internal override void OnDestroyNow()
        {
            if (m_Destroyed) return;
            foreach (Transform child in m_Transform.ChildList.ToArray()) child.gameObject.OnDestroyNow();
            bool wasActive = activeInHierarchy;
            foreach (Component c in ComponentList.ToArray()) c.DestroyComponent(wasActive);
            if (m_Transform.parent != null) m_Transform.parent.ChildList.Remove(m_Transform);
            m_Destroyed = true;
            s_All.Remove(this);
        }

        internal GameObject CloneHierarchy(Transform parent)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CloneHierarchy(parent, map);
            foreach (Object o in map.Values) if (o is Component && !(o is Transform)) RemapFields(o, map);
            foreach (Component c in copy.GetComponentsInChildren(typeof(Component), true)) if (!(c is Transform)) FrameLoop.OnComponentAdded(c);
            return copy;
        }

        GameObject CloneHierarchy(Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(parent == null ? name + "(Clone)" : name);
            copy.layer = layer; copy.tag = tag; copy.IsPlaceholder = IsPlaceholder; copy.IsBlankChild = IsBlankChild;
            copy.m_ActiveSelf = m_ActiveSelf;
            copy.m_Transform.CopyLocal(m_Transform);
            if (parent != null) copy.m_Transform.SetParent(parent, false);
            map[this] = copy; map[m_Transform] = copy.m_Transform;
            foreach (Component c in ComponentList)
            {
                if (c is Transform || c.m_Destroyed) continue;
                Component cc = c.CloneComponent();
                copy.AttachComponent(cc);
                map[c] = cc;
            }
            foreach (Transform child in m_Transform.ChildList.ToArray()) child.gameObject.CloneHierarchy(copy.m_Transform, map);
            return copy;
        }

        /// <summary>As the engine does for a copied hierarchy: references to objects inside it point at their copies, and lists and arrays are copied.</summary>
        static void RemapFields(Object clone, Dictionary<Object, Object> map)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = clone.GetType(); t != null && t.Assembly != typeof(GameObject).Assembly; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(flags))
                {
                    if (f.IsInitOnly) continue;
                    object v = f.GetValue(clone);
                    if (v == null) continue;
                    Object o = v as Object;
                    Object mapped;
                    if (o != null) { if (map.TryGetValue(o, out mapped)) f.SetValue(clone, mapped); continue; }
                    Array arr = v as Array;
                    if (arr != null && arr.Rank == 1)
                    {
                        Array a = (Array)arr.Clone();
                        for (int i = 0; i < a.Length; i++) { Object e = a.GetValue(i) as Object; if (e != null && map.TryGetValue(e, out mapped)) a.SetValue(mapped, i); }
                        f.SetValue(clone, a);
                        continue;
                    }
                    if (v is System.Collections.IList && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
                    {
                        System.Collections.IList l = (System.Collections.IList)Activator.CreateInstance(v.GetType());
                        foreach (object e in (System.Collections.IList)v) l.Add(e is Object && map.TryGetValue((Object)e, out mapped) ? mapped : e);
                        f.SetValue(clone, l);
                    }
                }
        }

        /// <summary>As in the engine, a UI object's transform is a RectTransform: it takes the plain transform's place, children and parent.</summary>
        RectTransform ToRectTransform()
        {
            RectTransform rt = m_Transform as RectTransform;
            if (rt != null) return rt;
            Transform old = m_Transform;
            rt = new RectTransform();
            rt.m_GameObject = this;
            rt.TakePlaceOf(old);
            ComponentList[ComponentList.IndexOf(old)] = rt;
            m_Transform = rt;
            old.m_Destroyed = true;
            return rt;
        }

        /// <summary>A blank game object standing in for a prefab or art that the project does not hold.</summary>
        public static GameObject CreatePlaceholder(string name)
        {
            GameObject go = new GameObject(name);
            go.IsPlaceholder = true;
            return go;
        }
    }
}
