// Stand-in for the Unity engine's player loop, and the host's side of it (Host): loading a scene,
// making prefabs, stepping frames and feeding input. Not the engine; Host is no engine API.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    static class Engine
    {
        internal static bool loading;
        internal static int frame;
        internal static readonly List<GameObject> pendingDestroy = new List<GameObject>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        // Calls a message such as Update on the most derived class that declares it.
        internal static void Call(MonoBehaviour behaviour, string message)
        {
            var type = behaviour.GetType();
            if (!methods.TryGetValue((type, message), out var method))
            {
                for (var t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                methods[(type, message)] = method;
            }
            try
            {
                method?.Invoke(behaviour, null);
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        // Sends OnEnable or OnDisable down the hierarchy when activeInHierarchy changed.
        internal static void Apply(GameObject go, bool wasActive)
        {
            if (loading || !go.InScene || wasActive == go.activeInHierarchy) return;
            if (wasActive) Deactivate(go);
            else Activate(go);
        }

        internal static void Activate(GameObject go)
        {
            foreach (var behaviour in go.components.OfType<MonoBehaviour>().ToList())
                if (go.activeInHierarchy) behaviour.Enable();
            foreach (Transform child in go.transform)
                if (child.gameObject.activeInHierarchy) Activate(child.gameObject);
        }

        static void Deactivate(GameObject go)
        {
            foreach (var behaviour in go.components.OfType<MonoBehaviour>().ToList()) behaviour.Disable();
            foreach (Transform child in go.transform)
                if (child.gameObject.activeSelf) Deactivate(child.gameObject);
        }

        static bool Running(MonoBehaviour behaviour)
        {
            if (!behaviour.enabledNow || behaviour.destroyed) return false;
            if (!behaviour.started)
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            return behaviour.enabledNow;
        }

        internal static void Step(float dt)
        {
            frame++;
            Time.deltaTime = dt;
            Time.time += dt;
            var behaviours = GameObject.Live().SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (var b in behaviours) Running(b);
            // FixedUpdate is sent exactly once per frame, with Time.deltaTime as its step, whereas
            // the engine sends it on its own fixed timestep, zero or more times a frame.
            foreach (var b in behaviours) if (Running(b)) Call(b, "FixedUpdate");
            // Only FixedUpdate and Update are sent here; the engine also sends LateUpdate after
            // Update.
            foreach (var b in behaviours) if (Running(b)) Call(b, "Update");
            foreach (var b in behaviours)
                foreach (var c in b.coroutines.ToList())
                {
                    if (!b.coroutines.Contains(c)) continue;
                    if (c.frame != frame && Time.time >= c.resumeAt) c.Advance();
                    if (c.done) b.coroutines.Remove(c);
                }
            foreach (var go in pendingDestroy.ToList()) Destroy(go);
            pendingDestroy.Clear();
        }

        /// <summary>
        /// No OnDestroy is sent here, unlike the engine.
        /// </summary>
        static void Destroy(GameObject go)
        {
            if (go.destroyed) return;
            if (go.activeInHierarchy) Deactivate(go);
            Remove(go);
            go.transform.SetParent(null, false);
        }

        static void Remove(GameObject go)
        {
            foreach (Transform child in go.transform) Remove(child.gameObject);
            go.Remove();
        }
    }

    /// <summary>The host program's side of the engine: not engine API.</summary>
    public static class Host
    {
        public const float FrameTime = 1f / 60f;

        // Everything before is destroyed; what build makes gets Awake and OnEnable once it is all built.
        public static void LoadScene(Action build)
        {
            GameObject.Clear();
            Engine.pendingDestroy.Clear();
            Time.time = 0f;
            Input.Reset();
            Engine.loading = true;
            try { build(); }
            finally { Engine.loading = false; }
            foreach (var go in GameObject.Live().Where(g => g.transform.parent == null && g.activeInHierarchy))
                Engine.Activate(go);
        }

        // Takes the object and its children out of the scene: no callbacks, not found, not hit.
        public static GameObject MakePrefab(GameObject go)
        {
            go.isPrefab = true;
            return go;
        }

        public static void Step(int frames = 1, float dt = FrameTime)
        {
            for (int i = 0; i < frames; i++) Engine.Step(dt);
        }

        public static void Press(KeyCode key) => Input.keys.Add(key);

        public static void Release(KeyCode key) => Input.keys.Remove(key);

        public static void SetTouches(params Touch[] touches) => Input.touches = touches;

        public static void SetMobile(bool mobile) => Application.isMobilePlatform = mobile;
    }
}
