// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour, ScriptableObject): not the engine, a plain replacement written from
// the game's calls. Cloning follows the engine's serializer: public and [SerializeField] fields
// are copied, [Serializable] classes deep-copied, references into the cloned hierarchy redirected.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        // A destroyed object compares equal to null, as in the engine.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static T Instantiate<T>(T original) where T : Object => Clone(original, null, null);

        public static T Instantiate<T>(T original, Transform parent) where T : Object => Clone(original, parent, null);

        /// <summary>
        /// The rotation is ignored here, while the engine sets it on the clone.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Clone(original, null, position);

        // Carried out at the end of the frame.
        public static void Destroy(Object obj)
        {
            // Only a GameObject is destroyed here; passing a component does nothing, whereas the
            // engine removes that component.
            if (obj is GameObject go) Engine.pendingDestroy.Add(go);
        }

        // The host loads one scene per run, so nothing is carried over.
        public static void DontDestroyOnLoad(Object target) { }

        public static T FindObjectOfType<T>() where T : Object =>
            GameObject.Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();

        static T Clone<T>(T original, Transform parent, Vector3? position) where T : Object
        {
            var source = original is Component c ? c.gameObject : (GameObject)(Object)original;
            var map = new Dictionary<Object, Object>();
            var root = CloneHierarchy(source, map);
            root.name = source.name + "(Clone)";
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
                CopyFields(pair.Key, pair.Value, pair.Key.GetType(), map);
            if (parent != null) root.transform.SetParent(parent, false);
            if (position.HasValue) root.transform.position = position.Value;
            if (root.InScene && root.activeInHierarchy) Engine.Activate(root);
            return (T)map[original];
        }

        static GameObject CloneHierarchy(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            copy.activeSelf = source.activeSelf;
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localScale = source.transform.localScale;
            copy.transform.angleZ = source.transform.angleZ;
            foreach (var component in source.components.Where(k => !(k is Transform)))
                map[component] = copy.Attach((Component)Activator.CreateInstance(component.GetType(), true));
            foreach (var child in source.transform.children)
                CloneHierarchy(child.gameObject, map).transform.SetParent(copy.transform, false);
            return copy;
        }

        static readonly object Skip = new object();

        static void CopyFields(object from, object to, Type type, Dictionary<Object, Object> map)
        {
            for (var t = type; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || !(f.IsPublic || f.IsDefined(typeof(SerializeField)))) continue;
                    var value = CopyValue(f.GetValue(from), map);
                    if (value != Skip) f.SetValue(to, value);
                }
        }

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            if (value is null) return null;
            if (value is Object o) return map.TryGetValue(o, out var clone) ? clone : o;
            var type = value.GetType();
            if (value is Array array)
            {
                var copy = Array.CreateInstance(type.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
                return copy;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var copy = (IList)Activator.CreateInstance(type);
                foreach (var item in (IList)value) copy.Add(CopyValue(item, map));
                return copy;
            }
            if (type.IsValueType || value is string) return value;
            if (type.IsDefined(typeof(SerializableAttribute), false) && !(type.Namespace ?? "").StartsWith("System"))
            {
                var copy = Activator.CreateInstance(type, true);
                CopyFields(value, copy, type, map);
                return copy;
            }
            return Skip;
        }
    }

    public class GameObject : Object
    {
        static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool isPrefab;
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; internal set; } = true;
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            transform = Attach(new Transform());
            all.Add(this);
        }

        // Scene objects that are not destroyed, in creation order; prefabs are kept out.
        internal static List<GameObject> Live() => all.Where(g => g.InScene).ToList();

        internal static void Clear()
        {
            foreach (var g in all.ToList()) g.Remove();
        }

        internal void Remove()
        {
            destroyed = true;
            foreach (var c in components) c.destroyed = true;
            all.Remove(this);
        }

        internal bool InScene
        {
            get
            {
                var t = transform;
                while (t.parent != null) t = t.parent;
                return !destroyed && !t.gameObject.isPrefab;
            }
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            bool was = activeInHierarchy;
            activeSelf = value;
            Engine.Apply(this, was);
        }

        public bool CompareTag(string value) => tag == value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = Attach(new T());
            if (component is MonoBehaviour behaviour && InScene && activeInHierarchy && !Engine.loading) behaviour.Enable();
            return component;
        }

        internal T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public static GameObject FindWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

        /// <summary>
        /// A tag that is not defined gives an empty array here, unlike the engine, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Live().Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public bool CompareTag(string value) => gameObject.CompareTag(value);
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, enabledNow, started;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { routine = routine };
            coroutines.Add(coroutine);
            coroutine.Advance();
            return coroutine;
        }

        // Awake once, then OnEnable, while the object stays active.
        internal void Enable()
        {
            if (!awoken)
            {
                awoken = true;
                Engine.Call(this, "Awake");
            }
            if (!enabledNow && gameObject.activeInHierarchy)
            {
                enabledNow = true;
                Engine.Call(this, "OnEnable");
            }
        }

        internal void Disable()
        {
            if (!enabledNow) return;
            enabledNow = false;
            coroutines.Clear();
            Engine.Call(this, "OnDisable");
        }
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal float resumeAt;
        internal int frame;
        internal bool done;

        internal void Advance()
        {
            frame = Engine.frame;
            done = !routine.MoveNext();
            // Only WaitForSeconds delays a coroutine here. Yielding a nested coroutine or
            // IEnumerator just resumes on the next frame, whereas the engine waits for it to
            // finish.
            resumeAt = Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0f);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new T { name = typeof(T).Name };
    }
}
