// Stand-in for the Unity engine's player loop, run by the host (the example) one frame at a time.
// A frame is 0.02 s of real time and 0.02 x Time.timeScale of game time: pending Starts, the fixed
// steps (FixedUpdate, then the rigidbodies move), coroutines, Update, LateUpdate, deferred destroys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity, whose player runs this loop by itself, nothing here moves until the host calls
    /// Frame, one step per call. Messages such as Awake, Start and Update are looked up by name
    /// through reflection and cached per type and name.
    /// </summary>
    public static class Host
    {
        public const float step = 0.02f;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Object> toDestroy = new List<Object>();
        static List<Coroutine> routines = new List<Coroutine>();
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static MonoBehaviour current;
        static float fixedDue;
        static int prefabs;
        internal static string loading, activeScene = "";
        // What the scripts threw; the engine logs it and goes on, as Unity does.
        public static List<Exception> errors = new List<Exception>();

        // A fresh run: no objects, clocks at 0, no input, no saved data, no platform.
        public static void Reset()
        {
            foreach (GameObject g in objects.ToArray()) Kill(g);
            objects.Clear(); toDestroy.Clear(); routines.Clear(); errors.Clear();
            Time.time = Time.realtimeSinceStartup = fixedDue = 0; Time.timeScale = 1; Time.frameCount = 0; Time.deltaTime = step;
            Input.Clear(); PlayerPrefs.DeleteAll(); Social.Reset(); Random.InitState(0);
            Advertisements.Advertisement.shown = 0; Application.quit = false;
            activeScene = ""; loading = null;
        }

        // Objects made inside build are prefabs: kept outside the scene, seen only once cloned.
        public static T Prefab<T>(Func<T> build)
        {
            prefabs++;
            try { return build(); } finally { prefabs--; }
        }

        public static void Frame()
        {
            Time.frameCount++;
            Time.realtimeSinceStartup += step;
            float dt = step * Time.timeScale;
            Time.time += dt;
            Input.BeginFrame();
            Starts();
            fixedDue += dt;
            while (fixedDue >= step - 1e-5f)
            {
                fixedDue -= step;
                Time.deltaTime = step;
                Send("FixedUpdate");
                Physics.Step(step);
                Starts();
            }
            Time.deltaTime = dt;
            // Coroutines resume here before Update. In Unity, yield null and WaitForSeconds resume
            // after Update and before LateUpdate, so a coroutine and an Update that share state
            // run in the other order here.
            foreach (Coroutine c in routines.ToArray()) if (!c.done && Ready(c)) Advance(c);
            routines.RemoveAll(c => c.done);
            Starts();
            Send("Update");
            Send("LateUpdate");
            foreach (Object o in toDestroy.ToArray()) Kill(o);
            toDestroy.Clear();
            Input.EndFrame();
        }

        // Contacts the host hands in: both bodies hear of them.
        public static void Contact(GameObject a, GameObject b) { Tell(a, "OnCollisionEnter", new Collision(b)); Tell(b, "OnCollisionEnter", new Collision(a)); }
        public static void Separate(GameObject a, GameObject b) { Tell(a, "OnCollisionExit", new Collision(b)); Tell(b, "OnCollisionExit", new Collision(a)); }
        public static void Trigger(GameObject a, GameObject b) { Tell(a, "OnTriggerEnter", b.GetComponent<Collider>()); Tell(b, "OnTriggerEnter", a.GetComponent<Collider>()); }
        public static void Click(GameObject a) { Tell(a, "OnMouseDown", null); }
        static void Tell(GameObject g, string m, object arg)
        {
            // Contacts and triggers come in a fixed step, where Time.deltaTime is the step.
            float dt = Time.deltaTime;
            if (m != "OnMouseDown") Time.deltaTime = step;
            try { if (g.activeInHierarchy) g.SendMessage(m, arg); } finally { Time.deltaTime = dt; }
        }

        internal static void Register(GameObject g)
        {
            if (prefabs > 0) { g.prefab = true; return; }
            g.scene = loading ?? (current != null ? current.gameObject.scene : null) ?? activeScene;
            objects.Add(g);
        }
        internal static GameObject First(Predicate<GameObject> p)
        {
            foreach (GameObject g in objects) if (g.activeInHierarchy && p(g)) return g;
            return null;
        }

        internal static void Added(Component c)
        {
            MonoBehaviour m = c as MonoBehaviour;
            if (m != null && !c.gameObject.prefab && c.gameObject.activeInHierarchy) Awake(m);
        }
        static void Awake(MonoBehaviour m)
        {
            if (m.awoken) return;
            m.awoken = true;
            Call(m, "Awake", null);
        }
        // Awake runs when an object first becomes active; coroutines stop when it goes inactive.
        internal static void Activation(GameObject g)
        {
            if (g.prefab) return;
            foreach (Component c in Hierarchy(g))
            {
                if (!(c is MonoBehaviour)) continue;
                if (c.gameObject.activeInHierarchy) Awake((MonoBehaviour)c);
                else Stop((MonoBehaviour)c);
            }
        }
        static List<Component> Hierarchy(GameObject g)
        {
            List<Component> l = new List<Component>(g.components);
            foreach (Transform t in g.transform.children) l.AddRange(Hierarchy(t.gameObject));
            return l;
        }
        static IEnumerable<MonoBehaviour> Live()
        {
            foreach (GameObject g in objects.ToArray())
                if (g.activeInHierarchy)
                    foreach (Component c in g.components.ToArray())
                        if (c is MonoBehaviour && ((MonoBehaviour)c).enabled && !c.destroyed) yield return (MonoBehaviour)c;
        }
        static void Starts()
        {
            foreach (MonoBehaviour m in Live())
                if (!m.started && m.awoken) { m.started = true; Call(m, "Start", null); }
        }
        static void Send(string message)
        {
            foreach (MonoBehaviour m in Live()) if (m.started && m.isActiveAndEnabled && !m.destroyed) Call(m, message, null);
        }

        internal static void Call(MonoBehaviour m, string name, object arg)
        {
            Type t = m.GetType();
            if (!methods.TryGetValue((t, name), out MethodInfo mi))
            {
                for (Type k = t; k != null && mi == null; k = k.BaseType)
                    foreach (MethodInfo x in k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (x.Name == name && x.GetParameters().Length <= 1) { mi = x; break; }
                methods[(t, name)] = mi;
            }
            if (mi == null) return;
            MonoBehaviour before = current;
            current = m;
            try
            {
                object r = mi.Invoke(m, mi.GetParameters().Length == 1 ? new[] { arg } : null);
                if (r is IEnumerator) Start(m, (IEnumerator)r);
            }
            catch (TargetInvocationException e) { errors.Add(e.InnerException); Debug.Log(e.InnerException); }
            finally { current = before; }
        }

        internal static Coroutine Start(MonoBehaviour m, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = m, routine = routine };
            Advance(c);
            if (!c.done) routines.Add(c);
            return c;
        }
        internal static void Stop(MonoBehaviour m) { foreach (Coroutine c in routines) if (c.owner == (object)m) c.done = true; }
        static bool Ready(Coroutine c)
        {
            if (c.owner == null || !c.owner.gameObject.activeInHierarchy) { c.done = true; return false; }
            return (c.realtime ? Time.realtimeSinceStartup : Time.time) >= c.until - 1e-4f;
        }
        static void Advance(Coroutine c)
        {
            MonoBehaviour before = current;
            current = c.owner;
            try
            {
                if (!c.routine.MoveNext()) { c.done = true; return; }
                object w = c.routine.Current;
                c.realtime = w is WaitForSecondsRealtime;
                // Any other yielded value, including a nested IEnumerator or a Coroutine, resumes
                // on the next frame here. Unity instead waits for a yielded coroutine to finish.
                c.until = w is WaitForSeconds ? Time.time + ((WaitForSeconds)w).seconds
                    : c.realtime ? Time.realtimeSinceStartup + ((WaitForSecondsRealtime)w).seconds : Time.time;
            }
            catch (Exception e) { c.done = true; errors.Add(e); Debug.Log(e); }
            finally { current = before; }
        }

        // Takes an object, or a component, out of the game now.
        internal static void Kill(Object o)
        {
            if (o is null || o.destroyed) return;
            Component comp = o as Component;
            if (comp != null && !(comp is Transform)) { comp.destroyed = true; comp.gameObject.components.Remove(comp); if (comp is MonoBehaviour) Stop((MonoBehaviour)comp); return; }
            GameObject g = o as GameObject ?? comp.gameObject;
            foreach (Transform t in g.transform.children.ToArray()) Kill(t.gameObject);
            foreach (Component c in g.components) { c.destroyed = true; if (c is MonoBehaviour) Stop((MonoBehaviour)c); }
            if (g.transform.parentT != null) g.transform.parentT.children.Remove(g.transform);
            g.destroyed = true;
            objects.Remove(g);
        }

        // Scene changes: a single load takes away all but the kept objects; an unload takes the scene's own.
        internal static void Load(string name, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
            {
                foreach (GameObject g in objects.ToArray()) if (g.transform.parent == null && !g.kept) Kill(g);
                activeScene = name;
            }
            string before = loading;
            loading = name;
            try { SceneManager.Loaded(name, mode); } finally { loading = before; }
        }
        internal static void Unload(string name)
        {
            foreach (GameObject g in objects.ToArray()) if (g.scene == name && !g.transform.root.gameObject.kept) Kill(g);
        }

        // Clones the object, its children and its components' fields, pointing references inside the
        // original at their clones.
        internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation, out Dictionary<Object, Object> map)
        {
            map = new Dictionary<Object, Object>();
            GameObject root = Copy(original, null, map);
            foreach (KeyValuePair<Object, Object> p in map)
            {
                if (!(p.Value is Component) || p.Value is Transform) continue;
                for (Type t = p.Value.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object v = f.GetValue(p.Value);
                        if (v is Object && map.ContainsKey((Object)v)) f.SetValue(p.Value, map[(Object)v]);
                        else if (v is Array && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType()))
                        {
                            Array a = (Array)((Array)v).Clone();
                            for (int i = 0; i < a.Length; i++)
                            {
                                Object e = a.GetValue(i) as Object;
                                if (!(e is null) && map.ContainsKey(e)) a.SetValue(map[e], i);
                            }
                            f.SetValue(p.Value, a);
                        }
                    }
            }
            root.name = original.name + "(Clone)";
            root.transform.position = position;
            root.transform.rotation = rotation;
            if (!root.prefab)
                foreach (Component c in Hierarchy(root))
                    if (c is MonoBehaviour && c.gameObject.activeInHierarchy) Awake((MonoBehaviour)c);
            return root;
        }
        static GameObject Copy(GameObject o, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject g = new GameObject(o);
            map[o] = g;
            foreach (Component c in o.components)
            {
                Component k = (Component)c.Copy();
                k.gameObject = g;
                k.Cloned();
                g.components.Add(k);
                map[c] = k;
                if (k is Transform) g.transform = (Transform)k;
            }
            g.transform.parentT = null;
            g.transform.children = new List<Transform>();
            if (parent != null) { g.transform.parentT = parent; parent.children.Add(g.transform); }
            foreach (Transform t in o.transform.children) Copy(t.gameObject, g.transform, map);
            return g;
        }
    }

    public sealed class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    // Real time: it goes on while the time scale is 0.
    public sealed class WaitForSecondsRealtime
    {
        internal float seconds;
        public WaitForSecondsRealtime(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        /// <summary>
        /// These are writable fields. Host never reads fixedDeltaTime and always steps by step,
        /// while in Unity setting fixedDeltaTime changes the physics step. Unity's time and
        /// deltaTime are read-only.
        /// </summary>
        public static float deltaTime = Host.step, fixedDeltaTime = Host.step, timeScale = 1, time, realtimeSinceStartup;
        public static int frameCount;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
        /// <summary>
        /// DrawRay draws nothing here, while Unity draws the ray in the Scene view. Log writes to
        /// standard error rather than to Unity's console.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class Application
    {
        /// <summary>
        /// This is always false here, while Unity gives true when running inside the Editor.
        /// </summary>
        public static bool isEditor { get { return false; } }
        // Set by Quit: the host ends the run.
        public static bool quit;
        public static void Quit() { quit = true; }
    }

    public static class Screen
    {
        /// <summary>
        /// These are a fixed portrait size in writable fields here. Unity's Screen.width and
        /// Screen.height are read-only and report the actual window size.
        /// </summary>
        public static int width = 1080, height = 1920;
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        static Dictionary<string, object> keys = new Dictionary<string, object>();
        public static int GetInt(string key, int defaultValue = 0) { return keys.TryGetValue(key, out object v) && v is int ? (int)v : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0) { return keys.TryGetValue(key, out object v) && v is float ? (float)v : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return keys.TryGetValue(key, out object v) && v is string ? (string)v : defaultValue; }
        public static void SetInt(string key, int value) { keys[key] = value; }
        public static void SetFloat(string key, float value) { keys[key] = value; }
        public static void SetString(string key, string value) { keys[key] = value; }
        public static void DeleteAll() { keys.Clear(); }
    }
}
