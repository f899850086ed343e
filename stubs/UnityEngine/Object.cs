// Stand-in for the Unity engine (UnityEngine): objects, game objects and components, with the
// engine's lifecycle (Awake, OnEnable, Start, OnDisable, OnDestroy) and Instantiate's copying.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum HideFlags { None = 0, HideInHierarchy = 1 }

    public class Object
    {
        static int nextId = 1;
        internal bool destroyed;
        readonly int instanceId = nextId++;
        public string name;
        public HideFlags hideFlags;

        static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        public override bool Equals(object other)
        {
            if (other == null) return IsNull(this);
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return instanceId;
        }

        public override string ToString()
        {
            // The engine writes the type's full name here, as in Cube (UnityEngine.GameObject);
            // this stub gives only the short name.
            return name + " (" + GetType().Name + ")";
        }

        /// As in the engine, an object destroyed during a frame goes at the end of that frame.
        public static void Destroy(Object obj)
        {
            if (Host.inFrame) Host.pending.Add(() => DestroyImmediate(obj));
            else DestroyImmediate(obj);
        }

        public static void DestroyImmediate(Object obj)
        {
            if (IsNull(obj)) return;
            // Destroying a Transform here destroys its whole game object, while the engine refuses
            // and logs an error instead.
            if (obj is GameObject go) go.DestroyTree();
            else if (obj is Transform t) t.gameObject.DestroyTree();
            else if (obj is Component c) c.gameObject.RemoveComponent(c);
            else obj.destroyed = true;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            // The engine only honours this for a root object and warns otherwise; here the root of
            // whatever object is given is kept.
            if (go != null) go.transform.root.gameObject.keptOnLoad = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            var list = new List<Object>();
            foreach (GameObject go in GameObject.all.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) list.Add(go);
                foreach (Component c in go.components)
                    if (type.IsInstanceOfType(c) && (!(c is Behaviour b) || b.enabled)) list.Add(c);
            }
            return list.ToArray();
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Clone(original, null);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)Clone(original, parent);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Instantiate(original, position, rotation, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            T copy = (T)Clone(original, parent, false, true);
            Transform t = copy as Transform ?? (copy as GameObject)?.transform ?? (copy as Component)?.transform;
            t.position = position;
            t.rotation = rotation;
            GameObject.Activate(t.gameObject);
            return copy;
        }

        static Object Clone(Object original, Transform parent, bool worldStays = false, bool deferActivate = false)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                // This is a shallow copy, so arrays and other references are shared with the
                // original; the engine gives the copy its own serialized data.
                Object plain = (Object)original.MemberwiseClone();
                plain.name = original.name + "(Clone)";
                return plain;
            }
            var map = new Dictionary<object, object>();
            GameObject copy = source.CopyTree(map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component from) CopyFields(from, (Component)pair.Value, map);
            if (parent != null) copy.transform.SetParent(parent, worldStays);
            if (!deferActivate) GameObject.Activate(copy);
            return original is GameObject ? copy : (Object)map[original];
        }

        internal static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsNotSerialized || f.Name.Contains("<")) continue;
                    if (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) yield return f;
                }
            }
        }

        static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            if (!(from is Transform))
                foreach (FieldInfo f in SerializedFields(from.GetType()))
                    f.SetValue(to, Remap(f.GetValue(from), map));
            from.CopyStateTo(to);
        }

        static object Remap(object value, Dictionary<object, object> map)
        {
            if (value == null) return null;
            // Each UnityEvent field starts empty in the copy, while the engine copies its
            // persistent listeners.
            if (value is Events.UnityEventBase) return Activator.CreateInstance(value.GetType());
            if (value is Object o) return map.TryGetValue(o, out object m) ? m : o;
            if (value is Array arr)
            {
                Array copy = (Array)arr.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(arr.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(Remap(item, map));
                return copy;
            }
            // Instances of serializable classes are shared with the original here rather than
            // deep-copied as the engine does.
            return value;
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool keptOnLoad;
        bool activeSelfValue = true;
        public string tag = "Untagged";
        public int layer;

        public Transform transform { get; internal set; }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return activeSelfValue; } }
        public bool activeInHierarchy
        {
            get { return !destroyed && activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
            transform.gameObject = this;
            this.components.Add(transform);
            all.Add(this);
            foreach (Type t in components)
                if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
        }

        GameObject(string name, bool bare)
        {
            this.name = name;
            all.Add(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            if (type == typeof(RectTransform) || (type.IsSubclassOf(typeof(EventSystems.UIBehaviour)) && !(transform is RectTransform)))
                UseRectTransform();
            if (type == typeof(RectTransform)) return transform;
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type need in new[] { req.m_Type0, req.m_Type1 })
                    if (need != null && GetComponent(need) == null) AddComponent(need);
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            if (c is MonoBehaviour mb && activeInHierarchy) mb.Wake();
            return c;
        }

        void UseRectTransform()
        {
            if (transform is RectTransform) return;
            var rt = new RectTransform();
            rt.TakeOver(transform);
            components[components.IndexOf(transform)] = rt;
            transform = rt;
        }

        internal void RemoveComponent(Component c)
        {
            if (c is MonoBehaviour mb) mb.Sleep(true);
            c.destroyed = true;
            components.Remove(c);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t) return t;
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            return GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            Collect(this, list, includeInactive);
            return list.ToArray();
        }

        static void Collect<T>(GameObject go, List<T> list, bool includeInactive)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            list.AddRange(go.components.OfType<T>());
            foreach (Transform child in go.transform.children.ToArray()) Collect(child.gameObject, list, includeInactive);
        }

        public T GetComponentInParent<T>()
        {
            // Inactive parents are searched too, while the engine's default skips components on
            // inactive objects.
            for (Transform t = transform; t != null; t = t.parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        public void SetActive(bool value)
        {
            if (destroyed || value == activeSelfValue) return;
            bool parentActive = transform.parent == null || transform.parent.gameObject.activeInHierarchy;
            if (!value && parentActive) Notify(this, false);
            activeSelfValue = value;
            if (value && parentActive) Notify(this, true);
        }

        public void SendMessage(string methodName, object value = null)
        {
            // Finding no receiver raises no error here, while the engine by default logs one when
            // no script has the method.
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour mb) mb.Call(methodName, value);
        }

        internal static void Activate(GameObject go)
        {
            if (go.activeInHierarchy) Notify(go, true);
        }

        internal static void Notify(GameObject go, bool enable)
        {
            if (!go.activeSelfValue) return;
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || c.destroyed) continue;
                if (enable) mb.Wake();
                else
                {
                    mb.Sleep(false);
                    mb.StopAllCoroutines();
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
                if (!child.destroyed) Notify(child.gameObject, enable);
        }

        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                string[] parts = name.Trim('/').Split(new[] { '/' }, 2);
                foreach (GameObject root in all.ToArray())
                    if (root.transform.parent == null && root.name == parts[0] && root.activeInHierarchy)
                    {
                        Transform t = root.transform.Find(parts[1]);
                        if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                    }
                return null;
            }
            return all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        public static GameObject FindWithTag(string tag)
        {
            // With no tag list in this stub, an undefined tag just finds nothing, while the engine
            // throws for it.
            return all.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
        }

        internal void DestroyTree()
        {
            if (destroyed) return;
            if (activeInHierarchy) Notify(this, false);
            foreach (Transform child in transform.children.ToArray()) child.gameObject.DestroyTree();
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour mb) mb.Sleep(true);
                c.destroyed = true;
            }
            if (transform.parent != null) transform.parent.children.Remove(transform);
            destroyed = true;
            all.Remove(this);
        }

        internal GameObject CopyTree(Dictionary<object, object> map)
        {
            var copy = new GameObject(name, true);
            map[this] = copy;
            copy.tag = tag;
            copy.layer = layer;
            copy.activeSelfValue = activeSelfValue;
            foreach (Component c in components)
            {
                Component cc = (Component)Activator.CreateInstance(c.GetType());
                cc.gameObject = copy;
                cc.name = name;
                if (c is Behaviour b) ((Behaviour)cc).enabledValue = b.enabledValue;
                copy.components.Add(cc);
                map[c] = cc;
                if (c is Transform t)
                {
                    copy.transform = (Transform)cc;
                    copy.transform.CopyLocal(t);
                }
            }
            foreach (Transform child in transform.children)
            {
                GameObject cg = child.gameObject.CopyTree(map);
                cg.transform.parentValue = copy.transform;
                copy.transform.children.Add(cg.transform);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        internal virtual void CopyStateTo(Component other)
        {
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            return gameObject.GetComponentInChildren<T>(includeInactive);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return gameObject.GetComponentsInChildren<T>(includeInactive);
        }

        public T GetComponentInParent<T>()
        {
            return gameObject.GetComponentInParent<T>();
        }

        public bool CompareTag(string tag)
        {
            return gameObject.CompareTag(tag);
        }
    }

    public class Behaviour : Component
    {
        internal bool enabledValue = true;

        public bool enabled
        {
            get { return enabledValue; }
            set
            {
                if (value == enabledValue) return;
                enabledValue = value;
                if (this is MonoBehaviour mb && gameObject.activeInHierarchy && !destroyed)
                {
                    if (value) mb.Wake();
                    else mb.Sleep(false);
                }
            }
        }

        public bool isActiveAndEnabled
        {
            get { return enabledValue && gameObject.activeInHierarchy; }
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1;

        /// <summary>
        /// Only the one-type form exists here and m_Type1 stays null; the engine's attribute also
        /// takes two or three types.
        /// </summary>
        public RequireComponent(Type requiredComponent)
        {
            m_Type0 = requiredComponent;
        }
    }
}
